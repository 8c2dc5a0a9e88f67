/*
 * Lays out the VNC settings panel in two columns. The left column, panel1, stacks the Connection,
 * Mouse and Proxy Settings group boxes with 8-pixel spacer panels between them. The right column
 * stacks Experience and UltraVNC DSM Encryption. InitializeComponent creates every control, wires
 * up the handlers defined in the other part of the class, and holds layout until all properties
 * are set.
 */
namespace prileno.jalraLiaCommonLib.Controls
{
    partial class ConnectionVNCPropertiesControl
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
            // Only the components container, which owns toolTip1, is disposed here; the base
            // UserControl disposes the child controls.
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxProxySettings = new System.Windows.Forms.GroupBox();
            this.winTextBox1 = new Xceed.Editors.WinTextBox();
            this.dropDownButton1 = new Xceed.Editors.WinButton();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.textBoxProxyIPAdress = new System.Windows.Forms.TextBox();
            this.maskedTextBoxProxyPort = new System.Windows.Forms.MaskedTextBox();
            this.labelProxyCredentials = new System.Windows.Forms.Label();
            this.labelProxyPort = new System.Windows.Forms.Label();
            this.comboBoxProxyType = new System.Windows.Forms.ComboBox();
            this.labelProxyIP = new System.Windows.Forms.Label();
            this.labelProxyType = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.groupBoxMouse = new System.Windows.Forms.GroupBox();
            this.labelCursor = new System.Windows.Forms.Label();
            this.m_cbCursor = new System.Windows.Forms.ComboBox();
            this.labelCursorShape = new System.Windows.Forms.Label();
            this.m_cbCursorShape = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBoxConnection = new System.Windows.Forms.GroupBox();
            this.m_cbAutoSizeMode = new System.Windows.Forms.ComboBox();
            this.m_lbAutzoSizeMode = new System.Windows.Forms.Label();
            this.m_cbCopyRect = new System.Windows.Forms.CheckBox();
            this.m_cbEncoding = new System.Windows.Forms.ComboBox();
            this.labelEncoding = new System.Windows.Forms.Label();
            this.m_cbAuthentication = new System.Windows.Forms.ComboBox();
            this.labelAuthentication = new System.Windows.Forms.Label();
            this.m_tbVNCPort = new System.Windows.Forms.MaskedTextBox();
            this.m_cbSharedConnection = new System.Windows.Forms.CheckBox();
            this.labelVNCPort = new System.Windows.Forms.Label();
            this.m_cbViewOnly = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBoxExperience = new System.Windows.Forms.GroupBox();
            this.labelJpegCompressionMax = new System.Windows.Forms.Label();
            this.labelJpegCompressionMin = new System.Windows.Forms.Label();
            this.labelCustomCompressionMax = new System.Windows.Forms.Label();
            this.labelCustomCompressionMin = new System.Windows.Forms.Label();
            this.m_cbClipboard = new System.Windows.Forms.CheckBox();
            this.m_cb8BitColor = new System.Windows.Forms.CheckBox();
            this.m_cb3Button = new System.Windows.Forms.CheckBox();
            this.m_tbJPEGComp = new System.Windows.Forms.TrackBar();
            this.m_cbSwapButtons = new System.Windows.Forms.CheckBox();
            this.m_tbCustomComp = new System.Windows.Forms.TrackBar();
            this.m_cbJPEGCompression = new System.Windows.Forms.CheckBox();
            this.m_cbCustomCompression = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.groupBoxUltraVNCEncryption = new System.Windows.Forms.GroupBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxDSMKeyHex = new System.Windows.Forms.TextBox();
            this.textBoxDSMKeyPath = new System.Windows.Forms.TextBox();
            this.comboBoxDSMKeyStorage = new System.Windows.Forms.ComboBox();
            this.labelDSMKeyHex = new System.Windows.Forms.Label();
            this.labelDSMKeyPath = new System.Windows.Forms.Label();
            this.labelDSMKeyStorage = new System.Windows.Forms.Label();
            this.m_cbDsmEncryption = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.groupBoxProxySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.winTextBox1)).BeginInit();
            this.winTextBox1.SuspendLayout();
            this.groupBoxMouse.SuspendLayout();
            this.groupBoxConnection.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBoxExperience.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbJPEGComp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbCustomComp)).BeginInit();
            this.panel7.SuspendLayout();
            this.groupBoxUltraVNCEncryption.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBoxProxySettings);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.groupBoxMouse);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.groupBoxConnection);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(256, 485);
            this.panel1.TabIndex = 3;
            // 
            // groupBoxProxySettings
            // 
            this.groupBoxProxySettings.Controls.Add(this.winTextBox1);
            this.groupBoxProxySettings.Controls.Add(this.textBoxProxyIPAdress);
            this.groupBoxProxySettings.Controls.Add(this.maskedTextBoxProxyPort);
            this.groupBoxProxySettings.Controls.Add(this.labelProxyCredentials);
            this.groupBoxProxySettings.Controls.Add(this.labelProxyPort);
            this.groupBoxProxySettings.Controls.Add(this.comboBoxProxyType);
            this.groupBoxProxySettings.Controls.Add(this.labelProxyIP);
            this.groupBoxProxySettings.Controls.Add(this.labelProxyType);
            this.groupBoxProxySettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxProxySettings.Location = new System.Drawing.Point(0, 278);
            this.groupBoxProxySettings.Name = "groupBoxProxySettings";
            this.groupBoxProxySettings.Size = new System.Drawing.Size(256, 123);
            this.groupBoxProxySettings.TabIndex = 4;
            this.groupBoxProxySettings.TabStop = false;
            this.groupBoxProxySettings.Text = "Proxy Settings";
            // 
            // winTextBox1
            // 
            this.winTextBox1.Controls.Add(this.dropDownButton1);
            this.winTextBox1.DropDownAllowFocus = true;
            this.winTextBox1.DropDownButton = this.dropDownButton1;
            this.winTextBox1.DropDownControl = this.treeView1;
            this.winTextBox1.DropDownMinSize = new System.Drawing.Size(200, 100);
            this.winTextBox1.Location = new System.Drawing.Point(103, 95);
            this.winTextBox1.Name = "winTextBox1";
            this.winTextBox1.Size = new System.Drawing.Size(141, 21);
            this.winTextBox1.TabIndex = 12;
            // 
            // winTextBox1.TextBoxArea
            // 
            this.winTextBox1.TextBoxArea.Name = "";
            this.winTextBox1.TextBoxArea.ReadOnly = true;
            this.winTextBox1.TextBoxArea.TabIndex = 0;
            // 
            // dropDownButton1
            // 
            this.dropDownButton1.BackColor = System.Drawing.SystemColors.Control;
            this.dropDownButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.ScrollDown);
            this.dropDownButton1.CanSelect = false;
            this.dropDownButton1.CausesValidation = false;
            this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.dropDownButton1.DropDownAllowFocus = true;
            this.dropDownButton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dropDownButton1.Location = new System.Drawing.Point(122, 0);
            this.dropDownButton1.Name = "dropDownButton1";
            this.dropDownButton1.Size = new System.Drawing.Size(17, 19);
            this.dropDownButton1.TabIndex = 1;
            // 
            // treeView1
            // 
            this.treeView1.HideSelection = false;
            this.treeView1.LineColor = System.Drawing.Color.Empty;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.MinimumSize = new System.Drawing.Size(198, 100);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(198, 148);
            this.treeView1.TabIndex = 5;
            // 
            // textBoxProxyIPAdress
            // 
            this.textBoxProxyIPAdress.Location = new System.Drawing.Point(103, 43);
            this.textBoxProxyIPAdress.Name = "textBoxProxyIPAdress";
            this.textBoxProxyIPAdress.Size = new System.Drawing.Size(141, 20);
            this.textBoxProxyIPAdress.TabIndex = 3;
            // 
            // maskedTextBoxProxyPort
            // 
            this.maskedTextBoxProxyPort.HidePromptOnLeave = true;
            this.maskedTextBoxProxyPort.Location = new System.Drawing.Point(103, 69);
            this.maskedTextBoxProxyPort.Mask = "09999";
            this.maskedTextBoxProxyPort.Name = "maskedTextBoxProxyPort";
            this.maskedTextBoxProxyPort.ResetOnPrompt = false;
            this.maskedTextBoxProxyPort.ResetOnSpace = false;
            this.maskedTextBoxProxyPort.Size = new System.Drawing.Size(63, 20);
            this.maskedTextBoxProxyPort.TabIndex = 5;
            this.maskedTextBoxProxyPort.Text = "5900";
            // 
            // labelProxyCredentials
            // 
            this.labelProxyCredentials.AutoSize = true;
            this.labelProxyCredentials.Location = new System.Drawing.Point(6, 98);
            this.labelProxyCredentials.Name = "labelProxyCredentials";
            this.labelProxyCredentials.Size = new System.Drawing.Size(62, 13);
            this.labelProxyCredentials.TabIndex = 6;
            this.labelProxyCredentials.Text = "Credentials:";
            // 
            // labelProxyPort
            // 
            this.labelProxyPort.AutoSize = true;
            this.labelProxyPort.Location = new System.Drawing.Point(5, 72);
            this.labelProxyPort.Name = "labelProxyPort";
            this.labelProxyPort.Size = new System.Drawing.Size(29, 13);
            this.labelProxyPort.TabIndex = 4;
            this.labelProxyPort.Text = "Port:";
            // 
            // comboBoxProxyType
            // 
            this.comboBoxProxyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProxyType.FormattingEnabled = true;
            this.comboBoxProxyType.Location = new System.Drawing.Point(103, 16);
            this.comboBoxProxyType.Name = "comboBoxProxyType";
            this.comboBoxProxyType.Size = new System.Drawing.Size(141, 21);
            this.comboBoxProxyType.TabIndex = 1;
            this.comboBoxProxyType.SelectedIndexChanged += new System.EventHandler(this.comboBoxProxyType_SelectedIndexChanged);
            // 
            // labelProxyIP
            // 
            this.labelProxyIP.AutoSize = true;
            this.labelProxyIP.Location = new System.Drawing.Point(6, 46);
            this.labelProxyIP.Name = "labelProxyIP";
            this.labelProxyIP.Size = new System.Drawing.Size(55, 13);
            this.labelProxyIP.TabIndex = 2;
            this.labelProxyIP.Text = "IP Adress:";
            // 
            // labelProxyType
            // 
            this.labelProxyType.AutoSize = true;
            this.labelProxyType.Location = new System.Drawing.Point(6, 20);
            this.labelProxyType.Name = "labelProxyType";
            this.labelProxyType.Size = new System.Drawing.Size(34, 13);
            this.labelProxyType.TabIndex = 0;
            this.labelProxyType.Text = "Type:";
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 270);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(256, 8);
            this.panel5.TabIndex = 3;
            // 
            // groupBoxMouse
            // 
            this.groupBoxMouse.Controls.Add(this.labelCursor);
            this.groupBoxMouse.Controls.Add(this.m_cbCursor);
            this.groupBoxMouse.Controls.Add(this.labelCursorShape);
            this.groupBoxMouse.Controls.Add(this.m_cbCursorShape);
            this.groupBoxMouse.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxMouse.Location = new System.Drawing.Point(0, 196);
            this.groupBoxMouse.Name = "groupBoxMouse";
            this.groupBoxMouse.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.groupBoxMouse.Size = new System.Drawing.Size(256, 74);
            this.groupBoxMouse.TabIndex = 2;
            this.groupBoxMouse.TabStop = false;
            this.groupBoxMouse.Text = "Mouse";
            // 
            // labelCursor
            // 
            this.labelCursor.AutoSize = true;
            this.labelCursor.Location = new System.Drawing.Point(5, 22);
            this.labelCursor.Name = "labelCursor";
            this.labelCursor.Size = new System.Drawing.Size(40, 13);
            this.labelCursor.TabIndex = 0;
            this.labelCursor.Text = "Cursor:";
            // 
            // m_cbCursor
            // 
            this.m_cbCursor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbCursor.DropDownWidth = 225;
            this.m_cbCursor.FormattingEnabled = true;
            this.m_cbCursor.Location = new System.Drawing.Point(127, 17);
            this.m_cbCursor.Name = "m_cbCursor";
            this.m_cbCursor.Size = new System.Drawing.Size(117, 21);
            this.m_cbCursor.TabIndex = 1;
            // 
            // labelCursorShape
            // 
            this.labelCursorShape.AutoSize = true;
            this.labelCursorShape.Location = new System.Drawing.Point(5, 47);
            this.labelCursorShape.Name = "labelCursorShape";
            this.labelCursorShape.Size = new System.Drawing.Size(100, 13);
            this.labelCursorShape.TabIndex = 2;
            this.labelCursorShape.Text = "Local cursor shape:";
            // 
            // m_cbCursorShape
            // 
            this.m_cbCursorShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbCursorShape.FormattingEnabled = true;
            this.m_cbCursorShape.Location = new System.Drawing.Point(127, 44);
            this.m_cbCursorShape.Name = "m_cbCursorShape";
            this.m_cbCursorShape.Size = new System.Drawing.Size(117, 21);
            this.m_cbCursorShape.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 188);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(256, 8);
            this.panel2.TabIndex = 1;
            // 
            // groupBoxConnection
            // 
            this.groupBoxConnection.Controls.Add(this.m_cbAutoSizeMode);
            this.groupBoxConnection.Controls.Add(this.m_lbAutzoSizeMode);
            this.groupBoxConnection.Controls.Add(this.m_cbCopyRect);
            this.groupBoxConnection.Controls.Add(this.m_cbEncoding);
            this.groupBoxConnection.Controls.Add(this.labelEncoding);
            this.groupBoxConnection.Controls.Add(this.m_cbAuthentication);
            this.groupBoxConnection.Controls.Add(this.labelAuthentication);
            this.groupBoxConnection.Controls.Add(this.m_tbVNCPort);
            this.groupBoxConnection.Controls.Add(this.m_cbSharedConnection);
            this.groupBoxConnection.Controls.Add(this.labelVNCPort);
            this.groupBoxConnection.Controls.Add(this.m_cbViewOnly);
            this.groupBoxConnection.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxConnection.Location = new System.Drawing.Point(0, 0);
            this.groupBoxConnection.Name = "groupBoxConnection";
            this.groupBoxConnection.Size = new System.Drawing.Size(256, 188);
            this.groupBoxConnection.TabIndex = 0;
            this.groupBoxConnection.TabStop = false;
            this.groupBoxConnection.Text = "Connection";
            // 
            // m_cbAutoSizeMode
            // 
            this.m_cbAutoSizeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbAutoSizeMode.FormattingEnabled = true;
            this.m_cbAutoSizeMode.Location = new System.Drawing.Point(127, 96);
            this.m_cbAutoSizeMode.Name = "m_cbAutoSizeMode";
            this.m_cbAutoSizeMode.Size = new System.Drawing.Size(117, 21);
            this.m_cbAutoSizeMode.TabIndex = 7;
            // 
            // m_lbAutzoSizeMode
            // 
            this.m_lbAutzoSizeMode.AutoSize = true;
            this.m_lbAutzoSizeMode.Location = new System.Drawing.Point(6, 99);
            this.m_lbAutzoSizeMode.Name = "m_lbAutzoSizeMode";
            this.m_lbAutzoSizeMode.Size = new System.Drawing.Size(85, 13);
            this.m_lbAutzoSizeMode.TabIndex = 6;
            this.m_lbAutzoSizeMode.Text = "Auto Si&ze Mode:";
            // 
            // m_cbCopyRect
            // 
            this.m_cbCopyRect.AutoSize = true;
            this.m_cbCopyRect.Location = new System.Drawing.Point(8, 122);
            this.m_cbCopyRect.Name = "m_cbCopyRect";
            this.m_cbCopyRect.Size = new System.Drawing.Size(142, 17);
            this.m_cbCopyRect.TabIndex = 8;
            this.m_cbCopyRect.Text = "Use CopyRect encoding";
            this.m_cbCopyRect.UseVisualStyleBackColor = true;
            // 
            // m_cbEncoding
            // 
            this.m_cbEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbEncoding.FormattingEnabled = true;
            this.m_cbEncoding.Location = new System.Drawing.Point(127, 70);
            this.m_cbEncoding.Name = "m_cbEncoding";
            this.m_cbEncoding.Size = new System.Drawing.Size(117, 21);
            this.m_cbEncoding.TabIndex = 5;
            // 
            // labelEncoding
            // 
            this.labelEncoding.AutoSize = true;
            this.labelEncoding.Location = new System.Drawing.Point(6, 73);
            this.labelEncoding.Name = "labelEncoding";
            this.labelEncoding.Size = new System.Drawing.Size(55, 13);
            this.labelEncoding.TabIndex = 4;
            this.labelEncoding.Text = "Encoding:";
            // 
            // m_cbAuthentication
            // 
            this.m_cbAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbAuthentication.FormattingEnabled = true;
            this.m_cbAuthentication.Location = new System.Drawing.Point(127, 43);
            this.m_cbAuthentication.Name = "m_cbAuthentication";
            this.m_cbAuthentication.Size = new System.Drawing.Size(117, 21);
            this.m_cbAuthentication.TabIndex = 3;
            // 
            // labelAuthentication
            // 
            this.labelAuthentication.AutoSize = true;
            this.labelAuthentication.Location = new System.Drawing.Point(5, 46);
            this.labelAuthentication.Name = "labelAuthentication";
            this.labelAuthentication.Size = new System.Drawing.Size(107, 13);
            this.labelAuthentication.TabIndex = 2;
            this.labelAuthentication.Text = "Authentication mode:";
            // 
            // m_tbVNCPort
            // 
            this.m_tbVNCPort.HidePromptOnLeave = true;
            this.m_tbVNCPort.Location = new System.Drawing.Point(127, 17);
            this.m_tbVNCPort.Mask = "09999";
            this.m_tbVNCPort.Name = "m_tbVNCPort";
            this.m_tbVNCPort.ResetOnPrompt = false;
            this.m_tbVNCPort.ResetOnSpace = false;
            this.m_tbVNCPort.Size = new System.Drawing.Size(63, 20);
            this.m_tbVNCPort.TabIndex = 1;
            this.m_tbVNCPort.Text = "5900";
            this.m_tbVNCPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_tbVNCPort_KeyDown);
            this.m_tbVNCPort.TextChanged += new System.EventHandler(this.m_tbVNCPort_TextChanged);
            // 
            // m_cbSharedConnection
            // 
            this.m_cbSharedConnection.AutoSize = true;
            this.m_cbSharedConnection.Location = new System.Drawing.Point(8, 144);
            this.m_cbSharedConnection.Name = "m_cbSharedConnection";
            this.m_cbSharedConnection.Size = new System.Drawing.Size(116, 17);
            this.m_cbSharedConnection.TabIndex = 9;
            this.m_cbSharedConnection.Text = "Shared connection";
            this.m_cbSharedConnection.UseVisualStyleBackColor = true;
            // 
            // labelVNCPort
            // 
            this.labelVNCPort.AutoSize = true;
            this.labelVNCPort.Location = new System.Drawing.Point(5, 21);
            this.labelVNCPort.Name = "labelVNCPort";
            this.labelVNCPort.Size = new System.Drawing.Size(53, 13);
            this.labelVNCPort.TabIndex = 0;
            this.labelVNCPort.Text = "VNC port:";
            // 
            // m_cbViewOnly
            // 
            this.m_cbViewOnly.AutoSize = true;
            this.m_cbViewOnly.Location = new System.Drawing.Point(8, 166);
            this.m_cbViewOnly.Name = "m_cbViewOnly";
            this.m_cbViewOnly.Size = new System.Drawing.Size(71, 17);
            this.m_cbViewOnly.TabIndex = 10;
            this.m_cbViewOnly.Text = "View only";
            this.m_cbViewOnly.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(264, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(8, 485);
            this.panel3.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.groupBoxExperience);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(272, 8);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(262, 271);
            this.panel4.TabIndex = 5;
            // 
            // groupBoxExperience
            // 
            this.groupBoxExperience.Controls.Add(this.labelJpegCompressionMax);
            this.groupBoxExperience.Controls.Add(this.labelJpegCompressionMin);
            this.groupBoxExperience.Controls.Add(this.labelCustomCompressionMax);
            this.groupBoxExperience.Controls.Add(this.labelCustomCompressionMin);
            this.groupBoxExperience.Controls.Add(this.m_cbClipboard);
            this.groupBoxExperience.Controls.Add(this.m_cb8BitColor);
            this.groupBoxExperience.Controls.Add(this.m_cb3Button);
            this.groupBoxExperience.Controls.Add(this.m_tbJPEGComp);
            this.groupBoxExperience.Controls.Add(this.m_cbSwapButtons);
            this.groupBoxExperience.Controls.Add(this.m_tbCustomComp);
            this.groupBoxExperience.Controls.Add(this.m_cbJPEGCompression);
            this.groupBoxExperience.Controls.Add(this.m_cbCustomCompression);
            this.groupBoxExperience.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxExperience.Location = new System.Drawing.Point(0, 0);
            this.groupBoxExperience.Name = "groupBoxExperience";
            this.groupBoxExperience.Size = new System.Drawing.Size(262, 270);
            this.groupBoxExperience.TabIndex = 0;
            this.groupBoxExperience.TabStop = false;
            this.groupBoxExperience.Text = "Experience";
            // 
            // labelJpegCompressionMax
            // 
            this.labelJpegCompressionMax.AutoSize = true;
            this.labelJpegCompressionMax.Location = new System.Drawing.Point(227, 123);
            this.labelJpegCompressionMax.Name = "labelJpegCompressionMax";
            this.labelJpegCompressionMax.Size = new System.Drawing.Size(13, 13);
            this.labelJpegCompressionMax.TabIndex = 7;
            this.labelJpegCompressionMax.Text = "9";
            // 
            // labelJpegCompressionMin
            // 
            this.labelJpegCompressionMin.AutoSize = true;
            this.labelJpegCompressionMin.Location = new System.Drawing.Point(18, 123);
            this.labelJpegCompressionMin.Name = "labelJpegCompressionMin";
            this.labelJpegCompressionMin.Size = new System.Drawing.Size(13, 13);
            this.labelJpegCompressionMin.TabIndex = 5;
            this.labelJpegCompressionMin.Text = "0";
            // 
            // labelCustomCompressionMax
            // 
            this.labelCustomCompressionMax.AutoSize = true;
            this.labelCustomCompressionMax.Location = new System.Drawing.Point(227, 46);
            this.labelCustomCompressionMax.Name = "labelCustomCompressionMax";
            this.labelCustomCompressionMax.Size = new System.Drawing.Size(13, 13);
            this.labelCustomCompressionMax.TabIndex = 3;
            this.labelCustomCompressionMax.Text = "9";
            // 
            // labelCustomCompressionMin
            // 
            this.labelCustomCompressionMin.AutoSize = true;
            this.labelCustomCompressionMin.Location = new System.Drawing.Point(18, 46);
            this.labelCustomCompressionMin.Name = "labelCustomCompressionMin";
            this.labelCustomCompressionMin.Size = new System.Drawing.Size(13, 13);
            this.labelCustomCompressionMin.TabIndex = 1;
            this.labelCustomCompressionMin.Text = "1";
            // 
            // m_cbClipboard
            // 
            this.m_cbClipboard.AutoSize = true;
            this.m_cbClipboard.Location = new System.Drawing.Point(8, 243);
            this.m_cbClipboard.Name = "m_cbClipboard";
            this.m_cbClipboard.Size = new System.Drawing.Size(70, 17);
            this.m_cbClipboard.TabIndex = 11;
            this.m_cbClipboard.Text = "Clipboard";
            this.m_cbClipboard.UseVisualStyleBackColor = true;
            // 
            // m_cb8BitColor
            // 
            this.m_cb8BitColor.AutoSize = true;
            this.m_cb8BitColor.Location = new System.Drawing.Point(8, 174);
            this.m_cb8BitColor.Name = "m_cb8BitColor";
            this.m_cb8BitColor.Size = new System.Drawing.Size(101, 17);
            this.m_cb8BitColor.TabIndex = 8;
            this.m_cb8BitColor.Text = "8-bit color mode";
            this.m_cb8BitColor.UseVisualStyleBackColor = true;
            // 
            // m_cb3Button
            // 
            this.m_cb3Button.AutoSize = true;
            this.m_cb3Button.Location = new System.Drawing.Point(8, 197);
            this.m_cb3Button.Name = "m_cb3Button";
            this.m_cb3Button.Size = new System.Drawing.Size(147, 17);
            this.m_cb3Button.TabIndex = 9;
            this.m_cb3Button.Text = "3-button mouse emulation";
            this.m_cb3Button.UseVisualStyleBackColor = true;
            // 
            // m_tbJPEGComp
            // 
            this.m_tbJPEGComp.Location = new System.Drawing.Point(37, 115);
            this.m_tbJPEGComp.Maximum = 9;
            this.m_tbJPEGComp.Name = "m_tbJPEGComp";
            this.m_tbJPEGComp.Size = new System.Drawing.Size(184, 45);
            this.m_tbJPEGComp.TabIndex = 6;
            this.toolTip1.SetToolTip(this.m_tbJPEGComp, "1");
            // 
            // m_cbSwapButtons
            // 
            this.m_cbSwapButtons.AutoSize = true;
            this.m_cbSwapButtons.Location = new System.Drawing.Point(8, 220);
            this.m_cbSwapButtons.Name = "m_cbSwapButtons";
            this.m_cbSwapButtons.Size = new System.Drawing.Size(164, 17);
            this.m_cbSwapButtons.TabIndex = 10;
            this.m_cbSwapButtons.Text = "Swap mouse buttons 2 and 3";
            this.m_cbSwapButtons.UseVisualStyleBackColor = true;
            // 
            // m_tbCustomComp
            // 
            this.m_tbCustomComp.Location = new System.Drawing.Point(37, 40);
            this.m_tbCustomComp.Maximum = 9;
            this.m_tbCustomComp.Minimum = 1;
            this.m_tbCustomComp.Name = "m_tbCustomComp";
            this.m_tbCustomComp.Size = new System.Drawing.Size(184, 45);
            this.m_tbCustomComp.TabIndex = 2;
            this.toolTip1.SetToolTip(this.m_tbCustomComp, "1");
            this.m_tbCustomComp.Value = 1;
            // 
            // m_cbJPEGCompression
            // 
            this.m_cbJPEGCompression.AutoSize = true;
            this.m_cbJPEGCompression.Location = new System.Drawing.Point(8, 95);
            this.m_cbJPEGCompression.Name = "m_cbJPEGCompression";
            this.m_cbJPEGCompression.Size = new System.Drawing.Size(89, 17);
            this.m_cbJPEGCompression.TabIndex = 4;
            this.m_cbJPEGCompression.Text = "JPEG quality:";
            this.m_cbJPEGCompression.UseVisualStyleBackColor = true;
            this.m_cbJPEGCompression.CheckedChanged += new System.EventHandler(this.m_cbJPEGCompression_CheckedChanged);
            // 
            // m_cbCustomCompression
            // 
            this.m_cbCustomCompression.AutoSize = true;
            this.m_cbCustomCompression.Location = new System.Drawing.Point(8, 22);
            this.m_cbCustomCompression.Name = "m_cbCustomCompression";
            this.m_cbCustomCompression.Size = new System.Drawing.Size(126, 17);
            this.m_cbCustomCompression.TabIndex = 0;
            this.m_cbCustomCompression.Text = "Custom compression:";
            this.m_cbCustomCompression.UseVisualStyleBackColor = true;
            this.m_cbCustomCompression.CheckedChanged += new System.EventHandler(this.m_cbCustomCompression_CheckedChanged);
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(272, 279);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(262, 8);
            this.panel6.TabIndex = 0;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.groupBoxUltraVNCEncryption);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(272, 287);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(262, 206);
            this.panel7.TabIndex = 6;
            // 
            // groupBoxUltraVNCEncryption
            // 
            this.groupBoxUltraVNCEncryption.Controls.Add(this.m_cbDsmEncryption);
            this.groupBoxUltraVNCEncryption.Controls.Add(this.buttonBrowse);
            this.groupBoxUltraVNCEncryption.Controls.Add(this.textBoxDSMKeyHex);
            this.groupBoxUltraVNCEncryption.Controls.Add(this.textBoxDSMKeyPath);
            this.groupBoxUltraVNCEncryption.Controls.Add(this.comboBoxDSMKeyStorage);
            this.groupBoxUltraVNCEncryption.Controls.Add(this.labelDSMKeyHex);
            this.groupBoxUltraVNCEncryption.Controls.Add(this.labelDSMKeyPath);
            this.groupBoxUltraVNCEncryption.Controls.Add(this.labelDSMKeyStorage);
            this.groupBoxUltraVNCEncryption.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxUltraVNCEncryption.Location = new System.Drawing.Point(0, 0);
            this.groupBoxUltraVNCEncryption.Name = "groupBoxUltraVNCEncryption";
            this.groupBoxUltraVNCEncryption.Size = new System.Drawing.Size(262, 123);
            this.groupBoxUltraVNCEncryption.TabIndex = 1;
            this.groupBoxUltraVNCEncryption.TabStop = false;
            this.groupBoxUltraVNCEncryption.Text = "UltraVNC DSM Encryption";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(230, 42);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(24, 23);
            this.buttonBrowse.TabIndex = 6;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxDSMKeyHex
            // 
            this.textBoxDSMKeyHex.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxDSMKeyHex.Enabled = false;
            this.textBoxDSMKeyHex.Location = new System.Drawing.Point(102, 70);
            this.textBoxDSMKeyHex.Name = "textBoxDSMKeyHex";
            this.textBoxDSMKeyHex.Size = new System.Drawing.Size(152, 20);
            this.textBoxDSMKeyHex.TabIndex = 5;
            this.textBoxDSMKeyHex.Visible = false;
            this.textBoxDSMKeyHex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxDSMKeyHex_KeyDown);
            // 
            // textBoxDSMKeyPath
            // 
            this.textBoxDSMKeyPath.Location = new System.Drawing.Point(102, 44);
            this.textBoxDSMKeyPath.Name = "textBoxDSMKeyPath";
            this.textBoxDSMKeyPath.Size = new System.Drawing.Size(122, 20);
            this.textBoxDSMKeyPath.TabIndex = 3;
            // 
            // comboBoxDSMKeyStorage
            // 
            this.comboBoxDSMKeyStorage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDSMKeyStorage.Enabled = false;
            this.comboBoxDSMKeyStorage.FormattingEnabled = true;
            this.comboBoxDSMKeyStorage.Location = new System.Drawing.Point(102, 95);
            this.comboBoxDSMKeyStorage.Name = "comboBoxDSMKeyStorage";
            this.comboBoxDSMKeyStorage.Size = new System.Drawing.Size(152, 21);
            this.comboBoxDSMKeyStorage.TabIndex = 1;
            this.comboBoxDSMKeyStorage.Visible = false;
            this.comboBoxDSMKeyStorage.SelectedIndexChanged += new System.EventHandler(this.comboBoxDSMKeyStorage_SelectedIndexChanged);
            // 
            // labelDSMKeyHex
            // 
            this.labelDSMKeyHex.AutoSize = true;
            this.labelDSMKeyHex.Enabled = false;
            this.labelDSMKeyHex.Location = new System.Drawing.Point(9, 73);
            this.labelDSMKeyHex.Name = "labelDSMKeyHex";
            this.labelDSMKeyHex.Size = new System.Drawing.Size(50, 13);
            this.labelDSMKeyHex.TabIndex = 4;
            this.labelDSMKeyHex.Text = "Key Hex:";
            this.labelDSMKeyHex.Visible = false;
            // 
            // labelDSMKeyPath
            // 
            this.labelDSMKeyPath.AutoSize = true;
            this.labelDSMKeyPath.Location = new System.Drawing.Point(9, 48);
            this.labelDSMKeyPath.Name = "labelDSMKeyPath";
            this.labelDSMKeyPath.Size = new System.Drawing.Size(53, 13);
            this.labelDSMKeyPath.TabIndex = 2;
            this.labelDSMKeyPath.Text = "Key Path:";
            // 
            // labelDSMKeyStorage
            // 
            this.labelDSMKeyStorage.AutoSize = true;
            this.labelDSMKeyStorage.Enabled = false;
            this.labelDSMKeyStorage.Location = new System.Drawing.Point(9, 98);
            this.labelDSMKeyStorage.Name = "labelDSMKeyStorage";
            this.labelDSMKeyStorage.Size = new System.Drawing.Size(68, 13);
            this.labelDSMKeyStorage.TabIndex = 0;
            this.labelDSMKeyStorage.Text = "Key Storage:";
            this.labelDSMKeyStorage.Visible = false;
            // 
            // m_cbDsmEncryption
            // 
            this.m_cbDsmEncryption.AutoSize = true;
            this.m_cbDsmEncryption.Location = new System.Drawing.Point(12, 21);
            this.m_cbDsmEncryption.Name = "m_cbDsmEncryption";
            this.m_cbDsmEncryption.Size = new System.Drawing.Size(192, 17);
            this.m_cbDsmEncryption.TabIndex = 7;
            this.m_cbDsmEncryption.Text = "UltraVNC DSM Encryption Enabled";
            this.m_cbDsmEncryption.UseVisualStyleBackColor = true;
            this.m_cbDsmEncryption.CheckedChanged += new System.EventHandler(this.m_cbDsmEncryption_CheckedChanged);
            // 
            // ConnectionVNCPropertiesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "ConnectionVNCPropertiesControl";
            this.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.Size = new System.Drawing.Size(542, 493);
            this.panel1.ResumeLayout(false);
            this.groupBoxProxySettings.ResumeLayout(false);
            this.groupBoxProxySettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.winTextBox1)).EndInit();
            this.winTextBox1.ResumeLayout(false);
            this.groupBoxMouse.ResumeLayout(false);
            this.groupBoxMouse.PerformLayout();
            this.groupBoxConnection.ResumeLayout(false);
            this.groupBoxConnection.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.groupBoxExperience.ResumeLayout(false);
            this.groupBoxExperience.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbJPEGComp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbCustomComp)).EndInit();
            this.panel7.ResumeLayout(false);
            this.groupBoxUltraVNCEncryption.ResumeLayout(false);
            this.groupBoxUltraVNCEncryption.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBoxMouse;
        private System.Windows.Forms.Label labelCursor;
        private System.Windows.Forms.ComboBox m_cbCursor;
        private System.Windows.Forms.Label labelCursorShape;
        private System.Windows.Forms.ComboBox m_cbCursorShape;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBoxConnection;
        private System.Windows.Forms.CheckBox m_cbCopyRect;
        private System.Windows.Forms.ComboBox m_cbEncoding;
        private System.Windows.Forms.Label labelEncoding;
        private System.Windows.Forms.ComboBox m_cbAuthentication;
        private System.Windows.Forms.Label labelAuthentication;
        /// <summary>
        /// Mask "09999" needs one digit followed by up to four optional digits, so the text holds
        /// at most five digits and never a sign or a letter. The numeric range is enforced in
        /// m_tbVNCPort_TextChanged.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox m_tbVNCPort;
        private System.Windows.Forms.CheckBox m_cbSharedConnection;
        private System.Windows.Forms.Label labelVNCPort;
        private System.Windows.Forms.CheckBox m_cbViewOnly;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.GroupBox groupBoxExperience;
        private System.Windows.Forms.CheckBox m_cbClipboard;
        private System.Windows.Forms.CheckBox m_cb8BitColor;
        private System.Windows.Forms.CheckBox m_cb3Button;
        /// <summary>
        /// Runs from 0 to 9, since the minimum is left at the TrackBar default; the custom
        /// compression slider runs from 1 to 9.
        /// </summary>
        private System.Windows.Forms.TrackBar m_tbJPEGComp;
        private System.Windows.Forms.CheckBox m_cbSwapButtons;
        private System.Windows.Forms.TrackBar m_tbCustomComp;
        private System.Windows.Forms.CheckBox m_cbJPEGCompression;
        private System.Windows.Forms.CheckBox m_cbCustomCompression;
        private System.Windows.Forms.ComboBox m_cbAutoSizeMode;
        private System.Windows.Forms.Label m_lbAutzoSizeMode;
        /// <summary>
        /// Its initial text for both sliders is "1". toolTip1_Popup swaps that for the slider's
        /// live value.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label labelCustomCompressionMin;
        private System.Windows.Forms.Label labelCustomCompressionMax;
        private System.Windows.Forms.Label labelJpegCompressionMax;
        private System.Windows.Forms.Label labelJpegCompressionMin;
        private System.Windows.Forms.GroupBox groupBoxProxySettings;
        private System.Windows.Forms.Label labelProxyCredentials;
        private System.Windows.Forms.Label labelProxyPort;
        private System.Windows.Forms.ComboBox comboBoxProxyType;
        private System.Windows.Forms.Label labelProxyIP;
        private System.Windows.Forms.Label labelProxyType;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxProxyPort;
        private System.Windows.Forms.TextBox textBoxProxyIPAdress;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.GroupBox groupBoxUltraVNCEncryption;
        /// <summary>
        /// The hex key box, the key storage combo and their labels start hidden and disabled, and
        /// nothing in this class makes them visible.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxDSMKeyHex;
        private System.Windows.Forms.TextBox textBoxDSMKeyPath;
        private System.Windows.Forms.ComboBox comboBoxDSMKeyStorage;
        private System.Windows.Forms.Label labelDSMKeyHex;
        private System.Windows.Forms.Label labelDSMKeyPath;
        private System.Windows.Forms.Label labelDSMKeyStorage;
        /// <summary>
        /// This tree is not added to any container. It is used only as the drop-down content of
        /// winTextBox1.
        /// </summary>
        private System.Windows.Forms.TreeView treeView1;
        /// <summary>
        /// Its text area is read-only, so the credential name changes only when a node is picked in
        /// the treeView1 drop-down.
        /// </summary>
        private Xceed.Editors.WinTextBox winTextBox1;
        private Xceed.Editors.WinButton dropDownButton1;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.CheckBox m_cbDsmEncryption;
    }
}
