/*
 * Collects the account for a login method and leaves the result in its controls for the caller.
 * The constructor takes its texts from resources and then sets the dialog up for one of two modes.
 * DomainIntegrated fills the domain list and starts with the current Windows logon checked. Any
 * other auth type hides the logon check box and the domain list. SetState runs once at the end of
 * the constructor and again on each check box or text change, and it decides which fields and the
 * OK button are enabled.
 */
using System;
using System.Windows.Forms;

using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.User;

namespace prileno.vCCDesktop.Dialogs
{
	/// <summary>
	/// Asks for the account of a new login method (File > Login method). DomainIntegrated offers
	/// the current Windows logon (checkBoxIntegrated) or a Windows account with password and
	/// domain; StandaloneUsernamePassword asks for a console user name and password. The caller
	/// reads the controls and Username/Password after OK.
	/// </summary>
	internal class DialogChangeLoginUser : System.Windows.Forms.Form
	{
		#region Declarations
		private Label labelUsername;
		private Label labelPassword;
		private Label labelDomain;
		internal CheckBox checkBoxIntegrated;
		internal TextBox textBoxUser;
		internal TextBox textBoxPassword;
		internal ComboBox comboBoxDomain;
		private Button buttonOk;
		private Button buttonCancel;
		/// <summary>
		/// Fixed at construction. It decides which controls are shown and what OK requires.
		/// </summary>
		private vCCAuthType m_AuthType;
		#endregion

		#region Constructor
		public DialogChangeLoginUser(vCCAuthType authType)
		{
			m_AuthType = authType;
			InitializeComponent();

			labelUsername.Text = GetResources.Res("DialogLogin.labelUsername.Text");
			labelPassword.Text = GetResources.Res("DialogLogin.labelPassword.Text");
			labelDomain.Text = GetResources.Res("DialogLogin.labelDomain.Text");
			checkBoxIntegrated.Text = GetResources.Res("DialogLogin.checkBoxIntegrated.Text");
			buttonOk.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
			buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);

			if (m_AuthType == vCCAuthType.DomainIntegrated)
			{
				// Strips the menu mnemonic marker, so a menu text such as "&Windows account"
				// becomes a plain title.
				Text = GetResources.Res("Menu.LoginMethod.WindowsAccount.Text").Replace("&", string.Empty);
				DialogLogin.FillDomainComboBox(comboBoxDomain);
				// Setting Checked raises CheckedChanged, which already runs SetState. The call
				// below is still needed for the other branch, where no event fires.
				checkBoxIntegrated.Checked = true;
			}
			else
			{
				// A console account has neither a Windows logon nor a domain.
				Text = GetResources.Res("Menu.LoginMethod.UsernamePassword.Text").Replace("&", string.Empty);
				checkBoxIntegrated.Visible = false;
				labelDomain.Visible = false;
				comboBoxDomain.Visible = false;
			}
			SetState();
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.checkBoxIntegrated = new System.Windows.Forms.CheckBox();
			this.labelUsername = new System.Windows.Forms.Label();
			this.textBoxUser = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.labelDomain = new System.Windows.Forms.Label();
			this.comboBoxDomain = new System.Windows.Forms.ComboBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkBoxIntegrated
			// 
			this.checkBoxIntegrated.Location = new System.Drawing.Point(100, 10);
			this.checkBoxIntegrated.Name = "checkBoxIntegrated";
			this.checkBoxIntegrated.Size = new System.Drawing.Size(200, 19);
			this.checkBoxIntegrated.TabIndex = 0;
			this.checkBoxIntegrated.Text = "Integrated";
			this.checkBoxIntegrated.CheckedChanged += new System.EventHandler(this.Input_Changed);
			// 
			// labelUsername
			// 
			this.labelUsername.Location = new System.Drawing.Point(12, 38);
			this.labelUsername.Name = "labelUsername";
			this.labelUsername.Size = new System.Drawing.Size(85, 13);
			this.labelUsername.TabIndex = 1;
			this.labelUsername.Text = "User name:";
			// 
			// textBoxUser
			// 
			this.textBoxUser.Location = new System.Drawing.Point(100, 35);
			this.textBoxUser.Name = "textBoxUser";
			this.textBoxUser.Size = new System.Drawing.Size(200, 20);
			this.textBoxUser.TabIndex = 2;
			this.textBoxUser.TextChanged += new System.EventHandler(this.Input_Changed);
			// 
			// labelPassword
			// 
			this.labelPassword.Location = new System.Drawing.Point(12, 64);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(85, 13);
			this.labelPassword.TabIndex = 3;
			this.labelPassword.Text = "Password:";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(100, 61);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.Size = new System.Drawing.Size(200, 20);
			this.textBoxPassword.TabIndex = 4;
			this.textBoxPassword.UseSystemPasswordChar = true;
			this.textBoxPassword.TextChanged += new System.EventHandler(this.Input_Changed);
			// 
			// labelDomain
			// 
			this.labelDomain.Location = new System.Drawing.Point(12, 90);
			this.labelDomain.Name = "labelDomain";
			this.labelDomain.Size = new System.Drawing.Size(85, 13);
			this.labelDomain.TabIndex = 5;
			this.labelDomain.Text = "Domain:";
			// 
			// comboBoxDomain
			// 
			this.comboBoxDomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDomain.Location = new System.Drawing.Point(100, 87);
			this.comboBoxDomain.Name = "comboBoxDomain";
			this.comboBoxDomain.Size = new System.Drawing.Size(200, 21);
			this.comboBoxDomain.Sorted = true;
			this.comboBoxDomain.TabIndex = 6;
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(144, 120);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 7;
			this.buttonOk.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(225, 120);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Cancel";
			// 
			// DialogChangeLoginUser
			// 
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(314, 155);
			this.Controls.Add(this.checkBoxIntegrated);
			this.Controls.Add(this.labelUsername);
			this.Controls.Add(this.textBoxUser);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.labelDomain);
			this.Controls.Add(this.comboBoxDomain);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogChangeLoginUser";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Properties
		/// <summary>
		/// The user name typed in.
		/// </summary>
		public string Username
		{
			// Holds whatever was typed even while the box is disabled in integrated mode, so the
			// caller has to look at checkBoxIntegrated first.
			get { return textBoxUser.Text; }
		}

		/// <summary>
		/// The password typed in.
		/// </summary>
		public string Password
		{
			get { return textBoxPassword.Text; }
		}
		#endregion

		#region private methods
		/// <summary>
		/// The current Windows logon needs no input. Otherwise a user name is required, and a
		/// console account also needs its password. As in the login dialog, a name with "@" or
		/// "\" carries its own domain and disables the domain list.
		/// </summary>
		private void SetState()
		{
			// In any other mode the check box is hidden and left unchecked, so integrated stays
			// false.
			bool integrated = m_AuthType == vCCAuthType.DomainIntegrated && checkBoxIntegrated.Checked;
			textBoxUser.Enabled = !integrated;
			textBoxPassword.Enabled = !integrated;
			comboBoxDomain.Enabled = !integrated && textBoxUser.Text.IndexOf("@") < 0 && textBoxUser.Text.IndexOf("\\") < 0;

			if (integrated)
				buttonOk.Enabled = true;
			else if (m_AuthType == vCCAuthType.StandaloneUsernamePassword)
				buttonOk.Enabled = textBoxUser.Text.Length > 0 && textBoxPassword.Text.Length > 0;
			else
				buttonOk.Enabled = textBoxUser.Text.Length > 0;
		}

		private void Input_Changed(object sender, EventArgs e)
		{
			SetState();
		}
		#endregion
	}
}
