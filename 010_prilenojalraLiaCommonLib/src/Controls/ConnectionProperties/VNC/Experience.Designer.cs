namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.VNC
{
	partial class Experience
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DevComponents.DotNetBar.LabelX lblAppearance;
		private DevComponents.DotNetBar.LabelX lblCompressionAndQuality;
		private System.Windows.Forms.Label lblAutoSizeMode;
		private System.Windows.Forms.ComboBox cbAutoSizeMode;
		private System.Windows.Forms.CheckBox chkViewOnly;
		private System.Windows.Forms.CheckBox chk8BitColorMode;
		private System.Windows.Forms.CheckBox chkCustomCompression;
		private System.Windows.Forms.Label lblCustomCompressionMin;
		private System.Windows.Forms.TrackBar tbCustomCompression;
		private System.Windows.Forms.Label lblCustomCompressionMax;
		private System.Windows.Forms.CheckBox chkJpegQuality;
		private System.Windows.Forms.TrackBar tbJpegCompression;
		private System.Windows.Forms.Label lblJpegCompressionMin;
		private System.Windows.Forms.Label lblJpegCompressionMax;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolTip toolTip2;
		private prileno.jalraLiaCommonLib.Params.ConnectionVNCParams m_Params;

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
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblAppearance = new DevComponents.DotNetBar.LabelX();
            this.lblCompressionAndQuality = new DevComponents.DotNetBar.LabelX();
            this.chkCustomCompression = new System.Windows.Forms.CheckBox();
            this.lblCustomCompressionMin = new System.Windows.Forms.Label();
            this.lblAutoSizeMode = new System.Windows.Forms.Label();
            this.chkViewOnly = new System.Windows.Forms.CheckBox();
            this.chk8BitColorMode = new System.Windows.Forms.CheckBox();
            this.cbAutoSizeMode = new System.Windows.Forms.ComboBox();
            this.tbCustomCompression = new System.Windows.Forms.TrackBar();
            this.lblCustomCompressionMax = new System.Windows.Forms.Label();
            this.chkJpegQuality = new System.Windows.Forms.CheckBox();
            this.tbJpegCompression = new System.Windows.Forms.TrackBar();
            this.lblJpegCompressionMin = new System.Windows.Forms.Label();
            this.lblJpegCompressionMax = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCustomCompression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbJpegCompression)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblAppearance, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCompressionAndQuality, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkCustomCompression, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblCustomCompressionMin, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblAutoSizeMode, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkViewOnly, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.chk8BitColorMode, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbAutoSizeMode, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbCustomCompression, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblCustomCompressionMax, 5, 6);
            this.tableLayoutPanel1.Controls.Add(this.chkJpegQuality, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.tbJpegCompression, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblJpegCompressionMin, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblJpegCompressionMax, 5, 8);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 272);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblAppearance
            // 
            this.lblAppearance.BackgroundStyle.Class = "";
            this.lblAppearance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblAppearance, 6);
            this.lblAppearance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAppearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppearance.Location = new System.Drawing.Point(3, 3);
            this.lblAppearance.Name = "lblAppearance";
            this.lblAppearance.Size = new System.Drawing.Size(425, 29);
            this.lblAppearance.TabIndex = 0;
            this.lblAppearance.Text = "Appearance";
            // 
            // lblCompressionAndQuality
            // 
            this.lblCompressionAndQuality.BackgroundStyle.Class = "";
            this.lblCompressionAndQuality.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblCompressionAndQuality, 6);
            this.lblCompressionAndQuality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompressionAndQuality.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompressionAndQuality.Location = new System.Drawing.Point(3, 119);
            this.lblCompressionAndQuality.Name = "lblCompressionAndQuality";
            this.lblCompressionAndQuality.Size = new System.Drawing.Size(425, 29);
            this.lblCompressionAndQuality.TabIndex = 5;
            this.lblCompressionAndQuality.Text = "Compression && Quality";
            // 
            // chkCustomCompression
            // 
            this.chkCustomCompression.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkCustomCompression, 5);
            this.chkCustomCompression.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkCustomCompression.Location = new System.Drawing.Point(18, 154);
            this.chkCustomCompression.Name = "chkCustomCompression";
            this.chkCustomCompression.Size = new System.Drawing.Size(410, 21);
            this.chkCustomCompression.TabIndex = 6;
            this.chkCustomCompression.Text = "Custom compression:";
            this.chkCustomCompression.UseVisualStyleBackColor = true;
            this.chkCustomCompression.CheckedChanged += new System.EventHandler(this.chkCustomCompression_CheckedChanged);
            // 
            // lblCustomCompressionMin
            // 
            this.lblCustomCompressionMin.AutoSize = true;
            this.lblCustomCompressionMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCustomCompressionMin.Location = new System.Drawing.Point(38, 178);
            this.lblCustomCompressionMin.Name = "lblCustomCompressionMin";
            this.lblCustomCompressionMin.Size = new System.Drawing.Size(14, 32);
            this.lblCustomCompressionMin.TabIndex = 7;
            this.lblCustomCompressionMin.Text = "1";
            this.lblCustomCompressionMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAutoSizeMode
            // 
            this.lblAutoSizeMode.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lblAutoSizeMode, 3);
            this.lblAutoSizeMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAutoSizeMode.Location = new System.Drawing.Point(18, 35);
            this.lblAutoSizeMode.Name = "lblAutoSizeMode";
            this.lblAutoSizeMode.Size = new System.Drawing.Size(144, 27);
            this.lblAutoSizeMode.TabIndex = 1;
            this.lblAutoSizeMode.Text = "Auto Si&ze Mode:";
            this.lblAutoSizeMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkViewOnly
            // 
            this.chkViewOnly.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkViewOnly, 5);
            this.chkViewOnly.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkViewOnly.Location = new System.Drawing.Point(18, 65);
            this.chkViewOnly.Name = "chkViewOnly";
            this.chkViewOnly.Size = new System.Drawing.Size(410, 21);
            this.chkViewOnly.TabIndex = 3;
            this.chkViewOnly.Text = "View only";
            this.chkViewOnly.UseVisualStyleBackColor = true;
            // 
            // chk8BitColorMode
            // 
            this.chk8BitColorMode.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chk8BitColorMode, 5);
            this.chk8BitColorMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chk8BitColorMode.Location = new System.Drawing.Point(18, 92);
            this.chk8BitColorMode.Name = "chk8BitColorMode";
            this.chk8BitColorMode.Size = new System.Drawing.Size(410, 21);
            this.chk8BitColorMode.TabIndex = 4;
            this.chk8BitColorMode.Text = "8-bit color mode";
            this.chk8BitColorMode.UseVisualStyleBackColor = true;
            // 
            // cbAutoSizeMode
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cbAutoSizeMode, 2);
            this.cbAutoSizeMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbAutoSizeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAutoSizeMode.FormattingEnabled = true;
            this.cbAutoSizeMode.Location = new System.Drawing.Point(168, 38);
            this.cbAutoSizeMode.Name = "cbAutoSizeMode";
            this.cbAutoSizeMode.Size = new System.Drawing.Size(260, 21);
            this.cbAutoSizeMode.TabIndex = 2;
            // 
            // tbCustomCompression
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.tbCustomCompression, 2);
            this.tbCustomCompression.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCustomCompression.Location = new System.Drawing.Point(58, 181);
            this.tbCustomCompression.Maximum = 9;
            this.tbCustomCompression.Minimum = 1;
            this.tbCustomCompression.Name = "tbCustomCompression";
            this.tbCustomCompression.Size = new System.Drawing.Size(350, 26);
            this.tbCustomCompression.TabIndex = 8;
            this.tbCustomCompression.Value = 1;
            this.tbCustomCompression.ValueChanged += new System.EventHandler(this.tbCustomCompression_ValueChanged);
            // 
            // lblCustomCompressionMax
            // 
            this.lblCustomCompressionMax.AutoSize = true;
            this.lblCustomCompressionMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCustomCompressionMax.Location = new System.Drawing.Point(414, 178);
            this.lblCustomCompressionMax.Name = "lblCustomCompressionMax";
            this.lblCustomCompressionMax.Size = new System.Drawing.Size(14, 32);
            this.lblCustomCompressionMax.TabIndex = 9;
            this.lblCustomCompressionMax.Text = "9";
            this.lblCustomCompressionMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkJpegQuality
            // 
            this.chkJpegQuality.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkJpegQuality, 5);
            this.chkJpegQuality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkJpegQuality.Location = new System.Drawing.Point(18, 213);
            this.chkJpegQuality.Name = "chkJpegQuality";
            this.chkJpegQuality.Size = new System.Drawing.Size(410, 21);
            this.chkJpegQuality.TabIndex = 10;
            this.chkJpegQuality.Text = "JPEG quality:";
            this.chkJpegQuality.UseVisualStyleBackColor = true;
            this.chkJpegQuality.CheckedChanged += new System.EventHandler(this.chkJpegCompression_CheckedChanged);
            // 
            // tbJpegCompression
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.tbJpegCompression, 2);
            this.tbJpegCompression.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbJpegCompression.Location = new System.Drawing.Point(58, 240);
            this.tbJpegCompression.Maximum = 9;
            this.tbJpegCompression.Name = "tbJpegCompression";
            this.tbJpegCompression.Size = new System.Drawing.Size(350, 29);
            this.tbJpegCompression.TabIndex = 12;
            this.tbJpegCompression.ValueChanged += new System.EventHandler(this.tbJpegCompression_ValueChanged);
            // 
            // lblJpegCompressionMin
            // 
            this.lblJpegCompressionMin.AutoSize = true;
            this.lblJpegCompressionMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblJpegCompressionMin.Location = new System.Drawing.Point(38, 237);
            this.lblJpegCompressionMin.Name = "lblJpegCompressionMin";
            this.lblJpegCompressionMin.Size = new System.Drawing.Size(14, 35);
            this.lblJpegCompressionMin.TabIndex = 11;
            this.lblJpegCompressionMin.Text = "0";
            this.lblJpegCompressionMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblJpegCompressionMax
            // 
            this.lblJpegCompressionMax.AutoSize = true;
            this.lblJpegCompressionMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblJpegCompressionMax.Location = new System.Drawing.Point(414, 237);
            this.lblJpegCompressionMax.Name = "lblJpegCompressionMax";
            this.lblJpegCompressionMax.Size = new System.Drawing.Size(14, 35);
            this.lblJpegCompressionMax.TabIndex = 13;
            this.lblJpegCompressionMax.Text = "9";
            this.lblJpegCompressionMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Experience
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Experience";
            this.Size = new System.Drawing.Size(431, 272);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCustomCompression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbJpegCompression)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
	}
}
