namespace prileno.jalraLiaCommonLib.Controls
{
    partial class ConnectionICAPropertiesControl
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxAudio = new System.Windows.Forms.GroupBox();
            this.m_cbRemoteAudio = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.m_cbLPTPort = new System.Windows.Forms.CheckBox();
            this.m_cbCOMPort = new System.Windows.Forms.CheckBox();
            this.m_cbPrinter = new System.Windows.Forms.CheckBox();
            this.m_cbLocalDrives = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBoxConnection = new System.Windows.Forms.GroupBox();
            this.m_cbEncryption = new System.Windows.Forms.ComboBox();
            this.labelEncryption = new System.Windows.Forms.Label();
            this.m_tbICAPort = new System.Windows.Forms.MaskedTextBox();
            this.labelICAPort = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.groupBoxColors = new System.Windows.Forms.GroupBox();
            this.m_cbColorDepth = new System.Windows.Forms.ComboBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.groupBoxExperience = new System.Windows.Forms.GroupBox();
            this.m_cbSessionReliability = new System.Windows.Forms.CheckBox();
            this.m_cbQueue = new System.Windows.Forms.CheckBox();
            this.m_cbCompression = new System.Windows.Forms.CheckBox();
            this.m_cbBitmapCaching = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.groupBoxAudio.SuspendLayout();
            this.groupBoxOptions.SuspendLayout();
            this.groupBoxConnection.SuspendLayout();
            this.panel5.SuspendLayout();
            this.groupBoxColors.SuspendLayout();
            this.groupBoxExperience.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBoxAudio);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.groupBoxOptions);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.groupBoxConnection);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(256, 250);
            this.panel1.TabIndex = 5;
            // 
            // groupBoxAudio
            // 
            this.groupBoxAudio.Controls.Add(this.m_cbRemoteAudio);
            this.groupBoxAudio.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxAudio.Location = new System.Drawing.Point(0, 173);
            this.groupBoxAudio.Name = "groupBoxAudio";
            this.groupBoxAudio.Size = new System.Drawing.Size(256, 58);
            this.groupBoxAudio.TabIndex = 5;
            this.groupBoxAudio.TabStop = false;
            this.groupBoxAudio.Text = "Remote computer sound";
            // 
            // m_cbRemoteAudio
            // 
            this.m_cbRemoteAudio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRemoteAudio.FormattingEnabled = true;
            this.m_cbRemoteAudio.Location = new System.Drawing.Point(8, 25);
            this.m_cbRemoteAudio.Name = "m_cbRemoteAudio";
            this.m_cbRemoteAudio.Size = new System.Drawing.Size(236, 21);
            this.m_cbRemoteAudio.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 165);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(256, 8);
            this.panel3.TabIndex = 4;
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Controls.Add(this.m_cbLPTPort);
            this.groupBoxOptions.Controls.Add(this.m_cbCOMPort);
            this.groupBoxOptions.Controls.Add(this.m_cbPrinter);
            this.groupBoxOptions.Controls.Add(this.m_cbLocalDrives);
            this.groupBoxOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxOptions.Location = new System.Drawing.Point(0, 85);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(256, 80);
            this.groupBoxOptions.TabIndex = 3;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Options";
            // 
            // m_cbLPTPort
            // 
            this.m_cbLPTPort.AutoSize = true;
            this.m_cbLPTPort.Location = new System.Drawing.Point(136, 25);
            this.m_cbLPTPort.Name = "m_cbLPTPort";
            this.m_cbLPTPort.Size = new System.Drawing.Size(68, 17);
            this.m_cbLPTPort.TabIndex = 2;
            this.m_cbLPTPort.Text = "LPT Port";
            // 
            // m_cbCOMPort
            // 
            this.m_cbCOMPort.AutoSize = true;
            this.m_cbCOMPort.Location = new System.Drawing.Point(136, 49);
            this.m_cbCOMPort.Name = "m_cbCOMPort";
            this.m_cbCOMPort.Size = new System.Drawing.Size(72, 17);
            this.m_cbCOMPort.TabIndex = 3;
            this.m_cbCOMPort.Text = "COM Port";
            // 
            // m_cbPrinter
            // 
            this.m_cbPrinter.AutoSize = true;
            this.m_cbPrinter.Location = new System.Drawing.Point(8, 49);
            this.m_cbPrinter.Name = "m_cbPrinter";
            this.m_cbPrinter.Size = new System.Drawing.Size(56, 17);
            this.m_cbPrinter.TabIndex = 1;
            this.m_cbPrinter.Text = "Printer";
            // 
            // m_cbLocalDrives
            // 
            this.m_cbLocalDrives.AutoSize = true;
            this.m_cbLocalDrives.Checked = true;
            this.m_cbLocalDrives.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbLocalDrives.Location = new System.Drawing.Point(8, 25);
            this.m_cbLocalDrives.Name = "m_cbLocalDrives";
            this.m_cbLocalDrives.Size = new System.Drawing.Size(78, 17);
            this.m_cbLocalDrives.TabIndex = 0;
            this.m_cbLocalDrives.Text = "Disk drives";
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 77);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(256, 8);
            this.panel2.TabIndex = 2;
            // 
            // groupBoxConnection
            // 
            this.groupBoxConnection.Controls.Add(this.m_cbEncryption);
            this.groupBoxConnection.Controls.Add(this.labelEncryption);
            this.groupBoxConnection.Controls.Add(this.m_tbICAPort);
            this.groupBoxConnection.Controls.Add(this.labelICAPort);
            this.groupBoxConnection.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxConnection.Location = new System.Drawing.Point(0, 0);
            this.groupBoxConnection.Name = "groupBoxConnection";
            this.groupBoxConnection.Size = new System.Drawing.Size(256, 77);
            this.groupBoxConnection.TabIndex = 1;
            this.groupBoxConnection.TabStop = false;
            this.groupBoxConnection.Text = "Connection";
            // 
            // m_cbEncryption
            // 
            this.m_cbEncryption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbEncryption.FormattingEnabled = true;
            this.m_cbEncryption.Location = new System.Drawing.Point(123, 48);
            this.m_cbEncryption.Name = "m_cbEncryption";
            this.m_cbEncryption.Size = new System.Drawing.Size(121, 21);
            this.m_cbEncryption.TabIndex = 3;
            // 
            // labelEncryption
            // 
            this.labelEncryption.AutoSize = true;
            this.labelEncryption.Location = new System.Drawing.Point(5, 51);
            this.labelEncryption.Name = "labelEncryption";
            this.labelEncryption.Size = new System.Drawing.Size(89, 13);
            this.labelEncryption.TabIndex = 2;
            this.labelEncryption.Text = "Encryption Level:";
            // 
            // m_tbICAPort
            // 
            this.m_tbICAPort.HidePromptOnLeave = true;
            this.m_tbICAPort.Location = new System.Drawing.Point(123, 19);
            this.m_tbICAPort.Mask = "09999";
            this.m_tbICAPort.Name = "m_tbICAPort";
            this.m_tbICAPort.ResetOnPrompt = false;
            this.m_tbICAPort.ResetOnSpace = false;
            this.m_tbICAPort.Size = new System.Drawing.Size(63, 20);
            this.m_tbICAPort.TabIndex = 1;
            this.m_tbICAPort.Text = "1494";
            this.m_tbICAPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_tbICAPort_KeyDown);
            this.m_tbICAPort.TextChanged += new System.EventHandler(this.m_tbICAPort_TextChanged);
            // 
            // labelICAPort
            // 
            this.labelICAPort.AutoSize = true;
            this.labelICAPort.Location = new System.Drawing.Point(5, 22);
            this.labelICAPort.Name = "labelICAPort";
            this.labelICAPort.Size = new System.Drawing.Size(48, 13);
            this.labelICAPort.TabIndex = 0;
            this.labelICAPort.Text = "ICA port:";
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(264, 8);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(8, 250);
            this.panel4.TabIndex = 6;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.groupBoxColors);
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Controls.Add(this.groupBoxExperience);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(272, 8);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(259, 250);
            this.panel5.TabIndex = 7;
            // 
            // groupBoxColors
            // 
            this.groupBoxColors.Controls.Add(this.m_cbColorDepth);
            this.groupBoxColors.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxColors.Location = new System.Drawing.Point(0, 173);
            this.groupBoxColors.Name = "groupBoxColors";
            this.groupBoxColors.Size = new System.Drawing.Size(259, 58);
            this.groupBoxColors.TabIndex = 6;
            this.groupBoxColors.TabStop = false;
            this.groupBoxColors.Text = "Colors";
            // 
            // m_cbColorDepth
            // 
            this.m_cbColorDepth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbColorDepth.FormattingEnabled = true;
            this.m_cbColorDepth.Location = new System.Drawing.Point(8, 25);
            this.m_cbColorDepth.Name = "m_cbColorDepth";
            this.m_cbColorDepth.Size = new System.Drawing.Size(242, 21);
            this.m_cbColorDepth.TabIndex = 0;
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 165);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(259, 8);
            this.panel6.TabIndex = 5;
            this.panel6.Visible = false;
            // 
            // groupBoxExperience
            // 
            this.groupBoxExperience.Controls.Add(this.m_cbSessionReliability);
            this.groupBoxExperience.Controls.Add(this.m_cbQueue);
            this.groupBoxExperience.Controls.Add(this.m_cbCompression);
            this.groupBoxExperience.Controls.Add(this.m_cbBitmapCaching);
            this.groupBoxExperience.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxExperience.Enabled = false;
            this.groupBoxExperience.Location = new System.Drawing.Point(0, 0);
            this.groupBoxExperience.Name = "groupBoxExperience";
            this.groupBoxExperience.Size = new System.Drawing.Size(259, 165);
            this.groupBoxExperience.TabIndex = 4;
            this.groupBoxExperience.TabStop = false;
            this.groupBoxExperience.Text = "Experience";
            this.groupBoxExperience.Visible = false;
            // 
            // m_cbSessionReliability
            // 
            this.m_cbSessionReliability.Location = new System.Drawing.Point(8, 115);
            this.m_cbSessionReliability.Name = "m_cbSessionReliability";
            this.m_cbSessionReliability.Size = new System.Drawing.Size(234, 24);
            this.m_cbSessionReliability.TabIndex = 3;
            this.m_cbSessionReliability.Text = "Enable session reliability";
            this.m_cbSessionReliability.UseVisualStyleBackColor = true;
            // 
            // m_cbQueue
            // 
            this.m_cbQueue.Location = new System.Drawing.Point(8, 80);
            this.m_cbQueue.Name = "m_cbQueue";
            this.m_cbQueue.Size = new System.Drawing.Size(234, 34);
            this.m_cbQueue.TabIndex = 2;
            this.m_cbQueue.Text = "Queue mouse movements and keystrokes";
            this.m_cbQueue.UseVisualStyleBackColor = true;
            // 
            // m_cbCompression
            // 
            this.m_cbCompression.Location = new System.Drawing.Point(8, 25);
            this.m_cbCompression.Name = "m_cbCompression";
            this.m_cbCompression.Size = new System.Drawing.Size(234, 24);
            this.m_cbCompression.TabIndex = 0;
            this.m_cbCompression.Text = "Use data compression";
            this.m_cbCompression.UseVisualStyleBackColor = true;
            // 
            // m_cbBitmapCaching
            // 
            this.m_cbBitmapCaching.Location = new System.Drawing.Point(8, 51);
            this.m_cbBitmapCaching.Name = "m_cbBitmapCaching";
            this.m_cbBitmapCaching.Size = new System.Drawing.Size(234, 32);
            this.m_cbBitmapCaching.TabIndex = 1;
            this.m_cbBitmapCaching.Text = "Bitmap caching";
            this.m_cbBitmapCaching.UseVisualStyleBackColor = true;
            // 
            // ConnectionICAPropertiesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Name = "ConnectionICAPropertiesControl";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(544, 266);
            this.panel1.ResumeLayout(false);
            this.groupBoxAudio.ResumeLayout(false);
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.groupBoxConnection.ResumeLayout(false);
            this.groupBoxConnection.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.groupBoxColors.ResumeLayout(false);
            this.groupBoxExperience.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBoxAudio;
        private System.Windows.Forms.ComboBox m_cbRemoteAudio;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBoxOptions;
        private System.Windows.Forms.CheckBox m_cbLPTPort;
        private System.Windows.Forms.CheckBox m_cbCOMPort;
        private System.Windows.Forms.CheckBox m_cbPrinter;
        private System.Windows.Forms.CheckBox m_cbLocalDrives;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBoxConnection;
        private System.Windows.Forms.ComboBox m_cbEncryption;
        private System.Windows.Forms.Label labelEncryption;
        private System.Windows.Forms.MaskedTextBox m_tbICAPort;
        private System.Windows.Forms.Label labelICAPort;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.GroupBox groupBoxColors;
        private System.Windows.Forms.ComboBox m_cbColorDepth;
        private System.Windows.Forms.GroupBox groupBoxExperience;
        private System.Windows.Forms.CheckBox m_cbSessionReliability;
        private System.Windows.Forms.CheckBox m_cbQueue;
        private System.Windows.Forms.CheckBox m_cbCompression;
        private System.Windows.Forms.CheckBox m_cbBitmapCaching;
        private System.Windows.Forms.Panel panel6;


    }
}
