/*
 * Shows a read-only license agreement in a fixed-size dialog whose only button closes it. The
 * constructor builds the controls and sets the translated title and button text. It then loads an
 * RTF resource into the rich text box from the assembly named by the jalraLia module's license
 * data.
 */
using System; 
using System.Text; 
using System.Threading; 
using System.Windows.Forms; 
using prileno.vCCAPI; 
using prileno.vCCAPI.Modules; 
using prileno.vCCAPI.Resources; 
using prileno.vCCCommonLib.Configuration; 
using prileno.vCCCommonLib.Factory; 
using prileno.vCCCommonLib.ModuleAccess; 
using prileno.vCCCommonLib;
using System.IO;

using System.Reflection; 

namespace prileno.vCCDesktopFrontend.Dialogs
{
	public class DialogEULA : System.Windows.Forms.Form
	{
		private Button buttonCancel;
		private Panel panel2;
		private RichTextBox richTextBoxEula;
		
		private System.ComponentModel.Container components = null;

		public DialogEULA() : base()
		{
			this.InitializeComponent();
			this.Text = prileno.vCCCommonLib.Configuration.GetResources.Res("DialogEula.Title.Text");

			//// Translations
			this.buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);

			// Text
			if (Thread.CurrentThread.CurrentUICulture.LCID == 1031)
			{
				// The German RTF is used only when the UI culture's LCID is 1031, and every other
				// culture gets the English resource.
				IModuleComplete license = ModuleAccessor.GetModule(ModuleTypes.jalraLia);
				Assembly assembly = Assembly.LoadFrom(license.ModuleData.LicenseModule.DllName);
				Stream myStream = assembly.GetManifestResourceStream("prileno.jalraLiaResources.Eula.License_Agreement_DE.rtf");
				this.richTextBoxEula.LoadFile(myStream, RichTextBoxStreamType.RichText);
			}
			else
			{
				// Both branches load the assembly from the module's DllName each time the dialog
				// is built. Only the resource name differs.
				IModuleComplete license = ModuleAccessor.GetModule(ModuleTypes.jalraLia);
				Assembly assembly = Assembly.LoadFrom(license.ModuleData.LicenseModule.DllName);
				Stream myStream = assembly.GetManifestResourceStream("prileno.jalraLiaResources.Eula.License_Agreement_EN.rtf");
				this.richTextBoxEula.LoadFile(myStream, RichTextBoxStreamType.RichText);
			}
		}

		/// <summary>
		/// Disposes the designer components only on explicit disposal, then lets the base form
		/// release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.richTextBoxEula = new System.Windows.Forms.RichTextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// richTextBoxEula
			// 
			this.richTextBoxEula.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBoxEula.Location = new System.Drawing.Point(8, 8);
			this.richTextBoxEula.Name = "richTextBoxEula";
			this.richTextBoxEula.ReadOnly = true;
			this.richTextBoxEula.Size = new System.Drawing.Size(618, 419);
			this.richTextBoxEula.TabIndex = 3;
			this.richTextBoxEula.Text = "";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.buttonCancel);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(8, 427);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.panel2.Size = new System.Drawing.Size(618, 31);
			this.panel2.TabIndex = 2;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.buttonCancel.Location = new System.Drawing.Point(543, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// DialogEULA
			// 
			this.AcceptButton = this.buttonCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(634, 466);
			this.ControlBox = false;
			this.Controls.Add(this.richTextBoxEula);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogEULA";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.ShowInTaskbar = false;
			this.Text = "End User Licence Agreement";
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// This button is both AcceptButton and CancelButton, so Enter and Escape also reach it.
		/// Every dismissal therefore closes the dialog with DialogResult.Cancel.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
