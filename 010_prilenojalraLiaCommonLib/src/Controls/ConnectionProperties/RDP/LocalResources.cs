/*
 * Edits the local-resource settings of an RDP connection: the keyboard key-combination mode,
 * remote audio playback and recording, and which local devices are redirected. The constructor
 * fills the captions and combo box items from localized resources, then creates a default
 * parameter object. Params moves data both ways: the getter copies the current control state into
 * the held object and returns it, and the setter stores an object and loads its values into the
 * controls. Combo box positions map straight to enum values, so the order of the items is the
 * mapping.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Properties;

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.RDP
{
    public partial class LocalResources : UserControl
    {
        #region Private members

        /// <summary>
        /// Holds the same instance the setter received, so each getter call writes the control
        /// state into the caller's object.
        /// </summary>
        private ConnectionRDPParams m_Params;

        #endregion

        #region Constructor
        public LocalResources()
        {
            InitializeComponent();
            // Has to run after InitializeComponent, which creates the controls it fills, and
            // before any Params assignment, because the setter selects by index and needs the
            // items to exist.
            LoadResources();

            m_Params = new ConnectionRDPParams();
            RegisterFocusLostHandlers(Controls);
        }
        #endregion

        /// <summary>
        /// Recurses before subscribing, so children nested inside tableLayoutPanel1 get the handler
        /// as well as the panel itself; controls added later are not covered.
        /// </summary>
        void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                RegisterFocusLostHandlers(control.Controls);
                control.LostFocus += ValueChanged;

            }
        }

        void ValueChanged(object sender, System.EventArgs e)
        {
            // Reading Params copies the control values into m_Params, which is the only effect
            // here because the returned value is discarded.
            var currentParams = Params;
        }

        #region Private methods

        private void LoadResources()
        {
            lblRedirect.Text = Properties.Resources.ConnectionProperties_LabelRedirectTheFollowing_Text;

            lblKeyboard.Text = Properties.Resources.ConnectionRDPProperties_GroupBoxKeyboard_Text;
            lblKeyboardCombinations.Text = Properties.Resources.ConnectionRDPProperties_LabelKeyboard_Text;
            // Clearing first stops the items from doubling if this runs again; the three Adds give
            // indices 0, 1 and 2, which are cast directly to RDPKeyboardMode.
            cbKeyboardCombinations.Items.Clear();
            cbKeyboardCombinations.Items.Add(Properties.Resources.ConnectionRDPProperties_Keyboard_ApplyLocally_Text);
            cbKeyboardCombinations.Items.Add(Properties.Resources.ConnectionRDPProperties_Keyboard_ApplyRemote_Text);
            cbKeyboardCombinations.Items.Add(
                Properties.Resources.ConnectionRDPProperties_Keyboard_OnlyInFullScreen_Text);

            lblRemoteAudioSettings.Text = Properties.Resources.ConnectionProperties_LabelAudioSettings_Text;
            cbRemoteAudioPlayback.Items.Clear();
            cbRemoteAudioPlayback.Items.Add(Properties.Resources.ConnectionRDPProperties_RemoteAudio_Redirect_Text);
            cbRemoteAudioPlayback.Items.Add(
                Properties.Resources.ConnectionRDPProperties_RemoteAudio_PlayOnServer_Text);
            cbRemoteAudioPlayback.Items.Add(Properties.Resources.ConnectionRDPProperties_RemoteAudio_None_Text);

            lblRemoteAudioPlayback.Text = Properties.Resources.ConnectionProperties_LabelAudioPlayback_Text;
            lblRemoteAudioRecording.Text = Properties.Resources.ConnectionProperties_LabelAudioRecording_Text;

            cbRemoteAudioRecording.Items.Clear();
            cbRemoteAudioRecording.Items.Add(
                Properties.Resources.ConnectionRDPProperties_AudioRecording_RecordFromThisComputer);
            cbRemoteAudioRecording.Items.Add(
                Properties.Resources.ConnectionRDPProperties_AudioRecording_DoNotRecord);

            cbPrinter.Text = Properties.Resources.ConnectionRDPProperties_CheckBoxPrinter_Text;
            cbClipboard.Text = Properties.Resources.ConnectionRDPProperties_CheckBoxClipboard_Text;
            cbDiskDrives.Text = Properties.Resources.ConnectionRDPProperties_CheckBoxLocalDrives_Text;
            cbPnpDevices.Text = Properties.Resources.ConnectionRDPProperties_CheckBoxPlugAndPlay_Text;
            cbSerialPorts.Text = Properties.Resources.ConnectionRDPProperties_CheckBoxSerial_Text;
            cbSmartCards.Text = Properties.Resources.ConnectionRDPProperties_CheckBoxSmartCard_Text;
        }

        #endregion
        #region Public methods
        public ConnectionRDPParams Params
        {
            get
            {
                // With no item selected, SelectedIndex is -1, and the cast stores -1 as the enum
                // value.
                m_Params.KeyboardMode = (RDPKeyboardMode)cbKeyboardCombinations.SelectedIndex;
                m_Params.RemoteAudioPlayback = (RDPRemoteAudioPlayback)cbRemoteAudioPlayback.SelectedIndex;
                m_Params.RemoteAudioRecording = (RDPRemoteAudioRecording)cbRemoteAudioRecording.SelectedIndex;
                m_Params.Printer = cbPrinter.Checked;
                m_Params.ClipBoard = cbClipboard.Checked;
                m_Params.LocalDrives = cbDiskDrives.Checked;
                m_Params.PlugAndPlayDevices = cbPnpDevices.Checked;
                m_Params.Serial = cbSerialPorts.Checked;
                m_Params.SmartCard = cbSmartCards.Checked;
                return m_Params;
            }
            set
            {
                // value must be non-null, since its members are read on the next lines.
                m_Params = value;
                // Each enum value must fall within its list's item count: 0 to 2 for keyboard and
                // playback, and 0 to 1 for recording, which has only two items. An index outside
                // that range makes the ComboBox throw ArgumentOutOfRangeException.
                cbKeyboardCombinations.SelectedIndex = (int)value.KeyboardMode;
                cbRemoteAudioPlayback.SelectedIndex = (int)value.RemoteAudioPlayback;
                cbRemoteAudioRecording.SelectedIndex = (int)value.RemoteAudioRecording;
                cbPrinter.Checked = m_Params.Printer;
                cbClipboard.Checked = m_Params.ClipBoard;
                cbDiskDrives.Checked = m_Params.LocalDrives;
                cbPnpDevices.Checked = m_Params.PlugAndPlayDevices;
                cbSerialPorts.Checked = m_Params.Serial;
                cbSmartCards.Checked = m_Params.SmartCard;
            }
        }
        #endregion
    }
}
