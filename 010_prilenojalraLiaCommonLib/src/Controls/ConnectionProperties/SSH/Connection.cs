using System;
using System.Web;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using prileno.vCCCommonLib.Configuration;
using prileno.jalraLiaCommonLib.Params;


namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.SSH
{
    /// <summary>
    /// Summary description for Connection.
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

            public PuttySessionComboItem(string NameAndValue)
            {
                m_name = NameAndValue;
                m_value = NameAndValue;
            }

            /// <summary>
            /// Used for the None entry, whose display text differs from its empty value.
            /// </summary>
            public PuttySessionComboItem(string name, string value)
            {
                m_name = name;
                m_value = value;
            }

            public string Name
            {
                get { return m_name; }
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

        #region cTor

        /// <summary>
        /// This is our constructor - constructs the whole ConnectionOptions Tab

        /// </summary>
        public Connection()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //
            // Load our texts
            //
            LoadResources();

            // Initial empty Params
            m_Params = new prileno.jalraLiaCommonLib.Params.ConnectionSSHParams();

            //
            // Then the PuTTY tab
            //
            this.FillPuTTYSessionCombo(true);

            // When the profile flag is off, the whole PuTTY section is hidden and disabled, and
            // only the port stays usable.
            if (!ProfileData.GetValueAsBoolean((prileno.vCCCommonLib.Configuration.ProfileKeys)prileno.jalraLiaCommonLib.Configuration.UserProfileKeys.SSHShowPuttySettings_ReadOnlyUser))
            {
                this.lblPuttySettings.Visible = false;
                this.lblPuttySettings.Enabled = false;
                this.chkCompression.Visible = false;
                this.chkCompression.Enabled = false;
                this.lblSession.Visible = false;
                this.lblSession.Enabled = false;
                this.cbSession.Visible = false;
                this.cbSession.Enabled = false;
                this.btnConfigure.Visible = false;
                this.btnConfigure.Enabled = false;
            }

            RegisterFocusLostHandlers(this.Controls);
        }
        #endregion
        // below is the recursive funktion that register on LostFocus event with every
        // Control.
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control ctrl in controls)
            {
                // Children are walked first so controls nested in the table layout also get the
                // handler. Only controls present at this point are covered.
                RegisterFocusLostHandlers(ctrl.Controls);
                ctrl.LostFocus += new System.EventHandler(this.ValueChanged);
            }
        }
        // collects the current values whenever a control loses the focus
        private void ValueChanged(object sender, EventArgs e)
        {
            // Reading Params is done for its side effect: the getter copies the current UI values
            // into m_Params.
            ConnectionSSHParams params_tmp = this.Params;
        }


        #region Public members
        /// <summary>
        /// Set it to true if the parent form is opened by CSVUploadEditForm.
        /// </summary>
        public bool CsvMode
        {
            set
            {
                // CSV mode locks only the port; the PuTTY controls stay as they are.
                this.txtPort.Enabled = !value;
            }
        }
        #endregion

        #region Local Subs
        /// <summary>
        /// This subroutine loads all texts in the UI

        /// </summary>
        private void LoadResources()
        {
            this.lblGeneral.Text = Properties.Resources.ConnectionProperties_LabelGeneral_Text;
            this.lblPuttySettings.Text = Properties.Resources.ConnectionSSHProperties_GroupBoxPuTTYSettings_Text;
            this.btnConfigure.Text = Properties.Resources.ConnectionSSHProperties_ButtonConfigure_Text;
            this.lblPort.Text = Properties.Resources.ConnectionProperties_LabelPort_Text;
            this.chkCompression.Text = Properties.Resources.ConnectionSSHProperties_CheckBoxCompression_Text;
        }

        /// <summary>
        /// Populates the items in the combo box with the previously created
        /// PuTTY sessions and tries to select that session
        /// that was selected before.
        /// </summary>
        public void FillPuTTYSessionCombo(bool select)
        {
            this.FillPuTTYSessionCombo();
            if (cbSession.Items.Count > 0)
            {
                if (select)
                {
                    SelectPuttySessionItem(m_Params.PuTTYSession);
                    // if the selected session cannot be found, select none
                    if (cbSession.SelectedItem == null)
                    {
                        SelectPuttySessionItem(string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Populates the items in the combo box with the previously created
        /// PuTTY sessions
        /// </summary>
        private void FillPuTTYSessionCombo()
        {
            // Clearing also drops the current selection, which lets SelectPuttySessionItem fall
            // back to None.
            cbSession.Items.Clear();

            // add None
            cbSession.Items.Add(new PuttySessionComboItem(prileno.jalraLiaCommonLib.Properties.Resources.ComboBox_None_Text, string.Empty));

            // Returns null when no sessions key exists, and then the list holds only None.
            RegistryKey puttyKey = Registry.CurrentUser.OpenSubKey(JALRALIA_PUTTYSESSIONSREGISTRYKEY);
            if (puttyKey != null)
            {
                string[] subkeys = puttyKey.GetSubKeyNames();

                for (int i = 0; i < subkeys.Length; i++)
                {
                    // subkeys are URLEllencoded, we have to decode them so that these values
                    // can be used to send to the server
                    subkeys[i] = HttpUtility.UrlDecode(subkeys[i]);
                }
                foreach (string sessionName in subkeys)
                {
                    // Display name and value are the same decoded name, e.g. "my%20host" becomes
                    // "my host".
                    cbSession.Items.Add(new PuttySessionComboItem(sessionName));
                }
                puttyKey.Close();
            }
        }

        /// <summary>
        /// Sets the selected item of the combo to the item with the property of
        /// parameter value
        /// </summary>
        /// <param name="value">Value of the item to be selected</param>
        private void SelectPuttySessionItem(string value)
        {
            // Matching is an exact string compare, and the first match wins. If nothing matches,
            // any existing selection is kept; index 0 is chosen only when nothing is selected.
            foreach (PuttySessionComboItem item in cbSession.Items)
            {
                if (item.Value == value)
                {
                    cbSession.SelectedItem = item;
                    break;
                }
            }
            // if the selected item was not found, select the first item (- none)
            if (cbSession.SelectedItem == null)
            {
                cbSession.SelectedIndex = 0;
            }
        }
        #endregion

        # region Params property
        /// <summary>
        /// Gets or sets the SSH connection parameters shown in this control
        /// </summary>
        public ConnectionSSHParams Params
        {
            // The cast assumes an item is always selected. The None item at index 0 and the
            // fallback in SelectPuttySessionItem keep that true after every fill.
            get
            {
                // Lets collect the informations from the tab

                // Put them into connectionOptions
                m_Params.PuTTYSession = ((PuttySessionComboItem)cbSession.SelectedItem).Value;
                m_Params.Port = txtPort.Text;
                m_Params.Compression = chkCompression.Checked;

                return m_Params;
            }
            // The control keeps the caller's object, and the getter later writes into that same
            // instance.
            set
            {
                // Set the parameter
                m_Params = value;

                // Now we had to revalue the tabs                
                SelectPuttySessionItem(value.PuTTYSession);
                // Setting Text raises TextChanged at once, so the new port is checked against the
                // older m_previousPort before the next line replaces it.
                txtPort.Text = value.Port;
                m_previousPort = value.Port;
                chkCompression.Checked = value.Compression;
            }
        }
        #endregion

        private void btnConfigure_Click(object sender, System.EventArgs e)
        {
            ProcessStartInfo psinfo = new ProcessStartInfo();
            psinfo.FileName = SSHTelnetClientControlPutty.PuttyPath;
            // Captured before launching because refilling the combo clears the selection.
            string sessionAtStart = ((PuttySessionComboItem)cbSession.SelectedItem).Value;
            Process process = Process.Start(psinfo);
            // Blocks the UI thread until PuTTY is closed, so the session list is only re-read
            // afterwards.
            process.WaitForExit();
            // we need to repopulate the combobox because the user may add or delete putty sessions
            // during the execution of putty.exe
            this.FillPuTTYSessionCombo(false);
            // try to select the item that was selected at start
            this.SelectPuttySessionItem(sessionAtStart);
        }

        private void txtPort_TextChanged(object sender, System.EventArgs e)
        {
            // An empty box is allowed while typing and leaves m_previousPort unchanged.
            if (txtPort.Text == null || txtPort.Text == string.Empty)
                return;

            int ctmp = 0;
            try
            {
                ctmp = Convert.ToInt32(txtPort.Text);
            }
            catch (Exception)
            {
                // Reverting sets Text again, which re-enters this handler with the last accepted
                // value.
                txtPort.Text = m_previousPort;
                return;
            }

            // The mask "09999" allows up to five digits, so values such as 70000 or 0 get through
            // the mask and are reverted here. The accepted range is 1..65535.
            if (ctmp > 65535 || ctmp < 1)
            {
                txtPort.Text = m_previousPort;
                return;
            }

            m_previousPort = txtPort.Text;
        }

        private void txtPort_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Space)
            {
                e.SuppressKeyPress = true;
            }
        }
    }
}
