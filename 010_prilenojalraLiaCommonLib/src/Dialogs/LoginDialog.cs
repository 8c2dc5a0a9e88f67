using System;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Params;
using prileno.vSIT2;

namespace prileno.jalraLiaCommonLib.Dialogs
{
	/// <summary>
	/// Asks for the logon data of a connection or an external application. The given user name,
	/// password and domain are shown; only the fields named in ActiveFields can be edited.
	/// </summary>
	public class LoginDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// The fields of the dialog that the user may edit.
		/// </summary>
		[Flags]
		public enum ActiveFields
		{
			UserName	= 1,
			Password	= 2,
			Domain		= 4
		}

		#region Private Members

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelUserName;
		private System.Windows.Forms.TextBox m_tbUserName;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox m_tbPassword;
		private System.Windows.Forms.Label labelDomain;
		private System.Windows.Forms.TextBox m_tbDomain;
		private System.Windows.Forms.Button m_bOK;
		private System.Windows.Forms.Button m_bCancel;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates the dialog with the given values; the first active field gets the focus.
		/// </summary>
		public LoginDialog(string userName, string password, string domain, ActiveFields activeFields)
		{
			InitializeComponent();
			LoadResources();

			m_tbUserName.Text = userName;
			m_tbPassword.Text = password;
			m_tbDomain.Text = domain;

			m_tbUserName.ReadOnly = (activeFields & ActiveFields.UserName) == 0;
			m_tbPassword.ReadOnly = (activeFields & ActiveFields.Password) == 0;
			m_tbDomain.ReadOnly = (activeFields & ActiveFields.Domain) == 0;

			if (!m_tbUserName.ReadOnly)
				ActiveControl = m_tbUserName;
			else if (!m_tbPassword.ReadOnly)
				ActiveControl = m_tbPassword;
			else
				ActiveControl = m_tbDomain;
		}

		#endregion

		#region Resources

		private void LoadResources()
		{
			this.Text = Properties.Resources.LoginDialog_Title;
			labelUserName.Text = Properties.Resources.LoginDialog_Username;
			labelPassword.Text = Properties.Resources.LoginDialog_Password;
			labelDomain.Text = Properties.Resources.LoginDialog_Domain;
			m_bOK.Text = Properties.Resources.LoginDialog_Ok;
			m_bCancel.Text = Properties.Resources.LoginDialog_Cancel;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The user name as shown in the dialog when it was closed.
		/// </summary>
		public string UserName
		{
			get { return m_tbUserName.Text; }
		}

		/// <summary>
		/// The password as shown in the dialog when it was closed.
		/// </summary>
		public string Password
		{
			get { return m_tbPassword.Text; }
		}

		#endregion

		/// <summary>
		/// The clear text password of these credentials for a connection: the stored one, or, when
		/// the credentials prompt for it, the one the user enters now. False when the user cancels
		/// the prompt. Without credentials the password is empty.
		/// </summary>
		internal static bool GetPassword(CredentialsParams credParams, out string password)
		{
			password = String.Empty;
			if (credParams == null)
				return true;

			if (!credParams.PasswordPrompt)
			{
				if (credParams.Password != null)
					password = vSecureIT2.GetClearTextPassword(credParams.Password);
				return true;
			}

			LoginDialog dialog = new LoginDialog(credParams.UserName, String.Empty, credParams.Domain, ActiveFields.Password);
			if (dialog.ShowDialog() != DialogResult.OK)
				return false;

			password = dialog.Password;
			return true;
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelUserName = new System.Windows.Forms.Label();
			this.m_tbUserName = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.m_tbPassword = new System.Windows.Forms.TextBox();
			this.labelDomain = new System.Windows.Forms.Label();
			this.m_tbDomain = new System.Windows.Forms.TextBox();
			this.m_bOK = new System.Windows.Forms.Button();
			this.m_bCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.labelUserName);
			this.groupBox1.Controls.Add(this.m_tbUserName);
			this.groupBox1.Controls.Add(this.labelPassword);
			this.groupBox1.Controls.Add(this.m_tbPassword);
			this.groupBox1.Controls.Add(this.labelDomain);
			this.groupBox1.Controls.Add(this.m_tbDomain);
			this.groupBox1.Location = new System.Drawing.Point(7, 1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(419, 95);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// labelUserName
			// 
			this.labelUserName.Location = new System.Drawing.Point(7, 17);
			this.labelUserName.Name = "labelUserName";
			this.labelUserName.Size = new System.Drawing.Size(127, 16);
			this.labelUserName.TabIndex = 0;
			this.labelUserName.Text = "User name:";
			// 
			// m_tbUserName
			// 
			this.m_tbUserName.Location = new System.Drawing.Point(137, 13);
			this.m_tbUserName.Name = "m_tbUserName";
			this.m_tbUserName.Size = new System.Drawing.Size(272, 20);
			this.m_tbUserName.TabIndex = 1;
			// 
			// labelPassword
			// 
			this.labelPassword.Location = new System.Drawing.Point(7, 43);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(127, 16);
			this.labelPassword.TabIndex = 2;
			this.labelPassword.Text = "Password:";
			// 
			// m_tbPassword
			// 
			this.m_tbPassword.Location = new System.Drawing.Point(137, 39);
			this.m_tbPassword.Name = "m_tbPassword";
			this.m_tbPassword.PasswordChar = '*';
			this.m_tbPassword.Size = new System.Drawing.Size(272, 20);
			this.m_tbPassword.TabIndex = 3;
			// 
			// labelDomain
			// 
			this.labelDomain.Location = new System.Drawing.Point(7, 69);
			this.labelDomain.Name = "labelDomain";
			this.labelDomain.Size = new System.Drawing.Size(127, 16);
			this.labelDomain.TabIndex = 4;
			this.labelDomain.Text = "Domain:";
			// 
			// m_tbDomain
			// 
			this.m_tbDomain.Location = new System.Drawing.Point(137, 65);
			this.m_tbDomain.Name = "m_tbDomain";
			this.m_tbDomain.Size = new System.Drawing.Size(272, 20);
			this.m_tbDomain.TabIndex = 5;
			// 
			// m_bOK
			// 
			this.m_bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_bOK.Location = new System.Drawing.Point(270, 102);
			this.m_bOK.Name = "m_bOK";
			this.m_bOK.Size = new System.Drawing.Size(75, 23);
			this.m_bOK.TabIndex = 1;
			this.m_bOK.Text = "OK";
			// 
			// m_bCancel
			// 
			this.m_bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_bCancel.Location = new System.Drawing.Point(351, 102);
			this.m_bCancel.Name = "m_bCancel";
			this.m_bCancel.Size = new System.Drawing.Size(75, 23);
			this.m_bCancel.TabIndex = 2;
			this.m_bCancel.Text = "Cancel";
			// 
			// LoginDialog
			// 
			this.AcceptButton = this.m_bOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_bCancel;
			this.ClientSize = new System.Drawing.Size(430, 130);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.m_bOK);
			this.Controls.Add(this.m_bCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoginDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "LoginDialog";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
