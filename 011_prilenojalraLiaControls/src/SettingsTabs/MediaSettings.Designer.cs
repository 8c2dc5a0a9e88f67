namespace prileno.jalraLiaControls.SettingsTabs
{
    partial class MediaSettings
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
            this.labelXVideo = new DevComponents.DotNetBar.LabelX();
            this.labelVideoResolution = new System.Windows.Forms.Label();
            this.comboBoxVideoResolution = new System.Windows.Forms.ComboBox();
            this.labelVideoFPS = new System.Windows.Forms.Label();
            this.numericUpDownVideoFPS = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUseDefaultVideoLocation = new System.Windows.Forms.CheckBox();
            this.labelCustomVideoLocation = new System.Windows.Forms.Label();
            this.textBoxCustomVideoLocation = new System.Windows.Forms.TextBox();
            this.panelCustomVideoLocation = new System.Windows.Forms.Panel();
            this.buttonCustomVideoLocationBrowse = new DevComponents.DotNetBar.ButtonX();
            this.labelXScreenshots = new DevComponents.DotNetBar.LabelX();
            this.panelCustomScreenshotLocation = new System.Windows.Forms.Panel();
            this.buttonCustomScreenshotBrowseLocation = new DevComponents.DotNetBar.ButtonX();
            this.labelCustomScreenshotLocation = new System.Windows.Forms.Label();
            this.textBoxCustomScreenshotLocation = new System.Windows.Forms.TextBox();
            this.checkBoxUseDefaultScreenshotLocation = new System.Windows.Forms.CheckBox();
            this.checkBoxConfirmScreenshot = new System.Windows.Forms.CheckBox();
            this.labelXCustomizeMiscellaneous = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVideoFPS)).BeginInit();
            this.panelCustomVideoLocation.SuspendLayout();
            this.panelCustomScreenshotLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelXVideo
            // 
            this.labelXVideo.AutoSize = true;
            this.labelXVideo.BackgroundStyle.Class = "";
            this.labelXVideo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXVideo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXVideo.Location = new System.Drawing.Point(3, 3);
            this.labelXVideo.Name = "labelXVideo";
            this.labelXVideo.Size = new System.Drawing.Size(96, 18);
            this.labelXVideo.TabIndex = 0;
            this.labelXVideo.Text = "Video-Recording";
            // 
            // labelVideoResolution
            // 
            this.labelVideoResolution.AutoSize = true;
            this.labelVideoResolution.Location = new System.Drawing.Point(12, 29);
            this.labelVideoResolution.Name = "labelVideoResolution";
            this.labelVideoResolution.Size = new System.Drawing.Size(57, 13);
            this.labelVideoResolution.TabIndex = 1;
            this.labelVideoResolution.Text = "Resolution";
            this.labelVideoResolution.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxVideoResolution
            // 
            this.comboBoxVideoResolution.DisplayMember = "Text";
            this.comboBoxVideoResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVideoResolution.Location = new System.Drawing.Point(321, 26);
            this.comboBoxVideoResolution.Name = "comboBoxVideoResolution";
            this.comboBoxVideoResolution.Size = new System.Drawing.Size(130, 21);
            this.comboBoxVideoResolution.TabIndex = 2;
            this.comboBoxVideoResolution.ValueMember = "Text";
            // 
            // labelVideoFPS
            // 
            this.labelVideoFPS.AutoSize = true;
            this.labelVideoFPS.Location = new System.Drawing.Point(12, 55);
            this.labelVideoFPS.Name = "labelVideoFPS";
            this.labelVideoFPS.Size = new System.Drawing.Size(27, 13);
            this.labelVideoFPS.TabIndex = 3;
            this.labelVideoFPS.Text = "FPS";
            this.labelVideoFPS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownVideoFPS
            // 
            this.numericUpDownVideoFPS.Location = new System.Drawing.Point(321, 53);
            this.numericUpDownVideoFPS.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownVideoFPS.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownVideoFPS.Name = "numericUpDownVideoFPS";
            this.numericUpDownVideoFPS.Size = new System.Drawing.Size(130, 20);
            this.numericUpDownVideoFPS.TabIndex = 4;
            this.numericUpDownVideoFPS.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownVideoFPS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownVideoFPS_KeyDown);
            // 
            // checkBoxUseDefaultVideoLocation
            // 
            this.checkBoxUseDefaultVideoLocation.AutoSize = true;
            this.checkBoxUseDefaultVideoLocation.Location = new System.Drawing.Point(15, 80);
            this.checkBoxUseDefaultVideoLocation.Name = "checkBoxUseDefaultVideoLocation";
            this.checkBoxUseDefaultVideoLocation.Size = new System.Drawing.Size(317, 17);
            this.checkBoxUseDefaultVideoLocation.TabIndex = 5;
            this.checkBoxUseDefaultVideoLocation.Text = "Use default location for saving videos (Profile location\\videos)";
            this.checkBoxUseDefaultVideoLocation.UseVisualStyleBackColor = true;
            this.checkBoxUseDefaultVideoLocation.CheckedChanged += new System.EventHandler(this.checkBoxUseDefaultVideoLocation_CheckedChanged);
            // 
            // labelCustomVideoLocation
            // 
            this.labelCustomVideoLocation.AutoSize = true;
            this.labelCustomVideoLocation.Location = new System.Drawing.Point(3, 5);
            this.labelCustomVideoLocation.Name = "labelCustomVideoLocation";
            this.labelCustomVideoLocation.Size = new System.Drawing.Size(85, 13);
            this.labelCustomVideoLocation.TabIndex = 0;
            this.labelCustomVideoLocation.Text = "Custom location:";
            // 
            // textBoxCustomVideoLocation
            // 
            this.textBoxCustomVideoLocation.Location = new System.Drawing.Point(180, 2);
            this.textBoxCustomVideoLocation.Name = "textBoxCustomVideoLocation";
            this.textBoxCustomVideoLocation.Size = new System.Drawing.Size(200, 20);
            this.textBoxCustomVideoLocation.TabIndex = 1;
            // 
            // panelCustomVideoLocation
            // 
            this.panelCustomVideoLocation.Controls.Add(this.buttonCustomVideoLocationBrowse);
            this.panelCustomVideoLocation.Controls.Add(this.labelCustomVideoLocation);
            this.panelCustomVideoLocation.Controls.Add(this.textBoxCustomVideoLocation);
            this.panelCustomVideoLocation.Location = new System.Drawing.Point(36, 100);
            this.panelCustomVideoLocation.Name = "panelCustomVideoLocation";
            this.panelCustomVideoLocation.Size = new System.Drawing.Size(415, 23);
            this.panelCustomVideoLocation.TabIndex = 6;
            // 
            // buttonCustomVideoLocationBrowse
            // 
            this.buttonCustomVideoLocationBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCustomVideoLocationBrowse.CallBasePaintBackground = true;
            this.buttonCustomVideoLocationBrowse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCustomVideoLocationBrowse.Location = new System.Drawing.Point(386, 0);
            this.buttonCustomVideoLocationBrowse.Name = "buttonCustomVideoLocationBrowse";
            this.buttonCustomVideoLocationBrowse.Size = new System.Drawing.Size(29, 23);
            this.buttonCustomVideoLocationBrowse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonCustomVideoLocationBrowse.TabIndex = 2;
            this.buttonCustomVideoLocationBrowse.Text = "...";
            this.buttonCustomVideoLocationBrowse.Click += new System.EventHandler(this.buttonCustomVideoLocation_Click);
            // 
            // labelXScreenshots
            // 
            this.labelXScreenshots.AutoSize = true;
            this.labelXScreenshots.BackgroundStyle.Class = "";
            this.labelXScreenshots.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXScreenshots.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXScreenshots.Location = new System.Drawing.Point(3, 138);
            this.labelXScreenshots.Name = "labelXScreenshots";
            this.labelXScreenshots.Size = new System.Drawing.Size(72, 18);
            this.labelXScreenshots.TabIndex = 7;
            this.labelXScreenshots.Text = "Screenshots";
            // 
            // panelCustomScreenshotLocation
            // 
            this.panelCustomScreenshotLocation.Controls.Add(this.buttonCustomScreenshotBrowseLocation);
            this.panelCustomScreenshotLocation.Controls.Add(this.labelCustomScreenshotLocation);
            this.panelCustomScreenshotLocation.Controls.Add(this.textBoxCustomScreenshotLocation);
            this.panelCustomScreenshotLocation.Location = new System.Drawing.Point(37, 182);
            this.panelCustomScreenshotLocation.Name = "panelCustomScreenshotLocation";
            this.panelCustomScreenshotLocation.Size = new System.Drawing.Size(415, 23);
            this.panelCustomScreenshotLocation.TabIndex = 9;
            // 
            // buttonCustomScreenshotBrowseLocation
            // 
            this.buttonCustomScreenshotBrowseLocation.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCustomScreenshotBrowseLocation.CallBasePaintBackground = true;
            this.buttonCustomScreenshotBrowseLocation.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCustomScreenshotBrowseLocation.Location = new System.Drawing.Point(385, 0);
            this.buttonCustomScreenshotBrowseLocation.Name = "buttonCustomScreenshotBrowseLocation";
            this.buttonCustomScreenshotBrowseLocation.Size = new System.Drawing.Size(29, 23);
            this.buttonCustomScreenshotBrowseLocation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonCustomScreenshotBrowseLocation.TabIndex = 2;
            this.buttonCustomScreenshotBrowseLocation.Text = "...";
            this.buttonCustomScreenshotBrowseLocation.Click += new System.EventHandler(this.buttonCustomScreenshotBrowseLocation_Click);
            // 
            // labelCustomScreenshotLocation
            // 
            this.labelCustomScreenshotLocation.AutoSize = true;
            this.labelCustomScreenshotLocation.Location = new System.Drawing.Point(3, 5);
            this.labelCustomScreenshotLocation.Name = "labelCustomScreenshotLocation";
            this.labelCustomScreenshotLocation.Size = new System.Drawing.Size(85, 13);
            this.labelCustomScreenshotLocation.TabIndex = 0;
            this.labelCustomScreenshotLocation.Text = "Custom location:";
            // 
            // textBoxCustomScreenshotLocation
            // 
            this.textBoxCustomScreenshotLocation.Location = new System.Drawing.Point(180, 2);
            this.textBoxCustomScreenshotLocation.Name = "textBoxCustomScreenshotLocation";
            this.textBoxCustomScreenshotLocation.Size = new System.Drawing.Size(200, 20);
            this.textBoxCustomScreenshotLocation.TabIndex = 1;
            // 
            // checkBoxUseDefaultScreenshotLocation
            // 
            this.checkBoxUseDefaultScreenshotLocation.AutoSize = true;
            this.checkBoxUseDefaultScreenshotLocation.Location = new System.Drawing.Point(15, 162);
            this.checkBoxUseDefaultScreenshotLocation.Name = "checkBoxUseDefaultScreenshotLocation";
            this.checkBoxUseDefaultScreenshotLocation.Size = new System.Drawing.Size(343, 17);
            this.checkBoxUseDefaultScreenshotLocation.TabIndex = 8;
            this.checkBoxUseDefaultScreenshotLocation.Text = "Use default location for saving screenshots (Profile location\\videos)";
            this.checkBoxUseDefaultScreenshotLocation.UseVisualStyleBackColor = true;
            this.checkBoxUseDefaultScreenshotLocation.CheckedChanged += new System.EventHandler(this.checkBoxUseDefaultScreenshotLocation_CheckedChanged);
            // 
            // checkBoxConfirmScreenshot
            // 
            this.checkBoxConfirmScreenshot.AutoSize = true;
            this.checkBoxConfirmScreenshot.Location = new System.Drawing.Point(15, 250);
            this.checkBoxConfirmScreenshot.Name = "checkBoxConfirmScreenshot";
            this.checkBoxConfirmScreenshot.Size = new System.Drawing.Size(225, 17);
            this.checkBoxConfirmScreenshot.TabIndex = 11;
            this.checkBoxConfirmScreenshot.Text = "Show screenshot save confirmation dialog";
            this.checkBoxConfirmScreenshot.UseVisualStyleBackColor = true;
            // 
            // labelXCustomizeMiscellaneous
            // 
            this.labelXCustomizeMiscellaneous.AutoSize = true;
            this.labelXCustomizeMiscellaneous.BackgroundStyle.Class = "";
            this.labelXCustomizeMiscellaneous.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXCustomizeMiscellaneous.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXCustomizeMiscellaneous.Location = new System.Drawing.Point(3, 224);
            this.labelXCustomizeMiscellaneous.Name = "labelXCustomizeMiscellaneous";
            this.labelXCustomizeMiscellaneous.Size = new System.Drawing.Size(145, 18);
            this.labelXCustomizeMiscellaneous.TabIndex = 10;
            this.labelXCustomizeMiscellaneous.Text = "Customize miscellaneous";
            // 
            // MediaSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.labelXCustomizeMiscellaneous);
            this.Controls.Add(this.checkBoxConfirmScreenshot);
            this.Controls.Add(this.panelCustomScreenshotLocation);
            this.Controls.Add(this.checkBoxUseDefaultScreenshotLocation);
            this.Controls.Add(this.labelXScreenshots);
            this.Controls.Add(this.panelCustomVideoLocation);
            this.Controls.Add(this.checkBoxUseDefaultVideoLocation);
            this.Controls.Add(this.numericUpDownVideoFPS);
            this.Controls.Add(this.labelVideoFPS);
            this.Controls.Add(this.comboBoxVideoResolution);
            this.Controls.Add(this.labelVideoResolution);
            this.Controls.Add(this.labelXVideo);
            this.Name = "MediaSettings";
            this.Size = new System.Drawing.Size(454, 405);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVideoFPS)).EndInit();
            this.panelCustomVideoLocation.ResumeLayout(false);
            this.panelCustomVideoLocation.PerformLayout();
            this.panelCustomScreenshotLocation.ResumeLayout(false);
            this.panelCustomScreenshotLocation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelXVideo;
        private System.Windows.Forms.Label labelVideoResolution;
        private System.Windows.Forms.ComboBox comboBoxVideoResolution;
        private System.Windows.Forms.Label labelVideoFPS;
        private System.Windows.Forms.NumericUpDown numericUpDownVideoFPS;
        private System.Windows.Forms.CheckBox checkBoxUseDefaultVideoLocation;
        private System.Windows.Forms.Label labelCustomVideoLocation;
        private System.Windows.Forms.TextBox textBoxCustomVideoLocation;
        private System.Windows.Forms.Panel panelCustomVideoLocation;
        private DevComponents.DotNetBar.LabelX labelXScreenshots;
        private System.Windows.Forms.Panel panelCustomScreenshotLocation;
        private System.Windows.Forms.Label labelCustomScreenshotLocation;
        private System.Windows.Forms.TextBox textBoxCustomScreenshotLocation;
        private System.Windows.Forms.CheckBox checkBoxUseDefaultScreenshotLocation;
        private DevComponents.DotNetBar.ButtonX buttonCustomVideoLocationBrowse;
        private DevComponents.DotNetBar.ButtonX buttonCustomScreenshotBrowseLocation;
        private System.Windows.Forms.CheckBox checkBoxConfirmScreenshot;
        private DevComponents.DotNetBar.LabelX labelXCustomizeMiscellaneous;
    }
}
