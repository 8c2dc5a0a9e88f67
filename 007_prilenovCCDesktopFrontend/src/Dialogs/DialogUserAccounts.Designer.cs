namespace prileno.vCCDesktopFrontend.Dialogs
{
    partial class DialogUserAccounts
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewExUsers = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeaderUsername = new System.Windows.Forms.ColumnHeader();
            this.labelXInfo = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonResetPassword = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewExUsers
            // 
            this.listViewExUsers.Border.Class = "ListViewBorder";
            this.listViewExUsers.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewExUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderUsername});
            this.listViewExUsers.FullRowSelect = true;
            this.listViewExUsers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewExUsers.Location = new System.Drawing.Point(13, 53);
            this.listViewExUsers.MultiSelect = false;
            this.listViewExUsers.Name = "listViewExUsers";
            this.listViewExUsers.Size = new System.Drawing.Size(494, 228);
            this.listViewExUsers.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewExUsers.TabIndex = 1;
            this.listViewExUsers.UseCompatibleStateImageBehavior = false;
            this.listViewExUsers.View = System.Windows.Forms.View.Details;
            this.listViewExUsers.SelectedIndexChanged += new System.EventHandler(this.listViewExUsers_SelectedIndexChanged);
            // 
            // columnHeaderUsername
            // 
            this.columnHeaderUsername.Text = "User name";
            this.columnHeaderUsername.Width = 460;
            // 
            // labelXInfo
            // 
            this.labelXInfo.Location = new System.Drawing.Point(13, 12);
            this.labelXInfo.Name = "labelXInfo";
            this.labelXInfo.Size = new System.Drawing.Size(494, 35);
            this.labelXInfo.TabIndex = 0;
            this.labelXInfo.Text = "Info about dialog";
            this.labelXInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(432, 287);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // buttonResetPassword
            // 
            this.buttonResetPassword.AutoSize = true;
            this.buttonResetPassword.Location = new System.Drawing.Point(13, 287);
            this.buttonResetPassword.Name = "buttonResetPassword";
            this.buttonResetPassword.Size = new System.Drawing.Size(102, 23);
            this.buttonResetPassword.TabIndex = 2;
            this.buttonResetPassword.Text = "Reset password...";
            this.buttonResetPassword.UseVisualStyleBackColor = true;
            this.buttonResetPassword.Click += new System.EventHandler(this.buttonResetPassword_Click);
            // 
            // DialogUserAccounts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(519, 317);
            this.Controls.Add(this.buttonResetPassword);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelXInfo);
            this.Controls.Add(this.listViewExUsers);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogUserAccounts";
            this.ShowInTaskbar = false;
            this.Text = "DialogUserAccounts";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.Controls.ListViewEx listViewExUsers;
        private System.Windows.Forms.ColumnHeader columnHeaderUsername;
        private System.Windows.Forms.Label labelXInfo;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonResetPassword;
    }
}
