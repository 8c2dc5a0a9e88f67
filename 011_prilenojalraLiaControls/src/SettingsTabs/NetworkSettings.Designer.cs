namespace prileno.jalraLiaControls.SettingsTabs
{
    partial class NetworkSettings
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
            this.checkBoxScrewdriverSupport = new System.Windows.Forms.CheckBox();
            this.labelXPluginDlls = new DevComponents.DotNetBar.LabelX();
            this.labelXNetworkSettings = new DevComponents.DotNetBar.LabelX();
            this.labelWakeOnLANPort = new System.Windows.Forms.Label();
            this.textBoxWakeOnLANPort = new System.Windows.Forms.TextBox();
            this.labelWOLMethod = new System.Windows.Forms.Label();
            this.comboBoxWOLMethod = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // checkBoxScrewdriverSupport
            // 
            this.checkBoxScrewdriverSupport.AutoSize = true;
            this.checkBoxScrewdriverSupport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxScrewdriverSupport.Location = new System.Drawing.Point(14, 105);
            this.checkBoxScrewdriverSupport.Name = "checkBoxScrewdriverSupport";
            this.checkBoxScrewdriverSupport.Size = new System.Drawing.Size(279, 17);
            this.checkBoxScrewdriverSupport.TabIndex = 6;
            this.checkBoxScrewdriverSupport.Text = "Screwdriver Support (only on 32bit Operating Systems";
            // 
            // labelXPluginDlls
            // 
            this.labelXPluginDlls.AutoSize = true;
            // 
            // 
            // 
            this.labelXPluginDlls.BackgroundStyle.Class = "";
            this.labelXPluginDlls.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXPluginDlls.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXPluginDlls.Location = new System.Drawing.Point(3, 81);
            this.labelXPluginDlls.Name = "labelXPluginDlls";
            this.labelXPluginDlls.Size = new System.Drawing.Size(65, 18);
            this.labelXPluginDlls.TabIndex = 5;
            this.labelXPluginDlls.Text = "Plugin Dll\'s";
            // 
            // labelXNetworkSettings
            // 
            this.labelXNetworkSettings.AutoSize = true;
            // 
            // 
            // 
            this.labelXNetworkSettings.BackgroundStyle.Class = "";
            this.labelXNetworkSettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXNetworkSettings.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXNetworkSettings.Location = new System.Drawing.Point(3, 3);
            this.labelXNetworkSettings.Name = "labelXNetworkSettings";
            this.labelXNetworkSettings.Size = new System.Drawing.Size(99, 18);
            this.labelXNetworkSettings.TabIndex = 0;
            this.labelXNetworkSettings.Text = "Network settings";
            // 
            // labelWakeOnLANPort
            // 
            this.labelWakeOnLANPort.AutoSize = true;
            this.labelWakeOnLANPort.Location = new System.Drawing.Point(11, 55);
            this.labelWakeOnLANPort.Name = "labelWakeOnLANPort";
            this.labelWakeOnLANPort.Size = new System.Drawing.Size(102, 13);
            this.labelWakeOnLANPort.TabIndex = 3;
            this.labelWakeOnLANPort.Text = "Wake On LAN Port:";
            // 
            // textBoxWakeOnLANPort
            // 
            this.textBoxWakeOnLANPort.Location = new System.Drawing.Point(179, 52);
            this.textBoxWakeOnLANPort.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.textBoxWakeOnLANPort.MaxLength = 5;
            this.textBoxWakeOnLANPort.Name = "textBoxWakeOnLANPort";
            this.textBoxWakeOnLANPort.Size = new System.Drawing.Size(53, 20);
            this.textBoxWakeOnLANPort.TabIndex = 4;
            // 
            // labelWOLMethod
            // 
            this.labelWOLMethod.AutoSize = true;
            this.labelWOLMethod.Location = new System.Drawing.Point(11, 28);
            this.labelWOLMethod.Name = "labelWOLMethod";
            this.labelWOLMethod.Size = new System.Drawing.Size(119, 13);
            this.labelWOLMethod.TabIndex = 1;
            this.labelWOLMethod.Text = "Wake On LAN Method:";
            // 
            // comboBoxWOLMethod
            // 
            this.comboBoxWOLMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWOLMethod.FormattingEnabled = true;
            this.comboBoxWOLMethod.Location = new System.Drawing.Point(179, 25);
            this.comboBoxWOLMethod.Name = "comboBoxWOLMethod";
            this.comboBoxWOLMethod.Size = new System.Drawing.Size(186, 21);
            this.comboBoxWOLMethod.TabIndex = 2;
            // 
            // NetworkSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.comboBoxWOLMethod);
            this.Controls.Add(this.labelWOLMethod);
            this.Controls.Add(this.checkBoxScrewdriverSupport);
            this.Controls.Add(this.labelXPluginDlls);
            this.Controls.Add(this.labelXNetworkSettings);
            this.Controls.Add(this.labelWakeOnLANPort);
            this.Controls.Add(this.textBoxWakeOnLANPort);
            this.Name = "NetworkSettings";
            this.Size = new System.Drawing.Size(725, 424);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxScrewdriverSupport;
        private DevComponents.DotNetBar.LabelX labelXPluginDlls;
        private DevComponents.DotNetBar.LabelX labelXNetworkSettings;
        private System.Windows.Forms.Label labelWakeOnLANPort;
        private System.Windows.Forms.TextBox textBoxWakeOnLANPort;
        private System.Windows.Forms.Label labelWOLMethod;
        private System.Windows.Forms.ComboBox comboBoxWOLMethod;

    }
}
