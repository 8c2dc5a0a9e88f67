/*
 * Shows a message dialog that each user can turn off for good, one message at a time. The
 * constructor reads a stored setting keyed by the user identity's FullName and the message's
 * UserSettingTypes value. If that setting is 1, the form is left unconfigured and HasToBeDisplayed
 * is false, so callers should check that property before showing the form. Otherwise LocaliceForm
 * fills in the text, buttons, icon and title. Pressing OK or Yes with the checkbox ticked stores 1
 * for that message, so the next dialog built for the same message and user is not displayed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.User;

namespace prileno.vCCCommonLib.Dialogs
{
	public class DialogOptionalMsg : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.PictureBox pbQuestion;
		internal System.Windows.Forms.Button btnNo;
		internal System.Windows.Forms.Button btnYes;
		internal System.Windows.Forms.PictureBox pbStop;
		internal System.Windows.Forms.PictureBox pbWarning;
		internal System.Windows.Forms.Label lblText;
		internal System.Windows.Forms.PictureBox pbInformation;
		internal System.Windows.Forms.PictureBox pbForbidden;
		internal System.Windows.Forms.PictureBox pbAbout;
		internal System.Windows.Forms.CheckBox cbxShowAgain;
		internal System.Windows.Forms.Button btnOK;
		private bool hasToBeDisplayed;
		private UserSettingTypes messageID;

		public DialogOptionalMsg(string text, DisplayMode displayMode, Style style, UserSettingTypes messID)
		{
			InitializeComponent();
			// The question icon is loaded here rather than in InitializeComponent, so it is set
			// even when the message is suppressed.
			this.pbQuestion.Image = ModuleAccessor.GetImage32FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.about.ico");

			this.messageID = messID;

			// Only a stored value of exactly 1 suppresses the message. A missing setting or a
			// failed lookup reads as 0, so the dialog is shown.
			if (ReadValue(messageID) == 1)			
                hasToBeDisplayed = false;
            else
            {
                this.hasToBeDisplayed = true;
                LocaliceForm(text, displayMode, style);
            }
		}

		public bool HasToBeDisplayed
		{
			get
			{
				return hasToBeDisplayed;
			}
		}

		private void LocaliceForm(string text, DisplayMode displayMode, Style style)
		{
			this.lblText.Text = text;

			// Any style other than YesNo falls back to a single OK button.
			switch(style)
			{
				case Style.OKOnly:
					this.btnYes.Visible = false;
					this.btnNo.Visible = false;
					this.btnOK.Visible = true;
					this.btnOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
					break;
				case Style.YesNo:
					this.btnYes.Visible = true;
					this.btnNo.Visible = true;
					this.btnOK.Visible = false;
					this.btnNo.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonNo);
					this.btnYes.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonYes);
					break;
				default:
					this.btnYes.Visible = false;
					this.btnNo.Visible = false;
					this.btnOK.Visible = true;
					this.btnOK.Text= ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
					break;
			}

			this.cbxShowAgain.Text= GetResources.Res("DialogOptionalMsg.Label.Checkbox");
			
			//to prevent displaying all icons:
			this.pbAbout.Visible = false;
			this.pbForbidden.Visible = false;
			this.pbInformation.Visible = false;
			this.pbWarning.Visible = false;
			this.pbStop.Visible = false;
            pbQuestion.Visible = false;

            // Formtitle setzen
            this.Text = prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName);
		
			// About, Information and Question replace the product-name title with the about title.
			// Forbidden, Warning and Stopp keep the product name, and an unlisted mode shows the
			// about icon.
			switch(displayMode)
			{
				case DisplayMode.About:
                    this.Text = prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.VCCSTANDARD_TITLE_ABOUT);
					this.pbAbout.Visible = true;
                    
					break;

				case DisplayMode.Forbidden:
					this.pbForbidden.Visible = true;
					break;

				case DisplayMode.Information:
                    this.Text = prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.VCCSTANDARD_TITLE_ABOUT);
					this.pbInformation.Visible = true;
					break;

				case DisplayMode.Warning:
					this.pbWarning.Visible = true;
					break;

				case DisplayMode.Stopp:
					this.pbStop.Visible = true;
					break;

				case DisplayMode.Question:
                    this.Text = prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.VCCSTANDARD_TITLE_ABOUT);
					this.pbQuestion.Visible = true;
					break;

				default:
					this.pbAbout.Visible = true;
					break;
			}
		}

		/// <summary>
		/// Save errors are swallowed, so a failed save only means the message appears again next
		/// time.
		/// </summary>
		private static void WriteValue(UserSettingTypes messId)
		{
			try
			{
				UserSetting userSetting = new UserSetting();
				userSetting.UserSetting1 = 1;
				UserSettingsDb.SaveUserSettings(vCCUser.GetUserIdentity().FullName, messId, userSetting);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns the stored flag, or 0 when nothing is stored or the lookup throws.
		/// </summary>
		private static int ReadValue(UserSettingTypes messId) 
		{
			try
			{
				UserSetting userSetting = UserSettingsDb.GetUserSettings(vCCUser.GetUserIdentity().FullName, messId);

				if(userSetting != null)
					return userSetting.UserSetting1;

				return 0;
			}
			catch  
			{
				return 0;
			}
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogOptionalMsg));
            this.pbQuestion = new System.Windows.Forms.PictureBox();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.pbStop = new System.Windows.Forms.PictureBox();
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.lblText = new System.Windows.Forms.Label();
            this.pbInformation = new System.Windows.Forms.PictureBox();
            this.pbForbidden = new System.Windows.Forms.PictureBox();
            this.pbAbout = new System.Windows.Forms.PictureBox();
            this.cbxShowAgain = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbQuestion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbForbidden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAbout)).BeginInit();
            this.SuspendLayout();
            // 
            // pbQuestion
            // 
            this.pbQuestion.Location = new System.Drawing.Point(16, 40);
            this.pbQuestion.Name = "pbQuestion";
            this.pbQuestion.Size = new System.Drawing.Size(32, 32);
            this.pbQuestion.TabIndex = 38;
            this.pbQuestion.TabStop = false;
            // 
            // btnNo
            // 
            this.btnNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNo.Location = new System.Drawing.Point(152, 136);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 23);
            this.btnNo.TabIndex = 37;
            this.btnNo.Text = "No";
            // 
            // btnYes
            // 
            this.btnYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnYes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnYes.Location = new System.Drawing.Point(72, 136);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(75, 23);
            this.btnYes.TabIndex = 36;
            this.btnYes.Text = "Yes";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // pbStop
            // 
            this.pbStop.Image = ((System.Drawing.Image)(resources.GetObject("pbStop.Image")));
            this.pbStop.Location = new System.Drawing.Point(16, 40);
            this.pbStop.Name = "pbStop";
            this.pbStop.Size = new System.Drawing.Size(40, 32);
            this.pbStop.TabIndex = 35;
            this.pbStop.TabStop = false;
            // 
            // pbWarning
            // 
            this.pbWarning.Image = ((System.Drawing.Image)(resources.GetObject("pbWarning.Image")));
            this.pbWarning.Location = new System.Drawing.Point(16, 40);
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.Size = new System.Drawing.Size(32, 32);
            this.pbWarning.TabIndex = 34;
            this.pbWarning.TabStop = false;
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(64, 16);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(224, 80);
            this.lblText.TabIndex = 33;
            this.lblText.Text = "text";
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbInformation
            // 
            this.pbInformation.Image = ((System.Drawing.Image)(resources.GetObject("pbInformation.Image")));
            this.pbInformation.Location = new System.Drawing.Point(16, 40);
            this.pbInformation.Name = "pbInformation";
            this.pbInformation.Size = new System.Drawing.Size(32, 32);
            this.pbInformation.TabIndex = 32;
            this.pbInformation.TabStop = false;
            // 
            // pbForbidden
            // 
            this.pbForbidden.Image = ((System.Drawing.Image)(resources.GetObject("pbForbidden.Image")));
            this.pbForbidden.Location = new System.Drawing.Point(16, 40);
            this.pbForbidden.Name = "pbForbidden";
            this.pbForbidden.Size = new System.Drawing.Size(32, 32);
            this.pbForbidden.TabIndex = 31;
            this.pbForbidden.TabStop = false;
            // 
            // pbAbout
            // 
            this.pbAbout.Location = new System.Drawing.Point(16, 32);
            this.pbAbout.Name = "pbAbout";
            this.pbAbout.Size = new System.Drawing.Size(40, 32);
            this.pbAbout.TabIndex = 30;
            this.pbAbout.TabStop = false;
            // 
            // cbxShowAgain
            // 
            this.cbxShowAgain.Location = new System.Drawing.Point(16, 104);
            this.cbxShowAgain.Name = "cbxShowAgain";
            this.cbxShowAgain.Size = new System.Drawing.Size(216, 24);
            this.cbxShowAgain.TabIndex = 29;
            this.cbxShowAgain.Text = "Diese Meldung nicht mehr anzeigen";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(104, 136);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // DialogOptionalMsg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(296, 166);
            this.Controls.Add(this.pbQuestion);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.pbStop);
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.pbInformation);
            this.Controls.Add(this.pbForbidden);
            this.Controls.Add(this.pbAbout);
            this.Controls.Add(this.cbxShowAgain);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogOptionalMsg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DialogOptionalMsg";
            ((System.ComponentModel.ISupportInitialize)(this.pbQuestion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbForbidden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAbout)).EndInit();
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Both btnYes and btnOK use this handler. btnNo has none, so closing with No never stores
		/// the suppression, even when the box is ticked.
		/// </summary>
		private void btnYes_Click(object sender, System.EventArgs e)
		{
			if (this.cbxShowAgain.Checked == true)
			{
				WriteValue(messageID);
			}
		}
	}
}
