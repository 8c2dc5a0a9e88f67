/*
 * Presents the wake-on-LAN method and port settings and a screwdriver support flag as a
 * preferences tab. LoadPreferences reads the stored values into both the fields and the controls.
 * HasChanged and SavePreferences compare the controls against those fields, and SavePreferences
 * writes only the values that differ, in global scope. LoadPreferences should run first, because
 * until then the fields are 0 and false. The port box is limited to digits while typing, and text
 * outside 1–65535 is reverted as it changes.
 */
using System;
using System.Windows.Forms;
using prileno.vCCAPI.Preferences;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.jalraLiaControls.Properties;

namespace prileno.jalraLiaControls.SettingsTabs
{
    public partial class NetworkSettings : UserControl, IPreferencesTabPage, IPreferencesTabPageHelpTopic
    {
        /// <summary>
        /// Last port text the box accepted; TextChanged puts it back when new text is rejected. It
        /// starts at "7", the same default LoadPreferences and SavePreferences use.
        /// </summary>
        private string m_previousRDPPort = "7";
        private bool m_EnableScrewDriver;
        private int m_WOLPort;
        private int m_WOLMethod;

        public NetworkSettings()
        {
            InitializeComponent();

            LoadResources();

            textBoxWakeOnLANPort.KeyPress += textBoxWakeOnLANPort_KeyPress;
            textBoxWakeOnLANPort.TextChanged += textBoxWakeOnLANPort_TextChanged;
        }

        private void textBoxWakeOnLANPort_TextChanged(object sender, EventArgs e)
        {
            // Empty text is left alone so the user can clear the box and retype; SavePreferences
            // and HasChanged turn an empty box into "7" before parsing it.
            if (textBoxWakeOnLANPort.Text == null || textBoxWakeOnLANPort.Text == string.Empty)
            {
                return;
            }

            // Do not allow ports other than in the range 1 - 65535.
            int newPort = 0;
            try
            {
                newPort = Convert.ToInt32(textBoxWakeOnLANPort.Text);
            }
             catch(Exception)
            {
                // Text that does not parse, including a number beyond Int32 range, reverts here.
                // Setting Text raises TextChanged again, which then accepts the restored value.
                textBoxWakeOnLANPort.Text = m_previousRDPPort;
                return;
            }

            // For example, "70000" fits MaxLength 5 and parses, but it is above 65535, so the box
            // goes back to the previous text.
            if (newPort > 65535 || newPort < 1)
            {
                textBoxWakeOnLANPort.Text = m_previousRDPPort;
                return;
            }

            m_previousRDPPort = textBoxWakeOnLANPort.Text;
        }

        private void LoadResources()
        {
            labelXNetworkSettings.Text = Resources.NetworkSettings_Network;
            labelXPluginDlls.Text = Resources.NetworkSettings_PlugInDlls;
            labelWOLMethod.Text = Resources.NetworkSettings_WakeOnLANMethod;
            labelWakeOnLANPort.Text = Resources.NetworkSettings_WakeOnLANPort;
            // Clearing first keeps exactly two items, so index 0 is standard and index 1 is
            // subnet, matching the stored method value.
            comboBoxWOLMethod.Items.Clear();
            comboBoxWOLMethod.Items.Add(Resources.NetworkSettings_WakeOnLAN_Standard);
            comboBoxWOLMethod.Items.Add(Resources.NetworkSettings_WakeOnLAN_Subnet);
            checkBoxScrewdriverSupport.Text = Resources.NetworkSettings_ScrewdriverSupport;      
        }
        #region IPreferencesTabPage Member

        public string Title
        {
            get
            {
                // no termination / dots when used as an title
                return Resources.NetworkSettings_Title;
            }
        }

        public bool SavePreferences()
        {
            if (String.IsNullOrEmpty(textBoxWakeOnLANPort.Text))
                textBoxWakeOnLANPort.Text = "7";

            // Each comparison is against the value LoadPreferences read, so unchanged settings are
            // not rewritten; every value is stored as text.
            if (m_WOLPort != Convert.ToInt32(textBoxWakeOnLANPort.Text)) ConfigDb.SaveConfigurationValue(PreferencesTypes.jalraLia_WOL_Port, textBoxWakeOnLANPort.Text, PreferencesPageTypes.Global);
            if (m_EnableScrewDriver != checkBoxScrewdriverSupport.Checked) ConfigDb.SaveConfigurationValue(PreferencesTypes.jalraLia_EnableScrewdriverSupport, checkBoxScrewdriverSupport.Checked.ToString(), PreferencesPageTypes.Global);
            if (m_WOLMethod != comboBoxWOLMethod.SelectedIndex) ConfigDb.SaveConfigurationValue(PreferencesTypes.jalraLia_WOL_Method, comboBoxWOLMethod.SelectedIndex.ToString(), PreferencesPageTypes.Global);

            return true;
        }

        public bool LoadPreferences()
        {
            m_EnableScrewDriver = GetPreferences.GetValueAsBoolean(PreferencesTypes.jalraLia_EnableScrewdriverSupport);
            checkBoxScrewdriverSupport.Checked = m_EnableScrewDriver;
            m_WOLPort = GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_WOL_Port, 7);
            textBoxWakeOnLANPort.Text = m_WOLPort.ToString();
            m_WOLMethod = GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_WOL_Method, 0);
            comboBoxWOLMethod.SelectedIndex = m_WOLMethod;

            return true;
        }
        public bool HasChanged()
        {
            // HasChanged writes "7" into an empty box as a side effect, so the parse below never
            // sees empty text.
            if (String.IsNullOrEmpty(textBoxWakeOnLANPort.Text))
                textBoxWakeOnLANPort.Text = "7";

            return (
                m_EnableScrewDriver != checkBoxScrewdriverSupport.Checked ||
                m_WOLPort != Convert.ToInt32(textBoxWakeOnLANPort.Text) ||
                m_WOLMethod != comboBoxWOLMethod.SelectedIndex
            );
        }

        #endregion

        #region IPreferencesTabPageHelpTopic Member

        public int HelpTopicId
        {
            get { return (int)vCCCommonLib.Helper.HelpTopics.JALRALIA_PREFERENCES_ENV_NETWORK; }
        }

        #endregion

        private void textBoxWakeOnLANPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and control characters such as backspace pass; every other key is swallowed.
            if (!Char.IsNumber(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }
    }
}
