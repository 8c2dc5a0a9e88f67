/*
 * Maps a ConnectionICAParams object to and from a panel of check boxes, drop-down lists and a
 * masked port box. The constructor builds the controls, replaces their captions and list items
 * with localized resources, then creates a default params object. The Params setter pushes every
 * value into the controls and records the port as the last accepted text, while the getter copies
 * control state back into the stored object. Edits to the port box are checked against 1–65535 and
 * reverted to the last accepted text when they fail.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Properties;

namespace prileno.jalraLiaCommonLib.Controls
{
    public partial class ConnectionICAPropertiesControl : UserControl
    {
        /// <summary>
        /// The getter writes into and returns this same instance, so callers receive the object
        /// they last assigned, or the one made in the constructor.
        /// </summary>
        private ConnectionICAParams m_Params;

        /// <summary>
        /// Last port text that passed validation; it is restored whenever an edit fails to parse or
        /// is out of range.
        /// </summary>
        private string m_previousICAPort;
        /// <summary>
        /// Write-only; true disables the port box.
        /// </summary>
        public bool CsvMode
        {
            set
            {
                m_tbICAPort.Enabled = !value;
            }
        }

        public ConnectionICAPropertiesControl()
        {
            InitializeComponent();
            LoadResources();

            m_Params = new ConnectionICAParams();
        }

        private void LoadResources()
        {
            groupBoxConnection.Text = Resources.ConnectionICAProperties_GroupBoxConnection_Text;
            labelICAPort.Text = Resources.ConnectionICAProperties_LabelICAPort_Text;
            labelEncryption.Text = Resources.ConnectionICAProperties_LabelEncryption_Text;
            // Item order must match the numeric values of ICAEncryption, because Params casts
            // SelectedIndex straight to the enum: the third item added (index 2) becomes
            // (ICAEncryption)2. The audio and color lists below follow the same rule.
            m_cbEncryption.Items.Clear();
            m_cbEncryption.Items.Add(Resources.ConnectionICAProperties_Encryption_Basic_Text);
            m_cbEncryption.Items.Add(Resources.ConnectionICAProperties_Encryption_128BitLogon_Text);
            m_cbEncryption.Items.Add(Resources.ConnectionICAProperties_Encryption_40Bit_Text);
            m_cbEncryption.Items.Add(Resources.ConnectionICAProperties_Encryption_56Bit_Text);
            m_cbEncryption.Items.Add(Resources.ConnectionICAProperties_Encryption_128Bit_Text);

            groupBoxOptions.Text = Resources.ConnectionICAProperties_GroupBoxOptions_Text;
            m_cbLocalDrives.Text = Resources.ConnectionICAProperties_CheckBoxLocalDrives_Text;
            m_cbPrinter.Text = Resources.ConnectionICAProperties_CheckBoxPrinter_Text;
            m_cbLPTPort.Text = Resources.ConnectionICAProperties_CheckBoxLPTPort_Text;
            m_cbCOMPort.Text = Resources.ConnectionICAProperties_CheckBoxCOMPort_Text;


            groupBoxAudio.Text = Resources.ConnectionICAProperties_GroupBoxAudio_Text;
            m_cbRemoteAudio.Items.Clear();
            m_cbRemoteAudio.Items.Add(Resources.ConnectionICAProperties_RemoteAudio_None_Text);
            m_cbRemoteAudio.Items.Add(Resources.ConnectionICAProperties_RemoteAudio_Low_Text);
            m_cbRemoteAudio.Items.Add(Resources.ConnectionICAProperties_RemoteAudio_Medium_Text);
            m_cbRemoteAudio.Items.Add(Resources.ConnectionICAProperties_RemoteAudio_High_Text);

            groupBoxExperience.Text = Resources.ConnectionICAProperties_GroupBoxExperience_Text;
            m_cbCompression.Text = Resources.ConnectionICAProperties_CheckBoxCompression_Text;
            m_cbBitmapCaching.Text = Resources.ConnectionICAProperties_CheckBoxBitmapCaching_Text;
            m_cbQueue.Text = Resources.ConnectionICAProperties_CheckBoxQueue_Text;
            m_cbSessionReliability.Text = Resources.ConnectionICAProperties_CheckBoxSessionReliability_Text;

            groupBoxColors.Text = Resources.ConnectionICAProperties_GroupBoxColors_Text;
            m_cbColorDepth.Items.Clear();
            m_cbColorDepth.Items.Add(Resources.ConnectionICAProperties_ColorDepth_16_Text);
            m_cbColorDepth.Items.Add(Resources.ConnectionICAProperties_ColorDepth_256_Text);
            m_cbColorDepth.Items.Add(Resources.ConnectionICAProperties_ColorDepth_16Bit_Text);
            m_cbColorDepth.Items.Add(Resources.ConnectionICAProperties_ColorDepth_24Bit_Text);
        }

        public ConnectionICAParams Params
        {
            get
            {
                m_Params.Port = m_tbICAPort.Text;
                // With no selection, SelectedIndex is -1, so the enum receives -1.
                m_Params.Encryption = (ICAEncryption)m_cbEncryption.SelectedIndex;
                m_Params.LocalDrives = m_cbLocalDrives.Checked;
                m_Params.Printer = m_cbPrinter.Checked;
                m_Params.LPTPort = m_cbLPTPort.Checked;
                m_Params.COMPort = m_cbCOMPort.Checked;
                m_Params.Compression = m_cbCompression.Checked;
                m_Params.BitmapCaching = m_cbBitmapCaching.Checked;
                m_Params.Queue = m_cbQueue.Checked;
                m_Params.SessionReliability = m_cbSessionReliability.Checked;
                m_Params.RemoteAudio = (ICARemoteAudio)m_cbRemoteAudio.SelectedIndex;
                m_Params.ColorDepth = (ICAColorDepth)m_cbColorDepth.SelectedIndex;
                return m_Params;
            }
            set
            {
                m_Params = value;
                // Assigning Text raises TextChanged, so the incoming port runs through the range
                // check in m_tbICAPort_TextChanged.
                m_tbICAPort.Text = value.Port;
                m_previousICAPort = value.Port;
                // A ComboBox throws ArgumentOutOfRangeException for an index below -1 or past the
                // last item, so stored enum values must stay within the list.
                m_cbEncryption.SelectedIndex = (int)value.Encryption;
                m_cbLocalDrives.Checked = value.LocalDrives;
                m_cbPrinter.Checked = value.Printer;
                m_cbLPTPort.Checked = value.LPTPort;
                m_cbCOMPort.Checked = value.COMPort;
                m_cbCompression.Checked = value.Compression;
                m_cbBitmapCaching.Checked = value.BitmapCaching;
                m_cbQueue.Checked = value.Queue;
                m_cbSessionReliability.Checked = value.SessionReliability;
                m_cbRemoteAudio.SelectedIndex = (int)value.RemoteAudio;
                m_cbColorDepth.SelectedIndex = (int)value.ColorDepth;
            }
        }

        private void m_tbICAPort_TextChanged(object sender, EventArgs e)
        {
            // Empty text is allowed so the user can clear the box while typing; the last accepted
            // value stays as it was.
            if (m_tbICAPort.Text == null || m_tbICAPort.Text == string.Empty) return;
            int portNumber = 0;
            try
            {
                // The mask "09999" admits up to five digits, so values such as 70000 parse here
                // and are rejected only by the range check below.
                portNumber = Convert.ToInt32(m_tbICAPort.Text);
            }
            catch (Exception)
            {
                // Reverting Text raises TextChanged again, and the restored value passes and is
                // re-recorded.
                m_tbICAPort.Text = m_previousICAPort;
                return;
            }
            // "0" or "00000" fails the lower bound; "65536" fails the upper one, and both revert
            // to the previous text, for example "1494".
            if (portNumber > 65535 || portNumber < 1)
            {
                m_tbICAPort.Text = m_previousICAPort;
                return;
            }
            m_previousICAPort = m_tbICAPort.Text;
        }

        private void m_tbICAPort_KeyDown(object sender, KeyEventArgs e)
        {
            // Space is swallowed before it reaches the mask, which together with ResetOnSpace
            // being false keeps spaces out of the port.
            if (e.KeyCode == Keys.Space)
                e.SuppressKeyPress = true;
        }

    }
}
