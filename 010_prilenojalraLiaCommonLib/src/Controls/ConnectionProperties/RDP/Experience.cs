/*
 * Edits the experience settings of an RDP connection: the controls built by InitializeComponent
 * get localized captions and five color-depth entries, and the Params property maps between those
 * controls and a ConnectionRDPParams instance. The getter copies every control value into the held
 * instance and returns it. The setter adopts the given instance and pushes its values into the
 * controls. Every control, nested ones included, reruns the getter when it loses focus, so the
 * held instance follows edits without an explicit save.
 */
using System;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.RDP
{
    /// <summary>
    /// Class for extra RDP connection parameters (Experience tab)
    /// </summary>
    public partial class Experience : UserControl
    {
        /// <summary>
        /// Instance the controls are mirrored into. The setter replaces it with the caller's
        /// object, so later getter calls write into that same object.
        /// </summary>
        private ConnectionRDPParams m_Params;

        /// <summary>
        /// Constructor
        /// </summary>
        public Experience()
        {
            InitializeComponent();
            // Must follow InitializeComponent because it writes to the controls created there, and
            // it fills cbColors before any SelectedIndex can be set.
            LoadResources();
            // Defaults used until Params is assigned; the getter overwrites its fields from the
            // controls.
            m_Params = new ConnectionRDPParams();
            // Starts from this control's children, so the UserControl itself gets no handler.
            RegisterFocusLostHandlers(Controls);
        }

        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach( Control control in controls)
            {
                // Recursing first reaches the checkboxes and labels inside the table layout panel,
                // the only direct child; the panel itself is registered as well.
                RegisterFocusLostHandlers(control.Controls);
                control.LostFocus += ValueChanged;
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            // Params is read only for its side effect: the getter copies the control values into
            // m_Params, and the returned reference is discarded.
            var p = Params;
        }

        /// <summary>
        /// Loading resource
        /// </summary>
        private void LoadResources()
        {
            lblAppearance.Text = Properties.Resources.ConnectionProperties_LabelAppearance_Text;
            lblAllow.Text = Properties.Resources.ConnectionProperties_LabelAllowTheFollowing_Text;
            lblColorDepth.Text = Properties.Resources.ConnectionProperties_LabelColorDepth_Text;

            // The item order must match the index switches in Params: index 0 is the 256-color
            // entry and maps to ColorDepth8bpp, and index 4 maps to ColorDepth32bpp.
            cbColors.Items.Clear();
            cbColors.Items.Add(Properties.Resources.ConnectionRDPProperties_ColorDepth_256_Text);
            cbColors.Items.Add(Properties.Resources.ConnectionRDPProperties_ColorDepth_15Bit_Text);
            cbColors.Items.Add(Properties.Resources.ConnectionRDPProperties_ColorDepth_16Bit_Text);
            cbColors.Items.Add(Properties.Resources.ConnectionRDPProperties_ColorDepth_24Bit_Text);
            cbColors.Items.Add(Properties.Resources.ConnectionRDPProperties_ColorDepth_32Bit_Text);

            cbThemes.Text = Properties.Resources.ConnectionRDPProperties_CheckBoxThemes_Text;
            cbBmpCache.Text = Properties.Resources.ConnectionRDPProperties_CheckBoxBitmapCaching_Text;
            cbSmartSizing.Text = Properties.Resources.ConnectionRDPProperties_CheckBoxSmartSizing_Text;
            cbDesktopBackground.Text = Properties.Resources.ConnectionRDPProperties_CheckBoxBackground_Text;
            cbShowContentsWhileDraggin.Text = Properties.Resources.ConnectionRDPProperties_CheckBoxWindowDrag_Text;
            cbFontSmoothing.Text = Properties.Resources.ConnectionRDPProperties_CheckBoxFontSmoothing_Text;
            cbDesktopComposition.Text = Properties.Resources.ConnectionRDPProperties_CheckBoxDesktopComposition_Text;

        }

        /// <summary>
        /// Property for RDP params
        /// </summary>
        public ConnectionRDPParams Params
        {
            get
            {
                // Add values to the parameter class
                switch (cbColors.SelectedIndex)
                {
                    // When nothing is selected (SelectedIndex -1), no case matches and ColorDepth
                    // keeps its previous value. For example, index 2 sets ColorDepth16bpp.
                    case 0:
                        m_Params.ColorDepth = RDPColorDepth.ColorDepth8bpp;
                        break;
                    case 1:
                        m_Params.ColorDepth = RDPColorDepth.ColorDepth15bpp;
                        break;
                    case 2:
                        m_Params.ColorDepth = RDPColorDepth.ColorDepth16bpp;
                        break;
                    case 3:
                        m_Params.ColorDepth = RDPColorDepth.ColorDepth24bpp;
                        break;
                    case 4:
                        m_Params.ColorDepth = RDPColorDepth.ColorDepth32bpp;
                        break;
                }
                // Each checkbox is copied unconditionally, and the getter returns m_Params itself
                // rather than a copy.
                m_Params.Themes = cbThemes.Checked;
                m_Params.BitmapCaching = cbBmpCache.Checked;
                m_Params.SmartSizing = cbSmartSizing.Checked;
                m_Params.DirectX = cbDirectX.Checked;
                m_Params.DesktopBackground = cbDesktopBackground.Checked;
                m_Params.WindowDrag = cbShowContentsWhileDraggin.Checked;
                m_Params.EnableFontSmoothing = cbFontSmoothing.Checked;
                m_Params.EnableDesktopComposition = cbDesktopComposition.Checked;

                // return the params
                return m_Params;
            }
            set
            {
                // Set he values
                m_Params = value;
                // A null value throws here. A ColorDepth outside these five cases leaves the combo
                // box selection as it was.
                switch (m_Params.ColorDepth)
                {
                    case RDPColorDepth.ColorDepth8bpp:
                        cbColors.SelectedIndex = 0;
                        break;
                    case RDPColorDepth.ColorDepth15bpp:
                        cbColors.SelectedIndex = 1;
                        break;
                    case RDPColorDepth.ColorDepth16bpp:
                        cbColors.SelectedIndex = 2;
                        break;
                    case RDPColorDepth.ColorDepth24bpp:
                        cbColors.SelectedIndex = 3;
                        break;
                    case RDPColorDepth.ColorDepth32bpp:
                        cbColors.SelectedIndex = 4;
                        break;
                }
                cbThemes.Checked = m_Params.Themes;
                cbBmpCache.Checked = m_Params.BitmapCaching;
                cbSmartSizing.Checked = m_Params.SmartSizing;
                cbDirectX.Checked = m_Params.DirectX;
                cbDesktopBackground.Checked = m_Params.DesktopBackground;
                cbShowContentsWhileDraggin.Checked = m_Params.WindowDrag;
                cbFontSmoothing.Checked = m_Params.EnableFontSmoothing;
                cbDesktopComposition.Checked = m_Params.EnableDesktopComposition;
            }
        }
    }
}
