/*
 * Wizard page where the user picks how the database manager proceeds: connect to an existing
 * database, create one on an existing server, or create one in a new SQL Express instance. A
 * fourth, offline choice is wired up but hidden by the designer. Each radio change goes through
 * SetFeatureState, which records the choice in the shared DatabaseManagerData, shows or hides
 * wizard pages 1 to 3 on the template and refreshes the buttons. The license inputs and the Next
 * button follow the chosen radio, the eval checkbox and whether the typed license path exists.
 * When the wizard asks ValidateDetails, the page copies its choices into the data and, unless it
 * is only connecting, loads the license text through GetLicenseText and refuses to create a second
 * express instance. The host must assign WizardTemplate before the control paints, because the
 * paint handler calls the template without a null check.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace prileno.vCCDesktopFrontend.Controls.DatabaseManager
{
	/// <summary>
	/// Implements the wizard page contract, the parent-access contract through the WizardTemplate
	/// property, and the activation callback UserControlActivated.
	/// </summary>
	public class SelectAction : UserControl, prileno.vCCAPI.Wizard.IWizardUserControl, vCCAPI.Wizard.IWizardUserControlAccessParent, vCCAPI.Wizard.IWizardUserControlActivated
    {
        #region Member

        /// <summary>
        /// Host wizard, assigned through WizardTemplate and null until then. SetFeatureState and
        /// SetNextButton return early while it is null. SetFeatureState and SetNextButton cast it
        /// to DialogWizardTemplate to reach buttonNext, so only that concrete type works once the
        /// page is live.
        /// </summary>
        private vCCAPI.Wizard.IDialogWizardTemplate m_WizardTemplate;
        /// <summary>
        /// Shared result object. It receives the feature selection, the connect-directly flag, the
        /// express installer path and the license text. It must be set before the template is set
        /// and a radio changes, because SetFeatureState dereferences it with no check.
        /// </summary>
        private DatabaseManagerData m_DatabaseManagerData;
        /// <summary>
        /// Optional. When present, connect mode clears its database default in SetFeatureState.
        /// </summary>
        private AccessDatabaseCredentials m_AccessDatabaseCredentials;

        public DatabaseManagerData DatabaseManagerData
        {
            get { return m_DatabaseManagerData; }
            set { m_DatabaseManagerData = value; }
        }

        public AccessDatabaseCredentials AccessDatabaseCredentials
        {
            get { return m_AccessDatabaseCredentials; }
            set { m_AccessDatabaseCredentials = value; }
        }

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton radioButtonConnect;
        private System.Windows.Forms.RadioButton radioButtonCreate;
        private System.Windows.Forms.Label labelSelectAction;
        private System.Windows.Forms.Label labelClickNext;
        private System.Windows.Forms.Label labelSpecifyLicense;
        private System.Windows.Forms.TextBox textBoxSpecifyLicense;
        private System.Windows.Forms.Button buttonBrowseForLicense;
        private System.Windows.Forms.RadioButton radioButtonCreateExpress;
        private System.Windows.Forms.CheckBox checkBoxEvalLicense;
        private System.Windows.Forms.RadioButton radioButtonOfflineConfiguration;
        private System.Windows.Forms.CheckBox checkBoxConnectAfterAdd;

        #endregion

        /// <summary>
        /// Contains the path of the installer of sql express
        /// We use a string instead of a file for better handling
        /// if this directory is not existing
        /// </summary>
        private string sqlExprFileLocation = String.Empty;

        /// <summary>
        /// Builds the controls, localizes them, proposes a default license path and enables the
        /// express option only when an installer file is found.
        /// </summary>
        public SelectAction()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            // Must run after InitializeComponent, because it writes into controls that
            // InitializeComponent creates.
            UpdateResources();

            // Custom Layout
            this.Paint += new PaintEventHandler(SelectAction_Paint);

            // The default path is assigned before TextChanged is subscribed, so this first
            // assignment does not run SetNextButton.
            textBoxSpecifyLicense.Text = System.IO.Directory.GetCurrentDirectory() + @"\vLicense.xml";
            textBoxSpecifyLicense.TextChanged += new EventHandler(textBoxSpecifyLicense_TextChanged);

            // If we get Wind 2000 we don't create a sql express instance
            if ((Environment.OSVersion.Platform == PlatformID.Win32NT) && (Environment.OSVersion.Version.Major == 5) && (Environment.OSVersion.Version.Minor == 0))
            {
                // Returning here leaves the express radio disabled as the designer created it and
                // leaves sqlExprFileLocation empty.
                return;
            }

            // But otherwise enable the checkbox
            try
            {
                // The installer is looked up relative to the process working directory, not the
                // assembly location.
                string filePathDest = System.IO.Directory.GetCurrentDirectory() + @"\sqlexpress\sqlexpr.exe";
                if (System.IO.File.Exists(filePathDest))
                {
                    if (System.IO.File.Exists(filePathDest))
                    {
                        this.radioButtonCreateExpress.Enabled = true;
                        // The path is only recorded when the file exists, so ValidateDetails
                        // passes an empty string in every other case.
                        this.sqlExprFileLocation = filePathDest;
                    }
                    else
                    {
                        this.radioButtonCreateExpress.Enabled = false;
                    }
                }
                else
                {
                    this.radioButtonCreateExpress.Enabled = false;
                }
            }
            catch (Exception)
            {
                // Any failure while probing the path, for example an unusable current directory,
                // is treated the same as a missing installer.
                this.radioButtonCreateExpress.Enabled = false;
            }
        }

        /// <summary>
        /// Refreshes the wizard buttons on every repaint.
        /// </summary>
        private void SelectAction_Paint(object sender, PaintEventArgs e)
        {
            m_WizardTemplate.SetButtons();
        }

        #region IWizardUserControl Members

        public String HeaderTitle
        {
            // Title and description are resolved from resources on each read, so they follow the
            // current resource language.
            get { return prileno.vCCCommonLib.Configuration.GetResources.Res("DialogCreateDatabase.SelectFeature.HeaderTitle.Text"); }
        }

        public String HeaderDescription
        {
            get { return prileno.vCCCommonLib.Configuration.GetResources.Res("DialogCreateDatabase.SelectFeature.HeaderDescription.Text"); }
        }

        public Boolean WelcomePage
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the license text of the specified path.
        /// </summary>
        /// <param name="eval">if set to <c>true</c> [eval].</param>
        /// <param name="licensePath">The license path.</param>
        /// <param name="silent">if set to <c>true</c> [silent].</param>
        internal static Boolean GetLicenseText(DatabaseManagerData data, Boolean eval, string licensePath, Boolean silent, Boolean checkForAdvancedEnterprise)
        {
            // Read in License content and fill it in DatabaseManagerData
            if (eval)
            {
                // Eval branch: licensePath is ignored and the license embedded in an install
                // assembly is read instead. InstallEval is set before any reading, so it reflects
                // the chosen mode even when false is returned. Any failure is logged with silent
                // inverted into LogError's last flag, and the method returns false.
                data.InstallEval = true;

                System.IO.Stream fsLicense = null;
                System.IO.StreamReader strWithLicense = null;

                try
                {
                    // Beta builds read a different embedded resource. The assembly is loaded by a
                    // relative name, so this also depends on the current directory.
                    if (prileno.vCCCommonLib.Configuration.GetXmlConfiguration.BetaBuild == true)
                        fsLicense = System.Reflection.Assembly.LoadFrom("vCCInstall.dll").GetManifestResourceStream("prileno.vCCInstall.vLicense.Licenses.RemoteDesktop.Beta.xml");
                    else
                        fsLicense = System.Reflection.Assembly.LoadFrom("vCCInstall.dll").GetManifestResourceStream("prileno.vCCInstall.Licenses.vLicense.RemoteDesktop.xml");

                    // If the resource name is not found, GetManifestResourceStream returns null
                    // and the StreamReader constructor throws, which ends in the catch below with
                    // false.
                    strWithLicense = new System.IO.StreamReader(fsLicense);
                    string licenseText = strWithLicense.ReadToEnd();
                    data.LicenseText = licenseText;
                }
                catch (System.Exception exc)
                {
                    prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(
                        prileno.vCCCommonLib.ExceptionHandler.vCCExceptionType.Error,
                        exc,
                        prileno.vCCCommonLib.ExceptionHandler.vCCExceptionSource.SQL,
                        prileno.vCCCommonLib.Configuration.GetResources.Res("DialogImportExport.SelectFeature.WrongLicenseFile.Text"), !silent);
                    return false;
                }
                finally
                {
                    // The reader is closed first, then the underlying stream; both are
                    // null-checked because either may not have been created when the exception
                    // occurred.
                    if (strWithLicense != null)
                        strWithLicense.Close();
                    if (fsLicense != null)
                        fsLicense.Close();
                }
            }
            else
            {
                // File branch. Checks run in this order: subscription, signature, freeware, vCC
                // module, expiry, version. The first failure returns false without touching
                // LicenseText, so any earlier value stays in the data.
                data.InstallEval = false;

                System.IO.StreamReader fsLicense = null;

                try
                {
                    // A missing or empty path throws here and is caught below, giving false.
                    fsLicense = System.IO.File.OpenText(licensePath);
                    string licenseText = fsLicense.ReadToEnd();
                    CommonLib.License.LicenseClass licClass = CommonLib.License.LicenseHandler.readLicense(licenseText);

                    // This rejection returns without a message or log entry from this method.
                    if (!prileno.vCCCommonLib.Helper.LicenseHelper.CheckForValidSubscription(licClass))
                        return false;

                    // Check if this license is for vCC
                    Boolean licenseIsValidForvCC = false;
                    // The module flag is only computed here; it is acted on after the signature
                    // and freeware checks, so a bad signature is reported before a missing module.
                    foreach (CommonLib.License.LicenseModule lm in licClass.Modules)
                    {
                        if (lm.UniqueName == vCCAPI.Modules.ModuleTypes.vCC.ToString())
                        {
                            licenseIsValidForvCC = true;
                            break;
                        }
                    }

                    if (!CommonLib.License.LicenseHandler.verifyLicense(licenseText))
                    {
                        prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(
                            prileno.vCCCommonLib.ExceptionHandler.vCCExceptionType.Error,
                            prileno.vCCCommonLib.ExceptionHandler.vCCExceptionSource.SQL,
                            "Error verify license",
                            prileno.vCCCommonLib.Configuration.GetResources.Res("DialogImportExport.SelectFeature.WrongLicenseFile.Text"), !silent);
                        return false;
                    }

                    // This message box and the ones that follow are shown even when silent is
                    // true, except for the version check.
                    if (licClass.ProdLicType == CommonLib.License.ProductType.Freeware)
                    {
                        MessageBox.Show(prileno.vCCCommonLib.Configuration.GetResources.Res("DialogInfoAbout.ImportLicenseFile.NoFreewareAllowed.Text"),
                            prileno.vCCCommonLib.Configuration.GetResources.Res("DialogInfoAbout.ImportLicenseFileTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // Check if license is for vCC
                    if (licenseIsValidForvCC == false)
                    {
                        MessageBox.Show(null, String.Format(prileno.vCCCommonLib.Configuration.GetResources.Res("License.Error.NotValidForConsoleType"), prileno.vCCCommonLib.Configuration.GetXmlConfiguration.ApplicationName),
                            prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.ProductName),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // The comparison is strictly greater than and uses local time. A license whose
                    // ExpireDate equals the current instant still passes.
                    DateTime dt = DateTime.Now;
                    if (dt > licClass.ExpireDate)
                    {
                        MessageBox.Show(null, prileno.vCCCommonLib.Configuration.GetResources.Res("DialogImportExport.SelectFeature.LicenseExpired.Text"),
                            prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.ProductName),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // The version check only applies when not silent, so a silent call accepts a
                    // license with a mismatched version.
                    if (!prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.CheckLicenseVersion(licClass.Version) && !silent)
                    {
                        MessageBox.Show(null, prileno.vCCCommonLib.Configuration.GetResources.Res("DialogImportExport.SelectFeature.LicenseVersionIncorrect.Text"),
                            prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.ProductName),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // LicenseText is written only after every check has passed.
                    data.LicenseText = licenseText;
                }
                catch (System.Exception exc)
                {
                    prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(
                        prileno.vCCCommonLib.ExceptionHandler.vCCExceptionType.Error,
                        exc,
                        prileno.vCCCommonLib.ExceptionHandler.vCCExceptionSource.SQL,
                        prileno.vCCCommonLib.Configuration.GetResources.Res("DialogImportExport.SelectFeature.WrongLicenseFile.Text"), !silent);
                    return false;
                }
                finally
                {
                    if (fsLicense != null)
                        fsLicense.Close();
                }
            }

            // Reached only when the chosen branch succeeded.
            return true;
        }

        public Boolean ValidateDetails()
        {
            // If the user clicks the next button then we fill in our data
            this.m_DatabaseManagerData.ConnectDirectly = this.checkBoxConnectAfterAdd.Checked;
            // Both values are written on every call, including in connect mode, before any
            // validation can fail.
            this.m_DatabaseManagerData.SqlExprFileLocation = this.sqlExprFileLocation;

            // Don't try to get license content if we only connect to an existing database
            if (this.radioButtonConnect.Checked == false)
            {
                // Check for valid license file and get content
                Boolean license = GetLicenseText(m_DatabaseManagerData, checkBoxEvalLicense.Checked, textBoxSpecifyLicense.Text, false,false);
                
                // Check if we already have a sql express in that case we don't want to create another one.
                if ((radioButtonCreateExpress.Checked == true) && (IsSqlExpressInstalled()))
                {
                    // The license check above has already run and may have shown its own messages.
                    // Even with a valid license, an existing express instance blocks the page.
                    MessageBox.Show(this, prileno.vCCCommonLib.Configuration.GetResources.Res("SelectAction.SqlExpress.AlreadyInstalled.Text"),
                        prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.ProductName),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // For the non-express create modes, the license result alone decides whether the
                // wizard may advance.
                return license;
            }

            // Connect mode needs no license, so the page always validates.
            return true;
        }

		#endregion
        #region IWizardUserControlParent Members

        /// <summary>
        /// Set by the host wizard. SetFeatureState, SetNextButton and the paint handler all depend
        /// on this value.
        /// </summary>
        public vCCAPI.Wizard.IDialogWizardTemplate WizardTemplate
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
        /// <summary>
        /// Replaces the designer's fixed texts with resource strings, so the labels follow the
        /// configured language.
        /// </summary>
        private void UpdateResources()
        {
            this.labelSelectAction.Text = prileno.vCCCommonLib.Configuration.GetResources.Res("DialogCreateDatabase.SelectFeature.ChooseAction.Text");
            this.labelClickNext.Text = prileno.vCCCommonLib.Configuration.GetResources.Res("DialogCreateDatabase.SelectFeature.ClickNext.Text");
            this.radioButtonConnect.Text = prileno.vCCCommonLib.Configuration.GetResources.Res("DialogCreateDatabase.SelectFeature.Connect.Text");
            this.radioButtonCreate.Text = prileno.vCCCommonLib.Configuration.GetResources.Res("DialogCreateDatabase.SelectFeature.Create.Text");
            this.radioButtonCreateExpress.Text = prileno.vCCCommonLib.Configuration.GetResources.Res("DialogCreateDatabase.SelectFeature.CreateWithExpress.Text");
            this.radioButtonOfflineConfiguration.Text = prileno.vCCCommonLib.Configuration.GetResources.Res("DialogCreateDatabase.SelectFeature.WorkOffline.Text");
            this.labelSpecifyLicense.Text = prileno.vCCCommonLib.Configuration.GetResources.Res("DialogCreateDatabase.SelectFeature.SpecifyLicense.Text");
            this.buttonBrowseForLicense.Text = prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.ButtonBrowseWithDots);
            this.checkBoxEvalLicense.Text = prileno.vCCCommonLib.Configuration.GetResources.Res("DialogCreateDatabase.SelectFeature.UseEvalKey.Text");
            this.checkBoxConnectAfterAdd.Text = prileno.vCCCommonLib.Configuration.GetResources.Res("DialogCreateDatabase.SelectFeature.ConnectDirectly.Text");
        }

        /// <summary>
        /// Disables the license inputs in connect mode. SetControlsEnabled runs right after it in
        /// SetFeatureState and refines the same controls using the eval checkbox.
        /// </summary>
        private void CustomizeLicenseInput()
        {
            if (this.radioButtonConnect.Checked)
            {
                this.labelSpecifyLicense.Enabled = false;
                this.textBoxSpecifyLicense.Enabled = false;
                this.buttonBrowseForLicense.Enabled = false;
            }
            else
            {
                this.labelSpecifyLicense.Enabled = true;
                this.textBoxSpecifyLicense.Enabled = true;
                this.buttonBrowseForLicense.Enabled = true;
            }
        }

        /// <summary>
        /// Each radio handler maps its button to one feature. Sender and args are unused, which
        /// lets Load and UserControlActivated call the handlers with nulls.
        /// </summary>
        private void radioButtonConnect_CheckedChanged(object sender, EventArgs e)
        {
            SetFeatureState(DatabaseManagerData.FeatureSelectionTypes.ConnectToDatabase);
        }

        private void radioButtonCreate_CheckedChanged(object sender, EventArgs e)
        {
            SetFeatureState(DatabaseManagerData.FeatureSelectionTypes.CreateDatabase);
        }

        private void radioButtonCreateExpress_CheckedChanged(object sender, EventArgs e)
        {
            SetFeatureState(DatabaseManagerData.FeatureSelectionTypes.CreateDatabaseWithSqlExpress);
        }

        private void radioButtonOfflineConfiguration_CheckedChanged(object sender, EventArgs e)
        {
            SetFeatureState(DatabaseManagerData.FeatureSelectionTypes.Offline);
        }

        /// <summary>
        /// Lets the user pick a license file. Choosing OK writes the path into the text box, which
        /// raises TextChanged and re-evaluates Next.
        /// </summary>
        private void buttonBrowseForLicense_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
            dialog.Title = prileno.vCCCommonLib.Configuration.GetResources.Res("DialogDatabaseManager.ChooseLicenseFile.Header.Text");
            dialog.Filter = prileno.vCCCommonLib.Configuration.GetResources.Res("DialogInfoAbout.ImportLicense.FileFilter");
            // RestoreDirectory puts the process current directory back afterwards. The default
            // license path, the installer probe and the eval assembly load all resolve against
            // that directory.
            dialog.RestoreDirectory = true;

            DialogResult result = dialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                this.textBoxSpecifyLicense.Text = dialog.FileName;
            }

            // The dialog is disposed only on this path; an exception from ShowDialog would skip
            // this call.
            dialog.Dispose();
        }

        private void SelectAction_Load(object sender, EventArgs e)
        {
            // Applies the designer default, connect checked, so the license inputs start disabled.
            // While the template is null, only the control states change.
            radioButtonConnect_CheckedChanged(null, null);
        }

        /// <summary>
        /// Single place where a feature choice becomes control state, shared data and page
        /// visibility. The two UI refresh calls run first, so they take effect even before a
        /// template is attached.
        /// </summary>
        private void SetFeatureState(DatabaseManagerData.FeatureSelectionTypes feature)
        {
            CustomizeLicenseInput();
            SetControlsEnabled();

            if (m_WizardTemplate == null)
                return;

            // The template guard above does not cover the data object; it must already be assigned
            // at this point.
            m_DatabaseManagerData.FeatureSelection = feature;

            // If we work offline we can recess to the next page
            if (m_DatabaseManagerData.FeatureSelection == DatabaseManagerData.FeatureSelectionTypes.Offline)
            {
                // Set the pages which are now invisible
                m_WizardTemplate.SetPageVisibleState(1, false);
                // Offline hides pages 1 to 3. Next is forced on, overriding the license-based
                // decision SetControlsEnabled just made.
                m_WizardTemplate.SetPageVisibleState(2, false);
                m_WizardTemplate.SetPageVisibleState(3, false);

                ((prileno.vCCCommonLib.Dialogs.DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;
            }
            // Also if we want to directly connect to a database we can hide the license dialog
            else if (m_DatabaseManagerData.FeatureSelection == DatabaseManagerData.FeatureSelectionTypes.ConnectToDatabase)
            {
                // Only runs when credentials were supplied; otherwise connect mode proceeds
                // without clearing a default.
                if (m_AccessDatabaseCredentials != null)
                {
                    // We set the standard db access to zero because this can conflict to SQLConnectionStringDialog
                    m_AccessDatabaseCredentials.SetDatabaseDefault(String.Empty, String.Empty);
                }

                // Set pages invisible
                m_WizardTemplate.SetPageVisibleState(1, false);
                // Connect hides pages 1 and 3, keeps page 2, and forces Next on because no license
                // is required.
                m_WizardTemplate.SetPageVisibleState(2, true);
                m_WizardTemplate.SetPageVisibleState(3, false);

                ((prileno.vCCCommonLib.Dialogs.DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;
            }
            else
            {
                // Set all other pages visible
                m_WizardTemplate.SetPageVisibleState(1, true);
                // Both create modes show all three pages. Next keeps the state SetNextButton chose
                // from the license input.
                m_WizardTemplate.SetPageVisibleState(2, true);
                m_WizardTemplate.SetPageVisibleState(3, true);
            }

            // Called after the visibility changes so the wizard buttons reflect the new page set.
            m_WizardTemplate.SetButtons();
        }

        private void textBoxSpecifyLicense_TextChanged(object sender, EventArgs e)
        {
            // Every edit of the path re-checks whether the file exists.
            SetNextButton();
        }

        private void checkBoxEvalLicense_CheckedChanged(object sender, EventArgs e)
        {
            SetControlsEnabled();
        }

        /// <summary>
        /// Connect mode disables every license control, including the eval checkbox. In the other
        /// modes, beta builds lock the eval option on, and the path inputs are enabled only when
        /// eval is off. It ends with SetNextButton.
        /// </summary>
        void SetControlsEnabled()
        {
            if (this.radioButtonConnect.Checked)
            {
                this.checkBoxEvalLicense.Enabled = false;
                this.labelSpecifyLicense.Enabled = false;
                this.textBoxSpecifyLicense.Enabled = false;
                this.buttonBrowseForLicense.Enabled = false;
            }
            else
            {
                if (prileno.vCCCommonLib.Configuration.GetXmlConfiguration.BetaBuild == true)
                {
                    this.checkBoxEvalLicense.Enabled = false;
                    // If this changes the box from unchecked to checked, it raises
                    // checkBoxEvalLicense_CheckedChanged and re-enters this method once. The
                    // nested call finds it already checked, so the recursion stops there.
                    this.checkBoxEvalLicense.Checked = true;                    
                }
                else
                {
                    this.checkBoxEvalLicense.Enabled = true;
                }

                if (this.checkBoxEvalLicense.Checked)
                {
                    this.labelSpecifyLicense.Enabled = false;
                    this.textBoxSpecifyLicense.Enabled = false;
                    this.buttonBrowseForLicense.Enabled = false;
                }
                else
                {
                    this.labelSpecifyLicense.Enabled = true;
                    this.textBoxSpecifyLicense.Enabled = true;
                    this.buttonBrowseForLicense.Enabled = true;
                }
            }

            // In connect mode this still judges the license path, but SetFeatureState then forces
            // Next on for connect.
            SetNextButton();
        }

        /// <summary>
        /// Next is enabled when eval is checked, or when the typed path names an existing file. For
        /// example, an empty text box gives File.Exists false, which disables Next. The radio
        /// choice is not consulted here.
        /// </summary>
        private void SetNextButton()
        {
            prileno.vCCCommonLib.Dialogs.DialogWizardTemplate wizardTemplate = (prileno.vCCCommonLib.Dialogs.DialogWizardTemplate)this.m_WizardTemplate;

            // Lets the method run during construction and Load, before the host has attached.
            if (wizardTemplate == null || wizardTemplate.buttonNext == null)
                return;

            // We always have a license file when we have the srcatch license checked
            if (this.checkBoxEvalLicense.Checked)
                wizardTemplate.buttonNext.Enabled = true;
            else
            {
                // Check for writing permussions or for an empty path
                try
                {
                    if (System.IO.File.Exists(this.textBoxSpecifyLicense.Text))
                        wizardTemplate.buttonNext.Enabled = true;
                    else
                        wizardTemplate.buttonNext.Enabled = false;
                }
                catch (Exception)
                {
                    // Any exception from the existence check also leaves Next disabled.
                    wizardTemplate.buttonNext.Enabled = false;
                }

            }
        }

        /// <summary>
        /// Returns true only when an enumerated SQL instance matches EmbeddedInstall.InstanceName,
        /// compared case-insensitively; for example, "abc" matches "ABC". On any exception, the
        /// error is logged and false is returned.
        /// </summary>
        private bool IsSqlExpressInstalled()
        {
            try
            {
                // Get the result
                vCCCommonLib.Helper.EmbeddedInstall ei = new prileno.vCCCommonLib.Helper.EmbeddedInstall();

                // Each array has 50 slots and is passed by ref, so the callee may fill or replace
                // it. That is why the list is null-checked below.
                string[] sqlInstanceList = new string[50];
                string[] sqlVersionList = new string[50];
                string[] sqlEditionList = new string[50];

                int result = ei.EnumSQLInstances(ref sqlInstanceList, ref sqlVersionList, ref sqlEditionList);

                // A zero result is treated as no instances, without inspecting the arrays.
                if (result == 0)
                    return false;

                if (sqlInstanceList != null)
                {
                    foreach (string instance in sqlInstanceList)
                    {
                        // Unused slots can be null or empty and are skipped before the comparison.
                        if ((instance != null) &&
                            (instance != String.Empty) &&
                            (instance.ToUpper() == vCCCommonLib.Helper.EmbeddedInstall.InstanceName.ToUpper()))
                            return true;
                    }
                }
                return false;

            }
            catch (Exception exc)
            {
                prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(
                    prileno.vCCCommonLib.ExceptionHandler.vCCExceptionType.Error,
                    exc,
                    prileno.vCCCommonLib.ExceptionHandler.vCCExceptionSource.SQL,
                    prileno.vCCCommonLib.Configuration.GetResources.Res("Error when verifing existing SQL Server 2005 Express instances"), true);
                return false;
            }
        }

        /// <summary>
        /// Runs when the wizard shows this page again. It re-evaluates Next and replays the handler
        /// for the checked radio, so page visibility and the data match the current choice. Offline
        /// is not replayed.
        /// </summary>
        public void UserControlActivated()
        {
            if (m_WizardTemplate != null)
            {
                SetNextButton();                

                // Now check if the state is correct
                if (this.radioButtonConnect.Checked == true)
                {
                    // Replaying the handler also re-runs SetControlsEnabled, and connect forces
                    // Next on after SetNextButton may have disabled it.
                    this.radioButtonConnect_CheckedChanged(null, null);                
                }
                else if (this.radioButtonCreate.Checked == true)
                {
                    this.radioButtonCreate_CheckedChanged(null, null);                
                }
                else if (this.radioButtonCreateExpress.Checked == true)
                {
                    this.radioButtonCreateExpress_CheckedChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Disposes the designer container, if any, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Connect starts checked, the express radio starts disabled, the offline
        /// radio is hidden, and connect-after-add starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButtonConnect = new System.Windows.Forms.RadioButton();
            this.radioButtonCreate = new System.Windows.Forms.RadioButton();
            this.labelSelectAction = new System.Windows.Forms.Label();
            this.labelClickNext = new System.Windows.Forms.Label();
            this.labelSpecifyLicense = new System.Windows.Forms.Label();
            this.textBoxSpecifyLicense = new System.Windows.Forms.TextBox();
            this.buttonBrowseForLicense = new System.Windows.Forms.Button();
            this.radioButtonCreateExpress = new System.Windows.Forms.RadioButton();
            this.checkBoxEvalLicense = new System.Windows.Forms.CheckBox();
            this.radioButtonOfflineConfiguration = new System.Windows.Forms.RadioButton();
            this.checkBoxConnectAfterAdd = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // radioButtonConnect
            // 
            this.radioButtonConnect.AutoSize = true;
            this.radioButtonConnect.Checked = true;
            this.radioButtonConnect.Location = new System.Drawing.Point(45, 42);
            this.radioButtonConnect.Name = "radioButtonConnect";
            this.radioButtonConnect.Size = new System.Drawing.Size(177, 17);
            this.radioButtonConnect.TabIndex = 1;
            this.radioButtonConnect.TabStop = true;
            this.radioButtonConnect.Text = "Connect to an existing database";
            this.radioButtonConnect.UseVisualStyleBackColor = true;
            this.radioButtonConnect.CheckedChanged += new System.EventHandler(this.radioButtonConnect_CheckedChanged);
            // 
            // radioButtonCreate
            // 
            this.radioButtonCreate.AutoSize = true;
            this.radioButtonCreate.Location = new System.Drawing.Point(45, 65);
            this.radioButtonCreate.Name = "radioButtonCreate";
            this.radioButtonCreate.Size = new System.Drawing.Size(267, 17);
            this.radioButtonCreate.TabIndex = 2;
            this.radioButtonCreate.Text = "Create a new database on existing database server";
            this.radioButtonCreate.UseVisualStyleBackColor = true;
            this.radioButtonCreate.CheckedChanged += new System.EventHandler(this.radioButtonCreate_CheckedChanged);
            // 
            // labelSelectAction
            // 
            this.labelSelectAction.AutoSize = true;
            this.labelSelectAction.Location = new System.Drawing.Point(16, 16);
            this.labelSelectAction.Name = "labelSelectAction";
            this.labelSelectAction.Size = new System.Drawing.Size(152, 13);
            this.labelSelectAction.TabIndex = 0;
            this.labelSelectAction.Text = "Please select action to perform";
            // 
            // labelClickNext
            // 
            this.labelClickNext.AutoSize = true;
            this.labelClickNext.Location = new System.Drawing.Point(16, 239);
            this.labelClickNext.Name = "labelClickNext";
            this.labelClickNext.Size = new System.Drawing.Size(114, 13);
            this.labelClickNext.TabIndex = 9;
            this.labelClickNext.Text = "Click Next to continue.";
            // 
            // labelSpecifyLicense
            // 
            this.labelSpecifyLicense.AutoSize = true;
            this.labelSpecifyLicense.Location = new System.Drawing.Point(42, 162);
            this.labelSpecifyLicense.Name = "labelSpecifyLicense";
            this.labelSpecifyLicense.Size = new System.Drawing.Size(128, 13);
            this.labelSpecifyLicense.TabIndex = 6;
            this.labelSpecifyLicense.Text = "Specify a valid license file";
            // 
            // textBoxSpecifyLicense
            // 
            this.textBoxSpecifyLicense.Location = new System.Drawing.Point(45, 181);
            this.textBoxSpecifyLicense.Name = "textBoxSpecifyLicense";
            this.textBoxSpecifyLicense.Size = new System.Drawing.Size(290, 20);
            this.textBoxSpecifyLicense.TabIndex = 7;
            // 
            // buttonBrowseForLicense
            // 
            this.buttonBrowseForLicense.AutoSize = true;
            this.buttonBrowseForLicense.Location = new System.Drawing.Point(341, 179);
            this.buttonBrowseForLicense.Name = "buttonBrowseForLicense";
            this.buttonBrowseForLicense.Size = new System.Drawing.Size(61, 23);
            this.buttonBrowseForLicense.TabIndex = 8;
            this.buttonBrowseForLicense.Text = "Browse...";
            this.buttonBrowseForLicense.UseVisualStyleBackColor = true;
            this.buttonBrowseForLicense.Click += new System.EventHandler(this.buttonBrowseForLicense_Click);
            // 
            // radioButtonCreateExpress
            // 
            this.radioButtonCreateExpress.AutoSize = true;
            this.radioButtonCreateExpress.Enabled = false;
            this.radioButtonCreateExpress.Location = new System.Drawing.Point(45, 88);
            this.radioButtonCreateExpress.Name = "radioButtonCreateExpress";
            this.radioButtonCreateExpress.Size = new System.Drawing.Size(345, 17);
            this.radioButtonCreateExpress.TabIndex = 3;
            this.radioButtonCreateExpress.Text = "Create a new Microsoft Sql Express instance including the database";
            this.radioButtonCreateExpress.UseVisualStyleBackColor = true;
            this.radioButtonCreateExpress.CheckedChanged += new System.EventHandler(this.radioButtonCreateExpress_CheckedChanged);
            // 
            // checkBoxEvalLicense
            // 
            this.checkBoxEvalLicense.AutoSize = true;
            this.checkBoxEvalLicense.Location = new System.Drawing.Point(45, 139);
            this.checkBoxEvalLicense.Name = "checkBoxEvalLicense";
            this.checkBoxEvalLicense.Size = new System.Drawing.Size(89, 17);
            this.checkBoxEvalLicense.TabIndex = 5;
            this.checkBoxEvalLicense.Text = "Use Eval key";
            this.checkBoxEvalLicense.UseVisualStyleBackColor = true;
            this.checkBoxEvalLicense.CheckedChanged += new System.EventHandler(this.checkBoxEvalLicense_CheckedChanged);
            // 
            // radioButtonOfflineConfiguration
            // 
            this.radioButtonOfflineConfiguration.AutoSize = true;
            this.radioButtonOfflineConfiguration.Location = new System.Drawing.Point(45, 111);
            this.radioButtonOfflineConfiguration.Name = "radioButtonOfflineConfiguration";
            this.radioButtonOfflineConfiguration.Size = new System.Drawing.Size(151, 17);
            this.radioButtonOfflineConfiguration.TabIndex = 4;
            this.radioButtonOfflineConfiguration.Text = "Create offline configuration";
            this.radioButtonOfflineConfiguration.UseVisualStyleBackColor = true;
            this.radioButtonOfflineConfiguration.Visible = false;
            this.radioButtonOfflineConfiguration.CheckedChanged += new System.EventHandler(this.radioButtonOfflineConfiguration_CheckedChanged);
            // 
            // checkBoxConnectAfterAdd
            // 
            this.checkBoxConnectAfterAdd.AutoSize = true;
            this.checkBoxConnectAfterAdd.Checked = true;
            this.checkBoxConnectAfterAdd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxConnectAfterAdd.Location = new System.Drawing.Point(45, 211);
            this.checkBoxConnectAfterAdd.Name = "checkBoxConnectAfterAdd";
            this.checkBoxConnectAfterAdd.Size = new System.Drawing.Size(227, 17);
            this.checkBoxConnectAfterAdd.TabIndex = 10;
            this.checkBoxConnectAfterAdd.Text = "Directly connect to database after creating";
            this.checkBoxConnectAfterAdd.UseVisualStyleBackColor = true;
            // 
            // SelectAction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.checkBoxConnectAfterAdd);
            this.Controls.Add(this.radioButtonOfflineConfiguration);
            this.Controls.Add(this.checkBoxEvalLicense);
            this.Controls.Add(this.radioButtonCreateExpress);
            this.Controls.Add(this.buttonBrowseForLicense);
            this.Controls.Add(this.textBoxSpecifyLicense);
            this.Controls.Add(this.labelSpecifyLicense);
            this.Controls.Add(this.labelClickNext);
            this.Controls.Add(this.radioButtonConnect);
            this.Controls.Add(this.radioButtonCreate);
            this.Controls.Add(this.labelSelectAction);
            this.Name = "SelectAction";
            this.Size = new System.Drawing.Size(507, 273);
            this.Load += new System.EventHandler(this.SelectAction_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
