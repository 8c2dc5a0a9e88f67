/*
 * Provides a wizard page where the user names a connection and picks the XML file that backs it.
 * When the DatabaseManagerData property is set, the page fills its text boxes from the connection
 * properties and expands folder placeholders into real paths. GetTabData writes the edited values
 * back, turning the ApplicationData folder into a placeholder. ValidateDetails calls GetTabData
 * first and then checks the chosen file, and VerifySettings turns the wizard's Next button on or
 * off after every edit and on activation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Configuration;
using System.Xml;

using prileno.CommonLib.Helper;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.Wizard;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Dialogs;

namespace prileno.vCCDesktopFrontend.Controls.DatabaseManager
{
	/// <summary>
	/// Wizard page for a file based connection.
	/// </summary>
	public class FileConnection : System.Windows.Forms.UserControl,IWizardUserControl,IWizardUserControlAccessParent,IWizardUserControlActivated
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBoxConnectionName;
		private System.Windows.Forms.Label labelConnectionName;
		private System.Windows.Forms.TextBox textBoxFileLocation;
		private System.Windows.Forms.Label labelFileLocation;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.CheckBox checkBoxStandardUserProfile;
		private System.Windows.Forms.ImageList imageList1;

		#region Properties

		/// <summary>
		/// WizardTemplate
		/// </summary>
		private prileno.vCCAPI.Wizard.IDialogWizardTemplate m_WizardTemplate = null;

		/// <summary>
		/// Shared with the wizard: the setter reads it to fill the page, and GetTabData writes into
		/// it, creating it and its AccessConnectionProperties if either is null.
		/// </summary>
		private DatabaseManagerData m_DatabaseManagerData = null;
		/// <summary>
		/// When true, ValidateDetails skips the existing-file prompt and the protection lookup.
		/// </summary>
		private bool m_EditConnection = false;

		#endregion
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileConnection));
            this.textBoxConnectionName = new System.Windows.Forms.TextBox();
            this.labelConnectionName = new System.Windows.Forms.Label();
            this.textBoxFileLocation = new System.Windows.Forms.TextBox();
            this.labelFileLocation = new System.Windows.Forms.Label();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.checkBoxStandardUserProfile = new System.Windows.Forms.CheckBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // textBoxConnectionName
            // 
            this.textBoxConnectionName.Location = new System.Drawing.Point(157, 13);
            this.textBoxConnectionName.MaxLength = 255;
            this.textBoxConnectionName.Name = "textBoxConnectionName";
            this.textBoxConnectionName.Size = new System.Drawing.Size(248, 20);
            this.textBoxConnectionName.TabIndex = 1;
            this.textBoxConnectionName.TextChanged += new System.EventHandler(this.textBoxConnectionName_TextChanged);
            // 
            // labelConnectionName
            // 
            this.labelConnectionName.AutoSize = true;
            this.labelConnectionName.Location = new System.Drawing.Point(16, 16);
            this.labelConnectionName.Name = "labelConnectionName";
            this.labelConnectionName.Size = new System.Drawing.Size(121, 13);
            this.labelConnectionName.TabIndex = 0;
            this.labelConnectionName.Text = "Name of the connection";
            // 
            // textBoxFileLocation
            // 
            this.textBoxFileLocation.Location = new System.Drawing.Point(19, 89);
            this.textBoxFileLocation.MaxLength = 255;
            this.textBoxFileLocation.Name = "textBoxFileLocation";
            this.textBoxFileLocation.Size = new System.Drawing.Size(319, 20);
            this.textBoxFileLocation.TabIndex = 4;
            this.textBoxFileLocation.TextChanged += new System.EventHandler(this.textBoxFileLocation_TextChanged);
            // 
            // labelFileLocation
            // 
            this.labelFileLocation.AutoSize = true;
            this.labelFileLocation.Location = new System.Drawing.Point(16, 73);
            this.labelFileLocation.Name = "labelFileLocation";
            this.labelFileLocation.Size = new System.Drawing.Size(66, 13);
            this.labelFileLocation.TabIndex = 3;
            this.labelFileLocation.Text = "File location:";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.AutoSize = true;
            this.buttonBrowse.Location = new System.Drawing.Point(344, 87);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(61, 23);
            this.buttonBrowse.TabIndex = 5;
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.CheckPathExists = false;
            this.saveFileDialog1.DefaultExt = "xml";
            this.saveFileDialog1.Filter = "*.xml|(xml Files)";
            this.saveFileDialog1.OverwritePrompt = false;
            this.saveFileDialog1.RestoreDirectory = true;
            // 
            // checkBoxStandardUserProfile
            // 
            this.checkBoxStandardUserProfile.AutoSize = true;
            this.checkBoxStandardUserProfile.Location = new System.Drawing.Point(19, 49);
            this.checkBoxStandardUserProfile.Name = "checkBoxStandardUserProfile";
            this.checkBoxStandardUserProfile.Size = new System.Drawing.Size(167, 17);
            this.checkBoxStandardUserProfile.TabIndex = 2;
            this.checkBoxStandardUserProfile.Text = "Use standard user profile path";
            this.checkBoxStandardUserProfile.UseVisualStyleBackColor = true;
            this.checkBoxStandardUserProfile.CheckedChanged += new System.EventHandler(this.checkBoxStandardUserProfile_CheckedChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "lock_ok.png");
            this.imageList1.Images.SetKeyName(1, "lock_warning.png");
            // 
            // FileConnection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.checkBoxStandardUserProfile);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxConnectionName);
            this.Controls.Add(this.labelConnectionName);
            this.Controls.Add(this.textBoxFileLocation);
            this.Controls.Add(this.labelFileLocation);
            this.Name = "FileConnection";
            this.Size = new System.Drawing.Size(582, 329);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#region Public Properties
		
		/// <summary>
		/// Setting true disables the name box; setting false afterwards does not enable it again.
		/// </summary>
		public bool EditConnection
		{
			set
			{
				m_EditConnection = value;
				if(value)
				{
					textBoxConnectionName.Enabled = false;
				}
			}
		}
		public DatabaseManagerData DatabaseManagerData
		{
			get
			{
				return m_DatabaseManagerData;
			}
			set
			{
				m_DatabaseManagerData = value;

				// The page is filled only when properties exist, so a new connection starts with
				// empty boxes.
				if(m_DatabaseManagerData.AccessConnectionProperties != null)
				{
					textBoxConnectionName.Text = m_DatabaseManagerData.AccessConnectionProperties.EnvironmentName;
					string strConnectionString = m_DatabaseManagerData.AccessConnectionProperties.ConnectionString;
					
                    // Placeholders become real folder paths for display, for example
                    // "%AppData%\x.xml" becomes the current user's ApplicationData folder followed
                    // by "\x.xml".
                    if(strConnectionString.IndexOf("%AppData%") > -1)
					{
						strConnectionString = strConnectionString.Replace("%AppData%",Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
					}
					if (strConnectionString.IndexOf("%Desktop%") > -1)
					{
						strConnectionString = strConnectionString.Replace("%Desktop%", Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
					}
					if (strConnectionString.IndexOf("%MyDocuments%") > -1)
					{
				    strConnectionString = strConnectionString.Replace("%MyDocuments%", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
					}
					textBoxFileLocation.Text = strConnectionString;
					// Puts the caret at the end of the text so the file name part is visible in
					// the box.
					textBoxFileLocation.Select(textBoxFileLocation.Text.Length,0);
				}

				// This runs even without properties, so the Next button matches the current
				// contents of the boxes.
				VerifySettings();
			}
		}
		#endregion
		#region Wizard Template
		public string HeaderTitle
		{
			get
			{
				return GetResources.Res("DialogCreateDatabase.CreateFile.HeaderTitle.Text");
			}
		}

		public string HeaderDescription
		{
			get
			{
				return GetResources.Res("DialogCreateDatabase.CreateFile.HeaderDescription.Text");
			}
		}

		public bool WelcomePage
		{
			get
			{
				return false;
			}
		}

		#endregion

		/// <summary>
		/// Reverses the setter's expansion only for the ApplicationData folder; Desktop and
		/// MyDocuments paths are stored as absolute paths. UseForAll is reset to false on every
		/// call.
		/// </summary>
		void GetTabData()
		{
			if(m_DatabaseManagerData == null)
			{
				m_DatabaseManagerData = new DatabaseManagerData();	
			}

			if(m_DatabaseManagerData.AccessConnectionProperties == null)
			{
				m_DatabaseManagerData.AccessConnectionProperties = new EnvironmentParams();
			}

			m_DatabaseManagerData.AccessConnectionProperties.EnvironmentName = textBoxConnectionName.Text;
			string strConnectionString = textBoxFileLocation.Text;


			if(strConnectionString.IndexOf(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)) > -1)
			{
			    strConnectionString = strConnectionString.Replace(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),"%AppData%");
			}

			m_DatabaseManagerData.AccessConnectionProperties.ConnectionString = strConnectionString;
			m_DatabaseManagerData.AccessConnectionProperties.UseForAll = false;
		}

		/// <summary>
		/// Returns false only when the user declines to use an existing file; every other path
		/// returns true.
		/// </summary>
		public bool ValidateDetails()
		{
			GetTabData();
			if(m_EditConnection == false)
			{
				//Check first, whether the file already exists
				FileInfo fi = new FileInfo(textBoxFileLocation.Text);
				//Protection information from file not from server.
				if(fi.Exists == true)
				{
					// A Yes/No warning; answering No keeps the user on this page.
					DialogResult result = System.Windows.Forms.MessageBox.Show(this,GetResources.Res("DialogCreateFile.CreateFileExists"),prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle),MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
					if(result == DialogResult.No)
					{
						return false;
					}
					else
					{
						// For an existing file, the global XML configuration is pointed at that
						// file for a moment, so its preferences can be loaded and its
						// EnvironmentProtection value copied into the connection properties.
						FileProtection.EditExistingFile = true;
						//Load database, read Environment Protection
						string SettingsFilePath = GetXmlConfiguration.CustomizedSettingsFilePath;
						bool FileMode = GetXmlConfiguration.FileMode;
						string ActiveConnectionName = GetXmlConfiguration.ActiveConnectionName;
						// These four values are saved here because the next lines overwrite them
						// and they are restored once the value has been read.
						XmlDocument myXmlDocument = GetXmlConfiguration.SettingsFile;
						
						GetXmlConfiguration.CustomizedSettingsFilePath = textBoxFileLocation.Text;
						GetXmlConfiguration.FileMode = true;
						// The cached document is cleared before the load and put back afterwards
						// only if it was not null.
						GetXmlConfiguration.SettingsFile = null;
						prileno.vCCCommonLib.Factory.Preferences.GetPreferences.LoadConfigurationFromDatabase();
						EnvironmentProtection ep = (EnvironmentProtection)prileno.vCCCommonLib.Factory.Preferences.GetPreferences.GetValueAsInt32(prileno.vCCCommonLib.Factory.Preferences.PreferencesTypes.EnvironmentProtection);
						m_DatabaseManagerData.AccessConnectionProperties.ProtectionMode = ep;
						GetXmlConfiguration.FileMode = FileMode;
						if(myXmlDocument != null)
						{
							GetXmlConfiguration.SettingsFile = myXmlDocument;
						}
						// The saved path is always restored; the connection name only when it held
						// a value.
						GetXmlConfiguration.CustomizedSettingsFilePath = SettingsFilePath;
						// The second load runs only when an active connection name had been saved;
						// otherwise the preferences stay as they were loaded from the chosen file.
						if(String.IsNullOrEmpty(ActiveConnectionName) == false)
						{
							GetXmlConfiguration.ActiveConnectionName = ActiveConnectionName;
							prileno.vCCCommonLib.Factory.Preferences.GetPreferences.LoadConfigurationFromDatabase();
						}
					}
				}
				else
				{
					FileProtection.EditExistingFile = false;
				}
			}
			else
			{
				FileProtection.EditExistingFile = false;
			}
			// If the connection is marked for all users, the shared configuration file is checked
			// to see whether it can be written.
			if(m_DatabaseManagerData.AccessConnectionProperties.UseForAll == true)
			{
				//check whether file exists writeable, and user has rights
				try
				{
					System.Configuration.Configuration config = GetXmlConfiguration.GetConfigurationFileForAll();
					if( config.HasFile )
					{
                        // Opening the file for write and closing it at once tests the access. A
                        // failure shows an error and clears UseForAll instead of failing
                        // validation.
                        FileStream fileStream = File.OpenWrite(config.FilePath);
                        fileStream.Close();
					}
				}
				catch(Exception)
				{
					System.Windows.Forms.MessageBox.Show(this,GetResources.ResError("DialogDatabaseManager.ErrorTryWritingConfigFile"),prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle),MessageBoxButtons.OK,MessageBoxIcon.Error);
					m_DatabaseManagerData.AccessConnectionProperties.UseForAll = false;
				}
			
			}
			return true;
		}
		#region IWizardUserControl Members
		public prileno.vCCAPI.Wizard.IDialogWizardTemplate WizardTemplate
		{
			set
			{
				m_WizardTemplate = value;
			}
			get
			{
				return m_WizardTemplate;
			}
		}


		#endregion
		#region IWizardUserControlActivated Members

		/// <summary>
		/// Called when the page is shown, so the Next button is set again once the template is
		/// attached.
		/// </summary>
		public void UserControlActivated()
		{
			VerifySettings();
		}

		#endregion


		public FileConnection()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			labelConnectionName.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.ConnectionName.Text");
			labelFileLocation.Text = GetResources.Res("DialogCreateDatabase.File.Location.Text");
			checkBoxStandardUserProfile.Text = GetResources.Res("DialogCreateFile.UseStandardPath.Text");
			buttonBrowse.Text = prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonBrowseWithDots);
		}
		/// <summary>
		/// The dialog starts in the folder of the current path with a "*.xml" name. On OK the
		/// chosen path replaces the text, which raises TextChanged and so runs VerifySettings.
		/// </summary>
		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			// Set initial directory and file name.
			saveFileDialog1.InitialDirectory = Files.GetDirectoryFromPath(textBoxFileLocation.Text);
			// make filename *.xml
			saveFileDialog1.FileName = "*.xml";
			
			// Call the ShowDialog method to show the dialog box.
			DialogResult userClickedOK = saveFileDialog1.ShowDialog();
		
			// Take over the selected file.
			if (userClickedOK == DialogResult.OK) 
			{
				textBoxFileLocation.Text = saveFileDialog1.FileName;
				textBoxFileLocation.Select(textBoxFileLocation.Text.Length,0);
			}
		}
		/// <summary>
		/// Next is enabled only when both the connection name and the file location are non-empty.
		/// The template is cast to DialogWizardTemplate to reach its button, and nothing happens
		/// while it is null.
		/// </summary>
		private void VerifySettings()
		{
			bool bValidate = true;
			
			if(string.IsNullOrEmpty(textBoxConnectionName.Text) || string.IsNullOrEmpty(textBoxFileLocation.Text))
			{
				bValidate = false;
			}

			if(bValidate == true)
			{
				if(m_WizardTemplate != null) 
				{
					((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;
				}
			}
			else
			{
				if(m_WizardTemplate != null) 
				{
					((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;
				}
			}
		}

		private void textBoxConnectionName_TextChanged(object sender, System.EventArgs e)
		{
			VerifySettings();
		}

		private void textBoxFileLocation_TextChanged(object sender, System.EventArgs e)
		{
			VerifySettings();
		}

		private void textBoxSpecifyLicense_TextChanged(object sender, System.EventArgs e)
		{
			VerifySettings();
		}

		/// <summary>
		/// Checking the box fills in the default user settings path and locks the box and the
		/// Browse button. Unchecking unlocks them but keeps the filled-in path.
		/// </summary>
		private void checkBoxStandardUserProfile_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxStandardUserProfile.Checked == true)
			{
                // Setting Text raises textBoxFileLocation_TextChanged, so VerifySettings runs
                // again with the new path.
                textBoxFileLocation.Text = Path.Combine(prileno.vCCCommonLib.Configuration.GetXmlConfiguration.ConfigurationFolderUser, prileno.vCCCommonLib.Configuration.GetXmlConfiguration.DefaultSettingsFileName);
                textBoxFileLocation.Select(textBoxFileLocation.Text.Length, 0);
				textBoxFileLocation.Enabled = false;
				buttonBrowse.Enabled = false;
			}
			else
			{
				textBoxFileLocation.Enabled = true;
				buttonBrowse.Enabled = true;
			}
		}
	}
}
