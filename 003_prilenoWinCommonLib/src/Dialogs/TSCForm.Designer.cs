using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace prileno.WinCommonLib.Dialogs
{
    //***********************************************************************
    // Method :    TSCForm
    // Purpose:    Form dislaying RDP session
    //***********************************************************************
    internal partial class TSCForm : Form
    {
        private System.Windows.Forms.Panel _panFill;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(TSCForm));
            panFill = new System.Windows.Forms.Panel();
            SuspendLayout();
            // 
            // panFill
            // 
            panFill.Dock = DockStyle.Fill;
            panFill.Location = new System.Drawing.Point(0, 0);
            panFill.Name = "panFill";
            panFill.Size = new System.Drawing.Size(892, 666);
            panFill.TabIndex = 0;
            // 
            // TSCForm
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(892, 666);
            Controls.Add(panFill);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "TSCForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "TSCForm";
            WindowState = FormWindowState.Maximized;
            ResumeLayout(false);
        }
        internal virtual System.Windows.Forms.Panel panFill
        {
            get
            {
                return _panFill;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _panFill = value;
            }
        }
    }
}
