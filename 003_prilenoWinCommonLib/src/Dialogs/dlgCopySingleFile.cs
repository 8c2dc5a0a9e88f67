/*
 * Copies one file while showing a small auto-sized window naming the source, and reports the
 * outcome through DialogResult. The path constructors store source, destination and the
 * VisualBasic UI and cancel options. Load fills the caption and label, and Shown performs the
 * copy, after which setting DialogResult ends a modal dialog. The two-argument form shows all copy
 * dialogs and throws on user cancel, which here becomes Cancel.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace prileno.WinCommonLib.Dialogs
{
    //***********************************************************************
    // Method :    dlgCopySingleFile
    // Purpose:    form for running copy process
    //***********************************************************************

    public class dlgCopySingleFile : System.Windows.Forms.Form
    {
        //*****************************************************************
        // Constructor
        //*****************************************************************
        public dlgCopySingleFile()
        {
            Load += dlgCopySingleFile_Load;
            // Copying on Shown rather than Load means the form is already visible when the copy,
            // which runs on the UI thread and blocks it, begins.
            Shown += dlgCopySingleFile_Shown;

            //This call is required by the Windows Form Designer.
            InitializeComponent();

        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        internal virtual System.Windows.Forms.GroupBox gbCopyFiles
        {
            get
            {
                return _gbCopyFiles;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _gbCopyFiles = value;
            }
        }

        internal virtual System.Windows.Forms.Label lblCopyText
        {
            get
            {
                return _lblCopyText;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblCopyText = value;
            }
        }


        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            gbCopyFiles = new GroupBox();
            lblCopyText = new Label();
            gbCopyFiles.SuspendLayout();
            SuspendLayout();
            // 
            // gbCopyFiles
            // 
            gbCopyFiles.AutoSize = true;
            gbCopyFiles.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            gbCopyFiles.Controls.Add(lblCopyText);
            gbCopyFiles.Dock = DockStyle.Fill;
            gbCopyFiles.Location = new Point(8, 8);
            gbCopyFiles.Name = "gbCopyFiles";
            gbCopyFiles.Padding = new Padding(8);
            gbCopyFiles.Size = new Size(171, 108);
            gbCopyFiles.TabIndex = 0;
            gbCopyFiles.TabStop = false;
            // 
            // lblCopyText
            // 
            lblCopyText.AutoSize = true;
            lblCopyText.Dock = DockStyle.Fill;
            lblCopyText.Location = new Point(8, 21);
            lblCopyText.Name = "lblCopyText";
            lblCopyText.Size = new Size(39, 13);
            lblCopyText.TabIndex = 6;
            lblCopyText.Text = "Label1";
            // dlgCopySingleFile
            AutoScaleMode = AutoScaleMode.Inherit;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = SystemColors.Control;
            ClientSize = new Size(187, 124);
            Controls.Add(gbCopyFiles);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgCopySingleFile";
            Padding = new Padding(8);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Copy files to mastershare";
            gbCopyFiles.ResumeLayout(false);
            gbCopyFiles.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        /// <summary>
        /// Defaults: all progress and error dialogs are shown, and a user cancel throws
        /// OperationCanceledException.
        /// </summary>
        public dlgCopySingleFile(string sourceName, string destName) : this(sourceName, destName, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.UICancelOption.ThrowException)
        {

        }

        /// <summary>
        /// Chains to the parameterless constructor first, so handlers and controls exist before the
        /// fields are stored for Load and Shown.
        /// </summary>
        public dlgCopySingleFile(string sourceName, string destName, Microsoft.VisualBasic.FileIO.UIOption showUI, Microsoft.VisualBasic.FileIO.UICancelOption cancelOption) : this()
        {
            _sourceName = sourceName;
            _destName = destName;
            _showUI = showUI;
            _cancelOption = cancelOption;
        }

        private void dlgCopySingleFile_Load(object sender, EventArgs e)
        {
            Text = My.Resources.Strings.dlgCopyFiles_Title_Text;
            // The resource format string receives the source path as its first argument.
            lblCopyText.Text = string.Format(My.Resources.Strings.General_Label_Copy_Singlefile, _sourceName);
        }

        private void dlgCopySingleFile_Shown(object sender, EventArgs e)
        {
            try
            {
                // Any exception, including the cancel thrown under ThrowException, yields Cancel;
                // with DoNothing a user cancel returns normally and the result is OK.
                My.MyProject.Computer.FileSystem.CopyFile(_sourceName, _destName, _showUI, _cancelOption);
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox _gbCopyFiles;
        private System.Windows.Forms.Label _lblCopyText;
        /// <summary>
        /// Set only by the path constructors; after the parameterless one they stay null, the copy
        /// throws and the form ends with Cancel.
        /// </summary>
        string _sourceName;
        string _destName;
        Microsoft.VisualBasic.FileIO.UIOption _showUI;
        Microsoft.VisualBasic.FileIO.UICancelOption _cancelOption;
    }
}
