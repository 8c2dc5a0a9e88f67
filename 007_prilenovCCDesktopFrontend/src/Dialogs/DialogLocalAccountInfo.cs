/*
 * Single-input dialog with two modes chosen in the constructor: pasted account information in a
 * tall multiline box, or a user name on one line. The caller reads the result through AccountInfo
 * or Username. Both work on the text box content at the moment they are read, because nothing is
 * parsed when OK is pressed. OK is enabled only while the trimmed text is not empty.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.ModuleAccess;

namespace prileno.vCCDesktopFrontend.Dialogs
{
	/// <summary>
	/// Asks for an account to assign to a role: either the account information a local user got
	/// on his clipboard at a logon without roles (Base64 of the AccountInfo XML), or a plain user
	/// name.
	/// </summary>
	public class DialogLocalAccountInfo : System.Windows.Forms.Form
	{
		#region Data
		private bool m_LocalAccountInfo;
		private System.Windows.Forms.Label labelInput;
		private System.Windows.Forms.TextBox textBoxInput;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		#endregion

		#region Constructor
		/// <param name="localAccountInfo">true: paste the account information of a local account;
		/// false: enter a user name.</param>
		public DialogLocalAccountInfo(bool localAccountInfo)
		{
			InitializeComponent();

			m_LocalAccountInfo = localAccountInfo;
			Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.users2.ico");
			// Pasted account information can be long, so the box is made multiline, 80 pixels
			// high, with a vertical scroll bar.
			if (m_LocalAccountInfo)
			{
				this.Text = GetResources.Res("DialogAuthorization.ContextMenu.AddLocalAccount.Text");
				this.textBoxInput.Multiline = true;
				this.textBoxInput.Height = 80;
				this.textBoxInput.ScrollBars = ScrollBars.Vertical;
			}
			else
			{
				this.Text = GetResources.Res("DialogAuthorization.ContextMenu.UsernamePwd.Text");
			}
			if (this.Text != null)
			{
				this.Text = this.Text.Replace("...", string.Empty);
			}
			// The label repeats the cleaned window title as the input prompt.
			this.labelInput.Text = this.Text;
			this.buttonOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
			this.buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
			textBoxInput_TextChanged(null, null);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// The account read from the pasted information; null when it has a wrong format.
		/// </summary>
		public AccountInfo AccountInfo
		{
			get
			{
				try
				{
					// The input is decoded again on each read. Surrounding spaces and line breaks
					// are trimmed first, since they are not valid Base64.
					byte[] data = Convert.FromBase64String(textBoxInput.Text.Trim());
					XmlSerializer serializer = new XmlSerializer(typeof(AccountInfo));
					using (MemoryStream stream = new MemoryStream(data))
					{
						return (AccountInfo)serializer.Deserialize(stream);
					}
				}
				catch (Exception)
				{
					// Invalid Base64, malformed XML or XML that is not an AccountInfo all end
					// here, so callers must check for null instead of catching exceptions.
					return null;
				}
			}
		}

		public string Username
		{
			get { return textBoxInput.Text.Trim(); }
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelInput = new System.Windows.Forms.Label();
			this.textBoxInput = new System.Windows.Forms.TextBox();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelInput
			// 
			this.labelInput.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelInput.Location = new System.Drawing.Point(8, 8);
			this.labelInput.Name = "labelInput";
			this.labelInput.Size = new System.Drawing.Size(368, 20);
			this.labelInput.TabIndex = 0;
			this.labelInput.Text = "Account:";
			// 
			// textBoxInput
			// 
			this.textBoxInput.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxInput.Location = new System.Drawing.Point(8, 28);
			this.textBoxInput.Name = "textBoxInput";
			this.textBoxInput.Size = new System.Drawing.Size(368, 20);
			this.textBoxInput.TabIndex = 1;
			this.textBoxInput.TextChanged += new System.EventHandler(this.textBoxInput_TextChanged);
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.buttonOK);
			this.panelButtons.Controls.Add(this.buttonCancel);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(8, 126);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(368, 32);
			this.panelButtons.TabIndex = 2;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(200, 8);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(288, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			// 
			// DialogLocalAccountInfo
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(384, 166);
			this.Controls.Add(this.textBoxInput);
			this.Controls.Add(this.labelInput);
			this.Controls.Add(this.panelButtons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogLocalAccountInfo";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Account";
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Event Handler
		private void textBoxInput_TextChanged(object sender, System.EventArgs e)
		{
			// Trimming keeps OK disabled for input made only of spaces or line breaks.
			buttonOK.Enabled = textBoxInput.Text.Trim().Length > 0;
		}
		#endregion
	}
}
