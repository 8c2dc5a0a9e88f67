/*
 * Edits the Telnet side of a connection: a PuTTY saved session and a port, kept in one
 * ConnectionTelnetParams object. The drop-down is rebuilt from the current user's PuTTY sessions
 * registry key, with an empty-valued "none" entry first. Params set loads an object into the
 * controls; Params get writes the controls back into that same object. Configure launches PuTTY,
 * blocks until it exits, refreshes this list and then tells the SSH sibling, through
 * connectionPropertiesControl, to refresh its own.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Web;
using System.Diagnostics;
using System.IO;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Properties;

namespace prileno.jalraLiaCommonLib.Controls
{
    public class ConnectionTelnetPropertiesControl : UserControl
    {
        // Registry key containing PuTTY Saved Sessions
        private const String JALRALIA_PUTTYSESSIONSREGISTRYKEY = "Software\\SimonTatham\\PuTTY\\Sessions";

        private System.ComponentModel.IContainer components = null;

        private ComboBox m_cbPuTTYSession;
        private GroupBox groupBoxPuTTYSession;
        private Panel panel1;
        private GroupBox groupBoxConnection;
        private MaskedTextBox m_tbTelnetPort;
        private Label labelTelnetPort;
        private Button m_btnConfigure;

        /// <summary>
        /// Owned reference from the Params setter or the constructor; the getter mutates it instead
        /// of returning a copy.
        /// </summary>
        private ConnectionTelnetParams m_Params;
        /// <summary>
        /// Fallback text for the port box, restored when new text is not a port in 1–65535; null
        /// before Params is first set.
        /// </summary>
        private String m_previousTelnetPort;

        /// <summary>
        /// Optional link to the parent; when null, the SSH list is not refreshed after Configure.
        /// </summary>
        public ConnectionPropertiesControl connectionPropertiesControl;

        /// <summary>
        /// Fills the list with select true, so the fresh params' session is chosen, or "none" if
        /// that session is not listed.
        /// </summary>
        public ConnectionTelnetPropertiesControl()
        {
            InitializeComponent();
            LoadResources();

            m_Params = new ConnectionTelnetParams();

            FillPuTTYSessionCombo(true);
        }

        #region set/get properties

        /// <summary>
        /// Only the port box follows this flag; the session list and the Configure button are
        /// unaffected.
        /// </summary>
        public bool CsvMode
        {
            set
            {
                this.m_tbTelnetPort.Enabled = !value;
            }
        }

        #endregion set/get properties

        #region Resource related

        private void LoadResources()
        {
            groupBoxPuTTYSession.Text = Resources.ConnectionTelnetProperties_GroupBoxPuTTYSession_Text;
            m_btnConfigure.Text = Resources.ConnectionTelnetProperties_ButtonConfigure_Text;
            groupBoxConnection.Text = Resources.ConnectionTelnetProperties_GroupBoxConnection_Text;
            labelTelnetPort.Text = Resources.ConnectionTelnetProperties_LabelTelnetPort_Text;
        }

        #endregion Resource related

        #region combo box related

        /// <summary>
        /// After the reload nothing is selected. Passing true restores m_Params.PuTTYSession,
        /// falling back to "none" if that session was removed or renamed; passing false leaves the
        /// choice to the caller.
        /// </summary>
        public void FillPuTTYSessionCombo(Boolean select)
        {
            FillPuTTYSessionCombo();

            if (m_cbPuTTYSession.Items.Count > 0)
            {
                if (select)
                {
                    SelectPuttySessionItem(m_Params.PuTTYSession);
                    if (m_cbPuTTYSession.SelectedItem == null)
                    {
                        // In case the already stored session has been removed/renamed
                        SelectPuttySessionItem(String.Empty);
                    }
                }
            }            
        }

        /// <summary>
        /// Decodes each subkey name, for example "Lab%20Box" to "Lab Box", and adds it after the
        /// "none" entry. If the key does not exist, the list holds only "none".
        /// </summary>
        private void FillPuTTYSessionCombo()
        {
            m_cbPuTTYSession.Items.Clear();
            m_cbPuTTYSession.Items.Add(new PuttySessionComboItem(Resources.ComboBox_None_Text, String.Empty));

            RegistryKey key = Registry.CurrentUser.OpenSubKey(JALRALIA_PUTTYSESSIONSREGISTRYKEY);
            if (key != null)
            {
                String[] values = key.GetSubKeyNames();
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = HttpUtility.UrlDecode(values[i]);
                }
                foreach (String s in values)
                {
                    m_cbPuTTYSession.Items.Add(new PuttySessionComboItem(s));
                }

                key.Close();
            }
        }

        /// <summary>
        /// Matches on Value, not on the displayed name. When nothing matches and no item is
        /// selected yet, index 0 ("none") is taken. A prior selection survives a non-matching
        /// value.
        /// </summary>
        private void SelectPuttySessionItem(String value)
        {
            foreach (PuttySessionComboItem pcItem in m_cbPuTTYSession.Items)
            {
                if (pcItem.Value == value)
                {
                    m_cbPuTTYSession.SelectedItem = pcItem;
                    break;
                }
            }
            if (m_cbPuTTYSession.SelectedItem == null)
            {
                m_cbPuTTYSession.SelectedIndex = 0;
            }
        }

        #endregion combo box related

        /// <summary>
        /// The getter returns the stored instance with its session value and raw port text, which
        /// may be empty. The setter needs a non-null value. It records the port as the fallback
        /// only after the text assignment has run the validation handler.
        /// </summary>
        public ConnectionTelnetParams Params
        {
            get
            {
                m_Params.PuTTYSession = ((PuttySessionComboItem)m_cbPuTTYSession.SelectedItem).Value;
                m_Params.Port = m_tbTelnetPort.Text;
                return m_Params;
            }
            set
            {
                m_Params = value;
                SelectPuttySessionItem(value.PuTTYSession);
                m_tbTelnetPort.Text = value.Port;
                m_previousTelnetPort = value.Port;
            }
        }

        /// <summary>
        /// Captures the selected session before launching PuTTY with no arguments. After the
        /// blocking wait, it rebuilds this list without auto-selection and reselects the captured
        /// session. It then refreshes the SSH sibling with select true, so that control restores
        /// its own stored session.
        /// </summary>
        private void m_btnConfigure_Click(object sender, EventArgs e)
        {
            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = SSHTelnetClientControlPutty.PuttyPath;
            String sessionName = ((PuttySessionComboItem)m_cbPuTTYSession.SelectedItem).Value;

            Process process = Process.Start(info);            
            process.WaitForExit();


            // Refresh all the PuTTY Sessions in the combo Telnet            
            FillPuTTYSessionCombo(false);
            SelectPuttySessionItem(sessionName);

            // Refresh all the PuTTY Sessions in the combo SSH
            if (connectionPropertiesControl != null && connectionPropertiesControl.connectionSSHPropertiesControl != null)
            {
                connectionPropertiesControl.connectionSSHPropertiesControl.FillPuTTYSessionCombo(true);
            }
        }

        #region Control events

        /// <summary>
        /// Trace: with a fallback of "23", typing "99999" parses but exceeds 65535, so the text
        /// becomes "23" again. That assignment re-runs this handler, which accepts "23". Empty text
        /// is left as is, and the fallback is not changed.
        /// </summary>
        private void m_tbTelnetPort_TextChanged(object sender, EventArgs e)
        {
            if (m_tbTelnetPort.Text == null || m_tbTelnetPort.Text == String.Empty)
            {
                return;
            }
            int port = 0;
            try
            {
                port = Convert.ToInt32(m_tbTelnetPort.Text);
            }
            catch (Exception)
            {
                m_tbTelnetPort.Text = m_previousTelnetPort;
                return;
            }
            if (port > 65535 || port < 1)
            {
                m_tbTelnetPort.Text = m_previousTelnetPort;
                return;
            }

            m_previousTelnetPort = m_tbTelnetPort.Text;
        }

        /// <summary>
        /// Drops space presses so they never reach the masked port box.
        /// </summary>
        private void m_tbTelnetPort_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.SuppressKeyPress = true;
            }
        }        

        #endregion Control events

        #region internal class

        /// <summary>
        /// Pairs the displayed name with the value kept in the params. Registry sessions use the
        /// same string for both; the "none" entry pairs localized text with an empty value.
        /// </summary>
        private class PuttySessionComboItem
        {
            #region private class members

            private String m_name;
            private String m_value;

            #endregion private class members


            #region public methods

            public PuttySessionComboItem(String NameAndValue)
            {
                m_name = NameAndValue;
                m_value = NameAndValue;
            }

            public PuttySessionComboItem(String name, String value)
            {
                m_name = name;
                m_value = value;
            }

            #endregion public methods


            #region accessor methods

            public String Name
            {
                get { return m_name; }
            }

            public String Value
            {
                get { return m_value; }
            }

            /// <summary>
            /// The ComboBox shows this text because no DisplayMember is set.
            /// </summary>
            public override string ToString()
            {
                return m_name;
            }

            #endregion accessor methods
        }

        #endregion internal class

        #region Designer generated code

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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_cbPuTTYSession = new System.Windows.Forms.ComboBox();
            this.groupBoxPuTTYSession = new System.Windows.Forms.GroupBox();
            this.m_btnConfigure = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxConnection = new System.Windows.Forms.GroupBox();
            this.m_tbTelnetPort = new System.Windows.Forms.MaskedTextBox();
            this.labelTelnetPort = new System.Windows.Forms.Label();
            this.groupBoxPuTTYSession.SuspendLayout();
            this.groupBoxConnection.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cbPuTTYSession
            // 
            this.m_cbPuTTYSession.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbPuTTYSession.FormattingEnabled = true;
            this.m_cbPuTTYSession.Location = new System.Drawing.Point(8, 22);
            this.m_cbPuTTYSession.Name = "m_cbPuTTYSession";
            this.m_cbPuTTYSession.Size = new System.Drawing.Size(242, 21);
            this.m_cbPuTTYSession.TabIndex = 0;
            // 
            // groupBoxPuTTYSession
            // 
            this.groupBoxPuTTYSession.Controls.Add(this.m_btnConfigure);
            this.groupBoxPuTTYSession.Controls.Add(this.m_cbPuTTYSession);
            this.groupBoxPuTTYSession.Dock = DockStyle.Top;
            this.groupBoxPuTTYSession.Location = new System.Drawing.Point(8, 8);
            this.groupBoxPuTTYSession.Name = "groupBoxPuTTYSession";
            this.groupBoxPuTTYSession.Size = new System.Drawing.Size(506, 54);
            this.groupBoxPuTTYSession.TabIndex = 0;
            this.groupBoxPuTTYSession.TabStop = false;
            this.groupBoxPuTTYSession.Text = "PuTTY session";
            // 
            // m_btnConfigure
            // 
            this.m_btnConfigure.Location = new System.Drawing.Point(256, 20);
            this.m_btnConfigure.Name = "m_btnConfigure";
            this.m_btnConfigure.Size = new System.Drawing.Size(101, 23);
            this.m_btnConfigure.TabIndex = 2;
            this.m_btnConfigure.Text = "Configure";
            this.m_btnConfigure.UseVisualStyleBackColor = true;
            this.m_btnConfigure.Click += new System.EventHandler(m_btnConfigure_Click);
            // 
            // panel1
            // 
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(8, 62);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(506, 8);
            this.panel1.TabIndex = 1;
            // 
            // groupBoxConnection
            // 
            this.groupBoxConnection.Controls.Add(this.m_tbTelnetPort);
            this.groupBoxConnection.Controls.Add(this.labelTelnetPort);
            this.groupBoxConnection.Dock = DockStyle.Top;
            this.groupBoxConnection.Location = new System.Drawing.Point(8, 70);
            this.groupBoxConnection.Name = "groupBoxConnection";
            this.groupBoxConnection.Size = new System.Drawing.Size(506, 52);
            this.groupBoxConnection.TabIndex = 2;
            this.groupBoxConnection.TabStop = false;
            this.groupBoxConnection.Text = "Connection";
            // 
            // m_tbTelnetPort
            // 
            this.m_tbTelnetPort.HidePromptOnLeave = true;
            this.m_tbTelnetPort.Location = new System.Drawing.Point(123, 21);
            this.m_tbTelnetPort.Mask = "09999";
            this.m_tbTelnetPort.Name = "m_tbTelnetPort";
            this.m_tbTelnetPort.ResetOnPrompt = false;
            this.m_tbTelnetPort.ResetOnSpace = false;
            this.m_tbTelnetPort.Size = new System.Drawing.Size(63, 20);
            this.m_tbTelnetPort.TabIndex = 1;
            this.m_tbTelnetPort.Text = "23";
            this.m_tbTelnetPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_tbTelnetPort_KeyDown);
            this.m_tbTelnetPort.TextChanged += new System.EventHandler(this.m_tbTelnetPort_TextChanged);
            // 
            // labelTelnetPort
            // 
            this.labelTelnetPort.AutoSize = true;
            this.labelTelnetPort.Location = new System.Drawing.Point(5, 24);
            this.labelTelnetPort.Name = "labelTelnetPort";
            this.labelTelnetPort.Size = new System.Drawing.Size(61, 13);
            this.labelTelnetPort.TabIndex = 0;
            this.labelTelnetPort.Text = "Telnet port:";
            // 
            // ConnectionTelnetPropertiesControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.groupBoxConnection);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBoxPuTTYSession);
            this.Name = "ConnectionTelnetPropertiesControl";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(522, 239);
            this.groupBoxPuTTYSession.ResumeLayout(false);
            this.groupBoxConnection.ResumeLayout(false);
            this.groupBoxConnection.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion Designer generated code
    }
}
