/*
 * A preferences tab page that shows three global on/off settings as check boxes, loads them from
 * the stored preferences and saves back only the ones the user changed. LoadPreferences records
 * each loaded value in a field, and HasChanged and SavePreferences compare the check boxes against
 * those fields, so LoadPreferences has to run first. Saving happens only for a super-admin role.
 * Switching authorization on also resets role assignments and registers the current user as super
 * admin. Ticking the authorization box by hand asks for confirmation first.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Preferences;
using prileno.vCCAPI.User;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.User;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaControls.Properties;
using prileno.vCCAPI;

namespace prileno.jalraLiaControls.SettingsTabs {
    /// <summary>
    /// This User Control will be added to the settings section and will allow someone to configure the
    /// necessary client settings.
    /// </summary>
    public partial class PermissionSettings : UserControl, IPreferencesTabPage, IPreferencesTabPageHelpTopic {

        #region Fields (3)

        /// <summary>
        /// These fields hold the values as last loaded; they are the baseline for change detection
        /// and for the old half of each change-log entry.
        /// </summary>
        private bool m_ActivateAuthentication;
        private bool m_AllowLocalAccounts;
        private bool m_AllowParsePublicPwd;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Default Constructor
        /// </summary>
        public PermissionSettings() {
            InitializeComponent();
            // Runs after InitializeComponent because it overwrites the texts the designer assigned
            // to controls created there.
            ReadResources();
        }

        #endregion Constructors

        #region Public Properties (2)

        /// <summary>
        /// This Property will be shown is the title of the tabItem
        /// </summary>
        public String Title {
            get { return Resources.Settings_Permissions_Title; }
        }

        public Int32 HelpTopicId {
            // The help topic enum member is exposed as its integer value.
            get { return (int)vCCCommonLib.Helper.HelpTopics.JALRALIA_PREFERENCES_ENV_SECURITY; }
        }

        #endregion Public Properties

        #region Private Methods (1)

        /// <summary>
        /// Read resource file and display the texts in the controls
        /// </summary>
        private void ReadResources()
        {
            labelXPermissions.Text = Resources.PermissionSettings_Group_Authorization_Text;
            checkBoxUseAuthorization.Text = GetResources.Res("CommonPreferences.Label.UseAuthorization.Text");
            checkBoxAllowLocalAccounts.Text = GetResources.Res("CommonPreferences.CheckBox.AllowLocalAccounts.Text");

            labelXSecurity.Text = Resources.PermissionSettings_Group_Security_Text;
            checkBoxParsePublicPwd.Text = Resources.PermissionSettings_AllowParsingPublicPwd;
        }

        #endregion Private Methods

        #region Public Methods (4)

        /// <summary>
        /// This method will be called whenever someone clicks on a different tabitem or closes the window (cancel or ok) and is used
        /// to see if the settings were changed
        /// </summary>
        /// <returns>Returns true if the settings were changed false otherwise</returns>
        public Boolean HasChanged() {
            // Any single difference counts as a change. Before LoadPreferences runs, all baselines
            // are false, so any ticked box reports a change.
            if (m_ActivateAuthentication != checkBoxUseAuthorization.Checked ||
                m_AllowLocalAccounts != checkBoxAllowLocalAccounts.Checked ||
                m_AllowParsePublicPwd != checkBoxParsePublicPwd.Checked) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// If the values of the controls were changed (HasChanged() == true) this method will be called to save
        /// all the setting into the configuration database
        /// </summary>
        public Boolean SavePreferences() {
            // Non-super-admins save nothing, yet the method still returns true. A principal that
            // is not a vCCPrincipal makes this cast throw InvalidCastException.
            if (((vCCPrincipal) Thread.CurrentPrincipal).CurrentRole.IsSuperAdmin) {
                if (m_ActivateAuthentication != checkBoxUseAuthorization.Checked) {
                    // The flag is stored as the text of Boolean.ToString, "True" or "False".
                    ConfigDb.SaveConfigurationValue(PreferencesTypes.jalraLia_ActivateAuthentication, checkBoxUseAuthorization.Checked.ToString(), PreferencesPageTypes.Global);
                    // The log detail is old and new value joined by a pipe. Unticked before and
                    // ticked now gives "False|True".
                    prileno.vCCAPI.Helper.ChangeLogAccessor.ChangeLog.InsertChangeLog(TopicTypes.None, ModuleTypes.jalraLia, ChangeLogActions.Change, "ChangeLogActions.Preferences.ActivateAuthorization", m_ActivateAuthentication + "|" + checkBoxUseAuthorization.Checked);
                    // Only the off-to-on switch touches assignments. Switching off just stores the
                    // value and logs it.
                    if (checkBoxUseAuthorization.Checked) {
                        // Clears the assignments of role 0 before the current user is inserted, so
                        // the inserted super admin is the only assignment left for that role.
                        SecurityDb.DeleteAllAssignmentsOfRole(0,true);
                        IvCCIdentity identity = vCCUser.GetUserIdentity();
                        // Standalone username/password logins have no Windows SID or domain, so
                        // empty strings are passed with only the name. Other logins use the SID of
                        // the Windows account running the process and the identity's domain.
                        if (((vCCIdentity)identity).vCCAuthType == vCCAuthType.StandaloneUsernamePassword) {
                            SecurityDb.InsertSuperAdminForFirstLogon(string.Empty, string.Empty, ((System.Security.Principal.IIdentity)identity).Name);
                        } else {
                            SecurityDb.InsertSuperAdminForFirstLogon(System.Security.Principal.WindowsIdentity.GetCurrent().User.Value, identity.Domain, ((System.Security.Principal.IIdentity)identity).Name);
                        }
                    }
                }
                if (m_AllowLocalAccounts != checkBoxAllowLocalAccounts.Checked) {
                    ConfigDb.SaveConfigurationValue(PreferencesTypes.CoreAllowLocalAccounts, checkBoxAllowLocalAccounts.Checked.ToString(), PreferencesPageTypes.Global);
                    prileno.vCCAPI.Helper.ChangeLogAccessor.ChangeLog.InsertChangeLog(TopicTypes.None, ModuleTypes.jalraLia, ChangeLogActions.Change, "ChangeLogActions.Preferences.AllowLocalAccounts", m_AllowLocalAccounts + "|" + checkBoxAllowLocalAccounts.Checked);
                }
                if (m_AllowParsePublicPwd != checkBoxParsePublicPwd.Checked) {
                    ConfigDb.SaveConfigurationValue(PreferencesTypes.jalraLia_AllowParsePublicPwd, checkBoxParsePublicPwd.Checked.ToString(), PreferencesPageTypes.Global);
                    prileno.vCCAPI.Helper.ChangeLogAccessor.ChangeLog.InsertChangeLog(TopicTypes.None, ModuleTypes.jalraLia, ChangeLogActions.Change, "ChangeLogActions.Permissions.ParsePublicPasswords", m_AllowParsePublicPwd + "|" + checkBoxParsePublicPwd.Checked);
                }
            }
            return true;
        }

        /// <summary>
        /// Loads all the setting from the database and puts it into the according control
        /// </summary>
        public Boolean LoadPreferences()
        {
            // Detached so that assigning the stored value below does not raise the confirmation
            // prompt. It is attached again at the end.
            checkBoxUseAuthorization.CheckedChanged -= checkBoxUseAuthorization_CheckedChanged;

            // Controls are only ever disabled here, never re-enabled. A non-super-admin in offline
            // mode therefore has all three boxes disabled.
            if (!((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsSuperAdmin)
            {
                checkBoxUseAuthorization.Enabled = false;
                checkBoxAllowLocalAccounts.Enabled = false;
                checkBoxParsePublicPwd.Enabled = false;
            }

            // In offline mode the public-password box keeps whatever state the role check gave it.
            if (GetXmlConfiguration.OfflineMode)
            {
                checkBoxUseAuthorization.Enabled = false;
                checkBoxAllowLocalAccounts.Enabled = false;
            }

            // A missing stored value reads as false.
            m_ActivateAuthentication = GetPreferences.GetValueAsBoolean(PreferencesTypes.jalraLia_ActivateAuthentication, false);
            checkBoxUseAuthorization.Checked = m_ActivateAuthentication;

            m_AllowLocalAccounts = GetPreferences.GetValueAsBoolean(PreferencesTypes.CoreAllowLocalAccounts, false);
            checkBoxAllowLocalAccounts.Checked = m_AllowLocalAccounts;

            m_AllowParsePublicPwd = GetPreferences.GetValueAsBoolean(PreferencesTypes.jalraLia_AllowParsePublicPwd, false);
            checkBoxParsePublicPwd.Checked = m_AllowParsePublicPwd;

            checkBoxUseAuthorization.CheckedChanged += checkBoxUseAuthorization_CheckedChanged;
			return true;
        }

        private void checkBoxUseAuthorization_CheckedChanged(object sender, EventArgs e)
        {
            // Only ticking the box prompts. Answering No unticks it, which raises this handler
            // again, but the unchecked path does nothing, so it does not loop.
            if (checkBoxUseAuthorization.Checked)
            {
                if (MessageHandler.ShowMessage(Resources.PermissionSettings_ActivatePermissions_Warning, MessageTypes.Question, string.Empty, false, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    checkBoxUseAuthorization.Checked = false;
                }
            }
        }

        #endregion Public Methods
    }
}
