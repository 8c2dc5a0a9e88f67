namespace prileno.jalraLiaControls.SettingsTabs {
    using DevComponents.DotNetBar;

    partial class PermissionSettings {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private LabelX labelXPermissions;
        private System.Windows.Forms.CheckBox checkBoxAllowLocalAccounts;
        private System.Windows.Forms.CheckBox checkBoxUseAuthorization;
        private LabelX labelXSecurity;
        private System.Windows.Forms.CheckBox checkBoxParsePublicPwd;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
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
        private void InitializeComponent() {
            this.labelXPermissions = new DevComponents.DotNetBar.LabelX();
            this.checkBoxAllowLocalAccounts = new System.Windows.Forms.CheckBox();
            this.checkBoxUseAuthorization = new System.Windows.Forms.CheckBox();
            this.labelXSecurity = new DevComponents.DotNetBar.LabelX();
            this.checkBoxParsePublicPwd = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelXPermissions
            // 
            this.labelXPermissions.AutoSize = true;
            this.labelXPermissions.BackgroundStyle.Class = "";
            this.labelXPermissions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXPermissions.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXPermissions.Location = new System.Drawing.Point(3, 3);
            this.labelXPermissions.Name = "labelXPermissions";
            this.labelXPermissions.Size = new System.Drawing.Size(277, 18);
            this.labelXPermissions.TabIndex = 0;
            this.labelXPermissions.Text = "Activate user permissions and configure options";
            // 
            // checkBoxAllowLocalAccounts
            // 
            this.checkBoxAllowLocalAccounts.AutoSize = true;
            this.checkBoxAllowLocalAccounts.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxAllowLocalAccounts.Location = new System.Drawing.Point(14, 55);
            this.checkBoxAllowLocalAccounts.Name = "checkBoxAllowLocalAccounts";
            this.checkBoxAllowLocalAccounts.Size = new System.Drawing.Size(267, 17);
            this.checkBoxAllowLocalAccounts.TabIndex = 2;
            this.checkBoxAllowLocalAccounts.Text = "Lokalen Benutzerkonten Berechtigungen zuweisen";
            // 
            // checkBoxUseAuthorization
            // 
            this.checkBoxUseAuthorization.AutoSize = true;
            this.checkBoxUseAuthorization.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxUseAuthorization.Location = new System.Drawing.Point(14, 32);
            this.checkBoxUseAuthorization.Name = "checkBoxUseAuthorization";
            this.checkBoxUseAuthorization.Size = new System.Drawing.Size(142, 17);
            this.checkBoxUseAuthorization.TabIndex = 1;
            this.checkBoxUseAuthorization.Text = "Authorisierung aktivieren";
            this.checkBoxUseAuthorization.CheckedChanged += new System.EventHandler(this.checkBoxUseAuthorization_CheckedChanged);
            // 
            // labelXSecurity
            // 
            this.labelXSecurity.AutoSize = true;
            this.labelXSecurity.BackgroundStyle.Class = "";
            this.labelXSecurity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXSecurity.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXSecurity.Location = new System.Drawing.Point(3, 87);
            this.labelXSecurity.Name = "labelXSecurity";
            this.labelXSecurity.Size = new System.Drawing.Size(97, 18);
            this.labelXSecurity.TabIndex = 3;
            this.labelXSecurity.Text = "Security settings";
            // 
            // checkBoxParsePublicPwd
            // 
            this.checkBoxParsePublicPwd.AutoSize = true;
            this.checkBoxParsePublicPwd.Location = new System.Drawing.Point(14, 113);
            this.checkBoxParsePublicPwd.Name = "checkBoxParsePublicPwd";
            this.checkBoxParsePublicPwd.Size = new System.Drawing.Size(327, 17);
            this.checkBoxParsePublicPwd.TabIndex = 4;
            this.checkBoxParsePublicPwd.Text = "Allow parsing passwords from public credentials to external apps";
            this.checkBoxParsePublicPwd.UseVisualStyleBackColor = true;
            // 
            // PermissionSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.checkBoxParsePublicPwd);
            this.Controls.Add(this.labelXSecurity);
            this.Controls.Add(this.checkBoxAllowLocalAccounts);
            this.Controls.Add(this.checkBoxUseAuthorization);
            this.Controls.Add(this.labelXPermissions);
            this.Name = "PermissionSettings";
            this.Size = new System.Drawing.Size(511, 365);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
