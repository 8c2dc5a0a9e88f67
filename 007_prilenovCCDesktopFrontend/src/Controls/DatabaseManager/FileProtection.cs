/*
 * Lets the user choose how a settings file is protected (Windows SID, user password or standard
 * password), optionally set a password, and then write the choice into the shared
 * DatabaseManagerData and create the XML settings file. The DatabaseManagerData setter and
 * UserControlActivated load the name and mode into the page. Changing the selection updates the
 * icon, the info text and the password button, then calls VerifySettings, which turns the wizard's
 * Next button on or off. ValidateDetails runs GetTabData and then CreateSettingsFile. The static
 * EditExistingFile flag locks the mode combo, disables the password button and skips file
 * creation.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Configuration;
using prileno.CommonLib.Helper;
using prileno.vCCAPI.Wizard;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Dialogs;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vSIT2;

namespace prileno.vCCDesktopFrontend.Controls.DatabaseManager
{
	/// <summary> 
	/// Wizard page to choose the protection mode of a settings file. 
	/// </summary>
	public class FileProtection : System.Windows.Forms.UserControl, IWizardUserControl, IWizardUserControlAccessParent, IWizardUserControlActivated
	{
		#region Private Variables

		/// <summary>
		/// Base64 form of a fixed check string encrypted under the chosen password. It stays empty
		/// until a password is accepted. A non-empty value is what lets VerifySettings enable Next
		/// in user-password mode, and it is written into the new file.
		/// </summary>
		private string protectInfoPwd = string.Empty;
		/// <summary>
		/// Plain text of the last password accepted in the password dialog.
		/// </summary>
		private string m_LastPwd = string.Empty;
        
		/// <summary> Required designer variable.</summary>
		private System.ComponentModel.IContainer components;
		private TextBox textBoxEnvironmentName;
		private Label labelConnectionName;
		private CheckBox checkBoxConnect;
		private SaveFileDialog saveFileDialog1;
		private Button buttonSetPassword;
		private Label labelProtectionMode;
		private ComboBox comboBoxProtectionMode;
		private PictureBox pictureBox1;
		private Label labelInfoAboutProtection;
		private ImageList imageList1;
		/// <summary>
		/// Set by the hosting wizard. VerifySettings casts it to DialogWizardTemplate to toggle
		/// Next, and a null value means nothing is toggled.
		/// </summary>
		private IDialogWizardTemplate m_WizardTemplate;

		#endregion

		#region Construcion and Destructor

		/// <summary>
		/// Will create a new control
		/// </summary>
        public FileProtection()
		{
			InitializeComponent();
            
			labelConnectionName.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.ConnectionName.Text");
			checkBoxConnect.Text = GetResources.Res("DialogCreateDatabase.File.Connect.Text");

			buttonSetPassword.Text = prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.ButtonSetPassword);
			checkBoxConnect.Checked = true;
			labelProtectionMode.Text = GetResources.Res("DialogCreateFile.LabelProtectMode.Text");
			// Insertion order matters: index 0 (Windows SID) is the default for new files, and
			// index 1 (user password) is the index that VerifySettings and CreateSettingsFile test
			// directly.
			comboBoxProtectionMode.Items.Clear();
			comboBoxProtectionMode.Items.Add(new ListOfValues((int)EnvironmentProtection.WINDOWS_SID, GetResources.Res("DialogCreateFile.ProtectWindowsSID.Text")));
			comboBoxProtectionMode.Items.Add(new ListOfValues((int)EnvironmentProtection.USER_PASSWORD, GetResources.Res("DialogCreateFile.ProtectPassword.Text")));
			comboBoxProtectionMode.Items.Add(new ListOfValues((int)EnvironmentProtection.STANDARD_PASSWORD, GetResources.Res("DialogCreateFile.ProtectStandard.Text")));
		}
        
		/// <summary>
		/// Will prepare everything for a control removal
		/// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Webform Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileProtection));
			this.textBoxEnvironmentName = new System.Windows.Forms.TextBox();
			this.labelConnectionName = new System.Windows.Forms.Label();
			this.checkBoxConnect = new System.Windows.Forms.CheckBox();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.buttonSetPassword = new System.Windows.Forms.Button();
			this.labelProtectionMode = new System.Windows.Forms.Label();
			this.comboBoxProtectionMode = new System.Windows.Forms.ComboBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.labelInfoAboutProtection = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// textBoxEnvironmentName
			// 
			this.textBoxEnvironmentName.Enabled = false;
			this.textBoxEnvironmentName.Location = new System.Drawing.Point(157, 13);
			this.textBoxEnvironmentName.MaxLength = 255;
			this.textBoxEnvironmentName.Name = "textBoxEnvironmentName";
			this.textBoxEnvironmentName.Size = new System.Drawing.Size(248, 20);
			this.textBoxEnvironmentName.TabIndex = 1;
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
			// checkBoxConnect
			// 
			this.checkBoxConnect.AutoSize = true;
			this.checkBoxConnect.Location = new System.Drawing.Point(19, 234);
			this.checkBoxConnect.Name = "checkBoxConnect";
			this.checkBoxConnect.Size = new System.Drawing.Size(167, 17);
			this.checkBoxConnect.TabIndex = 6;
			this.checkBoxConnect.Text = "Connect to file after creating it";
			this.checkBoxConnect.UseVisualStyleBackColor = true;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.CheckPathExists = false;
			this.saveFileDialog1.DefaultExt = "xml";
			this.saveFileDialog1.Filter = "*.xml|(xml Files)";
			this.saveFileDialog1.OverwritePrompt = false;
			this.saveFileDialog1.RestoreDirectory = true;
			// 
			// buttonSetPassword
			// 
			this.buttonSetPassword.AutoSize = true;
			this.buttonSetPassword.Location = new System.Drawing.Point(293, 70);
			this.buttonSetPassword.Name = "buttonSetPassword";
			this.buttonSetPassword.Size = new System.Drawing.Size(112, 23);
			this.buttonSetPassword.TabIndex = 4;
			this.buttonSetPassword.Text = "Set Password...";
			this.buttonSetPassword.UseVisualStyleBackColor = true;
			this.buttonSetPassword.Click += new System.EventHandler(this.buttonSetPassword_Click);
			// 
			// labelProtectionMode
			// 
			this.labelProtectionMode.AutoSize = true;
			this.labelProtectionMode.Location = new System.Drawing.Point(16, 52);
			this.labelProtectionMode.Name = "labelProtectionMode";
			this.labelProtectionMode.Size = new System.Drawing.Size(87, 13);
			this.labelProtectionMode.TabIndex = 2;
			this.labelProtectionMode.Text = "Protection mode:";
			// 
			// comboBoxProtectionMode
			// 
			this.comboBoxProtectionMode.DisplayMember = "Text";
			this.comboBoxProtectionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxProtectionMode.FormattingEnabled = true;
			this.comboBoxProtectionMode.Location = new System.Drawing.Point(38, 72);
			this.comboBoxProtectionMode.Name = "comboBoxProtectionMode";
			this.comboBoxProtectionMode.Size = new System.Drawing.Size(249, 21);
			this.comboBoxProtectionMode.TabIndex = 3;
			this.comboBoxProtectionMode.ValueMember = "Id";
			this.comboBoxProtectionMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxProtectionMode_SelectedIndexChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(38, 107);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 11;
			this.pictureBox1.TabStop = false;
			// 
			// labelInfoAboutProtection
			// 
			this.labelInfoAboutProtection.Location = new System.Drawing.Point(76, 99);
			this.labelInfoAboutProtection.Name = "labelInfoAboutProtection";
			this.labelInfoAboutProtection.Size = new System.Drawing.Size(366, 47);
			this.labelInfoAboutProtection.TabIndex = 5;
			this.labelInfoAboutProtection.Text = "Some info about protection mode...";
			this.labelInfoAboutProtection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "lock_ok.png");
			this.imageList1.Images.SetKeyName(1, "lock_warning.png");
			// 
			// FileProtection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.labelInfoAboutProtection);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.comboBoxProtectionMode);
			this.Controls.Add(this.labelProtectionMode);
			this.Controls.Add(this.buttonSetPassword);
			this.Controls.Add(this.checkBoxConnect);
			this.Controls.Add(this.textBoxEnvironmentName);
			this.Controls.Add(this.labelConnectionName);
			this.Name = "FileProtection";
			this.Size = new System.Drawing.Size(582, 329);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Public properties
		private DatabaseManagerData m_DatabaseManagerData;

		/// <summary>
		/// Static, so it is shared by every instance. When true, the stored mode is shown
		/// read-only, no password is required and no file is created.
		/// </summary>
		public static bool EditExistingFile;
        
		public DatabaseManagerData DatabaseManagerData
		{
			get { return m_DatabaseManagerData; }
			// When AccessConnectionProperties is null, the name and mode are left unchanged and
			// only the Next state is refreshed.
			set
			{
				m_DatabaseManagerData = value;

				if (m_DatabaseManagerData.AccessConnectionProperties != null)
				{
					textBoxEnvironmentName.Text = m_DatabaseManagerData.AccessConnectionProperties.EnvironmentName;

					SetProtectMode();
				}

				VerifySettings();
			}
		}

		/// <summary>
		/// Selects the item whose Id matches the stored mode and leaves the selection unchanged if
		/// none matches. A changed SelectedIndex raises SelectedIndexChanged, which refreshes the
		/// icon and text.
		/// </summary>
		private void SetProtectMode()
		{
			for (int counter = 0; counter < comboBoxProtectionMode.Items.Count; counter++)
			{
				if (((ListOfValues)comboBoxProtectionMode.Items[counter]).Id == (int)m_DatabaseManagerData.AccessConnectionProperties.ProtectionMode)
				{
					comboBoxProtectionMode.SelectedIndex = counter;

					return;
				}
			}
		}

		/// <summary>
		/// Expands the placeholder tokens into real folders; matching is case-sensitive. For
		/// example, "%Desktop%\a.xml" becomes the user's desktop path followed by "\a.xml". Text
		/// without tokens is returned as it is.
		/// </summary>
		private string GetPathFromConnectionString()
		{
			string fileName = m_DatabaseManagerData.AccessConnectionProperties.ConnectionString;

			if (fileName.IndexOf("%AppData%") > -1)
			{
				fileName = fileName.Replace("%AppData%", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
			}
			if (fileName.IndexOf("%Desktop%") > -1)
			{
				fileName = fileName.Replace("%Desktop%", Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
			}
			if (fileName.IndexOf("%MyDocuments%") > -1)
			{
				fileName = fileName.Replace("%MyDocuments%", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
			}

			return fileName;
		}
		#endregion

		#region IWizardUserControl Members

		public string HeaderTitle
		{
			get
			{
				return GetResources.Res("DialogCreateDatabase.FileProtection.HeaderTitle.Text");
			}
		}

		public string HeaderDescription
		{
			get
			{
				return GetResources.Res("DialogCreateDatabase.FileProtection.HeaderDescription.Text");
			}
		}

		public bool WelcomePage
		{
			get { return false; }
		}

		/// <summary>
		/// Copies the page state into the data, creating the data object and its parameters when
		/// either is null, and maps the mode to the matching file environment type. It always
		/// returns true.
		/// </summary>
		private bool GetTabData()
		{
			EnvironmentProtection protectionMode = (EnvironmentProtection)((ListOfValues)comboBoxProtectionMode.SelectedItem).Id;

			if (m_DatabaseManagerData == null)
			{
				m_DatabaseManagerData = new DatabaseManagerData();
			}
			if (m_DatabaseManagerData.AccessConnectionProperties == null)
			{
				m_DatabaseManagerData.AccessConnectionProperties = new EnvironmentParams();
			}

			m_DatabaseManagerData.AccessConnectionProperties.ProtectionMode = protectionMode;
			if (protectionMode == EnvironmentProtection.USER_PASSWORD)
			{
				m_DatabaseManagerData.AccessConnectionProperties.Type = EnvironmentType.FilePwd;
			}
			else if (protectionMode == EnvironmentProtection.STANDARD_PASSWORD)
			{
				m_DatabaseManagerData.AccessConnectionProperties.Type = EnvironmentType.FileStd;
			}
			else if (protectionMode == EnvironmentProtection.WINDOWS_SID)
			{
				m_DatabaseManagerData.AccessConnectionProperties.Type = EnvironmentType.FileWin;
			}

			m_DatabaseManagerData.AccessConnectionProperties.EnvironmentName = textBoxEnvironmentName.Text;
			m_DatabaseManagerData.ConnectDirectly = checkBoxConnect.Checked;

			return true;
		}

		public bool ValidateDetails()
		{
			if (!GetTabData())
			{
				return false;
			}

			// Checks that the shared configuration file is writable by opening it for writing and
			// closing it at once. Any failure shows a warning and clears UseForAll, but validation
			// carries on.
			if (m_DatabaseManagerData.AccessConnectionProperties.UseForAll == true)
			{
				try
				{
					System.Configuration.Configuration _Configuration = GetXmlConfiguration.GetConfigurationFileForAll();
					if (_Configuration.HasFile)
					{
						System.IO.FileStream _FileStream = System.IO.File.OpenWrite(_Configuration.FilePath);
						_FileStream.Close();
					}
				}
				catch (Exception)
				{
					MessageBox.Show(this, GetResources.ResError("DialogDatabaseManager.ErrorTryWritingConfigFile"), prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.MessageBoxWarningTitle), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					m_DatabaseManagerData.AccessConnectionProperties.UseForAll = false;
				}
			}

			// Short-circuit: editing skips file creation entirely. Otherwise the result of
			// creating the file decides whether the wizard may advance.
			return EditExistingFile || CreateSettingsFile();
		}

		#endregion

		#region IWizardUserControlAccess Members

		public IDialogWizardTemplate WizardTemplate
		{
			get
			{
				return m_WizardTemplate;
			}
			set
			{
				m_WizardTemplate = value;
			}
		}

		#endregion

		#region IWizardUserControlActivated Members

		/// <summary>
		/// Expects m_DatabaseManagerData and its AccessConnectionProperties to be set already.
		/// </summary>
		public void UserControlActivated()
		{
			VerifySettings();

			textBoxEnvironmentName.Text = m_DatabaseManagerData.AccessConnectionProperties.EnvironmentName;

			if (EditExistingFile)
			{
				SetProtectMode();

				comboBoxProtectionMode.Enabled = false;
			}
			else
			{
				// For a new file the mode resets to Windows SID on every activation. If the index
				// changes, the change handler re-runs VerifySettings.
				comboBoxProtectionMode.SelectedIndex = 0;
				
				comboBoxProtectionMode.Enabled = true;
			}
		}
		#endregion

		#region private methods
		/// <summary>
		/// An existing file counts as success and is not touched. Otherwise an XML document is
		/// built with the selected mode Id, a Preferences element is ensured, and the password
		/// check is added for user-password mode before saving to the expanded path. Any exception
		/// is logged and returns false.
		/// </summary>
		private bool CreateSettingsFile()
		{
			try
			{
				System.IO.FileInfo fileInfo = new System.IO.FileInfo(GetPathFromConnectionString());

				if (fileInfo.Exists)
				{
					return true;
				}

                System.Xml.XmlDocument _XmlDocument = new System.Xml.XmlDocument();

                GetPreferences.CreateRootElem(_XmlDocument);
                GetPreferences.InitializeSettingsFile(_XmlDocument, ((ListOfValues) comboBoxProtectionMode.SelectedItem).Id);

                // The indexer returns the first child element with this name, or null.
                System.Xml.XmlNode node = _XmlDocument.DocumentElement["Preferences"];
                if (node == null)
                    node = _XmlDocument.DocumentElement.AppendChild( _XmlDocument.CreateElement("Preferences"));

                // Gravar informações de loading
                if (comboBoxProtectionMode.SelectedIndex == 1)
                    GetPreferences.AddValueToConfigs(_XmlDocument, node, prileno.vCCCommonLib.Factory.Preferences.PreferencesTypes.FileModePassword.ToString(), protectInfoPwd, true); 

				_XmlDocument.Save(GetPathFromConnectionString());

				return true;
			}
			catch (Exception ex)
			{
				vCCException.LogError(vCCExceptionType.Exception, ex, vCCExceptionSource.DatabaseManagerDialog, GetResources.ResError("EnvironmentManager.ErrorCreateFile.Text"), true);

				return false;
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Next is disabled only when a new file is being created in user-password mode and no
		/// password has been set yet. Every other case enables it.
		/// </summary>
		private void VerifySettings()
		{
			bool isToEnable = true;

			if (!EditExistingFile)
			{
				if (comboBoxProtectionMode.SelectedIndex == 1)
				{
					if (String.IsNullOrEmpty(protectInfoPwd))
					{
						isToEnable = false;
					}
					else
					{
						isToEnable = true;
					}
				}
			}

			if (isToEnable == true)
			{
				if (m_WizardTemplate != null)
				{
					((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;
				}
			}
			else
			{
				if (m_WizardTemplate != null)
				{
					((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;
				}
			}
		}

		/// <summary>
		/// The dialog rejects an empty password. On OK the vSecureIT2 component is initialised with
		/// the new password and the encrypted check string is stored as Base64. On cancel the
		/// previous value is kept.
		/// </summary>
		private void buttonSetPassword_Click(object sender, EventArgs e)
		{
			DialogChangePwd dlg = new DialogChangePwd();
			dlg.AllowEmptyPwd = false;

			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				vSecureIT2.InitializeWithPwd(dlg.NewPassword);
				protectInfoPwd = Convert.ToBase64String(vSecureIT2.SetClearTextPassword("MyPwdCheck"));
				m_LastPwd = dlg.NewPassword;

				VerifySettings();
			}
		}

		private void comboBoxProtectionMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (EditExistingFile)
			{
				// In edit mode the check value is cleared on every mode change.
				protectInfoPwd = String.Empty;
			}

			EnvironmentProtection protectionMode = (EnvironmentProtection)((ListOfValues)comboBoxProtectionMode.SelectedItem).Id;

			if (protectionMode == EnvironmentProtection.WINDOWS_SID)
			{
				// Image 0 is keyed "lock_ok.png" and is used for both Windows SID and user
				// password. Standard password uses image 1, keyed "lock_warning.png".
				pictureBox1.Image = imageList1.Images[0];
				labelInfoAboutProtection.Text = GetResources.Res("DialogCreateFile.DetailsProtectWindowsSID.Text");
				
				buttonSetPassword.Enabled = false;
			}
			else if (protectionMode == EnvironmentProtection.USER_PASSWORD)
			{
                pictureBox1.Image = imageList1.Images[0];
				labelInfoAboutProtection.Text = GetResources.Res("DialogCreateFile.DetailsProtectPassword.Text");

				// The password button is enabled only for user password on a new file.
				if (EditExistingFile)
				{
					buttonSetPassword.Enabled = false;
				}
				else
				{
					buttonSetPassword.Enabled = true;
				}
			}
			else if (protectionMode == EnvironmentProtection.STANDARD_PASSWORD)
			{
				pictureBox1.Image = imageList1.Images[1];
				labelInfoAboutProtection.Text = GetResources.Res("DialogCreateFile.DetailsProtectStandard.Text");

				buttonSetPassword.Enabled = false;
			}

			// The mode may have changed whether a password is required, so the Next state is
			// re-checked.
			VerifySettings();
		}
		#endregion
	}
}
