namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.ExtApp
{
    partial class Connection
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
            this.lblGeneral = new DevComponents.DotNetBar.LabelX();
            this.lblExtApp = new System.Windows.Forms.Label();
            this.comboTreeExtApp = new DevComponents.DotNetBar.Controls.ComboTree();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.lblGeneral, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblExtApp, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboTreeExtApp, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPort, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPort, 2, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 89);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblGeneral
            // 
            this.lblGeneral.BackgroundStyle.Class = "";
            this.lblGeneral.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblGeneral, 3);
            this.lblGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGeneral.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGeneral.Name = "lblGeneral";
            this.lblGeneral.TabIndex = 1;
            this.lblGeneral.Text = "General";
            // 
            // lblExtApp
            // 
            this.lblExtApp.AutoSize = true;
            this.lblExtApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExtApp.Name = "lblExtApp";
            this.lblExtApp.TabIndex = 2;
            this.lblExtApp.Text = "External application:";
            this.lblExtApp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboTreeExtApp
            // 
            this.comboTreeExtApp.BackColor = System.Drawing.SystemColors.Window;
            this.comboTreeExtApp.BackgroundStyle.Class = "TextBoxBorder";
            this.comboTreeExtApp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.comboTreeExtApp.ButtonDropDown.Visible = true;
            this.comboTreeExtApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboTreeExtApp.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.comboTreeExtApp.Name = "comboTreeExtApp";
            this.comboTreeExtApp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboTreeExtApp.TabIndex = 3;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPort.Name = "lblPort";
            this.lblPort.TabIndex = 4;
            this.lblPort.Text = "Port:";
            this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPort
            // 
            this.txtPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPort.MaxLength = 5;
            this.txtPort.Name = "txtPort";
            this.txtPort.TabIndex = 5;
            this.txtPort.TextChanged += new System.EventHandler(this.txtPort_TextChanged);
            this.txtPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPort_KeyDown);
            // 
            // Connection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Connection";
            this.Size = new System.Drawing.Size(431, 89);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.LabelX lblGeneral;
        private System.Windows.Forms.Label lblExtApp;
        private DevComponents.DotNetBar.Controls.ComboTree comboTreeExtApp;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtPort;
    }
}
