namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.Credentials
{
    partial class General
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblAssignedCredentials = new DevComponents.DotNetBar.LabelX();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.rbInherited = new System.Windows.Forms.RadioButton();
            this.lblUsedCreds = new System.Windows.Forms.Label();
            this.rbDefault = new System.Windows.Forms.RadioButton();
            this.rbPersonal = new System.Windows.Forms.RadioButton();
            this.btnNew = new DevComponents.DotNetBar.ButtonX();
            this.btnEdit = new DevComponents.DotNetBar.ButtonX();
            this.comboTreePersonalCreds = new DevComponents.DotNetBar.Controls.ComboTree();
            this.comboTreeDefaultCreds = new DevComponents.DotNetBar.Controls.ComboTree();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAssignedCredentials
            // 
            this.lblAssignedCredentials.BackgroundStyle.Class = "";
            this.lblAssignedCredentials.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblAssignedCredentials, 6);
            this.lblAssignedCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAssignedCredentials.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAssignedCredentials.Location = new System.Drawing.Point(3, 3);
            this.lblAssignedCredentials.Name = "lblAssignedCredentials";
            this.lblAssignedCredentials.Size = new System.Drawing.Size(425, 29);
            this.lblAssignedCredentials.TabIndex = 0;
            this.lblAssignedCredentials.Text = "Assigned Credentials";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.rbInherited, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblAssignedCredentials, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblUsedCreds, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.rbDefault, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.rbPersonal, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnNew, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnEdit, 5, 4);
            this.tableLayoutPanel1.Controls.Add(this.comboTreePersonalCreds, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.comboTreeDefaultCreds, 2, 6);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 197);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // rbInherited
            // 
            this.rbInherited.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.rbInherited, 5);
            this.rbInherited.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbInherited.Location = new System.Drawing.Point(18, 38);
            this.rbInherited.Name = "rbInherited";
            this.rbInherited.Size = new System.Drawing.Size(410, 21);
            this.rbInherited.TabIndex = 1;
            this.rbInherited.TabStop = true;
            this.rbInherited.Text = "Use inhertied credentials from parent folder";
            this.rbInherited.UseVisualStyleBackColor = true;
            this.rbInherited.CheckedChanged += new System.EventHandler(this.rbInherit_CheckedChanged);
            // 
            // lblUsedCreds
            // 
            this.lblUsedCreds.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lblUsedCreds, 4);
            this.lblUsedCreds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUsedCreds.Location = new System.Drawing.Point(33, 62);
            this.lblUsedCreds.Name = "lblUsedCreds";
            this.lblUsedCreds.Size = new System.Drawing.Size(395, 27);
            this.lblUsedCreds.TabIndex = 2;
            this.lblUsedCreds.Text = "Used inherited credentials:";
            this.lblUsedCreds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbDefault
            // 
            this.rbDefault.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.rbDefault, 5);
            this.rbDefault.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbDefault.Location = new System.Drawing.Point(18, 146);
            this.rbDefault.Name = "rbDefault";
            this.rbDefault.Size = new System.Drawing.Size(410, 21);
            this.rbDefault.TabIndex = 7;
            this.rbDefault.TabStop = true;
            this.rbDefault.Text = "Use assigned default credentials";
            this.rbDefault.UseVisualStyleBackColor = true;
            this.rbDefault.CheckedChanged += new System.EventHandler(this.rbDefault_CheckedChanged);
            // 
            // rbPersonal
            // 
            this.rbPersonal.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.rbPersonal, 5);
            this.rbPersonal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbPersonal.Location = new System.Drawing.Point(18, 92);
            this.rbPersonal.Name = "rbPersonal";
            this.rbPersonal.Size = new System.Drawing.Size(410, 21);
            this.rbPersonal.TabIndex = 3;
            this.rbPersonal.TabStop = true;
            this.rbPersonal.Text = "Use assigned personal credentials";
            this.rbPersonal.UseVisualStyleBackColor = true;
            this.rbPersonal.CheckedChanged += new System.EventHandler(this.rbPersonal_CheckedChanged);
            // 
            // btnNew
            // 
            this.btnNew.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNew.CallBasePaintBackground = true;
            this.btnNew.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNew.Location = new System.Drawing.Point(264, 119);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(79, 21);
            this.btnNew.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnNew.TabIndex = 5;
            this.btnNew.Text = "New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnEdit.CallBasePaintBackground = true;
            this.btnEdit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnEdit.Location = new System.Drawing.Point(349, 119);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(79, 21);
            this.btnEdit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnEdit.TabIndex = 6;
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // comboTreePersonalCreds
            // 
            this.comboTreePersonalCreds.BackColor = System.Drawing.SystemColors.Window;
            this.comboTreePersonalCreds.BackgroundStyle.Class = "TextBoxBorder";
            this.comboTreePersonalCreds.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.comboTreePersonalCreds.ButtonDropDown.Visible = true;
            this.tableLayoutPanel1.SetColumnSpan(this.comboTreePersonalCreds, 2);
            this.comboTreePersonalCreds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboTreePersonalCreds.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.comboTreePersonalCreds.Location = new System.Drawing.Point(33, 119);
            this.comboTreePersonalCreds.Name = "comboTreePersonalCreds";
            this.comboTreePersonalCreds.Size = new System.Drawing.Size(225, 21);
            this.comboTreePersonalCreds.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboTreePersonalCreds.TabIndex = 4;
            // 
            // comboTreeDefaultCreds
            // 
            this.comboTreeDefaultCreds.BackColor = System.Drawing.SystemColors.Window;
            this.comboTreeDefaultCreds.BackgroundStyle.Class = "TextBoxBorder";
            this.comboTreeDefaultCreds.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.comboTreeDefaultCreds.ButtonDropDown.Visible = true;
            this.tableLayoutPanel1.SetColumnSpan(this.comboTreeDefaultCreds, 2);
            this.comboTreeDefaultCreds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboTreeDefaultCreds.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.comboTreeDefaultCreds.Location = new System.Drawing.Point(33, 173);
            this.comboTreeDefaultCreds.Name = "comboTreeDefaultCreds";
            this.comboTreeDefaultCreds.Size = new System.Drawing.Size(225, 21);
            this.comboTreeDefaultCreds.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboTreeDefaultCreds.TabIndex = 8;
            // 
            // General
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "General";
            this.Size = new System.Drawing.Size(431, 197);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblAssignedCredentials;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton rbInherited;
        public System.Windows.Forms.Label lblUsedCreds;
        private System.Windows.Forms.RadioButton rbDefault;
        private System.Windows.Forms.RadioButton rbPersonal;
        private DevComponents.DotNetBar.ButtonX btnNew;
        private DevComponents.DotNetBar.ButtonX btnEdit;
        private DevComponents.DotNetBar.Controls.ComboTree comboTreePersonalCreds;
        private DevComponents.DotNetBar.Controls.ComboTree comboTreeDefaultCreds;
    }
}
