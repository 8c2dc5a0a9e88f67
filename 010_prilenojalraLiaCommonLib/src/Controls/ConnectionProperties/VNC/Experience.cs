/*
 * Binds a VNC connection's experience settings (view-only, auto-size mode, 8-bit color, custom
 * compression and JPEG quality) between a ConnectionVNCParams object and the controls built by
 * InitializeComponent. The Params setter pushes an object's values into the controls, and the
 * getter copies the controls back into the stored object before returning it. Every control in the
 * tree also gets a LostFocus handler that reads Params, so the stored object is refreshed whenever
 * focus leaves a control. Checking either compression box enables or disables its trackbar and
 * range labels.
 */
using System;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Properties;

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.VNC
{
    public partial class Experience : UserControl
    {
        public Experience()
        {
            InitializeComponent();
            LoadResources();

            // A default object exists before any setter call, so reading Params, including from
            // the focus-lost handlers, always has an object to write into.
            m_Params = new ConnectionVNCParams();

            //------------------------------------------------------------
            //Capture the lost event of the keyboard value changing of the focus control in order to transfer the value
            //------------------------------------------------------------
            RegisterFocusLostHandlers(Controls);
        }

        /// <summary>
        /// Recurses depth-first, registering a container's children before the container, so
        /// controls nested inside tableLayoutPanel1 are covered too.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (var ctrl in controls)
            {
                // Register handlers on the child
                RegisterFocusLostHandlers(((Control)ctrl).Controls);

                // Register a handler on the child itself
                ((Control)ctrl).LostFocus += ValueChanged;
            }
 
        }
        private void ValueChanged(object sender, EventArgs e)
        {
            // Reading the getter copies every control's current value into m_Params as a side
            // effect; the returned reference itself is discarded.
            var d = Params;
        }

        private void LoadResources()
        {
            lblAppearance.Text = Resources.ConnectionProperties_LabelAppearance_Text;
            lblCompressionAndQuality.Text = Resources.ConnectionVNCProperties_LabelCompressionAndQuality_Text;

            chkViewOnly.Text = Resources.ConnectionVNCProperties_CheckBoxViewOnly_Text;
            lblAutoSizeMode.Text = Resources.ConnectionVNCProperties_AutoSizeMode_Text;
            cbAutoSizeMode.Items.Clear();
            cbAutoSizeMode.Items.Add(Resources.ConnectionVNCProperties_AutoSizeMode_FreeAutoSize_Text);
            cbAutoSizeMode.Items.Add(Resources.ConnectionVNCProperties_AutoSizeMode_AspectAutoSize_Text);
            cbAutoSizeMode.Items.Add(Resources.ConnectionVNCProperties_AutoSizeMode_NoAutoSize_Text);
            chkCustomCompression.Text = Resources.ConnectionVNCProperties_CheckBoxCustomCompression_Text;
            chkJpegQuality.Text = Resources.ConnectionVNCProperties_CheckBoxJPEGCompression_Text;
            chk8BitColorMode.Text = Resources.ConnectionVNCProperties_CheckBox8BitColor_Text;

            // Range labels come from the trackbars: 1 and 9 for custom compression, 0 and 9 for
            // JPEG with the designer settings.
            lblCustomCompressionMin.Text = tbCustomCompression.Minimum.ToString();
            lblCustomCompressionMax.Text = tbCustomCompression.Maximum.ToString();

            lblJpegCompressionMin.Text = tbJpegCompression.Minimum.ToString();
            lblJpegCompressionMax.Text = tbJpegCompression.Maximum.ToString();
            tbCustomCompression.ValueChanged += tbCustomCompression_ValueChanged;
            // Called directly with null arguments so each tooltip shows the starting value before
            // the trackbar is first moved.
            tbCustomCompression_ValueChanged(null, null);
            tbJpegCompression.ValueChanged += tbJpegCompression_ValueChanged;
            tbJpegCompression_ValueChanged(null, null);
        }

        void tbJpegCompression_ValueChanged(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(tbJpegCompression, tbJpegCompression.Value.ToString());
        }

        void tbCustomCompression_ValueChanged(object sender, EventArgs e)
        {
            toolTip2.SetToolTip(tbCustomCompression, tbCustomCompression.Value.ToString());
        }

        public ConnectionVNCParams Params
        {
            get
            {
                m_Params.ViewOnly = chkViewOnly.Checked;
                // Items added in LoadResources (free, aspect, none) map to VNCAutoSizeMode by
                // index, so both orders must stay matched.
                m_Params.AutoSizeMode = (VNCAutoSizeMode)cbAutoSizeMode.SelectedIndex;
                m_Params.CustomCompression = chkCustomCompression.Checked;
                m_Params.CustomCompressionValue = tbCustomCompression.Value;
                m_Params.JPEGCompression = chkJpegQuality.Checked;
                m_Params.JPEGCompressionValue = tbJpegCompression.Value;
                m_Params.Enable8BitColor = chk8BitColorMode.Checked;
                return m_Params;
            }
            set
            {
                // The passed object is kept by reference, so later getter calls write control
                // values back into that same object.
                m_Params = value;
                chkViewOnly.Checked = value.ViewOnly;
                cbAutoSizeMode.SelectedIndex = (int)value.AutoSizeMode;
                chkCustomCompression.Checked = value.CustomCompression;
                SwitchCustomCompressionEnabledState();
                // The checkbox and enabled state are set first; TrackBar.Value throws
                // ArgumentOutOfRangeException outside Minimum..Maximum (1..9 here, 0..9 for JPEG).
                tbCustomCompression.Value = value.CustomCompressionValue;
                chkJpegQuality.Checked = value.JPEGCompression;
                SwitchJpegCompressionEnabledState();
                tbJpegCompression.Value = value.JPEGCompressionValue;
                chk8BitColorMode.Checked = value.Enable8BitColor;
            }
        }

        /// <summary>
        /// Called from both the setter and the CheckedChanged handler so the trackbar and its range
        /// labels follow the checkbox.
        /// </summary>
        private void SwitchCustomCompressionEnabledState()
        {
            tbCustomCompression.Enabled =
                lblCustomCompressionMax.Enabled =
                lblCustomCompressionMin.Enabled = chkCustomCompression.Checked;
        }

        private void SwitchJpegCompressionEnabledState()
        {
            tbJpegCompression.Enabled =
                lblJpegCompressionMax.Enabled =
                lblJpegCompressionMin.Enabled = chkJpegQuality.Checked;
        }

        private void chkCustomCompression_CheckedChanged(object sender, EventArgs e)
        {
            SwitchCustomCompressionEnabledState();
        }

        private void chkJpegCompression_CheckedChanged(object sender, EventArgs e)
        {
            SwitchJpegCompressionEnabledState();
        }
    }
}
