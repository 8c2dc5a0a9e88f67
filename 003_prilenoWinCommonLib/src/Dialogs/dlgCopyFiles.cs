/*
 * Progress window with no copying of its own: it exposes its label, progress bar and Cancel
 * button, plus an Aborted flag. Code that holds the form can write to the label and bar through
 * the public properties and read Aborted. Pressing Cancel sets the flag and replaces the label
 * text. Captions come from resource strings on Load, overwriting the designer text.
 */
using Microsoft.VisualBasic;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace prileno.WinCommonLib.Dialogs
{
    //***********************************************************************
    // Method :    dlgCopyFiles
    // Purpose:    form for running copy process
    //***********************************************************************

    public class dlgCopyFiles : System.Windows.Forms.Form
    {
        //*****************************************************************
        // Constructor
        //*****************************************************************
        public dlgCopyFiles()
        {
            Load += dlgCopyFiles_Load;
            // Starts false; only the Cancel click or the public setter changes it, and nothing
            // resets it after an abort.
            _Aborted = false;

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

        internal virtual System.Windows.Forms.Button btnCancel
        {
            get
            {
                return _btnCancel;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // The Click handler moves from the old button to the new one, so replacing the
                // button through ButtonCancel keeps the abort behaviour and never attaches it
                // twice.
                EventHandler eventHandler = btnCancel_Click;
                // remove all binaries for the event if it is associated already.
                if (_btnCancel != null)
                {
                    _btnCancel.Click -= eventHandler;
                }

                _btnCancel = value;
                // add the event
                if (_btnCancel != null)
                {
                    _btnCancel.Click += eventHandler;
                }
            }
        }


        internal virtual System.Windows.Forms.ProgressBar pbCopyFiles
        {
            get
            {
                return _pbCopyFiles;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _pbCopyFiles = value;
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
            pbCopyFiles = new ProgressBar();
            btnCancel = new Button();
            gbCopyFiles.SuspendLayout();
            SuspendLayout();
            // 
            // gbCopyFiles
            // 
            gbCopyFiles.Controls.Add(lblCopyText);
            gbCopyFiles.Controls.Add(pbCopyFiles);
            gbCopyFiles.Location = new Point(8, 8);
            gbCopyFiles.Name = "gbCopyFiles";
            gbCopyFiles.Size = new Size(320, 133);
            gbCopyFiles.TabIndex = 0;
            gbCopyFiles.TabStop = false;
            // 
            // lblCopyText
            // 
            lblCopyText.Location = new Point(8, 17);
            lblCopyText.Name = "lblCopyText";
            lblCopyText.Size = new Size(304, 77);
            lblCopyText.TabIndex = 6;
            lblCopyText.Text = "Label1";
            // 
            // pbCopyFiles
            // 
            pbCopyFiles.Location = new Point(8, 97);
            pbCopyFiles.Name = "pbCopyFiles";
            pbCopyFiles.Size = new Size(304, 24);
            pbCopyFiles.TabIndex = 5;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            btnCancel.Location = new Point(128, 147);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            // dlgCopyFiles
            AutoScaleBaseSize = new Size(5, 13);
            CancelButton = btnCancel;
            ClientSize = new Size(336, 178);
            Controls.Add(btnCancel);
            Controls.Add(gbCopyFiles);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgCopyFiles";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Copy files to mastershare";
            gbCopyFiles.ResumeLayout(false);
            ResumeLayout(false);

        }

        public bool Aborted
        {
            get
            {
                return _Aborted;
            }
            set
            {
                _Aborted = value;
            }
        }

        /// <summary>
        /// Returns the same Label instance shown in the group box, so text set on it shows at once.
        /// </summary>
        public Label MessageLabel
        {
            get
            {
                return lblCopyText;
            }
            set
            {
                lblCopyText = value;
            }
        }

        /// <summary>
        /// Returns the live bar inside the group box; its Minimum, Maximum and Value keep the
        /// ProgressBar defaults until set.
        /// </summary>
        public ProgressBar Progressbar
        {
            get
            {
                return pbCopyFiles;
            }
            set
            {
                pbCopyFiles = value;
            }
        }

        /// <summary>
        /// Assigning here goes through the btnCancel setter, which rewires the Click handler.
        /// </summary>
        public Button ButtonCancel
        {
            get
            {
                return btnCancel;
            }
            set
            {
                btnCancel = value;
            }
        }

        /// <summary>
        /// Load fires after InitializeComponent and before the form is shown, so any label text
        /// written before showing is replaced here.
        /// </summary>
        private void dlgCopyFiles_Load(object sender, EventArgs e)
        {
            Text = My.Resources.Strings.dlgCopyFiles_Title_Text;
            lblCopyText.Text = My.Resources.Strings.General_Label_Copy_Text;
        }

        /// <summary>
        /// Cancel also carries DialogResult Cancel, so under ShowDialog the click ends the dialog
        /// as well as setting the flag.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is set first, so the abort is recorded even if setting the label fails;
                // any exception is discarded.
                _Aborted = true;
                lblCopyText.Text = My.Resources.Strings.dlgCopyFiles_Action_Aborted_Text;
            }
            catch (Exception ex)
            {
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox _gbCopyFiles;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.ProgressBar _pbCopyFiles;
        private System.Windows.Forms.Label _lblCopyText;
        /// <summary>
        /// Abort flag shared by the Cancel handler and the Aborted property.
        /// </summary>
        private bool _Aborted;
    }
}
