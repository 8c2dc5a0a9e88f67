/*
 * A wizard page that collects how to reach a database, either as server, database name and
 * credentials or as one pasted connection string, and writes that input into the EnvironmentParams
 * held by a DatabaseManagerData. Every text or checkbox change runs VerifyConnectionSettings,
 * which enables the test button and the wizard's Next button only when the fields needed by the
 * current input mode are filled. UserControlActivated picks the layout and mode from the data's
 * FeatureSelection, so the data must be set before the page is activated. ValidateDetails first
 * copies the fields into the data through GetTabData, then checks that the shared configuration
 * file can be written, applies the username and password rules, and tries a connection, returning
 * false after a message box on any failed check.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using prileno.WinCommonLib.Controls;

using prileno.vCCAPI.Wizard;
using prileno.vCCCommonLib.Dialogs;
using prileno.CommonLib.Provider.Database;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCAPI.Resources;
using System.IO;
using prileno.vCCCommonLib.ExceptionHandler;
using System.Configuration;
using prileno.vCCCommonLib;

namespace prileno.vCCDesktopFrontend.Controls.DatabaseManager
{
    /// <summary>
    /// 
    /// </summary>
    public partial class AccessDatabaseCredentials : UserControl, IWizardUserControl, IWizardUserControlAccessParent, IWizardUserControlActivated
    {
        #region Members
        /// <summary>
        /// 
        /// </summary>
        private IDialogWizardTemplate m_WizardTemplate = null;

        /// <summary>
        /// 
        /// </summary>
        private string m_OldConnectionString = null;

        /// <summary>
        /// 
        /// </summary>
        private DatabaseManagerData m_DatabaseManagerData = null;

        /// <summary>
        /// 
        /// </summary>
        bool m_ShowConfirmPassword = true;

        /// <summary>
        /// 
        /// </summary>
        private bool m_PasteConnectionString = false;
        #endregion

        #region Constructor / Dispose

        /// <summary>
        /// 
        /// </summary>
        public AccessDatabaseCredentials()
        {
            // Text assignments after InitializeComponent raise the wired TextChanged handlers and
            // so run VerifyConnectionSettings; m_WizardTemplate is still null here, so only the
            // test button's Enabled state changes.
            InitializeComponent();

            // Resources
            UpdateResources();

            // Standard usernames
            textBoxAccessUsername.Text = "jalraLiaDbUser";
            // Integrated authentication is the starting choice; the prefilled username is kept but
            // its box is disabled.
            checkBoxIntegrated.Checked = true;
            // Calling the handler directly applies the disabled state of the credential fields
            // whether or not the assignment above raised CheckedChanged.
            checkBoxIntegrated_CheckedChanged(null, null);

            // Password enter
            textBoxAccessPassword.Enter += new EventHandler(CWinHandlers.TextboxSelect);
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with localized strings looked up by key; in
        /// the shown code it runs only from the constructor.
        /// </summary>
        private void UpdateResources()
        {
            labelDatabaseName.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.DatabaseName.Text");//Datenbank-Name
            labelDatabaseServer.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.DatabaseServer.Text");//Datenbank Server
            labelUserCredentials.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.UserCredentials.Text");//Benutzer-Anmeldeinformationen
            labelUsername.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.Username.Text");//Benutzername
            labelPassword.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.Password.Text");//Passwort
            labelConfirmPassword.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.ConfirmPassword.Text");//Password bestätigen
            labelConnectionName.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.ConnectionName.Text");//Name der Verbindung
            checkBoxIntegrated.Text = GetResources.Res("DialogCreateDatabase.CreateDatabase.IntegratedAuth.Text");//Windows Authentifizierung
            checkBoxUseForAllProfiles.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.UseForAllProfiles.Text");//diese Datenbank für alle Profile verwenden

            buttonTestConnection.Text = GetResources.Res("UserControlConfigureDB.buttonTestConn.Text");//&Testen

            // The split button, the label and the first menu item share one key, so the split
            // button's starting caption matches the menu choice that selects field mode.
            splitButtonAdd.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.LocationOfDatabase.Text");//Speicherort der Datenbank
            labelEnterDatabase.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.LocationOfDatabase.Text");//Speicherort der Datenbank
            locationOfDatabaseToolStripMenuItem.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.LocationOfDatabase.Text");//Speicherort der Datenbank
            connectionStringToolStripMenuItem.Text = GetResources.Res("DialogCreateDatabase.AccessDatabase.PasteConnectionString.Text");//Verbindungszeichenfolge einfügen
            // labelInfoText sits inside panel1, which is shown only in paste mode, so this text
            // appears only next to the connection string box.
            labelInfoText.Text = GetResources.Res("DialogCreateDatabase.CopyConnectionString.Info.Text");//Geben Sie eine vollständige Verbindungszeichenfolge ein. Für weitere Informationen zur Verbindungszeichenfolge wechseln Sie zum Control Station Dialogfeld Datenbank-Manager und öffnen Sie über Datei >> Neu >> Verbindung, Seite "Zugriff auf Datenbank", die Konfiguration für eine "Datenbank erstellen".

        }
        #endregion

        #region IDialogWizardUserControlAdd Members

        /// <summary>
        /// 
        /// </summary>
        /// <param name="server"></param>
        /// <param name="dbname"></param>
        internal void SetDatabaseDefault(string server, string dbname)
        {
            // Each assignment raises TextChanged and re-evaluates the buttons; the connection name
            // simply defaults to the database name.
            textBoxDatabaseServer.Text = server;
            textBoxDatabaseName.Text = dbname;
            textBoxConnectionName.Text = dbname;

            // A null or empty dbname leaves server and database editable; any other value locks
            // them, which makes ValidateDetails take the existing-database branch instead of the
            // direct connection test. The DatabaseManagerData setter re-enables both boxes, so
            // setting the data after this call undoes the lock.
            if (String.IsNullOrEmpty(dbname) == true)
            {
                textBoxDatabaseName.Enabled = true;
                textBoxDatabaseServer.Enabled = true;
            }
            else
            {
                textBoxDatabaseName.Enabled = false;
                textBoxDatabaseServer.Enabled = false;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool ShowTestConnection
        {
            set
            {
                // Write-only switch; the designer starts the button hidden.
                this.buttonTestConnection.Visible = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool ShowConfirmPassword
        {
            set
            {
                // Only changes visibility; the m_ShowConfirmPassword field that
                // VerifyConnectionSettings also reads is set separately in UserControlActivated.
                this.labelConfirmPassword.Visible = value;
                this.textBoxAccessConfirmPassword.Visible = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool EditConnectionName
        {
            set
            {
                // Write-only; a disabled connection-name box still keeps and submits its text.
                this.textBoxConnectionName.Enabled = value;
            }
        }

        #endregion

        #region IDatabaseTabUserControlData Members

        /// <summary>
        /// 
        /// </summary>
        public DatabaseManagerData DatabaseManagerData
        {
            get
            {
                return this.m_DatabaseManagerData;
            }

            set
            {
                // The value must not be null, since it is dereferenced at once; when its
                // AccessConnectionProperties is null the boxes keep their current text and
                // m_OldConnectionString stays as it was.
                this.m_DatabaseManagerData = value;

                if (this.m_DatabaseManagerData.AccessConnectionProperties != null)
                {
                    // The password is not copied back, so the password boxes keep whatever they
                    // held; assigning Integrated raises CheckedChanged when it changes, which
                    // toggles the credential fields.
                    this.textBoxConnectionName.Text = m_DatabaseManagerData.AccessConnectionProperties.EnvironmentName;
                    this.textBoxDatabaseName.Text = m_DatabaseManagerData.AccessConnectionProperties.Database;
                    this.textBoxDatabaseServer.Text = m_DatabaseManagerData.AccessConnectionProperties.SQLServer;
                    this.textBoxAccessUsername.Text = m_DatabaseManagerData.AccessConnectionProperties.User;
                    this.checkBoxIntegrated.Checked = m_DatabaseManagerData.AccessConnectionProperties.Integrated;
                    this.checkBoxUseForAllProfiles.Checked = m_DatabaseManagerData.AccessConnectionProperties.UseForAll;

                    // Kept as the first argument of every RecreateConnectionString call in
                    // GetTabData and the test button.
                    this.m_OldConnectionString = m_DatabaseManagerData.AccessConnectionProperties.ConnectionString;
                }

                // Both boxes end up enabled whatever SetDatabaseDefault did before.
                this.textBoxDatabaseName.Enabled = true;
                this.textBoxDatabaseServer.Enabled = true;

                // Needed because the assignments above raise no TextChanged when a value is
                // unchanged, or when no properties were supplied at all.
                VerifyConnectionSettings();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private void GetTabData()
        {
            // The data and its properties are created on demand, so the writes below always have a
            // target.
            if (this.m_DatabaseManagerData == null)
            {
                this.m_DatabaseManagerData = new DatabaseManagerData();
            }

            if (this.m_DatabaseManagerData.AccessConnectionProperties == null)
            {
                this.m_DatabaseManagerData.AccessConnectionProperties = new EnvironmentParams();
            }

            // The type is always Database, whichever input mode is active.
            this.m_DatabaseManagerData.AccessConnectionProperties.Type = EnvironmentType.Database;
            // Connection name and the all-profiles flag are copied in both input modes.
            this.m_DatabaseManagerData.AccessConnectionProperties.EnvironmentName = this.textBoxConnectionName.Text;
            this.m_DatabaseManagerData.AccessConnectionProperties.UseForAll = this.checkBoxUseForAllProfiles.Checked;

            if (m_PasteConnectionString == true)
            {
                // In paste mode only the string is stored, as typed; Database, SQLServer, User,
                // Password and Integrated keep their earlier values. ValidateDetails later passes
                // it through DecryptConnectionString.
                this.m_DatabaseManagerData.AccessConnectionProperties.ConnectionString = this.textBoxConnectiongString.Text;
            }
            else
            {
                this.m_DatabaseManagerData.AccessConnectionProperties.Database = this.textBoxDatabaseName.Text;
                this.m_DatabaseManagerData.AccessConnectionProperties.SQLServer = this.textBoxDatabaseServer.Text;
                // Password and user are stored even with integrated authentication, but the
                // integrated branch below leaves them out of the connection string.
                this.m_DatabaseManagerData.AccessConnectionProperties.Password = this.textBoxAccessPassword.Text;
                this.m_DatabaseManagerData.AccessConnectionProperties.User = this.textBoxAccessUsername.Text;
                this.m_DatabaseManagerData.AccessConnectionProperties.Integrated = this.checkBoxIntegrated.Checked;

                // With SQL authentication the string is rebuilt with user and password and the
                // encrypt flag set, e.g. server "srv", database "d", user "u" gives
                // RecreateConnectionString(old, "srv", "d", "u", password, false, true); with
                // integrated authentication user and password are passed empty and nothing is
                // encrypted.
                if (this.m_DatabaseManagerData.AccessConnectionProperties.Integrated == false)
                {
                    // Connection string
                    this.m_DatabaseManagerData.AccessConnectionProperties.ConnectionString = ConnectionHelper.RecreateConnectionString(this.m_OldConnectionString,
                        this.m_DatabaseManagerData.AccessConnectionProperties.SQLServer,
                        this.m_DatabaseManagerData.AccessConnectionProperties.Database,
                        this.m_DatabaseManagerData.AccessConnectionProperties.User,
                        this.m_DatabaseManagerData.AccessConnectionProperties.Password,
                        false, // Integrated
                        true); // EncryptPassword
                }
                else // integrated
                {
                    // Connection string
                    this.m_DatabaseManagerData.AccessConnectionProperties.ConnectionString = ConnectionHelper.RecreateConnectionString(this.m_OldConnectionString,
                        this.m_DatabaseManagerData.AccessConnectionProperties.SQLServer,
                        this.m_DatabaseManagerData.AccessConnectionProperties.Database,
                        String.Empty,
                        String.Empty,
                        true, // Integrated
                        false); // EncryptPassword
                }
            }
        }
        #endregion

        #region IDialogWizardUserControlFrontend Members

        /// <summary>
        /// 
        /// </summary>
        public string HeaderTitle
        {
            // Looked up from the resources on every read.
            get
            {
                return GetResources.Res("DialogCreateDatabase.AccessDatabase.HeaderTitle.Text");
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public string HeaderDescription
        {
            get
            {
                return GetResources.Res("DialogCreateDatabase.AccessDatabase.HeaderDescription.Text");
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool WelcomePage
        {
            get
            {
                // This page is never treated as the wizard's welcome page.
                return false;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool ValidateDetails()
        {
            // Reused by each connection attempt below.
            IDbProvider dbProvider = null;

            try
            {
                // The wait cursor is reset in the finally block on every exit, including each
                // early return of false.
                Cursor.Current = Cursors.WaitCursor;

                // Must run first: every check below reads the AccessConnectionProperties that
                // GetTabData fills.
                GetTabData();

                //
                // Check whether the configuration file for all profiles can be written
                //
                if (this.m_DatabaseManagerData.AccessConnectionProperties.UseForAll == true)
                {
                    // Writability is probed by opening the file for writing and closing it at
                    // once, and only when the configuration reports a backing file.
                    try
                    {
                        Configuration config = GetXmlConfiguration.GetConfigurationFileForAll();
                        if (config.HasFile == true)
                        {
                            FileStream stream = File.OpenWrite(config.FilePath);
                            stream.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed probe clears the option both in the checkbox and in the data
                        // and logs the error; validation then carries on instead of failing.
                        checkBoxUseForAllProfiles.Checked = false;
                        vCCException.LogError(vCCExceptionType.USUALLY, ex, vCCExceptionSource.VISIONX_DESKTOPFRONTEND, GetResources.ResError("DialogDatabaseManager.ErrorTryWritingConfigFile"), true);
                        this.m_DatabaseManagerData.AccessConnectionProperties.UseForAll = false;
                    }
                }

                // Both stay empty in paste mode, where the credential rules below are skipped.
                string sUsername = string.Empty;
                string sPassword = string.Empty;

                // User cannot be "sa"
                if (this.m_PasteConnectionString == false)
                {
                    sUsername = this.textBoxAccessUsername.Text;
                    sPassword = this.textBoxAccessPassword.Text;

                    // Ordinal, case-sensitive comparison: only the exact text "sa" is rejected,
                    // while "SA" or " sa" pass this check.
                    if (sUsername.Equals("sa") == true)
                    {
                        MessageBox.Show(
                    this,
                    GetResources.Res("DialogDatabaseManager.AccessDatabase.UserSaNotAllowed.Text"),
                        ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                        return false;
                    }

                    // Password must not end or start with a whitespace
                    if (sPassword.Trim() != sPassword)
                    {
                        // Reached when Trim changes the value, e.g. " secret" or "secret "; an
                        // empty password passes.
                        MessageBox.Show(
                           this,
                           GetResources.Res("DialogDatabaseManager.AccessDatabase.UserPwdNoWhitespaceAllowed.Text"),
                               ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Warning);

                        return false;
                    }
                }




                //
                // Check connection
                //
                if (this.m_DatabaseManagerData.FeatureSelection != prileno.vCCDesktopFrontend.Controls.DatabaseManager.DatabaseManagerData.FeatureSelectionTypes.CreateDatabaseWithSqlExpress)
                {
                    // The whole connection check is skipped for CreateDatabaseWithSqlExpress. An
                    // enabled database box means server and database were entered on this page, so
                    // the full decrypted connection string is tried and the provider closed
                    // straight away.
                    if (this.textBoxDatabaseName.Enabled == true)
                    {
                        try
                        {
                            dbProvider = GetDbProvider.GetProvider(
                                ConnectionHelper.DecryptConnectionString(this.m_DatabaseManagerData.AccessConnectionProperties.ConnectionString));
                            dbProvider.CloseConnection();
                        }
                        // Database connect error
                        catch (Exception ex)
                        {
                            // The exception text is appended after a blank line, and the page
                            // refuses to advance.
                            MessageBox.Show(
                            this,
                            GetResources.Res("DialogDatabaseManager.AccessDatabase.DatabaseConnectError.Text") + "\r\n\r\n" + ex.Message,
                                ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);

                            return false;
                        }
                    }
                    else
                    {
                        // check if the user / password / database / combination is correct in case of *existing* database
                        try
                        {
                            // Locked server and database boxes, set by SetDatabaseDefault, lead
                            // here.
                            string sConnString = string.Empty;
                            // Only when CreateDatabase reuses an existing database is the full
                            // string with the database tried; in every other case the string
                            // without the database is used, so only server and login are tested.
                            if (this.m_DatabaseManagerData.FeatureSelection == prileno.vCCDesktopFrontend.Controls.DatabaseManager.DatabaseManagerData.FeatureSelectionTypes.CreateDatabase
                                && this.m_DatabaseManagerData.CreateNewDatabase == false)
                            {
                                sConnString = this.m_DatabaseManagerData.AccessConnectionProperties.ConnectionString;
                            }
                            else
                            {
                                sConnString = this.m_DatabaseManagerData.AccessConnectionProperties.ConnectionStringWithoutDatabase;
                            }
                            // Stored strings may hold an encrypted password, so they are decrypted
                            // before a provider is built.
                            sConnString = ConnectionHelper.DecryptConnectionString(sConnString);
                            dbProvider = GetDbProvider.GetProvider(sConnString);
                            dbProvider.CloseConnection();
                        }

                        catch (Exception)
                        {
                            // The user has no rights to access the existing database
                            if (this.m_DatabaseManagerData.FeatureSelection == prileno.vCCDesktopFrontend.Controls.DatabaseManager.DatabaseManagerData.FeatureSelectionTypes.CreateDatabase
                                && this.m_DatabaseManagerData.CreateNewDatabase == false)
                            {
                                // This message appears only for the existing-database case;
                                // afterwards the login lookup below runs in every case.
                                MessageBox.Show(
                                this,
                                GetResources.Res("DialogDatabaseManager.AccessDatabase.NoAccessForDb.Text"),
                                    ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            }

                            try
                            {
                                // The lookup uses CreateConnectionProperties, a separate property
                                // set that must be filled, pointed at the master database by
                                // appending ";database=master".
                                string sConnString = this.m_DatabaseManagerData.CreateConnectionProperties.ConnectionStringWithoutDatabase + ";database=master";
                                sConnString = ConnectionHelper.DecryptConnectionString(sConnString);

                                dbProvider = GetDbProvider.GetProvider(sConnString);
                                // Single quotes in the username are doubled for the SQL literal,
                                // e.g. O'Neil becomes 'O''Neil'.
                                dbProvider.SetSqlCommand("Select name from syslogins where name = '" + this.textBoxAccessUsername.Text.Replace("'", "''") + "'");
                                dbProvider.ExecuteReader();
                                bool bread = dbProvider.ReadNextRow();
                                dbProvider.CloseConnection();
                                // A returned row means the login exists, so the failed attempt is
                                // reported as wrong user or password. With no row the catch block
                                // ends and the method returns true.
                                if (bread == true)
                                {
                                    MessageBox.Show(
                                        this,
                                        GetResources.Res("DialogDatabaseManager.AccessDatabase.UserPwdNotCorrect.Text"),
                                            ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);

                                    return false;
                                }
                            }
                            catch (Exception)
                            {
                                // A failure of the lookup itself is reported with the same
                                // wrong-credentials message.
                                MessageBox.Show(
                                    this,
                                    GetResources.Res("DialogDatabaseManager.AccessDatabase.UserPwdNotCorrect.Text"),
                                        ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);

                                return false;
                            }
                        }
                    }
                }

            }
            // OK, go on
            finally
            {
                // Runs for every return path inside the try, so the cursor never stays busy after
                // validation.
                Cursor.Current = Cursors.Default;
            }

            // Reached when every check passed, or directly after the credential rules for the
            // SqlExpress case.
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        public IDialogWizardTemplate WizardTemplate
        {
            // Must hold a DialogWizardTemplate when set, because VerifyConnectionSettings casts it
            // to reach buttonNext.
            get { return m_WizardTemplate; }
            set { m_WizardTemplate = value; }
        }

        #endregion

        #region eventhandler
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonTestConnection_Click(object sender, EventArgs e)
        {
            if (ConnectionFieldsCorrectFilled() == true)
            {
                // The busy cursor is set on this control, unlike ValidateDetails which uses
                // Cursor.Current.
                this.Cursor = Cursors.WaitCursor;

                string msg = string.Empty;
                // The test builds the string from the fields, unencrypted, following the integrated
                // checkbox. The pasted string plays no part here.
                string sConnectionString = ConnectionHelper.RecreateConnectionString(this.m_OldConnectionString,
                    textBoxDatabaseServer.Text,
                    textBoxDatabaseName.Text,
                    checkBoxIntegrated.Checked ? String.Empty : textBoxAccessUsername.Text,
                    checkBoxIntegrated.Checked ? String.Empty : textBoxAccessPassword.Text,
                    checkBoxIntegrated.Checked,
                    false);
                // msg is passed by reference and appended to the failure text, so the user sees
                // the provider's reason.
                if (GetDbProvider.CheckConnectionString(sConnectionString, ref msg) == true)
                {
                    MessageBox.Show(
								GetResources.ResError("UserControlDBConn.MsgBoxMessageDbConnOk.Text"),
                                        ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle), //Information
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(
									GetResources.ResError("UserControlDBConn.MsgBoxMessageDbConnNotOk.Text") + msg,
                                        ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), //Fehler
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Restores the control's cursor after either message box closes.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private bool ConnectionFieldsCorrectFilled()
        {
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        internal void VerifyConnectionSettings()
        {
            // Validate content of form
            if (this.m_PasteConnectionString == true)
            {
                // In paste mode Next is enabled only when both the connection string and the
                // connection name are non-empty; the test button is left as it was.
                if (String.IsNullOrEmpty(this.textBoxConnectiongString.Text) == true
                    || String.IsNullOrEmpty(this.textBoxConnectionName.Text) == true)
                {
                    // Without a template nothing is changed, as during construction.
                    if (this.m_WizardTemplate != null)
                    {
                        ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;
                    }
                }
                else
                {
                    if (this.m_WizardTemplate != null)
                    {
                        ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;
                    }
                }
            }
            else
            {
                // A missing connection name only blocks Next; bAllFieldsCorrectFilled blocks both
                // Next and the test button.
                bool bConnectionName = true;
                bool bAllFieldsCorrectFilled = true;

                ///////////////////////////////////////////////////////////////////////////
                //// Check connection string fields
                ///////////////////////////////////////////////////////////////////////////

                if (String.IsNullOrEmpty(this.textBoxConnectionName.Text) == true)
                {
                    bConnectionName = false;
                }

                if (String.IsNullOrEmpty(this.textBoxDatabaseName.Text) == true)
                {
                    bAllFieldsCorrectFilled = false;
                }

                if (String.IsNullOrEmpty(this.textBoxDatabaseServer.Text) == true)
                {
                    bAllFieldsCorrectFilled = false;
                }

                if (this.checkBoxIntegrated.Checked == false)
                {
                    // Control.Visible reads false while any parent is hidden, so
                    // m_ShowConfirmPassword keeps the comparison in force before the page is
                    // shown. Example: password "abc" with confirmation "ab" disables both buttons.
                    if (textBoxAccessConfirmPassword.Visible || this.m_ShowConfirmPassword)
                    {
                        // Check equal passwords fields are only shown in database creation
                        if (this.textBoxAccessConfirmPassword.Text != this.textBoxAccessPassword.Text)
                        {
                            bAllFieldsCorrectFilled = false;
                        }
                    }

                    // A username is required only with SQL authentication; an empty password is
                    // accepted here.
                    if (String.IsNullOrEmpty(this.textBoxAccessUsername.Text) == true)
                    {
                        bAllFieldsCorrectFilled = false;
                    }
                }

                if (bAllFieldsCorrectFilled == false)
                {
                    // Example: server and database filled with integrated authentication enables
                    // the test button even while the connection name is still empty.
                    this.buttonTestConnection.Enabled = false;
                }
                else
                {
                    this.buttonTestConnection.Enabled = true;
                }

                // Enable 'next' button
                if ((bConnectionName == false) || (bAllFieldsCorrectFilled == false))
                {
                    // Next needs both flags; with everything filled but the connection name empty,
                    // Test is enabled and Next stays disabled.
                    if (this.m_WizardTemplate != null)
                    {
                        ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;
                    }
                }
                else
                {
                    if (this.m_WizardTemplate != null)
                    {
                        ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxConnectionName_TextChanged(object sender, EventArgs e)
        {
            // Every TextChanged handler here only re-runs VerifyConnectionSettings, so the buttons
            // follow each keystroke.
            VerifyConnectionSettings();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxDatabaseServer_TextChanged(object sender, EventArgs e)
        {
            VerifyConnectionSettings();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxDatabaseName_TextChanged(object sender, EventArgs e)
        {
            VerifyConnectionSettings();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxUsername_TextChanged(object sender, EventArgs e)
        {
            VerifyConnectionSettings();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxPassword_TextChanged(object sender, EventArgs e)
        {
            VerifyConnectionSettings();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxConfirmPassword_TextChanged(object sender, EventArgs e)
        {
            VerifyConnectionSettings();
        }

        #endregion eventhandler

        #region IWizardUserControlActivated Members

        /// <summary>
        /// 
        /// </summary>
        public void UserControlActivated()
        {
            // Dereferences m_DatabaseManagerData, so the data must have been set before
            // activation. Both create modes show and require the confirmation, force field mode
            // and hide the split button so the mode cannot be switched.
            if ((this.m_DatabaseManagerData.FeatureSelection == prileno.vCCDesktopFrontend.Controls.DatabaseManager.DatabaseManagerData.FeatureSelectionTypes.CreateDatabase)
                  || (this.m_DatabaseManagerData.FeatureSelection == prileno.vCCDesktopFrontend.Controls.DatabaseManager.DatabaseManagerData.FeatureSelectionTypes.CreateDatabaseWithSqlExpress))
            {
                m_ShowConfirmPassword = true;
                this.ShowConfirmPassword = true;

                this.labelEnterDatabase.Visible = true;
                this.splitButtonAdd.Visible = false;
                m_PasteConnectionString = false;

                InputModeChanged();
            }
            else
            {
                // Other modes neither show nor check the confirmation, and offer the split button;
                // the paste flag keeps its last value.
                m_ShowConfirmPassword = false;
                this.ShowConfirmPassword = false;

                this.labelEnterDatabase.Visible = false;
                this.splitButtonAdd.Visible = true;

                InputModeChanged();
            }
            // Re-evaluated after the layout and flags above have been set.
            VerifyConnectionSettings();
        }

        /// <summary>
        /// This methods toggles btw. the two input modes available for the server, database etc.
        /// </summary>
        private void InputModeChanged()
        {
            // Runs before the visibility switch; its result depends on the flags and texts, not on
            // which boxes this method is about to show.
            VerifyConnectionSettings();
            if (m_PasteConnectionString == true)
            {
                textBoxDatabaseName.Visible = false;
                textBoxDatabaseServer.Visible = false;
                textBoxAccessPassword.Visible = false;
                textBoxAccessUsername.Visible = false;
                // The designer places the connection string box and info panel over the server and
                // database area, so the two modes swap the same space; the connection name and
                // confirmation controls are not touched here.
                textBoxConnectiongString.Visible = true;
                panel1.Visible = true;

                labelDatabaseServer.Visible = false;
                labelDatabaseName.Visible = false;
                labelPassword.Visible = false;
                labelUserCredentials.Visible = false;
                labelUsername.Visible = false;
                checkBoxIntegrated.Visible = false;
            }
            else
            {
                textBoxDatabaseName.Visible = true;
                textBoxDatabaseServer.Visible = true;
                textBoxAccessPassword.Visible = true;
                textBoxAccessUsername.Visible = true;
                textBoxConnectiongString.Visible = false;
                panel1.Visible = false;

                labelDatabaseServer.Visible = true;
                labelDatabaseName.Visible = true;
                labelPassword.Visible = true;
                labelUserCredentials.Visible = true;
                labelUsername.Visible = true;
                checkBoxIntegrated.Visible = true;
            }
         }


        private void textBoxConnectiongString_TextChanged(object sender, EventArgs e)
        {
            VerifyConnectionSettings();
        }

        #endregion

        private void locationOfDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The split button's caption shows the chosen mode; sender must be the
            // ToolStripMenuItem that raised the click.
            splitButtonAdd.Text = ((ToolStripMenuItem)sender).Text;
            m_PasteConnectionString = false;
            InputModeChanged();

        }


        private void connectionStringToolStripMenuItem_Click(object sender, EventArgs e)
        {
            splitButtonAdd.Text = ((ToolStripMenuItem)sender).Text;
            // Switches to paste mode; GetTabData will then store only the pasted string.
            m_PasteConnectionString = true;
            InputModeChanged();

        }

        private void checkBoxIntegrated_CheckedChanged(object sender, EventArgs e)
        {
            // Integrated authentication disables the credential controls but keeps their text,
            // which GetTabData still copies into the data.
            bool check = checkBoxIntegrated.Checked;

            labelUsername.Enabled = !check;
            labelPassword.Enabled = !check;
            labelConfirmPassword.Enabled = !check;
            textBoxAccessUsername.Enabled = !check;
            textBoxAccessPassword.Enabled = !check;
            textBoxAccessConfirmPassword.Enabled = !check;

            // Reenable next button if moved from an error page
            VerifyConnectionSettings();
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the context menu; the child controls are released by the base
            // class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion

    }

}
