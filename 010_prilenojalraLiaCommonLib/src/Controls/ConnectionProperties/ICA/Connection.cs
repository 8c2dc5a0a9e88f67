using System;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.ICA
{
    /// <summary>
    /// Class for the ICA connection parameters (Connection tab): port, encryption and session
    /// reliability.
    /// </summary>
    public partial class Connection : UserControl
    {
        /// <summary>
        /// The getter writes the current control values into this instance before returning it, and
        /// the setter replaces it.
        /// </summary>
        private ConnectionICAParams m_Params;

        /// <summary>
        /// Last port text that passed the range check, used to undo rejected input.
        /// </summary>
        private string m_previousPort;

        /// <summary>
        /// Constructor
        /// </summary>
        public Connection()
        {
            InitializeComponent();
            LoadResources();
            m_Params = new ConnectionICAParams();
            RegisterFocusLostHandlers(Controls);
        }

        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                RegisterFocusLostHandlers(control.Controls);
                control.LostFocus += ValueChanged;
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            // Reading Params copies every control value into m_Params.
            var p = Params;
        }

        /// <summary>
        /// Loading resource
        /// </summary>
        private void LoadResources()
        {
            lblGeneral.Text = Properties.Resources.ConnectionICAProperties_GroupBoxConnection_Text;
            lblPort.Text = Properties.Resources.ConnectionICAProperties_LabelICAPort_Text;
            lblEncryption.Text = Properties.Resources.ConnectionICAProperties_LabelEncryption_Text;
            cbSessionReliability.Text = Properties.Resources.ConnectionICAProperties_CheckBoxSessionReliability_Text;

            // The item order must match the ICAEncryption values, as the index is cast to the enum.
            cbEncryption.Items.Clear();
            cbEncryption.Items.Add(Properties.Resources.ConnectionICAProperties_Encryption_Basic_Text);
            cbEncryption.Items.Add(Properties.Resources.ConnectionICAProperties_Encryption_128BitLogon_Text);
            cbEncryption.Items.Add(Properties.Resources.ConnectionICAProperties_Encryption_40Bit_Text);
            cbEncryption.Items.Add(Properties.Resources.ConnectionICAProperties_Encryption_56Bit_Text);
            cbEncryption.Items.Add(Properties.Resources.ConnectionICAProperties_Encryption_128Bit_Text);
        }

        /// <summary>
        /// When true, the port can no longer be edited (used for CSV import)
        /// </summary>
        public bool CsvMode
        {
            set { txtPort.Enabled = !value; }
        }

        /// <summary>
        /// Property for ICA params
        /// </summary>
        public ConnectionICAParams Params
        {
            get
            {
                m_Params.Port = txtPort.Text;
                // With no selection the encryption keeps its value.
                if (cbEncryption.SelectedIndex > -1)
                {
                    m_Params.Encryption = (ICAEncryption)cbEncryption.SelectedIndex;
                }
                m_Params.SessionReliability = cbSessionReliability.Checked;
                return m_Params;
            }
            set
            {
                m_Params = value;
                // Setting Text runs the range check against the older fallback; the next line then
                // makes the loaded port the fallback.
                txtPort.Text = value.Port;
                m_previousPort = value.Port;
                cbEncryption.SelectedIndex = (int)value.Encryption;
                cbSessionReliability.Checked = value.SessionReliability;
            }
        }

        /// <summary>
        /// Reverts any text that is not a port in 1..65535 to the last accepted text. An empty box
        /// is allowed while typing.
        /// </summary>
        private void txtPort_TextChanged(object sender, EventArgs e)
        {
            if (txtPort.Text == null || txtPort.Text == string.Empty)
            {
                return;
            }
            int port = 0;
            try
            {
                port = Convert.ToInt32(txtPort.Text);
            }
            catch (Exception)
            {
                txtPort.Text = m_previousPort;
                return;
            }
            if (port > 65535 || port < 1)
            {
                txtPort.Text = m_previousPort;
                return;
            }
            m_previousPort = txtPort.Text;
        }

        private void txtPort_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.SuppressKeyPress = true;
            }
        }
    }
}
