namespace prileno.vCCDesktopFrontend.Controls.USB
{
    partial class UsbTransfer
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDestinationDir = new System.Windows.Forms.Label();
            this.progressBarFileTransfer = new System.Windows.Forms.ProgressBar();
            this.backgroundWorkerCopyFiles = new System.ComponentModel.BackgroundWorker();
            this.pictureBoxStatus = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelFilename = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDestinationDir
            // 
            this.labelDestinationDir.AutoSize = true;
            this.labelDestinationDir.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDestinationDir.Location = new System.Drawing.Point(0, 0);
            this.labelDestinationDir.Name = "labelDestinationDir";
            this.labelDestinationDir.Padding = new System.Windows.Forms.Padding(16, 20, 0, 0);
            this.labelDestinationDir.Size = new System.Drawing.Size(138, 33);
            this.labelDestinationDir.TabIndex = 0;
            this.labelDestinationDir.Text = "Copy file to destination...";
            // 
            // progressBarFileTransfer
            // 
            this.progressBarFileTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBarFileTransfer.Location = new System.Drawing.Point(16, 8);
            this.progressBarFileTransfer.Name = "progressBarFileTransfer";
            this.progressBarFileTransfer.Size = new System.Drawing.Size(489, 22);
            this.progressBarFileTransfer.TabIndex = 1;
            // 
            // backgroundWorkerCopyFiles
            // 
            this.backgroundWorkerCopyFiles.WorkerReportsProgress = true;
            this.backgroundWorkerCopyFiles.WorkerSupportsCancellation = true;
            // 
            // pictureBoxStatus
            // 
            this.pictureBoxStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxStatus.Location = new System.Drawing.Point(16, 0);
            this.pictureBoxStatus.Name = "pictureBoxStatus";
            this.pictureBoxStatus.Size = new System.Drawing.Size(32, 40);
            this.pictureBoxStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxStatus.TabIndex = 3;
            this.pictureBoxStatus.TabStop = false;
            this.pictureBoxStatus.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.progressBarFileTransfer);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 33);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(16, 8, 16, 10);
            this.panel1.Size = new System.Drawing.Size(521, 40);
            this.panel1.TabIndex = 5;
            // 
            // labelFilename
            // 
            this.labelFilename.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFilename.Location = new System.Drawing.Point(0, 73);
            this.labelFilename.Name = "labelFilename";
            this.labelFilename.Padding = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.labelFilename.Size = new System.Drawing.Size(521, 20);
            this.labelFilename.TabIndex = 6;
            this.labelFilename.Text = "Filenames";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelStatus);
            this.panel2.Controls.Add(this.pictureBoxStatus);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 93);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.panel2.Size = new System.Drawing.Size(521, 40);
            this.panel2.TabIndex = 7;
            // 
            // labelStatus
            // 
            this.labelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStatus.Location = new System.Drawing.Point(48, 0);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(457, 40);
            this.labelStatus.TabIndex = 5;
            this.labelStatus.Text = "Status";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelStatus.Visible = false;
            // 
            // UsbTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.labelFilename);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelDestinationDir);
            this.Name = "UsbTransfer";
            this.Size = new System.Drawing.Size(521, 295);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelDestinationDir;
        private System.Windows.Forms.ProgressBar progressBarFileTransfer;
        private System.ComponentModel.BackgroundWorker backgroundWorkerCopyFiles;
        private System.Windows.Forms.PictureBox pictureBoxStatus;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelFilename;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelStatus;
    }
}
