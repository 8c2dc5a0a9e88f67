/*
 * Edits the SSH side of a connection: a PuTTY saved session picked from a drop-down, a port number
 * and a compression flag, all kept in one ConnectionSSHParams object. The session list is rebuilt
 * from the current user's PuTTY sessions registry key, headed by a "none" entry whose value is
 * empty. The Params setter pushes a params object into the controls, and the getter copies the
 * controls back into that same object. The Configure button runs PuTTY, waits for it to close,
 * then reloads this list and asks the sibling Telnet control, reached through
 * connectionPropertiesControl, to reload its own.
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
    public class ConnectionSSHPropertiesControl : UserControl
    {
        // Registry key containing PuTTY Saved Sessions
        private const String JALRALIA_PUTTYSESSIONSREGISTRYKEY = "Software\\SimonTatham\\PuTTY\\Sessions";

        private System.ComponentModel.IContainer components = null;

        private ComboBox m_cbPuTTYSession;
        private GroupBox groupBoxPuTTYSession;
        private Panel panel1;
        private GroupBox groupBoxConnection;
        private MaskedTextBox m_tbSSHPort;
        private CheckBox m_cbCompression;
        private Label labelSSHPort;
        private Button m_btnConfigure;

        /// <summary>
        /// Holds the object last passed to the Params setter, or a new one from the constructor;
        /// the getter writes into it, so a caller keeping the reference sees later edits after its
        /// next get.
        /// </summary>
        private ConnectionSSHParams m_Params;
        /// <summary>
        /// Last port text accepted by the TextChanged handler; bad input is reverted to it. It is
        /// null until Params is set or a valid port is typed.
        /// </summary>
        private String m_previousSSHPort;

        /// <summary>
        /// Assigned from outside; while null, Configure refreshes only this control's list.
        /// </summary>
        public ConnectionPropertiesControl connectionPropertiesControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Children are added in reverse of their visual order because top-docked controls are laid
        /// out starting from the last one added. The session group ends up at the top, then the
        /// 8-pixel spacer, then the connection group.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_cbPuTTYSession = new System.Windows.Forms.ComboBox();
            this.groupBoxPuTTYSession = new System.Windows.Forms.GroupBox();
            this.m_btnConfigure = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxConnection = new System.Windows.Forms.GroupBox();
            this.m_tbSSHPort = new System.Windows.Forms.MaskedTextBox();
            this.m_cbCompression = new System.Windows.Forms.CheckBox();
            this.labelSSHPort = new System.Windows.Forms.Label();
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
            this.m_btnConfigure.TabIndex = 1;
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
            this.groupBoxConnection.Controls.Add(this.m_tbSSHPort);
            this.groupBoxConnection.Controls.Add(this.m_cbCompression);
            this.groupBoxConnection.Controls.Add(this.labelSSHPort);
            this.groupBoxConnection.Dock = DockStyle.Top;
            this.groupBoxConnection.Location = new System.Drawing.Point(8, 70);
            this.groupBoxConnection.Name = "groupBoxConnection";
            this.groupBoxConnection.Size = new System.Drawing.Size(506, 78);
            this.groupBoxConnection.TabIndex = 2;
            this.groupBoxConnection.TabStop = false;
            this.groupBoxConnection.Text = "Connection";
            // 
            // m_tbSSHPort
            // 
            this.m_tbSSHPort.HidePromptOnLeave = true;
            this.m_tbSSHPort.Location = new System.Drawing.Point(123, 21);
            this.m_tbSSHPort.Mask = "09999";
            this.m_tbSSHPort.Name = "m_tbSSHPort";
            this.m_tbSSHPort.ResetOnPrompt = false;
            this.m_tbSSHPort.ResetOnSpace = false;
            this.m_tbSSHPort.Size = new System.Drawing.Size(63, 20);
            this.m_tbSSHPort.TabIndex = 1;
            this.m_tbSSHPort.Text = "22";
            this.m_tbSSHPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_tbSSHPort_KeyDown);
            this.m_tbSSHPort.TextChanged += new System.EventHandler(this.m_tbSSHPort_TextChanged);
            // 
            // m_cbCompression
            // 
            this.m_cbCompression.AutoSize = true;
            this.m_cbCompression.Location = new System.Drawing.Point(8, 49);
            this.m_cbCompression.Name = "m_cbCompression";
            this.m_cbCompression.Size = new System.Drawing.Size(121, 17);
            this.m_cbCompression.TabIndex = 4;
            this.m_cbCompression.Text = "Enable compression";
            this.m_cbCompression.UseVisualStyleBackColor = true;
            // 
            // labelSSHPort
            // 
            this.labelSSHPort.AutoSize = true;
            this.labelSSHPort.Location = new System.Drawing.Point(5, 24);
            this.labelSSHPort.Name = "labelSSHPort";
            this.labelSSHPort.Size = new System.Drawing.Size(53, 13);
            this.labelSSHPort.TabIndex = 0;
            this.labelSSHPort.Text = "SSH port:";
            // 
            // ConnectionSSHPropertiesControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.groupBoxConnection);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBoxPuTTYSession);
            this.Name = "ConnectionSSHPropertiesControl";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(522, 239);
            this.groupBoxPuTTYSession.ResumeLayout(false);
            this.groupBoxConnection.ResumeLayout(false);
            this.groupBoxConnection.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// LoadResources overwrites the designer captions. FillPuTTYSessionCombo(true) then selects
        /// the new params' session, or the "none" entry when that session is not listed.
        /// </summary>
        public ConnectionSSHPropertiesControl()
        {
            InitializeComponent();
            LoadResources();

            m_Params = new ConnectionSSHParams();

            FillPuTTYSessionCombo(true);
        }

        #region set/get properties

        /// <summary>
        /// Write-only. True disables only the port box; the session list and the compression box
        /// stay usable.
        /// </summary>
        public bool CsvMode
        {
            set
            {
                this.m_tbSSHPort.Enabled = !value;                
            }
        }

        #endregion set/get properties

        #region Resource related

        private void LoadResources()
        {
            groupBoxPuTTYSession.Text = Resources.ConnectionSSHProperties_GroupBoxPuTTYSession_Text;
            m_btnConfigure.Text = Resources.ConnectionSSHProperties_ButtonConfigure_Text;
            groupBoxConnection.Text = Resources.ConnectionSSHProperties_GroupBoxConnection_Text;
            labelSSHPort.Text = Resources.ConnectionSSHProperties_LabelSSHPort_Text;
            m_cbCompression.Text = Resources.ConnectionSSHProperties_CheckBoxCompression_Text;
        }

        #endregion Resource related

        #region combo box related

        /// <summary>
        /// Reloading clears the selection. With select true, the session stored in m_Params is
        /// reselected. With false, the caller must pick one itself, as the Configure handler does.
        /// The count check always passes because the "none" entry is added first.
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
        /// Item order is the "none" entry, then sessions in the order GetSubKeyNames returns them.
        /// UrlDecode turns "My%20Host" into "My Host", and the decoded text becomes both the
        /// display name and the value. A missing key leaves only "none".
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
        /// Uses an ordinal string comparison against Value, and the first match wins. A value that
        /// matches nothing leaves an existing selection unchanged; index 0 is chosen only when
        /// nothing is selected.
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
        /// Get casts the selected item and copies its Value, the raw port text and the checkbox
        /// into m_Params. The port may come back empty, since the TextChanged handler lets empty
        /// text stand. Set keeps the given instance, so value must not be null.
        /// </summary>
        public ConnectionSSHParams Params
        {            
            get
            {
                m_Params.PuTTYSession = ((PuttySessionComboItem)m_cbPuTTYSession.SelectedItem).Value;
                m_Params.Port = m_tbSSHPort.Text;
                m_Params.Compression = m_cbCompression.Checked;
                return m_Params;
            }
            set
            {
                m_Params = value;
                SelectPuttySessionItem(value.PuTTYSession);
                // Setting Text runs the TextChanged check against the old previous port. The next
                // line then records this port as the fallback for later reverts.
                m_tbSSHPort.Text = value.Port;
                m_previousSSHPort = value.Port;
                m_cbCompression.Checked = value.Compression;
            }
        }

        /// <summary>
        /// Starts PuTTY from SSHTelnetClientControlPutty.PuttyPath with no arguments. WaitForExit
        /// blocks this thread until the user closes it. The session value is read first, so it can
        /// be reselected after the rebuild; if that session was deleted or renamed, "none" is
        /// selected.
        /// </summary>
        private void m_btnConfigure_Click(object sender, EventArgs e)
        {
            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = SSHTelnetClientControlPutty.PuttyPath;            
            String sessionName = ((PuttySessionComboItem)m_cbPuTTYSession.SelectedItem).Value;

            Process process = Process.Start(info);            
            process.WaitForExit();            
            
            // Refresh all the PuTTY Sessions in the combo SSH            
            FillPuTTYSessionCombo(false);
            SelectPuttySessionItem(sessionName);

            // Refresh all the PuTTY Sessions in the combo Telnet
            if (connectionPropertiesControl != null && connectionPropertiesControl.connectionTelnetPropertiesControl != null)
            {
                connectionPropertiesControl.connectionTelnetPropertiesControl.FillPuTTYSessionCombo(true);
            }
        }

        #region Control events

        /// <summary>
        /// The "09999" mask allows one to five digits. Empty text returns without touching the
        /// fallback. For example, "70000" and "0" parse but fall outside 1–65535, so the text
        /// reverts to, say, "22". Assigning Text re-enters this handler with that earlier value.
        /// </summary>
        private void m_tbSSHPort_TextChanged(object sender, EventArgs e)
        {
            if (m_tbSSHPort.Text == null || m_tbSSHPort.Text == String.Empty)
            {
                return;
            }
            int port = 0;
            try
            {
                port = Convert.ToInt32(m_tbSSHPort.Text);
            }
            catch (Exception)
            {                
                m_tbSSHPort.Text = m_previousSSHPort;
                return;
            }
            if (port > 65535 || port < 1)
            {
                m_tbSSHPort.Text = m_previousSSHPort;
                return;
            }

            m_previousSSHPort = m_tbSSHPort.Text;
        }

        /// <summary>
        /// Suppresses the space key so it never reaches the masked box.
        /// </summary>
        private void m_tbSSHPort_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.SuppressKeyPress = true;
            }
        }        

        #endregion Control events

        #region internal class

        /// <summary>
        /// The combo shows ToString (the name), while Value is what is stored in the params. The
        /// one-argument constructor serves registry sessions, where the name and value are the
        /// same; the two-argument one serves the "none" entry.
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

            public override string ToString()
            {
                return m_name;
            }

            #endregion accessor methods            
        }

        #endregion internal class        
    }
}
