/*
 * Sets up a preferences tab whose controls mirror settings stored in three places: ProfileData
 * keys, preference values read through GetPreferences and written through ConfigDb, and
 * SettingManager properties. The constructor builds the controls and then fills their captions and
 * combo lists. Loading selects combo entries by index or by millisecond value, and checks a
 * history box whenever its stored limit is non-zero. Saving first validates the numeric text
 * boxes, and any failure stops before anything is written. It then writes each value only where it
 * differs from what is stored, notifies MenuHandler for settings applied at once, and finally asks
 * StoreManager to trim the connection history if a limit changed.
 */
using System;
using System.Windows.Forms;
using System.Data;
using prileno.vCCAPI;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaControls;
using prileno.jalraLiaControls.Properties;
using prileno.jalraLiaControls.TabPages;
using prileno.CommonLib.License;

namespace prileno.jalraLiaControls
{
    /// <summary>
    /// Preferences page for the remote desktop module. The host calls LoadPreferences to fill the
    /// controls, HasChanged to detect edits and SavePreferences to validate and write them back
    /// under the keys the module reads: the profile, the preferences, and SettingManager for the
    /// values only it reads.
    /// </summary>
    public class jalraLiaSettingsPage : UserControl, prileno.vCCAPI.Preferences.IPreferencesTabPage, prileno.vCCAPI.Preferences.IPreferencesTabPageHelpTopic
    {
        /// <summary>
        /// Designer container that Dispose releases when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The selected index itself is stored under ThumbnailSize and cast to the ThumbnailSize
        /// enum, so the order of the items added in LoadResources decides what each entry means.
        /// </summary>
        private System.Windows.Forms.ComboBox m_cbThumbnailSize;
        /// <summary>
        /// Holds IntervalComboItem entries; the designer sets DisplayMember to DisplayText, and the
        /// code reads back their Milliseconds.
        /// </summary>
        private System.Windows.Forms.ComboBox m_cbSessionRefreshInterval;
        private System.Windows.Forms.ComboBox m_cbThumbnailRefreshInterval;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBoxCommon;
        private System.Windows.Forms.CheckBox checkBoxShowProtocolOnTab;
        private System.Windows.Forms.CheckBox checkBoxShowLogonOnTab;
        private System.Windows.Forms.GroupBox groupBoxConnectionHistory;
        private System.Windows.Forms.CheckBox checkBoxCHMaximumEntries;
        private System.Windows.Forms.CheckBox checkBoxCHOlderThan;
        /// <summary>
        /// Accepts digits only through textBoxCH_KeyPress, with MaxLength 3, and is enabled only
        /// while checkBoxCHMaximumEntries is checked.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxCHMaxNum;
        private System.Windows.Forms.TextBox textBoxCHOlder;
        private System.Windows.Forms.Label labelCHDays;
        private System.Windows.Forms.CheckBox checkBoxLogUserInformation;
        private System.Windows.Forms.CheckBox checkBoxImproveConnect;
        private System.Windows.Forms.Label labelConnLimit;
        /// <summary>
        /// Digits only, at most three characters; SavePreferences accepts 1 to 999.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxConnLimit;
        private System.Windows.Forms.CheckBox checkBoxShowSysTrayIcon;
        private System.Windows.Forms.Label labelThumbnailSize;
        private System.Windows.Forms.Label labelRefreshThumbnails;
        private System.Windows.Forms.Label labelRefreshSessionInformation;
        private System.Windows.Forms.CheckBox checkBoxSingleClickSelectsConnection;
        private System.Windows.Forms.CheckBox checkBoxColoredTabs;
        /// <summary>
        /// The designer sets Visible to false, but the box is still loaded, compared and saved like
        /// the visible ones.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxHideConnectAll;
        private System.Windows.Forms.Label labelToolbarPosition;
        /// <summary>
        /// Its selected index is stored under ToolbarPositionTabView and cast to ToolbarPosition.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxToolbarPosition;

        public jalraLiaSettingsPage()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Must run after InitializeComponent, because it sets properties on and adds items to
            // the controls created there.
            LoadResources();
        }

