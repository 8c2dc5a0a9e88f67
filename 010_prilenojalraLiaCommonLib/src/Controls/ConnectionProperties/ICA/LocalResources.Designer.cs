namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.ICA
{
    partial class LocalResources
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkPrinter = new System.Windows.Forms.CheckBox();
            this.chkDiskDrives = new System.Windows.Forms.CheckBox();
            this.chkSerialPorts = new System.Windows.Forms.CheckBox();
            this.chkParallelPorts = new System.Windows.Forms.CheckBox();
            this.lblRemoteAudioSettings = new DevComponents.DotNetBar.LabelX();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblRedirect = new DevComponents.DotNetBar.LabelX();
            this.lblRemoteAudioPlayback = new System.Windows.Forms.Label();
            this.cbRemoteAudioPlayback = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkPrinter
            // 
            this.chkPrinter.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkPrinter, 3);
            this.chkPrinter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkPrinter.Location = new System.Drawing.Point(18, 100);
            this.chkPrinter.Name = "chkPrinter";
            this.chkPrinter.Size = new System.Drawing.Size(410, 21);
            this.chkPrinter.TabIndex = 4;
            this.chkPrinter.Text = "Printer";
            // 
            // chkDiskDrives
            // 
            this.chkDiskDrives.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkDiskDrives, 3);
            this.chkDiskDrives.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkDiskDrives.Location = new System.Drawing.Point(18, 127);
            this.chkDiskDrives.Name = "chkDiskDrives";
            this.chkDiskDrives.Size = new System.Drawing.Size(410, 21);
            this.chkDiskDrives.TabIndex = 5;
            this.chkDiskDrives.Text = "Disk drives";
            this.chkDiskDrives.UseVisualStyleBackColor = true;
            // 
            // chkSerialPorts
            // 
            this.chkSerialPorts.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkSerialPorts, 3);
            this.chkSerialPorts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSerialPorts.Location = new System.Drawing.Point(18, 154);
            this.chkSerialPorts.Name = "chkSerialPorts";
            this.chkSerialPorts.Size = new System.Drawing.Size(410, 21);
            this.chkSerialPorts.TabIndex = 6;
            this.chkSerialPorts.Text = "Serial Ports";
            this.chkSerialPorts.UseVisualStyleBackColor = true;
            // 
            // chkParallelPorts
            // 
            this.chkParallelPorts.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkParallelPorts, 3);
            this.chkParallelPorts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkParallelPorts.Location = new System.Drawing.Point(18, 181);
            this.chkParallelPorts.Name = "chkParallelPorts";
            this.chkParallelPorts.Size = new System.Drawing.Size(410, 21);
            this.chkParallelPorts.TabIndex = 7;
            this.chkParallelPorts.Text = "Parallel Ports";
            this.chkParallelPorts.UseVisualStyleBackColor = true;
            // 
            // lblRemoteAudioSettings
            // 
            // 
            // 
            // 
            this.lblRemoteAudioSettings.BackgroundStyle.Class = "";
            this.lblRemoteAudioSettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblRemoteAudioSettings, 4);
            this.lblRemoteAudioSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemoteAudioSettings.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRemoteAudioSettings.Location = new System.Drawing.Point(3, 3);
            this.lblRemoteAudioSettings.Name = "lblRemoteAudioSettings";
            this.lblRemoteAudioSettings.Size = new System.Drawing.Size(425, 29);
            this.lblRemoteAudioSettings.TabIndex = 0;
            this.lblRemoteAudioSettings.Text = "Remote audio settings";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.chkPrinter, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkDiskDrives, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkSerialPorts, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.chkParallelPorts, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblRemoteAudioSettings, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblRedirect, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblRemoteAudioPlayback, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbRemoteAudioPlayback, 2, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 205);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblRedirect
            // 
            // 
            // 
            // 
            this.lblRedirect.BackgroundStyle.Class = "";
            this.lblRedirect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblRedirect, 4);
            this.lblRedirect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRedirect.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRedirect.Location = new System.Drawing.Point(3, 65);
            this.lblRedirect.Name = "lblRedirect";
            this.lblRedirect.Size = new System.Drawing.Size(425, 29);
            this.lblRedirect.TabIndex = 3;
            this.lblRedirect.Text = "Redirect ...";
            // 
            // lblRemoteAudioPlayback
            // 
            this.lblRemoteAudioPlayback.AutoSize = true;
            this.lblRemoteAudioPlayback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemoteAudioPlayback.Location = new System.Drawing.Point(18, 35);
            this.lblRemoteAudioPlayback.Name = "lblRemoteAudioPlayback";
            this.lblRemoteAudioPlayback.Size = new System.Drawing.Size(194, 27);
            this.lblRemoteAudioPlayback.TabIndex = 1;
            this.lblRemoteAudioPlayback.Text = "Remote audio playback:";
            this.lblRemoteAudioPlayback.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbRemoteAudioPlayback
            // 
            this.cbRemoteAudioPlayback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbRemoteAudioPlayback.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRemoteAudioPlayback.FormattingEnabled = true;
            this.cbRemoteAudioPlayback.Location = new System.Drawing.Point(218, 38);
            this.cbRemoteAudioPlayback.Name = "cbRemoteAudioPlayback";
            this.cbRemoteAudioPlayback.Size = new System.Drawing.Size(210, 21);
            this.cbRemoteAudioPlayback.TabIndex = 2;
            // 
            // LocalResources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "LocalResources";
            this.Size = new System.Drawing.Size(431, 205);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkPrinter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox chkDiskDrives;
        private System.Windows.Forms.CheckBox chkSerialPorts;
        private System.Windows.Forms.CheckBox chkParallelPorts;
        private DevComponents.DotNetBar.LabelX lblRemoteAudioSettings;
        private DevComponents.DotNetBar.LabelX lblRedirect;
        private System.Windows.Forms.Label lblRemoteAudioPlayback;
        private System.Windows.Forms.ComboBox cbRemoteAudioPlayback;
    }
}
