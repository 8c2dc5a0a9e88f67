namespace prileno.jalraLiaControls.Dialogs {
    partial class ConnectionWizardPage1 {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.panImport = new System.Windows.Forms.Panel();
            this.txtCSVPath = new System.Windows.Forms.TextBox();
            this.panSepButton = new System.Windows.Forms.Panel();
            this.lblCSVFile = new System.Windows.Forms.Label();
            this.cmdSelectCSV = new System.Windows.Forms.Button();
            this.rbImportAD = new System.Windows.Forms.RadioButton();
            this.rbImport = new System.Windows.Forms.RadioButton();
            this.rbItem = new System.Windows.Forms.RadioButton();
            this.panSuffix = new System.Windows.Forms.Panel();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.cbSuffix = new System.Windows.Forms.CheckBox();
            this.panImport.SuspendLayout();
            this.panSuffix.SuspendLayout();
            this.SuspendLayout();
            // 
            // panImport
            // 
            this.panImport.Controls.Add(this.txtCSVPath);
            this.panImport.Controls.Add(this.panSepButton);
            this.panImport.Controls.Add(this.lblCSVFile);
            this.panImport.Controls.Add(this.cmdSelectCSV);
            this.panImport.Dock = System.Windows.Forms.DockStyle.Top;
            this.panImport.Location = new System.Drawing.Point(32, 56);
            this.panImport.Name = "panImport";
            this.panImport.Padding = new System.Windows.Forms.Padding(18, 0, 0, 0);
            this.panImport.Size = new System.Drawing.Size(466, 21);
            this.panImport.TabIndex = 2;
            this.panImport.Visible = false;
            // 
            // txtCSVPath
            // 
            this.txtCSVPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCSVPath.Location = new System.Drawing.Point(81, 0);
            this.txtCSVPath.MaxLength = 200;
            this.txtCSVPath.Name = "txtCSVPath";
            this.txtCSVPath.Size = new System.Drawing.Size(351, 20);
            this.txtCSVPath.TabIndex = 2;
            // 
            // panSepButton
            // 
            this.panSepButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.panSepButton.Location = new System.Drawing.Point(432, 0);
            this.panSepButton.Name = "panSepButton";
            this.panSepButton.Size = new System.Drawing.Size(8, 21);
            this.panSepButton.TabIndex = 0;
            // 
            // lblCSVFile
            // 
            this.lblCSVFile.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblCSVFile.Location = new System.Drawing.Point(18, 0);
            this.lblCSVFile.Name = "lblCSVFile";
            this.lblCSVFile.Size = new System.Drawing.Size(63, 21);
            this.lblCSVFile.TabIndex = 1;
            this.lblCSVFile.Text = "&File:";
            this.lblCSVFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdSelectCSV
            // 
            this.cmdSelectCSV.AutoSize = true;
            this.cmdSelectCSV.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdSelectCSV.Location = new System.Drawing.Point(440, 0);
            this.cmdSelectCSV.Name = "cmdSelectCSV";
            this.cmdSelectCSV.Size = new System.Drawing.Size(26, 21);
            this.cmdSelectCSV.TabIndex = 3;
            this.cmdSelectCSV.Text = "...";
            this.cmdSelectCSV.Click += new System.EventHandler(this.cmdSelectCSV_Click);
            // 
            // rbImportAD
            // 
            this.rbImportAD.AutoSize = true;
            this.rbImportAD.Dock = System.Windows.Forms.DockStyle.Top;
            this.rbImportAD.Location = new System.Drawing.Point(32, 77);
            this.rbImportAD.Name = "rbImportAD";
            this.rbImportAD.Padding = new System.Windows.Forms.Padding(0, 2, 0, 6);
            this.rbImportAD.Size = new System.Drawing.Size(466, 25);
            this.rbImportAD.TabIndex = 3;
            this.rbImportAD.Text = "Import from &Active Directory";
            this.rbImportAD.CheckedChanged += new System.EventHandler(this.rbImportAD_CheckedChanged);
            // 
            // rbImport
            // 
            this.rbImport.AutoSize = true;
            this.rbImport.Dock = System.Windows.Forms.DockStyle.Top;
            this.rbImport.Location = new System.Drawing.Point(32, 31);
            this.rbImport.Name = "rbImport";
            this.rbImport.Padding = new System.Windows.Forms.Padding(0, 2, 0, 6);
            this.rbImport.Size = new System.Drawing.Size(466, 25);
            this.rbImport.TabIndex = 1;
            this.rbImport.Text = "Select an &import file (*.csv) to create several servers simultaneously";
            this.rbImport.CheckedChanged += new System.EventHandler(this.rbImport_CheckedChanged);
            // 
            // rbItem
            // 
            this.rbItem.AutoSize = true;
            this.rbItem.Checked = true;
            this.rbItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.rbItem.Location = new System.Drawing.Point(32, 8);
            this.rbItem.Name = "rbItem";
            this.rbItem.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.rbItem.Size = new System.Drawing.Size(466, 23);
            this.rbItem.TabIndex = 0;
            this.rbItem.TabStop = true;
            this.rbItem.Text = "Enter a name for the new &server";
            // 
            // panSuffix
            // 
            this.panSuffix.Controls.Add(this.txtSuffix);
            this.panSuffix.Controls.Add(this.cbSuffix);
            this.panSuffix.Dock = System.Windows.Forms.DockStyle.Top;
            this.panSuffix.Location = new System.Drawing.Point(32, 102);
            this.panSuffix.Name = "panSuffix";
            this.panSuffix.Size = new System.Drawing.Size(466, 21);
            this.panSuffix.TabIndex = 4;
            this.panSuffix.Visible = false;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Enabled = false;
            this.txtSuffix.Location = new System.Drawing.Point(157, 0);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Size = new System.Drawing.Size(275, 20);
            this.txtSuffix.TabIndex = 1;
            // 
            // cbSuffix
            // 
            this.cbSuffix.AutoSize = true;
            this.cbSuffix.Location = new System.Drawing.Point(18, 2);
            this.cbSuffix.Name = "cbSuffix";
            this.cbSuffix.Size = new System.Drawing.Size(132, 17);
            this.cbSuffix.TabIndex = 0;
            this.cbSuffix.Text = "&Computer Name suffix:";
            this.cbSuffix.UseVisualStyleBackColor = true;
            this.cbSuffix.CheckedChanged += new System.EventHandler(this.cbSuffix_CheckedChanged);
            // 
            // ConnectionWizardPage1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panSuffix);
            this.Controls.Add(this.rbImportAD);
            this.Controls.Add(this.panImport);
            this.Controls.Add(this.rbImport);
            this.Controls.Add(this.rbItem);
            this.Name = "ConnectionWizardPage1";
            this.Padding = new System.Windows.Forms.Padding(32, 8, 32, 0);
            this.Size = new System.Drawing.Size(530, 265);
            this.panImport.ResumeLayout(false);
            this.panImport.PerformLayout();
            this.panSuffix.ResumeLayout(false);
            this.panSuffix.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rbImport;
        private System.Windows.Forms.RadioButton rbItem;
        private System.Windows.Forms.RadioButton rbImportAD;
        private System.Windows.Forms.Panel panImport;
        private System.Windows.Forms.TextBox txtCSVPath;
        private System.Windows.Forms.Label lblCSVFile;
        private System.Windows.Forms.Button cmdSelectCSV;
        private System.Windows.Forms.Panel panSepButton;
        private System.Windows.Forms.Panel panSuffix;
        private System.Windows.Forms.CheckBox cbSuffix;
        private System.Windows.Forms.TextBox txtSuffix;

    }
}
