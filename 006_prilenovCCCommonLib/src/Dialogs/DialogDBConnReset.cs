using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using prileno.vCCCommonLib.Configuration;

namespace prileno.vCCCommonLib.Dialogs {
	/// <summary>
	/// Der Dialog zum erneuten Eingeben der Connection-Daten
	/// </summary>
    public class DialogDBConnReset : System.Windows.Forms.Form {
        private System.ComponentModel.Container components;
		private Label labelConnInfo;
		private Label labelConnMessage;
		private UserControlDBConn userControlDBConn;

		/// <summary>
		/// initialisiert ein neues Formular
		/// </summary>
		public DialogDBConnReset() {
            // No previous connection string is shown, and both vSIT password encryption and
            // integrated security are allowed.
            initializeForm(String.Empty, true, true);
		}

		/// <summary>
		/// initialisiert ein neues Formular mit den übergebenen Parametern 
		/// </summary>
		/// <param name="oldConnectionString">die alte Connection</param>
		/// <param name="encryptPasswordWithvSIT">gibt an ob vSIT für das verschlüsseln des Paßwortes verwendet werden soll</param>
		public DialogDBConnReset(string oldConnectionString, bool encryptPasswordWithvSIT, bool allowIntegrated) {
            initializeForm(oldConnectionString, encryptPasswordWithvSIT, allowIntegrated);
		}

        private void initializeForm(string oldConnectionString, bool encryptPwd, bool allowIntegrated) {
            this.InitializeComponent();
            // Runs after InitializeComponent so the resource texts replace the designer's English
            // defaults.
            this.Text = GetResources.Res("DialogDBConnReset.Title.Text");

            this.labelConnMessage.Text = GetResources.Res("DialogDBConnReset.labelConnMessage.Text");
            this.labelConnInfo.Text = GetResources.Res("DialogDBConnReset.labelConnInfo.Text");
            this.userControlDBConn.ConfigureControl(oldConnectionString, encryptPwd, allowIntegrated);
            // Enter and Esc trigger the embedded control's OK and Cancel buttons.
            this.AcceptButton = this.userControlDBConn.buttonOk;
            this.CancelButton = this.userControlDBConn.buttonCancel;
        }

		/// <summary>
		/// Die neue Connection
		/// </summary>
		public string NewConnString {
			get {
				return this.userControlDBConn.NewConnString;
			}
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(this.components != null) {
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Ersetzt die alte Connection mit der neuen Connection in der Config-Datei
		/// </summary>
		/// <param name="oldConn">die alte Connection</param>
		/// <param name="newConn">die neue Connection</param>
		public static void ReplaceConfig(string oldConn, string newConn) {
			// The application configuration file of the current AppDomain.
			string filename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
			string line;
			string content = "";
			
			FileStream fs = null;
			StreamReader tr = null;
			try {
				fs = new FileStream( filename, FileMode.Open, FileAccess.Read );
				tr = new StreamReader( fs, Encoding.UTF8 );

				// Rebuilding line by line turns every line ending into Environment.NewLine and
				// adds one after the last line.
				while( ( line = tr.ReadLine() ) != null ) {
					content += line + System.Environment.NewLine;
				}
			}
			finally {
				if( tr != null ) {
					tr.Close();
				}
				if( fs != null ) {
					fs.Close();
				}
			}

			FileStream fs2 = null;
			StreamWriter tw = null;
			try {
				// FileMode.Create empties the file first. The full content is written back even
				// when oldConn is empty or does not occur, and the StreamWriter adds a UTF-8 byte
				// order mark.
				fs2 = new FileStream( filename, FileMode.Create, FileAccess.Write );
				tw = new StreamWriter( fs2, Encoding.UTF8 );

				// String.Replace is ordinal and case-sensitive, and it replaces every occurrence.
				if( !String.IsNullOrEmpty( oldConn ) && content.IndexOf( oldConn ) >= 0 ) {
					content = content.Replace( oldConn, newConn );
				}
				tw.Write( content );
				tw.Flush();
			}
			finally {
				if( tw != null ) {
					tw.Close();
				}
				if( fs2 != null ) {
					fs2.Close();
				}
			}
		}

		#region Vom Windows Form Designer generierter Code

	
		/// <summary>
		/// Benötigte Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.labelConnInfo = new System.Windows.Forms.Label();
			this.labelConnMessage = new System.Windows.Forms.Label();
			this.userControlDBConn = new prileno.vCCCommonLib.Dialogs.UserControlDBConn();
			this.SuspendLayout();
			// 
			// labelConnInfo
			// 
			this.labelConnInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelConnInfo.Location = new System.Drawing.Point(8, 32);
			this.labelConnInfo.Name = "labelConnInfo";
			this.labelConnInfo.Size = new System.Drawing.Size(280, 40);
			this.labelConnInfo.TabIndex = 9;
			this.labelConnInfo.Text = "The database could not be reached. Please reenter the database Connection Informa" +
				"tion.";
			// 
			// labelConnMessage
			// 
			this.labelConnMessage.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelConnMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelConnMessage.Location = new System.Drawing.Point(8, 8);
			this.labelConnMessage.Name = "labelConnMessage";
			this.labelConnMessage.Size = new System.Drawing.Size(288, 16);
			this.labelConnMessage.TabIndex = 8;
			this.labelConnMessage.Text = "Reset your Database-Connection";
			this.labelConnMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// userControlDBConn
			// 
			this.userControlDBConn.Location = new System.Drawing.Point(8, 72);
			this.userControlDBConn.Name = "userControlDBConn";
			this.userControlDBConn.Size = new System.Drawing.Size(288, 248);
			this.userControlDBConn.TabIndex = 10;
			// 
			// DialogDBConnReset
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(304, 327);
			this.Controls.Add(this.userControlDBConn);
			this.Controls.Add(this.labelConnInfo);
			this.Controls.Add(this.labelConnMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogDBConnReset";
			this.ShowInTaskbar = false;
			this.Text = "DialogDBConnReset";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
