/*
 * A wizard page that collects one file name for an export or an import. ExportConfiguration,
 * FileFilter and ShowOverwriteCheckBox only store values in fields. Those values are read when the
 * browse button is clicked, when the text is validated and when the page is activated. The browse
 * button opens a save or open dialog, and the chosen name goes into the text box. Its TextChanged
 * handler then checks the name and enables or disables the wizard's Next button. Because that
 * check casts WizardTemplate to DialogWizardTemplate, the template must be assigned before the
 * text changes or the page is activated.
 */
using System;
using System.Windows.Forms;
using System.IO;

using prileno.vCCCommonLib.Dialogs;
using prileno.vCCCommonLib.Configuration;
using prileno.CommonLib.Helper;
using prileno.vCCAPI.Wizard;
using prileno.vCCAPI.Resources;

namespace prileno.vCCCommonLib.Controls.ImportExport
{
	/// <summary>
	/// Wizard page for choosing the file of an export or import; the sibling of
	/// SelectStandardFolderControl. Set ExportConfiguration, FileFilter and ShowOverwriteCheckBox
	/// before the page is activated, because the texts and the check box are set up from them then.
	/// </summary>
	public class SelectStandardFileControl : UserControl, IWizardUserControl, IWizardUserControlAccessParent, IWizardUserControlActivated
	{
		private System.ComponentModel.IContainer components;
		private Label labelSelectFeature;
		private TextBox textBoxFileName;
		private Button buttonBrowse;
		private Label labelClickFinish;
		private Panel panel1;
		private Panel panel2;
		private Panel panel3;
		private Panel panel5;
		private Panel panel4;
		private CheckBox checkBoxOverwrite;
		/// <summary>
		/// Assigned through WizardTemplate. Read only by the validation, which reaches the
		/// template's Next button through it.
		/// </summary>
		private IDialogWizardTemplate m_WizardTemplate;
		/// <summary>
		/// Takes effect only on import.
		/// </summary>
		private bool m_ShowOverwrite;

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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelSelectFeature = new System.Windows.Forms.Label();
			this.textBoxFileName = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.labelClickFinish = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.checkBoxOverwrite = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelSelectFeature
			// 
			this.labelSelectFeature.AutoSize = true;
			this.labelSelectFeature.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelSelectFeature.Location = new System.Drawing.Point(12, 19);
			this.labelSelectFeature.Name = "labelSelectFeature";
			this.labelSelectFeature.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.labelSelectFeature.Size = new System.Drawing.Size(133, 14);
			this.labelSelectFeature.TabIndex = 1;
			this.labelSelectFeature.Text = "Choose a file for the export";
			// 
			// textBoxFileName
			// 
			this.textBoxFileName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxFileName.Location = new System.Drawing.Point(0, 1);
			this.textBoxFileName.Name = "textBoxFileName";
			this.textBoxFileName.Size = new System.Drawing.Size(431, 20);
			this.textBoxFileName.TabIndex = 2;
			this.textBoxFileName.TextChanged += new System.EventHandler(this.textBoxFileName_TextChanged);
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.AutoSize = true;
			this.buttonBrowse.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonBrowse.Dock = System.Windows.Forms.DockStyle.Right;
			this.buttonBrowse.Location = new System.Drawing.Point(441, 6);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(26, 23);
			this.buttonBrowse.TabIndex = 3;
			this.buttonBrowse.Text = "...";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.button1_Click);
			// 
			// labelClickFinish
			// 
			this.labelClickFinish.AutoSize = true;
			this.labelClickFinish.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelClickFinish.Location = new System.Drawing.Point(12, 12);
			this.labelClickFinish.Name = "labelClickFinish";
			this.labelClickFinish.Size = new System.Drawing.Size(148, 13);
			this.labelClickFinish.TabIndex = 4;
			this.labelClickFinish.Text = "Click Finish to start the export.";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.labelClickFinish);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 232);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(12, 12, 0, 0);
			this.panel1.Size = new System.Drawing.Size(491, 40);
			this.panel1.TabIndex = 8;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.checkBoxOverwrite);
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Controls.Add(this.labelSelectFeature);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(12, 19, 0, 0);
			this.panel2.Size = new System.Drawing.Size(491, 232);
			this.panel2.TabIndex = 9;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.panel5);
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Controls.Add(this.buttonBrowse);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(12, 33);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(0, 6, 12, 6);
			this.panel3.Size = new System.Drawing.Size(479, 35);
			this.panel3.TabIndex = 8;
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel4.Location = new System.Drawing.Point(431, 6);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(10, 23);
			this.panel4.TabIndex = 4;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.textBoxFileName);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Location = new System.Drawing.Point(0, 6);
			this.panel5.Name = "panel5";
			this.panel5.Padding = new System.Windows.Forms.Padding(0, 1, 0, 2);
			this.panel5.Size = new System.Drawing.Size(431, 23);
			this.panel5.TabIndex = 5;
			// 
			// checkBoxOverwrite
			// 
			this.checkBoxOverwrite.AutoSize = true;
			this.checkBoxOverwrite.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkBoxOverwrite.Location = new System.Drawing.Point(12, 68);
			this.checkBoxOverwrite.Name = "checkBoxOverwrite";
			this.checkBoxOverwrite.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.checkBoxOverwrite.Size = new System.Drawing.Size(479, 21);
			this.checkBoxOverwrite.TabIndex = 9;
			this.checkBoxOverwrite.Text = "Overwrite existing data";
			this.checkBoxOverwrite.UseVisualStyleBackColor = true;
			this.checkBoxOverwrite.Visible = false;
			// 
			// SelectStandardFileControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "SelectStandardFileControl";
			this.Size = new System.Drawing.Size(491, 272);
			this.Load += new System.EventHandler(this.SelectStandardFile_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Export unless ExportConfiguration is set to false. It picks the dialog type, the
		/// validation rule and all texts.
		/// </summary>
		private bool m_Export = true;
		/// <summary>
		/// An empty filter leaves the file dialog without a type list.
		/// </summary>
		private string m_FileFilter = string.Empty;

		public SelectStandardFileControl()
		{
			InitializeComponent();
		}

		#region Interface IWizardUserControl

		public string FileName
		{
			get { return textBoxFileName.Text; }
		}

		public bool ExportConfiguration
		{
			set { m_Export = value; }
		}

		/// <summary>
		/// Filter of the file dialog, e.g. "csv files (*.csv)|*.csv".
		/// </summary>
		public string FileFilter
		{
			set { m_FileFilter = value; }
		}

		public bool ShowOverwriteCheckBox
		{
			set { m_ShowOverwrite = value; }
		}

		/// <summary>
		/// Unchecked unless the user checks it. In export the box stays hidden, so this stays false
		/// there.
		/// </summary>
		public bool OverwriteData
		{
			get { return checkBoxOverwrite.Checked; }
		}
		#endregion

		#region vC CreateWizard IDialogWizardUserControl Members

		public string HeaderDescription
		{
			get
			{
				if(m_Export)
					return GetResources.Res("DialogImportExport.StandardFile.Export.HeaderDescription.Text");
				else
					return GetResources.Res("DialogImportExport.StandardFile.Import.HeaderDescription.Text");
			}
		}

		public string HeaderTitle
		{
			get
			{
				if(m_Export)
					return GetResources.Res("DialogImportExport.StandardFile.Export.HeaderTitle.Text");
				else
					return GetResources.Res("DialogImportExport.StandardFile.Import.HeaderTitle.Text");
			}
		}

		#region IWizardUserControl Members

		/// <summary>
		/// Always passes, because an unusable name has already kept Next disabled.
		/// </summary>
		public bool ValidateDetails()
		{
			return true;
		}

		public bool WelcomePage
		{
			get { return false; }
		}

		#endregion

		#endregion

		private void button1_Click(object sender, EventArgs e)
		{
			FileDialog dialog;
			if(m_Export)
			{
				dialog = new SaveFileDialog();
			}
			else
			{
				dialog = new OpenFileDialog();
				((OpenFileDialog)dialog).CheckFileExists = true;
			}
			dialog.Filter = m_FileFilter;
			// Seeds the dialog with the current text, so a name that was already typed is
			// preselected.
			dialog.FileName = textBoxFileName.Text;
			if(dialog.ShowDialog() == DialogResult.OK)
			{
				// Setting Text raises TextChanged, which checks the name again and updates Next.
				textBoxFileName.Text = dialog.FileName;
			}
			dialog.Dispose();
		}

		#region IWizardUserControl Members

		public IDialogWizardTemplate WizardTemplate
		{
			get
			{
				return m_WizardTemplate;
			}
			set
			{
				m_WizardTemplate = value;
			}
		}

		#endregion

		/// <summary>
		/// Next is enabled only for a usable file name: for export one whose folder exists, for
		/// import an existing file. Empty text and any exception count as invalid.
		/// m_WizardTemplate must be a DialogWizardTemplate, or the cast throws.
		/// </summary>
		private void textBoxFileName_TextChanged(object sender, EventArgs e)
		{
			bool valid = false;
			try
			{
				if(textBoxFileName.Text != string.Empty)
				{
					// For example, export "C:\data\out.csv" is valid if C:\data exists, while
					// "C:\data\" has an empty file name and is not. A relative name is resolved
					// against the current directory by GetFullPath.
					if(m_Export)
						valid = Path.GetFileName(textBoxFileName.Text) != string.Empty
							&& Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(textBoxFileName.Text)));
					else
						valid = File.Exists(textBoxFileName.Text);
				}
			}
			catch(Exception)
			{
				// Malformed paths that make the Path or file methods throw end up here and leave
				// Next disabled.
				valid = false;
			}
			((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = valid;
		}

		private void SelectStandardFile_Load(object sender, EventArgs e)
		{
			buttonBrowse.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonBrowseWithDots);
			checkBoxOverwrite.Text = GetResources.Res("DialogImportExport.CheckBox.Overwrite.Text");
		}

		#region CreateWizard Member
		public void UserControlActivated()
		{
			// Checks text that was set before activation, so an empty box starts with Next
			// disabled.
			textBoxFileName_TextChanged(null, null);

			if(m_Export)
			{
                labelClickFinish.Text = GetResources.Res("DialogImportExport.StandardFile.ExportFinish.Text");
                labelSelectFeature.Text = GetResources.Res("ExportWizard.SelectStandardFile.Export.Text");
				// Export stops here, so the overwrite box keeps its current visibility, which
				// is hidden by default.
				return;
			}
			else
			{
                labelClickFinish.Text = GetResources.Res("DialogImportExport.StandardFile.ImportFinish.Text");
                labelSelectFeature.Text = GetResources.Res("ExportWizard.SelectStandardFile.Import.Text");
			}
			// Applied again on every import activation, so a changed ShowOverwriteCheckBox shows
			// up the next time the page opens.
			if(m_ShowOverwrite)
				checkBoxOverwrite.Visible = true;
			else
				checkBoxOverwrite.Visible = false;
		}

		#endregion
	}
}
