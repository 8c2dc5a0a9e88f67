/*
 * Edits a database connection string inside a hosting form. The constructor builds and localizes
 * the controls. The caller then passes the current string to ConfigureControl, which parses
 * server, user and database into the text boxes and selects integrated or user/password security.
 * OK and Test Connection validate the boxes and rebuild a string by overlaying the box values onto
 * the components of the old string. OK then optionally transforms the password part, stores the
 * result for NewConnString and closes the hosting form with DialogResult.OK. m_oldConnectionString
 * and m_encryptPwd are shared state set by ConfigureControl and read by every later step.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using prileno.vCCAPI.Resources;

namespace prileno.vCCCommonLib.Dialogs
{
	/// <summary>
	/// A class to connect to any DB
	/// Storing the DB connection information is the responsibility of the parent program
	/// </summary>
	public class UserControlDBConn : System.Windows.Forms.UserControl
	{
		public System.Windows.Forms.Button buttonCancel;
		public System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonTestConn;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButtonUseInt2;
		private System.Windows.Forms.RadioButton radioButtonUseInt1;
		private System.Windows.Forms.TextBox textBoxDbName;
		private System.Windows.Forms.TextBox textBoxDbServer;
		private System.Windows.Forms.Label labelDbServer;
		private System.Windows.Forms.Label labelDbName;
		private System.Windows.Forms.Label labelUsername;
		private System.Windows.Forms.Label labelDbPwd;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Kept exactly as passed in (not decrypted); RecreateConnectionString uses it as the
		/// template whose keys, order and extra settings are preserved.
		/// </summary>
		string m_oldConnectionString;

		//Connection string returned to calling program.
		string m_newConnectionString = String.Empty;

		/// <summary>
		/// The connection string, containing the DB information
		/// </summary>
		public string NewConnString 
		{
			get { return m_newConnectionString; }
		}

		/// <summary>
		/// The connection string, containing the old DB information
		/// </summary>
		public string OldConnString 
		{
			get { return m_oldConnectionString; }
		}


		private System.Windows.Forms.TextBox textBoxDbUser;
		private System.Windows.Forms.TextBox textBoxDbPwd;

		/// <summary>
		/// Defaults to true, so the password is transformed on load and save unless
		/// ConfigureControl turns it off.
		/// </summary>
		bool m_encryptPwd;

		/// <summary>
		/// Constructor
		/// </summary>
		public UserControlDBConn()
		{
			m_oldConnectionString = String.Empty;
			m_encryptPwd = true;
			initializeForm();
		}


		/// <summary>
		/// Allows unencrypted support
		/// </summary>
		/// <param name="oldConnString">Current Database connection string</param>
		/// <param name="encryptPwd">Yes: use encryption, or not</param>
		/// <param name="allowIntegrated">Integrated security allowed</param>
		public void ConfigureControl(string oldConnString, bool encryptPwd, bool allowIntegrated)
		{
			m_oldConnectionString = oldConnString;
			m_encryptPwd = encryptPwd;
			// Must run before the allowIntegrated check below, because it may check the integrated
			// option that the check then overrides.
			setLastConnectionSettings();

			// Disable Use Integrated, and turn on 'Use specific user....'
			if (!allowIntegrated)
			{
				this.radioButtonUseInt1.Enabled = false;
				this.radioButtonUseInt2.Checked = true;
			}
		}


		private void initializeForm()
		{
			// Must come first, since every control field is null until InitializeComponent creates
			// it.
			InitializeComponent();


			// If any resource lookup throws, the remaining controls keep the English text set in
			// InitializeComponent.
			try
			{
				buttonOk.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
				buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);

				buttonTestConn.Text = Configuration.GetResources.Res("UserControlConfigureDB.buttonTestConn.Text");

				labelDbServer.Text = Configuration.GetResources.Res("UserControlConfigureDB.labelDbServer.Text");
				labelUsername.Text = Configuration.GetResources.Res("UserControlConfigureDB.labelUsername.Text");
				labelDbPwd.Text = Configuration.GetResources.Res("UserControlConfigureDB.labelDbPwd.Text");
				labelDbName.Text = Configuration.GetResources.Res("UserControlConfigureDB.labelDbName.Text");

				this.Text = Configuration.GetResources.Res("ProductName");
				radioButtonUseInt1.Text = Configuration.GetResources.Res("UserControlConfigureDB.radioButtonUseIntegratedYes.Text");
				radioButtonUseInt2.Text = Configuration.GetResources.Res("UserControlConfigureDB.radioButtonUseIntegratedNo.Text");
			}
			// Eat the exception as we don't want a resource read to stop the application.
			catch (Exception)
			{
			}
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
		private void InitializeComponent()
		{
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBoxDbPwd = new System.Windows.Forms.TextBox();
			this.textBoxDbUser = new System.Windows.Forms.TextBox();
			this.buttonTestConn = new System.Windows.Forms.Button();
			this.radioButtonUseInt2 = new System.Windows.Forms.RadioButton();
			this.radioButtonUseInt1 = new System.Windows.Forms.RadioButton();
			this.textBoxDbName = new System.Windows.Forms.TextBox();
			this.textBoxDbServer = new System.Windows.Forms.TextBox();
			this.labelDbServer = new System.Windows.Forms.Label();
			this.labelDbName = new System.Windows.Forms.Label();
			this.labelUsername = new System.Windows.Forms.Label();
			this.labelDbPwd = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(212, 224);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonOk
			// 
			this.buttonOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOk.Location = new System.Drawing.Point(132, 224);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBoxDbPwd);
			this.groupBox1.Controls.Add(this.textBoxDbUser);
			this.groupBox1.Controls.Add(this.buttonTestConn);
			this.groupBox1.Controls.Add(this.radioButtonUseInt2);
			this.groupBox1.Controls.Add(this.radioButtonUseInt1);
			this.groupBox1.Controls.Add(this.textBoxDbName);
			this.groupBox1.Controls.Add(this.textBoxDbServer);
			this.groupBox1.Controls.Add(this.labelDbServer);
			this.groupBox1.Controls.Add(this.labelDbName);
			this.groupBox1.Controls.Add(this.labelUsername);
			this.groupBox1.Controls.Add(this.labelDbPwd);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(288, 216);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// textBoxDbPwd
			// 
			this.textBoxDbPwd.Location = new System.Drawing.Point(120, 144);
			this.textBoxDbPwd.Name = "textBoxDbPwd";
			this.textBoxDbPwd.PasswordChar = '*';
			this.textBoxDbPwd.Size = new System.Drawing.Size(160, 20);
			this.textBoxDbPwd.TabIndex = 9;
			this.textBoxDbPwd.Text = "";
			// 
			// textBoxDbUser
			// 
			this.textBoxDbUser.Location = new System.Drawing.Point(120, 120);
			this.textBoxDbUser.Name = "textBoxDbUser";
			this.textBoxDbUser.Size = new System.Drawing.Size(160, 20);
			this.textBoxDbUser.TabIndex = 7;
			this.textBoxDbUser.Text = "";
			// 
			// buttonTestConn
			// 
			this.buttonTestConn.Location = new System.Drawing.Point(160, 184);
			this.buttonTestConn.Name = "buttonTestConn";
			this.buttonTestConn.Size = new System.Drawing.Size(120, 23);
			this.buttonTestConn.TabIndex = 10;
			this.buttonTestConn.Text = "Test Connection";
			this.buttonTestConn.Click += new System.EventHandler(this.buttonTestConn_Click);
			// 
			// radioButtonUseInt2
			// 
			this.radioButtonUseInt2.Checked = true;
			this.radioButtonUseInt2.Location = new System.Drawing.Point(16, 96);
			this.radioButtonUseInt2.Name = "radioButtonUseInt2";
			this.radioButtonUseInt2.Size = new System.Drawing.Size(264, 24);
			this.radioButtonUseInt2.TabIndex = 5;
			this.radioButtonUseInt2.TabStop = true;
			this.radioButtonUseInt2.Text = "Use a specific user name and password:";
			// 
			// radioButtonUseInt1
			// 
			this.radioButtonUseInt1.Location = new System.Drawing.Point(16, 80);
			this.radioButtonUseInt1.Name = "radioButtonUseInt1";
			this.radioButtonUseInt1.Size = new System.Drawing.Size(264, 16);
			this.radioButtonUseInt1.TabIndex = 4;
			this.radioButtonUseInt1.Text = "Use Windows NT integrated security";
			this.radioButtonUseInt1.CheckedChanged += new System.EventHandler(this.radioButtonUseInt1_CheckedChanged);
			// 
			// textBoxDbName
			// 
			this.textBoxDbName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.textBoxDbName.Location = new System.Drawing.Point(112, 48);
			this.textBoxDbName.MaxLength = 255;
			this.textBoxDbName.Name = "textBoxDbName";
			this.textBoxDbName.Size = new System.Drawing.Size(168, 20);
			this.textBoxDbName.TabIndex = 3;
			this.textBoxDbName.Text = "";
			// 
			// textBoxDbServer
			// 
			this.textBoxDbServer.Location = new System.Drawing.Point(112, 24);
			this.textBoxDbServer.MaxLength = 255;
			this.textBoxDbServer.Name = "textBoxDbServer";
			this.textBoxDbServer.Size = new System.Drawing.Size(168, 20);
			this.textBoxDbServer.TabIndex = 1;
			this.textBoxDbServer.Text = "";
			// 
			// labelDbServer
			// 
			this.labelDbServer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDbServer.Location = new System.Drawing.Point(8, 24);
			this.labelDbServer.Name = "labelDbServer";
			this.labelDbServer.Size = new System.Drawing.Size(104, 23);
			this.labelDbServer.TabIndex = 0;
			this.labelDbServer.Text = "Database Server:";
			this.labelDbServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDbName
			// 
			this.labelDbName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDbName.Location = new System.Drawing.Point(8, 48);
			this.labelDbName.Name = "labelDbName";
			this.labelDbName.Size = new System.Drawing.Size(104, 23);
			this.labelDbName.TabIndex = 2;
			this.labelDbName.Text = "Database name:";
			this.labelDbName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelUsername
			// 
			this.labelUsername.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelUsername.Location = new System.Drawing.Point(32, 120);
			this.labelUsername.Name = "labelUsername";
			this.labelUsername.Size = new System.Drawing.Size(88, 23);
			this.labelUsername.TabIndex = 6;
			this.labelUsername.Text = "Database User:";
			this.labelUsername.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDbPwd
			// 
			this.labelDbPwd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDbPwd.Location = new System.Drawing.Point(32, 144);
			this.labelDbPwd.Name = "labelDbPwd";
			this.labelDbPwd.Size = new System.Drawing.Size(88, 23);
			this.labelDbPwd.TabIndex = 8;
			this.labelDbPwd.Text = "Password:";
			this.labelDbPwd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// UserControlDBConn
			// 
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.groupBox1);
			this.Name = "UserControlDBConn";
			this.Size = new System.Drawing.Size(288, 248);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#region Form Event Methods
		private void radioButtonUseInt1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Fires on both checking and unchecking, which also happens whenever the other radio
			// button in the same group box is selected; user and password are enabled only for the
			// specific-user option.
			SetIntegratedUIState(radioButtonUseInt2.Checked);
		}
		#endregion

		#region Form Procedures
		private void SetIntegratedUIState(bool state)
		{
			textBoxDbUser.Enabled = state;
			textBoxDbPwd.Enabled = state;
			labelUsername.Enabled = state;
			labelDbPwd.Enabled = state;			
		}
		#endregion

		#region Form Actions
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			//Set the connection string
			//Have the COMPONENTS check if user has filled in TextBoxes correctly...
			if (ConnectionFieldsCorrectFilled())
			{
				//Gather all the control information so we can pass back the correct strings

				this.m_newConnectionString = RecreateConnectionString();

				// store new encrypted connection string
				// in main memory
				if (m_encryptPwd)
				{
					// Same provider call as on load but with the opposite flag, so NewConnString
					// is stored in the transformed form that ConfigureControl expects back.
					m_newConnectionString = Configuration.GetDbProvider.TransformPwdInConnection(m_newConnectionString, false);
				}

				// Requires the control to be hosted in a form; the caller reads NewConnString
				// after the dialog returns OK.
				this.ParentForm.DialogResult = DialogResult.OK;
				this.ParentForm.Close();
			}
		}


		private void buttonTestConn_Click(object sender, System.EventArgs e)
		{
			string errorMsg;

			// Check if we can connect to database
			if (ConnectionFieldsCorrectFilled())
			{
				this.Cursor = Cursors.WaitCursor;

				errorMsg = String.Empty;

				// Tests the rebuilt string as typed, without the password transform that OK
				// applies.
				if (Configuration.GetDbProvider.CheckConnectionString(RecreateConnectionString(), ref errorMsg))
				{
					MessageBox.Show(Configuration.GetResources.ResError("UserControlDBConn.MsgBoxMessageDbConnOk.Text"), 
						ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Success), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show(Configuration.GetResources.ResError("UserControlDBConn.MsgBoxMessageDbConnNotOk.Text") + errorMsg, 
						ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				// Restored only after the message box is dismissed.
				this.Cursor = Cursors.Default;
			}
		}
		#endregion

		#region Additional Methods

		//Fills the controls from the old connection string and selects the matching security option.
		private void setLastConnectionSettings()
		{
			string[] components;
			string connectionString;

			try
			{
				connectionString = m_oldConnectionString;
				if (m_encryptPwd)
				{
					// If the transform throws, the catch below parses the raw string instead.
					connectionString = Configuration.GetDbProvider.TransformPwdInConnection(connectionString, true);
				}
				components = connectionString.Split(';');
			}
			catch (Exception)
			{
				components = m_oldConnectionString.Split(';');
			}

			foreach (string component in components)
			{
				string[] keyValuePair;

				// Limit 2 keeps any '=' inside a value, e.g. "PWD=a=b" gives key "PWD" and value
				// "a=b".
				keyValuePair = component.Split(new char[]{'='}, 2);

				// Keys are matched case-insensitively; unknown keys such as timeouts are ignored
				// here but still survive in RecreateConnectionString.
				switch (keyValuePair[0].ToUpper())
				{
					case "SERVER":
						textBoxDbServer.Text = keyValuePair[1];
						break;
					case "UID":
						textBoxDbUser.Text = keyValuePair[1];
						break;
					case "PWD":
					case "PASSWORD":
						// The password box is cleared rather than filled, so with a specific user
						// the password must be typed again before OK or Test pass validation.
						textBoxDbPwd.Text = String.Empty;
						break;
					case "DATABASE":
						textBoxDbName.Text = keyValuePair[1];
						break;
					default:
						break;
				}
			}


			// Decided from the raw old string, independent of the transform above.
			if (Configuration.GetDbProvider.IsIntegratedSecurityEnabled(m_oldConnectionString))
			{
				radioButtonUseInt1.Checked = true;
			}
			else
			{
				radioButtonUseInt2.Checked = true;
			}

		}

		//Takes existing ChosenConnectionString, effectively overlays new entries, then sets it
		// passing back the newly created connection string
		private string RecreateConnectionString()
		{
			string connString = String.Empty;
			// Example with integrated chosen and old "Server=a;UID=u;PWD=x;Database=d": UID and
			// PWD are dropped, Server and Database take the box values, and
			// trusted_connection=SSPI is appended, giving
			// "Server=S;Database=D;trusted_connection=SSPI" with the original key casing.
			string[] components = m_oldConnectionString.Split(';');
			string[] keyValuePair;
			string separator = String.Empty;
			bool integrated;
			bool pwdSet = false;
			bool uidsSet;
			bool pwdsSet = false;
			bool serverSet = false;
			bool uidSet = false;
			bool dbSet = false;

			foreach (string component in components)
			{
				keyValuePair = component.Split(new char[]{'='}, 2);
				integrated = false;
				// Reset for each component, so the two filters below judge only the current key.
				uidsSet = false;

				if (keyValuePair.Length == 2)
				{
					switch (keyValuePair[0].ToUpper())
					{
						case "SERVER":
							keyValuePair[1] = textBoxDbServer.Text;
							serverSet = true;
							break;
						case "UID":
							keyValuePair[1] = textBoxDbUser.Text;
							uidsSet = true;
							uidSet = true;
							break;
						case "PWD":
						case "PASSWORD":
							keyValuePair[1] = textBoxDbPwd.Text;
							uidsSet = true;
							pwdsSet = true;
							break;
						case "DATABASE":
							keyValuePair[1] = textBoxDbName.Text;
							dbSet = true;
							break;
						case "INTEGRATED SECURITY":
						case "TRUSTED_CONNECTION":
							keyValuePair[1] = "sspi";
							integrated = true;
							pwdSet = true;
							break;				
					}
				}

				// Skips empty components such as the one after a trailing ';'; a component without
				// '=' or with an empty value is kept as a bare key.
				if (keyValuePair.Length > 0 && keyValuePair[0].Length > 0)
				{
					// With integrated security, user and password entries from the old string are
					// left out.
					if (!(radioButtonUseInt1.Checked && uidsSet))
					{
						// With a specific user, integrated or trusted-connection entries are left
						// out.
						if (!(radioButtonUseInt2.Checked && integrated))
						{
							// separator is empty until the first part is written, so the string
							// never starts with ';'.
							connString += separator + keyValuePair[0];
							if (keyValuePair.Length > 1 && keyValuePair[1].Length > 0)
							{
								connString += "=" + keyValuePair[1];
							}
							if (!separator.Equals(";"))
							{
								separator = ";";
							}
						}
					}
				}
			}
			if (!serverSet)
			{
				connString += separator + "SERVER=" + textBoxDbServer.Text;
			}
			// Forces ';' from here on, so that when the old string was empty the appended parts
			// still become "SERVER=S;database=D;...".
			if (!separator.Equals(";"))
			{
				separator = ";";
			}
			if (!dbSet)
			{
				connString += separator + "database=" + textBoxDbName.Text;
			}
			// pwdSet becomes true only when an integrated or trusted-connection key already
			// existed, and then that entry already reads "sspi".
			if (!pwdSet && radioButtonUseInt1.Checked)
			{
				connString += separator + "trusted_connection=SSPI";
			}
			if (!uidSet && radioButtonUseInt2.Checked)
			{
				connString += separator + "uid=" + textBoxDbUser.Text;
			}
			if (!pwdsSet && radioButtonUseInt2.Checked)
			{
				connString += separator + "password=" + textBoxDbPwd.Text;
			}
			return connString;
		}

		// Check if we have the correct 
		//  fields filled in for the connection
		private bool ConnectionFieldsCorrectFilled()
		{
			// Server and database are always required; user and password are also required when
			// the specific-user option is selected. One message covers every failing case.
			if (((radioButtonUseInt2.Checked == true) && ((textBoxDbPwd.Text.Length == 0) || (textBoxDbUser.Text.Length == 0))) ||
				(textBoxDbServer.Text.Length == 0) ||
				(textBoxDbName.Text.Length == 0))
			{
				MessageBox.Show(Configuration.GetResources.ResError("UserControlDBConn.labelDbMessage2.Text"), 
					ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}
		#endregion
	}
}
