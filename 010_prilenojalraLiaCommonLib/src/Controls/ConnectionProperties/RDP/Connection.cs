using System;
using System.Windows.Forms;
using prileno.vCCCommonLib.Helper;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.RDP
{
    /// <summary>
    /// Class for the RDP connection parameters (Connection tab): port, console session, connection
    /// bar, reconnect and the server authentication level.
    /// </summary>
    public partial class Connection : UserControl
    {
        /// <summary>
        /// Both getters write the current control values into these instances before returning
        /// them, and the setters replace them.
        /// </summary>
        private ConnectionRDPParams m_RdpParams;
        private ConnectionRDPAdvancedParams m_RdpAdvancedParams;
        private TreeNodeHelper m_TreeNodeHelper;

        /// <summary>
        /// Last port text that passed the range check, used to undo rejected input.
        /// </summary>
        private string m_previousPort;

        /// <summary>
        /// Constructor
        /// </summary>
        public Connection(TreeNodeHelper treeNodeHelper)
        {
            m_TreeNodeHelper = treeNodeHelper;

            InitializeComponent();
            LoadResources();
            m_RdpParams = new ConnectionRDPParams();
            m_RdpAdvancedParams = new ConnectionRDPAdvancedParams();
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
            // Reading both properties copies every control value into the held parameters.
            var p = RdpParams;
            var a = RdpAdvancedParams;
        }

        /// <summary>
        /// Loading resource
        /// </summary>
        private void LoadResources()
        {
            lblGeneral.Text = Properties.Resources.ConnectionProperties_LabelGeneral_Text;
            lblPort.Text = Properties.Resources.ConnectionProperties_LabelPort_Text;
            cbConsole.Text = Properties.Resources.ConnectionRDPProperties_CheckBoxConsole_Text;
            cbConnectionBar.Text = Properties.Resources.ConnectionRDPProperties_ConnectionBar_Text;
            cbReconnect.Text = Properties.Resources.ConnectionRDPProperties_CheckBoxReconnectIfDropped_Text;

            lblSecurity.Text = Properties.Resources.ConnectionRDPAdvancedProperties_GroupBoxSecurity_Text;
            lblAuthentication.Text = Properties.Resources.ConnectionRDPAdvancedProperties_LabelAuthentication_Text;
            // The order of these items fixes the indexes used in both switches in RdpAdvancedParams.
            cbAuthentication.Items.Clear();
            cbAuthentication.Items.Add(Properties.Resources.ConnectionRDPAdvancedProperties_Authentication_NoAuth_Text);
            cbAuthentication.Items.Add(Properties.Resources.ConnectionRDPAdvancedProperties_Authentication_AttemptAuth_Text);
            cbAuthentication.Items.Add(Properties.Resources.ConnectionRDPAdvancedProperties_Authentication_RequireAuth_Text);
        }

        /// <summary>
        /// When true, the port can no longer be edited (used for CSV import)
        /// </summary>
        public bool CsvMode
        {
            set { txtPort.Enabled = !value; }
        }

        /// <summary>
        /// Property for RDP params
        /// </summary>
        public ConnectionRDPParams RdpParams
        {
            get
            {
                m_RdpParams.Port = txtPort.Text;
                m_RdpParams.Console = cbConsole.Checked;
                m_RdpParams.DisplayConnectionBar = cbConnectionBar.Checked;
                m_RdpParams.ReconnectIfDropped = cbReconnect.Checked;
                return m_RdpParams;
            }
            set
            {
                m_RdpParams = value;
                // Setting Text runs the range check against the older fallback; the next line then
                // makes the loaded port the fallback.
                txtPort.Text = value.Port;
                m_previousPort = value.Port;
                cbConsole.Checked = value.Console;
                cbConnectionBar.Checked = value.DisplayConnectionBar;
                cbReconnect.Checked = value.ReconnectIfDropped;
            }
        }

        /// <summary>
        /// Property for the advanced RDP params; this page edits only the authentication level
        /// </summary>
        public ConnectionRDPAdvancedParams RdpAdvancedParams
        {
            get
            {
                // With no selection, none of these cases match and the level keeps its value.
                switch (cbAuthentication.SelectedIndex)
                {
                    case 0:
                        m_RdpAdvancedParams.AuthenticationLevel = AuthenticationLevel.NoAuth;
                        break;
                    case 1:
                        m_RdpAdvancedParams.AuthenticationLevel = AuthenticationLevel.AttemptAuth;
                        break;
                    case 2:
                        m_RdpAdvancedParams.AuthenticationLevel = AuthenticationLevel.RequireAuth;
                        break;
                }
                return m_RdpAdvancedParams;
            }
            set
            {
                m_RdpAdvancedParams = value;
                switch (value.AuthenticationLevel)
                {
                    case AuthenticationLevel.NoAuth:
                        cbAuthentication.SelectedIndex = 0;
                        break;
                    case AuthenticationLevel.AttemptAuth:
                        cbAuthentication.SelectedIndex = 1;
                        break;
                    case AuthenticationLevel.RequireAuth:
                        cbAuthentication.SelectedIndex = 2;
                        break;
                }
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
