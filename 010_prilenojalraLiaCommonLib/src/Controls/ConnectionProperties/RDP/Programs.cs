using System;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.RDP
{
    /// <summary>
    /// Class for the program started in the RDP session (Programs tab)
    /// </summary>
    public partial class Programs : UserControl
    {
        /// <summary>
        /// The getter writes the current control values into this instance before returning it, and
        /// the setter replaces it.
        /// </summary>
        private ConnectionRDPAdvancedParams m_Params;

        /// <summary>
        /// Constructor
        /// </summary>
        public Programs()
        {
            InitializeComponent();
            LoadResources();
            m_Params = new ConnectionRDPAdvancedParams();
            cbUseStartProgram_CheckedChanged(null, null);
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
            lblStartProgram.Text = Properties.Resources.ConnectionRDPAdvancedProperties_StartProgram_GroupBox_Text;
            cbUseStartProgram.Text = Properties.Resources.ConnectionRDPAdvancedProperties_StartProgram_UseStartProgram_Text;
            lblProgramPath.Text = Properties.Resources.ConnectionRDPAdvancedProperties_StartProgram_StartProgram_Text;
            lblWorkDir.Text = Properties.Resources.ConnectionRDPAdvancedProperties_StartProgram_WorkDir_Text;
        }

        /// <summary>
        /// Property for the advanced RDP params; this page edits only the start program
        /// </summary>
        public ConnectionRDPAdvancedParams Params
        {
            get
            {
                m_Params.UseStartProgram = cbUseStartProgram.Checked;
                m_Params.StartProgram = txtProgramPath.Text;
                m_Params.WorkDir = txtWorkDir.Text;
                return m_Params;
            }
            set
            {
                m_Params = value;
                cbUseStartProgram.Checked = value.UseStartProgram;
                txtProgramPath.Text = value.StartProgram;
                txtWorkDir.Text = value.WorkDir;
            }
        }

        /// <summary>
        /// The path and folder are only editable while a start program is used.
        /// </summary>
        private void cbUseStartProgram_CheckedChanged(object sender, EventArgs e)
        {
            txtProgramPath.Enabled = cbUseStartProgram.Checked;
            txtWorkDir.Enabled = cbUseStartProgram.Checked;
        }
    }
}
