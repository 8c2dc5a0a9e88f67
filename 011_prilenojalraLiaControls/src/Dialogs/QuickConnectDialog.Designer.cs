namespace prileno.jalraLiaControls.Dialogs
{
    partial class QuickConnectDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelServerName = new System.Windows.Forms.Label();
            this.m_bConnect = new System.Windows.Forms.Button();
            this.m_bCancel = new System.Windows.Forms.Button();
            this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.winTextBoxCreds = new Xceed.Editors.WinTextBox();
            this.dropDownButtonCreds = new Xceed.Editors.WinButton();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.m_cbProtocol = new System.Windows.Forms.ComboBox();
            this.labelProtocol = new System.Windows.Forms.Label();
            this.labelCred = new System.Windows.Forms.Label();
            this.m_cbServerName = new System.Windows.Forms.ComboBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.m_chkAdvancedSettings = new System.Windows.Forms.CheckBox();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBoxGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.winTextBoxCreds)).BeginInit();
            this.winTextBoxCreds.SuspendLayout();
            this.winPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelServerName
            // 
            this.labelServerName.AutoSize = true;
            this.labelServerName.Location = new System.Drawing.Point(7, 17);
            this.labelServerName.Name = "labelServerName";
            this.labelServerName.Size = new System.Drawing.Size(72, 13);
            this.labelServerName.TabIndex = 0;
            this.labelServerName.Text = "Server Name:";
            // 
            // m_bConnect
            // 
            this.m_bConnect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_bConnect.Enabled = false;
            this.m_bConnect.Location = new System.Drawing.Point(247, 108);
            this.m_bConnect.Name = "m_bConnect";
            this.m_bConnect.Size = new System.Drawing.Size(75, 23);
            this.m_bConnect.TabIndex = 2;
            this.m_bConnect.Text = "Connect";
            this.m_bConnect.UseVisualStyleBackColor = true;
            this.m_bConnect.Click += new System.EventHandler(this.m_bConnect_Click);
            // 
            // m_bCancel
            // 
            this.m_bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_bCancel.Location = new System.Drawing.Point(328, 108);
            this.m_bCancel.Name = "m_bCancel";
            this.m_bCancel.Size = new System.Drawing.Size(75, 23);
            this.m_bCancel.TabIndex = 3;
            this.m_bCancel.Text = "Cancel";
            this.m_bCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxGeneral
            // 
            this.groupBoxGeneral.Controls.Add(this.winTextBoxCreds);
            this.groupBoxGeneral.Controls.Add(this.m_cbProtocol);
            this.groupBoxGeneral.Controls.Add(this.labelProtocol);
            this.groupBoxGeneral.Controls.Add(this.labelCred);
            this.groupBoxGeneral.Controls.Add(this.m_cbServerName);
            this.groupBoxGeneral.Controls.Add(this.labelServerName);
            this.groupBoxGeneral.Location = new System.Drawing.Point(7, 1);
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.Size = new System.Drawing.Size(396, 98);
            this.groupBoxGeneral.TabIndex = 0;
            this.groupBoxGeneral.TabStop = false;
            // 
            // winTextBoxCreds
            // 
            this.winTextBoxCreds.Controls.Add(this.dropDownButtonCreds);
            this.winTextBoxCreds.DropDownAllowFocus = true;
            this.winTextBoxCreds.DropDownButton = this.dropDownButtonCreds;
            this.winTextBoxCreds.DropDownControl = this.treeView1;
            this.winTextBoxCreds.DropDownMinSize = new System.Drawing.Size(265, 100);
            this.winTextBoxCreds.Location = new System.Drawing.Point(124, 40);
            this.winTextBoxCreds.Name = "winTextBoxCreds";
            this.winTextBoxCreds.Size = new System.Drawing.Size(263, 20);
            this.winTextBoxCreds.TabIndex = 3;
            this.winTextBoxCreds.TextBoxArea.Name = "";
            this.winTextBoxCreds.TextBoxArea.ReadOnly = true;
            this.winTextBoxCreds.TextBoxArea.TabIndex = 0;
            // 
            // dropDownButtonCreds
            // 
            this.dropDownButtonCreds.BackColor = System.Drawing.SystemColors.Control;
            this.dropDownButtonCreds.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.ScrollDown);
            this.dropDownButtonCreds.CanSelect = false;
            this.dropDownButtonCreds.CausesValidation = false;
            this.dropDownButtonCreds.Dock = System.Windows.Forms.DockStyle.Right;
            this.dropDownButtonCreds.DropDownAllowFocus = true;
            this.dropDownButtonCreds.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dropDownButtonCreds.Location = new System.Drawing.Point(244, 0);
            this.dropDownButtonCreds.Name = "dropDownButtonCreds";
            this.dropDownButtonCreds.Size = new System.Drawing.Size(17, 18);
            this.dropDownButtonCreds.TabIndex = 0;
            // 
            // treeView1
            // 
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.LineColor = System.Drawing.Color.Empty;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(263, 148);
            this.treeView1.TabIndex = 7;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_cbProtocol
            // 
            this.m_cbProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbProtocol.FormattingEnabled = true;
            this.m_cbProtocol.Location = new System.Drawing.Point(124, 66);
            this.m_cbProtocol.Name = "m_cbProtocol";
            this.m_cbProtocol.Size = new System.Drawing.Size(87, 21);
            this.m_cbProtocol.TabIndex = 5;
            // 
            // labelProtocol
            // 
            this.labelProtocol.AutoSize = true;
            this.labelProtocol.Location = new System.Drawing.Point(7, 72);
            this.labelProtocol.Name = "labelProtocol";
            this.labelProtocol.Size = new System.Drawing.Size(49, 13);
            this.labelProtocol.TabIndex = 4;
            this.labelProtocol.Text = "Protocol:";
            // 
            // labelCred
            // 
            this.labelCred.AutoSize = true;
            this.labelCred.Location = new System.Drawing.Point(7, 45);
            this.labelCred.Name = "labelCred";
            this.labelCred.Size = new System.Drawing.Size(62, 13);
            this.labelCred.TabIndex = 2;
            this.labelCred.Text = "Credentials:";
            // 
            // m_cbServerName
            // 
            this.m_cbServerName.DisplayMember = "DisplayText";
            this.m_cbServerName.FormattingEnabled = true;
            this.m_cbServerName.Location = new System.Drawing.Point(124, 13);
            this.m_cbServerName.Name = "m_cbServerName";
            this.m_cbServerName.Size = new System.Drawing.Size(263, 21);
            this.m_cbServerName.TabIndex = 1;
            this.m_cbServerName.SelectedIndexChanged += new System.EventHandler(this.m_cbServerName_SelectedIndexChanged);
            this.m_cbServerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_cbServerName_KeyDown);
            this.m_cbServerName.TextChanged += new System.EventHandler(this.m_cbServerName_TextChanged);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Items.AddRange(new object[] {
            "fkjkgdfjgdfiojg",
            "fdgdfgdfg",
            "dfgdfgdfgdfg",
            "dfdfgdfgdf"});
            this.listBox1.Location = new System.Drawing.Point(0, 0);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(121, 95);
            this.listBox1.TabIndex = 4;
            // 
            // m_chkAdvancedSettings
            // 
            this.m_chkAdvancedSettings.AutoSize = true;
            this.m_chkAdvancedSettings.Location = new System.Drawing.Point(7, 111);
            this.m_chkAdvancedSettings.Name = "m_chkAdvancedSettings";
            this.m_chkAdvancedSettings.Size = new System.Drawing.Size(114, 17);
            this.m_chkAdvancedSettings.TabIndex = 1;
            this.m_chkAdvancedSettings.Text = "Advanced settings";
            this.m_chkAdvancedSettings.UseVisualStyleBackColor = true;
            this.m_chkAdvancedSettings.CheckedChanged += new System.EventHandler(this.m_chkAdvancedSettings_CheckedChanged);
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.button1);
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(121, 95);
            this.winPanel1.TabIndex = 4;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(13, 15);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // QuickConnectDialog
            // 
            this.AcceptButton = this.m_bConnect;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_bCancel;
            this.ClientSize = new System.Drawing.Size(410, 139);
            this.Controls.Add(this.m_chkAdvancedSettings);
            this.Controls.Add(this.groupBoxGeneral);
            this.Controls.Add(this.m_bCancel);
            this.Controls.Add(this.m_bConnect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuickConnectDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QuickConnectDialog";
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.winTextBoxCreds)).EndInit();
            this.winTextBoxCreds.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelServerName;
        private System.Windows.Forms.Button m_bConnect;
        private System.Windows.Forms.Button m_bCancel;
        private System.Windows.Forms.GroupBox groupBoxGeneral;
        private System.Windows.Forms.ComboBox m_cbServerName;
        private System.Windows.Forms.ComboBox m_cbProtocol;
        private System.Windows.Forms.Label labelProtocol;
        private System.Windows.Forms.CheckBox m_chkAdvancedSettings;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label labelCred;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ListBox listBox1;
        private Xceed.Editors.WinPanel winPanel1;
        private System.Windows.Forms.Button button1;
        private Xceed.Editors.WinTextBox winTextBoxCreds;
        private Xceed.Editors.WinButton dropDownButtonCreds;
    }
}
