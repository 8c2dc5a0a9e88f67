/*
 * Wizard page that collects a destination folder and a program-files choice, then builds the
 * options for the transfer. The constructor sets localized texts and picks an info message and
 * icon from the configuration mode. The TextChanged handler and UserControlActivated keep the
 * wizard's Next button enabled only while the path box has text, which takes effect only after
 * WizardTemplate is assigned. ValidateDetails creates the folder if needed, rejects paths under
 * the startup directory, and stores a filled UsbOptions in UsbTransfer.UsbTransferOptions.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace prileno.vCCDesktopFrontend.Controls.USB
{
    using prileno.vCCAPI.Wizard;
    using prileno.vCCAPI.Resources;
    using prileno.vCCCommonLib.Dialogs;
    using prileno.vCCCommonLib.Configuration;
    using prileno.vCCCommonLib.Factory.Preferences;

    public partial class UsbSettings : UserControl, IWizardUserControl, IWizardUserControlAccessParent, IWizardUserControlActivated
    {
        #region Construction
        /// <summary>
        /// Stays null until the wizard sets WizardTemplate; every use checks for null before
        /// casting to DialogWizardTemplate.
        /// </summary>
        private IDialogWizardTemplate m_WizardTemplate;

        public UsbSettings()
        {
            InitializeComponent();

            this.checkBoxCopyProgramFiles.Text = GetResources.Res("USBWizard.CopyProgramFiles.Text");
            this.labelDestinationDir.Text = GetResources.Res("USBWizard.DestinationDir.Text");
            this.buttonBrowseDestinationDir.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonBrowseWithDots);

            // In file mode the stored protection preference picks the info text; in any other mode
            // the database message is shown.
            if (GetXmlConfiguration.FileMode)
            {
                // The stored integer is cast straight to the enum, so a value with no matching
                // member reaches the switch unchanged.
                EnvironmentProtection eConfigType = (EnvironmentProtection)GetPreferences.GetValueAsInt32(PreferencesTypes.EnvironmentProtection);
                // A file without a stored protection mode (0) is shown with the Windows account
                // text and icon.
                // Values with no case below leave label1 and the image at their designer defaults.
                if (eConfigType == (EnvironmentProtection)0)
                {
                    eConfigType = EnvironmentProtection.WINDOWS_SID;
                }

                switch (eConfigType)
                {
                    case EnvironmentProtection.STANDARD_PASSWORD:
                        this.label1.Text = GetResources.Res("UsbSettings.Info.FileStandard");
                        this.pictureBox1.Image = ResourcesAccessor.StandardImages.GetStandardImage48(StandardImageTypes.ShieldLarge);
                        break;
                    case EnvironmentProtection.WINDOWS_SID:
                        this.label1.Text = GetResources.Res("UsbSettings.Info.FileUserAccount");
                        this.pictureBox1.Image = ResourcesAccessor.StandardImages.GetStandardImage48(StandardImageTypes.ShieldLarge);
                        break;
                    case EnvironmentProtection.USER_PASSWORD:
                        this.label1.Text = GetResources.Res("UsbSettings.Info.FilePassword");
                        this.pictureBox1.Image = ResourcesAccessor.StandardImages.GetStandardImage48(StandardImageTypes.PadlockLarge);
                        break;
                }
            }
            else
            {
                this.label1.Text = GetResources.Res("UsbSettings.Info.DatabaseMode");
                this.pictureBox1.Image = ResourcesAccessor.StandardImages.GetStandardImage48(StandardImageTypes.ShieldLarge);
            }

            // The designer gives the box no text, so this handler runs only when the user types,
            // browses, or the page is activated.
            this.textBoxDestinationDir.TextChanged += new EventHandler(textBoxDestinationDir_TextChanged);
        }

        /// <summary>
        /// Any non-empty text enables Next, even whitespace; the real checks happen in
        /// ValidateDetails.
        /// </summary>
        private void textBoxDestinationDir_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxDestinationDir.TextLength > 0)
            {
                if (m_WizardTemplate != null) ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;
            }
            else
            {
                if (m_WizardTemplate != null) ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;
            }
        }
        #endregion

        #region IWizardUserControl Members

        public string HeaderTitle
        {
            get { return GetResources.Res("USBWizard.HeaderTitle.Settings"); }
        }

        public string HeaderDescription
        {
            get { return GetResources.Res("USBWizard.HeaderDescription.Settings"); }
        }

        public bool WelcomePage
        {
            get { return false; }
        }

        /// <summary>
        /// Shows a warning and returns false when the folder cannot be created or lies under the
        /// startup path; otherwise it fills the shared options and returns true.
        /// </summary>
        public bool ValidateDetails()
        {
            // A missing folder is created before the startup-path check runs. Any exception from
            // CreateDirectory becomes the warning: for example, empty text passes the Exists check
            // as missing and then throws.
            if (!Directory.Exists(this.textBoxDestinationDir.Text))
            {
                try
                {
                    Directory.CreateDirectory(this.textBoxDestinationDir.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show(GetResources.Res("USBWizard.DestinationDirNotExist.Text"), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            DirectoryInfo di = new DirectoryInfo(this.textBoxDestinationDir.Text);
            // This is a case-sensitive substring match anywhere in the full path. With startup
            // path C:\App, both C:\App\Usb and C:\AppData are rejected, because each contains
            // "C:\App".
            if (di.FullName.IndexOf(Application.StartupPath) >= 0)
            {
                MessageBox.Show(GetResources.Res("USBWizard.PathRelativeToStartup.Text"), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (m_WizardTemplate != null) ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;

            UsbOptions options = new UsbOptions();
            options.CopyProgramFiles = this.checkBoxCopyProgramFiles.Checked;

            // File mode copies the settings file and records its absolute path. Database mode
            // copies no file and puts the stored connection value in the source path.
            if (GetXmlConfiguration.FileMode)
            {
                options.CopySettingsFile = true;
                options.DatabaseMode = false;
                options.SettingsSourcePath = new System.IO.FileInfo(GetXmlConfiguration.SettingsFilePath).FullName;
            }
            else
            {
                options.CopySettingsFile = false;
                options.DatabaseMode = true;
                options.SettingsSourcePath = GetXmlConfiguration.GetValueAsString("vCCDbConnection");
            }

            options.CopyProfileFile = true;
            options.OverwriteExistingFiles = true;
            options.DestinationDir = this.textBoxDestinationDir.Text;
            // FullName turns a relative profile path into an absolute one based on the current
            // directory.
            options.ProfileSourcePath = new System.IO.FileInfo(ProfileData.ProfileFilePath).FullName;

            // This is a static property, so each successful validation replaces any earlier
            // options.
            UsbTransfer.UsbTransferOptions = options;

            return true;
        }

        public IDialogWizardTemplate WizardTemplate
        {
            get { return m_WizardTemplate; }
            set { m_WizardTemplate = value; }
        }

        #endregion

        /// <summary>
        /// Cancelling leaves the box unchanged. OK sets the box text, which fires TextChanged and
        /// updates Next.
        /// </summary>
        private void buttonBrowseDestinationDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = true;
            fbd.SelectedPath = this.textBoxDestinationDir.Text;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                this.textBoxDestinationDir.Text = fbd.SelectedPath;
            }
        }

        #region IWizardUserControlActivated Members

        /// <summary>
        /// The handler ignores its arguments, so passing nulls just brings Next in line with the
        /// box whenever the page is shown.
        /// </summary>
        public void UserControlActivated()
        {
            textBoxDestinationDir_TextChanged(null, null);
        }

        #endregion
    }
}