        /// <summary>
        /// Replaces the designer's English captions with resource strings and fills the four combo
        /// boxes; LoadPreferences relies on these items existing when it selects by index or value.
        /// </summary>
        private void LoadResources()
        {
            labelThumbnailSize.Text = Properties.Resources.ThumbnailSize_Text;
            labelRefreshSessionInformation.Text = Properties.Resources.SessionRefreshInterval_Text;
            labelRefreshThumbnails.Text = Properties.Resources.ThumbnailRefreshInterval_Text;

            groupBoxCommon.Text = Properties.Resources.GroupBoxView_Text;
            groupBoxConnectionHistory.Text = Properties.Resources.ConnectionHistory_Text;
            checkBoxShowLogonOnTab.Text = Properties.Resources.ShowLogonOnTab_Text;
            checkBoxShowProtocolOnTab.Text = Properties.Resources.ShowProtocolOnTab_Text;
            checkBoxShowSysTrayIcon.Text = Properties.Resources.ShowSysTrayIcon_Text;
            checkBoxSingleClickSelectsConnection.Text = Properties.Resources.SingleClickSelectsConnection_Text;
            checkBoxImproveConnect.Text = Properties.Resources.ImproveConnect_Text;
            checkBoxCHOlderThan.Text = Properties.Resources.CHOlderThan_Text;
            checkBoxCHMaximumEntries.Text = Properties.Resources.CHMaximumEntries_Text;
            checkBoxColoredTabs.Text = Properties.Resources.ShowColoredTabs_Text;
            checkBoxHideConnectAll.Text = Properties.Resources.HideConnectAll_Text;
            labelCHDays.Text = Properties.Resources.CHDays_Text;
            checkBoxLogUserInformation.Text = Properties.Resources.LogUserInformation_Text;
            labelConnLimit.Text = Properties.Resources.ConnLimit_Text;
            labelToolbarPosition.Text = Properties.Resources.ToolbarPosition_Text;
            // Indices are None = 0, Bottom = 1 and Top = 2, which are the values stored and cast
            // to ToolbarPosition.
            comboBoxToolbarPosition.Items.Add(Properties.Resources.ToolbarPosition_None);
            comboBoxToolbarPosition.Items.Add(Properties.Resources.ToolbarPosition_Bottom);
            comboBoxToolbarPosition.Items.Add(Properties.Resources.ToolbarPosition_Top);

            // Indices are Small = 0, Medium = 1 and Large = 2, matching the index stored under
            // ThumbnailSize.
            m_cbThumbnailSize.Items.Add(Properties.Resources.ThumbnailSize_Small);
            m_cbThumbnailSize.Items.Add(Properties.Resources.ThumbnailSize_Medium);
            m_cbThumbnailSize.Items.Add(Properties.Resources.ThumbnailSize_Large);

            // Intervals are in milliseconds, for example 60000 is one minute and 7200000 is two
            // hours; LoadPreferences selects an entry only when a stored value equals one of these
            // exactly.
            m_cbSessionRefreshInterval.Items.Add(new IntervalComboItem(0));
            m_cbSessionRefreshInterval.Items.Add(new IntervalComboItem(60000));
            m_cbSessionRefreshInterval.Items.Add(new IntervalComboItem(120000));
            m_cbSessionRefreshInterval.Items.Add(new IntervalComboItem(180000));
            m_cbSessionRefreshInterval.Items.Add(new IntervalComboItem(300000));
            m_cbSessionRefreshInterval.Items.Add(new IntervalComboItem(600000));
            m_cbSessionRefreshInterval.Items.Add(new IntervalComboItem(900000));
            m_cbSessionRefreshInterval.Items.Add(new IntervalComboItem(1800000));
            m_cbSessionRefreshInterval.Items.Add(new IntervalComboItem(3600000));
            m_cbSessionRefreshInterval.Items.Add(new IntervalComboItem(7200000));

            // Thumbnail polling choices run from 2500 (2.5 seconds) to 300000 (five minutes), plus
            // 0.
            m_cbThumbnailRefreshInterval.Items.Add(new IntervalComboItem(0));
            m_cbThumbnailRefreshInterval.Items.Add(new IntervalComboItem(2500));
            m_cbThumbnailRefreshInterval.Items.Add(new IntervalComboItem(5000));
            m_cbThumbnailRefreshInterval.Items.Add(new IntervalComboItem(10000));
            m_cbThumbnailRefreshInterval.Items.Add(new IntervalComboItem(20000));
            m_cbThumbnailRefreshInterval.Items.Add(new IntervalComboItem(30000));
            m_cbThumbnailRefreshInterval.Items.Add(new IntervalComboItem(60000));
            m_cbThumbnailRefreshInterval.Items.Add(new IntervalComboItem(120000));
            m_cbThumbnailRefreshInterval.Items.Add(new IntervalComboItem(300000));
        }

        #region IPreferencesTabPage Member

        public string Title
        {
            get { return Properties.Resources.Preferences_Title; }
        }

