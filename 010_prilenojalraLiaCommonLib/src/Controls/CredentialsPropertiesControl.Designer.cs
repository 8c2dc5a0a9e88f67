namespace prileno.jalraLiaCommonLib.Controls
{
    partial class CredentialsPropertiesControl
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
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.lblTitle = new DevComponents.DotNetBar.LabelX();
            this.pbTitleIcon = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblGeneral = new DevComponents.DotNetBar.LabelX();
            this.lblName = new System.Windows.Forms.Label();
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.m_tbUserName = new System.Windows.Forms.TextBox();
            this.lblDomain = new System.Windows.Forms.Label();
            this.m_tbDomain = new System.Windows.Forms.TextBox();
            this.cbUseLocalComputer = new System.Windows.Forms.CheckBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.m_tbPassword = new System.Windows.Forms.TextBox();
            this.lblConfPassword = new System.Windows.Forms.Label();
            this.m_tbConfPassword = new System.Windows.Forms.TextBox();
            this.cbPasswordPrompt = new System.Windows.Forms.CheckBox();
            this.lblMiscellaneous = new DevComponents.DotNetBar.LabelX();
            this.lblDescription = new System.Windows.Forms.Label();
            this.m_tbDescription = new System.Windows.Forms.TextBox();
            this.lblAccessLevel = new System.Windows.Forms.Label();
            this.lblAccessLevelValue = new System.Windows.Forms.Label();
            this.btnMakePublic = new DevComponents.DotNetBar.ButtonX();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTitleIcon)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.lblTitle);
            this.panelEx2.Controls.Add(this.pbTitleIcon);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(0, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(499, 34);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.BackgroundStyle.Class = "";
            this.lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(46, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.PaddingLeft = 5;
            this.lblTitle.Size = new System.Drawing.Size(453, 34);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Credentials";
            // 
            // pbTitleIcon
            // 
            this.pbTitleIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbTitleIcon.Location = new System.Drawing.Point(0, 0);
            this.pbTitleIcon.Name = "pbTitleIcon";
            this.pbTitleIcon.Size = new System.Drawing.Size(46, 34);
            this.pbTitleIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTitleIcon.TabIndex = 0;
            this.pbTitleIcon.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblGeneral, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblName, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_tbName, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblUserName, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_tbUserName, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblDomain, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_tbDomain, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbUseLocalComputer, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblPassword, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.m_tbPassword, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblConfPassword, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.m_tbConfPassword, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.cbPasswordPrompt, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblMiscellaneous, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblDescription, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.m_tbDescription, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblAccessLevel, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblAccessLevelValue, 2, 10);
            this.tableLayoutPanel1.Controls.Add(this.btnMakePublic, 3, 10);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 40);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 11;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(499, 348);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblGeneral
            // 
            this.lblGeneral.BackgroundStyle.Class = "";
            this.lblGeneral.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblGeneral, 4);
            this.lblGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGeneral.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGeneral.Name = "lblGeneral";
            this.lblGeneral.TabIndex = 1;
            this.lblGeneral.Text = "General";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name:";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.m_tbName, 2);
            this.m_tbName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbName.MaxLength = 255;
            this.m_tbName.Name = "m_tbName";
            this.m_tbName.TabIndex = 3;
            this.m_tbName.TextChanged += new System.EventHandler(this.m_tbName_TextChanged);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.TabIndex = 4;
            this.lblUserName.Text = "User name:";
            this.lblUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbUserName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.m_tbUserName, 2);
            this.m_tbUserName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbUserName.MaxLength = 255;
            this.m_tbUserName.Name = "m_tbUserName";
            this.m_tbUserName.TabIndex = 5;
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.TabIndex = 6;
            this.lblDomain.Text = "Domain:";
            this.lblDomain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbDomain
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.m_tbDomain, 2);
            this.m_tbDomain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbDomain.MaxLength = 255;
            this.m_tbDomain.Name = "m_tbDomain";
            this.m_tbDomain.TabIndex = 7;
            // 
            // cbUseLocalComputer
            // 
            this.cbUseLocalComputer.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbUseLocalComputer, 3);
            this.cbUseLocalComputer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbUseLocalComputer.Name = "cbUseLocalComputer";
            this.cbUseLocalComputer.TabIndex = 8;
            this.cbUseLocalComputer.Text = "Use the local computer name as domain";
            this.cbUseLocalComputer.UseVisualStyleBackColor = true;
            this.cbUseLocalComputer.CheckedChanged += new System.EventHandler(this.cbUseLocalComputer_CheckedChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.TabIndex = 9;
            this.lblPassword.Text = "Password:";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbPassword
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.m_tbPassword, 2);
            this.m_tbPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbPassword.PasswordChar = '*';
            this.m_tbPassword.Name = "m_tbPassword";
            this.m_tbPassword.TabIndex = 10;
            this.m_tbPassword.TextChanged += new System.EventHandler(this.Password_TextChanged);
            // 
            // lblConfPassword
            // 
            this.lblConfPassword.AutoSize = true;
            this.lblConfPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConfPassword.Name = "lblConfPassword";
            this.lblConfPassword.TabIndex = 11;
            this.lblConfPassword.Text = "Confirm password:";
            this.lblConfPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbConfPassword
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.m_tbConfPassword, 2);
            this.m_tbConfPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbConfPassword.PasswordChar = '*';
            this.m_tbConfPassword.Name = "m_tbConfPassword";
            this.m_tbConfPassword.TabIndex = 12;
            this.m_tbConfPassword.TextChanged += new System.EventHandler(this.Password_TextChanged);
            // 
            // cbPasswordPrompt
            // 
            this.cbPasswordPrompt.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbPasswordPrompt, 3);
            this.cbPasswordPrompt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbPasswordPrompt.Name = "cbPasswordPrompt";
            this.cbPasswordPrompt.TabIndex = 13;
            this.cbPasswordPrompt.Text = "Prompt for the password when connecting";
            this.cbPasswordPrompt.UseVisualStyleBackColor = true;
            this.cbPasswordPrompt.CheckedChanged += new System.EventHandler(this.cbPasswordPrompt_CheckedChanged);
            // 
            // lblMiscellaneous
            // 
            this.lblMiscellaneous.BackgroundStyle.Class = "";
            this.lblMiscellaneous.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblMiscellaneous, 4);
            this.lblMiscellaneous.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMiscellaneous.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMiscellaneous.Name = "lblMiscellaneous";
            this.lblMiscellaneous.TabIndex = 14;
            this.lblMiscellaneous.Text = "Miscellaneous";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.TabIndex = 15;
            this.lblDescription.Text = "Description:";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbDescription
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.m_tbDescription, 2);
            this.m_tbDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbDescription.Multiline = true;
            this.m_tbDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_tbDescription.MaxLength = 255;
            this.m_tbDescription.Name = "m_tbDescription";
            this.m_tbDescription.TabIndex = 16;
            // 
            // lblAccessLevel
            // 
            this.lblAccessLevel.AutoSize = true;
            this.lblAccessLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAccessLevel.Name = "lblAccessLevel";
            this.lblAccessLevel.TabIndex = 17;
            this.lblAccessLevel.Text = "Access level:";
            this.lblAccessLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAccessLevelValue
            // 
            this.lblAccessLevelValue.AutoSize = true;
            this.lblAccessLevelValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAccessLevelValue.Name = "lblAccessLevelValue";
            this.lblAccessLevelValue.TabIndex = 18;
            this.lblAccessLevelValue.Text = "Private";
            this.lblAccessLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnMakePublic
            // 
            this.btnMakePublic.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnMakePublic.CallBasePaintBackground = true;
            this.btnMakePublic.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnMakePublic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMakePublic.Name = "btnMakePublic";
            this.btnMakePublic.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnMakePublic.TabIndex = 19;
            this.btnMakePublic.Text = "Make public";
            this.btnMakePublic.Click += new System.EventHandler(this.btnMakePublic_Click);
            // 
            // CredentialsPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panelEx2);
            this.Name = "CredentialsPropertiesControl";
            this.Size = new System.Drawing.Size(499, 388);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbTitleIcon)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx2;
        public DevComponents.DotNetBar.LabelX lblTitle;
        public System.Windows.Forms.PictureBox pbTitleIcon;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.LabelX lblGeneral;
        private System.Windows.Forms.Label lblName;
        public System.Windows.Forms.TextBox m_tbName;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox m_tbUserName;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.TextBox m_tbDomain;
        private System.Windows.Forms.CheckBox cbUseLocalComputer;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox m_tbPassword;
        private System.Windows.Forms.Label lblConfPassword;
        private System.Windows.Forms.TextBox m_tbConfPassword;
        private System.Windows.Forms.CheckBox cbPasswordPrompt;
        private DevComponents.DotNetBar.LabelX lblMiscellaneous;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox m_tbDescription;
        private System.Windows.Forms.Label lblAccessLevel;
        private System.Windows.Forms.Label lblAccessLevelValue;
        private DevComponents.DotNetBar.ButtonX btnMakePublic;
    }
}
