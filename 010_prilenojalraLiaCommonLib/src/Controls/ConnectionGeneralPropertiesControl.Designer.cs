namespace prileno.jalraLiaCommonLib.Controls
{
    partial class ConnectionGeneralPropertiesControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionGeneralPropertiesControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxConnection = new System.Windows.Forms.GroupBox();
            this.winTextBox2 = new Xceed.Editors.WinTextBox();
            this.winButton1 = new Xceed.Editors.WinButton();
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.winTextBox1 = new Xceed.Editors.WinTextBox();
            this.dropDownButton1 = new Xceed.Editors.WinButton();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.labelPostExtApp = new System.Windows.Forms.Label();
            this.labelPreExtApp = new System.Windows.Forms.Label();
            this.m_tbMACAddress = new System.Windows.Forms.MaskedTextBox();
            this.labelMACAddress = new System.Windows.Forms.Label();
            this.m_tbMgmtBoardUrl = new System.Windows.Forms.TextBox();
            this.labelMgmtBoardUrl = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.m_tbDescription = new System.Windows.Forms.TextBox();
            this.labelComputerName = new System.Windows.Forms.Label();
            this.m_tbServerName = new System.Windows.Forms.TextBox();
            this.labelConnectionName = new System.Windows.Forms.Label();
            this.m_tbConnectionName = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBoxDisplay = new System.Windows.Forms.GroupBox();
            this.buttonCustomizeSizes = new System.Windows.Forms.Button();
            this.m_cbAutoSize = new System.Windows.Forms.CheckBox();
            this.m_cbTabSize = new System.Windows.Forms.ComboBox();
            this.m_cbSeparateSize = new System.Windows.Forms.ComboBox();
            this.m_rbSeparateWindow = new System.Windows.Forms.RadioButton();
            this.m_rbTabView = new System.Windows.Forms.RadioButton();
            this.m_rbFullScreen = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBoxDefaultProtocol = new System.Windows.Forms.GroupBox();
            this.m_cbIcon = new prileno.WinCommonLibC.ImageComboBox.ImageComboBox();
            this.m_cbDefaultProtocol = new System.Windows.Forms.ComboBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1.SuspendLayout();
            this.groupBoxConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.winTextBox2)).BeginInit();
            ((System.Windows.Forms.Control)(this.winTextBox2)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.winTextBox1)).BeginInit();
            ((System.Windows.Forms.Control)(this.winTextBox1)).SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBoxDisplay.SuspendLayout();
            this.groupBoxDefaultProtocol.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBoxConnection);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(369, 308);
            this.panel1.TabIndex = 4;
            // 
            // groupBoxConnection
            // 
            this.groupBoxConnection.Controls.Add(this.winTextBox2);
            this.groupBoxConnection.Controls.Add(this.winTextBox1);
            this.groupBoxConnection.Controls.Add(this.labelPostExtApp);
            this.groupBoxConnection.Controls.Add(this.labelPreExtApp);
            this.groupBoxConnection.Controls.Add(this.m_tbMACAddress);
            this.groupBoxConnection.Controls.Add(this.labelMACAddress);
            this.groupBoxConnection.Controls.Add(this.m_tbMgmtBoardUrl);
            this.groupBoxConnection.Controls.Add(this.labelMgmtBoardUrl);
            this.groupBoxConnection.Controls.Add(this.labelDescription);
            this.groupBoxConnection.Controls.Add(this.m_tbDescription);
            this.groupBoxConnection.Controls.Add(this.labelComputerName);
            this.groupBoxConnection.Controls.Add(this.m_tbServerName);
            this.groupBoxConnection.Controls.Add(this.labelConnectionName);
            this.groupBoxConnection.Controls.Add(this.m_tbConnectionName);
            this.groupBoxConnection.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxConnection.Location = new System.Drawing.Point(0, 0);
            this.groupBoxConnection.Name = "groupBoxConnection";
            this.groupBoxConnection.Size = new System.Drawing.Size(369, 281);
            this.groupBoxConnection.TabIndex = 0;
            this.groupBoxConnection.TabStop = false;
            this.groupBoxConnection.Text = "Connection";
            // 
            // winTextBox2
            // 
            ((System.Windows.Forms.Control)(this.winTextBox2)).Controls.Add(this.winButton1);
            this.winTextBox2.DropDownButton = this.winButton1;
            this.winTextBox2.DropDownControl = this.treeView2;
            this.winTextBox2.DropDownAllowFocus = true;
            this.winTextBox2.DropDownMinSize = new System.Drawing.Size(250, 100);
            this.winTextBox2.Location = new System.Drawing.Point(109, 249);
            this.winTextBox2.Name = "winTextBox2";
            this.winTextBox2.TextBoxArea.Name = "";
            this.winTextBox2.TextBoxArea.ReadOnly = true;
            this.winTextBox2.TextBoxArea.TabIndex = 0;
            this.winTextBox2.Size = new System.Drawing.Size(250, 21);
            this.winTextBox2.TabIndex = 13;
            // 
            // winButton1
            // 
            this.winButton1.BackColor = System.Drawing.SystemColors.Control;
            this.winButton1.ButtonType = new Xceed.Editors.ButtonType((Xceed.Editors.ButtonBackgroundImageType)2, (Xceed.Editors.ButtonImageType)41);
            this.winButton1.CanSelect = false;
            this.winButton1.CausesValidation = false;
            this.winButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.winButton1.DropDownAllowFocus = true;
            this.winButton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.winButton1.Location = new System.Drawing.Point(230, 0);
            this.winButton1.Name = "winButton1";
            this.winButton1.Size = new System.Drawing.Size(16, 17);
            this.winButton1.TabIndex = 1;
            // 
            // treeView2
            // 
            this.treeView2.HideSelection = false;
            this.treeView2.Location = new System.Drawing.Point(0, 0);
            this.treeView2.MinimumSize = new System.Drawing.Size(248, 100);
            this.treeView2.Name = "treeView2";
            this.treeView2.Size = new System.Drawing.Size(248, 148);
            this.treeView2.TabIndex = 17;
            // 
            // winTextBox1
            // 
            ((System.Windows.Forms.Control)(this.winTextBox1)).Controls.Add(this.dropDownButton1);
            this.winTextBox1.DropDownButton = this.dropDownButton1;
            this.winTextBox1.DropDownControl = this.treeView1;
            this.winTextBox1.DropDownAllowFocus = true;
            this.winTextBox1.DropDownMinSize = new System.Drawing.Size(250, 100);
            this.winTextBox1.Location = new System.Drawing.Point(109, 222);
            this.winTextBox1.Name = "winTextBox1";
            this.winTextBox1.TextBoxArea.Name = "";
            this.winTextBox1.TextBoxArea.ReadOnly = true;
            this.winTextBox1.TextBoxArea.TabIndex = 0;
            this.winTextBox1.Size = new System.Drawing.Size(250, 21);
            this.winTextBox1.TabIndex = 11;
            // 
            // dropDownButton1
            // 
            this.dropDownButton1.BackColor = System.Drawing.SystemColors.Control;
            this.dropDownButton1.ButtonType = new Xceed.Editors.ButtonType((Xceed.Editors.ButtonBackgroundImageType)2, (Xceed.Editors.ButtonImageType)41);
            this.dropDownButton1.CanSelect = false;
            this.dropDownButton1.CausesValidation = false;
            this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.dropDownButton1.DropDownAllowFocus = true;
            this.dropDownButton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dropDownButton1.Location = new System.Drawing.Point(230, 0);
            this.dropDownButton1.Name = "dropDownButton1";
            this.dropDownButton1.Size = new System.Drawing.Size(16, 17);
            this.dropDownButton1.TabIndex = 1;
            // 
            // treeView1
            // 
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.MinimumSize = new System.Drawing.Size(248, 100);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(248, 148);
            this.treeView1.TabIndex = 16;
            // 
            // labelPostExtApp
            // 
            this.labelPostExtApp.AutoSize = true;
            this.labelPostExtApp.Location = new System.Drawing.Point(5, 252);
            this.labelPostExtApp.Name = "labelPostExtApp";
            this.labelPostExtApp.Size = new System.Drawing.Size(74, 13);
            this.labelPostExtApp.TabIndex = 12;
            this.labelPostExtApp.Text = "Post Ext. App:";
            // 
            // labelPreExtApp
            // 
            this.labelPreExtApp.AutoSize = true;
            this.labelPreExtApp.Location = new System.Drawing.Point(5, 225);
            this.labelPreExtApp.Name = "labelPreExtApp";
            this.labelPreExtApp.Size = new System.Drawing.Size(69, 13);
            this.labelPreExtApp.TabIndex = 10;
            this.labelPreExtApp.Text = "Pre Ext. App:";
            // 
            // m_tbMACAddress
            // 
            this.m_tbMACAddress.Location = new System.Drawing.Point(109, 96);
            this.m_tbMACAddress.Mask = ">AA-AA-AA-AA-AA-AA";
            this.m_tbMACAddress.Name = "m_tbMACAddress";
            this.m_tbMACAddress.Size = new System.Drawing.Size(250, 20);
            this.m_tbMACAddress.TabIndex = 7;
            this.m_tbMACAddress.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.m_tbMACAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_tbMACAddress_KeyDown_1);
            // 
            // labelMACAddress
            // 
            this.labelMACAddress.AutoSize = true;
            this.labelMACAddress.Location = new System.Drawing.Point(5, 99);
            this.labelMACAddress.Name = "labelMACAddress";
            this.labelMACAddress.Size = new System.Drawing.Size(74, 13);
            this.labelMACAddress.TabIndex = 6;
            this.labelMACAddress.Text = "MAC Address:";
            // 
            // m_tbMgmtBoardUrl
            // 
            this.m_tbMgmtBoardUrl.Location = new System.Drawing.Point(109, 70);
            this.m_tbMgmtBoardUrl.Name = "m_tbMgmtBoardUrl";
            this.m_tbMgmtBoardUrl.Size = new System.Drawing.Size(250, 20);
            this.m_tbMgmtBoardUrl.TabIndex = 5;
            // 
            // labelMgmtBoardUrl
            // 
            this.labelMgmtBoardUrl.AutoSize = true;
            this.labelMgmtBoardUrl.Location = new System.Drawing.Point(5, 74);
            this.labelMgmtBoardUrl.Name = "labelMgmtBoardUrl";
            this.labelMgmtBoardUrl.Size = new System.Drawing.Size(58, 13);
            this.labelMgmtBoardUrl.TabIndex = 4;
            this.labelMgmtBoardUrl.Text = "Web URL:";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(6, 127);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(63, 13);
            this.labelDescription.TabIndex = 8;
            this.labelDescription.Text = "Description:";
            // 
            // m_tbDescription
            // 
            this.m_tbDescription.Location = new System.Drawing.Point(109, 124);
            this.m_tbDescription.MaxLength = 255;
            this.m_tbDescription.Multiline = true;
            this.m_tbDescription.Name = "m_tbDescription";
            this.m_tbDescription.Size = new System.Drawing.Size(250, 93);
            this.m_tbDescription.TabIndex = 9;
            // 
            // labelComputerName
            // 
            this.labelComputerName.AutoSize = true;
            this.labelComputerName.Location = new System.Drawing.Point(5, 49);
            this.labelComputerName.Name = "labelComputerName";
            this.labelComputerName.Size = new System.Drawing.Size(86, 13);
            this.labelComputerName.TabIndex = 2;
            this.labelComputerName.Text = "Computer Name:";
            // 
            // m_tbServerName
            // 
            this.m_tbServerName.Location = new System.Drawing.Point(109, 44);
            this.m_tbServerName.MaxLength = 255;
            this.m_tbServerName.Name = "m_tbServerName";
            this.m_tbServerName.Size = new System.Drawing.Size(250, 20);
            this.m_tbServerName.TabIndex = 3;
            this.m_tbServerName.TextChanged += new System.EventHandler(this.m_tbServerName_TextChanged);
            // 
            // labelConnectionName
            // 
            this.labelConnectionName.AutoSize = true;
            this.labelConnectionName.Location = new System.Drawing.Point(6, 21);
            this.labelConnectionName.Name = "labelConnectionName";
            this.labelConnectionName.Size = new System.Drawing.Size(38, 13);
            this.labelConnectionName.TabIndex = 0;
            this.labelConnectionName.Text = "Name:";
            // 
            // m_tbConnectionName
            // 
            this.m_tbConnectionName.Location = new System.Drawing.Point(109, 18);
            this.m_tbConnectionName.MaxLength = 255;
            this.m_tbConnectionName.Name = "m_tbConnectionName";
            this.m_tbConnectionName.Size = new System.Drawing.Size(250, 20);
            this.m_tbConnectionName.TabIndex = 1;
            this.m_tbConnectionName.TextChanged += new System.EventHandler(this.m_tbConnectionName_TextChanged);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(377, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(8, 308);
            this.panel2.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBoxDisplay);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.groupBoxDefaultProtocol);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(385, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(147, 308);
            this.panel3.TabIndex = 6;
            // 
            // groupBoxDisplay
            // 
            this.groupBoxDisplay.Controls.Add(this.buttonCustomizeSizes);
            this.groupBoxDisplay.Controls.Add(this.m_cbAutoSize);
            this.groupBoxDisplay.Controls.Add(this.m_cbTabSize);
            this.groupBoxDisplay.Controls.Add(this.m_cbSeparateSize);
            this.groupBoxDisplay.Controls.Add(this.m_rbSeparateWindow);
            this.groupBoxDisplay.Controls.Add(this.m_rbTabView);
            this.groupBoxDisplay.Controls.Add(this.m_rbFullScreen);
            this.groupBoxDisplay.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxDisplay.Location = new System.Drawing.Point(0, 85);
            this.groupBoxDisplay.Name = "groupBoxDisplay";
            this.groupBoxDisplay.Size = new System.Drawing.Size(147, 196);
            this.groupBoxDisplay.TabIndex = 2;
            this.groupBoxDisplay.TabStop = false;
            this.groupBoxDisplay.Text = "Display";
            // 
            // buttonCustomizeSizes
            // 
            this.buttonCustomizeSizes.Location = new System.Drawing.Point(28, 164);
            this.buttonCustomizeSizes.Name = "buttonCustomizeSizes";
            this.buttonCustomizeSizes.Size = new System.Drawing.Size(109, 23);
            this.buttonCustomizeSizes.TabIndex = 6;
            this.buttonCustomizeSizes.Text = "Customize Sizes";
            this.buttonCustomizeSizes.UseVisualStyleBackColor = true;
            this.buttonCustomizeSizes.Click += new System.EventHandler(this.buttonCustomizeSizes_Click);
            // 
            // m_cbAutoSize
            // 
            this.m_cbAutoSize.AutoSize = true;
            this.m_cbAutoSize.Checked = true;
            this.m_cbAutoSize.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbAutoSize.Location = new System.Drawing.Point(29, 115);
            this.m_cbAutoSize.Name = "m_cbAutoSize";
            this.m_cbAutoSize.Size = new System.Drawing.Size(69, 17);
            this.m_cbAutoSize.TabIndex = 4;
            this.m_cbAutoSize.Text = "Auto size";
            this.m_cbAutoSize.CheckedChanged += new System.EventHandler(this.m_cbAutoSize_CheckedChanged);
            // 
            // m_cbTabSize
            // 
            this.m_cbTabSize.DisplayMember = "DisplayText";
            this.m_cbTabSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTabSize.Enabled = false;
            this.m_cbTabSize.ItemHeight = 13;
            this.m_cbTabSize.Location = new System.Drawing.Point(28, 135);
            this.m_cbTabSize.Name = "m_cbTabSize";
            this.m_cbTabSize.Size = new System.Drawing.Size(109, 21);
            this.m_cbTabSize.TabIndex = 5;
            // 
            // m_cbSeparateSize
            // 
            this.m_cbSeparateSize.DisplayMember = "DisplayText";
            this.m_cbSeparateSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSeparateSize.Location = new System.Drawing.Point(29, 62);
            this.m_cbSeparateSize.Name = "m_cbSeparateSize";
            this.m_cbSeparateSize.Size = new System.Drawing.Size(108, 21);
            this.m_cbSeparateSize.TabIndex = 2;
            // 
            // m_rbSeparateWindow
            // 
            this.m_rbSeparateWindow.AutoSize = true;
            this.m_rbSeparateWindow.Location = new System.Drawing.Point(10, 39);
            this.m_rbSeparateWindow.Name = "m_rbSeparateWindow";
            this.m_rbSeparateWindow.Size = new System.Drawing.Size(110, 17);
            this.m_rbSeparateWindow.TabIndex = 1;
            this.m_rbSeparateWindow.Text = "Separate Window";
            // 
            // m_rbTabView
            // 
            this.m_rbTabView.AutoSize = true;
            this.m_rbTabView.Checked = true;
            this.m_rbTabView.Location = new System.Drawing.Point(10, 91);
            this.m_rbTabView.Name = "m_rbTabView";
            this.m_rbTabView.Size = new System.Drawing.Size(70, 17);
            this.m_rbTabView.TabIndex = 3;
            this.m_rbTabView.TabStop = true;
            this.m_rbTabView.Text = "Tab View";
            // 
            // m_rbFullScreen
            // 
            this.m_rbFullScreen.AutoSize = true;
            this.m_rbFullScreen.Location = new System.Drawing.Point(10, 17);
            this.m_rbFullScreen.Name = "m_rbFullScreen";
            this.m_rbFullScreen.Size = new System.Drawing.Size(73, 17);
            this.m_rbFullScreen.TabIndex = 0;
            this.m_rbFullScreen.Text = "Fullscreen";
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 77);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(147, 8);
            this.panel4.TabIndex = 2;
            // 
            // groupBoxDefaultProtocol
            // 
            this.groupBoxDefaultProtocol.Controls.Add(this.m_cbIcon);
            this.groupBoxDefaultProtocol.Controls.Add(this.m_cbDefaultProtocol);
            this.groupBoxDefaultProtocol.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxDefaultProtocol.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDefaultProtocol.Name = "groupBoxDefaultProtocol";
            this.groupBoxDefaultProtocol.Size = new System.Drawing.Size(147, 77);
            this.groupBoxDefaultProtocol.TabIndex = 1;
            this.groupBoxDefaultProtocol.TabStop = false;
            this.groupBoxDefaultProtocol.Text = "Protocol";
            // 
            // m_cbIcon
            // 
            this.m_cbIcon.DisplayMember = "DisplayName";
            this.m_cbIcon.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_cbIcon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbIcon.ImageList = null;
            this.m_cbIcon.Indent = 0;
            this.m_cbIcon.ItemHeight = 17;
            this.m_cbIcon.Location = new System.Drawing.Point(10, 45);
            this.m_cbIcon.Name = "m_cbIcon";
            this.m_cbIcon.Size = new System.Drawing.Size(127, 23);
            this.m_cbIcon.TabIndex = 6;
            // 
            // m_cbDefaultProtocol
            // 
            this.m_cbDefaultProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbDefaultProtocol.FormattingEnabled = true;
            this.m_cbDefaultProtocol.Location = new System.Drawing.Point(10, 18);
            this.m_cbDefaultProtocol.Name = "m_cbDefaultProtocol";
            this.m_cbDefaultProtocol.Size = new System.Drawing.Size(127, 21);
            this.m_cbDefaultProtocol.TabIndex = 0;
            this.m_cbDefaultProtocol.SelectedIndexChanged += new System.EventHandler(this.m_cbDefaultProtocol_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "address_book.ico");
            this.imageList1.Images.SetKeyName(1, "address_book_edit.ico");
            this.imageList1.Images.SetKeyName(2, "airplane.ico");
            // 
            // ConnectionGeneralPropertiesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ConnectionGeneralPropertiesControl";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(546, 324);
            this.panel1.ResumeLayout(false);
            this.groupBoxConnection.ResumeLayout(false);
            this.groupBoxConnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.winTextBox2)).EndInit();
            ((System.Windows.Forms.Control)(this.winTextBox2)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.winTextBox1)).EndInit();
            ((System.Windows.Forms.Control)(this.winTextBox1)).ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBoxDisplay.ResumeLayout(false);
            this.groupBoxDisplay.PerformLayout();
            this.groupBoxDefaultProtocol.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBoxConnection;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBoxDisplay;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.GroupBox groupBoxDefaultProtocol;
        private System.Windows.Forms.ComboBox m_cbDefaultProtocol;
        private System.Windows.Forms.RadioButton m_rbSeparateWindow;
        private System.Windows.Forms.RadioButton m_rbFullScreen;
        private System.Windows.Forms.RadioButton m_rbTabView;
        private System.Windows.Forms.ComboBox m_cbSeparateSize;
        private System.Windows.Forms.CheckBox m_cbAutoSize;
        private System.Windows.Forms.ComboBox m_cbTabSize;
        private System.Windows.Forms.TextBox m_tbDescription;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.MaskedTextBox m_tbMACAddress;
        private System.Windows.Forms.Label labelMACAddress;
        private System.Windows.Forms.TextBox m_tbMgmtBoardUrl;
        private System.Windows.Forms.Label labelMgmtBoardUrl;
        private System.Windows.Forms.Label labelComputerName;
        private System.Windows.Forms.TextBox m_tbServerName;
        private System.Windows.Forms.Label labelConnectionName;
        private System.Windows.Forms.TextBox m_tbConnectionName;
        private System.Windows.Forms.Label labelPostExtApp;
        private System.Windows.Forms.Label labelPreExtApp;
        private prileno.WinCommonLibC.ImageComboBox.ImageComboBox m_cbIcon;
        private System.Windows.Forms.ImageList imageList1;
        private Xceed.Editors.WinTextBox winTextBox2;
        private Xceed.Editors.WinButton winButton1;
        private System.Windows.Forms.TreeView treeView2;
        private Xceed.Editors.WinTextBox winTextBox1;
        private Xceed.Editors.WinButton dropDownButton1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button buttonCustomizeSizes;
    }
}
