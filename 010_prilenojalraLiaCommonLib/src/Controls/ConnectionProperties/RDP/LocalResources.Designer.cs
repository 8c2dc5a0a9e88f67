namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.RDP
{
    partial class LocalResources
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
            this.cbPrinter = new System.Windows.Forms.CheckBox();
            this.cbClipboard = new System.Windows.Forms.CheckBox();
            this.cbDiskDrives = new System.Windows.Forms.CheckBox();
            this.cbSerialPorts = new System.Windows.Forms.CheckBox();
            this.cbSmartCards = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbPnpDevices = new System.Windows.Forms.CheckBox();
            this.lblKeyboard = new DevComponents.DotNetBar.LabelX();
            this.lblRemoteAudioSettings = new DevComponents.DotNetBar.LabelX();
            this.lblRedirect = new DevComponents.DotNetBar.LabelX();
            this.lblKeyboardCombinations = new System.Windows.Forms.Label();
            this.cbKeyboardCombinations = new System.Windows.Forms.ComboBox();
            this.lblRemoteAudioPlayback = new System.Windows.Forms.Label();
            this.lblRemoteAudioRecording = new System.Windows.Forms.Label();
            this.cbRemoteAudioPlayback = new System.Windows.Forms.ComboBox();
            this.cbRemoteAudioRecording = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbPrinter
            // 
            this.cbPrinter.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbPrinter, 3);
            this.cbPrinter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbPrinter.Location = new System.Drawing.Point(18, 189);
            this.cbPrinter.Name = "cbPrinter";
            this.cbPrinter.Size = new System.Drawing.Size(410, 21);
            this.cbPrinter.TabIndex = 9;
            this.cbPrinter.Text = "Printer";
            // 
            // cbClipboard
            // 
            this.cbClipboard.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbClipboard, 3);
            this.cbClipboard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbClipboard.Location = new System.Drawing.Point(18, 216);
            this.cbClipboard.Name = "cbClipboard";
            this.cbClipboard.Size = new System.Drawing.Size(410, 21);
            this.cbClipboard.TabIndex = 10;
            this.cbClipboard.Text = "Clipboard";
            // 
            // cbDiskDrives
            // 
            this.cbDiskDrives.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbDiskDrives, 3);
            this.cbDiskDrives.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbDiskDrives.Location = new System.Drawing.Point(18, 243);
            this.cbDiskDrives.Name = "cbDiskDrives";
            this.cbDiskDrives.Size = new System.Drawing.Size(410, 21);
            this.cbDiskDrives.TabIndex = 11;
            this.cbDiskDrives.Text = "Disk drives (Clipboard must also be selected)";
            this.cbDiskDrives.UseVisualStyleBackColor = true;
            // 
            // cbSerialPorts
            // 
            this.cbSerialPorts.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbSerialPorts, 3);
            this.cbSerialPorts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSerialPorts.Location = new System.Drawing.Point(18, 297);
            this.cbSerialPorts.Name = "cbSerialPorts";
            this.cbSerialPorts.Size = new System.Drawing.Size(410, 21);
            this.cbSerialPorts.TabIndex = 13;
            this.cbSerialPorts.Text = "Serial Ports";
            this.cbSerialPorts.UseVisualStyleBackColor = true;
            // 
            // cbSmartCards
            // 
            this.cbSmartCards.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbSmartCards, 3);
            this.cbSmartCards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSmartCards.Location = new System.Drawing.Point(18, 324);
            this.cbSmartCards.Name = "cbSmartCards";
            this.cbSmartCards.Size = new System.Drawing.Size(410, 21);
            this.cbSmartCards.TabIndex = 14;
            this.cbSmartCards.Text = "Smart cards";
            this.cbSmartCards.UseVisualStyleBackColor = true;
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
            this.tableLayoutPanel1.Controls.Add(this.cbPrinter, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.cbClipboard, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbDiskDrives, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.cbPnpDevices, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.cbSerialPorts, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.cbSmartCards, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.lblKeyboard, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblRemoteAudioSettings, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblRedirect, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblKeyboardCombinations, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbKeyboardCombinations, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblRemoteAudioPlayback, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblRemoteAudioRecording, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbRemoteAudioPlayback, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbRemoteAudioRecording, 2, 4);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 12;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 346);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cbPnpDevices
            // 
            this.cbPnpDevices.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbPnpDevices, 3);
            this.cbPnpDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbPnpDevices.Location = new System.Drawing.Point(18, 270);
            this.cbPnpDevices.Name = "cbPnpDevices";
            this.cbPnpDevices.Size = new System.Drawing.Size(410, 21);
            this.cbPnpDevices.TabIndex = 12;
            this.cbPnpDevices.Text = "Supported Plug and Play (PnP) devices";
            this.cbPnpDevices.UseVisualStyleBackColor = true;
            // 
            // lblKeyboard
            // 
            this.lblKeyboard.BackgroundStyle.Class = "";
            this.lblKeyboard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblKeyboard, 4);
            this.lblKeyboard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblKeyboard.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKeyboard.Location = new System.Drawing.Point(3, 3);
            this.lblKeyboard.Name = "lblKeyboard";
            this.lblKeyboard.Size = new System.Drawing.Size(425, 29);
            this.lblKeyboard.TabIndex = 0;
            this.lblKeyboard.Text = "Keyboard";
            // 
            // lblRemoteAudioSettings
            // 
            this.lblRemoteAudioSettings.BackgroundStyle.Class = "";
            this.lblRemoteAudioSettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblRemoteAudioSettings, 4);
            this.lblRemoteAudioSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemoteAudioSettings.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRemoteAudioSettings.Location = new System.Drawing.Point(3, 65);
            this.lblRemoteAudioSettings.Name = "lblRemoteAudioSettings";
            this.lblRemoteAudioSettings.Size = new System.Drawing.Size(425, 29);
            this.lblRemoteAudioSettings.TabIndex = 3;
            this.lblRemoteAudioSettings.Text = "Remote audio settings";
            // 
            // lblRedirect
            // 
            this.lblRedirect.BackgroundStyle.Class = "";
            this.lblRedirect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblRedirect, 4);
            this.lblRedirect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRedirect.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRedirect.Location = new System.Drawing.Point(3, 154);
            this.lblRedirect.Name = "lblRedirect";
            this.lblRedirect.Size = new System.Drawing.Size(425, 29);
            this.lblRedirect.TabIndex = 8;
            this.lblRedirect.Text = "Redirect the following";
            // 
            // lblKeyboardCombinations
            // 
            this.lblKeyboardCombinations.AutoSize = true;
            this.lblKeyboardCombinations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblKeyboardCombinations.Location = new System.Drawing.Point(18, 35);
            this.lblKeyboardCombinations.Name = "lblKeyboardCombinations";
            this.lblKeyboardCombinations.Size = new System.Drawing.Size(194, 27);
            this.lblKeyboardCombinations.TabIndex = 1;
            this.lblKeyboardCombinations.Text = "Apply Window key combinations (for example Alt+Tab):";
            this.lblKeyboardCombinations.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbKeyboardCombinations
            // 
            this.cbKeyboardCombinations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbKeyboardCombinations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKeyboardCombinations.FormattingEnabled = true;
            this.cbKeyboardCombinations.Location = new System.Drawing.Point(218, 38);
            this.cbKeyboardCombinations.Name = "cbKeyboardCombinations";
            this.cbKeyboardCombinations.Size = new System.Drawing.Size(210, 21);
            this.cbKeyboardCombinations.TabIndex = 2;
            // 
            // lblRemoteAudioPlayback
            // 
            this.lblRemoteAudioPlayback.AutoSize = true;
            this.lblRemoteAudioPlayback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemoteAudioPlayback.Location = new System.Drawing.Point(18, 97);
            this.lblRemoteAudioPlayback.Name = "lblRemoteAudioPlayback";
            this.lblRemoteAudioPlayback.Size = new System.Drawing.Size(194, 27);
            this.lblRemoteAudioPlayback.TabIndex = 4;
            this.lblRemoteAudioPlayback.Text = "Remote audio playback:";
            this.lblRemoteAudioPlayback.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRemoteAudioRecording
            // 
            this.lblRemoteAudioRecording.AutoSize = true;
            this.lblRemoteAudioRecording.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemoteAudioRecording.Location = new System.Drawing.Point(18, 124);
            this.lblRemoteAudioRecording.Name = "lblRemoteAudioRecording";
            this.lblRemoteAudioRecording.Size = new System.Drawing.Size(194, 27);
            this.lblRemoteAudioRecording.TabIndex = 6;
            this.lblRemoteAudioRecording.Text = "Remote audio recording:";
            this.lblRemoteAudioRecording.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbRemoteAudioPlayback
            // 
            this.cbRemoteAudioPlayback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbRemoteAudioPlayback.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRemoteAudioPlayback.FormattingEnabled = true;
            this.cbRemoteAudioPlayback.Location = new System.Drawing.Point(218, 100);
            this.cbRemoteAudioPlayback.Name = "cbRemoteAudioPlayback";
            this.cbRemoteAudioPlayback.Size = new System.Drawing.Size(210, 21);
            this.cbRemoteAudioPlayback.TabIndex = 5;
            // 
            // cbRemoteAudioRecording
            // 
            this.cbRemoteAudioRecording.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbRemoteAudioRecording.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRemoteAudioRecording.FormattingEnabled = true;
            this.cbRemoteAudioRecording.Location = new System.Drawing.Point(218, 127);
            this.cbRemoteAudioRecording.Name = "cbRemoteAudioRecording";
            this.cbRemoteAudioRecording.Size = new System.Drawing.Size(210, 21);
            this.cbRemoteAudioRecording.TabIndex = 7;
            // 
            // LocalResources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "LocalResources";
            this.Size = new System.Drawing.Size(431, 346);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox cbPrinter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox cbClipboard;
        private System.Windows.Forms.CheckBox cbDiskDrives;
        private System.Windows.Forms.CheckBox cbPnpDevices;
        private System.Windows.Forms.CheckBox cbSerialPorts;
        private System.Windows.Forms.CheckBox cbSmartCards;
        private DevComponents.DotNetBar.LabelX lblKeyboard;
        private DevComponents.DotNetBar.LabelX lblRemoteAudioSettings;
        private DevComponents.DotNetBar.LabelX lblRedirect;
        private System.Windows.Forms.Label lblKeyboardCombinations;
        private System.Windows.Forms.ComboBox cbKeyboardCombinations;
        private System.Windows.Forms.Label lblRemoteAudioPlayback;
        private System.Windows.Forms.Label lblRemoteAudioRecording;
        private System.Windows.Forms.ComboBox cbRemoteAudioPlayback;
        private System.Windows.Forms.ComboBox cbRemoteAudioRecording;
    }
}
