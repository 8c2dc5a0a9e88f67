using System.Windows.Forms;
using prileno.vCCCommonLib.ModuleAccess;

namespace prileno.jalraLiaCommonLib.Dialogs
{
	public class PasswordDialog : System.Windows.Forms.Form
	{
		#region Private Members
		
		private bool m_Confirm;
		private string m_Password;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox m_tbRepPassword;
		private System.Windows.Forms.Label labelRepPassword;
		private System.Windows.Forms.Button m_bCancel;
		private System.Windows.Forms.Button m_bOK;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox m_tbPassword;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a dialog for entering a password
		/// </summary>
		/// <param name="bConfirm">Do or do not confirm the entered password (matching two password fields)</param>
		public PasswordDialog(bool bConfirm)
		{
			InitializeComponent();
			this.Icon = ModuleAccessor.GetIconFromModule(vCCAPI.Modules.ModuleTypes.vCC, "prileno.vCCResources.Icons.lock.ico");
			LoadResources();
			this.m_Confirm = bConfirm;

			if (!m_Confirm)
			{
				labelRepPassword.Visible = false;
				m_tbRepPassword.Visible = false;
			}
		}

		#endregion

		#region Resources

		private void LoadResources()
		{
			this.Text = Properties.Resources.PasswordDialog_Title_Text;
			labelPassword.Text = Properties.Resources.PasswordDialog_LabelPassword_Text;
			labelRepPassword.Text = Properties.Resources.PasswordDialog_LabelRepPassword_Text;
			m_bCancel.Text = vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.ButtonCancel);
		}

		#endregion

		#region Event Handlers
		
		private void m_bOK_Click(object sender, System.EventArgs e)
		{
			if (m_Confirm && m_tbPassword.Text != m_tbRepPassword.Text)
			{
				MessageHandler.ShowMessage(Properties.Resources.PasswordDialog_ConfirmPassword_Warning, MessageTypes.Error);
				this.DialogResult = DialogResult.None;
				return;
			}
			m_Password = m_tbPassword.Text;
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Get the password that was entered in this dialog
		/// </summary>
		public string Password
		{
			get
			{
				return m_Password;
			}
		}

		private void m_tbPassword_TextChanged(object sender, System.EventArgs e)
		{
			CheckIdenticalPasswords();
		}

		private void m_tbRepPassword_TextChanged(object sender, System.EventArgs e)
		{
			CheckIdenticalPasswords();
		}

		/// <summary>
		/// Check the two entered passwords are identical 
		/// (thus allow OK button to be clicked only if the two passwords are identical)
		/// </summary>
		private void CheckIdenticalPasswords()
		{
			if (m_tbRepPassword.Visible)
			{
				if (m_tbPassword.Text == m_tbRepPassword.Text)
					m_bOK.Enabled = true;
				else
					m_bOK.Enabled = false;
			}
			else
				m_bOK.Enabled = true;
		}

		#endregion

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordDialog));
			this.m_tbRepPassword = new System.Windows.Forms.TextBox();
			this.labelRepPassword = new System.Windows.Forms.Label();
			this.m_bCancel = new System.Windows.Forms.Button();
			this.m_bOK = new System.Windows.Forms.Button();
			this.labelPassword = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_tbPassword = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tbRepPassword
			// 
			this.m_tbRepPassword.Location = new System.Drawing.Point(137, 39);
			this.m_tbRepPassword.MaxLength = 32;
			this.m_tbRepPassword.Name = "m_tbRepPassword";
			this.m_tbRepPassword.PasswordChar = '*';
			this.m_tbRepPassword.Size = new System.Drawing.Size(272, 20);
			this.m_tbRepPassword.TabIndex = 1;
			this.m_tbRepPassword.TextChanged += new System.EventHandler(this.m_tbRepPassword_TextChanged);
			// 
			// labelRepPassword
			// 
			this.labelRepPassword.Location = new System.Drawing.Point(7, 42);
			this.labelRepPassword.Name = "labelRepPassword";
			this.labelRepPassword.Size = new System.Drawing.Size(128, 16);
			this.labelRepPassword.TabIndex = 4;
			this.labelRepPassword.Text = "Confirm password:";
			// 
			// m_bCancel
			// 
			this.m_bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_bCancel.Location = new System.Drawing.Point(351, 76);
			this.m_bCancel.Name = "m_bCancel";
			this.m_bCancel.Size = new System.Drawing.Size(75, 23);
			this.m_bCancel.TabIndex = 5;
			this.m_bCancel.Text = "Cancel";
			// 
			// m_bOK
			// 
			this.m_bOK.Location = new System.Drawing.Point(270, 76);
			this.m_bOK.Name = "m_bOK";
			this.m_bOK.Size = new System.Drawing.Size(75, 23);
			this.m_bOK.TabIndex = 4;
			this.m_bOK.Text = "OK";
			this.m_bOK.Click += new System.EventHandler(this.m_bOK_Click);
			// 
			// labelPassword
			// 
			this.labelPassword.Location = new System.Drawing.Point(7, 17);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(127, 16);
			this.labelPassword.TabIndex = 3;
			this.labelPassword.Text = "Password:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.m_tbRepPassword);
			this.groupBox1.Controls.Add(this.labelRepPassword);
			this.groupBox1.Controls.Add(this.labelPassword);
			this.groupBox1.Controls.Add(this.m_tbPassword);
			this.groupBox1.Location = new System.Drawing.Point(7, 1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(419, 69);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// m_tbPassword
			// 
			this.m_tbPassword.Location = new System.Drawing.Point(137, 13);
			this.m_tbPassword.MaxLength = 32;
			this.m_tbPassword.Name = "m_tbPassword";
			this.m_tbPassword.PasswordChar = '*';
			this.m_tbPassword.Size = new System.Drawing.Size(272, 20);
			this.m_tbPassword.TabIndex = 0;
			this.m_tbPassword.TextChanged += new System.EventHandler(this.m_tbPassword_TextChanged);
			// 
			// PasswordDialog
			// 
			this.AcceptButton = this.m_bOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_bCancel;
			this.ClientSize = new System.Drawing.Size(430, 104);
			this.Controls.Add(this.m_bCancel);
			this.Controls.Add(this.m_bOK);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PasswordDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PasswordDialog";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
