namespace prileno.vCCDesktopFrontend.Controls.USB
{
    partial class UsbSettings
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.labelDestinationDir = new System.Windows.Forms.Label();
            this.buttonBrowseDestinationDir = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.textBoxDestinationDir = new System.Windows.Forms.TextBox();
            this.checkBoxCopyProgramFiles = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDestinationDir
            // 
            this.labelDestinationDir.AutoSize = true;
            this.labelDestinationDir.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDestinationDir.Location = new System.Drawing.Point(0, 0);
            this.labelDestinationDir.Name = "labelDestinationDir";
            this.labelDestinationDir.Padding = new System.Windows.Forms.Padding(16, 15, 0, 6);
            this.labelDestinationDir.Size = new System.Drawing.Size(198, 34);
            this.labelDestinationDir.TabIndex = 1;
            this.labelDestinationDir.Text = "Specify destination dir for usb version";
            // 
            // buttonBrowseDestinationDir
            // 
            this.buttonBrowseDestinationDir.AutoSize = true;
            this.buttonBrowseDestinationDir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonBrowseDestinationDir.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonBrowseDestinationDir.Location = new System.Drawing.Point(365, 0);
            this.buttonBrowseDestinationDir.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.buttonBrowseDestinationDir.Name = "buttonBrowseDestinationDir";
            this.buttonBrowseDestinationDir.Size = new System.Drawing.Size(61, 26);
            this.buttonBrowseDestinationDir.TabIndex = 3;
            this.buttonBrowseDestinationDir.Text = "Browse...";
            this.buttonBrowseDestinationDir.UseVisualStyleBackColor = true;
            this.buttonBrowseDestinationDir.Click += new System.EventHandler(this.buttonBrowseDestinationDir_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Location = new System.Drawing.Point(16, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 74);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.buttonBrowseDestinationDir);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 34);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.panel1.Size = new System.Drawing.Size(442, 26);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.textBoxDestinationDir);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(16, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 2, 6, 1);
            this.panel2.Size = new System.Drawing.Size(349, 26);
            this.panel2.TabIndex = 3;
            // 
            // textBoxDestinationDir
            // 
            this.textBoxDestinationDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxDestinationDir.Location = new System.Drawing.Point(0, 2);
            this.textBoxDestinationDir.Name = "textBoxDestinationDir";
            this.textBoxDestinationDir.Size = new System.Drawing.Size(343, 20);
            this.textBoxDestinationDir.TabIndex = 2;
            // 
            // checkBoxCopyProgramFiles
            // 
            this.checkBoxCopyProgramFiles.AutoSize = true;
            this.checkBoxCopyProgramFiles.Checked = true;
            this.checkBoxCopyProgramFiles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCopyProgramFiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxCopyProgramFiles.Location = new System.Drawing.Point(0, 60);
            this.checkBoxCopyProgramFiles.Name = "checkBoxCopyProgramFiles";
            this.checkBoxCopyProgramFiles.Padding = new System.Windows.Forms.Padding(16, 10, 0, 0);
            this.checkBoxCopyProgramFiles.Size = new System.Drawing.Size(442, 27);
            this.checkBoxCopyProgramFiles.TabIndex = 4;
            this.checkBoxCopyProgramFiles.Text = "Copy Program Files file to destination dir";
            this.checkBoxCopyProgramFiles.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 87);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(16, 10, 0, 10);
            this.panel3.Size = new System.Drawing.Size(442, 94);
            this.panel3.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(64, 10);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(10, 0, 15, 0);
            this.label1.Size = new System.Drawing.Size(378, 74);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UsbSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.checkBoxCopyProgramFiles);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelDestinationDir);
            this.Name = "UsbSettings";
            this.Size = new System.Drawing.Size(442, 285);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelDestinationDir;
        private System.Windows.Forms.Button buttonBrowseDestinationDir;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBoxDestinationDir;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox checkBoxCopyProgramFiles;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
    }
}
