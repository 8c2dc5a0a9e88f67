namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.Telnet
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
            this.lblPuttySession = new DevComponents.DotNetBar.LabelX();
            this.lblSession = new System.Windows.Forms.Label();
            this.cbSession = new System.Windows.Forms.ComboBox();
            this.btnConfigure = new DevComponents.DotNetBar.ButtonX();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblGeneral, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPort, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPort, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPuttySession, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblSession, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbSession, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnConfigure, 3, 3);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 126);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblGeneral
            // 
            this.lblGeneral.BackgroundStyle.Class = "";
            this.lblGeneral.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblGeneral, 5);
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
            this.tableLayoutPanel1.SetColumnSpan(this.txtPort, 3);
            this.txtPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPort.MaxLength = 5;
            this.txtPort.Name = "txtPort";
            this.txtPort.TabIndex = 3;
            this.txtPort.Text = "23";
            this.txtPort.TextChanged += new System.EventHandler(this.txtPort_TextChanged);
            this.txtPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPort_KeyDown);
            // 
            // lblPuttySession
            // 
            this.lblPuttySession.BackgroundStyle.Class = "";
            this.lblPuttySession.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblPuttySession, 5);
            this.lblPuttySession.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPuttySession.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPuttySession.Name = "lblPuttySession";
            this.lblPuttySession.TabIndex = 4;
            this.lblPuttySession.Text = "PuTTY Session";
            // 
            // lblSession
            // 
            this.lblSession.AutoSize = true;
            this.lblSession.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSession.Name = "lblSession";
            this.lblSession.TabIndex = 5;
            this.lblSession.Text = "Session:";
            this.lblSession.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbSession
            // 
            this.cbSession.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSession.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSession.FormattingEnabled = true;
            this.cbSession.Name = "cbSession";
            this.cbSession.TabIndex = 6;
            // 
            // btnConfigure
            // 
            this.btnConfigure.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnConfigure.CallBasePaintBackground = true;
            this.btnConfigure.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnConfigure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnConfigure.Name = "btnConfigure";
            this.btnConfigure.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnConfigure.TabIndex = 7;
            this.btnConfigure.Text = "Configure ...";
            this.btnConfigure.Click += new System.EventHandler(this.btnConfigure_Click);
            // 
            // Connection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Connection";
            this.Size = new System.Drawing.Size(431, 126);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.LabelX lblGeneral;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtPort;
        private DevComponents.DotNetBar.LabelX lblPuttySession;
        private System.Windows.Forms.Label lblSession;
        private System.Windows.Forms.ComboBox cbSession;
        private DevComponents.DotNetBar.ButtonX btnConfigure;
    }
}
