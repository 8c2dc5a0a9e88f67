/*
 * Hosts the database connection user control in a fixed-size modal dialog and exposes the
 * connection string the control produces.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using prileno.vCCCommonLib.Configuration;

namespace prileno.vCCCommonLib.Dialogs
{
	public class DialogDBConn : System.Windows.Forms.Form
	{
		private UserControlDBConn userControlDBConn;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Defaults to no previous connection string, with password encryption and integrated
		/// authentication both enabled.
		/// </summary>
		public DialogDBConn()
		{
			initializeForm(String.Empty, true, true);	
		}

		public DialogDBConn(string oldConnectionString, bool encryptPasswordWithvSIT, bool allowIntegrated)
		{
			initializeForm(oldConnectionString, encryptPasswordWithvSIT, allowIntegrated);
		}

		private void initializeForm(string oldConnectionString, bool encryptPwd, bool allowIntegrated)
		{
			InitializeComponent();

			Text = GetResources.Res("DialogDBConn.Title.Text");
			Text = GetResources.Res("DialogDBConn.GroupBox.Text");

			userControlDBConn.ConfigureControl(oldConnectionString, encryptPwd, allowIntegrated);

			// Mapping the control's buttons lets Enter and Escape act as OK and Cancel for the
			// whole dialog.
			AcceptButton = userControlDBConn.buttonOk;
			CancelButton = userControlDBConn.buttonCancel;
		}

		/// <summary>
		/// Reads straight from the embedded control, so it returns whatever the control holds at
		/// the moment it is queried.
		/// </summary>
		public string NewConnString
		{
			get
			{
				return userControlDBConn.NewConnString;			
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.userControlDBConn = new prileno.vCCCommonLib.Dialogs.UserControlDBConn();
			this.SuspendLayout();
			// 
			// userControlDBConn
			// 
			this.userControlDBConn.Location = new System.Drawing.Point(8, 8);
			this.userControlDBConn.Name = "userControlDBConn";
			this.userControlDBConn.Size = new System.Drawing.Size(288, 248);
			this.userControlDBConn.TabIndex = 0;
			// 
			// DialogDBConn
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(304, 263);
			this.Controls.Add(this.userControlDBConn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogDBConn";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DialogDBConn";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
