using System;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;
using DevComponents.DotNetBar;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Configuration;
using prileno.jalraLiaCommonLib.Params;
using System.ComponentModel;


namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.SSH
{
    /// <summary> 
    /// Component designer variables.
    /// </summary> 
    partial class Connection : System.Windows.Forms.UserControl
    {
        const string JALRALIA_PUTTYSESSIONSREGISTRYKEY = @"Software\SimonTatham\PuTTY\Sessions";
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CheckBox chkCompression;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelX lblGeneral;
        private LabelX lblPuttySettings;
        private Label lblPort;
        private MaskedTextBox txtPort;
        private Label lblSession;
        private ComboBox cbSession;
        private ButtonX btnConfigure;

        /// <summary> 
        /// Paramater
        /// </summary>
        private ConnectionSSHParams m_Params;

        // remember the previous valid port value
        private string m_previousPort;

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
            this.chkCompression = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblGeneral = new DevComponents.DotNetBar.LabelX();
            this.lblPuttySettings = new DevComponents.DotNetBar.LabelX();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.MaskedTextBox();
            this.lblSession = new System.Windows.Forms.Label();
            this.cbSession = new System.Windows.Forms.ComboBox();
            this.btnConfigure = new DevComponents.DotNetBar.ButtonX();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkCompression
            // 
            this.chkCompression.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkCompression, 4);
            this.chkCompression.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkCompression.Location = new System.Drawing.Point(18, 100);
            this.chkCompression.Name = "chkCompression";
            this.chkCompression.Size = new System.Drawing.Size(410, 21);
            this.chkCompression.TabIndex = 4;
            this.chkCompression.Text = "Enable compression";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.chkCompression, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblGeneral, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPuttySettings, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblPort, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPort, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblSession, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbSession, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnConfigure, 3, 4);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 153);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblGeneral
            // 
            this.lblGeneral.BackgroundStyle.Class = "";
            this.lblGeneral.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.tableLayoutPanel1.SetColumnSpan(this.lblGeneral, 5);
            this.lblGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGeneral.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGeneral.Location = new System.Drawing.Point(3, 3);
            this.lblGeneral.Name = "lblGeneral";
            this.lblGeneral.Size = new System.Drawing.Size(425, 29);
            this.lblGeneral.TabIndex = 0;
            this.lblGeneral.Text = "General";
            // 
            // lblPuttySettings
            // 
            this.lblPuttySettings.BackgroundStyle.Class = "";
            this.lblPuttySettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.tableLayoutPanel1.SetColumnSpan(this.lblPuttySettings, 5);
            this.lblPuttySettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPuttySettings.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPuttySettings.Location = new System.Drawing.Point(3, 65);
            this.lblPuttySettings.Name = "lblPuttySettings";
            this.lblPuttySettings.Size = new System.Drawing.Size(425, 29);
            this.lblPuttySettings.TabIndex = 3;
            this.lblPuttySettings.Text = "PuTTY Settings";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPort.Location = new System.Drawing.Point(18, 35);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(94, 27);
            this.lblPort.TabIndex = 1;
            this.lblPort.Text = "Port:";
            this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPort
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtPort, 3);
            this.txtPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPort.HidePromptOnLeave = true;
            this.txtPort.Location = new System.Drawing.Point(118, 38);
            // No mask: under Mono a masked box's Text carries its prompt characters ("22___"); the
            // port is checked in txtPort_TextChanged.
            this.txtPort.Name = "txtPort";
            this.txtPort.ResetOnPrompt = false;
            this.txtPort.ResetOnSpace = false;
            this.txtPort.Size = new System.Drawing.Size(310, 20);
            this.txtPort.TabIndex = 2;
            this.txtPort.Text = "22";
            this.txtPort.TextChanged += new System.EventHandler(this.txtPort_TextChanged);
            // 
            // lblSession
            // 
            this.lblSession.AutoSize = true;
            this.lblSession.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSession.Location = new System.Drawing.Point(18, 124);
            this.lblSession.Name = "lblSession";
            this.lblSession.Size = new System.Drawing.Size(94, 29);
            this.lblSession.TabIndex = 5;
            this.lblSession.Text = "Session:";
            this.lblSession.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbSession
            // 
            this.cbSession.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSession.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSession.FormattingEnabled = true;
            this.cbSession.Location = new System.Drawing.Point(118, 127);
            this.cbSession.Name = "cbSession";
            this.cbSession.Size = new System.Drawing.Size(210, 21);
            this.cbSession.TabIndex = 6;
            // 
            // btnConfigure
            // 
            this.btnConfigure.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnConfigure.CallBasePaintBackground = true;
            this.btnConfigure.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnConfigure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnConfigure.Location = new System.Drawing.Point(334, 127);
            this.btnConfigure.Name = "btnConfigure";
            this.btnConfigure.Size = new System.Drawing.Size(94, 23);
            this.btnConfigure.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnConfigure.TabIndex = 7;
            this.btnConfigure.Text = "Configure ...";
            this.btnConfigure.Click += new System.EventHandler(this.btnConfigure_Click);
            // 
            // Connection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Connection";
            this.Size = new System.Drawing.Size(431, 153);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);


        }
        #endregion

    }
}
