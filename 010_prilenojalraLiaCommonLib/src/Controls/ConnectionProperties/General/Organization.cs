using System;
using System.Windows.Forms;
using prileno.vCCCommonLib.Helper;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.General
{
    /// <summary>
    /// UserControl which implements the Miscellaneous tab of the ConnectionProperties dialog: the
    /// connection's description.
    /// </summary>
    public partial class Organization : UserControl
    {
        /// <summary>
        /// The getter writes the current control values into this instance before returning it, and
        /// the setter replaces it.
        /// </summary>
        private ConnectionGeneralParams m_Params;
        private TreeNodeHelper m_TreeNodeHelper;

        /// <summary>
        /// Constructor
        /// </summary>
        public Organization(TreeNodeHelper treeNodeHelper)
        {
            m_TreeNodeHelper = treeNodeHelper;

            InitializeComponent();
            LoadResources();
            m_Params = new ConnectionGeneralParams();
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
            lblMiscellaneous.Text = Properties.Resources.ConnectionProperties_TabPageMiscellaneous_Text;
            lblDescription.Text = Properties.Resources.ConnectionGeneralProperties_LabelDescription_Text;
        }

        /// <summary>
        /// Get/set the params; this page edits only the description
        /// </summary>
        public ConnectionGeneralParams Params
        {
            get
            {
                m_Params.Description = txtDescription.Text;
                return m_Params;
            }
            set
            {
                m_Params = value;
                txtDescription.Text = value.Description;
            }
        }
    }
}
