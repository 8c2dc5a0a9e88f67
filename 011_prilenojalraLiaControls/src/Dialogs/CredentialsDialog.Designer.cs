namespace prileno.jalraLiaControls.Dialogs
{
    partial class CredentialsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private prileno.jalraLiaCommonLib.Controls.CredentialsPropertiesControl m_credentialsPropertiesControl;
        private System.Windows.Forms.Button m_bCancel;
        private System.Windows.Forms.Button m_bOK;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.CheckBox checkBoxSaveWithoutConfirm;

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
            prileno.jalraLiaCommonLib.Params.CredentialsParams credentialsParams1 = new prileno.jalraLiaCommonLib.Params.CredentialsParams();
            this.m_bCancel = new System.Windows.Forms.Button();
            this.m_bOK = new System.Windows.Forms.Button();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.checkBoxSaveWithoutConfirm = new System.Windows.Forms.CheckBox();
            this.m_credentialsPropertiesControl = new prileno.jalraLiaCommonLib.Controls.CredentialsPropertiesControl();
            this.SuspendLayout();
            // 
            // m_bCancel
            // 
            this.m_bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_bCancel.Location = new System.Drawing.Point(448, 413);
            this.m_bCancel.Name = "m_bCancel";
            this.m_bCancel.Size = new System.Drawing.Size(75, 23);
            this.m_bCancel.TabIndex = 2;
            this.m_bCancel.Text = "Cancel";
            // 
            // m_bOK
            // 
            this.m_bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_bOK.Location = new System.Drawing.Point(367, 413);
            this.m_bOK.Name = "m_bOK";
            this.m_bOK.Size = new System.Drawing.Size(75, 23);
            this.m_bOK.TabIndex = 1;
            this.m_bOK.Text = "OK";
            this.m_bOK.Click += new System.EventHandler(this.m_bOK_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNext.Location = new System.Drawing.Point(64, 413);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(50, 23);
            this.buttonNext.TabIndex = 4;
            this.buttonNext.Text = ">>";
            this.buttonNext.UseVisualStyleBackColor = true;
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPrevious.Location = new System.Drawing.Point(8, 413);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(50, 23);
            this.buttonPrevious.TabIndex = 3;
            this.buttonPrevious.Text = "<<";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveWithoutConfirm
            // 
            this.checkBoxSaveWithoutConfirm.AutoSize = true;
            this.checkBoxSaveWithoutConfirm.Location = new System.Drawing.Point(120, 302);
            this.checkBoxSaveWithoutConfirm.Name = "checkBoxSaveWithoutConfirm";
            this.checkBoxSaveWithoutConfirm.Size = new System.Drawing.Size(148, 17);
            this.checkBoxSaveWithoutConfirm.TabIndex = 5;
            this.checkBoxSaveWithoutConfirm.Text = "Save without confirmation";
            this.checkBoxSaveWithoutConfirm.UseVisualStyleBackColor = true;
            this.checkBoxSaveWithoutConfirm.Visible = false;
            // 
            // m_credentialsPropertiesControl
            // 
            this.m_credentialsPropertiesControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_credentialsPropertiesControl.AutoFillUserName = false;
            this.m_credentialsPropertiesControl.CredentialsCanOK = null;
            this.m_credentialsPropertiesControl.CredentialsParams = credentialsParams1;
            this.m_credentialsPropertiesControl.Location = new System.Drawing.Point(8, 8);
            this.m_credentialsPropertiesControl.Name = "m_credentialsPropertiesControl";
            this.m_credentialsPropertiesControl.Size = new System.Drawing.Size(515, 400);
            this.m_credentialsPropertiesControl.TabIndex = 0;
            // 
            // CredentialsDialog
            // 
            this.AcceptButton = this.m_bOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_bCancel;
            this.ClientSize = new System.Drawing.Size(531, 444);
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.checkBoxSaveWithoutConfirm);
            this.Controls.Add(this.m_bCancel);
            this.Controls.Add(this.m_bOK);
            this.Controls.Add(this.m_credentialsPropertiesControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CredentialsDialog";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.ShowInTaskbar = false;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CredentialsDialog";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
