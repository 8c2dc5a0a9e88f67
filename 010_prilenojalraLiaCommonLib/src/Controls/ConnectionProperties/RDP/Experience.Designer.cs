namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.RDP
{
    partial class Experience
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
            this.lblColorDepth = new System.Windows.Forms.Label();
            this.cbThemes = new System.Windows.Forms.CheckBox();
            this.cbBmpCache = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbColors = new System.Windows.Forms.ComboBox();
            this.cbDirectX = new System.Windows.Forms.CheckBox();
            this.cbDesktopBackground = new System.Windows.Forms.CheckBox();
            this.cbShowContentsWhileDraggin = new System.Windows.Forms.CheckBox();
            this.cbFontSmoothing = new System.Windows.Forms.CheckBox();
            this.cbDesktopComposition = new System.Windows.Forms.CheckBox();
            this.lblAppearance = new DevComponents.DotNetBar.LabelX();
            this.lblAllow = new DevComponents.DotNetBar.LabelX();
            this.cbSmartSizing = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblColorDepth
            // 
            this.lblColorDepth.AutoSize = true;
            this.lblColorDepth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblColorDepth.Location = new System.Drawing.Point(18, 35);
            this.lblColorDepth.Name = "lblColorDepth";
            this.lblColorDepth.Size = new System.Drawing.Size(124, 27);
            this.lblColorDepth.TabIndex = 1;
            this.lblColorDepth.Text = "Color depth:";
            this.lblColorDepth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbThemes
            // 
            this.cbThemes.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbThemes, 2);
            this.cbThemes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbThemes.Location = new System.Drawing.Point(18, 127);
            this.cbThemes.Name = "cbThemes";
            this.cbThemes.Size = new System.Drawing.Size(410, 21);
            this.cbThemes.TabIndex = 5;
            this.cbThemes.Text = "Visual Styles";
            // 
            // cbBmpCache
            // 
            this.cbBmpCache.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbBmpCache, 2);
            this.cbBmpCache.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbBmpCache.Location = new System.Drawing.Point(18, 154);
            this.cbBmpCache.Name = "cbBmpCache";
            this.cbBmpCache.Size = new System.Drawing.Size(410, 21);
            this.cbBmpCache.TabIndex = 6;
            this.cbBmpCache.Text = "Bitmap Caching";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblColorDepth, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbThemes, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbBmpCache, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.cbColors, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbDirectX, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.cbDesktopBackground, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbShowContentsWhileDraggin, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.cbFontSmoothing, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.cbDesktopComposition, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblAppearance, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblAllow, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbSmartSizing, 1, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 11;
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
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 313);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cbColors
            // 
            this.cbColors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbColors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColors.FormattingEnabled = true;
            this.cbColors.Location = new System.Drawing.Point(148, 38);
            this.cbColors.Name = "cbColors";
            this.cbColors.Size = new System.Drawing.Size(280, 21);
            this.cbColors.TabIndex = 2;
            // 
            // cbDirectX
            // 
            this.cbDirectX.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbDirectX, 2);
            this.cbDirectX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbDirectX.Location = new System.Drawing.Point(18, 181);
            this.cbDirectX.Name = "cbDirectX";
            this.cbDirectX.Size = new System.Drawing.Size(410, 21);
            this.cbDirectX.TabIndex = 7;
            this.cbDirectX.Text = "DirectX";
            this.cbDirectX.UseVisualStyleBackColor = true;
            // 
            // cbDesktopBackground
            // 
            this.cbDesktopBackground.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbDesktopBackground, 2);
            this.cbDesktopBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbDesktopBackground.Location = new System.Drawing.Point(18, 208);
            this.cbDesktopBackground.Name = "cbDesktopBackground";
            this.cbDesktopBackground.Size = new System.Drawing.Size(410, 21);
            this.cbDesktopBackground.TabIndex = 8;
            this.cbDesktopBackground.Text = "Desktop background";
            this.cbDesktopBackground.UseVisualStyleBackColor = true;
            // 
            // cbShowContentsWhileDraggin
            // 
            this.cbShowContentsWhileDraggin.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbShowContentsWhileDraggin, 2);
            this.cbShowContentsWhileDraggin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbShowContentsWhileDraggin.Location = new System.Drawing.Point(18, 235);
            this.cbShowContentsWhileDraggin.Name = "cbShowContentsWhileDraggin";
            this.cbShowContentsWhileDraggin.Size = new System.Drawing.Size(410, 21);
            this.cbShowContentsWhileDraggin.TabIndex = 9;
            this.cbShowContentsWhileDraggin.Text = "Show contents of window while dragging";
            this.cbShowContentsWhileDraggin.UseVisualStyleBackColor = true;
            // 
            // cbFontSmoothing
            // 
            this.cbFontSmoothing.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbFontSmoothing, 2);
            this.cbFontSmoothing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbFontSmoothing.Location = new System.Drawing.Point(18, 262);
            this.cbFontSmoothing.Name = "cbFontSmoothing";
            this.cbFontSmoothing.Size = new System.Drawing.Size(410, 21);
            this.cbFontSmoothing.TabIndex = 10;
            this.cbFontSmoothing.Text = "Font smoothing";
            this.cbFontSmoothing.UseVisualStyleBackColor = true;
            // 
            // cbDesktopComposition
            // 
            this.cbDesktopComposition.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbDesktopComposition, 2);
            this.cbDesktopComposition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbDesktopComposition.Location = new System.Drawing.Point(18, 289);
            this.cbDesktopComposition.Name = "cbDesktopComposition";
            this.cbDesktopComposition.Size = new System.Drawing.Size(410, 21);
            this.cbDesktopComposition.TabIndex = 11;
            this.cbDesktopComposition.Text = "Desktop composition";
            this.cbDesktopComposition.UseVisualStyleBackColor = true;
            // 
            // lblAppearance
            // 
            this.lblAppearance.BackgroundStyle.Class = "";
            this.lblAppearance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblAppearance, 3);
            this.lblAppearance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAppearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppearance.Location = new System.Drawing.Point(3, 3);
            this.lblAppearance.Name = "lblAppearance";
            this.lblAppearance.Size = new System.Drawing.Size(425, 29);
            this.lblAppearance.TabIndex = 0;
            this.lblAppearance.Text = "Appearance";
            // 
            // lblAllow
            // 
            this.lblAllow.BackgroundStyle.Class = "";
            this.lblAllow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblAllow, 3);
            this.lblAllow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAllow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAllow.Location = new System.Drawing.Point(3, 92);
            this.lblAllow.Name = "lblAllow";
            this.lblAllow.Size = new System.Drawing.Size(425, 29);
            this.lblAllow.TabIndex = 4;
            this.lblAllow.Text = "Allow the following";
            // 
            // cbSmartSizing
            // 
            this.cbSmartSizing.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbSmartSizing, 2);
            this.cbSmartSizing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSmartSizing.Location = new System.Drawing.Point(18, 65);
            this.cbSmartSizing.Name = "cbSmartSizing";
            this.cbSmartSizing.Size = new System.Drawing.Size(410, 21);
            this.cbSmartSizing.TabIndex = 3;
            this.cbSmartSizing.Text = "Smart Sizing";
            this.cbSmartSizing.UseVisualStyleBackColor = true;
            // 
            // Experience
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Experience";
            this.Size = new System.Drawing.Size(431, 313);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblColorDepth;
        private System.Windows.Forms.CheckBox cbThemes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox cbBmpCache;
        private System.Windows.Forms.ComboBox cbColors;
        private System.Windows.Forms.CheckBox cbSmartSizing;
        private System.Windows.Forms.CheckBox cbDirectX;
        private System.Windows.Forms.CheckBox cbDesktopBackground;
        private System.Windows.Forms.CheckBox cbShowContentsWhileDraggin;
        private System.Windows.Forms.CheckBox cbFontSmoothing;
        private System.Windows.Forms.CheckBox cbDesktopComposition;
        private DevComponents.DotNetBar.LabelX lblAppearance;
        private DevComponents.DotNetBar.LabelX lblAllow;
    }
}
