/*
 * Shows and edits the ICA appearance and experience settings of a ConnectionICAParams: colour
 * depth, smart sizing, compression, bitmap caching and input queueing. The constructor fills the
 * captions and the colour list, then hooks LostFocus on every nested control, so leaving any
 * control reads Params and copies the current control values into the held instance. The Params
 * setter swaps in a new instance and pushes its values into the controls; the getter writes the
 * controls back into that instance and returns it.
 */
using System;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.ICA
{
    /// <summary>
    /// Class for extra ICA connection parameters (Experience tab)
    /// </summary>
    public partial class Experience : UserControl
    {
        /// <summary>
        /// Starts as a fresh instance so the getter works before any Params assignment; afterwards
        /// it is whatever instance was last set.
        /// </summary>
        private ConnectionICAParams m_Params;

        /// <summary>
        /// Constructor
        /// </summary>
        public Experience()
        {
            InitializeComponent();
            LoadResources();
            m_Params = new ConnectionICAParams();
            // Must follow InitializeComponent, since the controls it walks are created there.
            RegisterFocusLostHandlers(Controls);
        }

        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                // Recursing first reaches the controls inside the table panel, which are not
                // direct children of this control.
                RegisterFocusLostHandlers(control.Controls);
                control.LostFocus += ValueChanged;
            }
        }

        /// <summary>
        /// The result is discarded; only the copying side effect of the getter matters.
        /// </summary>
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
            lblAppearance.Text = Properties.Resources.ConnectionICAProperties_GroupBoxAppearance_Text;
            lblColorDepth.Text = Properties.Resources.ConnectionProperties_LabelColorDepth_Text;
            cbSmartSizing.Text = Properties.Resources.ConnectionRDPProperties_CheckBoxSmartSizing_Text;
            lblExperience.Text = Properties.Resources.ConnectionICAProperties_GroupBoxExperience_Text;
            cbCompression.Text = Properties.Resources.ConnectionICAProperties_CheckBoxCompression_Text;
            cbBmpCache.Text = Properties.Resources.ConnectionICAProperties_CheckBoxBitmapCaching_Text;
            cbQueue.Text = Properties.Resources.ConnectionICAProperties_CheckBoxQueue_Text;

            // The item order must match the ICAColorDepth values, as the index is cast to the enum.
            cbColors.Items.Clear();
            cbColors.Items.Add(Properties.Resources.ConnectionICAProperties_ColorDepth_16_Text);
            cbColors.Items.Add(Properties.Resources.ConnectionICAProperties_ColorDepth_256_Text);
            cbColors.Items.Add(Properties.Resources.ConnectionICAProperties_ColorDepth_16Bit_Text);
            cbColors.Items.Add(Properties.Resources.ConnectionICAProperties_ColorDepth_24Bit_Text);
            cbColors.Items.Add(Properties.Resources.ConnectionICAProperties_ColorDepth_32Bit_Text);
        }

        /// <summary>
        /// Property for ICA params
        /// </summary>
        public ConnectionICAParams Params
        {
            get
            {
                // With no selection the colour depth keeps its value.
                if (cbColors.SelectedIndex > -1)
                {
                    // Example: picking the fourth entry gives index 3, stored as the ICAColorDepth
                    // value 3.
                    m_Params.ColorDepth = (ICAColorDepth)cbColors.SelectedIndex;
                }
                // The check boxes are always copied, even when no colour is selected.
                m_Params.SmartSizing = cbSmartSizing.Checked;
                m_Params.Compression = cbCompression.Checked;
                m_Params.BitmapCaching = cbBmpCache.Checked;
                m_Params.Queue = cbQueue.Checked;
                return m_Params;
            }
            set
            {
                m_Params = value;
                // Example: a ColorDepth of value 2 selects the third entry, the ColorDepth_16Bit
                // text.
                cbColors.SelectedIndex = (int)value.ColorDepth;
                cbSmartSizing.Checked = value.SmartSizing;
                cbCompression.Checked = value.Compression;
                cbBmpCache.Checked = value.BitmapCaching;
                cbQueue.Checked = value.Queue;
            }
        }
    }
}
