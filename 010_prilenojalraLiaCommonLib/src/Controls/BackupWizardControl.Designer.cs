namespace prileno.jalraLiaCommonLib.Controls
{
    partial class BackupWizardControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelSelectFeature = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.labelClickFinish = new System.Windows.Forms.Label();
            this.checkBoxMakePublic = new System.Windows.Forms.CheckBox();
            this.checkBoxOverwrite = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelSelectFeature
            // 
            this.labelSelectFeature.AutoSize = true;
            this.labelSelectFeature.Location = new System.Drawing.Point(16, 16);
            this.labelSelectFeature.Name = "labelSelectFeature";
            this.labelSelectFeature.Size = new System.Drawing.Size(133, 13);
            this.labelSelectFeature.TabIndex = 1;
            this.labelSelectFeature.Text = "Choose a file for the export";
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Location = new System.Drawing.Point(40, 41);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(324, 20);
            this.textBoxFileName.TabIndex = 2;
            this.textBoxFileName.TextChanged += new System.EventHandler(this.textBoxFileName_TextChanged);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.AutoSize = true;
            this.buttonBrowse.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonBrowse.Location = new System.Drawing.Point(370, 39);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(26, 23);
            this.buttonBrowse.TabIndex = 3;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.button1_Click);
            // 
            // labelClickFinish
            // 
            this.labelClickFinish.AutoSize = true;
            this.labelClickFinish.Location = new System.Drawing.Point(16, 231);
            this.labelClickFinish.Name = "labelClickFinish";
            this.labelClickFinish.Size = new System.Drawing.Size(148, 13);
            this.labelClickFinish.TabIndex = 4;
            this.labelClickFinish.Text = "Click Finish to start the export.";
            // 
            // checkBoxMakePublic
            // 
            this.checkBoxMakePublic.AutoSize = true;
            this.checkBoxMakePublic.Location = new System.Drawing.Point(19, 99);
            this.checkBoxMakePublic.Name = "checkBoxMakePublic";
            this.checkBoxMakePublic.Size = new System.Drawing.Size(217, 17);
            this.checkBoxMakePublic.TabIndex = 5;
            this.checkBoxMakePublic.Text = "Make all connections after restore public";
            this.checkBoxMakePublic.UseVisualStyleBackColor = true;
            // 
            // checkBoxOverwrite
            // 
            this.checkBoxOverwrite.AutoSize = true;
            this.checkBoxOverwrite.Location = new System.Drawing.Point(19, 76);
            this.checkBoxOverwrite.Name = "checkBoxOverwrite";
            this.checkBoxOverwrite.Size = new System.Drawing.Size(133, 17);
            this.checkBoxOverwrite.TabIndex = 6;
            this.checkBoxOverwrite.Text = "Overwrite existing data";
            this.checkBoxOverwrite.UseVisualStyleBackColor = true;
            this.checkBoxOverwrite.Visible = false;
            // 
            // BackupWizardControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.checkBoxOverwrite);
            this.Controls.Add(this.checkBoxMakePublic);
            this.Controls.Add(this.labelClickFinish);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxFileName);
            this.Controls.Add(this.labelSelectFeature);
            this.Name = "BackupWizardControl";
            this.Size = new System.Drawing.Size(491, 272);
            this.Load += new System.EventHandler(this.SelectStandardFile_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelSelectFeature;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Label labelClickFinish;
        private System.Windows.Forms.CheckBox checkBoxMakePublic;
        private System.Windows.Forms.CheckBox checkBoxOverwrite;
    }
}
