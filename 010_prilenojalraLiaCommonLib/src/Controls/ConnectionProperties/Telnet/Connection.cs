using System;
using System.Diagnostics;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.Telnet
{
    /// <summary>
    /// Class for the Telnet connection parameters (Connection tab): port and PuTTY session
    /// </summary>
    public partial class Connection : UserControl
    {
        #region PuttySessionComboItem class

        /// <summary>
        /// Combo box item holding the display name and the value of a PuTTY session
        /// </summary>
        private class PuttySessionComboItem
        {
            private string m_name;
            private string m_value;

            public PuttySessionComboItem(string name, string value)
            {
                m_name = name;
                m_value = value;
            }

            public string Value
            {
                get { return m_value; }
            }

            /// <summary>
            /// The combo box shows this text.
            /// </summary>
            public override string ToString()
            {
                return m_name;
            }
        }
        #endregion

        private const string JALRALIA_PUTTYSESSIONSREGISTRYKEY = @"Software\SimonTatham\PuTTY\Sessions";

        /// <summary>
        /// The getter writes the current control values into this instance before returning it, and
        /// the setter replaces it.
        /// </summary>
        private ConnectionTelnetParams m_Params;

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
            // Must exist before the fill, which selects the session of m_Params.
            m_Params = new ConnectionTelnetParams();
            FillPuTTYSessionCombo();
            SelectPuttySessionItem(m_Params.PuTTYSession);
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
            lblGeneral.Text = Properties.Resources.ConnectionTelnetProperties_GroupBoxConnection_Text;
            lblPort.Text = Properties.Resources.ConnectionTelnetProperties_LabelTelnetPort_Text;
            lblPuttySession.Text = Properties.Resources.ConnectionTelnetProperties_GroupBoxPuTTYSession_Text;
            btnConfigure.Text = Properties.Resources.ConnectionTelnetProperties_ButtonConfigure_Text;
        }

        /// <summary>
        /// When true, the port can no longer be edited (used for CSV import)
        /// </summary>
        public bool CsvMode
        {
            set { txtPort.Enabled = !value; }
        }

        /// <summary>
        /// Lists "none" and the PuTTY sessions saved by the current user (their registry key names
        /// are URL-encoded).
        /// </summary>
        private void FillPuTTYSessionCombo()
        {
            cbSession.Items.Clear();
            cbSession.Items.Add(new PuttySessionComboItem(Properties.Resources.ComboBox_None_Text, string.Empty));

            RegistryKey puttyKey = Registry.CurrentUser.OpenSubKey(JALRALIA_PUTTYSESSIONSREGISTRYKEY);
            if (puttyKey != null)
            {
                foreach (string subkey in puttyKey.GetSubKeyNames())
                {
                    string sessionName = HttpUtility.UrlDecode(subkey);
                    cbSession.Items.Add(new PuttySessionComboItem(sessionName, sessionName));
                }
                puttyKey.Close();
            }
        }

        /// <summary>
        /// Selects the session with this value; if there is none, "none" is selected.
        /// </summary>
        private void SelectPuttySessionItem(string value)
        {
            cbSession.SelectedIndex = 0;
            foreach (PuttySessionComboItem item in cbSession.Items)
            {
                if (item.Value == value)
                {
                    cbSession.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Property for Telnet params
        /// </summary>
        public ConnectionTelnetParams Params
        {
            get
            {
                m_Params.PuTTYSession = ((PuttySessionComboItem)cbSession.SelectedItem).Value;
                m_Params.Port = txtPort.Text;
                return m_Params;
            }
            set
            {
                m_Params = value;
                SelectPuttySessionItem(value.PuTTYSession);
                // Setting Text runs the range check against the older fallback; the next line then
                // makes the loaded port the fallback.
                txtPort.Text = value.Port;
                m_previousPort = value.Port;
            }
        }

        /// <summary>
        /// Runs PuTTY so the user can edit the saved sessions, then reads the list again and keeps
        /// the chosen session if it still exists.
        /// </summary>
        private void btnConfigure_Click(object sender, EventArgs e)
        {
            string sessionAtStart = ((PuttySessionComboItem)cbSession.SelectedItem).Value;
            Process process = Process.Start(new ProcessStartInfo(SSHTelnetClientControlPutty.PuttyPath));
            process.WaitForExit();
            FillPuTTYSessionCombo();
            SelectPuttySessionItem(sessionAtStart);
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
