/*
 * Runs the installation step of a database manager wizard: when the page is activated it lists the
 * work as rows in a list view and then runs that work on a background worker. In create mode the
 * rows are an optional SQL Express install, an optional database creation and one row per
 * installable module; in update mode there is one row per installable module, with an action
 * chosen from UpdateList. The worker runs the steps in row order, stops at the first failure and
 * checks for cancellation between steps. Each step's state goes back to the UI thread as a
 * StatusData object whose StatusIndex (0 not started, 1 running, 2 done, 3 error) selects both the
 * status text and the row icon. DatabaseManagerData and WizardTemplate must be set before
 * UserControlActivated is called; WizardClosing cancels a running worker and waits for it.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Wizard;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Dialogs;
using prileno.CommonLib.License;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCDesktopFrontend.Controls.DatabaseManager;

#endregion Using Directives

namespace prileno.vCCDesktopFrontend.Controls.DatabaseManager
{
	/// <summary>
	/// User control to do the installation
	/// </summary>
	public class StatusProgress : System.Windows.Forms.UserControl , IWizardUserControl, IWizardUserControlAccessParent, IWizardUserControlActivated, IWizardClosing
	{
		/// <summary>
		/// One row per step; a row's position equals the ListViewIndex of its StatusData,
		/// SubItems[2] holds the status text and ImageIndex mirrors StatusIndex.
		/// </summary>
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader ModuleName;
		private System.Windows.Forms.ColumnHeader Status;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.ComponentModel.BackgroundWorker backgroundWorkerInstall;
		/// <summary>
		/// The four images are keyed in the same order as the StatusIndex values 0 to 3, so
		/// ProgressChanged can copy StatusIndex straight into a row's ImageIndex.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ColumnHeader Action;

		/// <summary>
		/// Cast to DialogWizardTemplate wherever this page needs the wizard's buttons, header text
		/// or dialog result.
		/// </summary>
		private IDialogWizardTemplate				m_WizardTemplate;
		private DatabaseManagerData					m_DatabaseManagerData;
		/// <summary>
		/// One entry per list view row, in row order. It is built on the UI thread by
		/// CreateDatabase or UpdateDatabase, read by DoWork on the worker thread, and set to null
		/// by ValidateDetails.
		/// </summary>
		private List<StatusData>					m_StatusList;
		/// <summary>
		/// Per-module status and installed version, used by UpdateDatabase to pick each module's
		/// action.
		/// </summary>
		private List<ModuleVersion>					m_UpdateList;
		/// <summary>
		/// Starts true; it becomes false when a step reports status 3, when cancellation is
		/// honoured, or when modules cannot be loaded in create mode.
		/// </summary>
		private bool								m_Successfull;
		/// <summary>
		/// Set by DoWork when it honours a cancellation request. While it is true, ProgressChanged
		/// ignores reports, and WizardClosing waits on it and then resets it.
		/// </summary>
		private bool								m_ProcessCanceled;
		/// <summary>
		/// True while DoWork is running; WizardClosing uses it to decide whether it must cancel the
		/// worker and wait.
		/// </summary>
		private bool								m_ProcessRunning;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusProgress));
			this.listView1 = new System.Windows.Forms.ListView();
			this.ModuleName = new System.Windows.Forms.ColumnHeader();
			this.Action = new System.Windows.Forms.ColumnHeader();
			this.Status = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.backgroundWorkerInstall = new System.ComponentModel.BackgroundWorker();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ModuleName,
            this.Action,
            this.Status});
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.Location = new System.Drawing.Point(16, 16);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(540, 393);
			this.listView1.SmallImageList = this.imageList1;
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// ModuleName
			// 
			this.ModuleName.Text = "Module";
			this.ModuleName.Width = 220;
			// 
			// Action
			// 
			this.Action.Text = "Action";
			this.Action.Width = 89;
			// 
			// Status
			// 
			this.Status.Text = "Status";
			this.Status.Width = 160;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "about.png");
			this.imageList1.Images.SetKeyName(1, "media_play.png");
			this.imageList1.Images.SetKeyName(2, "check.png");
			this.imageList1.Images.SetKeyName(3, "error.png");
			// 
			// backgroundWorkerInstall
			// 
			this.backgroundWorkerInstall.WorkerReportsProgress = true;
			this.backgroundWorkerInstall.WorkerSupportsCancellation = true;
			// 
			// StatusProgress
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.listView1);
			this.Name = "StatusProgress";
			this.Padding = new System.Windows.Forms.Padding(16);
			this.Size = new System.Drawing.Size(572, 425);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The handlers are attached after InitializeComponent because the list view and the worker
		/// are created there.
		/// </summary>
		public StatusProgress()
		{
			InitializeComponent();
			this.Paint				+= new PaintEventHandler(StatusProgress_Paint);
			listView1.DoubleClick	+= new EventHandler(listView1_DoubleClick);
			backgroundWorkerInstall.DoWork				+= new DoWorkEventHandler(backgroundWorkerInstall_DoWork);
			backgroundWorkerInstall.ProgressChanged		+= new ProgressChangedEventHandler(backgroundWorkerInstall_ProgressChanged);
			backgroundWorkerInstall.RunWorkerCompleted	+= new RunWorkerCompletedEventHandler(backgroundWorkerInstall_RunWorkerCompleted);
			m_Successfull		= true;
			m_ProcessCanceled	= false;
		}

		/// <summary>
		/// Read by UpdateDatabase. When it is null, every module is treated as NotAvailable and
		/// gets a Create action.
		/// </summary>
		public List<ModuleVersion> UpdateList
		{
			set { m_UpdateList = value; }
			get { return m_UpdateList; }
		}

		public DatabaseManagerData DatabaseManagerData
		{
			set { m_DatabaseManagerData = value; }
			get { return m_DatabaseManagerData; }
		}

		public bool Successfull
		{
			set { m_Successfull = value; }
			get { return m_Successfull; }
		}

		/// <summary>
		/// Shows details for the first selected row. Rows without the error icon (image index below
		/// 3) show their status text. Error rows show the exception text of the StatusData in their
		/// Tag, or a "no detail" message when a module returned false without throwing. Only
		/// ProgressChanged sets image 3, and it sets Tag at the same time, so the cast has an
		/// object to read.
		/// </summary>
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			if (
				(listView1.SelectedIndices != null) &&
				(listView1.SelectedIndices.Count > 0))
			{
				ListViewItem	item		= listView1.SelectedItems[0];
				string			itemText	= string.Empty;

				if (item.ImageIndex < 3)
				{
					itemText = item.SubItems[2].Text;
				}else
				{
					StatusData data = (StatusData)item.Tag;
					if (string.IsNullOrEmpty(data.ExceptionText))
					{
						itemText = GetResources.Res("DialogDatabaseManager.StatusProgress.NoDetailInformation");
					}else
					{
						itemText = data.ExceptionText;	
					}
				}
				MessageBox.Show(this,itemText,"Details",MessageBoxButtons.OK, MessageBoxIcon.Information); 
			}
		}

		/// <summary>
		/// Runs on the UI thread after DoWork returns. e.Cancelled is true only when DoWork set
		/// e.Cancel. A failed step returns normally, so it takes the else branch, which enables
		/// Next; the failure itself is recorded in m_Successfull.
		/// </summary>
		private void backgroundWorkerInstall_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			m_ProcessRunning = false;
			if (e.Cancelled)
			{
				m_Successfull = false;
				if (m_WizardTemplate != null)
					((DialogWizardTemplate)m_WizardTemplate).HeaderDescriptionText	= GetResources.Res("DialogDatabaseManager.StatusProgress.HeaderDescription.Error.Text");
			}
			else
			{
				if (m_WizardTemplate != null)
				{
					((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled	= true;
					((DialogWizardTemplate)m_WizardTemplate).HeaderDescriptionText	= GetResources.Res("DialogDatabaseManager.StatusProgress.HeaderDescription.Successfull.Text");
				}
			}
			// reset license install
			InstallDb.LicenseInstallEvalKey		= false;
			// The license values were placed on InstallDb's static fields before the run; clearing
			// them here keeps them from carrying into a later run.
			InstallDb.LicenseInstallString		= string.Empty;

			// In silent mode there is no user to press Next, so after a one second pause the
			// wizard closes itself with OK.
			if (m_DatabaseManagerData.Silent)
			{
				System.Threading.Thread.Sleep(1000);
				((DialogWizardTemplate)m_WizardTemplate).DialogResult = System.Windows.Forms.DialogResult.OK;
				((DialogWizardTemplate)m_WizardTemplate).Close();
			}
		}

		/// <summary>
		/// Runs on the UI thread for each ReportProgress call. The StatusData's ListViewIndex picks
		/// the row and its StatusIndex picks the text and icon. For example, ListViewIndex 1 with
		/// StatusIndex 3 puts the error text and error icon on row 1 and sets m_Successfull to
		/// false. Any exception raised while updating the row is swallowed.
		/// </summary>
		private void backgroundWorkerInstall_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			// After cancellation has been honoured, later or still-queued reports leave the rows
			// unchanged.
			if (m_ProcessCanceled)
				return;

			try
			{
				StatusData data = (StatusData)e.UserState;

				string status = string.Empty;
				switch (data.StatusIndex)
				{
					case 0:
						status = GetResources.Res("DialogDatabaseManager.StatusProgress.NotStarted");
						break;
					case 1:
						status = GetResources.Res("DialogDatabaseManager.StatusProgress.InProgress");
						break;
					case 2:
						status = GetResources.Res("DialogDatabaseManager.StatusProgress.FinishedSuccessfully");
						break;
					case 3:
						status = GetResources.Res("DialogDatabaseManager.StatusProgress.CancelledWithErrors");
						m_Successfull = false;
						break;
				}
				listView1.Items[data.ListViewIndex].SubItems[2].Text = status;
				listView1.Items[data.ListViewIndex].ImageIndex = data.StatusIndex;
				// The Tag is stored so a double-click can read ExceptionText from it.
				listView1.Items[data.ListViewIndex].Tag = data;
				listView1.Items[data.ListViewIndex].EnsureVisible();
			}catch(Exception)
			{
			}
		}

		/// <summary>
		/// Runs on the worker thread. The UI culture passed by RunWorkerAsync is applied first, so
		/// resource lookups made during the install use the same language as the dialog. The work
		/// runs in order: SQL Express, then the database, then each module. Every failure path
		/// reports status 3 and returns without setting e.Cancel.
		/// </summary>
		private void backgroundWorkerInstall_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			System.Threading.Thread.CurrentThread.CurrentUICulture	= (System.Globalization.CultureInfo)e.Argument;
			m_ProcessRunning = true;

			// These flags make the module loop skip the first one or two m_StatusList entries.
			// Those are the Express and database rows that CreateDatabase adds ahead of the
			// modules, and they carry no Module.
			bool createDatabase	= false;
			bool createExpress	= false;
			int index			= 0;

			#region Create Express Database
			if (m_DatabaseManagerData.FeatureSelection == DatabaseManagerData.FeatureSelectionTypes.CreateDatabaseWithSqlExpress)
			{
				StatusData data		= new StatusData();
				data.StatusIndex	= 1;
				data.ListViewIndex	= index;
				index++;
				createExpress		= true;
				try
				{
					// The percentage is always 1; only the StatusData in UserState is used.
					backgroundWorkerInstall.ReportProgress(1,data);
					
					EmbeddedInstall installExpress	= new EmbeddedInstall();
					if (!string.IsNullOrEmpty(m_DatabaseManagerData.SqlExprFileLocation))
						installExpress.SetupFileLocation				= m_DatabaseManagerData.SqlExprFileLocation;
					// The Express install is configured for SQL authentication with the sysadmin
					// password taken from the creation connection, and network protocols are left
					// enabled.
					installExpress.DisableNetworkProtocols			= false;
					installExpress.SysadminPassword					= m_DatabaseManagerData.CreateConnectionProperties.Password;
					installExpress.UseSQLSecurityMode				= true;
					installExpress.TargetComputer					= System.Environment.MachineName;
					installExpress.AutostartSQLBrowserService		= true;
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					installExpress.InstallExpress();

					data.StatusIndex		= 2;
					backgroundWorkerInstall.ReportProgress(1,data);
				}catch(Exception ex)
				{
					data.StatusIndex		= 3;
					data.ExceptionText		= ex.Message + "\r\n\r\n" + ex.StackTrace;
					backgroundWorkerInstall.ReportProgress(1,data);
					// A failed Express install ends the run, so none of the later steps are
					// attempted.
					m_ProcessRunning = false;
					return;
				}finally
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
			}

			// Cancellation is only checked between steps; a step that is already running always
			// completes first.
			if (backgroundWorkerInstall.CancellationPending)
			{
				e.Cancel			= true;
				m_ProcessCanceled	= true;
				m_Successfull		= false;
				return;
			}
			#endregion Create Express Database
			#region Create Database
			if (m_DatabaseManagerData.CreateNewDatabase)
			{
				StatusData data		= new StatusData();
				data.StatusIndex	= 1;
				// index is not advanced here. The database row is 0 when there was no Express step
				// and 1 when there was.
				data.ListViewIndex	= index;
				createDatabase		= true;
				try
				{
					backgroundWorkerInstall.ReportProgress(1,data);

					InstallDb installDb			= new InstallDb("vCCInstall.dll", "prileno.vCCInstall.", false);
					string[] scriptsToExecute;
					// Integrated access runs only the create script and has the grant statements
					// replaced; SQL access also runs the user script.
					if (m_DatabaseManagerData.AccessConnectionProperties.Integrated)    
					{ 
						scriptsToExecute		= new string[] { 
							"Schema.dbCreate.sql"};
					}
					else
					{
						scriptsToExecute		= new string[] { 
							"Schema.dbCreate.sql", 
							"Schema.dbUser.sql"};
					}
					installDb.ReplaceGrantStatements	= m_DatabaseManagerData.AccessConnectionProperties.Integrated;
					// The connection string omits the database because it does not exist yet. The
					// %...% placeholders in the scripts are replaced with the database name and
					// the access user and password.
					installDb.ConnectionString			= ConnectionHelper.DecryptConnectionString(m_DatabaseManagerData.CreateConnectionProperties.ConnectionStringWithoutDatabase);
					installDb.SetDbName(m_DatabaseManagerData.CreateConnectionProperties.Database);
					installDb.SetDbServerVariable(m_DatabaseManagerData.CreateConnectionProperties.SQLServer);
					installDb.SetReplaceVariable("%DATABASENAME%",m_DatabaseManagerData.CreateConnectionProperties.Database);
					installDb.SetReplaceVariable("%DBVCCUSR%",m_DatabaseManagerData.AccessConnectionProperties.User);
					installDb.SetReplaceVariable("%DATABASEVCCPWD%",m_DatabaseManagerData.AccessConnectionProperties.Password);	
					installDb.ExecuteDbScripts(scriptsToExecute,false, true);

					// in case of MS SQL Server express versions we got an issue with the first database creation
					if (m_DatabaseManagerData.AccessConnectionProperties.Integrated)
					{
						System.Threading.Thread.Sleep(2000);
					}
					data.StatusIndex		= 2;
					backgroundWorkerInstall.ReportProgress(1,data);
				}catch(Exception ex)
				{
					data.StatusIndex		= 3;
					data.ExceptionText		= ex.Message + "\r\n\r\n" + ex.StackTrace;
					backgroundWorkerInstall.ReportProgress(1,data);
					m_ProcessRunning = false;
					return;
				}
			}
			#endregion Create Database

			if (backgroundWorkerInstall.CancellationPending)
			{
				e.Cancel			= true;
				m_ProcessCanceled	= true;
				m_Successfull		= false;
				return;
			}

			// Save password for later changes to database variables
			InstallDb.InstallAccessPassword	= m_DatabaseManagerData.AccessConnectionProperties.Password;

			// Module entries already at status 2 are skipped; in update mode these are modules
			// that are UpToDate. Each module receives the connection string including the
			// database, the access user and its installed version, which is empty when the module
			// is being created.
			foreach (StatusData data in m_StatusList)
			{
				if (backgroundWorkerInstall.CancellationPending)
				{
					e.Cancel			= true;
					m_ProcessCanceled	= true;
					m_Successfull		= false;
					return;
				}
				if (createDatabase)
					createDatabase = false;
				else if (createExpress)
					createExpress = false;
				else
				if ((data.StatusIndex != 2) && typeof(IModuleInstall).IsInstanceOfType(data.Module.ModuleData.ModuleOriginal))
				{
					data.StatusIndex = 1;
					backgroundWorkerInstall.ReportProgress(1,data);
					try
					{
						// A false result becomes status 3 with no exception text, so
						// double-clicking that row shows the "no detail" message.
						if (((IModuleInstall)data.Module.ModuleData.ModuleOriginal).InstallModule(ConnectionHelper.DecryptConnectionString(m_DatabaseManagerData.CreateConnectionProperties.ConnectionString),
																							m_DatabaseManagerData.AccessConnectionProperties.User,
																							data.InstalledVersion,
																							false))
						{
							data.StatusIndex = 2;
						}else
						{
							data.StatusIndex = 3;							
						}
					}
					catch(Exception ex)
					{
						data.StatusIndex		= 3;
						data.ExceptionText		= ex.Message + "\r\n\r\n" + ex.StackTrace;
					}
					
					backgroundWorkerInstall.ReportProgress(1,data);
					// The first failed module ends the run and leaves the remaining rows at "not
					// started".
					if (data.StatusIndex == 3)
					{
						m_ProcessRunning = false;
						return;
					}
				}
			}
			// The stored access password is cleared once every module has run.
			InstallDb.InstallAccessPassword	= string.Empty;
			m_ProcessRunning = false;
		}

		/// <summary>
		/// Back is disabled on every repaint, so this page cannot be left by going back.
		/// </summary>
		private void StatusProgress_Paint(object sender, PaintEventArgs e)
		{
			((DialogWizardTemplate)m_WizardTemplate).buttonBack.Enabled = false;
		}

		#region IWizardUserControl Members

		public string HeaderTitle
		{
			get { return GetResources.Res("DialogDatabaseManager.StatusProgress.HeaderTitle.Text"); }
		}

		public string HeaderDescription
		{
			get { return GetResources.Res("DialogDatabaseManager.StatusProgress.HeaderDescription.Text"); }
		}

		public bool WelcomePage
		{
			get { return false; }
		}

		/// <summary>
		/// The status list is discarded when the wizard moves on. It always returns true, and the
		/// next activation builds a new list.
		/// </summary>
		public bool ValidateDetails()
		{
			m_StatusList.Clear();
			m_StatusList = null;
			return true;
		}
		#endregion

		#region IWizardUserControlAccessParent Members

		public IDialogWizardTemplate WizardTemplate
		{
			get	{ return m_WizardTemplate; }
			set	{m_WizardTemplate	= value;}
		}

		#endregion

		/// <summary>
		/// Disables all three wizard buttons, then adds rows and StatusData entries in the order
		/// DoWork expects: Express, database, then each module implementing IModuleInstall. For
		/// example, Express plus database plus three modules gives rows 0 to 4, with the modules at
		/// 2 to 4. The worker is started at the end.
		/// </summary>
		private void CreateDatabase()
		{
			if (m_WizardTemplate != null)
			{
				((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled		= false;
				((DialogWizardTemplate)m_WizardTemplate).buttonBack.Enabled		= false;
				((DialogWizardTemplate)m_WizardTemplate).buttonCancel.Enabled	= false;
			}
			if (m_StatusList == null)
			{
				m_StatusList = new List<StatusData>();
			}else
			{
				m_StatusList.Clear();
			}
			int listViewIndex			= 0;

			#region SQL Express
			if (m_DatabaseManagerData.FeatureSelection == DatabaseManagerData.FeatureSelectionTypes.CreateDatabaseWithSqlExpress)
			{
				ListViewItem lvwExpress		= new ListViewItem();
				lvwExpress.Text				= GetResources.Res("DialogDatabaseManager.StatusProgress.CreateSqlExpress");
				lvwExpress.ImageIndex		= 0; // waiting -> in case of error red
				lvwExpress.SubItems.Add(GetResources.Res("DialogDatabaseManager.StatusProgress.ActionCreate"));
				lvwExpress.SubItems.Add(GetResources.Res("DialogDatabaseManager.StatusProgress.NotStarted"));
				listView1.Items.Add(lvwExpress);

				StatusData statusExpress	= new StatusData();
				statusExpress.StatusIndex	= 0;	// 0 = not started, 1=in progress,2=completed,3=cancelled with error
				statusExpress.InstalledVersion	= string.Empty;
				statusExpress.ListViewIndex	= listViewIndex;
				m_StatusList.Add(statusExpress);

				listViewIndex++;
			}
			#endregion SQL Express

			#region Database
			if (m_DatabaseManagerData.CreateNewDatabase)
			{
				ListViewItem lvwDatabase		= new ListViewItem();
				lvwDatabase.Text				= GetResources.Res("DialogDatabaseManager.StatusProgress.CreateDatabase");
				lvwDatabase.ImageIndex			= 0; // waiting -> in case of error red
				lvwDatabase.SubItems.Add(GetResources.Res("DialogDatabaseManager.StatusProgress.ActionCreate"));
				lvwDatabase.SubItems.Add(GetResources.Res("DialogDatabaseManager.StatusProgress.NotStarted"));
				listView1.Items.Add(lvwDatabase);

				StatusData statusDatabase						= new StatusData();
				statusDatabase.StatusIndex						= 0;	// 0 = not started, 1=in progress,2=completed,3=cancelled with error
				statusDatabase.InstalledVersion					= string.Empty;
				statusDatabase.ListViewIndex					= listViewIndex;
				m_StatusList.Add(statusDatabase);

				listViewIndex++;
			}
			#endregion Database

			if (!string.IsNullOrEmpty(m_DatabaseManagerData.LicenseText))
			{
				// Stored on InstallDb before the worker starts. RunWorkerCompleted clears these
				// values again.
				InstallDb.LicenseInstallString	= m_DatabaseManagerData.LicenseText;
			}
			InstallDb.LicenseInstallEvalKey = m_DatabaseManagerData.InstallEval;

			#region Modules
			List<IModuleComplete> active	= new List<IModuleComplete>();
			List<IModuleComplete> all		= new List<IModuleComplete>();
			LicenseClass license			= null;
			// If module loading fails, the worker is never started, so no completion handler runs
			// and the disabled wizard buttons are not re-enabled here.
			if (!ModuleAccessor.LoadModules(ref license,m_DatabaseManagerData.LicenseText, active, all, true))
			{
				MessageBox.Show(this,GetResources.Res("DialogDatabaseManager.ModulesNotAvailable.CancelInstallation.Text"), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle),MessageBoxButtons.OK, MessageBoxIcon.Error);
				m_Successfull			= false;
				return;
			}
			// Both CreateDatabase and UpdateDatabase iterate the list that was passed to
			// LoadModules in fifth position.
			foreach (IModuleComplete mod in all)
			{
				if (typeof(IModuleInstall).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
				{
					ListViewItem lvwModule	= new ListViewItem();
					lvwModule.Text			= mod.ModuleData.ModuleOriginal.ModuleName;
					lvwModule.ImageIndex	= 0;
					lvwModule.SubItems.Add(GetResources.Res("DialogDatabaseManager.StatusProgress.ActionCreate"));
					lvwModule.SubItems.Add(GetResources.Res("DialogDatabaseManager.StatusProgress.NotStarted"));
					listView1.Items.Add(lvwModule);

					StatusData statusModule				= new StatusData();
					statusModule.Module					= mod;
					statusModule.StatusIndex			= 0;	// 0 = not started, 1=in progress,2=completed,3=cancelled with error
					statusModule.InstalledVersion		= string.Empty;
					statusModule.ListViewIndex			= listViewIndex;
					m_StatusList.Add(statusModule);

					listViewIndex++;
				}
			}
			#endregion Modules

			backgroundWorkerInstall.RunWorkerAsync(System.Threading.Thread.CurrentThread.CurrentUICulture);
		}
		/// <summary>
		/// Builds only module rows, with no Express or database rows, so DoWork's skip flags stay
		/// false. Modules come from a fresh LoadModules call when the license is upgraded,
		/// otherwise from ModuleAccessor.AllModules.
		/// </summary>
		private void UpdateDatabase()
		{
			if (m_WizardTemplate != null)
			{
				((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled		= false;
				((DialogWizardTemplate)m_WizardTemplate).buttonBack.Enabled		= false;
				((DialogWizardTemplate)m_WizardTemplate).buttonCancel.Enabled	= false;
			}
			if (m_StatusList == null)
			{
				m_StatusList = new List<StatusData>();
			}else
			{
				m_StatusList.Clear();
			}
			int listViewIndex					= 0;

			#region Modules
			List<IModuleComplete> active	= null;
			if (m_DatabaseManagerData.UpgradeLicense)
			{
				active				= new List<IModuleComplete>();
				List<IModuleComplete> all	= new List<IModuleComplete>();
				LicenseClass license			= null;
				ModuleAccessor.LoadModules(ref license,m_DatabaseManagerData.LicenseText, all, active, true);

				if (!string.IsNullOrEmpty(m_DatabaseManagerData.LicenseText))
				{
					InstallDb.LicenseInstallString	= m_DatabaseManagerData.LicenseText;
				}
			}else
			{
				active	= ModuleAccessor.AllModules;
			}
			foreach (IModuleComplete mod in active)
			{
				if (typeof(IModuleInstall).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
				{
					ModuleVersion.ModuleStatus status				= ModuleVersion.ModuleStatus.NotAvailable;
					string installedVersion							= string.Empty;
					// A module missing from UpdateList keeps NotAvailable and is created with an
					// empty installed version.
					if (UpdateList != null)
					{
						foreach (ModuleVersion mv in UpdateList)
						{
							// The first UpdateList entry whose ModuleType matches the module's
							// ModuleEnum supplies its status and installed version.
							if (mv.ModuleType == mod.ModuleData.ModuleEnum)
							{
								status = mv.Status;
								installedVersion = mv.Version;
								break;
							}
						}
					}
					ListViewItem lvwModule	= new ListViewItem();
					lvwModule.Text			= mod.ModuleData.ModuleOriginal.ModuleName;

					StatusData statusModule				= new StatusData();
					statusModule.Module					= mod;
					statusModule.InstalledVersion		= installedVersion;
					// UpToDate gets the success icon, action "nothing" and StatusIndex 2, so
					// DoWork skips it. UpdateAvailable and NotAvailable both start at 0 and differ
					// only in the action text: update versus create.
					switch (status)
					{
						case ModuleVersion.ModuleStatus.UpToDate:
							lvwModule.ImageIndex				= 2; // success
							lvwModule.SubItems.Add(GetResources.Res("DialogDatabaseManager.StatusProgress.ActionNothing"));
							lvwModule.SubItems.Add(string.Empty);

							statusModule.StatusIndex			= 2;
							statusModule.ListViewIndex			= listViewIndex;
							break;
						case ModuleVersion.ModuleStatus.UpdateAvailable:
							lvwModule.ImageIndex				= 0; // waiting -> in case of error red
							lvwModule.SubItems.Add(GetResources.Res("DialogDatabaseManager.StatusProgress.ActionUpdate"));
							lvwModule.SubItems.Add(GetResources.Res("DialogDatabaseManager.StatusProgress.NotStarted"));

							statusModule.StatusIndex			= 0;	// 0 = not started, 1=in progress,2=completed,3=cancelled with error
							statusModule.ListViewIndex			= listViewIndex;
							break;
						case ModuleVersion.ModuleStatus.NotAvailable:
							lvwModule.ImageIndex				= 0; // waiting -> in case of error red
							lvwModule.SubItems.Add(GetResources.Res("DialogDatabaseManager.StatusProgress.ActionCreate"));
							lvwModule.SubItems.Add(GetResources.Res("DialogDatabaseManager.StatusProgress.NotStarted"));

							statusModule.StatusIndex			= 0;	// 0 = not started, 1=in progress,2=completed,3=cancelled with error
							statusModule.ListViewIndex			= listViewIndex;
							break;
					}
					listView1.Items.Add(lvwModule);
					m_StatusList.Add(statusModule);

					listViewIndex++;
				}
			}
			#endregion Modules

			backgroundWorkerInstall.RunWorkerAsync(System.Threading.Thread.CurrentThread.CurrentUICulture);
		}

		#region IWizardUserControlActivated Members

		/// <summary>
		/// Column headers are re-read from resources on each activation so they follow the current
		/// language. Every activation then builds the rows and starts a new run.
		/// </summary>
		public void UserControlActivated()
		{
			// update Columns Header
			listView1.Columns[0].Text	= GetResources.Res("DialogDatabaseManager.StatusProgress.ListView.Module");
			listView1.Columns[1].Text	= GetResources.Res("DialogDatabaseManager.StatusProgress.ListView.Action");
			listView1.Columns[2].Text	= GetResources.Res("DialogDatabaseManager.StatusProgress.ListView.Status");
			
			// Every selection other than UpdateDatabase, including the SQL Express option, takes
			// the create path.
			if (m_DatabaseManagerData.FeatureSelection != DatabaseManagerData.FeatureSelectionTypes.UpdateDatabase)
			{
				CreateDatabase();
			}else
			{
				UpdateDatabase();
			}
		}

		#endregion
		/// <summary>
		/// Always returns true, so closing the wizard is never refused. A running worker is
		/// cancelled and waited on first.
		/// </summary>
		public bool WizardClosing()
		{
			if (m_ProcessRunning)
			{
				backgroundWorkerInstall.CancelAsync();

				// This blocks the UI thread, polling every 500 ms, until DoWork reaches one of its
				// cancellation checks or ends. A step that is already running finishes first. Progress and
				// completion events queued for the UI thread wait until the loop ends.
				while (! m_ProcessCanceled && m_ProcessRunning)
				{
					System.Threading.Thread.Sleep(500);
				}
				// The flag is reset so that progress reports from a later run are not ignored.
				m_ProcessCanceled = false;
			}
			return true;
		}
	}
}
