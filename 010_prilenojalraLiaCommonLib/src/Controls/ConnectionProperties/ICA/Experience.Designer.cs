namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.ICA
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblAppearance = new DevComponents.DotNetBar.LabelX();
            this.lblColorDepth = new System.Windows.Forms.Label();
            this.cbColors = new System.Windows.Forms.ComboBox();
            this.cbSmartSizing = new System.Windows.Forms.CheckBox();
            this.lblExperience = new DevComponents.DotNetBar.LabelX();
            this.cbCompression = new System.Windows.Forms.CheckBox();
            this.cbBmpCache = new System.Windows.Forms.CheckBox();
            this.cbQueue = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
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
            this.tableLayoutPanel1.Controls.Add(this.lblAppearance, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblColorDepth, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbColors, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbSmartSizing, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblExperience, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbCompression, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbBmpCache, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.cbQueue, 1, 6);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 205);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblAppearance
            // 
            this.lblAppearance.BackgroundStyle.Class = "";
            this.lblAppearance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblAppearance, 3);
            this.lblAppearance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAppearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppearance.Name = "lblAppearance";
            this.lblAppearance.TabIndex = 1;
            this.lblAppearance.Text = "Appearance";
            // 
            // lblColorDepth
            // 
            this.lblColorDepth.AutoSize = true;
            this.lblColorDepth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblColorDepth.Name = "lblColorDepth";
            this.lblColorDepth.TabIndex = 2;
            this.lblColorDepth.Text = "Color depth:";
            this.lblColorDepth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbColors
            // 
            this.cbColors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbColors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColors.FormattingEnabled = true;
            this.cbColors.Name = "cbColors";
            this.cbColors.TabIndex = 3;
            // 
            // cbSmartSizing
            // 
            this.cbSmartSizing.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbSmartSizing, 2);
            this.cbSmartSizing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSmartSizing.Name = "cbSmartSizing";
            this.cbSmartSizing.TabIndex = 4;
            this.cbSmartSizing.Text = "Smart Sizing";
            this.cbSmartSizing.UseVisualStyleBackColor = true;
            // 
            // lblExperience
            // 
            this.lblExperience.BackgroundStyle.Class = "";
            this.lblExperience.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblExperience, 3);
            this.lblExperience.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExperience.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExperience.Name = "lblExperience";
            this.lblExperience.TabIndex = 5;
            this.lblExperience.Text = "Experience";
            // 
            // cbCompression
            // 
            this.cbCompression.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbCompression, 2);
            this.cbCompression.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCompression.Name = "cbCompression";
            this.cbCompression.TabIndex = 6;
            this.cbCompression.Text = "Compression";
            this.cbCompression.UseVisualStyleBackColor = true;
            // 
            // cbBmpCache
            // 
            this.cbBmpCache.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbBmpCache, 2);
            this.cbBmpCache.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbBmpCache.Name = "cbBmpCache";
            this.cbBmpCache.TabIndex = 7;
            this.cbBmpCache.Text = "Bitmap caching";
            this.cbBmpCache.UseVisualStyleBackColor = true;
            // 
            // cbQueue
            // 
            this.cbQueue.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbQueue, 2);
            this.cbQueue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbQueue.Name = "cbQueue";
            this.cbQueue.TabIndex = 8;
            this.cbQueue.Text = "Queue mouse movements and keystrokes";
            this.cbQueue.UseVisualStyleBackColor = true;
            // 
            // Experience
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Experience";
            this.Size = new System.Drawing.Size(431, 205);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.LabelX lblAppearance;
        private System.Windows.Forms.Label lblColorDepth;
        private System.Windows.Forms.ComboBox cbColors;
        private System.Windows.Forms.CheckBox cbSmartSizing;
        private DevComponents.DotNetBar.LabelX lblExperience;
        private System.Windows.Forms.CheckBox cbCompression;
        private System.Windows.Forms.CheckBox cbBmpCache;
        private System.Windows.Forms.CheckBox cbQueue;
    }
}
