namespace prileno.vCCDesktopFrontend.Controls.DatabaseManager
{
    partial class AccessDatabaseCredentials
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccessDatabaseCredentials));
            this.textBoxAccessUsername = new System.Windows.Forms.TextBox();
            this.textBoxAccessPassword = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUsername = new System.Windows.Forms.Label();
            this.labelDatabaseName = new System.Windows.Forms.Label();
            this.textBoxDatabaseName = new System.Windows.Forms.TextBox();
            this.textBoxDatabaseServer = new System.Windows.Forms.TextBox();
            this.labelDatabaseServer = new System.Windows.Forms.Label();
            this.labelUserCredentials = new System.Windows.Forms.Label();
            this.buttonTestConnection = new System.Windows.Forms.Button();
            this.labelConnectionName = new System.Windows.Forms.Label();
            this.textBoxConnectionName = new System.Windows.Forms.TextBox();
            this.labelConfirmPassword = new System.Windows.Forms.Label();
            this.textBoxAccessConfirmPassword = new System.Windows.Forms.TextBox();
            this.checkBoxUseForAllProfiles = new System.Windows.Forms.CheckBox();
            this.textBoxConnectiongString = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.locationOfDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionStringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelEnterDatabase = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelInfoText = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkBoxIntegrated = new System.Windows.Forms.CheckBox();
            this.splitButtonAdd = new prileno.WinCommonLibC.Controls.SplitButton();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxAccessUsername
            // 
            this.textBoxAccessUsername.Location = new System.Drawing.Point(157, 159);
            this.textBoxAccessUsername.MaxLength = 255;
            this.textBoxAccessUsername.Name = "textBoxAccessUsername";
            this.textBoxAccessUsername.Size = new System.Drawing.Size(181, 20);
            this.textBoxAccessUsername.TabIndex = 12;
            this.textBoxAccessUsername.TextChanged += new System.EventHandler(this.textBoxUsername_TextChanged);
            // 
            // textBoxAccessPassword
            // 
            this.textBoxAccessPassword.Location = new System.Drawing.Point(157, 184);
            this.textBoxAccessPassword.MaxLength = 255;
            this.textBoxAccessPassword.Name = "textBoxAccessPassword";
            this.textBoxAccessPassword.PasswordChar = '*';
            this.textBoxAccessPassword.Size = new System.Drawing.Size(181, 20);
            this.textBoxAccessPassword.TabIndex = 14;
            this.textBoxAccessPassword.UseSystemPasswordChar = true;
            this.textBoxAccessPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(37, 187);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(56, 13);
            this.labelPassword.TabIndex = 13;
            this.labelPassword.Text = "Password:";
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(37, 162);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(58, 13);
            this.labelUsername.TabIndex = 11;
            this.labelUsername.Text = "Username:";
            // 
            // labelDatabaseName
            // 
            this.labelDatabaseName.AutoSize = true;
            this.labelDatabaseName.Location = new System.Drawing.Point(37, 90);
            this.labelDatabaseName.Name = "labelDatabaseName";
            this.labelDatabaseName.Size = new System.Drawing.Size(85, 13);
            this.labelDatabaseName.TabIndex = 7;
            this.labelDatabaseName.Text = "Database name:";
            // 
            // textBoxDatabaseName
            // 
            this.textBoxDatabaseName.Location = new System.Drawing.Point(157, 87);
            this.textBoxDatabaseName.MaxLength = 100;
            this.textBoxDatabaseName.Name = "textBoxDatabaseName";
            this.textBoxDatabaseName.Size = new System.Drawing.Size(181, 20);
            this.textBoxDatabaseName.TabIndex = 8;
            this.textBoxDatabaseName.TextChanged += new System.EventHandler(this.textBoxDatabaseName_TextChanged);
            // 
            // textBoxDatabaseServer
            // 
            this.textBoxDatabaseServer.Location = new System.Drawing.Point(157, 61);
            this.textBoxDatabaseServer.MaxLength = 255;
            this.textBoxDatabaseServer.Name = "textBoxDatabaseServer";
            this.textBoxDatabaseServer.Size = new System.Drawing.Size(181, 20);
            this.textBoxDatabaseServer.TabIndex = 6;
            this.textBoxDatabaseServer.TextChanged += new System.EventHandler(this.textBoxDatabaseServer_TextChanged);
            // 
            // labelDatabaseServer
            // 
            this.labelDatabaseServer.AutoSize = true;
            this.labelDatabaseServer.Location = new System.Drawing.Point(37, 64);
            this.labelDatabaseServer.Name = "labelDatabaseServer";
            this.labelDatabaseServer.Size = new System.Drawing.Size(88, 13);
            this.labelDatabaseServer.TabIndex = 5;
            this.labelDatabaseServer.Text = "Database server:";
            // 
            // labelUserCredentials
            // 
            this.labelUserCredentials.AutoSize = true;
            this.labelUserCredentials.Location = new System.Drawing.Point(16, 117);
            this.labelUserCredentials.Name = "labelUserCredentials";
            this.labelUserCredentials.Size = new System.Drawing.Size(197, 13);
            this.labelUserCredentials.TabIndex = 9;
            this.labelUserCredentials.Text = "User credentials to access the database";
            // 
            // buttonTestConnection
            // 
            this.buttonTestConnection.AutoSize = true;
            this.buttonTestConnection.Location = new System.Drawing.Point(157, 208);
            this.buttonTestConnection.Name = "buttonTestConnection";
            this.buttonTestConnection.Size = new System.Drawing.Size(95, 23);
            this.buttonTestConnection.TabIndex = 16;
            this.buttonTestConnection.Text = "Test Connection";
            this.buttonTestConnection.UseVisualStyleBackColor = true;
            this.buttonTestConnection.Visible = false;
            this.buttonTestConnection.Click += new System.EventHandler(this.buttonTestConnection_Click);
            // 
            // labelConnectionName
            // 
            this.labelConnectionName.AutoSize = true;
            this.labelConnectionName.Location = new System.Drawing.Point(16, 14);
            this.labelConnectionName.Name = "labelConnectionName";
            this.labelConnectionName.Size = new System.Drawing.Size(121, 13);
            this.labelConnectionName.TabIndex = 0;
            this.labelConnectionName.Text = "Name of the connection";
            // 
            // textBoxConnectionName
            // 
            this.textBoxConnectionName.Location = new System.Drawing.Point(157, 11);
            this.textBoxConnectionName.MaxLength = 255;
            this.textBoxConnectionName.Name = "textBoxConnectionName";
            this.textBoxConnectionName.Size = new System.Drawing.Size(181, 20);
            this.textBoxConnectionName.TabIndex = 1;
            this.textBoxConnectionName.TextChanged += new System.EventHandler(this.textBoxConnectionName_TextChanged);
            // 
            // labelConfirmPassword
            // 
            this.labelConfirmPassword.AutoSize = true;
            this.labelConfirmPassword.Location = new System.Drawing.Point(37, 212);
            this.labelConfirmPassword.Name = "labelConfirmPassword";
            this.labelConfirmPassword.Size = new System.Drawing.Size(94, 13);
            this.labelConfirmPassword.TabIndex = 15;
            this.labelConfirmPassword.Text = "Confirm Password:";
            this.labelConfirmPassword.Visible = false;
            // 
            // textBoxAccessConfirmPassword
            // 
            this.textBoxAccessConfirmPassword.Location = new System.Drawing.Point(157, 209);
            this.textBoxAccessConfirmPassword.MaxLength = 255;
            this.textBoxAccessConfirmPassword.Name = "textBoxAccessConfirmPassword";
            this.textBoxAccessConfirmPassword.PasswordChar = '*';
            this.textBoxAccessConfirmPassword.Size = new System.Drawing.Size(181, 20);
            this.textBoxAccessConfirmPassword.TabIndex = 16;
            this.textBoxAccessConfirmPassword.UseSystemPasswordChar = true;
            this.textBoxAccessConfirmPassword.Visible = false;
            this.textBoxAccessConfirmPassword.TextChanged += new System.EventHandler(this.textBoxConfirmPassword_TextChanged);
            // 
            // checkBoxUseForAllProfiles
            // 
            this.checkBoxUseForAllProfiles.AutoSize = true;
            this.checkBoxUseForAllProfiles.Checked = true;
            this.checkBoxUseForAllProfiles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUseForAllProfiles.Location = new System.Drawing.Point(19, 238);
            this.checkBoxUseForAllProfiles.Name = "checkBoxUseForAllProfiles";
            this.checkBoxUseForAllProfiles.Size = new System.Drawing.Size(188, 17);
            this.checkBoxUseForAllProfiles.TabIndex = 17;
            this.checkBoxUseForAllProfiles.Text = "Use connection for all user profiles";
            this.checkBoxUseForAllProfiles.UseVisualStyleBackColor = true;
            // 
            // textBoxConnectiongString
            // 
            this.textBoxConnectiongString.Location = new System.Drawing.Point(19, 63);
            this.textBoxConnectiongString.MaxLength = 255;
            this.textBoxConnectiongString.Name = "textBoxConnectiongString";
            this.textBoxConnectiongString.Size = new System.Drawing.Size(480, 20);
            this.textBoxConnectiongString.TabIndex = 4;
            this.textBoxConnectiongString.Visible = false;
            this.textBoxConnectiongString.TextChanged += new System.EventHandler(this.textBoxConnectiongString_TextChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.locationOfDatabaseToolStripMenuItem,
            this.connectionStringToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(185, 48);
            // 
            // locationOfDatabaseToolStripMenuItem
            // 
            this.locationOfDatabaseToolStripMenuItem.Name = "locationOfDatabaseToolStripMenuItem";
            this.locationOfDatabaseToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.locationOfDatabaseToolStripMenuItem.Text = "Location of database";
            this.locationOfDatabaseToolStripMenuItem.Click += new System.EventHandler(this.locationOfDatabaseToolStripMenuItem_Click);
            // 
            // connectionStringToolStripMenuItem
            // 
            this.connectionStringToolStripMenuItem.Name = "connectionStringToolStripMenuItem";
            this.connectionStringToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.connectionStringToolStripMenuItem.Text = "Connection string";
            this.connectionStringToolStripMenuItem.Click += new System.EventHandler(this.connectionStringToolStripMenuItem_Click);
            // 
            // labelEnterDatabase
            // 
            this.labelEnterDatabase.AutoSize = true;
            this.labelEnterDatabase.Location = new System.Drawing.Point(16, 40);
            this.labelEnterDatabase.Name = "labelEnterDatabase";
            this.labelEnterDatabase.Size = new System.Drawing.Size(129, 13);
            this.labelEnterDatabase.TabIndex = 3;
            this.labelEnterDatabase.Text = "Enter the database server";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelInfoText);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(19, 89);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(480, 55);
            this.panel1.TabIndex = 7;
            this.panel1.Visible = false;
            // 
            // labelInfoText
            // 
            this.labelInfoText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInfoText.Location = new System.Drawing.Point(40, 0);
            this.labelInfoText.Name = "labelInfoText";
            this.labelInfoText.Size = new System.Drawing.Size(440, 55);
            this.labelInfoText.TabIndex = 1;
            this.labelInfoText.Text = "label1";
            this.labelInfoText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 55);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // checkBoxIntegrated
            // 
            this.checkBoxIntegrated.AutoSize = true;
            this.checkBoxIntegrated.Location = new System.Drawing.Point(40, 138);
            this.checkBoxIntegrated.Name = "checkBoxIntegrated";
            this.checkBoxIntegrated.Size = new System.Drawing.Size(145, 17);
            this.checkBoxIntegrated.TabIndex = 10;
            this.checkBoxIntegrated.Text = "Integrated Authentication";
            this.checkBoxIntegrated.UseVisualStyleBackColor = true;
            this.checkBoxIntegrated.CheckedChanged += new System.EventHandler(this.checkBoxIntegrated_CheckedChanged);
            // 
            // splitButtonAdd
            // 
            this.splitButtonAdd.AutoSize = true;
            this.splitButtonAdd.ContextMenuStrip = this.contextMenuStrip1;
            this.splitButtonAdd.Location = new System.Drawing.Point(19, 35);
            this.splitButtonAdd.Name = "splitButtonAdd";
            this.splitButtonAdd.Size = new System.Drawing.Size(79, 23);
            this.splitButtonAdd.SplitMenuStrip = this.contextMenuStrip1;
            this.splitButtonAdd.TabIndex = 2;
            this.splitButtonAdd.Text = "Add";
            this.splitButtonAdd.UseVisualStyleBackColor = true;
            // 
            // AccessDatabaseCredentials
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.checkBoxIntegrated);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelEnterDatabase);
            this.Controls.Add(this.splitButtonAdd);
            this.Controls.Add(this.checkBoxUseForAllProfiles);
            this.Controls.Add(this.textBoxAccessConfirmPassword);
            this.Controls.Add(this.labelConfirmPassword);
            this.Controls.Add(this.textBoxConnectionName);
            this.Controls.Add(this.labelConnectionName);
            this.Controls.Add(this.buttonTestConnection);
            this.Controls.Add(this.labelUserCredentials);
            this.Controls.Add(this.labelDatabaseName);
            this.Controls.Add(this.textBoxDatabaseName);
            this.Controls.Add(this.textBoxDatabaseServer);
            this.Controls.Add(this.labelDatabaseServer);
            this.Controls.Add(this.textBoxAccessUsername);
            this.Controls.Add(this.textBoxAccessPassword);
            this.Controls.Add(this.labelUsername);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxConnectiongString);
            this.Name = "AccessDatabaseCredentials";
            this.Size = new System.Drawing.Size(591, 277);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxAccessUsername;
        private System.Windows.Forms.TextBox textBoxAccessPassword;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelUsername;
        private System.Windows.Forms.Label labelDatabaseName;
        private System.Windows.Forms.TextBox textBoxDatabaseName;
        private System.Windows.Forms.TextBox textBoxDatabaseServer;
        private System.Windows.Forms.Label labelDatabaseServer;
        private System.Windows.Forms.Label labelUserCredentials;
        private System.Windows.Forms.Button buttonTestConnection;
        private System.Windows.Forms.Label labelConnectionName;
        private System.Windows.Forms.TextBox textBoxConnectionName;
        private System.Windows.Forms.Label labelConfirmPassword;
        private System.Windows.Forms.TextBox textBoxAccessConfirmPassword;
        private System.Windows.Forms.CheckBox checkBoxUseForAllProfiles;
        private System.Windows.Forms.TextBox textBoxConnectiongString;
        private prileno.WinCommonLibC.Controls.SplitButton splitButtonAdd;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem locationOfDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectionStringToolStripMenuItem;
        private System.Windows.Forms.Label labelEnterDatabase;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelInfoText;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox checkBoxIntegrated;
    }
}
