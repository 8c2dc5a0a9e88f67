/*
 * A user control that edits ICA local-resource settings: four redirection check boxes and a
 * remote-audio drop-down. The Params setter copies a ConnectionICAParams object into the controls.
 * The getter writes the controls' state back into that same stored object and returns it. Each
 * nested control's LostFocus reads Params, so the stored object is synchronised whenever focus
 * leaves a control.
 */
using System;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Properties;

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.ICA
{
    public partial class LocalResources : UserControl
    {
        /// <summary>
        /// Starts as a fresh object so the getter works before any setter call.
        /// </summary>
        private ConnectionICAParams m_Params;
        
        public LocalResources()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the controls whose texts and items
            // this fills.
            LoadResources();
            m_Params = new ConnectionICAParams();
            RegisterFocusLostHandlers(Controls);
        }
        
        /// <summary>
        /// Funkcja rejestrujaca obsługę zdarzeń wyjścia z kontrolki
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            // Recursion matters because the top-level collection holds only the table panel; the
            // check boxes and combo box sit inside it.
            foreach (Control ctrl in controls)
            {
                RegisterFocusLostHandlers(ctrl.Controls);
                ctrl.LostFocus += new EventHandler(ValueChanged);
            }
        }
        
        private void ValueChanged(object sender, EventArgs e)
        {
            // Read only for its side effect: the Params getter copies the control values into
            // m_Params.
            var p = Params;
        }

        /// <summary>
        /// Inicjowanie tekstów z resources
        /// </summary>
        private void LoadResources()
        {
            lblRemoteAudioSettings.Text = Properties.Resources.ConnectionProperties_LabelAudioSettings_Text;
            lblRedirect.Text = Properties.Resources.ConnectionProperties_LabelRedirectTheFollowing_Text;
            lblRemoteAudioPlayback.Text = Properties.Resources.ConnectionProperties_LabelAudioPlayback_Text;
            
            chkPrinter.Text = Properties.Resources.ConnectionICAProperties_CheckBoxPrinter_Text;
            chkDiskDrives.Text = Properties.Resources.ConnectionICAProperties_CheckBoxLocalDrives_Text;
            chkSerialPorts.Text = Properties.Resources.ConnectionICAProperties_CheckBoxCOMPort_Text;
            chkParallelPorts.Text = Properties.Resources.ConnectionICAProperties_CheckBoxLPTPort_Text;

            // Item order must match the numeric order of ICARemoteAudio, since Params casts
            // between enum values and SelectedIndex.
            cbRemoteAudioPlayback.Items.Clear();
            cbRemoteAudioPlayback.Items.Add(Resources.ConnectionICAProperties_RemoteAudio_None_Text);
            cbRemoteAudioPlayback.Items.Add(Resources.ConnectionICAProperties_RemoteAudio_Low_Text);
            cbRemoteAudioPlayback.Items.Add(Resources.ConnectionICAProperties_RemoteAudio_Medium_Text);
            cbRemoteAudioPlayback.Items.Add(Resources.ConnectionICAProperties_RemoteAudio_High_Text);
        }

        public ConnectionICAParams Params
        {
            set
            {
                // Keeps the caller's reference, so later getter calls update that same object.
                m_Params = value;

                chkDiskDrives.Checked = value.LocalDrives;
                chkPrinter.Checked = value.Printer;
                chkParallelPorts.Checked = value.LPTPort;
                chkSerialPorts.Checked = value.COMPort;

                // An enum value outside 0 to 3 makes SelectedIndex throw
                // ArgumentOutOfRangeException.
                cbRemoteAudioPlayback.SelectedIndex = (int) value.RemoteAudio;
            }
            get
            {
                m_Params.LocalDrives = chkDiskDrives.Checked;
                m_Params.Printer = chkPrinter.Checked;
                m_Params.LPTPort = chkParallelPorts.Checked;
                m_Params.COMPort = chkSerialPorts.Checked;

                // With nothing selected, SelectedIndex is -1, so this stores (ICARemoteAudio)(-1).
                m_Params.RemoteAudio = (ICARemoteAudio)cbRemoteAudioPlayback.SelectedIndex;
                
                return m_Params;
            }
        }    
    }
}
