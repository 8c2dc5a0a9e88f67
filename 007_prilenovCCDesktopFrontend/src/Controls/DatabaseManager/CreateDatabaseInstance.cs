/*
 * Wizard page that collects a SQL Server location, database name and login for creating, reusing
 * or updating a database, plus a license file path when a license upgrade is requested.
 * UserControlActivated lays out the fields from the shared DatabaseManagerData and its
 * FeatureSelection. Every text or checkbox change reruns VerifyConnectionSettings, which enables
 * or disables the wizard's Next button. ValidateDetails runs when the user moves on: it copies the
 * fields into DatabaseManagerData through GetTabData, probes the server with short-lived
 * providers, and on success passes server and database name to the optional
 * AccessDatabaseCredentials object. DatabaseManagerData must be assigned before the page is
 * activated or its headers are read.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.Wizard;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Dialogs;
using prileno.CommonLib.Provider.Database;
using prileno.WinCommonLib.Controls;
using System.IO;

#endregion

namespace prileno.vCCDesktopFrontend.Controls.DatabaseManager
{
    /// <summary>
    /// Implements the wizard page interfaces so the hosting wizard can read its header texts, hand
    /// it the template, notify it on activation and ask it to validate before advancing.
    /// </summary>
    public class CreateDatabaseInstance : UserControl, IWizardUserControl, IWizardUserControlAccessParent, IWizardUserControlActivated
    {
        /// <summary>
        /// Hosting wizard, set through WizardTemplate and cast to DialogWizardTemplate to toggle
        /// its Next button. While it is null, validation still runs but the button is left alone.
        /// </summary>
        private IDialogWizardTemplate m_WizardTemplate; 
        private string m_OldConnectionString;
        /// <summary>
        /// Optional; when set, ValidateDetails hands it the server and database name as defaults
        /// after all checks pass.
        /// </summary>
        private AccessDatabaseCredentials m_AccessDatabaseCredentials;
        /// <summary>
        /// Wizard state shared between pages. FeatureSelection and UpgradeLicense steer layout and
        /// validation here, and GetTabData writes the entered connection back into it.
        /// </summary>
        private DatabaseManagerData m_DatabaseManagerData;
        #region Control declarations

        private RadioButton radioButtonUseExisting;
        private RadioButton radioButtonCreateNew;
        private CheckBox checkBoxIntegrated;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private TextBox textBoxUsername;
        private Label labelUsername;
        private GroupBox groupBox1;
        private Label labelLocationOfDatabase;
        private Label labelDatabaseName;
        private TextBox textBoxDatabaseName;
        private TextBox textBoxDatabaseServer;
        private Label labelDatabaseServer;
        private Label labelUserWithPermissions;
        private Label labelConfirmPasword;
        private TextBox textBoxConfirmPassword;
        private System.ComponentModel.IContainer components;
        private Panel panelTop;
        private Panel panelConfirmPassword;
        private Panel panelDatabaseCreate;
        private Panel panelLicense;
        private Button buttonBrowseForLicense;
        private TextBox textBoxSpecifyLicense;
        private Label labelSpecifyLicense;
        #endregion

        /// <summary>
        /// Must be assigned before HeaderTitle, HeaderDescription or UserControlActivated are used,
        /// since those dereference it without a null check.
        /// </summary>
        public DatabaseManagerData DatabaseManagerData
        {
            get { return m_DatabaseManagerData; }
            set { m_DatabaseManagerData = value; }
        }

        /// <summary>
        /// Rebuilds CreateConnectionProperties from the current fields on every call, so values
        /// from an earlier pass never survive. Creates the data object if none was assigned. The
        /// confirm password box is not stored; it is only compared in VerifyConnectionSettings.
        /// </summary>
        private void GetTabData()
        {
            if (m_DatabaseManagerData == null)
            {
                m_DatabaseManagerData = new DatabaseManagerData();

            }
            if (m_DatabaseManagerData.CreateConnectionProperties != null)
            {
                m_DatabaseManagerData.CreateConnectionProperties = null;
            }

            m_DatabaseManagerData.CreateConnectionProperties = new EnvironmentParams();
            m_DatabaseManagerData.CreateConnectionProperties.Database = this.textBoxDatabaseName.Text;
            m_DatabaseManagerData.CreateConnectionProperties.SQLServer = this.textBoxDatabaseServer.Text;
            m_DatabaseManagerData.CreateConnectionProperties.Password = this.textBoxPassword.Text;
            m_DatabaseManagerData.CreateConnectionProperties.User = this.textBoxUsername.Text;

            m_DatabaseManagerData.CreateNewDatabase = radioButtonCreateNew.Checked;



            // An update never creates a database, whatever the radio button says; the radio panel
            // is hidden in that mode anyway.
            if (m_DatabaseManagerData.FeatureSelection == DatabaseManagerData.FeatureSelectionTypes.UpdateDatabase)
            {
                m_DatabaseManagerData.CreateNewDatabase = false;
            }

            // The connection string is rebuilt from the same fields and honours the
            // integrated-auth checkbox; ValidateDetails passes it through DecryptConnectionString
            // before opening a provider with it.
            m_DatabaseManagerData.CreateConnectionProperties.ConnectionString = ConnectionHelper.RecreateConnectionString(string.Empty, textBoxDatabaseServer.Text, textBoxDatabaseName.Text, textBoxUsername.Text, textBoxPassword.Text, checkBoxIntegrated.Checked, true);

        }

        public CreateDatabaseInstance()
        {

            InitializeComponent();
            // Localized captions replace the designer texts set in InitializeComponent.
            UpdateResources();

            
            // Prefilled default database name; UserControlActivated overwrites it when the shared
            // data already holds connection properties.
            this.textBoxDatabaseName.Text = "jalraLiaDb2011";
            // Both password boxes share the TextboxSelect handler on Enter.
            textBoxConfirmPassword.Enter += CWinHandlers.TextboxSelect;
            textBoxPassword.Enter += CWinHandlers.TextboxSelect;
        }

        private void UpdateResources()
        {
            labelLocationOfDatabase.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.LocationOfDatabase.Text");
            labelDatabaseName.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.DatabaseName.Text");
            labelDatabaseServer.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.DatabaseServer.Text");
            labelUserWithPermissions.Text = GetResources.Res("DialogCreateDatabase.CreateDatabase.UserWithPermission.Text");
            radioButtonCreateNew.Text = GetResources.Res("DialogCreateDatabase.CreateDatabase.CreateNew.Text");
            radioButtonUseExisting.Text = GetResources.Res("DialogCreateDatabase.CreateDatabase.UseExisting.Text");
            checkBoxIntegrated.Text = GetResources.Res("DialogCreateDatabase.CreateDatabase.IntegratedAuth.Text");
            labelUsername.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.Username.Text");
            labelPassword.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.Password.Text");
            labelSpecifyLicense.Text = GetResources.Res("DialogCreateDatabase.SelectFeature.SpecifyLicense.Text");
            labelConfirmPasword.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.ConfirmPassword.Text");
            // The browse button takes a shared standard string rather than a page-specific
            // resource key.
            buttonBrowseForLicense.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonBrowseWithDots);
        }

        public AccessDatabaseCredentials AccessDatabaseCredentials
        {
            get { return m_AccessDatabaseCredentials; }
            set { m_AccessDatabaseCredentials = value; }
        }

        #region IWizardUserControl Members

        /// <summary>
        /// Header texts switch only on UpdateDatabase; every other feature selection gets the
        /// create wording.
        /// </summary>
        public string HeaderTitle
        {
            get
            {
                if (m_DatabaseManagerData.FeatureSelection == DatabaseManagerData.FeatureSelectionTypes.UpdateDatabase)
                {
                    return GetResources.Res("DialogCreateDatabase.UpdateDatabase.HeaderTitle.Text");
                }
                else
                {
                    return GetResources.Res("DialogCreateDatabase.CreateDatabase.HeaderTitle.Text");
                }
            }
        }

        public string HeaderDescription
        {
            get
            {
                if (m_DatabaseManagerData.FeatureSelection == DatabaseManagerData.FeatureSelectionTypes.UpdateDatabase)
                {
                    return GetResources.Res("DialogCreateDatabase.UpdateDatabase.HeaderDescription.Text");
                }
                else
                {
                    return GetResources.Res("DialogCreateDatabase.CreateDatabase.HeaderDescription.Text");
                }
            }
        }

        /// <summary>
        /// Always false: this page is a regular step.
        /// </summary>
        public bool WelcomePage
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true to let the wizard advance. It stores the fields via GetTabData, rejects
        /// local server names, then, for every mode except SQL Express, either checks server-level
        /// access (create new) or opens the target database (existing or update, plus license
        /// check). Each rejection shows a message box and returns false; the finally block closes
        /// providers and restores the cursor on every path.
        /// </summary>
        public bool ValidateDetails()
        {
            IDbProvider createDB=null;
            IDbProvider currentDB = null;
            try
            {
                // Both the control cursor and the global Cursor.Current are set so the wait cursor
                // shows during the blocking connection attempts.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                GetTabData();

                if ((textBoxDatabaseServer.Text.Contains("localhost")) || (textBoxDatabaseServer.Text.Contains("(local)")) || (textBoxDatabaseServer.Text.Contains("127.0.0.1")))
                {
                    MessageBox.Show(this, GetResources.Res("DialogDatabaseManager.CreateDatabase.NoLocalhost.Text"), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // SQL Express mode skips all server probing; only the local-name check and the
                // credentials hand-off apply to it.
                if (m_DatabaseManagerData.FeatureSelection != DatabaseManagerData.FeatureSelectionTypes.CreateDatabaseWithSqlExpress)
                {
                    // A new database is requested outside update mode: check the login against
                    // master, then see whether the target database already exists.
                    if (radioButtonCreateNew.Checked && m_DatabaseManagerData.FeatureSelection != DatabaseManagerData.FeatureSelectionTypes.UpdateDatabase)
                    {
                        try
                        {
                            // Same server and login but database "master", so opening it tests the
                            // login on the server before the target database exists. A failure
                            // here or on the next line lands in the outer catch and reports
                            // missing create permission.
                            string connString = ConnectionHelper.RecreateConnectionString(string.Empty, textBoxDatabaseServer.Text, "master", textBoxUsername.Text, textBoxPassword.Text, checkBoxIntegrated.Checked, true);
                            createDB = GetDbProvider.GetProvider(ConnectionHelper.DecryptConnectionString(connString));

                            try
                            {
                                bool dbNotExisting = false;
                                // Opening the target database itself. If GetProvider throws here,
                                // the inner catch below swallows it and validation continues as if
                                // the database were new.
                                currentDB = GetDbProvider.GetProvider(ConnectionHelper.DecryptConnectionString(m_DatabaseManagerData.CreateConnectionProperties.ConnectionString));
                                try
                                {
                                    // An InvalidOperationException from switching to master marks
                                    // the target database as not existing; any other exception
                                    // falls to the inner catch, which also lets validation
                                    // continue.
                                    currentDB.ChangeDatabase("master");
                                }
                                catch (System.InvalidOperationException)
                                {
                                    dbNotExisting = true;
                                }
                                // Yes by default so a missing database proceeds without asking;
                                // for an existing one the user must answer Yes to continue.
                                DialogResult res = DialogResult.Yes;

                                if (!dbNotExisting)
                                {
                                    res = MessageBox.Show(this, GetResources.Res("DialogDatabaseManager.CreateDatabase.DatabaseExist.Text"), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                }
                                if (res == DialogResult.No)
                                {
                                    return false;
                                }
                            }
                            catch (Exception)
                            {
                                // The target database could not be opened; it will be created.
                            }
                        }
                        catch (Exception)
                        {

                            MessageBox.Show(this, GetResources.Res("DialogDatabaseManager.CreateDatabase.UserNoCreatePermission.Text"), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                    else
                    {
                        // Existing database or update: the target database must open with the
                        // entered credentials, and the exception text is appended to the warning.
                        try
                        {
                            createDB = GetDbProvider.GetProvider(ConnectionHelper.DecryptConnectionString(m_DatabaseManagerData.CreateConnectionProperties.ConnectionString));

                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, GetResources.Res("DialogDatabaseManager.CreateDatabase.DatabaseNotExist.Text") + Environment.NewLine + Environment.NewLine + ex.Message, ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }

                        // Only when a license upgrade was requested: GetLicenseText is given the
                        // shared data and the path from the license box, and a false result keeps
                        // the user on this page.
                        if (m_DatabaseManagerData.UpgradeLicense)
                        {
                            bool result = SelectAction.GetLicenseText(m_DatabaseManagerData, false, textBoxSpecifyLicense.Text, false, true);
                            if (!result)
                                return false;
                        }
                    }
                }

                // Reached only after every check passed, so rejected values are never handed on.
                if (m_AccessDatabaseCredentials != null)
                {
                    m_AccessDatabaseCredentials.SetDatabaseDefault(textBoxDatabaseServer.Text, textBoxDatabaseName.Text);

                }

                 return true;
            }
            finally
            {
                // Each provider is closed and its pool cleared; cleanup errors are swallowed so
                // the cursor reset below still runs.
                try
                {
                    if (createDB != null)
                    {
                        createDB.CloseConnection();
                        createDB.ClearPoolForConnection();
                        createDB = null;
                    }
                    if (currentDB != null)
                    {
                        currentDB.CloseConnection();
                        currentDB.ClearPoolForConnection();
                        currentDB = null;
                    }

                }
                catch (Exception)
                {

                   
                }
                this.Cursor = System.Windows.Forms.Cursors.Default;
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        public IDialogWizardTemplate WizardTemplate
        {
            get { return m_WizardTemplate; }
            set { m_WizardTemplate = value; }
        }

        #endregion

        /// <summary>
        /// Integrated auth disables username and password. Otherwise both are enabled, except that
        /// in SQL Express mode the username box keeps the disabled state UserControlActivated gave
        /// it. Next is rechecked afterwards because the required fields differ with integrated
        /// auth.
        /// </summary>
        private void checkBoxIntegrated_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxIntegrated.Checked)
            {

                labelUsername.Enabled = false;
                labelPassword.Enabled = false;
                textBoxUsername.Enabled = false;
                textBoxPassword.Enabled = false;
            }
            else
            {
                labelUsername.Enabled = true;
                labelPassword.Enabled = true;

                if (m_DatabaseManagerData.FeatureSelection != DatabaseManagerData.FeatureSelectionTypes.CreateDatabaseWithSqlExpress)
                {
                    if (checkBoxIntegrated.Checked)
                    {
                        textBoxUsername.Enabled = false;
                        labelUsername.Enabled = false;
                    }
                    else
                    {
                        textBoxUsername.Enabled = true;
                        labelUsername.Enabled = true;
                    }
                }
                textBoxPassword.Enabled = true;

            }

            VerifyConnectionSettings();

        }

        /// <summary>
        /// Checks only that the entered data is complete and enables Next accordingly; it never
        /// contacts the database. Returns without touching the button while no shared data is
        /// assigned.
        /// </summary>
        void VerifyConnectionSettings()
        {
            bool enableNext = true;

            if (m_DatabaseManagerData == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(textBoxDatabaseName.Text))
            {
                enableNext = false;
            }

            if (string.IsNullOrEmpty(textBoxDatabaseServer.Text))
            {
                enableNext = false;
            }

            // Username and a matching confirmation apply only to SQL logins, and the confirm box
            // counts only while visible (SQL Express mode). Example: password "a" with confirm
            // "ab" and the panel shown disables Next.
            if (!checkBoxIntegrated.Checked)
            {
                if (textBoxConfirmPassword.Visible && (textBoxPassword.Text != textBoxConfirmPassword.Text))
                {
                    enableNext = false;
                }

                if (string.IsNullOrEmpty(textBoxUsername.Text))
                {
                    enableNext = false;
                }
            }

            // An update with license upgrade also needs an existing file at the typed path.
            if (m_DatabaseManagerData.FeatureSelection == DatabaseManagerData.FeatureSelectionTypes.UpdateDatabase && m_DatabaseManagerData.UpgradeLicense &&
                !File.Exists(textBoxSpecifyLicense.Text))
            {
                enableNext = false;
            }

            if (!enableNext)
            {
                if (m_WizardTemplate != null)
                {
                    ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;

                }
            }
            else
            {
                if (m_WizardTemplate != null)
                {
                    ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;

                }
            }
        }

        /// <summary>
        /// Applies the checkbox-driven enablement once at load; with the designer default
        /// (integrated checked) this only disables the login fields.
        /// </summary>
        private void CreateDatabaseInstance_Load(object sender, EventArgs e)
        {
            checkBoxIntegrated_CheckedChanged(null, null);
        }

        /// <summary>
        /// Each text box handler just reruns the completeness check for the Next button.
        /// </summary>
        private void textBoxDatabaseServer_TextChanged(object sender, EventArgs e)
        {
            VerifyConnectionSettings();
        }

        private void textBoxDatabaseName_TextChanged(object sender, EventArgs e)
        {
            VerifyConnectionSettings();
        }

        private void textBoxUsername_TextChanged(object sender, EventArgs e)
        {
            VerifyConnectionSettings();
        }

        private void textBoxPassword_TextChanged(object sender, EventArgs e)
        {
            VerifyConnectionSettings();
        }

        private void textBoxConfirmPassword_TextChanged(object sender, EventArgs e)
        {
            VerifyConnectionSettings();
        }

        private void textBoxSpecifyLicense_TextChanged(object sender, EventArgs e)
        {
            VerifyConnectionSettings();
        }

        /// <summary>
        /// Called by the wizard when the page is shown: resets enablement and panels to the create
        /// layout, restores stored fields, then applies the selected mode. The password box is not
        /// refilled from the stored data.
        /// </summary>
        public void UserControlActivated()
        {
            textBoxDatabaseName.Enabled = true;
            textBoxDatabaseServer.Enabled = true;
            checkBoxIntegrated.Enabled = true;
            textBoxUsername.Enabled = true;

            labelUserWithPermissions.Text = GetResources.Res("DialogCreateDatabase.CreateDatabase.UserWithPermission.Text");

            panelDatabaseCreate.Visible = true;
            panelLicense.Visible = false;

            panelConfirmPassword.Visible = false;

            // Restores server, database and user from the stored connection properties, if any
            // exist.
            if (m_DatabaseManagerData.CreateConnectionProperties != null)
            {
                textBoxDatabaseName.Text = m_DatabaseManagerData.CreateConnectionProperties.Database;
                textBoxDatabaseServer.Text = m_DatabaseManagerData.CreateConnectionProperties.SQLServer;
                
                textBoxUsername.Text = m_DatabaseManagerData.CreateConnectionProperties.User;
                m_OldConnectionString = m_DatabaseManagerData.CreateConnectionProperties.ConnectionString;

            }

            // Update mode: server and database are fixed from the stored properties and the
            // create/use-existing choice is hidden; the license panel appears only for a license
            // upgrade. This branch expects CreateConnectionProperties to be set already.
            if (m_DatabaseManagerData.FeatureSelection == DatabaseManagerData.FeatureSelectionTypes.UpdateDatabase)
            {

                textBoxDatabaseName.Enabled = false;
                textBoxDatabaseServer.Enabled = false;
                textBoxDatabaseName.Text = m_DatabaseManagerData.CreateConnectionProperties.Database;
                textBoxDatabaseServer.Text = m_DatabaseManagerData.CreateConnectionProperties.SQLServer;
                panelDatabaseCreate.Visible = false;

                if (m_DatabaseManagerData.UpgradeLicense)
                {
                    panelLicense.Visible = true;
                }
            }

            // SQL Express mode: the server is this machine's name and the login is fixed to "sa",
            // with the password entered twice.
            if (m_DatabaseManagerData.FeatureSelection == DatabaseManagerData.FeatureSelectionTypes.CreateDatabaseWithSqlExpress)
            {

                textBoxDatabaseServer.Enabled = false;
                checkBoxIntegrated.Enabled = false;
                checkBoxIntegrated.Checked = false;

                textBoxDatabaseServer.Text = Environment.MachineName;
                labelUserWithPermissions.Text = GetResources.Res("DialogCreateDatabase.CreateDatabase.SAUserForSqlExpress.Text");
                textBoxUsername.Text = "sa";
                textBoxUsername.Enabled = false;

                panelConfirmPassword.Visible = true;
                panelDatabaseCreate.Visible = false;

                // Called explicitly because setting Checked to false raises CheckedChanged only
                // when it was true before.
                checkBoxIntegrated_CheckedChanged(null, null);
            }

            // Plain create mode re-syncs the login fields to the checkbox, since the reset above
            // enabled the username box unconditionally.
            if (m_DatabaseManagerData.FeatureSelection == DatabaseManagerData.FeatureSelectionTypes.CreateDatabase)
            {
                checkBoxIntegrated_CheckedChanged(null, null);
            }
            // Final recheck so Next reflects the restored and mode-specific values.
            VerifyConnectionSettings();
        }

        /// <summary>
        /// The chosen path goes into the license box, whose TextChanged handler rechecks Next.
        /// RestoreDirectory puts the working directory back after the dialog closes; a cancelled
        /// dialog leaves the box unchanged.
        /// </summary>
        private void buttonBrowseForLicense_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenFileDialog = new OpenFileDialog();

            OpenFileDialog.InitialDirectory = Directory.GetCurrentDirectory();
            OpenFileDialog.Title = GetResources.Res("DialogDatabaseManager.ChooseLicenseFile.Header.Text");
            OpenFileDialog.Filter = GetResources.Res("DialogInfoAbout.ImportLicense.FileFilter");
            OpenFileDialog.RestoreDirectory = true;

            var result = OpenFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                textBoxSpecifyLicense.Text = OpenFileDialog.FileName;
            }
            OpenFileDialog.Dispose();

        }

        /// <summary>
        /// Disposes the designer components container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. The four panels dock to Top in reverse of their Controls.Add order,
        /// giving panelTop, confirm password, create choice and license from top down, so hiding
        /// one lets the panels below it move up. Initial states are create-new selected and
        /// integrated auth checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButtonUseExisting = new System.Windows.Forms.RadioButton();
            this.radioButtonCreateNew = new System.Windows.Forms.RadioButton();
            this.checkBoxIntegrated = new System.Windows.Forms.CheckBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.labelUsername = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelLocationOfDatabase = new System.Windows.Forms.Label();
            this.labelDatabaseName = new System.Windows.Forms.Label();
            this.textBoxDatabaseName = new System.Windows.Forms.TextBox();
            this.textBoxDatabaseServer = new System.Windows.Forms.TextBox();
            this.labelDatabaseServer = new System.Windows.Forms.Label();
            this.labelUserWithPermissions = new System.Windows.Forms.Label();
            this.labelConfirmPasword = new System.Windows.Forms.Label();
            this.textBoxConfirmPassword = new System.Windows.Forms.TextBox();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelConfirmPassword = new System.Windows.Forms.Panel();
            this.panelDatabaseCreate = new System.Windows.Forms.Panel();
            this.panelLicense = new System.Windows.Forms.Panel();
            this.buttonBrowseForLicense = new System.Windows.Forms.Button();
            this.textBoxSpecifyLicense = new System.Windows.Forms.TextBox();
            this.labelSpecifyLicense = new System.Windows.Forms.Label();
            this.panelTop.SuspendLayout();
            this.panelConfirmPassword.SuspendLayout();
            this.panelDatabaseCreate.SuspendLayout();
            this.panelLicense.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonUseExisting
            // 
            this.radioButtonUseExisting.AutoSize = true;
            this.radioButtonUseExisting.Location = new System.Drawing.Point(19, 37);
            this.radioButtonUseExisting.Name = "radioButtonUseExisting";
            this.radioButtonUseExisting.Size = new System.Drawing.Size(325, 17);
            this.radioButtonUseExisting.TabIndex = 13;
            this.radioButtonUseExisting.Text = "Use an existing empty database (user needs to be the dbowner)";
            this.radioButtonUseExisting.UseVisualStyleBackColor = true;
            // 
            // radioButtonCreateNew
            // 
            this.radioButtonCreateNew.AutoSize = true;
            this.radioButtonCreateNew.Checked = true;
            this.radioButtonCreateNew.Location = new System.Drawing.Point(19, 14);
            this.radioButtonCreateNew.Name = "radioButtonCreateNew";
            this.radioButtonCreateNew.Size = new System.Drawing.Size(261, 17);
            this.radioButtonCreateNew.TabIndex = 12;
            this.radioButtonCreateNew.TabStop = true;
            this.radioButtonCreateNew.Text = "Create a new database (user needs sa user rights)";
            this.radioButtonCreateNew.UseVisualStyleBackColor = true;
            // 
            // checkBoxIntegrated
            // 
            this.checkBoxIntegrated.AutoSize = true;
            this.checkBoxIntegrated.Checked = true;
            this.checkBoxIntegrated.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIntegrated.Location = new System.Drawing.Point(40, 122);
            this.checkBoxIntegrated.Name = "checkBoxIntegrated";
            this.checkBoxIntegrated.Size = new System.Drawing.Size(194, 17);
            this.checkBoxIntegrated.TabIndex = 6;
            this.checkBoxIntegrated.Text = "Integrated Windows authentication ";
            this.checkBoxIntegrated.UseVisualStyleBackColor = true;
            this.checkBoxIntegrated.CheckedChanged += new System.EventHandler(this.checkBoxIntegrated_CheckedChanged);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(37, 174);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(56, 13);
            this.labelPassword.TabIndex = 9;
            this.labelPassword.Text = "Password:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(157, 171);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(181, 20);
            this.textBoxPassword.TabIndex = 10;
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Location = new System.Drawing.Point(157, 145);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(181, 20);
            this.textBoxUsername.TabIndex = 8;
            this.textBoxUsername.TextChanged += new System.EventHandler(this.textBoxUsername_TextChanged);
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(37, 148);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(58, 13);
            this.labelUsername.TabIndex = 7;
            this.labelUsername.Text = "Username:";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(2, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(700, 2);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            // 
            // labelLocationOfDatabase
            // 
            this.labelLocationOfDatabase.AutoSize = true;
            this.labelLocationOfDatabase.Location = new System.Drawing.Point(16, 16);
            this.labelLocationOfDatabase.Name = "labelLocationOfDatabase";
            this.labelLocationOfDatabase.Size = new System.Drawing.Size(125, 13);
            this.labelLocationOfDatabase.TabIndex = 0;
            this.labelLocationOfDatabase.Text = "Location of the database";
            // 
            // labelDatabaseName
            // 
            this.labelDatabaseName.AutoSize = true;
            this.labelDatabaseName.Location = new System.Drawing.Point(37, 65);
            this.labelDatabaseName.Name = "labelDatabaseName";
            this.labelDatabaseName.Size = new System.Drawing.Size(85, 13);
            this.labelDatabaseName.TabIndex = 3;
            this.labelDatabaseName.Text = "Database name:";
            // 
            // textBoxDatabaseName
            // 
            this.textBoxDatabaseName.Location = new System.Drawing.Point(157, 62);
            this.textBoxDatabaseName.Name = "textBoxDatabaseName";
            this.textBoxDatabaseName.Size = new System.Drawing.Size(181, 20);
            this.textBoxDatabaseName.TabIndex = 4;
            this.textBoxDatabaseName.TextChanged += new System.EventHandler(this.textBoxDatabaseName_TextChanged);
            // 
            // textBoxDatabaseServer
            // 
            this.textBoxDatabaseServer.Location = new System.Drawing.Point(157, 36);
            this.textBoxDatabaseServer.Name = "textBoxDatabaseServer";
            this.textBoxDatabaseServer.Size = new System.Drawing.Size(181, 20);
            this.textBoxDatabaseServer.TabIndex = 2;
            this.textBoxDatabaseServer.TextChanged += new System.EventHandler(this.textBoxDatabaseServer_TextChanged);
            // 
            // labelDatabaseServer
            // 
            this.labelDatabaseServer.AutoSize = true;
            this.labelDatabaseServer.Location = new System.Drawing.Point(37, 39);
            this.labelDatabaseServer.Name = "labelDatabaseServer";
            this.labelDatabaseServer.Size = new System.Drawing.Size(88, 13);
            this.labelDatabaseServer.TabIndex = 1;
            this.labelDatabaseServer.Text = "Database server:";
            // 
            // labelUserWithPermissions
            // 
            this.labelUserWithPermissions.AutoSize = true;
            this.labelUserWithPermissions.Location = new System.Drawing.Point(16, 97);
            this.labelUserWithPermissions.Name = "labelUserWithPermissions";
            this.labelUserWithPermissions.Size = new System.Drawing.Size(224, 13);
            this.labelUserWithPermissions.TabIndex = 5;
            this.labelUserWithPermissions.Text = "Make sure the user has permission to create...";
            // 
            // labelConfirmPasword
            // 
            this.labelConfirmPasword.AutoSize = true;
            this.labelConfirmPasword.Location = new System.Drawing.Point(37, 8);
            this.labelConfirmPasword.Name = "labelConfirmPasword";
            this.labelConfirmPasword.Size = new System.Drawing.Size(94, 13);
            this.labelConfirmPasword.TabIndex = 14;
            this.labelConfirmPasword.Text = "Confirm Password:";
            // 
            // textBoxConfirmPassword
            // 
            this.textBoxConfirmPassword.Location = new System.Drawing.Point(157, 5);
            this.textBoxConfirmPassword.Name = "textBoxConfirmPassword";
            this.textBoxConfirmPassword.Size = new System.Drawing.Size(181, 20);
            this.textBoxConfirmPassword.TabIndex = 15;
            this.textBoxConfirmPassword.UseSystemPasswordChar = true;
            this.textBoxConfirmPassword.TextChanged += new System.EventHandler(this.textBoxConfirmPassword_TextChanged);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.labelLocationOfDatabase);
            this.panelTop.Controls.Add(this.labelUsername);
            this.panelTop.Controls.Add(this.textBoxUsername);
            this.panelTop.Controls.Add(this.labelUserWithPermissions);
            this.panelTop.Controls.Add(this.textBoxPassword);
            this.panelTop.Controls.Add(this.labelDatabaseName);
            this.panelTop.Controls.Add(this.labelPassword);
            this.panelTop.Controls.Add(this.textBoxDatabaseName);
            this.panelTop.Controls.Add(this.checkBoxIntegrated);
            this.panelTop.Controls.Add(this.textBoxDatabaseServer);
            this.panelTop.Controls.Add(this.labelDatabaseServer);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(490, 193);
            this.panelTop.TabIndex = 16;
            // 
            // panelConfirmPassword
            // 
            this.panelConfirmPassword.Controls.Add(this.textBoxConfirmPassword);
            this.panelConfirmPassword.Controls.Add(this.labelConfirmPasword);
            this.panelConfirmPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelConfirmPassword.Location = new System.Drawing.Point(0, 193);
            this.panelConfirmPassword.Name = "panelConfirmPassword";
            this.panelConfirmPassword.Size = new System.Drawing.Size(490, 31);
            this.panelConfirmPassword.TabIndex = 17;
            // 
            // panelDatabaseCreate
            // 
            this.panelDatabaseCreate.Controls.Add(this.radioButtonCreateNew);
            this.panelDatabaseCreate.Controls.Add(this.radioButtonUseExisting);
            this.panelDatabaseCreate.Controls.Add(this.groupBox1);
            this.panelDatabaseCreate.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDatabaseCreate.Location = new System.Drawing.Point(0, 224);
            this.panelDatabaseCreate.Name = "panelDatabaseCreate";
            this.panelDatabaseCreate.Size = new System.Drawing.Size(490, 64);
            this.panelDatabaseCreate.TabIndex = 18;
            // 
            // panelLicense
            // 
            this.panelLicense.Controls.Add(this.buttonBrowseForLicense);
            this.panelLicense.Controls.Add(this.textBoxSpecifyLicense);
            this.panelLicense.Controls.Add(this.labelSpecifyLicense);
            this.panelLicense.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLicense.Location = new System.Drawing.Point(0, 288);
            this.panelLicense.Name = "panelLicense";
            this.panelLicense.Size = new System.Drawing.Size(490, 60);
            this.panelLicense.TabIndex = 19;
            // 
            // buttonBrowseForLicense
            // 
            this.buttonBrowseForLicense.AutoSize = true;
            this.buttonBrowseForLicense.Location = new System.Drawing.Point(344, 29);
            this.buttonBrowseForLicense.Name = "buttonBrowseForLicense";
            this.buttonBrowseForLicense.Size = new System.Drawing.Size(61, 23);
            this.buttonBrowseForLicense.TabIndex = 10;
            this.buttonBrowseForLicense.Text = "Browse...";
            this.buttonBrowseForLicense.UseVisualStyleBackColor = true;
            this.buttonBrowseForLicense.Click += new System.EventHandler(this.buttonBrowseForLicense_Click);
            // 
            // textBoxSpecifyLicense
            // 
            this.textBoxSpecifyLicense.Location = new System.Drawing.Point(19, 31);
            this.textBoxSpecifyLicense.Name = "textBoxSpecifyLicense";
            this.textBoxSpecifyLicense.Size = new System.Drawing.Size(319, 20);
            this.textBoxSpecifyLicense.TabIndex = 9;
            this.textBoxSpecifyLicense.TextChanged += new System.EventHandler(this.textBoxSpecifyLicense_TextChanged);
            // 
            // labelSpecifyLicense
            // 
            this.labelSpecifyLicense.AutoSize = true;
            this.labelSpecifyLicense.Location = new System.Drawing.Point(16, 12);
            this.labelSpecifyLicense.Name = "labelSpecifyLicense";
            this.labelSpecifyLicense.Size = new System.Drawing.Size(128, 13);
            this.labelSpecifyLicense.TabIndex = 8;
            this.labelSpecifyLicense.Text = "Specify a valid license file";
            // 
            // CreateDatabaseInstance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.panelLicense);
            this.Controls.Add(this.panelDatabaseCreate);
            this.Controls.Add(this.panelConfirmPassword);
            this.Controls.Add(this.panelTop);
            this.Name = "CreateDatabaseInstance";
            this.Size = new System.Drawing.Size(490, 440);
            this.Load += new System.EventHandler(this.CreateDatabaseInstance_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelConfirmPassword.ResumeLayout(false);
            this.panelConfirmPassword.PerformLayout();
            this.panelDatabaseCreate.ResumeLayout(false);
            this.panelDatabaseCreate.PerformLayout();
            this.panelLicense.ResumeLayout(false);
            this.panelLicense.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
