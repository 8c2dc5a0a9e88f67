namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.RDP
{
    partial class TsGateway
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lblTsGateway = new DevComponents.DotNetBar.LabelX();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_rbAutoDetectTSG = new System.Windows.Forms.RadioButton();
            this.m_rbUseTheseTSG = new System.Windows.Forms.RadioButton();
            this.labelServerName = new System.Windows.Forms.Label();
            this.labelLogonMethod = new System.Windows.Forms.Label();
            this.m_cbBypassTSG = new System.Windows.Forms.CheckBox();
            this.labelCredsForTSGateway = new System.Windows.Forms.Label();
            this.m_tbServerName = new System.Windows.Forms.TextBox();
            this.m_cbLogonMethod = new System.Windows.Forms.ComboBox();
            this.comboTreeCredentials = new DevComponents.DotNetBar.Controls.ComboTree();
            this.m_rbDoNotUseTSG = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTsGateway
            // 
            this.lblTsGateway.BackgroundStyle.Class = "";
            this.lblTsGateway.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblTsGateway, 5);
            this.lblTsGateway.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTsGateway.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTsGateway.Location = new System.Drawing.Point(3, 3);
            this.lblTsGateway.Name = "lblTsGateway";
            this.lblTsGateway.Size = new System.Drawing.Size(425, 29);
            this.lblTsGateway.TabIndex = 0;
            this.lblTsGateway.Text = "TS Gateway";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblTsGateway, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_rbAutoDetectTSG, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_rbUseTheseTSG, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelServerName, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelLogonMethod, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.m_cbBypassTSG, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelCredsForTSGateway, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.m_tbServerName, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.m_cbLogonMethod, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.comboTreeCredentials, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.m_rbDoNotUseTSG, 1, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 224);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // m_rbAutoDetectTSG
            // 
            this.m_rbAutoDetectTSG.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.m_rbAutoDetectTSG, 4);
            this.m_rbAutoDetectTSG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rbAutoDetectTSG.Location = new System.Drawing.Point(18, 65);
            this.m_rbAutoDetectTSG.Name = "m_rbAutoDetectTSG";
            this.m_rbAutoDetectTSG.Size = new System.Drawing.Size(410, 21);
            this.m_rbAutoDetectTSG.TabIndex = 2;
            this.m_rbAutoDetectTSG.TabStop = true;
            this.m_rbAutoDetectTSG.Text = "Automatically detect TS Gateway server settings";
            this.m_rbAutoDetectTSG.UseVisualStyleBackColor = true;
            this.m_rbAutoDetectTSG.Click += new System.EventHandler(this.rbCommon_Click);
            // 
            // m_rbUseTheseTSG
            // 
            this.m_rbUseTheseTSG.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.m_rbUseTheseTSG, 4);
            this.m_rbUseTheseTSG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rbUseTheseTSG.Location = new System.Drawing.Point(18, 92);
            this.m_rbUseTheseTSG.Name = "m_rbUseTheseTSG";
            this.m_rbUseTheseTSG.Size = new System.Drawing.Size(410, 21);
            this.m_rbUseTheseTSG.TabIndex = 3;
            this.m_rbUseTheseTSG.TabStop = true;
            this.m_rbUseTheseTSG.Text = "Use these TS Gateway server settings:";
            this.m_rbUseTheseTSG.UseVisualStyleBackColor = true;
            this.m_rbUseTheseTSG.Click += new System.EventHandler(this.rbCommon_Click);
            // 
            // labelServerName
            // 
            this.labelServerName.AutoSize = true;
            this.labelServerName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelServerName.Location = new System.Drawing.Point(33, 116);
            this.labelServerName.Name = "labelServerName";
            this.labelServerName.Size = new System.Drawing.Size(124, 27);
            this.labelServerName.TabIndex = 4;
            this.labelServerName.Text = "Server name:";
            this.labelServerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLogonMethod
            // 
            this.labelLogonMethod.AutoSize = true;
            this.labelLogonMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLogonMethod.Location = new System.Drawing.Point(33, 143);
            this.labelLogonMethod.Name = "labelLogonMethod";
            this.labelLogonMethod.Size = new System.Drawing.Size(124, 27);
            this.labelLogonMethod.TabIndex = 6;
            this.labelLogonMethod.Text = "Logon method:";
            this.labelLogonMethod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbBypassTSG
            // 
            this.m_cbBypassTSG.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.m_cbBypassTSG, 3);
            this.m_cbBypassTSG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbBypassTSG.Location = new System.Drawing.Point(33, 173);
            this.m_cbBypassTSG.Name = "m_cbBypassTSG";
            this.m_cbBypassTSG.Size = new System.Drawing.Size(395, 21);
            this.m_cbBypassTSG.TabIndex = 8;
            this.m_cbBypassTSG.Text = "Bypass TS Gateway server for local addresses";
            this.m_cbBypassTSG.UseVisualStyleBackColor = true;
            // 
            // labelCredsForTSGateway
            // 
            this.labelCredsForTSGateway.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.labelCredsForTSGateway, 2);
            this.labelCredsForTSGateway.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCredsForTSGateway.Location = new System.Drawing.Point(18, 197);
            this.labelCredsForTSGateway.Name = "labelCredsForTSGateway";
            this.labelCredsForTSGateway.Size = new System.Drawing.Size(139, 27);
            this.labelCredsForTSGateway.TabIndex = 9;
            this.labelCredsForTSGateway.Text = "Credentials:";
            this.labelCredsForTSGateway.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbServerName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.m_tbServerName, 2);
            this.m_tbServerName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbServerName.Location = new System.Drawing.Point(163, 119);
            this.m_tbServerName.Name = "m_tbServerName";
            this.m_tbServerName.Size = new System.Drawing.Size(265, 20);
            this.m_tbServerName.TabIndex = 5;
            // 
            // m_cbLogonMethod
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.m_cbLogonMethod, 2);
            this.m_cbLogonMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbLogonMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbLogonMethod.FormattingEnabled = true;
            this.m_cbLogonMethod.Location = new System.Drawing.Point(163, 146);
            this.m_cbLogonMethod.Name = "m_cbLogonMethod";
            this.m_cbLogonMethod.Size = new System.Drawing.Size(265, 21);
            this.m_cbLogonMethod.TabIndex = 7;
            // 
            // comboTreeCredentials
            // 
            this.comboTreeCredentials.BackColor = System.Drawing.SystemColors.Window;
            this.comboTreeCredentials.BackgroundStyle.Class = "TextBoxBorder";
            this.comboTreeCredentials.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.comboTreeCredentials.ButtonDropDown.Visible = true;
            this.tableLayoutPanel1.SetColumnSpan(this.comboTreeCredentials, 2);
            this.comboTreeCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboTreeCredentials.LicenseKey = "00000000-0000-0000-0000-000000000000";
            this.comboTreeCredentials.Location = new System.Drawing.Point(163, 200);
            this.comboTreeCredentials.Name = "comboTreeCredentials";
            this.comboTreeCredentials.Size = new System.Drawing.Size(265, 21);
            this.comboTreeCredentials.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboTreeCredentials.TabIndex = 10;
            // 
            // m_rbDoNotUseTSG
            // 
            this.m_rbDoNotUseTSG.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.m_rbDoNotUseTSG, 4);
            this.m_rbDoNotUseTSG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rbDoNotUseTSG.Location = new System.Drawing.Point(18, 38);
            this.m_rbDoNotUseTSG.Name = "m_rbDoNotUseTSG";
            this.m_rbDoNotUseTSG.Size = new System.Drawing.Size(410, 21);
            this.m_rbDoNotUseTSG.TabIndex = 1;
            this.m_rbDoNotUseTSG.TabStop = true;
            this.m_rbDoNotUseTSG.Text = "Do not use a TS Gateway server";
            this.m_rbDoNotUseTSG.UseVisualStyleBackColor = true;
            this.m_rbDoNotUseTSG.Click += new System.EventHandler(this.rbCommon_Click);
            // 
            // TsGateway
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TsGateway";
            this.Size = new System.Drawing.Size(431, 224);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblTsGateway;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton m_rbAutoDetectTSG;
        private System.Windows.Forms.RadioButton m_rbUseTheseTSG;
        private System.Windows.Forms.RadioButton m_rbDoNotUseTSG;
        private System.Windows.Forms.Label labelServerName;
        private System.Windows.Forms.Label labelLogonMethod;
        private System.Windows.Forms.CheckBox m_cbBypassTSG;
        private System.Windows.Forms.Label labelCredsForTSGateway;
        private System.Windows.Forms.TextBox m_tbServerName;
        private System.Windows.Forms.ComboBox m_cbLogonMethod;
        private DevComponents.DotNetBar.Controls.ComboTree comboTreeCredentials;       
    }
}
