/*
 * Edits a ConnectionVNCParams object through a WinForms user control: port, authentication mode,
 * encoding, CopyRect and sharing flags, proxy settings with a credentials tree, and an UltraVNC
 * DSM key file. The Params setter pushes a parameter object into the controls, and the getter
 * copies the controls back into that same object; the getter also runs whenever any control loses
 * focus. The three combo boxes cast SelectedIndex straight to enum values, so LoadResources must
 * add their items in enum order before Params is assigned. The constructor's order matters:
 * controls exist before resources load, and m_Params exists before FillCredLists reads its
 * credential id. Port text is checked as it changes and reverts to the last accepted value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using prileno.vCCAPI;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.jalraLiaCommonLib.Params;
using Resources = prileno.jalraLiaCommonLib.Properties.Resources;

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.VNC
{
    /// <summary>
    /// Represents the general tab of the connection properties
    /// </summary>
    public class Connection : UserControl
    {
        #region "VARIABLES"

        /// <summary>
        /// Module parameters
        /// </summary>
        ConnectionVNCParams m_Params;

        /// <summary>
        /// Last port text accepted by txtPort_TextChanged or loaded by the Params setter; an
        /// invalid edit restores it.
        /// </summary>
        string m_previousVNCPort;

        /// <summary>
        /// Children of the credentials root copied in FillCredLists, kept after the AdvTree nodes
        /// have been built from them.
        /// </summary>
        System.Windows.Forms.TreeNodeCollection credTreeNodes;

        /// <summary>
        /// Helper passed to the constructor and stored here; FillCredLists builds its own helper
        /// for the credentials tree instead.
        /// </summary>
        TreeNodeHelper m_TreeNodeHelper = null;

        #endregion

        #region "winformdesigner generated methods"

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components and is disposed only on an explicit
            // Dispose, not during finalization.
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
            this.lblGeneral = new DevComponents.DotNetBar.LabelX();
            this.txtPort = new System.Windows.Forms.MaskedTextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblAuthMode = new System.Windows.Forms.Label();
            this.lblEncoding = new System.Windows.Forms.Label();
            this.chkCopyRect = new System.Windows.Forms.CheckBox();
            this.chkSharedConnection = new System.Windows.Forms.CheckBox();
            this.lblProxy = new DevComponents.DotNetBar.LabelX();
            this.lblProxyType = new System.Windows.Forms.Label();
            this.cbProxyType = new System.Windows.Forms.ComboBox();
            this.lblProxyIp = new System.Windows.Forms.Label();
            this.lblProxyPort = new System.Windows.Forms.Label();
            this.lblCreds = new System.Windows.Forms.Label();
            this.txtProxyIp = new System.Windows.Forms.TextBox();
            this.txtProxyPort = new System.Windows.Forms.MaskedTextBox();
            this.cbAuthMode = new System.Windows.Forms.ComboBox();
            this.cbEncoding = new System.Windows.Forms.ComboBox();
            this.chkDsmEncryption = new System.Windows.Forms.CheckBox();
            this.lblEncryptionKeyPath = new System.Windows.Forms.Label();
            this.txtEncryptionKeyPath = new System.Windows.Forms.TextBox();
            this.lblEncryption = new DevComponents.DotNetBar.LabelX();
            this.btnBrowseEncryptionKey = new DevComponents.DotNetBar.ButtonX();
            this.comboTreeCredentials = new DevComponents.DotNetBar.Controls.ComboTree();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblGeneral
            // 
            this.lblGeneral.BackgroundStyle.Class = "";
            this.lblGeneral.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblGeneral, 4);
            this.lblGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGeneral.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGeneral.Location = new System.Drawing.Point(3, 3);
            this.lblGeneral.Name = "lblGeneral";
            this.lblGeneral.Size = new System.Drawing.Size(425, 29);
            this.lblGeneral.TabIndex = 0;
            this.lblGeneral.Text = "General";
            // 
            // txtPort
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtPort, 2);
            this.txtPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPort.HidePromptOnLeave = true;
            this.txtPort.Location = new System.Drawing.Point(188, 38);
            // No mask: under Mono a masked box's Text carries its prompt characters ("22___"); the
            // port is checked in txtPort_TextChanged.
            this.txtPort.Name = "txtPort";
            this.txtPort.ResetOnPrompt = false;
            this.txtPort.ResetOnSpace = false;
            this.txtPort.Size = new System.Drawing.Size(240, 20);
            this.txtPort.TabIndex = 2;
            this.txtPort.Text = "5900";
            this.txtPort.TextChanged += new System.EventHandler(this.txtPort_TextChanged);
            this.txtPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPort_KeyDown);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPort.Location = new System.Drawing.Point(18, 35);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(164, 27);
            this.lblPort.TabIndex = 1;
            this.lblPort.Text = "Port:";
            this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblGeneral, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPort, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPort, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblAuthMode, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblEncoding, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkCopyRect, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkSharedConnection, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblProxy, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblProxyType, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbProxyType, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblProxyIp, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblProxyPort, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblCreds, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.txtProxyIp, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtProxyPort, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.cbAuthMode, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbEncoding, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkDsmEncryption, 2, 11);
            this.tableLayoutPanel1.Controls.Add(this.lblEncryptionKeyPath, 1, 12);
            this.tableLayoutPanel1.Controls.Add(this.txtEncryptionKeyPath, 2, 12);
            this.tableLayoutPanel1.Controls.Add(this.lblEncryption, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.btnBrowseEncryptionKey, 3, 12);
            this.tableLayoutPanel1.Controls.Add(this.comboTreeCredentials, 2, 10);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 13;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 377);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblAuthMode
            // 
            this.lblAuthMode.AutoSize = true;
            this.lblAuthMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAuthMode.Location = new System.Drawing.Point(18, 62);
            this.lblAuthMode.Name = "lblAuthMode";
            this.lblAuthMode.Size = new System.Drawing.Size(164, 27);
            this.lblAuthMode.TabIndex = 3;
            this.lblAuthMode.Text = "Authentication mode:";
            this.lblAuthMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEncoding
            // 
            this.lblEncoding.AutoSize = true;
            this.lblEncoding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEncoding.Location = new System.Drawing.Point(18, 89);
            this.lblEncoding.Name = "lblEncoding";
            this.lblEncoding.Size = new System.Drawing.Size(164, 27);
            this.lblEncoding.TabIndex = 5;
            this.lblEncoding.Text = "Encoding:";
            this.lblEncoding.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkCopyRect
            // 
            this.chkCopyRect.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkCopyRect, 3);
            this.chkCopyRect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkCopyRect.Location = new System.Drawing.Point(18, 119);
            this.chkCopyRect.Name = "chkCopyRect";
            this.chkCopyRect.Size = new System.Drawing.Size(410, 21);
            this.chkCopyRect.TabIndex = 7;
            this.chkCopyRect.Text = "Use CopyRect encoding";
            this.chkCopyRect.UseVisualStyleBackColor = true;
            // 
            // chkSharedConnection
            // 
            this.chkSharedConnection.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkSharedConnection, 3);
            this.chkSharedConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSharedConnection.Location = new System.Drawing.Point(18, 146);
            this.chkSharedConnection.Name = "chkSharedConnection";
            this.chkSharedConnection.Size = new System.Drawing.Size(410, 21);
            this.chkSharedConnection.TabIndex = 8;
            this.chkSharedConnection.Text = "Shared connection";
            this.chkSharedConnection.UseVisualStyleBackColor = true;
            // 
            // lblProxy
            // 
            this.lblProxy.BackgroundStyle.Class = "";
            this.lblProxy.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblProxy, 4);
            this.lblProxy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProxy.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProxy.Location = new System.Drawing.Point(3, 173);
            this.lblProxy.Name = "lblProxy";
            this.lblProxy.Size = new System.Drawing.Size(425, 29);
            this.lblProxy.TabIndex = 9;
            this.lblProxy.Text = "Proxy";
            // 
            // lblProxyType
            // 
            this.lblProxyType.AutoSize = true;
            this.lblProxyType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProxyType.Location = new System.Drawing.Point(18, 205);
            this.lblProxyType.Name = "lblProxyType";
            this.lblProxyType.Size = new System.Drawing.Size(164, 27);
            this.lblProxyType.TabIndex = 10;
            this.lblProxyType.Text = "Type:";
            this.lblProxyType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbProxyType
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cbProxyType, 2);
            this.cbProxyType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbProxyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProxyType.FormattingEnabled = true;
            this.cbProxyType.Location = new System.Drawing.Point(188, 208);
            this.cbProxyType.Name = "cbProxyType";
            this.cbProxyType.Size = new System.Drawing.Size(240, 21);
            this.cbProxyType.TabIndex = 11;
            this.cbProxyType.SelectedIndexChanged += new System.EventHandler(this.cbProxyType_SelectedIndexChanged);
            // 
            // lblProxyIp
            // 
            this.lblProxyIp.AutoSize = true;
            this.lblProxyIp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProxyIp.Location = new System.Drawing.Point(18, 232);
            this.lblProxyIp.Name = "lblProxyIp";
            this.lblProxyIp.Size = new System.Drawing.Size(164, 27);
            this.lblProxyIp.TabIndex = 12;
            this.lblProxyIp.Text = "IP Adress:";
            this.lblProxyIp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProxyPort
            // 
            this.lblProxyPort.AutoSize = true;
            this.lblProxyPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProxyPort.Location = new System.Drawing.Point(18, 259);
            this.lblProxyPort.Name = "lblProxyPort";
            this.lblProxyPort.Size = new System.Drawing.Size(164, 27);
            this.lblProxyPort.TabIndex = 14;
            this.lblProxyPort.Text = "Port:";
            this.lblProxyPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCreds
            // 
            this.lblCreds.AutoSize = true;
            this.lblCreds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCreds.Location = new System.Drawing.Point(18, 286);
            this.lblCreds.Name = "lblCreds";
            this.lblCreds.Size = new System.Drawing.Size(164, 27);
            this.lblCreds.TabIndex = 16;
            this.lblCreds.Text = "Credentials:";
            this.lblCreds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtProxyIp
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtProxyIp, 2);
            this.txtProxyIp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtProxyIp.Location = new System.Drawing.Point(188, 235);
            this.txtProxyIp.Name = "txtProxyIp";
            this.txtProxyIp.Size = new System.Drawing.Size(240, 20);
            this.txtProxyIp.TabIndex = 13;
            // 
            // txtProxyPort
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtProxyPort, 2);
            this.txtProxyPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtProxyPort.HidePromptOnLeave = true;
            this.txtProxyPort.Location = new System.Drawing.Point(188, 262);
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.ResetOnPrompt = false;
            this.txtProxyPort.ResetOnSpace = false;
            this.txtProxyPort.Size = new System.Drawing.Size(240, 20);
            this.txtProxyPort.TabIndex = 15;
            this.txtProxyPort.Text = "5900";
            this.txtProxyPort.TextChanged += new System.EventHandler(this.txtPort_TextChanged);
            this.txtProxyPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPort_KeyDown);
            // 
            // cbAuthMode
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cbAuthMode, 2);
            this.cbAuthMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbAuthMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAuthMode.FormattingEnabled = true;
            this.cbAuthMode.Location = new System.Drawing.Point(188, 65);
            this.cbAuthMode.Name = "cbAuthMode";
            this.cbAuthMode.Size = new System.Drawing.Size(240, 21);
            this.cbAuthMode.TabIndex = 4;
            // 
            // cbEncoding
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cbEncoding, 2);
            this.cbEncoding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEncoding.FormattingEnabled = true;
            this.cbEncoding.Location = new System.Drawing.Point(188, 92);
            this.cbEncoding.Name = "cbEncoding";
            this.cbEncoding.Size = new System.Drawing.Size(240, 21);
            this.cbEncoding.TabIndex = 6;
            // 
            // chkDsmEncryption
            // 
            this.chkDsmEncryption.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkDsmEncryption, 2);
            this.chkDsmEncryption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkDsmEncryption.Location = new System.Drawing.Point(188, 316);
            this.chkDsmEncryption.Name = "chkDsmEncryption";
            this.chkDsmEncryption.Size = new System.Drawing.Size(240, 29);
            this.chkDsmEncryption.TabIndex = 19;
            this.chkDsmEncryption.Text = "Enabled";
            this.chkDsmEncryption.UseVisualStyleBackColor = true;
            this.chkDsmEncryption.CheckedChanged += new System.EventHandler(this.chkEncryption_CheckedChanged);
            // 
            // lblEncryptionKeyPath
            // 
            this.lblEncryptionKeyPath.AutoSize = true;
            this.lblEncryptionKeyPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEncryptionKeyPath.Location = new System.Drawing.Point(18, 348);
            this.lblEncryptionKeyPath.Name = "lblEncryptionKeyPath";
            this.lblEncryptionKeyPath.Size = new System.Drawing.Size(164, 29);
            this.lblEncryptionKeyPath.TabIndex = 20;
            this.lblEncryptionKeyPath.Text = "Key Path:";
            this.lblEncryptionKeyPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEncryptionKeyPath
            // 
            this.txtEncryptionKeyPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEncryptionKeyPath.Location = new System.Drawing.Point(188, 351);
            this.txtEncryptionKeyPath.Name = "txtEncryptionKeyPath";
            this.txtEncryptionKeyPath.Size = new System.Drawing.Size(203, 20);
            this.txtEncryptionKeyPath.TabIndex = 21;
            // 
            // lblEncryption
            // 
            this.lblEncryption.BackgroundStyle.Class = "";
            this.lblEncryption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblEncryption, 2);
            this.lblEncryption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEncryption.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEncryption.Location = new System.Drawing.Point(3, 316);
            this.lblEncryption.Name = "lblEncryption";
            this.lblEncryption.Size = new System.Drawing.Size(179, 29);
            this.lblEncryption.TabIndex = 18;
            this.lblEncryption.Text = "UltraVNC DSM Encryption";
            // 
            // btnBrowseEncryptionKey
            // 
            this.btnBrowseEncryptionKey.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowseEncryptionKey.CallBasePaintBackground = true;
            this.btnBrowseEncryptionKey.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrowseEncryptionKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnBrowseEncryptionKey.Location = new System.Drawing.Point(397, 351);
            this.btnBrowseEncryptionKey.Name = "btnBrowseEncryptionKey";
            this.btnBrowseEncryptionKey.Size = new System.Drawing.Size(31, 23);
            this.btnBrowseEncryptionKey.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBrowseEncryptionKey.TabIndex = 22;
            this.btnBrowseEncryptionKey.Text = "...";
            this.btnBrowseEncryptionKey.Click += new System.EventHandler(this.btnBrowseEncryptionKey_Click);
            // 
            // comboTreeCredentials
            // 
            this.comboTreeCredentials.BackColor = System.Drawing.SystemColors.Window;
            this.comboTreeCredentials.BackgroundStyle.Class = "TextBoxBorder";
            this.comboTreeCredentials.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.comboTreeCredentials.ButtonDropDown.Visible = true;
            this.tableLayoutPanel1.SetColumnSpan(this.comboTreeCredentials, 2);
            this.comboTreeCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboTreeCredentials.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.comboTreeCredentials.Location = new System.Drawing.Point(188, 289);
            this.comboTreeCredentials.Name = "comboTreeCredentials";
            this.comboTreeCredentials.Size = new System.Drawing.Size(240, 21);
            this.comboTreeCredentials.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboTreeCredentials.TabIndex = 17;
            // 
            // Connection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Connection";
            this.Size = new System.Drawing.Size(431, 377);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.LabelX lblGeneral;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.MaskedTextBox txtPort;
        private System.Windows.Forms.Label lblAuthMode;
        private System.Windows.Forms.Label lblEncoding;
        private System.Windows.Forms.CheckBox chkCopyRect;
        private System.Windows.Forms.CheckBox chkSharedConnection;
        private DevComponents.DotNetBar.LabelX lblProxy;
        private System.Windows.Forms.Label lblProxyType;
        private System.Windows.Forms.ComboBox cbProxyType;
        private System.Windows.Forms.Label lblProxyIp;
        private System.Windows.Forms.Label lblProxyPort;
        private System.Windows.Forms.Label lblCreds;
        private System.Windows.Forms.TextBox txtProxyIp;
        private System.Windows.Forms.MaskedTextBox txtProxyPort;
        private System.Windows.Forms.ComboBox cbAuthMode;
        private System.Windows.Forms.ComboBox cbEncoding;
        private DevComponents.DotNetBar.LabelX lblEncryption;
        private System.Windows.Forms.CheckBox chkDsmEncryption;
        private System.Windows.Forms.Label lblEncryptionKeyPath;
        private System.Windows.Forms.TextBox txtEncryptionKeyPath;
        private DevComponents.DotNetBar.ButtonX btnBrowseEncryptionKey;
        /// <summary>
        /// Node tags hold ITreeNodeItem values; FillCredLists fills this tree and the Params getter
        /// reads the Id from the selected node.
        /// </summary>
        private ComboTree comboTreeCredentials;
        #endregion

        #endregion

        #region "CONSTRUCTOR"

        public Connection(TreeNodeHelper treeNodeHelper)
        {
            m_TreeNodeHelper = treeNodeHelper;
            // Controls must exist before LoadResources sets their texts and combo items.
            InitializeComponent();
            LoadResources();
            // m_Params is created before FillCredLists, which selects the credential id stored in
            // it.
            m_Params = new ConnectionVNCParams();
            FillCredLists();
            // Hooks LostFocus recursively, so leaving any control writes all current values into
            // m_Params.
            RegisterFocusLostHandlers(this.Controls);
            // Subscribed after FillCredLists has made its initial selection, so only later
            // selections are filtered.
            comboTreeCredentials.SelectionChanging += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(comboTree_SelectionChanging);
        }

        /// <summary>
        /// dont allow selection of the credentials root folder
        /// </summary>
        private void comboTree_SelectionChanging(object sender, DevComponents.AdvTree.AdvTreeNodeCancelEventArgs e)
        {
            // Nodes whose tag is an ITreeNodeItem of the credentials folder type are rejected, so
            // the None item or credential entries can be chosen; nodes with other tags pass.
            if (e.Node != null && e.Node.Tag is ITreeNodeItem && ((ITreeNodeItem)e.Node.Tag).ObjectType == ObjectTypes.jalraLia_CredentialsFolder)
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region "PRIVATE METHODS"

        /// <summary>
        /// Registers the lost focus handlers for all controls.
        /// </summary>
        /// <param name="controls">The control collection containing the controls.</param>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                // Recurses first so nested children, such as those inside the table layout, are
                // covered; the container itself also gets the handler.
                this.RegisterFocusLostHandlers(c.Controls);
                c.LostFocus += new EventHandler(this.ValueChanged);
            }
        }

        /// <summary>
        /// Reads the current control values into the module parameters
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            // The getter is called only for its side effect of copying control values into
            // m_Params; the local is discarded.
            ConnectionVNCParams @params = this.Params;
        }

        /// <summary>
        /// Loads the resources to the controls
        /// </summary>
        private void LoadResources()
        {
            lblGeneral.Text = Resources.ConnectionProperties_LabelGeneral_Text;
            lblPort.Text = Resources.ConnectionProperties_LabelPort_Text;
            lblAuthMode.Text = Resources.ConnectionVNCProperties_LabelAuthentication_Text;
            // Clearing first keeps the list from doubling if filled again; item order must match
            // VNCAuthentication values because Params casts SelectedIndex to that enum.
            cbAuthMode.Items.Clear();
			cbAuthMode.Items.Add(Resources.ConnectionVNCProperties_Authentication_VNC_Text);
			cbAuthMode.Items.Add(Resources.ConnectionVNCProperties_Authentication_MSWIN_Text); 
			lblEncoding.Text = Resources.ConnectionVNCProperties_LabelEncoding_Text;
            // Item order must match VNCEncoding values: selecting the fourth item, index 3, is
            // stored as (VNCEncoding)3.
            cbEncoding.Items.Clear();
            cbEncoding.Items.Add(Resources.ConnectionVNCProperties_Encoding_RAW_Text);
			cbEncoding.Items.Add(Resources.ConnectionVNCProperties_Encoding_RRE_Text);
			cbEncoding.Items.Add(Resources.ConnectionVNCProperties_Encoding_CORRE_Text);
			cbEncoding.Items.Add(Resources.ConnectionVNCProperties_Encoding_HEXTILE_Text);
			cbEncoding.Items.Add(Resources.ConnectionVNCProperties_Encoding_ZLIB_Text);
			cbEncoding.Items.Add(Resources.ConnectionVNCProperties_Encoding_TIGHT_Text);
			cbEncoding.Items.Add(Resources.ConnectionVNCProperties_Encoding_ZLIBHEX_Text);
			cbEncoding.Items.Add(Resources.ConnectionVNCProperties_Encoding_ZRLE_Text);
			chkCopyRect.Text = Resources.ConnectionVNCProperties_CheckBoxCopyRect_Text;
			chkSharedConnection.Text = Resources.ConnectionVNCProperties_CheckBoxSharedConnection_Text;
			chkDsmEncryption.Text = Resources.ConnectionVNCProperties_CheckboxDsmEncryptionEnabled_Text;
            // Item order must match VNCProxyType, and the None item's index must equal NoProxy for
            // cbProxyType_SelectedIndexChanged to disable the proxy fields.
            cbProxyType.Items.Clear();
			cbProxyType.Items.Add(Resources.ConnectionVNCProperties_ProxyType_None_Text);
			cbProxyType.Items.Add(Resources.ConnectionVNCProperties_ProxyType_SOCKS5_Text);
			cbProxyType.Items.Add(Resources.ConnectionVNCProperties_ProxyType_HTTP_Text);
			cbProxyType.Items.Add(Resources.ConnectionVNCProperties_ProxyType_ULTRAVNC_Text);
			lblProxy.Text = Resources.ConnectionVNCProperties_GroupBoxProxySettings_Text;
			lblCreds.Text = Resources.ConnectionVNCProperties_LabelProxyCredentials_Text;
			lblProxyType.Text = Resources.ConnectionVNCProperties_LabelProxyType_Text;
			lblProxyIp.Text = Resources.ConnectionVNCProperties_LabelProxyIPAdress_Text;
			lblProxyPort.Text = Resources.ConnectionVNCProperties_LabelProxyPort_Text;
			lblEncryption.Text = Resources.ConnectionVNCProperties_UltraVNCEncryption_Text;
			lblEncryptionKeyPath.Text = Resources.ConnectionVNCProperties_KeyPath_Text;
        }

        private void FillCredLists()
        {
            // Images come from the RemoteDesktop topic's object type collection; the credentials
            // root's image index is reused for the None item.
            NodeObjectTypeCollection credObjTypeCol = ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop);
            int iCredentialPicture = credObjTypeCol.GetItem(ObjectTypes.jalraLia_Credentials_Root).ImageIndex;
            TreeNodeHelper credHelper = new TreeNodeHelper(TopicTypes.RemoteDesktop);

            // Loads an internal tree limited to the credentials root type, from which a copy is
            // taken below.
            credHelper.InitializeTreeForCopy(new List<ObjectTypes>() { ObjectTypes.jalraLia_Credentials_Root });

            comboTreeCredentials.Nodes.Clear();
            comboTreeCredentials.ImageList = credObjTypeCol.Images;
            // The None entry is added first; its tag is an empty TreeNodeItem so the Params getter
            // can read an Id from it like any credential.
            var item = new DevComponents.AdvTree.Node(Resources.ComboBox_None_Text);
            item.ImageIndex = iCredentialPicture;
            item.Tag = new TreeNodeItem();
            comboTreeCredentials.Nodes.Add(item);           

            var credsNode = credHelper.GetTreeNodeCopyFromInternalTree(0,ObjectTypes.jalraLia_Credentials_Root);
            // If no credentials root is found, the list holds only the None entry.
            if (credsNode != null)
            {
                credTreeNodes = credsNode.Nodes;
                var credNodes = DotNetBarTreeNodeHelper.ConvertFromTreeNodeCollection(credTreeNodes);
                foreach (DevComponents.AdvTree.Node node in credNodes)
                    comboTreeCredentials.Nodes.Add(node);
            }

            // Selects the credential stored in m_Params; at construction this is the id of a
            // freshly created ConnectionVNCParams.
            DotNetBarTreeNodeHelper.SelectItemInComboTree(m_Params.ProxyCredentialsId, comboTreeCredentials);
        }

        #endregion

        #region "PROPERTIES"

        /// <summary>
        /// Indicates the control is called from within the CSV dialog
        /// </summary>
        public bool CsvMode
        {
            set
            {
                // In CSV mode only the port box is disabled; the other fields stay editable.
                txtPort.Enabled = !value;
            }
        }

        /// <summary>
        /// Module parameters
        /// </summary>
        public ConnectionVNCParams Params
        {
            get
            {
                // Port is copied as raw text; txtPort_TextChanged is what keeps it either empty or
                // a number from 1 to 65535.
                m_Params.Port = txtPort.Text;
                // The list position becomes the stored enum value, so index and enum order must
                // agree.
                m_Params.Authentication = (VNCAuthentication)cbAuthMode.SelectedIndex;
                m_Params.Encoding = (VNCEncoding)cbEncoding.SelectedIndex;
                m_Params.CopyRect = chkCopyRect.Checked;
                m_Params.SharedConnection = chkSharedConnection.Checked;
                m_Params.ProxyType = (VNCProxyType)cbProxyType.SelectedIndex;
                int proxyPort;
                // Proxy port text that does not parse leaves the previous ProxyPort unchanged.
                if (int.TryParse(txtProxyPort.Text, out proxyPort))
                    m_Params.ProxyPort = proxyPort;
                m_Params.ProxyIP = txtProxyIp.Text;
                // Reads the Id from the selected node's tag; for the None item this is the Id of
                // an empty TreeNodeItem.
                m_Params.ProxyCredentialsId = ((ITreeNodeItem)comboTreeCredentials.SelectedNode.Tag).Id;
                m_Params.DSMKeyPath = txtEncryptionKeyPath.Text;
                // A checked box stores File, an unchecked one Local; the key path is kept either
                // way.
                m_Params.DSMKeyStorage = chkDsmEncryption.Checked ? VNCDSMKeyStorage.File : VNCDSMKeyStorage.Local;
                return m_Params;
            }
            set
            {
                // The passed object itself becomes m_Params, so later getter calls write into the
                // caller's instance.
                m_Params = value;
                // Assigning Text raises txtPort_TextChanged; the next line then makes the loaded
                // port the value to revert to.
                txtPort.Text = value.Port;
                m_previousVNCPort = value.Port;
                cbAuthMode.SelectedIndex = (int)value.Authentication;
                cbEncoding.SelectedIndex = (int)value.Encoding;
                chkCopyRect.Checked = value.CopyRect;
                chkSharedConnection.Checked = value.SharedConnection;
                // Raises cbProxyType_SelectedIndexChanged, which enables or disables the proxy
                // fields to match the loaded type.
                cbProxyType.SelectedIndex = (int)value.ProxyType;
                txtProxyPort.Text = value.ProxyPort.ToString();
                txtProxyIp.Text = value.ProxyIP;

                //set creds
                DotNetBarTreeNodeHelper.SelectItemInComboTree(value.ProxyCredentialsId, comboTreeCredentials);

                //encryption
                chkDsmEncryption.Checked = (value.DSMKeyStorage == VNCDSMKeyStorage.File) ? true : false;
                // CheckedChanged fires only when Checked actually changes, so the enabled state is
                // set explicitly after this.
                txtEncryptionKeyPath.Text = value.DSMKeyPath;
                //set enabled state
                this.SwitchDsmEncryptionEnabledState();
            }
        }

        #endregion

        #region"CONTROL EVENTS"

        private void txtPort_TextChanged(object sender, EventArgs e)
        {
            // An empty box is allowed and not reverted, so the user can clear it before typing a
            // new number.
            if (txtPort.Text == null || txtPort.Text == String.Empty) return;

            int port = 0;
            try
            {
                // Non-numeric text, or a number outside Int32, makes Convert throw and the text
                // reverts.
                port = Convert.ToInt32(txtPort.Text);
            }
            catch (Exception)
            {
                txtPort.Text = m_previousVNCPort;
                return;
            }
            // Valid ports are 1 to 65535: typing "70000" or "0" restores the previous value, for
            // example "5900".
            if (port > ushort.MaxValue || port < 1)
            {
                //reset port number
                txtPort.Text = m_previousVNCPort;
                return;
            }
            // Only an accepted value becomes the new revert target.
            m_previousVNCPort = txtPort.Text;
        }

        private void txtPort_KeyDown(object sender, KeyEventArgs e)
        {
            // Spaces are swallowed so they never enter the port text.
            if (e.KeyCode == Keys.Space)
                e.SuppressKeyPress = true;
        }

        private void cbProxyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any selection other than NoProxy, including no selection (-1), enables the proxy
            // fields; cbProxyType itself stays enabled so the type can be changed back.
            bool enabled = cbProxyType.SelectedIndex != (int)prileno.jalraLiaCommonLib.Params.VNCProxyType.NoProxy;
            lblProxyIp.Enabled = enabled;
            lblProxyPort.Enabled = enabled;
            lblProxyType.Enabled = enabled;
            lblCreds.Enabled = enabled;
            txtProxyIp.Enabled = enabled;
            txtProxyPort.Enabled = enabled;
            comboTreeCredentials.Enabled = enabled;
        }

        private void SwitchDsmEncryptionEnabledState()
        {
            // The key path row is usable only while DSM encryption is checked.
            lblEncryptionKeyPath.Enabled = chkDsmEncryption.Checked;
            txtEncryptionKeyPath.Enabled = chkDsmEncryption.Checked;
            btnBrowseEncryptionKey.Enabled = chkDsmEncryption.Checked;
        }

        private void btnBrowseEncryptionKey_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes.
                dlg.RestoreDirectory = true;
                dlg.Filter = "RC4 key files (*.key)|*.key|All files (*.*)|*.*";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Only a confirmed, non-empty choice replaces the path; cancelling keeps the
                    // existing text.
                    if (dlg.FileName != string.Empty)
                    {
                        txtEncryptionKeyPath.Text = dlg.FileName;
                    }
                }
            }
        }


        private void chkEncryption_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the key path row in step with the checkbox whenever it is toggled.
            this.SwitchDsmEncryptionEnabledState();
        }

        #endregion


    }
}
