namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.RDP
{
    partial class Programs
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
            this.lblStartProgram = new DevComponents.DotNetBar.LabelX();
            this.cbUseStartProgram = new System.Windows.Forms.CheckBox();
            this.lblProgramPath = new System.Windows.Forms.Label();
            this.txtProgramPath = new System.Windows.Forms.TextBox();
            this.lblWorkDir = new System.Windows.Forms.Label();
            this.txtWorkDir = new System.Windows.Forms.TextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.lblStartProgram, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbUseStartProgram, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblProgramPath, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtProgramPath, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblWorkDir, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtWorkDir, 2, 3);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 116);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblStartProgram
            // 
            this.lblStartProgram.BackgroundStyle.Class = "";
            this.lblStartProgram.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblStartProgram, 3);
            this.lblStartProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStartProgram.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartProgram.Name = "lblStartProgram";
            this.lblStartProgram.TabIndex = 1;
            this.lblStartProgram.Text = "Start a program";
            // 
            // cbUseStartProgram
            // 
            this.cbUseStartProgram.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbUseStartProgram, 2);
            this.cbUseStartProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbUseStartProgram.Name = "cbUseStartProgram";
            this.cbUseStartProgram.TabIndex = 2;
            this.cbUseStartProgram.Text = "Start the following program on connection";
            this.cbUseStartProgram.UseVisualStyleBackColor = true;
            this.cbUseStartProgram.CheckedChanged += new System.EventHandler(this.cbUseStartProgram_CheckedChanged);
            // 
            // lblProgramPath
            // 
            this.lblProgramPath.AutoSize = true;
            this.lblProgramPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProgramPath.Name = "lblProgramPath";
            this.lblProgramPath.TabIndex = 3;
            this.lblProgramPath.Text = "Program path:";
            this.lblProgramPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtProgramPath
            // 
            this.txtProgramPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtProgramPath.Name = "txtProgramPath";
            this.txtProgramPath.TabIndex = 4;
            // 
            // lblWorkDir
            // 
            this.lblWorkDir.AutoSize = true;
            this.lblWorkDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWorkDir.Name = "lblWorkDir";
            this.lblWorkDir.TabIndex = 5;
            this.lblWorkDir.Text = "Start in folder:";
            this.lblWorkDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtWorkDir
            // 
            this.txtWorkDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWorkDir.Name = "txtWorkDir";
            this.txtWorkDir.TabIndex = 6;
            // 
            // Programs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Programs";
            this.Size = new System.Drawing.Size(431, 116);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.LabelX lblStartProgram;
        private System.Windows.Forms.CheckBox cbUseStartProgram;
        private System.Windows.Forms.Label lblProgramPath;
        private System.Windows.Forms.TextBox txtProgramPath;
        private System.Windows.Forms.Label lblWorkDir;
        private System.Windows.Forms.TextBox txtWorkDir;
    }
}
