using System;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Params;
using prileno.vSIT2;

namespace prileno.jalraLiaCommonLib.Controls
{
	/// <summary>
	/// Edits one set of credentials: name, user name, domain, password (typed twice) or a prompt
	/// for it, description and access level. The password is re-encrypted only when it was changed.
	/// </summary>
	public partial class CredentialsPropertiesControl : UserControl
	{
		#region Private Members

		/// <summary>
		/// The getter writes the current control values into this instance before returning it, and
		/// the setter replaces it.
		/// </summary>
		private CredentialsParams m_CredentialsParams;
		private CredentialsControlCanOK m_CredentialsCanOK;
		private bool m_AutoFillUserName;
		private bool m_UserNameEntered;
		private bool m_Modify;
		/// <summary>
		/// Set when the password boxes were edited since the parameters were assigned.
		/// </summary>
		private bool m_PasswordChanged;
		/// <summary>
		/// Set while the setter fills the controls, so their change handlers do not count as edits.
		/// </summary>
		private bool m_Loading;

		#endregion

		#region Constructor

		public CredentialsPropertiesControl()
		{
			InitializeComponent();
			LoadResources();
			m_tbUserName.Enter += new EventHandler(m_tbUserName_Enter);
			CredentialsParams = new CredentialsParams();
		}

		#endregion

		#region Resources

		private void LoadResources()
		{
			lblGeneral.Text = Properties.Resources.CredentialsProperties_Group_General;
			lblName.Text = Properties.Resources.CredentialsProperties_LabelName_Text;
			lblUserName.Text = Properties.Resources.CredentialsProperties_LabelUserName_Text;
			lblDomain.Text = Properties.Resources.CredentialsProperties_LabelDomain_Text;
			cbUseLocalComputer.Text = Properties.Resources.CredentialsProperties_UseLocalComputer_Text;
			lblPassword.Text = Properties.Resources.CredentialsProperties_LabelPassword_Text;
			lblConfPassword.Text = Properties.Resources.CredentialsProperties_LabelConfPassword_Text;
			cbPasswordPrompt.Text = Properties.Resources.CredentialsProperties_PasswordPrompt_Text;
			lblMiscellaneous.Text = Properties.Resources.CredentialsProperties_Group_Miscellaneous;
			lblDescription.Text = Properties.Resources.CredentialsProperties_LabelDescription_Text;
			lblAccessLevel.Text = Properties.Resources.CredentialsProperties_LabelAccessLevel_Text;
			btnMakePublic.Text = Properties.Resources.CredentialsProperties_ButtonMakePublic_Text;
		}

		#endregion

		#region Properties

		/// <summary>
		/// While set, the user name follows the name until the user name box is entered.
		/// </summary>
		public bool AutoFillUserName
		{
			get { return m_AutoFillUserName; }
			set { m_AutoFillUserName = value; }
		}

		/// <summary>
		/// Sets if existing credentials are edited
		/// </summary>
		public bool Modify
		{
			set { m_Modify = value; }
		}

		/// <summary>
		/// Disables (or enables) the fields
		/// </summary>
		public bool ReadOnly
		{
			set { tableLayoutPanel1.Enabled = !value; }
		}

		/// <summary>
		/// Called with true whenever the values may be saved and with false when they may not (an
		/// empty name, or two different passwords).
		/// </summary>
		public CredentialsControlCanOK CredentialsCanOK
		{
			get { return m_CredentialsCanOK; }
			set { m_CredentialsCanOK = value; }
		}

		public CredentialsParams CredentialsParams
		{
			get
			{
				m_CredentialsParams.Name = m_tbName.Text;
				m_CredentialsParams.UserName = m_tbUserName.Text;
				m_CredentialsParams.Domain = m_tbDomain.Text;
				m_CredentialsParams.UseLocalComputer = cbUseLocalComputer.Checked;
				m_CredentialsParams.PasswordPrompt = cbPasswordPrompt.Checked;
				m_CredentialsParams.Description = m_tbDescription.Text;
				if (m_PasswordChanged)
				{
					m_CredentialsParams.Password = vSecureIT2.SetClearTextPassword(m_tbPassword.Text);
					m_CredentialsParams.DecryptionError = false;
					m_PasswordChanged = false;
				}
				return m_CredentialsParams;
			}
			set
			{
				m_Loading = true;
				m_CredentialsParams = value;

				m_tbName.Text = value.Name;
				m_tbUserName.Text = value.UserName;
				m_tbDomain.Text = value.Domain;
				cbUseLocalComputer.Checked = value.UseLocalComputer;
				cbPasswordPrompt.Checked = value.PasswordPrompt;
				m_tbDescription.Text = value.Description;

				// A password that cannot be decrypted (another user's key) is shown empty.
				string password = String.Empty;
				if (value.Password != null && !value.DecryptionError)
				{
					try
					{
						password = vSecureIT2.GetClearTextPassword(value.Password);
					}
					catch (Exception)
					{
					}
				}
				m_tbPassword.Text = password;
				m_tbConfPassword.Text = password;
				m_PasswordChanged = false;
				m_UserNameEntered = m_Modify;

				ShowAccessLevel();
				m_Loading = false;
				CheckCanOK();
			}
		}

		#endregion

		#region Private Methods

		private void ShowAccessLevel()
		{
			lblAccessLevelValue.Text = m_CredentialsParams.Private ? Properties.Resources.CredentialsProperties_Private_Text : Properties.Resources.CredentialsProperties_Public_Text;
			btnMakePublic.Visible = m_CredentialsParams.Private;
		}

		private void CheckCanOK()
		{
			if (m_CredentialsCanOK != null)
			{
				m_CredentialsCanOK(m_tbName.Text.Length > 0 && (cbPasswordPrompt.Checked || m_tbPassword.Text == m_tbConfPassword.Text));
			}
		}

		#endregion

		#region Event Handlers

		private void m_tbName_TextChanged(object sender, EventArgs e)
		{
			if (m_AutoFillUserName && !m_UserNameEntered && !m_Loading)
			{
				m_tbUserName.Text = m_tbName.Text;
			}
			CheckCanOK();
		}

		private void m_tbUserName_Enter(object sender, EventArgs e)
		{
			m_UserNameEntered = true;
		}

		/// <summary>
		/// The domain is not used while the computer's own name is taken as domain.
		/// </summary>
		private void cbUseLocalComputer_CheckedChanged(object sender, EventArgs e)
		{
			m_tbDomain.Enabled = !cbUseLocalComputer.Checked;
		}

		private void Password_TextChanged(object sender, EventArgs e)
		{
			if (!m_Loading)
			{
				m_PasswordChanged = true;
			}
			CheckCanOK();
		}

		/// <summary>
		/// A prompted password is not stored, so the password boxes are off.
		/// </summary>
		private void cbPasswordPrompt_CheckedChanged(object sender, EventArgs e)
		{
			m_tbPassword.Enabled = !cbPasswordPrompt.Checked;
			m_tbConfPassword.Enabled = !cbPasswordPrompt.Checked;
			CheckCanOK();
		}

		/// <summary>
		/// After a confirmation the credentials become public; a form that shows them is told so.
		/// </summary>
		private void btnMakePublic_Click(object sender, EventArgs e)
		{
			if (MessageHandler.ShowMessage(Properties.Resources.CredentialsProperties_MakePublicQuestion_Text, MessageTypes.Question, String.Empty, false, MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}

			m_CredentialsParams.Private = false;
			ShowAccessLevel();

			ICredentialsForm form = FindForm() as ICredentialsForm;
			if (form != null)
			{
				form.MakePublic();
			}
		}

		#endregion
	}
}
