/*
 * Modal Windows Forms dialog that collects a message title and a message body. The constructor
 * builds the controls, swaps their designer captions for localized resource strings, and prefills
 * the title. OK and Cancel close the form with their DialogResult and are also bound to the Enter
 * and Escape keys. After ShowDialog returns, callers read MessageTitle and Message.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace prileno.jalraLiaCommonLib.Dialogs
{
    public class SendMessageDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelMessageTitle;
        private System.Windows.Forms.TextBox m_tbMessageTitle;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.TextBox m_tbMessage;
        private System.Windows.Forms.Button m_bOK;
        private System.Windows.Forms.Button m_bCancel;

        public SendMessageDialog()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because it writes to the controls that
            // method creates.
            LoadResources();

            // The resource format string gets the user name as argument 0 and the local time as
            // argument 1. The user can still edit the title.
            m_tbMessageTitle.Text = String.Format(Properties.Resources.SendMessageDialog_MessageTitle, Environment.UserName, DateTime.Now.ToLocalTime());
        }

        /// <summary>
        /// Set strings
        /// </summary>
        private void LoadResources()
        {
            Text = Properties.Resources.SendMessageDialog_Title_Text;
            labelMessageTitle.Text = Properties.Resources.SendMessageDialog_LabelMessageTitle_Text;
            labelMessage.Text = Properties.Resources.SendMessageDialog_LabelMessage_Text;

            // Button captions come from a shared standard-strings table rather than this library's
            // resources.
            m_bOK.Text = prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.ButtonOK);
            m_bCancel.Text = prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.ButtonCancel);
        }

        /// <summary>
        /// This returns the text box contents live, so read it before the dialog is disposed.
        /// </summary>
        public String MessageTitle
        {
            get
            {
                return m_tbMessageTitle.Text;
            }
        }

        public String Message
        {
            get
            {
                return m_tbMessage.Text;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal also disposes the child controls added in InitializeComponent.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessageTitle = new System.Windows.Forms.Label();
            this.m_tbMessageTitle = new System.Windows.Forms.TextBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.m_tbMessage = new System.Windows.Forms.TextBox();
            this.m_bOK = new System.Windows.Forms.Button();
            this.m_bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessageTitle
            // 
            this.labelMessageTitle.AutoSize = true;
            this.labelMessageTitle.Location = new System.Drawing.Point(7, 11);
            this.labelMessageTitle.Name = "labelMessageTitle";
            this.labelMessageTitle.Size = new System.Drawing.Size(72, 13);
            this.labelMessageTitle.TabIndex = 0;
            this.labelMessageTitle.Text = "&Message title:";
            // 
            // m_tbMessageTitle
            // 
            this.m_tbMessageTitle.Location = new System.Drawing.Point(10, 28);
            this.m_tbMessageTitle.Name = "m_tbMessageTitle";
            this.m_tbMessageTitle.Size = new System.Drawing.Size(367, 20);
            this.m_tbMessageTitle.TabIndex = 1;
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(7, 64);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(53, 13);
            this.labelMessage.TabIndex = 2;
            this.labelMessage.Text = "Me&ssage:";
            // 
            // m_tbMessage
            // 
            this.m_tbMessage.Location = new System.Drawing.Point(10, 81);
            this.m_tbMessage.Multiline = true;
            this.m_tbMessage.Name = "m_tbMessage";
            this.m_tbMessage.Size = new System.Drawing.Size(367, 60);
            this.m_tbMessage.TabIndex = 3;
            // 
            // m_bOK
            // 
            this.m_bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_bOK.Location = new System.Drawing.Point(221, 150);
            this.m_bOK.Name = "m_bOK";
            this.m_bOK.Size = new System.Drawing.Size(75, 23);
            this.m_bOK.TabIndex = 4;
            this.m_bOK.Text = "OK";
            this.m_bOK.UseVisualStyleBackColor = true;
            // 
            // m_bCancel
            // 
            this.m_bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_bCancel.Location = new System.Drawing.Point(302, 150);
            this.m_bCancel.Name = "m_bCancel";
            this.m_bCancel.Size = new System.Drawing.Size(75, 23);
            this.m_bCancel.TabIndex = 5;
            this.m_bCancel.Text = "Cancel";
            this.m_bCancel.UseVisualStyleBackColor = true;
            // 
            // SendMessageDialog
            // 
            this.AcceptButton = this.m_bOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_bCancel;
            this.ClientSize = new System.Drawing.Size(387, 182);
            this.Controls.Add(this.m_bCancel);
            this.Controls.Add(this.m_bOK);
            this.Controls.Add(this.m_tbMessage);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.m_tbMessageTitle);
            this.Controls.Add(this.labelMessageTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendMessageDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Send Message";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
