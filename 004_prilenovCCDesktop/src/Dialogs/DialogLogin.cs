/*
 * Shows a modal login form and turns the user's input into an IPrincipal in NewPrincipal. The form
 * closes with DialogResult.OK on success, with Retry when the environment button is pressed, or
 * with Cancel. The constructor fills the captions, the position, the domains and the last used
 * login from profile data. It then lays out the form in one of three shapes: a license-problem
 * state with inputs disabled, file mode with only an environment row and an optional password, or
 * database mode with a security method combo. buttonOK_Click runs the chosen login path, checks
 * roles through VerifyUserAccess and, for password login, compares the input against a stored
 * encrypted value. The text and check change handlers keep the OK button and the domain combo
 * enabled only when the inputs allow a login, and SubmitInfo makes the first paint press OK
 * automatically.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using prileno.CommonLib.Helper;
using prileno.vCCAPI;
using prileno.vCCAPI.Modules;

using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Dialogs;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.User;


namespace prileno.vCCDesktop.Dialogs
{
	/// <summary>
	/// Summary description for Dialog_Login.
	/// </summary>
	public class DialogLogin : System.Windows.Forms.Form
	{
		#region Declarations

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.TextBox textBoxUser;
		private System.Windows.Forms.Button buttonLogin;
		private System.Windows.Forms.ComboBox comboBoxDomain;
		private System.Windows.Forms.CheckBox checkBoxIntegrated;
		private System.Windows.Forms.Label labelLoginMessage;
		private System.Windows.Forms.Label labelWelcome;
		private System.Windows.Forms.Label labelDomain;
		private System.Windows.Forms.Label labelUsername;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.Button buttonImportLicense;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.Label labelImportLicense;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label labelEnvironment;
		private System.Windows.Forms.Button buttonSelectEnvironment;
		TextBox textBoxEnvironment;
		private ComboBox comboBoxLogonMethod;
		private CheckBox checkBoxChangePassword;

		/// <summary>
		/// DNS domain name and user name read from profile data by getLastLoginSettings;
		/// SetIntegratedState copies them back into the combo and the user box when integrated
		/// security is switched off.
		/// </summary>
		private string m_lastLoginDomain;
		private string m_lastLoginName;
		/// <summary>
		/// Static, so the SID of the last built principal outlives this dialog instance; every
		/// login path sets it from vCCPrincipal.UserSid, and VerifyUserAccess puts it into the
		/// exported account info.
		/// </summary>
		private static string m_LastSid = string.Empty;
		/// <summary>
		/// Tracks which of the two text boxes had focus last, so a failed login returns the cursor
		/// to that box.
		/// </summary>
		private bool m_LastFocusOnUsername = true;

		/// <summary>
		/// Result of the dialog, read by the caller after it closes; a failed domain login sets it
		/// to null.
		/// </summary>
		public System.Security.Principal.IPrincipal NewPrincipal;
		private Label labelLoginMethod;
		/// <summary>
		/// Set only in file mode by the constructor; buttonOK_Click picks the vSecureIT2
		/// initialisation call from it.
		/// </summary>
		private EnvironmentProtection m_EnvironmentProtection;
		/// <summary>
		/// One-shot flag consumed by the first Paint, which then calls buttonOK_Click.
		/// </summary>
		private bool m_SubmitInfo;
		#endregion

		#region Constructor/Destructor Member
		/// <summary>
		/// Designer components are released only on explicit disposal, while the base call runs in
		/// both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelLoginMethod = new System.Windows.Forms.Label();
			this.comboBoxLogonMethod = new System.Windows.Forms.ComboBox();
			this.buttonSelectEnvironment = new System.Windows.Forms.Button();
			this.textBoxEnvironment = new System.Windows.Forms.TextBox();
			this.labelEnvironment = new System.Windows.Forms.Label();
			this.checkBoxIntegrated = new System.Windows.Forms.CheckBox();
			this.labelDomain = new System.Windows.Forms.Label();
			this.comboBoxDomain = new System.Windows.Forms.ComboBox();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.textBoxUser = new System.Windows.Forms.TextBox();
			this.labelUsername = new System.Windows.Forms.Label();
			this.labelPassword = new System.Windows.Forms.Label();
			this.buttonLogin = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelWelcome = new System.Windows.Forms.Label();
			this.labelLoginMessage = new System.Windows.Forms.Label();
			this.buttonImportLicense = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.labelImportLicense = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.checkBoxChangePassword = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBoxChangePassword);
			this.groupBox1.Controls.Add(this.labelLoginMethod);
			this.groupBox1.Controls.Add(this.comboBoxLogonMethod);
			this.groupBox1.Controls.Add(this.buttonSelectEnvironment);
			this.groupBox1.Controls.Add(this.textBoxEnvironment);
			this.groupBox1.Controls.Add(this.labelEnvironment);
			this.groupBox1.Controls.Add(this.checkBoxIntegrated);
			this.groupBox1.Controls.Add(this.labelDomain);
			this.groupBox1.Controls.Add(this.comboBoxDomain);
			this.groupBox1.Controls.Add(this.textBoxPassword);
			this.groupBox1.Controls.Add(this.textBoxUser);
			this.groupBox1.Controls.Add(this.labelUsername);
			this.groupBox1.Controls.Add(this.labelPassword);
			this.groupBox1.Location = new System.Drawing.Point(8, 80);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(297, 178);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			// 
			// labelLoginMethod
			// 
			this.labelLoginMethod.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelLoginMethod.Location = new System.Drawing.Point(8, 42);
			this.labelLoginMethod.Name = "labelLoginMethod";
			this.labelLoginMethod.Size = new System.Drawing.Size(80, 23);
			this.labelLoginMethod.TabIndex = 3;
			this.labelLoginMethod.Text = "Security:";
			this.labelLoginMethod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxLogonMethod
			// 
			this.comboBoxLogonMethod.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboBoxLogonMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLogonMethod.ItemHeight = 13;
			this.comboBoxLogonMethod.Location = new System.Drawing.Point(88, 44);
			this.comboBoxLogonMethod.Name = "comboBoxLogonMethod";
			this.comboBoxLogonMethod.Size = new System.Drawing.Size(203, 21);
			this.comboBoxLogonMethod.TabIndex = 4;
			this.comboBoxLogonMethod.SelectedIndexChanged += new System.EventHandler(this.comboBoxLogonMethod_SelectedIndexChanged);
			// 
			// buttonSelectEnvironment
			// 
			this.buttonSelectEnvironment.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSelectEnvironment.Location = new System.Drawing.Point(262, 13);
			this.buttonSelectEnvironment.Name = "buttonSelectEnvironment";
			this.buttonSelectEnvironment.Size = new System.Drawing.Size(29, 23);
			this.buttonSelectEnvironment.TabIndex = 2;
			this.buttonSelectEnvironment.Text = "...";
			this.buttonSelectEnvironment.Click += new System.EventHandler(this.buttonSelectEnvironment_Click);
			// 
			// textBoxEnvironment
			// 
			this.textBoxEnvironment.Location = new System.Drawing.Point(88, 15);
			this.textBoxEnvironment.MaxLength = 255;
			this.textBoxEnvironment.Name = "textBoxEnvironment";
			this.textBoxEnvironment.ReadOnly = true;
			this.textBoxEnvironment.Size = new System.Drawing.Size(168, 20);
			this.textBoxEnvironment.TabIndex = 1;
			this.textBoxEnvironment.TabStop = false;
			// 
			// labelEnvironment
			// 
			this.labelEnvironment.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelEnvironment.Location = new System.Drawing.Point(8, 13);
			this.labelEnvironment.Name = "labelEnvironment";
			this.labelEnvironment.Size = new System.Drawing.Size(80, 23);
			this.labelEnvironment.TabIndex = 0;
			this.labelEnvironment.Text = "Environment:";
			this.labelEnvironment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxIntegrated
			// 
			this.checkBoxIntegrated.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxIntegrated.Location = new System.Drawing.Point(88, 75);
			this.checkBoxIntegrated.Name = "checkBoxIntegrated";
			this.checkBoxIntegrated.Size = new System.Drawing.Size(104, 19);
			this.checkBoxIntegrated.TabIndex = 5;
			this.checkBoxIntegrated.Text = "Integrated";
			this.checkBoxIntegrated.CheckedChanged += new System.EventHandler(this.checkBoxIntegrated_CheckedChanged);
			// 
			// labelDomain
			// 
			this.labelDomain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDomain.Location = new System.Drawing.Point(8, 147);
			this.labelDomain.Name = "labelDomain";
			this.labelDomain.Size = new System.Drawing.Size(80, 23);
			this.labelDomain.TabIndex = 10;
			this.labelDomain.Text = "Domain:";
			this.labelDomain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxDomain
			// 
			this.comboBoxDomain.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboBoxDomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDomain.ItemHeight = 13;
			this.comboBoxDomain.Location = new System.Drawing.Point(88, 149);
			this.comboBoxDomain.Name = "comboBoxDomain";
			this.comboBoxDomain.Size = new System.Drawing.Size(203, 21);
			this.comboBoxDomain.Sorted = true;
			this.comboBoxDomain.TabIndex = 11;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.textBoxPassword.Location = new System.Drawing.Point(88, 123);
			this.textBoxPassword.MaxLength = 255;
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(203, 20);
			this.textBoxPassword.TabIndex = 9;
			this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
			// 
			// textBoxUser
			// 
			this.textBoxUser.Location = new System.Drawing.Point(88, 97);
			this.textBoxUser.MaxLength = 255;
			this.textBoxUser.Name = "textBoxUser";
			this.textBoxUser.Size = new System.Drawing.Size(203, 20);
			this.textBoxUser.TabIndex = 7;
			this.textBoxUser.TextChanged += new System.EventHandler(this.textBoxUser_TextChanged);
			// 
			// labelUsername
			// 
			this.labelUsername.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelUsername.Location = new System.Drawing.Point(8, 95);
			this.labelUsername.Name = "labelUsername";
			this.labelUsername.Size = new System.Drawing.Size(80, 23);
			this.labelUsername.TabIndex = 6;
			this.labelUsername.Text = "Username:";
			this.labelUsername.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPassword
			// 
			this.labelPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPassword.Location = new System.Drawing.Point(8, 121);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(80, 23);
			this.labelPassword.TabIndex = 8;
			this.labelPassword.Text = "Password:";
			this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonLogin
			// 
			this.buttonLogin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonLogin.Location = new System.Drawing.Point(311, 93);
			this.buttonLogin.Name = "buttonLogin";
			this.buttonLogin.Size = new System.Drawing.Size(80, 23);
			this.buttonLogin.TabIndex = 0;
			this.buttonLogin.Text = "OK";
			this.buttonLogin.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(311, 122);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			// 
			// labelWelcome
			// 
			this.labelWelcome.AutoSize = true;
			this.labelWelcome.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelWelcome.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelWelcome.Location = new System.Drawing.Point(8, 64);
			this.labelWelcome.Name = "labelWelcome";
			this.labelWelcome.Size = new System.Drawing.Size(238, 13);
			this.labelWelcome.TabIndex = 1;
			this.labelWelcome.Text = "Welcome to the prileno Control Center";
			this.labelWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelLoginMessage
			// 
			this.labelLoginMessage.ForeColor = System.Drawing.Color.Red;
			this.labelLoginMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelLoginMessage.Location = new System.Drawing.Point(8, 261);
			this.labelLoginMessage.Name = "labelLoginMessage";
			this.labelLoginMessage.Size = new System.Drawing.Size(361, 20);
			this.labelLoginMessage.TabIndex = 3;
			this.labelLoginMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonImportLicense
			// 
			this.buttonImportLicense.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonImportLicense.Location = new System.Drawing.Point(311, 202);
			this.buttonImportLicense.Name = "buttonImportLicense";
			this.buttonImportLicense.Size = new System.Drawing.Size(80, 23);
			this.buttonImportLicense.TabIndex = 5;
			this.buttonImportLicense.Text = "Import...";
			this.buttonImportLicense.Visible = false;
			this.buttonImportLicense.Click += new System.EventHandler(this.buttonImportLicense_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "xml";
			this.openFileDialog.Filter = "License files (*.xml)|*.xml|All files (*.*)|*.*";
			this.openFileDialog.RestoreDirectory = true;
			// 
			// labelImportLicense
			// 
			this.labelImportLicense.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelImportLicense.Location = new System.Drawing.Point(311, 167);
			this.labelImportLicense.Name = "labelImportLicense";
			this.labelImportLicense.Size = new System.Drawing.Size(90, 32);
			this.labelImportLicense.TabIndex = 4;
			this.labelImportLicense.Text = "Import new license file:";
			this.labelImportLicense.Visible = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(399, 62);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// checkBoxChangePassword
			// 
			this.checkBoxChangePassword.AutoSize = true;
			this.checkBoxChangePassword.Location = new System.Drawing.Point(88, 151);
			this.checkBoxChangePassword.Name = "checkBoxChangePassword";
			this.checkBoxChangePassword.Size = new System.Drawing.Size(111, 17);
			this.checkBoxChangePassword.TabIndex = 12;
			this.checkBoxChangePassword.Text = "Change password";
			this.checkBoxChangePassword.UseVisualStyleBackColor = true;
			this.checkBoxChangePassword.Visible = false;
			// 
			// DialogLogin
			// 
			this.AcceptButton = this.buttonLogin;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(399, 283);
			this.Controls.Add(this.labelImportLicense);
			this.Controls.Add(this.buttonImportLicense);
			this.Controls.Add(this.labelLoginMessage);
			this.Controls.Add(this.labelWelcome);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonLogin);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(405, 321);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(405, 192);
			this.Name = "DialogLogin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Login";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Properties
		/// <summary>
		/// Static accessor for m_LastSid, shared by every dialog instance.
		/// </summary>
		public static string LastSid
		{
			get { return m_LastSid; }
			set { m_LastSid = value; }
		}
		/// <summary>
		/// Sets the text of the domain combo box.
		/// </summary>
		public string Domain
		{
			set
			{
				comboBoxDomain.SelectedText = value;
			}
		}

		/// <summary>
		/// Sets a username that should be used for username field.
		/// </summary>
		public string Username
		{
			set
			{
				textBoxUser.Text = value;
			}
		}

		/// <summary>
		/// Sets a password which should be used for password field.
		/// </summary>
		public string Password
		{
			set
			{
				textBoxPassword.Text = value;
			}
		}

		/// <summary>
		/// Sets the State of the Integrated Checkbox.
		/// </summary>
		public string Integrated
		{
			set
			{
				// Any casing of true checks the box; every other text clears it.
				checkBoxIntegrated.Checked = (value.ToLower().Equals("true"));
			}
		}

		public bool NoEnvironmentSwitch
		{
			// Any assignment, true or false, disables the environment button, so the dialog can no
			// longer return Retry.
			set { buttonSelectEnvironment.Enabled = false; }
		}

		public bool SubmitInfo
		{
			// Must be set before the form is first painted, because DialogLogin_Paint reads it
			// only once.
			set { m_SubmitInfo = value; }
		}
		#endregion

		#region Constructor Member
		// Constructor without configured identity information
		public DialogLogin(LoginState loginState)
		{
			// Designer setup must run first, since every following step touches the controls it
			// creates.
			InitializeComponent();

			// ReadResources fills the logon method combo with its two items before
			// getLastLoginSettings selects one of them; SetPositionOfDialog uses the designer
			// size.
			ReadResources();
			SetPositionOfDialog();

			buttonCancel.DialogResult = DialogResult.Cancel;

		  fillEnvironmentTextBox();
		  // In file mode no domains are loaded and no last login is restored, because those
		  // controls are hidden further down.
		  if (!GetXmlConfiguration.FileMode)
		  {
			// Fill Domain combo box with Domains
			FillDomainComboBox(comboBoxDomain);

			// Get and prefill the last login user name.
			getLastLoginSettings();
		  }

			// Sets the Select All event on true, so that the content of TextBoxes is selected when Control gets focus:
			textBoxUser.Enter += new EventHandler(textBoxUser_Enter);
			textBoxPassword.Enter += new EventHandler(textBoxPassword_Enter);

			// The title bar help button and F1 both open the same help topic.
			HelpButtonClicked += new CancelEventHandler(DialogLogin_HelpButtonClicked);
			HelpRequested += new HelpEventHandler(DialogLogin_HelpRequested);

			// Only the user box carries the Ctrl+Shift+S shortcut handled in DialogLogin_KeyDown.
			textBoxUser.KeyDown += new KeyEventHandler(DialogLogin_KeyDown);
			textBoxPassword.GotFocus += new EventHandler(textBoxPassword_GotFocus);
			textBoxUser.GotFocus += new EventHandler(textBoxUser_GotFocus);

			// A non-default LoginState blocks login by disabling every input and OK, and offers
			// only the license import.
			if (loginState != default(LoginState))
			{
				textBoxPassword.Enabled = false;
				textBoxUser.Enabled = false;
				checkBoxIntegrated.Enabled = false;
				comboBoxDomain.Enabled = false;
				buttonLogin.Enabled = false;

				buttonImportLicense.Visible = true;
				labelImportLicense.Visible = true;
				// Beta builds show the import button but keep it disabled.
				if (GetXmlConfiguration.BetaBuild)
				{
					buttonImportLicense.Enabled = false;
				}
				labelLoginMessage.Visible = true;
				// The taller form leaves room for the red message label below the group box.
				Size = new Size(405, 295);

				// A state without a case here still blocks login but leaves the message label
				// empty.
				switch (loginState)
				{
					case LoginState.EvalLicenseExpired:
						labelLoginMessage.Text = GetResources.Res("DialogLogin.EvalLicenseExpired.Text");
						break;

					case LoginState.LicenseExpired:
						labelLoginMessage.Text = GetResources.Res("DialogLogin.LicenseExpired.Text");
						break;

					case LoginState.HostNotAllowed:
						labelLoginMessage.Text = GetResources.Res("DialogLogin.HostNotAllowed.Text");
						break;

					case LoginState.ErrorVerifyTimeBomb:
						labelLoginMessage.Text = GetResources.Res("DialogLogin.ErrorVerifyTimeBomb.Text");
						break;

					case LoginState.ErrorModulesNotFound:
						labelLoginMessage.Text = GetResources.Res("DialogLogin.ErrorModulesNotFound.Text");
						break;
				}
			}
			else
			{
				Size = new Size(405, 271);
				labelLoginMessage.Visible = false;
			}

			if (GetXmlConfiguration.FileMode)
			{
				labelDomain.Visible = false;
				labelLoginMethod.Visible = false;
				comboBoxDomain.Visible = false;
				comboBoxLogonMethod.Visible = false;
				checkBoxIntegrated.Visible = false;
				labelUsername.Visible = false;
				textBoxUser.Visible = false;

				// The password row moves up into the slot of the hidden security row.
				labelPassword.Location = labelLoginMethod.Location;
				textBoxPassword.Location = comboBoxLogonMethod.Location;

				m_EnvironmentProtection = EnvironmentProtection.WINDOWS_SID;
				// A stored value of 0 means unset and keeps WINDOWS_SID. Any other number is
				// cast straight to EnvironmentProtection.
				int ep = GetPreferences.GetValueAsInt32(PreferencesTypes.EnvironmentProtection);
				if (ep != 0)
				{
					m_EnvironmentProtection = (EnvironmentProtection)ep;
				}

				// Only USER_PASSWORD asks for a password. The other modes shrink the dialog
				// to the environment row.
				if (m_EnvironmentProtection != EnvironmentProtection.USER_PASSWORD)
				{
					// Group box height 75 and form height 192 keep only the environment row; 192
					// equals the MinimumSize height.
					labelPassword.Enabled = false;
					textBoxPassword.Enabled = false;
					groupBox1.Height = 75;
					Height = 192;
				}
				else
				{
					// OK stays disabled until textBoxPassword_TextChanged sees text, and the
					// change-password box takes the place of the hidden integrated box.
					buttonLogin.Enabled = false;
					textBoxPassword.Focus();
					textBoxPassword.Select();
					checkBoxChangePassword.Visible = true;
					checkBoxChangePassword.Location = checkBoxIntegrated.Location;
					groupBox1.Height = 101;
					Height = 218;
				}
				// A license state keeps the full height, so its message and the import button stay in view.
				if (loginState != default(LoginState))
					Height = MaximumSize.Height;
			}
			else
			{
				// Add Password field height
				Size = new Size(Size.Width, (Size.Height + 26));

				// Focus is preset only for local-password login with integrated off: the password
				// box when a user name was restored, the user box otherwise.
				if (comboBoxLogonMethod.SelectedIndex == 1 && !checkBoxIntegrated.Checked)
				{
					if (textBoxUser.Text.Length > 0)
					{
						textBoxPassword.Focus();
						textBoxPassword.Select();
					}
					else
					{
						textBoxUser.Focus();
						textBoxUser.Select();
					}
				}
			}
			// Paint is hooked last, so the automatic submit can only run after construction and
			// layout have finished.
			Paint += new PaintEventHandler(DialogLogin_Paint);
		}

		private void DialogLogin_Paint(object sender, PaintEventArgs e)
		{
			// Automatically log on user at the start of the app. The login state is checked before and
			// after the login. Settings must be made inside the constructor.
			if (m_SubmitInfo)
			{
				// The flag is cleared before the call so that repaints during the login, for
				// example behind message boxes, do not submit again.
				m_SubmitInfo = false;
				// Null sender and arguments are fine, because buttonOK_Click reads neither.
				buttonOK_Click(null, null);
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Sets the Display position of the DialogLogin depending on the last Position in the Cache
		/// </summary>
		private void SetPositionOfDialog()
		{
			int x = (ProfileData.GetValueAsInt32(ProfileKeys.DialogLoginLocationX));
			int y = (ProfileData.GetValueAsInt32(ProfileKeys.DialogLoginLocationY));

			#region Fix Position to visible area
			// The stored position only chooses the screen, by the centre of the stored rectangle;
			// the dialog is then centred from WorkingArea's top-left plus half of Bounds. Example:
			// a 1920x1080 screen at 0,0 and a 405x271 dialog give 960-202=758 and 540-135=405. If
			// the result does not fit inside Bounds, the dialog is moved to the top-left corner at
			// its minimum size.
			Screen scr = Screen.FromPoint(new Point(x + (Width / 2), y + (Height / 2)));
			if (scr == null)
			{
				StartPosition = FormStartPosition.CenterScreen;
				return;
			}

			// center Dialog on the screen
			DesktopBounds = new Rectangle
			(
				new Point(scr.WorkingArea.Left + (scr.Bounds.Width / 2) - (Size.Width / 2), scr.WorkingArea.Top + (scr.Bounds.Height / 2) - (Size.Height / 2)),
				new Size(Size.Width, Size.Height)
				);

			// reset to top left corner if Dialog is not in visible region
			if
			(
				(scr != null && scr.Bounds.Contains(DesktopBounds))
			)
				; // do nothing
			else
				// position search window in top left corner if Dialog is located somewhere else
				DesktopBounds = new Rectangle
				(
				new Point(scr.Bounds.Left, scr.Bounds.Top),
				new Size(this.MinimumSize.Width, this.MinimumSize.Height)
				);
			#endregion
		}
		#endregion

		#region Events and Handlers
		/// <summary>
		/// These two GotFocus handlers keep m_LastFocusOnUsername in step with the text box that
		/// last had focus.
		/// </summary>
		private void textBoxUser_GotFocus(object sender, EventArgs e)
		{
			m_LastFocusOnUsername = true;
		}

		private void textBoxPassword_GotFocus(object sender, EventArgs e)
		{
			m_LastFocusOnUsername = false;
		}

		private void DialogLogin_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+Shift+S copies the SID string of the current Windows account to the clipboard.
			if (e.Control && e.Shift && e.KeyCode == Keys.S)
				Clipboard.SetText(System.Security.Principal.WindowsIdentity.GetCurrent().User.Value);
		}

		/// <summary>
		/// Loads the resources, setup the menu/toolbar and set the Configuration Data for this Dialog Box.
		/// </summary>
		private void ReadResources()
		{
			// Set Captions
			Text = GetResources.Res("DialogLogin.Title.Text");
			// The welcome label shows the configured application name instead of the designer
			// text.
			labelWelcome.Text = GetXmlConfiguration.ApplicationName;
			checkBoxIntegrated.Text = GetResources.Res("DialogLogin.checkBoxIntegrated.Text");
			buttonLogin.Text = vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.ButtonOK);
			buttonCancel.Text = vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.ButtonCancel);
			labelUsername.Text = GetResources.Res("DialogLogin.labelUsername.Text");
			labelPassword.Text = GetResources.Res("DialogLogin.labelPassword.Text");
			labelDomain.Text = GetResources.Res("DialogLogin.labelDomain.Text");
			labelImportLicense.Text = GetResources.Res("DialogLogin.LabelImportLicense.Text");
			labelEnvironment.Text = GetResources.Res("DialogLogin.LabelEnvironment.Text");
			labelLoginMethod.Text = GetResources.Res("DialogLogin.labelLoginMethod.Text");

			// Index 0 is the domain login and index 1 the local password login; every
			// SelectedIndex check in this class depends on this order.
			comboBoxLogonMethod.Items.Clear();
			comboBoxLogonMethod.Items.Add(GetResources.Res("DialogLogin.LoginMethod.UserSID.Text"));
			comboBoxLogonMethod.Items.Add(GetResources.Res("DialogLogin.LoginMethod.Password.Text"));

			buttonImportLicense.Text = GetResources.Res("DialogLogin.ButtonImportLicense.Text");
			checkBoxChangePassword.Text = GetResources.Res("DialogLogin.CheckBoxChangePassword.Text");

			// Replaces the designer file filter with the localised one.
			openFileDialog.Filter = GetResources.ResX("DialogInfoAbout.ImportLicense.FileFilter");
			pictureBox1.Image = ModuleAccessor.GetImageFromModule(ModuleTypes.vCC, "prileno.vCCResources.Pics.img_logon.jpg");
		}

		/// <summary>
		/// The OK Button acts different depending on the logon method:
		/// 	Integrated: The current Windows identity is used.
		/// 	Password: The entered Username/Password is verified against the stored user information.
		/// 	Otherwise: The entered Username/Password will be validated against the given domain.
		/// If there is a problem while logging in an appropriate Error MessageBox is shown and the Exception is logged.
		/// If all Validations are done in an correct manner then the DialogLogin is closed with state DialogResult.OK
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Both the form cursor and the global current cursor are set, and both are reset
				// in finally, so the wait cursor shows for the whole login.
				Cursor = Cursors.WaitCursor;
				Cursor.Current = Cursors.WaitCursor;
				Invalidate();

				// Clearing and refreshing the label now makes the change visible before the
				// blocking work below.
				labelLoginMessage.Text = string.Empty;
				labelLoginMessage.Refresh();

				// File mode always takes this path, whatever the integrated box says, and forces
				// method 1 so that the check after the branches treats it as a password-style
				// login.
				if (GetXmlConfiguration.FileMode)
				{
					comboBoxLogonMethod.SelectedIndex = 1;

					vCCIdentity windowsIdentity = new vCCIdentity(true);

					if (m_EnvironmentProtection == EnvironmentProtection.WINDOWS_SID)
					{
						vSIT2.vSecureIT2.Initialize();
					}
					else if (m_EnvironmentProtection == EnvironmentProtection.USER_PASSWORD)
					{
						// The typed password keys vSecureIT2, and the stored FileModePassword is
						// then decrypted with that key. The result must equal the fixed check text
						// that ChangePasswordLocal writes, so a wrong password ends either in a
						// mismatch or in an exception.
						vSIT2.vSecureIT2.InitializeWithPwd(textBoxPassword.Text);
						string s = GetPreferences.GetValueAsString(PreferencesTypes.FileModePassword);
						try
						{
							if (vSIT2.vSecureIT2.GetClearTextPassword(Convert.FromBase64String(s)) != "MyPwdCheck")
							{
								MessageBox.Show(this, GetResources.ResError("DialogLogin.File.WrongPassword.Text"),
												vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.MessageBoxErrorTitle),
												MessageBoxButtons.OK, MessageBoxIcon.Error);
								// DialogResult None keeps the form open, and OK is re-enabled for
								// another try.
								DialogResult = DialogResult.None;
								buttonLogin.Enabled = true;
								return;
							}
						}
						catch (Exception)
						{
							// A failed Base64 decode or a failed decryption also counts as a wrong
							// password.
							MessageBox.Show(this, GetResources.ResError("DialogLogin.File.WrongPassword.Text"),
											vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.MessageBoxErrorTitle),
											MessageBoxButtons.OK, MessageBoxIcon.Error);
							DialogResult = DialogResult.None;
							buttonLogin.Enabled = true;
							return;
						}
					}
					else if (m_EnvironmentProtection == EnvironmentProtection.STANDARD_PASSWORD)
					{
						vSIT2.vSecureIT2.InitializeWithStandardPwd();
					}

					// No role check or password comparison happens here; both follow after the
					// branches.
					NewPrincipal = new vCCPrincipal(windowsIdentity);
					m_LastSid = ((vCCPrincipal)NewPrincipal).UserSid;
				}
				else if (checkBoxIntegrated.Checked || comboBoxLogonMethod.SelectedIndex == 1)
				{
					// Integrated or local-password login. A failure while building the principal
					// is only logged, and the last-logon data is still saved afterwards.
					try
					{
						vCCIdentity windowsIdentity = new vCCIdentity(true);
						if (comboBoxLogonMethod.SelectedIndex == 1)
						{
							// For password login the typed user name becomes the configuration
							// user, and vSecureIT2 is keyed from user and password for the
							// stored-value check further down.
							ConfigDb.CurrentUserName = textBoxUser.Text;
							windowsIdentity.SetUsernamePwd(textBoxUser.Text);
							vSIT2.vSecureIT2.InitializeWithUserPwd(textBoxUser.Text, textBoxPassword.Text);
						}
						else
						{
							vSIT2.vSecureIT2.Initialize();
						}

						NewPrincipal = new vCCPrincipal(windowsIdentity);
						m_LastSid = ((vCCPrincipal)NewPrincipal).UserSid;
					}
					catch (Exception ex)
					{
						vCCException.LogError(vCCExceptionType.ErrorCritical, ex, vCCExceptionSource.ClassDialogLogin, GetResources.ResError("DialogLogin.CreatePrincipal.Text"));
					}
					// Called with no domain, so only the integrated flag, the method and, when not
					// integrated, the user name are stored.
					SaveLastLogonData(null);
				}
				else
				{
					ImpersonateUser newUser = null;
					// The selected entry is a DsDomainTrust as added by FillDomainComboBox.
					prileno.Win32APICommonLib.DsDomainTrust domain = (prileno.Win32APICommonLib.DsDomainTrust)comboBoxDomain.SelectedItem;

					try
					{
						string domainName;
						string userName;
						if (textBoxUser.Text.IndexOf("@") < 0 && textBoxUser.Text.IndexOf("\\") < 0)
						{
							if (domain.DnsDomainName.EndsWith("(local)"))
							{
								domainName = Environment.MachineName;
								newUser = new ImpersonateUser(textBoxUser.Text, textBoxPassword.Text);
							}
							else
							{
								domainName = domain.DnsDomainName;
								newUser = new ImpersonateUser(textBoxUser.Text + "@" + domain.DnsDomainName, textBoxPassword.Text);
							}
							userName = textBoxUser.Text;
						}
						else
						{
							bool dnsStyle;
							// When dnsStyle is false, the returned domain is compared
							// case-insensitively with each entry's NetbiosDomainName. On a match
							// it becomes that entry's DnsDomainName and the user becomes the bare
							// name @ that DNS name; without a match the name is passed on as
							// typed.
							domainName = HelperUser.GetDomainWithoutUser(textBoxUser.Text, out dnsStyle);
							userName = textBoxUser.Text;
							if (!dnsStyle)
							{
								foreach (prileno.Win32APICommonLib.DsDomainTrust dom in comboBoxDomain.Items)
								{
									if (string.Compare(dom.NetbiosDomainName, domainName, true) == 0)
									{
										domainName = dom.DnsDomainName;
										userName = HelperUser.GetUserWithoutDomain(userName) + "@" + domainName;
										break;
									}
								}
							}
							else
							{
								// A domain ending in domain.local is treated as the local machine,
								// and only the bare user name is impersonated.
								if (domainName.ToLower().EndsWith("domain.local"))
								{
									domainName = Environment.MachineName;
									userName = HelperUser.GetUserWithoutDomain(userName);
								}
							}

							newUser = new ImpersonateUser(userName, textBoxPassword.Text);
							// Only the bare user name goes into the identity.
							userName = HelperUser.GetUserWithoutDomain(userName);
						}

						// The principal is built and vSecureIT2 initialised while impersonating;
						// impersonation is undone before the last-logon data is saved.
						newUser.Impersonate();

						NewPrincipal = new vCCPrincipal(new vCCIdentity(vCCAuthType.DomainIntegrated, true, userName, domainName, textBoxPassword.Text));
						m_LastSid = ((vCCPrincipal)NewPrincipal).UserSid;
						vSIT2.vSecureIT2.Initialize();
						newUser.Undo();
						SaveLastLogonData(domain);
					}
					catch (Exception exOuter)
					{
						// Undo is tried again because the failure may have happened while
						// impersonating; a failing undo is logged on its own, so the original
						// error is still reported.
						try
						{
							if (newUser != null)
								newUser.Undo();
						}
						catch (Exception ex)
						{
							vCCException.LogError(vCCExceptionType.ErrorError, ex, vCCExceptionSource.ClassDialogLogin, GetResources.ResError("DialogLogin.UndoImpersonation.Text"));
						}

						vCCException.LogError(vCCExceptionType.ErrorError, exOuter, vCCExceptionSource.ClassDialogLogin, GetResources.ResError("DialogLogin.GeneralLogOn.Text"));
						MessageBox.Show(GetResources.ResError("DialogLogin.labelLoginMessage.Text"),
										GetResources.ResError("Dialog.Error.Title"), MessageBoxButtons.OK, MessageBoxIcon.Stop);

						// Failed logons reach the database log only when LogSecurityLogon is on;
						// the entry joins the typed text with the combo's DNS name.
						if (GetPreferences.GetValueAsBoolean(PreferencesTypes.LogSecurityLogon, false))
						{
							// write user login failure to database log
							string str = textBoxUser.Text + "@" + domain.DnsDomainName;
							LogsDb.InsertSecurityLog(str, SecurityLogActions.Logon, false);
						}
						// Null makes the shared section below skip the role checks and leave the
						// dialog open.
						NewPrincipal = null;
					}
				}

				// Decides at the end whether the form closes or focus returns to the last used
				// text box.
				bool bSuccess = false;

				if (NewPrincipal != null)
				{
					// The thread principal is set before the roles are initialised and checked.
					System.Threading.Thread.CurrentPrincipal = NewPrincipal;
					((vCCPrincipal)NewPrincipal).InitSecurityRoles();

					// Returning here skips the close and focus handling, while the finally block
					// still resets the cursor.
					if (!VerifyUserAccess((vCCPrincipal)NewPrincipal))
						return;

					// The file-mode path also sets index 1, so file logins finish inside this
					// branch.
					if (comboBoxLogonMethod.SelectedIndex == 1)
					{
						if (GetXmlConfiguration.FileMode)
						{
							DialogResult = DialogResult.OK;
							bSuccess = true;
							if (checkBoxChangePassword.Checked)
							{
								ChangePasswordLocal();
							}
						}
						else
						{
							// Loads this user's stored value; an empty result means the user name
							// is used for the first time.
							string pwd = ConfigDb.LoadConfigurationValue(PreferencesTypes.vCCClientUser.ToString(), textBoxUser.Text);
							if (pwd == string.Empty)
							{
								MessageBox.Show(this, GetResources.Res("DialogLogin.FirstUseUsername.Info"), vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.MessageBoxInformationTitle),
												MessageBoxButtons.OK, MessageBoxIcon.Information);

								// On first use the user must choose a new non-empty password,
								// seeded with the typed one. The stored value is the user name
								// encrypted under the new key, which the branch below decrypts on
								// later logins.
								DialogChangePwd dlg = new DialogChangePwd();
								dlg.AllowEmptyPwd = false;
								dlg.SetPwd(textBoxPassword.Text);

								if (dlg.ShowDialog() == DialogResult.OK)
								{
									vSIT2.vSecureIT2.InitializeWithUserPwd(textBoxUser.Text, dlg.NewPassword);
									ConfigDb.CurrentUserName = textBoxUser.Text;
									ConfigDb.SaveConfigurationValue(PreferencesTypes.vCCClientUser, Convert.ToBase64String(vSIT2.vSecureIT2.SetClearTextPassword(textBoxUser.Text)), PreferencesPageTypes.User);
									DialogResult = DialogResult.OK;
									bSuccess = true;
								}
								// Returns in both outcomes and skips the Close below; after OK the
								// DialogResult is already set, which closes a modal form.
								return;
							}
							else
							{
								try
								{
									vSIT2.vSecureIT2.InitializeWithUserPwd(textBoxUser.Text, textBoxPassword.Text);
									// Login succeeds when decrypting the stored value with the
									// freshly keyed vSecureIT2 gives back the typed user name.
									if (textBoxUser.Text == vSIT2.vSecureIT2.GetClearTextPassword(Convert.FromBase64String(pwd)))
									{
										DialogResult = DialogResult.OK;
										bSuccess = true;
										if (checkBoxChangePassword.Checked)
										{
											ChangePasswordDatabase();
										}
									}
									else
									{
										MessageBox.Show(this, GetResources.Res("DialogLogin.WrongPwd.Text"), vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.MessageBoxErrorTitle),
														MessageBoxButtons.OK, MessageBoxIcon.Error);
										bSuccess = false;
									}
								}
								catch (Exception)
								{
									// A bad Base64 string or a failed decryption is reported as a
									// wrong user and password.
									MessageBox.Show(this, GetResources.Res("DialogLogin.WrongUserAndPwd.Text"), vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.MessageBoxErrorTitle),
													MessageBoxButtons.OK, MessageBoxIcon.Error);
									bSuccess = false;
								}
							}
						}
					}
					else
					{
						// Domain and integrated logins need nothing more once the roles pass.
						DialogResult = DialogResult.OK;
						bSuccess = true;
					}

					// Falls back to the identity's full name when no path has set a configuration
					// user name.
					if (string.IsNullOrEmpty(ConfigDb.CurrentUserName))
						ConfigDb.CurrentUserName = vCCAPI.User.vCCUser.GetUserIdentity().FullName;
				}
				if (bSuccess)
					Close();
				else
				{
					// Clearing the OK button's DialogResult keeps the form open.
					buttonLogin.DialogResult = DialogResult.None;
					if (m_LastFocusOnUsername)
						textBoxUser.Focus();
					else
						textBoxPassword.Focus();
				}
			}
			catch (Exception ex)
			{
				// Any unexpected failure is logged and reported to the user.
				vCCException.LogError(vCCExceptionType.ErrorError, ex, vCCExceptionSource.ClassDialogLogin, GetResources.ResError("DialogLogin.GeneralLogOn.Text"));
				MessageBox.Show(this, GetResources.ResError("DialogLogin.labelLoginMessage.Text"),
								GetResources.ResError("Dialog.Error.Title"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
				Cursor = Cursors.Default;
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Lets a file-mode user replace the file password. The modules are told before and after
		/// vSecureIT2 is re-keyed with the new password, and the fixed check text is then encrypted
		/// under it and saved as FileModePassword, which buttonOK_Click decrypts on the next login.
		/// Choosing the same password as the current one changes nothing, and any error, including
		/// a missing settings file, is shown in a message box.
		/// </summary>
		private void ChangePasswordLocal()
		{
			try
			{
				DialogChangePwd dlg = new DialogChangePwd();
				dlg.AllowEmptyPwd = false;

				if (dlg.ShowDialog() == DialogResult.OK && dlg.NewPassword != textBoxPassword.Text)
				{
					ModuleAccessor.ChangeLoginPwdBefore();
					vSIT2.vSecureIT2.InitializeWithPwd(dlg.NewPassword);
					ModuleAccessor.ChangeLoginPwdAfter();

					string pwd = Convert.ToBase64String(vSIT2.vSecureIT2.SetClearTextPassword("MyPwdCheck"));

					System.IO.FileInfo fi = new System.IO.FileInfo(GetXmlConfiguration.SettingsFilePath);
					if (fi.Exists)
					{
						// The settings XML is loaded only for SaveConfigurationValue and released
						// right after it.
						GetXmlConfiguration.SettingsFile = new System.Xml.XmlDocument();
						GetXmlConfiguration.SettingsFile.Load(GetXmlConfiguration.SettingsFilePath);
					}
					else
					{
						throw new Exception("Settings file could no be read");
					}

					ConfigDb.SaveConfigurationValue(PreferencesTypes.FileModePassword, pwd, PreferencesPageTypes.Global);

					GetXmlConfiguration.SettingsFile = null;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, GetResources.Res("DialogLogin.ErrorOnChangePwd.File.Text") + "\r\n\r\n" + ex.Message,
								vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.MessageBoxErrorTitle),
								MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Database counterpart of ChangePasswordLocal: it re-keys with the user and the new
		/// password, then stores the user name encrypted under that key as this user's
		/// vCCClientUser value, the value buttonOK_Click compares on login.
		/// </summary>
		private void ChangePasswordDatabase()
		{
			try
			{
				DialogChangePwd dlg = new DialogChangePwd();
				dlg.AllowEmptyPwd = false;

				if (dlg.ShowDialog() == DialogResult.OK && dlg.NewPassword != textBoxPassword.Text)
				{
					ModuleAccessor.ChangeLoginPwdBefore();
					vSIT2.vSecureIT2.InitializeWithUserPwd(textBoxUser.Text, dlg.NewPassword);
					ModuleAccessor.ChangeLoginPwdAfter();

					Convert.ToBase64String(vSIT2.vSecureIT2.SetClearTextPassword("MyPwdCheck"));
					ConfigDb.SaveConfigurationValue(PreferencesTypes.vCCClientUser, Convert.ToBase64String(vSIT2.vSecureIT2.SetClearTextPassword(textBoxUser.Text)), PreferencesPageTypes.User);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, GetResources.Res("DialogLogin.ErrorOnChangePwd.File.Text") + "\r\n\r\n" + ex.Message,
								vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.MessageBoxErrorTitle),
								MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private void DialogLogin_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// F1 reuses the help button handler; the null arguments skip the Cancel step.
			DialogLogin_HelpButtonClicked(null, null);
		}

		private void DialogLogin_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			HelpFileCaller.OpenHelpTopic((int)HelpTopics.VCC_DIALOG_LOGIN);
			// Cancel keeps the form from switching to the built-in context help cursor.
			if (e != null)
				e.Cancel = true;
		}

		private void checkBoxIntegrated_CheckedChanged(object sender, EventArgs e)
		{
			// Passing true restores the last user and domain when the box is cleared.
			SetIntegratedState(true);
		}
		/// <summary>
		/// Method 0 needs only a user name, and a name with @ or \\ disables the domain combo
		/// because buttonOK_Click then takes the domain from the name. Method 1 needs both a user
		/// name and a password.
		/// </summary>
		private void textBoxUser_TextChanged(object sender, EventArgs e)
		{
			if (comboBoxLogonMethod.SelectedIndex == 0)
			{
				if (string.IsNullOrEmpty(textBoxUser.Text))
					buttonLogin.Enabled = false;
				else
					buttonLogin.Enabled = true;

				if (textBoxUser.Text.IndexOf("@") >= 0 || textBoxUser.Text.IndexOf("\\") >= 0)
				{
					comboBoxDomain.Enabled = false;
				}
				else
				{
					comboBoxDomain.Enabled = true;
				}
			}
			else
			{
				if (!string.IsNullOrEmpty(textBoxPassword.Text) && !string.IsNullOrEmpty(textBoxUser.Text))
				{
					buttonLogin.Enabled = true;
				}
				else
				{
					buttonLogin.Enabled = false;
				}
			}
		}
		private void buttonImportLicense_Click(object sender, EventArgs e)
		{
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (!string.IsNullOrEmpty(openFileDialog.FileName))
				{

					// After a successful import the user is told and the application restarts.
					if (LicenseHelper.ImportNewLicenseFromFile(openFileDialog.FileName, true))
					{
						MessageBox.Show(this, GetResources.Res("DialogInfoAbout.RestartApp.Text"), vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.MessageBoxInformationTitle),
										MessageBoxButtons.OK, MessageBoxIcon.Information);
						Application.Restart();
					}
				}
			}
		}
		/// <summary>
		/// The Enter handlers select the whole text, so typing replaces the content.
		/// </summary>
		private void textBoxUser_Enter(object sender, EventArgs e)
		{
			textBoxUser.SelectAll();
		}
		private void textBoxPassword_Enter(object sender, EventArgs e)
		{
			textBoxPassword.SelectAll();
		}
		private void buttonSelectEnvironment_Click(object sender, EventArgs e)
		{
			// Setting Retry closes the modal dialog and tells the caller that the environment
			// button was used.
			DialogResult = DialogResult.Retry;
		}
		/// <summary>
		/// Method 0 shows the domain row and hides change-password. Method 1 hides the domain row,
		/// offers change-password unless offline mode is on, and forces integrated off and
		/// disabled. The enabled state of OK is then recomputed by the matching handler.
		/// </summary>
		private void comboBoxLogonMethod_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBoxLogonMethod.SelectedIndex == 0)
			{
				labelDomain.Visible = true;
				comboBoxDomain.Visible = true;
				checkBoxChangePassword.Visible = false;


				labelDomain.Enabled = true;

				// Read before integrated is re-enabled below: when coming from method 1, where the
				// box was disabled, the domain combo is enabled; otherwise it is disabled.
				if (!checkBoxIntegrated.Enabled)
					comboBoxDomain.Enabled = true;
				else
					comboBoxDomain.Enabled = false;

				checkBoxIntegrated.Enabled = true;
			}
			else
			{
				labelDomain.Visible = false;
				comboBoxDomain.Visible = false;
				checkBoxChangePassword.Visible = true;

				if (GetXmlConfiguration.OfflineMode)
				{
					checkBoxChangePassword.Enabled = false;
				}
				else
				{
					checkBoxChangePassword.Enabled = true;
				}

				checkBoxIntegrated.Enabled = false;
				// Clearing Checked raises CheckedChanged when it changes, which runs
				// SetIntegratedState with the method already set to 1.
				checkBoxIntegrated.Checked = false;
			}

			if (checkBoxIntegrated.Checked)
				checkBoxIntegrated_CheckedChanged(null, null);
			else
				textBoxUser_TextChanged(null, null);
		}
		private void textBoxPassword_TextChanged(object sender, EventArgs e)
		{
			// In file mode only an enabled password box drives OK, so layouts without a password
			// keep OK as the constructor left it.
			if (GetXmlConfiguration.FileMode)
			{
				if (textBoxPassword.Enabled)
				{
					if (!string.IsNullOrEmpty(textBoxPassword.Text))
					{
						buttonLogin.Enabled = true;
					}
					else
						buttonLogin.Enabled = false;
				}
			}
			else if (comboBoxLogonMethod.SelectedIndex == 1)
			{
				if (!string.IsNullOrEmpty(textBoxPassword.Text) && !string.IsNullOrEmpty(textBoxUser.Text))
				{
					buttonLogin.Enabled = true;
				}
				else
				{
					buttonLogin.Enabled = false;
				}
			}
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Sets the state of the Integrated Checkbox. If Checked, the username/Password Textboxes are disabled.
		/// </summary>
		/// <param name="setLastUser">
		/// If true, the last accessed Username and domain are filled in.
		/// </param>
		private void SetIntegratedState(bool setLastUser)
		{
			// Integrated on clears and disables both text boxes and selects the first domain; no
			// input is needed, so OK is enabled.
			if (checkBoxIntegrated.Checked)
			{
				textBoxUser.Enabled = false;
				textBoxUser.Text = string.Empty;
				textBoxPassword.Enabled = false;
				textBoxPassword.Text = string.Empty;

				comboBoxDomain.Enabled = false;
				// FillDomainComboBox always appends a local entry, so index 0 exists once it has
				// run.
				comboBoxDomain.SelectedIndex = 0;

				buttonLogin.Enabled = true;
			}
			else
			{
				textBoxUser.Enabled = true;
				textBoxPassword.Enabled = true;
				if (comboBoxLogonMethod.SelectedIndex == 0)
				{
					comboBoxDomain.Enabled = true;
					if (setLastUser)
					{
						// Get last login domain, find it in combo box:
						int i = 0;
						// Linear search for an exact DnsDomainName match; with no match the
						// current selection stays.
						foreach (prileno.Win32APICommonLib.DsDomainTrust dom in comboBoxDomain.Items)
						{
							if (dom.DnsDomainName.Equals(m_lastLoginDomain))
							{
								comboBoxDomain.SelectedIndex = i;
								break;
							}
							i++;
						}
						textBoxUser.Text = m_lastLoginName;

						if (string.IsNullOrEmpty(textBoxUser.Text))
							buttonLogin.Enabled = false;
						else
							buttonLogin.Enabled = true;

					}
				}
				else
				{
					if (setLastUser)
						textBoxUser.Text = m_lastLoginName;

					if (!string.IsNullOrEmpty(textBoxPassword.Text) && !string.IsNullOrEmpty(textBoxUser.Text))
					{
						buttonLogin.Enabled = true;
					}
					else
					{
						buttonLogin.Enabled = false;
					}

				}
			}
		}

		/// <summary>
		/// Shows the name of the configured connection
		/// </summary>
		private void fillEnvironmentTextBox()
		{
			textBoxEnvironment.Text = GetXmlConfiguration.GetValueAsString("vCCConnection");
		}

		/// <summary>
		/// Populates the Combo Box with the trusted domains and the local machine.
		/// </summary>
		public static void FillDomainComboBox(ComboBox comboBoxDomain)
		{
			try
			{
				// Trusted domains with blank DNS names are dropped, then the local machine entry
				// is appended and index 0 is selected; for this form's combo Sorted is true, so
				// positions follow the display text.
				prileno.Win32APICommonLib.DsDomainTrust[] doms = WinCommonLibC.Helper.IdentityHelp.AllTrustedDomains;

				comboBoxDomain.Items.Clear();
				comboBoxDomain.DisplayMember = "DisplayName";
				foreach (prileno.Win32APICommonLib.DsDomainTrust dom in doms)
				{
					if (dom.DnsDomainName.Trim().Length > 0)
						comboBoxDomain.Items.Add(dom);
				}

				comboBoxDomain.Items.Add(new prileno.Win32APICommonLib.DsDomainTrust(
					Environment.MachineName, Environment.MachineName + " (local)",
					null, 0, 0, 0, 0));

				comboBoxDomain.Refresh();
				comboBoxDomain.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				// Failures are logged as critical, and the combo keeps whatever was added before
				// the error.
				vCCException.LogError(vCCExceptionType.ErrorCritical, ex, vCCExceptionSource.ClassDialogLogin, GetResources.ResError("DialogLogin.GetDomainList.Text"), true);
			}
		}

		/// <summary>
		/// Get the last login Username from the Cache and pre-Fill the Textboxes accordingly;
		/// </summary>
		private void getLastLoginSettings()
		{
			// The stored value doubles as the logon method index and is 0 when nothing is stored.
			int iLogInAs = ProfileData.GetValueAsInt32(ProfileKeys.LoginDialogLogInAs, 0);

			// If the last logon used the local password, integrated security is switched off:
			if (iLogInAs == 1)
			{
				checkBoxIntegrated.Checked = false;
			}
			else
				checkBoxIntegrated.Checked = ProfileData.GetValueAsBoolean(ProfileKeys.LoginDialogIntegratedSecurity, true);
			m_lastLoginName = ProfileData.GetValueAsString(ProfileKeys.LoginDialogUserName);
			m_lastLoginDomain = ProfileData.GetValueAsString(ProfileKeys.LoginDialogDomain);

			// Setting SelectedIndex raises SelectedIndexChanged only when the index changes; the
			// explicit call below runs the layout in every case.
			comboBoxLogonMethod.SelectedIndex = iLogInAs;

			// Runs after the name and domain fields are read, so turning integrated off can
			// restore them.
			SetIntegratedState(true);

			comboBoxLogonMethod_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Checks permission by users roles. If user does not have any permission right than
		/// can't use application
		/// </summary>
		/// <param name="princ">vCCPrincipal</param>
		/// <returns>True or False</returns>
		internal static bool VerifyUserAccess(vCCPrincipal princ)
		{
			// File mode, and remote desktop sessions unless LogCitrixRoleMembership is on, skip
			// the role check.
			if (GetXmlConfiguration.FileMode || (GetXmlConfiguration.RemoteDesktop && !GetPreferences.GetValueAsBoolean(PreferencesTypes.LogCitrixRoleMembership)))
				return true;

			// A principal without any role is refused; the caller then stays in the dialog.
			if (!princ.HasAnyRole)
			{
				if (GetPreferences.GetValueAsBoolean(PreferencesTypes.LogSecurityLogon, false))
				{
					LogsDb.InsertSecurityLog(((vCCIdentity)princ.Identity).FullName, SecurityLogActions.Logon, false);
				}

				// With CopyLocalAccountToClipboard on and a non-web identity, local logons may
				// export their account; every other case gets the plain message.
				if (GetPreferences.GetValueAsBoolean(PreferencesTypes.CopyLocalAccountToClipboard, false) && ((vCCIdentity)princ.Identity).vCCAuthType != vCCAuthType.Web)
				{
					if (((vCCIdentity)princ.Identity).LoggedOnLocal)
					{
						if (MessageBox.Show(GetResources.ResError("Dialog.Login.NoRolesAssignedCopyLocalInfo.Text"), GetXmlConfiguration.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.OK)
						{
							// The account details and the static m_LastSid are XML-serialised and
							// Base64 encoded; a serialisation failure copies an empty string.
							AccountInfo ai = new AccountInfo();
							ai.Description = princ.Identity.Name;
							ai.DisplayName = princ.Identity.Name;
							ai.DistinguishedName = ((vCCIdentity)princ.Identity).FullName;
							ai.Domain = ((vCCIdentity)princ.Identity).Domain;
							ai.Sid = m_LastSid;
							string serialized = string.Empty;
							System.IO.MemoryStream ms = new System.IO.MemoryStream();
							try
							{
								System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(prileno.vCCCommonLib.Factory.AccountInfo));
								xs.Serialize(ms, ai);
								serialized = Convert.ToBase64String(ms.ToArray());
							}
							catch (Exception)
							{
							}
							finally
							{
								ms.Close();
								ms = null;
							}

							Clipboard.SetDataObject(serialized);
						}
					}
					else
					{
						MessageBox.Show(GetResources.ResError("Dialog.Login.NoRolesAssigned.Text"), GetXmlConfiguration.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					MessageBox.Show(GetResources.ResError("Dialog.Login.NoRolesAssigned.Text"), GetXmlConfiguration.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				return false;
			}
			return true;
		}

		private void SaveLastLogonData(prileno.Win32APICommonLib.DsDomainTrust selectedDomain)
		{
			// save information
			ProfileData.SetValue(ProfileKeys.LoginDialogIntegratedSecurity, checkBoxIntegrated.Checked);
			// Stored as the method index, which getLastLoginSettings reads back into the combo.
			ProfileData.SetValue(ProfileKeys.LoginDialogLogInAs, comboBoxLogonMethod.SelectedIndex);
			// Only non-integrated logons store the user and domain; a null domain leaves the
			// stored domain unchanged.
			if (!checkBoxIntegrated.Checked)
			{
				if (!GetXmlConfiguration.FileMode || comboBoxLogonMethod.SelectedIndex == 1)
				{
					ProfileData.SetValue(ProfileKeys.LoginDialogUserName, textBoxUser.Text);
				}
				if (selectedDomain != null)
				{
					ProfileData.SetValue(ProfileKeys.LoginDialogDomain, selectedDomain.DnsDomainName);
				}
			}
		}
		#endregion
	}
}
