/*
 * Collects a new password in two masked text boxes and gates the OK button on them. The
 * constructor, each text change in either box and the AllowEmptyPwd setter all call
 * VerifyPasswords, so the button state is recomputed whenever an input to the check changes. After
 * OK the caller reads NewPassword; SetPwd prefills the first box and moves focus to the
 * confirmation box.
 */
using System;
using System.Windows.Forms;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;

namespace prileno.vCCCommonLib.Dialogs
{
	/// <summary>
	/// Asks for a new password twice; OK is enabled only when both entries match (and are not
	/// empty unless AllowEmptyPwd is set).
	/// </summary>
	public class DialogChangePwd : System.Windows.Forms.Form
	{
		private Label labelNewPassword;
		private TextBox textBoxNewPassword;
		private Label labelConfirmPassword;
		private TextBox textBoxConfirmPassword;
		private Button buttonOk;
		private Button buttonCancel;
		private bool m_AllowEmptyPwd = true;

		public DialogChangePwd()
		{
			InitializeComponent();
			this.Text = GetResources.Res("DialogChangePwd.Title.Text");
			this.labelNewPassword.Text = GetResources.Res("DialogChangePwd.NewPassword.Text");
			this.labelConfirmPassword.Text = GetResources.Res("DialogChangePwd.ConfirmPassword.Text");
			this.buttonOk.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
			this.buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
			// Runs the check once at start: both boxes are empty and equal, so OK starts enabled
			// while empty passwords are allowed, which is the default.
			VerifyPasswords();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelNewPassword = new System.Windows.Forms.Label();
			this.textBoxNewPassword = new System.Windows.Forms.TextBox();
			this.labelConfirmPassword = new System.Windows.Forms.Label();
			this.textBoxConfirmPassword = new System.Windows.Forms.TextBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelNewPassword
			// 
			this.labelNewPassword.AutoSize = true;
			this.labelNewPassword.Location = new System.Drawing.Point(12, 15);
			this.labelNewPassword.Name = "labelNewPassword";
			this.labelNewPassword.Size = new System.Drawing.Size(80, 13);
			this.labelNewPassword.TabIndex = 0;
			this.labelNewPassword.Text = "New password:";
			// 
			// textBoxNewPassword
			// 
			this.textBoxNewPassword.Location = new System.Drawing.Point(130, 12);
			this.textBoxNewPassword.Name = "textBoxNewPassword";
			this.textBoxNewPassword.Size = new System.Drawing.Size(180, 20);
			this.textBoxNewPassword.TabIndex = 1;
			this.textBoxNewPassword.UseSystemPasswordChar = true;
			this.textBoxNewPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
			// 
			// labelConfirmPassword
			// 
			this.labelConfirmPassword.AutoSize = true;
			this.labelConfirmPassword.Location = new System.Drawing.Point(12, 41);
			this.labelConfirmPassword.Name = "labelConfirmPassword";
			this.labelConfirmPassword.Size = new System.Drawing.Size(93, 13);
			this.labelConfirmPassword.TabIndex = 2;
			this.labelConfirmPassword.Text = "Confirm password:";
			// 
			// textBoxConfirmPassword
			// 
			this.textBoxConfirmPassword.Location = new System.Drawing.Point(130, 38);
			this.textBoxConfirmPassword.Name = "textBoxConfirmPassword";
			this.textBoxConfirmPassword.Size = new System.Drawing.Size(180, 20);
			this.textBoxConfirmPassword.TabIndex = 3;
			this.textBoxConfirmPassword.UseSystemPasswordChar = true;
			this.textBoxConfirmPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(154, 72);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 4;
			this.buttonOk.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(235, 72);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			// 
			// DialogChangePwd
			// 
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(324, 107);
			this.Controls.Add(this.labelNewPassword);
			this.Controls.Add(this.textBoxNewPassword);
			this.Controls.Add(this.labelConfirmPassword);
			this.Controls.Add(this.textBoxConfirmPassword);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogChangePwd";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change password";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Whether an empty password may be confirmed.
		/// </summary>
		public bool AllowEmptyPwd
		{
			get { return m_AllowEmptyPwd; }
			set
			{
				m_AllowEmptyPwd = value;
				// Re-checks at once, so that turning empty passwords off while both boxes are
				// empty disables OK without waiting for a keystroke.
				VerifyPasswords();
			}
		}

		/// <summary>
		/// The confirmed password.
		/// </summary>
		public string NewPassword
		{
			get { return textBoxNewPassword.Text; }
		}

		/// <summary>
		/// Fills in a password already typed, so that it only has to be confirmed.
		/// </summary>
		public void SetPwd(string password)
		{
			// Setting Text raises TextChanged, so OK is re-checked here; with "abc" filled in and
			// the confirm box still empty, OK stays disabled until "abc" is typed again.
			textBoxNewPassword.Text = password;
			textBoxConfirmPassword.Select();
		}

		private void VerifyPasswords()
		{
			buttonOk.Enabled = textBoxNewPassword.Text == textBoxConfirmPassword.Text
				&& (m_AllowEmptyPwd || textBoxNewPassword.Text.Length > 0);
		}

		private void textBoxPassword_TextChanged(object sender, EventArgs e)
		{
			VerifyPasswords();
		}
	}
}
