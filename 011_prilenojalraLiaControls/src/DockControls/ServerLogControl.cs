/*
 * Shows a per-server logbook in a grid and lets the user add, edit and delete entries, clear the
 * whole log, and export or print it. RefreshServerLogDocument stores the server id, and
 * LoadLogData fetches that server's entries through SQLStoreProvider, binds them to the grid and
 * then calls SetButtons to set the toolbar state. The visibility of the edit panel (panelEx1) acts
 * as the mode flag: while it is shown, SetButtons locks the grid and the editing buttons, and Save
 * or Cancel hides it again. Saving writes the text under m_IdToSave, records a change-log entry,
 * closes the panel and reloads. In file mode the constructor skips all setup and LoadLogData
 * returns at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using System.IO;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.CommonLib.Helper;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Providers;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.User;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCAPI;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Helper;
using static prileno.vCCAPI.Helper.ChangeLogAccessor;
using prileno.vCCAPI.User;
using prileno.jalraLiaControls.Properties;
using prileno.WinCommonLib.Print;

namespace prileno.jalraLiaControls.DockControls
{
	public class ServerLogControl : System.Windows.Forms.UserControl, IServerLogDocument, IFloatExtension
	{
		#region Member fields
		/// <summary>
		/// -1 until RefreshServerLogDocument supplies an id, so the LoadLogData call in the
		/// constructor queries with -1.
		/// </summary>
		private int m_ServerId = -1;
		private Icon m_Icon;
		/// <summary>
		/// Replaced by each LoadLogData call; export and print walk this list rather than the grid
		/// rows.
		/// </summary>
		private List<ServerLogData> m_ServerLogList;
		private string m_ServerLogButtonText = string.Empty;
		/// <summary>
		/// 0 when the panel was opened by New, otherwise the LogId of the row being edited;
		/// buttonXSave_Click passes it to SaveServerLogEntry.
		/// </summary>
		private int m_IdToSave;

		private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX1;
		private System.Windows.Forms.DataGridViewTextBoxColumn ServerLogDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn Username;
		private System.Windows.Forms.DataGridViewTextBoxColumn Servername;
		private System.Windows.Forms.DataGridViewTextBoxColumn ServerId;
		private System.Windows.Forms.DataGridViewTextBoxColumn Details;
		private DevComponents.DotNetBar.Bar bar1;
		private DevComponents.DotNetBar.LabelItem labelItemComputer;
		private DevComponents.DotNetBar.TextBoxItem textBoxItem1;
		private DevComponents.DotNetBar.ButtonItem buttonItemNew;
		private DevComponents.DotNetBar.ButtonItem buttonItemExport;
		private DevComponents.DotNetBar.ButtonItem buttonItemPrint;
		private DevComponents.DotNetBar.ButtonItem buttonItemDeleteLog;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private DevComponents.DotNetBar.Controls.TextBoxX textBoxServerLogDetails;
		private DevComponents.DotNetBar.PanelEx panel2;
		private DevComponents.DotNetBar.ButtonItem buttonItemEditEntry;
		private DevComponents.DotNetBar.ButtonItem buttonItemDeleteEntry;
		private DevComponents.DotNetBar.ButtonX buttonXSave;
		private DevComponents.DotNetBar.ButtonX buttonXCancel;
		#endregion

		#region Constructor
		public ServerLogControl()
		{
			InitializeComponent();

			// In file mode none of the images, texts, permissions, event hooks or the initial load
			// are applied, so the control keeps its designer defaults.
			if (!GetXmlConfiguration.FileMode)
			{
				this.buttonItemNew.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.New);
				this.buttonItemEditEntry.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Edit);
				this.buttonItemDeleteEntry.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Delete);
				this.buttonItemExport.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Publish);
				this.buttonItemPrint.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Print);
				this.buttonItemDeleteLog.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Cancel);

				this.buttonItemNew.Text = Resources.ServerLog_NewEntry_Button;
				this.buttonItemEditEntry.Text = Resources.ServerLog_EditEntry_Button;
				this.buttonItemDeleteEntry.Text = Resources.ServerLog_DeleteEntry_Button;
				this.buttonItemExport.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonExport).Replace("&", "");
				this.buttonItemPrint.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonPrint).Replace("&", "");
				this.buttonItemDeleteLog.Text = Resources.ServerLog_DeleteHistory_Button; 

				this.labelItemComputer.Text = Resources.ServerLog_FromServer_Label;
				this.buttonXSave.Text = Resources.ServerLog_Save_Button;
				this.buttonXCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);

				this.labelItemComputer.Enabled = false;

				// All three start from the create permission; SetButtons, which LoadLogData calls
				// below, then recomputes delete and edit from their own permissions and the
				// current selection.
				this.buttonItemNew.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.jalraLiaLogbookCreateEntries.ToString());
				this.buttonItemDeleteEntry.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.jalraLiaLogbookCreateEntries.ToString());
				this.buttonItemEditEntry.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.jalraLiaLogbookCreateEntries.ToString());

				this.textBoxItem1.Enabled = false;
				this.panelEx1.Visible = false;

				// Without this hook the edit and delete buttons would not follow the selected row.
				this.dataGridViewX1.SelectionChanged += new EventHandler(dataGridViewX1_SelectionChanged);

				// m_ServerId is still -1 here, so this first load is for no particular server.
				LoadLogData();

				this.HelpRequested += new HelpEventHandler(ServerLogControl_HelpRequested);
			}
		}

		private void ServerLogControl_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			prileno.vCCCommonLib.Helper.HelpFileCaller.OpenHelpTopic((int)HelpTopics.JALRALIA_DIALOG_LOGBOOK);
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Only stored and returned here; the host reads it through IFloatExtension.
		/// </summary>
		public Icon FloatWindowIcon
		{
			get { return m_Icon; }
			set { m_Icon = value; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// The id is stored before the offline check, so m_ServerId keeps the real id even when
		/// offline mode disables the control. Example: id 42 in offline mode gives m_ServerId 42,
		/// the local id becomes -1, the name box is cleared, the grid is unbound and the control is
		/// disabled.
		/// </summary>
		public void RefreshServerLogDocument(int id, string serverName)
		{
			m_ServerId = id;
			// An open edit panel belongs to the previous server's entry, so it is closed here.
			this.panelEx1.Visible = false;

			if (GetXmlConfiguration.OfflineMode)
			{
				id = -1;
			}

			// if doesnt exist deactivate the control
			if (id < 0)
			{
				this.textBoxItem1.Text = string.Empty;
				this.Enabled = false;
				this.BackColor = SystemColors.Control;
				this.dataGridViewX1.DataSource = null;
			}
			else
			{
				this.textBoxItem1.Text = serverName;
				this.textBoxItem1.Refresh();
				this.Enabled = true;
				this.BackColor = SystemColors.Window;
				// Loads the entries for the m_ServerId set at the top of this method.
				LoadLogData();
			}
		}
		#endregion

		
		#region Private Methods

		/// <summary>
		/// The list is cleared and then replaced by the provider's result for m_ServerId. An empty
		/// result disables delete-log, export and print; otherwise delete-log follows the delete
		/// permission until SetButtons runs at the end.
		/// </summary>
		private void LoadLogData()
		{
			if (GetXmlConfiguration.FileMode)
			{
				return;
			}

			SQLStoreProvider provider = new SQLStoreProvider();
			if (m_ServerLogList == null)
			{
				m_ServerLogList = new List<ServerLogData>();
			}
			m_ServerLogList.Clear();

			m_ServerLogList = provider.GetServerLogEntries(m_ServerId);
			SortableBindingList<ServerLogData> sbl = new SortableBindingList<ServerLogData>(m_ServerLogList);
			this.dataGridViewX1.DataSource = sbl;
			// Expects the provider to return a list, not null.
			if (m_ServerLogList.Count == 0)
			{
				this.buttonItemDeleteLog.Enabled = false;
				this.buttonItemExport.Enabled = false;
				this.buttonItemPrint.Enabled = false;
			}
			else
			{
				this.buttonItemDeleteLog.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.jalraLiaLogbookDeleteEntries.ToString());
				this.buttonItemExport.Enabled = true;
				this.buttonItemPrint.Enabled = true;
			}
			// LogId and DetailsForList are not among the designer columns, so these lookups rely
			// on the grid generating columns from ServerLogData's properties when the data source
			// is set.
			this.dataGridViewX1.Columns["ServerId"].Visible = false;
			this.dataGridViewX1.Columns["LogId"].Visible = false;
			this.dataGridViewX1.Columns["Servername"].Visible = false;

			// The full Details text stays hidden and DetailsForList is shown instead;
			// buttonItemEditEntry_Click still reads the hidden Details cell to fill the editor.
			this.dataGridViewX1.Columns["Details"].Visible = false;
			this.dataGridViewX1.Columns["DetailsForList"].HeaderText = Resources.ServerLog_DataGridColumn_Details;
			this.dataGridViewX1.Columns["DetailsForList"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			this.dataGridViewX1.Columns["ServerLogDate"].HeaderText = Resources.ServerLog_DataGridColumn_ServerLogDate;
			this.dataGridViewX1.Columns["Username"].HeaderText = Resources.ServerLog_DataGridColumn_Username;
			// Runs last so the selection and panel state decide the final button states,
			// overriding the delete-log value set above.
			SetButtons();
		}
		#endregion

		/// <summary>
		/// Writes three lines per entry: "short date long time | user", "&gt; details" and a blank
		/// line. The file is overwritten rather than appended to, uses the system default encoding,
		/// and its suggested name embeds the server name from the toolbar box.
		/// </summary>
		private void buttonItemExport_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				SaveFileDialog dlg = new SaveFileDialog();
				dlg.RestoreDirectory = true;
				dlg.DefaultExt = ".txt";
				dlg.Filter = "(*.txt)|*.txt";
				dlg.FileName = "logbook_" + this.textBoxItem1.Text + ".txt";

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// A failure here, for example a locked file, is caught below and shown as an
					// error message, and the cursor is reset in finally.
					using (TextWriter tw = new StreamWriter(dlg.FileName, false, Encoding.Default))
					{
						foreach (ServerLogData data in m_ServerLogList)
						{
							tw.WriteLine(data.ServerLogDate.ToShortDateString() + " " + data.ServerLogDate.ToLongTimeString() + " | " + data.Username);
							tw.WriteLine("> " + data.Details);
							tw.WriteLine();
						}
						tw.Flush();
						tw.Close();
					}
				}
			}
			catch (Exception error)
			{
				MessageHandler.ShowMessage("Error exporting computer log data", MessageTypes.Error, error, true);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Builds one header, the label and the quoted server name, then three rows per entry
		/// matching the export layout. Each entry adds exactly three rows, so an empty log leaves
		/// PrintRows empty and nothing is sent to print.
		/// </summary>
		private void buttonItemPrint_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				PrintSettings printSettings = new PrintSettings(PrintFontStyles.Caption);
				printSettings.TypeOfDocument = DocumentType.List;
				printSettings.ExcessWidthHandling = ExcessWidthHandlingType.WordWrap;
				printSettings.ShowPrintPreviewDialog = true;
				printSettings.ColumnHeaders.Add(new PrintItem(this.labelItemComputer.Text + " '" + this.textBoxItem1.Text + "'", PrintFontStyles.Medium));

				foreach (ServerLogData data in m_ServerLogList)
				{
					printSettings.PrintRows.Add(new List<PrintItem>() { new PrintItem(data.ServerLogDate.ToShortDateString() + " " + data.ServerLogDate.ToLongTimeString() + " | " + data.Username) });
					printSettings.PrintRows.Add(new List<PrintItem>() { new PrintItem("> " + data.Details) });
					printSettings.PrintRows.Add(new List<PrintItem>() { new PrintItem(string.Empty, RowTypes.BlankLine) });
				}

				if (printSettings.PrintRows.Count > 0)
				{
					PrintFunctions pf = new PrintFunctions();
					pf.PrintDatas(printSettings);
				}
			}
			catch (Exception error)
			{
				MessageHandler.ShowMessage("Error printing computer log data", MessageTypes.Error, error, true);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Passes 0 as the entry id, whereas single-entry deletion passes the selected LogId. A
		/// change-log record follows, then the grid is reloaded so the buttons reflect the now
		/// empty list.
		/// </summary>
		private void buttonItemDeleteLog_Click(object sender, EventArgs e)
		{
			if (MessageHandler.ShowMessage(Resources.ServerLog_DeleteHistory_Text, MessageTypes.Question, string.Empty, false, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				SQLStoreProvider provider = new SQLStoreProvider();
				provider.DeleteServerLog(m_ServerId, 0);
				ChangeLog.InsertChangeLog(m_ServerId, this.textBoxItem1.Text, (int)LanguageTextTypes.MobileDevices, string.Empty, TopicTypes.RemoteDesktop, ModuleTypes.jalraLia, ChangeLogActions.Delete, "ChangeLogActions_Logbook_DeleteAll", this.textBoxItem1.Text);
				LoadLogData();
			}
		}

		#region New, EditEntry, DeleteEntry
		/// <summary>
		/// m_IdToSave is set to 0 so that Save stores the text as a new entry; the text box is
		/// emptied because it may still hold text from an earlier edit.
		/// </summary>
		private void buttonItemNew_Click(object sender, EventArgs e)
		{
			this.textBoxServerLogDetails.Text = string.Empty;
			this.panelEx1.Visible = true;
			this.dataGridViewX1.Enabled = false;
			SetButtons();
			m_IdToSave = 0;
		}

		/// <summary>
		/// Requires a selected row, because SelectedRows[0] is read below; SetButtons enables this
		/// button only when a row is selected. The grid is disabled by the SetButtons call, since
		/// the panel is already visible at that point.
		/// </summary>
		private void buttonItemEditEntry_Click(object sender, EventArgs e)
		{
			if (this.dataGridViewX1.SelectedRows.Count > 0)
				this.textBoxServerLogDetails.Text = this.dataGridViewX1.SelectedRows[0].Cells["Details"].Value.ToString();

			this.panelEx1.Visible = true;
			SetButtons();
			m_IdToSave = Convert.ToInt32(this.dataGridViewX1.SelectedRows[0].Cells["LogId"].Value);
		}

		/// <summary>
		/// Example: panel hidden, one row selected, and a role with delete permission but without
		/// edit permission gives New (if create is allowed), Delete entry and Delete log enabled,
		/// and Edit disabled. With the panel visible, every editing button and the grid are
		/// disabled whatever the permissions are.
		/// </summary>
		private void SetButtons()
		{
			if (this.panelEx1.Visible)
			{
				// Edit or New Mode
				this.dataGridViewX1.Enabled = false;
				this.buttonItemDeleteEntry.Enabled = false;
				this.buttonItemEditEntry.Enabled = false;
				this.buttonItemNew.Enabled = false;
				this.buttonItemDeleteLog.Enabled = false;
			}
			else
			{
				// no entry new or edit
				this.dataGridViewX1.Enabled = true;
				this.buttonItemNew.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.jalraLiaLogbookCreateEntries.ToString());

				if (this.dataGridViewX1.SelectedRows.Count > 0)
				{
					this.buttonItemDeleteEntry.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.jalraLiaLogbookDeleteEntries.ToString());
					this.buttonItemDeleteLog.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.jalraLiaLogbookDeleteEntries.ToString());
					this.buttonItemEditEntry.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.jalraLiaLogbookEditEntries.ToString());
				}
				else
				{
					this.buttonItemDeleteEntry.Enabled = false;
					this.buttonItemDeleteLog.Enabled = false;
					this.buttonItemEditEntry.Enabled = false;
				}
			}
		}

		/// <summary>
		/// The LogId is read before the confirmation prompt, so a row must be selected even if the
		/// user then answers No. The change-log detail is the server name and the LogId joined by
		/// "|".
		/// </summary>
		private void buttonItemDeleteEntry_Click(object sender, EventArgs e)
		{
			int iLogId = Convert.ToInt32(this.dataGridViewX1.SelectedRows[0].Cells["LogId"].Value);
			if (MessageHandler.ShowMessage(Resources.ServerLog_DeleteEntry_Text, MessageTypes.Question, string.Empty, false, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				SQLStoreProvider provider = new SQLStoreProvider();
				provider.DeleteServerLog(m_ServerId, iLogId);
				ChangeLog.InsertChangeLog(m_ServerId, this.textBoxItem1.Text, (int)LanguageTextTypes.MobileDevices, string.Empty, TopicTypes.RemoteDesktop, ModuleTypes.jalraLia, ChangeLogActions.Delete, "ChangeLogActions_Logbook_DeleteEntry", this.textBoxItem1.Text + "|" + iLogId.ToString());
				LoadLogData();
			}
		}		
		#endregion

		#region WhenGridRowChange EditOccurred
		private void dataGridViewX1_SelectionChanged(object sender, EventArgs e)
		{
			SetButtons();
		}
		#endregion
		/// <summary>
		/// Stores the text under the current user's full name with m_IdToSave (0 for new). The
		/// change log records ChangeLogActions.New for both new and edited entries. The cancel
		/// handler then hides the panel before LoadLogData, so the reload's SetButtons runs in
		/// browse mode.
		/// </summary>
		private void buttonXSave_Click(object sender, EventArgs e)
		{
			SQLStoreProvider provider = new SQLStoreProvider();
			provider.SaveServerLogEntry(m_ServerId, m_IdToSave, vCCUser.GetUserIdentity().FullName, this.textBoxServerLogDetails.Text);
			this.textBoxServerLogDetails.Text = string.Empty;
			ChangeLog.InsertChangeLog(m_ServerId, this.textBoxItem1.Text, (int)LanguageTextTypes.MobileDevices, string.Empty, TopicTypes.RemoteDesktop, ModuleTypes.jalraLia, ChangeLogActions.New, "ChangeLogActions_Logbook_Add", this.textBoxItem1.Text);
			buttonXCancel_Click(null, null);
			LoadLogData();
		}

		/// <summary>
		/// Leaves the editor text in place; buttonItemNew_Click clears it and
		/// buttonItemEditEntry_Click overwrites it when the panel is next opened.
		/// </summary>
		private void buttonXCancel_Click(object sender, EventArgs e)
		{
			this.panelEx1.Visible = false;
			this.dataGridViewX1.Enabled = true;
			SetButtons();
		}

		#region Component Designer generated code
		/// <summary>
		/// The controls are added as grid (Fill), panel (Top), then bar (Top); docking lays them
		/// out in reverse order, so the bar sits at the very top, the edit panel below it, and the
		/// grid fills the rest. The editor limits entries to 500 characters.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataGridViewX1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.ServerLogDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Username = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Servername = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ServerId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Details = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bar1 = new DevComponents.DotNetBar.Bar();
			this.labelItemComputer = new DevComponents.DotNetBar.LabelItem();
			this.textBoxItem1 = new DevComponents.DotNetBar.TextBoxItem();
			this.buttonItemNew = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemEditEntry = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemDeleteEntry = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemExport = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemPrint = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemDeleteLog = new DevComponents.DotNetBar.ButtonItem();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.textBoxServerLogDetails = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.panel2 = new DevComponents.DotNetBar.PanelEx();
			this.buttonXSave = new DevComponents.DotNetBar.ButtonX();
			this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
			this.panelEx1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridViewX1
			// 
			this.dataGridViewX1.AllowUserToAddRows = false;
			this.dataGridViewX1.AllowUserToDeleteRows = false;
			this.dataGridViewX1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewX1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewX1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewX1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.ServerLogDate,
				this.Username,
				this.Servername,
				this.ServerId,
				this.Details});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridViewX1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewX1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this.dataGridViewX1.HighlightSelectedColumnHeaders = false;
			this.dataGridViewX1.Location = new System.Drawing.Point(0, 89);
			this.dataGridViewX1.MultiSelect = false;
			this.dataGridViewX1.Name = "dataGridViewX1";
			this.dataGridViewX1.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewX1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridViewX1.RowHeadersWidth = 20;
			this.dataGridViewX1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewX1.Size = new System.Drawing.Size(857, 102);
			this.dataGridViewX1.TabIndex = 2;
			// 
			// ServerLogDate
			// 
			this.ServerLogDate.DataPropertyName = "ServerLogDate";
			this.ServerLogDate.HeaderText = "ServerLogDate";
			this.ServerLogDate.Name = "ServerLogDate";
			this.ServerLogDate.ReadOnly = true;
			this.ServerLogDate.Width = 120;
			// 
			// Username
			// 
			this.Username.DataPropertyName = "Username";
			this.Username.HeaderText = "Username";
			this.Username.Name = "Username";
			this.Username.ReadOnly = true;
			this.Username.Width = 180;
			// 
			// Servername
			// 
			this.Servername.DataPropertyName = "Servername";
			this.Servername.HeaderText = "Servername";
			this.Servername.Name = "Servername";
			this.Servername.ReadOnly = true;
			this.Servername.Visible = false;
			// 
			// ServerId
			// 
			this.ServerId.DataPropertyName = "ServerId";
			this.ServerId.HeaderText = "ServerId";
			this.ServerId.Name = "ServerId";
			this.ServerId.ReadOnly = true;
			this.ServerId.Visible = false;
			// 
			// Details
			// 
			this.Details.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Details.DataPropertyName = "Details";
			this.Details.HeaderText = "Details";
			this.Details.Name = "Details";
			this.Details.ReadOnly = true;
			// 
			// bar1
			// 
			this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.labelItemComputer,
				this.textBoxItem1,
				this.buttonItemNew,
				this.buttonItemEditEntry,
				this.buttonItemDeleteEntry,
				this.buttonItemExport,
				this.buttonItemPrint,
				this.buttonItemDeleteLog});
			this.bar1.Location = new System.Drawing.Point(0, 0);
			this.bar1.Name = "bar1";
			this.bar1.PaddingLeft = 2;
			this.bar1.PaddingRight = 2;
			this.bar1.Size = new System.Drawing.Size(857, 25);
			this.bar1.Stretch = true;
			this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bar1.TabIndex = 3;
			this.bar1.TabStop = false;
			this.bar1.Text = "bar1";
			// 
			// labelItemComputer
			// 
			this.labelItemComputer.ForeColor = System.Drawing.Color.Black;
			this.labelItemComputer.Name = "labelItemComputer";
			this.labelItemComputer.PaddingLeft = 8;
			this.labelItemComputer.Text = "Log from server";
			// 
			// textBoxItem1
			// 
			this.textBoxItem1.Name = "textBoxItem1";
			this.textBoxItem1.TextBoxWidth = 140;
			this.textBoxItem1.WatermarkColor = System.Drawing.SystemColors.GrayText;
			// 
			// buttonItemNew
			// 
			this.buttonItemNew.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemNew.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonItemNew.Name = "buttonItemNew";
			this.buttonItemNew.Text = "New entry";
			this.buttonItemNew.Click += new System.EventHandler(this.buttonItemNew_Click);
			// 
			// buttonItemEditEntry
			// 
			this.buttonItemEditEntry.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemEditEntry.ForeColor = System.Drawing.Color.Black;
			this.buttonItemEditEntry.Name = "buttonItemEditEntry";
			this.buttonItemEditEntry.Text = "Edit Entry";
			this.buttonItemEditEntry.Click += new System.EventHandler(this.buttonItemEditEntry_Click);
			// 
			// buttonItemDeleteEntry
			// 
			this.buttonItemDeleteEntry.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemDeleteEntry.ForeColor = System.Drawing.Color.Black;
			this.buttonItemDeleteEntry.Name = "buttonItemDeleteEntry";
			this.buttonItemDeleteEntry.Text = "Delete entry";
			this.buttonItemDeleteEntry.Click += new System.EventHandler(this.buttonItemDeleteEntry_Click);
			// 
			// buttonItemExport
			// 
			this.buttonItemExport.BeginGroup = true;
			this.buttonItemExport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemExport.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonItemExport.Name = "buttonItemExport";
			this.buttonItemExport.Text = "Export";
			this.buttonItemExport.Click += new System.EventHandler(this.buttonItemExport_Click);
			// 
			// buttonItemPrint
			// 
			this.buttonItemPrint.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemPrint.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonItemPrint.Name = "buttonItemPrint";
			this.buttonItemPrint.Text = "Print";
			this.buttonItemPrint.Click += new System.EventHandler(this.buttonItemPrint_Click);
			// 
			// buttonItemDeleteLog
			// 
			this.buttonItemDeleteLog.BeginGroup = true;
			this.buttonItemDeleteLog.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemDeleteLog.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonItemDeleteLog.Name = "buttonItemDeleteLog";
			this.buttonItemDeleteLog.Text = "Delete log";
			this.buttonItemDeleteLog.Click += new System.EventHandler(this.buttonItemDeleteLog_Click);
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.textBoxServerLogDetails);
			this.panelEx1.Controls.Add(this.panel2);
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx1.Location = new System.Drawing.Point(0, 25);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(857, 64);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 4;
			this.panelEx1.Text = "panelExNewEntry";
			// 
			// textBoxServerLogDetails
			// 
			this.textBoxServerLogDetails.Border.Class = "";
			this.textBoxServerLogDetails.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textBoxServerLogDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxServerLogDetails.Location = new System.Drawing.Point(94, 0);
			this.textBoxServerLogDetails.MaxLength = 500;
			this.textBoxServerLogDetails.Multiline = true;
			this.textBoxServerLogDetails.Name = "textBoxServerLogDetails";
			this.textBoxServerLogDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxServerLogDetails.Size = new System.Drawing.Size(763, 64);
			this.textBoxServerLogDetails.TabIndex = 2;
			// 
			// panel2
			// 
			this.panel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panel2.Controls.Add(this.buttonXCancel);
			this.panel2.Controls.Add(this.buttonXSave);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
			this.panel2.Size = new System.Drawing.Size(94, 64);
			this.panel2.TabIndex = 1;
			// 
			// buttonXSave
			// 
			this.buttonXSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXSave.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXSave.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonXSave.Location = new System.Drawing.Point(2, 1);
			this.buttonXSave.Name = "buttonXSave";
			this.buttonXSave.Size = new System.Drawing.Size(90, 23);
			this.buttonXSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonXSave.TabIndex = 0;
			this.buttonXSave.Text = "Save";
			this.buttonXSave.Click += new System.EventHandler(this.buttonXSave_Click);
			// 
			// buttonXCancel
			// 
			this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonXCancel.Location = new System.Drawing.Point(2, 40);
			this.buttonXCancel.Name = "buttonXCancel";
			this.buttonXCancel.Size = new System.Drawing.Size(90, 23);
			this.buttonXCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonXCancel.TabIndex = 1;
			this.buttonXCancel.Text = "Cancel";
			this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
			// 
			// ServerLogControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.dataGridViewX1);
			this.Controls.Add(this.panelEx1);
			this.Controls.Add(this.bar1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ServerLogControl";
			this.Size = new System.Drawing.Size(857, 191);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
			this.panelEx1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
