namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.RDP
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
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.cbConsole = new System.Windows.Forms.CheckBox();
            this.cbConnectionBar = new System.Windows.Forms.CheckBox();
            this.cbReconnect = new System.Windows.Forms.CheckBox();
            this.lblSecurity = new DevComponents.DotNetBar.LabelX();
            this.lblAuthentication = new System.Windows.Forms.Label();
            this.cbAuthentication = new System.Windows.Forms.ComboBox();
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
            this.tableLayoutPanel1.Controls.Add(this.lblPort, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPort, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbConsole, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbConnectionBar, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbReconnect, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblSecurity, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblAuthentication, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.cbAuthentication, 2, 6);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 205);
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
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPort.Name = "lblPort";
            this.lblPort.TabIndex = 2;
            this.lblPort.Text = "Port:";
            this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPort
            // 
            this.txtPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPort.MaxLength = 5;
            this.txtPort.Name = "txtPort";
            this.txtPort.TabIndex = 3;
            this.txtPort.Text = "3389";
            this.txtPort.TextChanged += new System.EventHandler(this.txtPort_TextChanged);
            this.txtPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPort_KeyDown);
            // 
            // cbConsole
            // 
            this.cbConsole.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbConsole, 2);
            this.cbConsole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbConsole.Name = "cbConsole";
            this.cbConsole.TabIndex = 4;
            this.cbConsole.Text = "Connect to console";
            this.cbConsole.UseVisualStyleBackColor = true;
            // 
            // cbConnectionBar
            // 
            this.cbConnectionBar.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbConnectionBar, 2);
            this.cbConnectionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbConnectionBar.Name = "cbConnectionBar";
            this.cbConnectionBar.TabIndex = 5;
            this.cbConnectionBar.Text = "Show the connection bar in full screen";
            this.cbConnectionBar.UseVisualStyleBackColor = true;
            // 
            // cbReconnect
            // 
            this.cbReconnect.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbReconnect, 2);
            this.cbReconnect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbReconnect.Name = "cbReconnect";
            this.cbReconnect.TabIndex = 6;
            this.cbReconnect.Text = "Reconnect if the connection is dropped";
            this.cbReconnect.UseVisualStyleBackColor = true;
            // 
            // lblSecurity
            // 
            this.lblSecurity.BackgroundStyle.Class = "";
            this.lblSecurity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblSecurity, 3);
            this.lblSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSecurity.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecurity.Name = "lblSecurity";
            this.lblSecurity.TabIndex = 7;
            this.lblSecurity.Text = "Security";
            // 
            // lblAuthentication
            // 
            this.lblAuthentication.AutoSize = true;
            this.lblAuthentication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAuthentication.Name = "lblAuthentication";
            this.lblAuthentication.TabIndex = 8;
            this.lblAuthentication.Text = "Authentication:";
            this.lblAuthentication.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbAuthentication
            // 
            this.cbAuthentication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAuthentication.FormattingEnabled = true;
            this.cbAuthentication.Name = "cbAuthentication";
            this.cbAuthentication.TabIndex = 9;
            // 
            // Connection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Connection";
            this.Size = new System.Drawing.Size(431, 205);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.LabelX lblGeneral;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.CheckBox cbConsole;
        private System.Windows.Forms.CheckBox cbConnectionBar;
        private System.Windows.Forms.CheckBox cbReconnect;
        private DevComponents.DotNetBar.LabelX lblSecurity;
        private System.Windows.Forms.Label lblAuthentication;
        private System.Windows.Forms.ComboBox cbAuthentication;
    }
}