        /// <summary>
        /// Validation runs before any write, so returning false leaves every stored setting
        /// untouched. After that, each setting is compared with its stored value and written only
        /// when it differs.
        /// </summary>
        public bool SavePreferences()
        {
            Int32 newLimitInt;
            // TryParse yields 0 on failure, so an empty or non-numeric box gives 0 and falls into
            // the range warning below.
            Int32.TryParse(textBoxConnLimit.Text, out newLimitInt);

            if (newLimitInt < 1 || newLimitInt > 999)
            {
                MessageBox.Show(this, Properties.Resources.SettingsPage_Warning_InvalidNumber_Text,
                                ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxConnLimit.Focus();
                return false;
            }
            else if (newLimitInt > 50 && ProfileData.GetValueAsInt32(ProfileKeys.MaxConnectedServers) != newLimitInt)
            {
                MessageBox.Show(this, Properties.Resources.SettingsPage_Warning_LargeConnLimit_Text,
                                ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The history limits are validated only while their boxes are checked; an unchecked
            // box is saved as 0 further down.
            if (checkBoxCHOlderThan.Checked)
            {
                Int32 newLimitBoxCHInt;
                Int32.TryParse(textBoxCHOlder.Text, out newLimitBoxCHInt);

                if (newLimitBoxCHInt < 1 || newLimitBoxCHInt > 999)
                {
                    MessageBox.Show(this, Properties.Resources.SettingsPage_Warning_InvalidNumber_Text,
                                    ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    textBoxCHOlder.Focus();
                    return false;
                }
            }
            if (checkBoxCHMaximumEntries.Checked)
            {
                Int32 newLimitBoxCHInt;
                Int32.TryParse(textBoxCHMaxNum.Text, out newLimitBoxCHInt);

                if (newLimitBoxCHInt < 1 || newLimitBoxCHInt > 999)
                {
                    MessageBox.Show(this, Properties.Resources.SettingsPage_Warning_InvalidNumber_Text,
                                    ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    textBoxCHMaxNum.Focus();
                    return false;
                }
            }
            // The notifications to MenuHandler come right after the profile write, so the change
            // takes effect without a restart.
            if (ProfileData.GetValueAsInt32(ProfileKeys.ThumbnailSize) != m_cbThumbnailSize.SelectedIndex)
            {
                ProfileData.SetValue(ProfileKeys.ThumbnailSize, m_cbThumbnailSize.SelectedIndex);
                MenuHandler.OnChangeThumbnailSize((ThumbnailSize)m_cbThumbnailSize.SelectedIndex);
            }
            if (ProfileData.GetValueAsInt32(ProfileKeys.ToolbarPositionTabView) != comboBoxToolbarPosition.SelectedIndex)
            {
                ProfileData.SetValue(ProfileKeys.ToolbarPositionTabView, comboBoxToolbarPosition.SelectedIndex);
                MenuHandler.OnChangeToolbarPositionTabView((ToolbarPosition)comboBoxToolbarPosition.SelectedIndex);
            }
            if (ProfileData.GetValueAsBoolean(ProfileKeys.ShowProtocolOnTabs) != checkBoxShowProtocolOnTab.Checked)
            {
                ProfileData.SetValue(ProfileKeys.ShowProtocolOnTabs, checkBoxShowProtocolOnTab.Checked);
            }
            if (ProfileData.GetValueAsBoolean(ProfileKeys.ShowLogonInformationOnTabs) != checkBoxShowLogonOnTab.Checked)
            {
                ProfileData.SetValue(ProfileKeys.ShowLogonInformationOnTabs, checkBoxShowLogonOnTab.Checked);
            }
            // SettingManager exposes these values as properties, so they are compared and set
            // directly rather than through a key.
            if (SettingManager.SingleClickSelectsConnection != checkBoxSingleClickSelectsConnection.Checked)
            {
                SettingManager.SingleClickSelectsConnection = checkBoxSingleClickSelectsConnection.Checked;
            }
            // The tray icon setting of the Application page: the box stands for "when minimized".
            if ((ProfileData.GetValueAsInt32(ProfileKeys.ShowSysTrayIcon) != (int)ShowSysTrayIconTypes.Never) != checkBoxShowSysTrayIcon.Checked)
            {
                // Checked maps to Minimized and unchecked to Never. Because the guard above
                // compares only "Never or not", a stored non-Never value other than Minimized is
                // kept while the box stays checked.
                ProfileData.SetValue(ProfileKeys.ShowSysTrayIcon, (int)(checkBoxShowSysTrayIcon.Checked ? ShowSysTrayIconTypes.Minimized : ShowSysTrayIconTypes.Never));
                MenuHandler.OnChangeSysTrayIcon(checkBoxShowSysTrayIcon.Checked ? ShowSysTrayIconTypes.Minimized : ShowSysTrayIconTypes.Never);
            }
            if (SettingManager.ImproveConnect != checkBoxImproveConnect.Checked)
            {
                SettingManager.ImproveConnect = checkBoxImproveConnect.Checked;
            }
            if (ProfileData.GetValueAsBoolean(ProfileKeys.ColoredTabs) != checkBoxColoredTabs.Checked)
            {
                ProfileData.SetValue(ProfileKeys.ColoredTabs, checkBoxColoredTabs.Checked);
            }
            if (SettingManager.HideConnectAll != checkBoxHideConnectAll.Checked)
            {
                SettingManager.HideConnectAll = checkBoxHideConnectAll.Checked;
            }
            // The new interval is written first and then read back from SettingManager for the
            // notification.
            if (SettingManager.SessionRefreshInterval != ((IntervalComboItem)m_cbSessionRefreshInterval.SelectedItem).Milliseconds)
            {
                SettingManager.SessionRefreshInterval = ((IntervalComboItem)m_cbSessionRefreshInterval.SelectedItem).Milliseconds;
                MenuHandler.OnChangeSessionRefreshInterval(SettingManager.SessionRefreshInterval);
            }
            // This refresh rate is written to the profile with no MenuHandler call.
            if (ProfileData.GetValueAsInt32(ProfileKeys.ConnectionOptActiveThumbnailRefreshRate) != ((IntervalComboItem)m_cbThumbnailRefreshInterval.SelectedItem).Milliseconds)
            {
                ProfileData.SetValue(ProfileKeys.ConnectionOptActiveThumbnailRefreshRate, ((IntervalComboItem)m_cbThumbnailRefreshInterval.SelectedItem).Milliseconds);
            }
            if (vCCCommonLib.Factory.Preferences.GetPreferences.GetValueAsBoolean(vCCCommonLib.Factory.Preferences.PreferencesTypes.jalraLia_LogConsoleUserInConnectionHistory) != checkBoxLogUserInformation.Checked)
            {
                // Written as the Boolean's text, "True" or "False", through ConfigDb, while
                // LoadPreferences reads it as a Boolean through GetPreferences.
                ConfigDb.SaveConfigurationValue(vCCCommonLib.Factory.Preferences.PreferencesTypes.jalraLia_LogConsoleUserInConnectionHistory, checkBoxLogUserInformation.Checked.ToString());
            }

            Boolean adjustSize = false;
            // These conversions are reached only after validation passed for every checked box. A
            // stored 0 means the limit is off, which is how LoadPreferences decides whether to
            // check the box.
            Int32 newDays = checkBoxCHOlderThan.Checked ? Convert.ToInt32(textBoxCHOlder.Text) : 0;
            Int32 newMaxEntries = checkBoxCHMaximumEntries.Checked ? Convert.ToInt32(textBoxCHMaxNum.Text) : 0;
            // The connection limit box is parsed unconditionally; it was range-checked at the top.
            Int32 newConnLimit = Convert.ToInt32(textBoxConnLimit.Text);


            // Any of the three limit changes sets adjustSize, so the history is trimmed once even
            // when several change together.
            if (GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteDays) != newDays)
            {
                ConfigDb.SaveConfigurationValue(PreferencesTypes.jalraLia_ConnectionHistoryDeleteDays, newDays.ToString());

                adjustSize = true;
            }
            if (GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteEntries) != newMaxEntries)
            {
                ConfigDb.SaveConfigurationValue(PreferencesTypes.jalraLia_ConnectionHistoryDeleteEntries, newMaxEntries.ToString());

                adjustSize = true;
            }
            if (ProfileData.GetValueAsInt32(ProfileKeys.MaxConnectedServers) != newConnLimit)
            {
                ProfileData.SetValue(ProfileKeys.MaxConnectedServers, newConnLimit);

                adjustSize = true;
            }

            if (adjustSize)
            {
                // Runs after all three new limits are stored, so the trim sees the final values.
                StoreManager.AdjustConnectionHistorySize();
            }

            return true;
        }

        /// <summary>
        /// Check boxes are set before the text boxes are filled. Setting a history box to true
        /// raises CheckedChanged, which enables its text box; the text is then filled only for
        /// non-zero values.
        /// </summary>
        public bool LoadPreferences()
        {
            m_cbThumbnailSize.SelectedIndex = ProfileData.GetValueAsInt32(ProfileKeys.ThumbnailSize);
            comboBoxToolbarPosition.SelectedIndex = ProfileData.GetValueAsInt32(ProfileKeys.ToolbarPositionTabView);
            checkBoxSingleClickSelectsConnection.Checked = SettingManager.SingleClickSelectsConnection;
            checkBoxShowLogonOnTab.Checked = ProfileData.GetValueAsBoolean(ProfileKeys.ShowLogonInformationOnTabs);
            checkBoxShowProtocolOnTab.Checked = ProfileData.GetValueAsBoolean(ProfileKeys.ShowProtocolOnTabs);
            checkBoxShowSysTrayIcon.Checked = ProfileData.GetValueAsInt32(ProfileKeys.ShowSysTrayIcon) != (int)ShowSysTrayIconTypes.Never;
            checkBoxImproveConnect.Checked = SettingManager.ImproveConnect;
            checkBoxColoredTabs.Checked = ProfileData.GetValueAsBoolean(ProfileKeys.ColoredTabs);
            checkBoxHideConnectAll.Checked = SettingManager.HideConnectAll;
            
            // Picks the first item whose milliseconds equal the stored interval and stops. If
            // nothing matches, the selection is left as it was.
            foreach(IntervalComboItem item in m_cbSessionRefreshInterval.Items)
            {
                if(item.Milliseconds == SettingManager.SessionRefreshInterval)
                {
                    m_cbSessionRefreshInterval.SelectedItem = item;
                    break;
                }
            }


            foreach(IntervalComboItem item in m_cbThumbnailRefreshInterval.Items)
            {
                // The profile value is read again for every item compared.
                if(item.Milliseconds == ProfileData.GetValueAsInt32(ProfileKeys.ConnectionOptActiveThumbnailRefreshRate))
                {
                    m_cbThumbnailRefreshInterval.SelectedItem = item;
                    break;
                }
            }

            // A non-zero days or entries value means the limit is active, so the box is checked.
            checkBoxCHOlderThan.Checked = (GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteDays) != 0);
            checkBoxCHMaximumEntries.Checked = (GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteEntries) != 0);
            checkBoxLogUserInformation.Checked = vCCCommonLib.Factory.Preferences.GetPreferences.GetValueAsBoolean(vCCCommonLib.Factory.Preferences.PreferencesTypes.jalraLia_LogConsoleUserInConnectionHistory);

            if (GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteDays) != 0)
            {
                textBoxCHOlder.Text = GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteDays).ToString();
            }
            if (GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteEntries) != 0)
            {
                textBoxCHMaxNum.Text = GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteEntries).ToString();
            }
            // With the eToolsLite license the limit shows a fixed 3 and cannot be edited, but
            // SavePreferences still parses and stores whatever the box holds.
            if (ModuleAccessor.License.ProdLicType == ProductType.eToolsLite)
            {
                textBoxConnLimit.Text = (3).ToString();
                textBoxConnLimit.Enabled = false;
            }
            else
            {
                textBoxConnLimit.Text = ProfileData.GetValueAsInt32(ProfileKeys.MaxConnectedServers).ToString();
            }
            


            return true;
        }

        /// <summary>
        /// Performs the same comparisons SavePreferences uses as write guards, plus the text of the
        /// history and limit boxes, and returns true at the first difference.
        /// </summary>
        public bool HasChanged()
        {

            // The limit text is compared as a string against the stored number, so "07" counts as
            // a change from a stored 7. A history text box is compared only when its stored value
            // is non-zero; a switch between 0 and non-zero is caught by the checkbox comparisons
            // before it.
            if((ProfileData.GetValueAsInt32(ProfileKeys.ThumbnailSize) != m_cbThumbnailSize.SelectedIndex)
                || (ProfileData.GetValueAsInt32(ProfileKeys.ToolbarPositionTabView) != comboBoxToolbarPosition.SelectedIndex)
                || (SettingManager.SingleClickSelectsConnection != checkBoxSingleClickSelectsConnection.Checked)
                || (ProfileData.GetValueAsBoolean(ProfileKeys.ShowLogonInformationOnTabs) != checkBoxShowLogonOnTab.Checked)
                || (ProfileData.GetValueAsBoolean(ProfileKeys.ShowProtocolOnTabs) != checkBoxShowProtocolOnTab.Checked)
                || ((ProfileData.GetValueAsInt32(ProfileKeys.ShowSysTrayIcon) != (int)ShowSysTrayIconTypes.Never) != checkBoxShowSysTrayIcon.Checked)
                || (SettingManager.ImproveConnect != checkBoxImproveConnect.Checked)
                || (ProfileData.GetValueAsBoolean(ProfileKeys.ColoredTabs) != checkBoxColoredTabs.Checked)
                || (SettingManager.HideConnectAll != checkBoxHideConnectAll.Checked)
                || (SettingManager.SessionRefreshInterval != ((IntervalComboItem)m_cbSessionRefreshInterval.SelectedItem).Milliseconds)
                || (ProfileData.GetValueAsInt32(ProfileKeys.ConnectionOptActiveThumbnailRefreshRate) != ((IntervalComboItem)m_cbThumbnailRefreshInterval.SelectedItem).Milliseconds)
                || ((GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteDays) != 0) != checkBoxCHOlderThan.Checked)
                || ((GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteEntries) != 0) != checkBoxCHMaximumEntries.Checked)
                || ((GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteDays) != 0) && (GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteDays).ToString() != textBoxCHOlder.Text))
                || ((GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteEntries) != 0) && (GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteEntries).ToString() != textBoxCHMaxNum.Text))
                || (ProfileData.GetValueAsInt32(ProfileKeys.MaxConnectedServers).ToString() != textBoxConnLimit.Text)
                || (vCCCommonLib.Factory.Preferences.GetPreferences.GetValueAsBoolean(vCCCommonLib.Factory.Preferences.PreferencesTypes.jalraLia_LogConsoleUserInConnectionHistory) != checkBoxLogUserInformation.Checked)
                )
            {
                return true;
            }

            return false;
        }

        #endregion

        #region IPreferencesTabPage HelpTopic

        public int HelpTopicId
        {
            get { return 8951; }
        }

        #endregion

        /// <summary>
        /// Clearing the text when the box is unchecked means a later re-check starts empty, and
        /// SavePreferences then rejects the empty text as 0.
        /// </summary>
        private void checkBoxCHOlderThan_CheckedChanged(object sender, EventArgs e)
        {
            textBoxCHOlder.Enabled = checkBoxCHOlderThan.Checked;
            if (!textBoxCHOlder.Enabled)
            {
                textBoxCHOlder.Text = "";
            }
        }

        /// <summary>
        /// Mirrors checkBoxCHOlderThan_CheckedChanged for the maximum-entries box.
        /// </summary>
        private void checkBoxCHMaximumEntries_CheckedChanged(object sender, EventArgs e)
        {
            textBoxCHMaxNum.Enabled = checkBoxCHMaximumEntries.Checked;
            if (!textBoxCHMaxNum.Enabled)
            {
                textBoxCHMaxNum.Text = "";
            }
        }

        /// <summary>
        /// Shared by both history text boxes. Setting Handled drops any key that is neither numeric
        /// nor a control character, while control characters such as Backspace still get through.
        /// </summary>
        private void textBoxCH_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter as textBoxCH_KeyPress, applied to the connection limit box.
        /// </summary>
        private void textBoxConnLimit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Base disposal runs in both cases so the control's own handles are released.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_cbThumbnailSize = new System.Windows.Forms.ComboBox();
            this.m_cbSessionRefreshInterval = new System.Windows.Forms.ComboBox();
            this.m_cbThumbnailRefreshInterval = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBoxCommon = new System.Windows.Forms.GroupBox();
            this.checkBoxHideConnectAll = new System.Windows.Forms.CheckBox();
            this.checkBoxColoredTabs = new System.Windows.Forms.CheckBox();
            this.checkBoxSingleClickSelectsConnection = new System.Windows.Forms.CheckBox();
            this.labelThumbnailSize = new System.Windows.Forms.Label();
            this.labelRefreshThumbnails = new System.Windows.Forms.Label();
            this.labelRefreshSessionInformation = new System.Windows.Forms.Label();
            this.checkBoxShowSysTrayIcon = new System.Windows.Forms.CheckBox();
            this.textBoxConnLimit = new System.Windows.Forms.TextBox();
            this.labelConnLimit = new System.Windows.Forms.Label();
            this.checkBoxImproveConnect = new System.Windows.Forms.CheckBox();
            this.checkBoxShowProtocolOnTab = new System.Windows.Forms.CheckBox();
            this.checkBoxShowLogonOnTab = new System.Windows.Forms.CheckBox();
            this.groupBoxConnectionHistory = new System.Windows.Forms.GroupBox();
            this.checkBoxLogUserInformation = new System.Windows.Forms.CheckBox();
            this.labelCHDays = new System.Windows.Forms.Label();
            this.textBoxCHMaxNum = new System.Windows.Forms.TextBox();
            this.textBoxCHOlder = new System.Windows.Forms.TextBox();
            this.checkBoxCHMaximumEntries = new System.Windows.Forms.CheckBox();
            this.checkBoxCHOlderThan = new System.Windows.Forms.CheckBox();
            this.comboBoxToolbarPosition = new System.Windows.Forms.ComboBox();
            this.labelToolbarPosition = new System.Windows.Forms.Label();
            this.groupBoxCommon.SuspendLayout();
            this.groupBoxConnectionHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cbThumbnailSize
            // 
            this.m_cbThumbnailSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbThumbnailSize.DropDownWidth = 121;
            this.m_cbThumbnailSize.FormattingEnabled = true;
            this.m_cbThumbnailSize.Location = new System.Drawing.Point(309, 229);
            this.m_cbThumbnailSize.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_cbThumbnailSize.Name = "m_cbThumbnailSize";
            this.m_cbThumbnailSize.Size = new System.Drawing.Size(165, 21);
            this.m_cbThumbnailSize.TabIndex = 14;
            // 
            // m_cbSessionRefreshInterval
            // 
            this.m_cbSessionRefreshInterval.DisplayMember = "DisplayText";
            this.m_cbSessionRefreshInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSessionRefreshInterval.FormattingEnabled = true;
            this.m_cbSessionRefreshInterval.Location = new System.Drawing.Point(309, 181);
            this.m_cbSessionRefreshInterval.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_cbSessionRefreshInterval.Name = "m_cbSessionRefreshInterval";
            this.m_cbSessionRefreshInterval.Size = new System.Drawing.Size(165, 21);
            this.m_cbSessionRefreshInterval.TabIndex = 10;
            // 
            // m_cbThumbnailRefreshInterval
            // 
            this.m_cbThumbnailRefreshInterval.DisplayMember = "DisplayText";
            this.m_cbThumbnailRefreshInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbThumbnailRefreshInterval.FormattingEnabled = true;
            this.m_cbThumbnailRefreshInterval.Location = new System.Drawing.Point(309, 205);
            this.m_cbThumbnailRefreshInterval.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_cbThumbnailRefreshInterval.Name = "m_cbThumbnailRefreshInterval";
            this.m_cbThumbnailRefreshInterval.Size = new System.Drawing.Size(165, 21);
            this.m_cbThumbnailRefreshInterval.TabIndex = 12;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 284);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(560, 8);
            this.panel3.TabIndex = 1;
            // 
            // groupBoxCommon
            // 
            this.groupBoxCommon.Controls.Add(this.labelToolbarPosition);
            this.groupBoxCommon.Controls.Add(this.comboBoxToolbarPosition);
            this.groupBoxCommon.Controls.Add(this.checkBoxHideConnectAll);
            this.groupBoxCommon.Controls.Add(this.checkBoxColoredTabs);
            this.groupBoxCommon.Controls.Add(this.checkBoxSingleClickSelectsConnection);
            this.groupBoxCommon.Controls.Add(this.labelThumbnailSize);
            this.groupBoxCommon.Controls.Add(this.labelRefreshThumbnails);
            this.groupBoxCommon.Controls.Add(this.m_cbThumbnailSize);
            this.groupBoxCommon.Controls.Add(this.m_cbThumbnailRefreshInterval);
            this.groupBoxCommon.Controls.Add(this.m_cbSessionRefreshInterval);
            this.groupBoxCommon.Controls.Add(this.labelRefreshSessionInformation);
            this.groupBoxCommon.Controls.Add(this.checkBoxShowSysTrayIcon);
            this.groupBoxCommon.Controls.Add(this.textBoxConnLimit);
            this.groupBoxCommon.Controls.Add(this.labelConnLimit);
            this.groupBoxCommon.Controls.Add(this.checkBoxImproveConnect);
            this.groupBoxCommon.Controls.Add(this.checkBoxShowProtocolOnTab);
            this.groupBoxCommon.Controls.Add(this.checkBoxShowLogonOnTab);
            this.groupBoxCommon.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxCommon.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCommon.Name = "groupBoxCommon";
            this.groupBoxCommon.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.groupBoxCommon.Size = new System.Drawing.Size(560, 284);
            this.groupBoxCommon.TabIndex = 1;
            this.groupBoxCommon.TabStop = false;
            this.groupBoxCommon.Text = "Common";
            // 
            // checkBoxHideConnectAll
            // 
            this.checkBoxHideConnectAll.AutoSize = true;
            this.checkBoxHideConnectAll.Location = new System.Drawing.Point(309, 24);
            this.checkBoxHideConnectAll.Name = "checkBoxHideConnectAll";
            this.checkBoxHideConnectAll.Size = new System.Drawing.Size(134, 17);
            this.checkBoxHideConnectAll.TabIndex = 1;
            this.checkBoxHideConnectAll.Text = "Hide Connect All menu";
            this.checkBoxHideConnectAll.UseVisualStyleBackColor = true;
            this.checkBoxHideConnectAll.Visible = false;
            // 
            // checkBoxColoredTabs
            // 
            this.checkBoxColoredTabs.AutoSize = true;
            this.checkBoxColoredTabs.Location = new System.Drawing.Point(9, 136);
            this.checkBoxColoredTabs.Name = "checkBoxColoredTabs";
            this.checkBoxColoredTabs.Size = new System.Drawing.Size(114, 17);
            this.checkBoxColoredTabs.TabIndex = 6;
            this.checkBoxColoredTabs.Text = "Show colored tabs";
            this.checkBoxColoredTabs.UseVisualStyleBackColor = true;
            // 
            // checkBoxSingleClickSelectsConnection
            // 
            this.checkBoxSingleClickSelectsConnection.AutoSize = true;
            this.checkBoxSingleClickSelectsConnection.Location = new System.Drawing.Point(9, 113);
            this.checkBoxSingleClickSelectsConnection.Name = "checkBoxSingleClickSelectsConnection";
            this.checkBoxSingleClickSelectsConnection.Size = new System.Drawing.Size(172, 17);
            this.checkBoxSingleClickSelectsConnection.TabIndex = 5;
            this.checkBoxSingleClickSelectsConnection.Text = "Single click selects connection";
            this.checkBoxSingleClickSelectsConnection.UseVisualStyleBackColor = true;
            // 
            // labelThumbnailSize
            // 
            this.labelThumbnailSize.AutoSize = true;
            this.labelThumbnailSize.Location = new System.Drawing.Point(6, 232);
            this.labelThumbnailSize.Name = "labelThumbnailSize";
            this.labelThumbnailSize.Size = new System.Drawing.Size(77, 13);
            this.labelThumbnailSize.TabIndex = 13;
            this.labelThumbnailSize.Text = "Thumbnail size";
            // 
            // labelRefreshThumbnails
            // 
            this.labelRefreshThumbnails.AutoSize = true;
            this.labelRefreshThumbnails.Location = new System.Drawing.Point(6, 208);
            this.labelRefreshThumbnails.Name = "labelRefreshThumbnails";
            this.labelRefreshThumbnails.Size = new System.Drawing.Size(175, 13);
            this.labelRefreshThumbnails.TabIndex = 11;
            this.labelRefreshThumbnails.Text = "Polling interval to refresh thumbnails";
            // 
            // labelRefreshSessionInformation
            // 
            this.labelRefreshSessionInformation.AutoSize = true;
            this.labelRefreshSessionInformation.Location = new System.Drawing.Point(6, 184);
            this.labelRefreshSessionInformation.Name = "labelRefreshSessionInformation";
            this.labelRefreshSessionInformation.Size = new System.Drawing.Size(214, 13);
            this.labelRefreshSessionInformation.TabIndex = 9;
            this.labelRefreshSessionInformation.Text = "Polling interval to refresh session information";
            // 
            // checkBoxShowSysTrayIcon
            // 
            this.checkBoxShowSysTrayIcon.AutoSize = true;
            this.checkBoxShowSysTrayIcon.Location = new System.Drawing.Point(9, 68);
            this.checkBoxShowSysTrayIcon.Name = "checkBoxShowSysTrayIcon";
            this.checkBoxShowSysTrayIcon.Size = new System.Drawing.Size(272, 17);
            this.checkBoxShowSysTrayIcon.TabIndex = 3;
            this.checkBoxShowSysTrayIcon.Text = "Show system tray icon when application is minimized";
            this.checkBoxShowSysTrayIcon.UseVisualStyleBackColor = true;
            // 
            // textBoxConnLimit
            // 
            this.textBoxConnLimit.Location = new System.Drawing.Point(309, 158);
            this.textBoxConnLimit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.textBoxConnLimit.MaxLength = 3;
            this.textBoxConnLimit.Name = "textBoxConnLimit";
            this.textBoxConnLimit.Size = new System.Drawing.Size(53, 20);
            this.textBoxConnLimit.TabIndex = 8;
            this.textBoxConnLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxConnLimit_KeyPress);
            // 
            // labelConnLimit
            // 
            this.labelConnLimit.AutoSize = true;
            this.labelConnLimit.Location = new System.Drawing.Point(6, 161);
            this.labelConnLimit.Name = "labelConnLimit";
            this.labelConnLimit.Size = new System.Drawing.Size(204, 13);
            this.labelConnLimit.TabIndex = 7;
            this.labelConnLimit.Text = "Maximum number of opened connections:";
            // 
            // checkBoxImproveConnect
            // 
            this.checkBoxImproveConnect.AutoSize = true;
            this.checkBoxImproveConnect.Location = new System.Drawing.Point(9, 90);
            this.checkBoxImproveConnect.Name = "checkBoxImproveConnect";
            this.checkBoxImproveConnect.Size = new System.Drawing.Size(388, 17);
            this.checkBoxImproveConnect.TabIndex = 4;
            this.checkBoxImproveConnect.Text = "Improve speed of establishing connections (thumbnail overview will not work)";
            this.checkBoxImproveConnect.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowProtocolOnTab
            // 
            this.checkBoxShowProtocolOnTab.AutoSize = true;
            this.checkBoxShowProtocolOnTab.Location = new System.Drawing.Point(9, 45);
            this.checkBoxShowProtocolOnTab.Name = "checkBoxShowProtocolOnTab";
            this.checkBoxShowProtocolOnTab.Size = new System.Drawing.Size(132, 17);
            this.checkBoxShowProtocolOnTab.TabIndex = 2;
            this.checkBoxShowProtocolOnTab.Text = "Show protocol on tabs";
            this.checkBoxShowProtocolOnTab.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowLogonOnTab
            // 
            this.checkBoxShowLogonOnTab.AutoSize = true;
            this.checkBoxShowLogonOnTab.Location = new System.Drawing.Point(9, 24);
            this.checkBoxShowLogonOnTab.Name = "checkBoxShowLogonOnTab";
            this.checkBoxShowLogonOnTab.Size = new System.Drawing.Size(174, 17);
            this.checkBoxShowLogonOnTab.TabIndex = 0;
            this.checkBoxShowLogonOnTab.Text = "Show logon information on tabs";
            this.checkBoxShowLogonOnTab.UseVisualStyleBackColor = true;
            // 
            // groupBoxConnectionHistory
            // 
            this.groupBoxConnectionHistory.Controls.Add(this.checkBoxLogUserInformation);
            this.groupBoxConnectionHistory.Controls.Add(this.labelCHDays);
            this.groupBoxConnectionHistory.Controls.Add(this.textBoxCHMaxNum);
            this.groupBoxConnectionHistory.Controls.Add(this.textBoxCHOlder);
            this.groupBoxConnectionHistory.Controls.Add(this.checkBoxCHMaximumEntries);
            this.groupBoxConnectionHistory.Controls.Add(this.checkBoxCHOlderThan);
            this.groupBoxConnectionHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxConnectionHistory.Location = new System.Drawing.Point(0, 292);
            this.groupBoxConnectionHistory.Name = "groupBoxConnectionHistory";
            this.groupBoxConnectionHistory.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.groupBoxConnectionHistory.Size = new System.Drawing.Size(560, 92);
            this.groupBoxConnectionHistory.TabIndex = 2;
            this.groupBoxConnectionHistory.TabStop = false;
            this.groupBoxConnectionHistory.Text = "Connection history";
            // 
            // checkBoxLogUserInformation
            // 
            this.checkBoxLogUserInformation.AutoSize = true;
            this.checkBoxLogUserInformation.Location = new System.Drawing.Point(9, 19);
            this.checkBoxLogUserInformation.Name = "checkBoxLogUserInformation";
            this.checkBoxLogUserInformation.Size = new System.Drawing.Size(232, 17);
            this.checkBoxLogUserInformation.TabIndex = 0;
            this.checkBoxLogUserInformation.Text = "Log user relevant data in connection history";
            this.checkBoxLogUserInformation.UseVisualStyleBackColor = true;
            // 
            // labelCHDays
            // 
            this.labelCHDays.AutoSize = true;
            this.labelCHDays.Location = new System.Drawing.Point(353, 41);
            this.labelCHDays.Name = "labelCHDays";
            this.labelCHDays.Size = new System.Drawing.Size(29, 13);
            this.labelCHDays.TabIndex = 3;
            this.labelCHDays.Text = "days";
            // 
            // textBoxCHMaxNum
            // 
            this.textBoxCHMaxNum.Enabled = false;
            this.textBoxCHMaxNum.Location = new System.Drawing.Point(267, 61);
            this.textBoxCHMaxNum.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.textBoxCHMaxNum.MaxLength = 3;
            this.textBoxCHMaxNum.Name = "textBoxCHMaxNum";
            this.textBoxCHMaxNum.Size = new System.Drawing.Size(80, 20);
            this.textBoxCHMaxNum.TabIndex = 5;
            this.textBoxCHMaxNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCH_KeyPress);
            // 
            // textBoxCHOlder
            // 
            this.textBoxCHOlder.Enabled = false;
            this.textBoxCHOlder.Location = new System.Drawing.Point(267, 38);
            this.textBoxCHOlder.MaxLength = 3;
            this.textBoxCHOlder.Name = "textBoxCHOlder";
            this.textBoxCHOlder.Size = new System.Drawing.Size(80, 20);
            this.textBoxCHOlder.TabIndex = 2;
            this.textBoxCHOlder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCH_KeyPress);
            // 
            // checkBoxCHMaximumEntries
            // 
            this.checkBoxCHMaximumEntries.Location = new System.Drawing.Point(9, 61);
            this.checkBoxCHMaximumEntries.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.checkBoxCHMaximumEntries.Name = "checkBoxCHMaximumEntries";
            this.checkBoxCHMaximumEntries.Size = new System.Drawing.Size(252, 17);
            this.checkBoxCHMaximumEntries.TabIndex = 4;
            this.checkBoxCHMaximumEntries.Text = "Maximum number of entries:";
            this.checkBoxCHMaximumEntries.UseVisualStyleBackColor = true;
            this.checkBoxCHMaximumEntries.CheckedChanged += new System.EventHandler(this.checkBoxCHMaximumEntries_CheckedChanged);
            // 
            // checkBoxCHOlderThan
            // 
            this.checkBoxCHOlderThan.Location = new System.Drawing.Point(9, 40);
            this.checkBoxCHOlderThan.Name = "checkBoxCHOlderThan";
            this.checkBoxCHOlderThan.Size = new System.Drawing.Size(252, 17);
            this.checkBoxCHOlderThan.TabIndex = 1;
            this.checkBoxCHOlderThan.Text = "Delete Connection history entries older than ";
            this.checkBoxCHOlderThan.UseVisualStyleBackColor = true;
            this.checkBoxCHOlderThan.CheckedChanged += new System.EventHandler(this.checkBoxCHOlderThan_CheckedChanged);
            // 
            // comboBoxToolbarPosition
            // 
            this.comboBoxToolbarPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToolbarPosition.DropDownWidth = 121;
            this.comboBoxToolbarPosition.FormattingEnabled = true;
            this.comboBoxToolbarPosition.Location = new System.Drawing.Point(309, 253);
            this.comboBoxToolbarPosition.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.comboBoxToolbarPosition.Name = "comboBoxToolbarPosition";
            this.comboBoxToolbarPosition.Size = new System.Drawing.Size(165, 21);
            this.comboBoxToolbarPosition.TabIndex = 16;
            // 
            // labelToolbarPosition
            // 
            this.labelToolbarPosition.AutoSize = true;
            this.labelToolbarPosition.Location = new System.Drawing.Point(6, 256);
            this.labelToolbarPosition.Name = "labelToolbarPosition";
            this.labelToolbarPosition.Size = new System.Drawing.Size(82, 13);
            this.labelToolbarPosition.TabIndex = 15;
            this.labelToolbarPosition.Text = "Toolbar position";
            // 
            // jalraLiaSettingsPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBoxConnectionHistory);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.groupBoxCommon);
            this.Name = "jalraLiaSettingsPage";
            this.Size = new System.Drawing.Size(560, 649);
            this.groupBoxCommon.ResumeLayout(false);
            this.groupBoxCommon.PerformLayout();
            this.groupBoxConnectionHistory.ResumeLayout(false);
            this.groupBoxConnectionHistory.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
