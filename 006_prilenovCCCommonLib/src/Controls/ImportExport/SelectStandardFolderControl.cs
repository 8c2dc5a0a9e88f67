/*
 * Wizard page that lets the user pick a folder for an export or an import, and enables the
 * wizard's Next button only while that folder exists. The host sets ExportConfiguration,
 * ShowOverwriteCheckBox, ShowComapreCheckBox and WizardTemplate before the page is activated.
 * UserControlActivated then re-checks the folder and loads the texts for the current mode. In
 * import mode it also shows or hides the two option checkboxes. The browse button fills the text
 * box, and the text box's TextChanged handler sets the Next button through the template; the
 * caller reads FolderName, OverwriteData and CompareData afterwards.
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
	public class SelectStandardFolderControl : UserControl, IWizardUserControl, IWizardUserControlAccessParent, IWizardUserControlActivated
	{
		private System.ComponentModel.IContainer components;
		private Label labelSelectFeature;
		private TextBox textBoxFolderName;
		private Button buttonBrowse;
		private Label labelClickFinish;
		private Panel panel1;
		private Panel panel2;
		private Panel panel3;
		private Panel panel5;
		private Panel panel4;
		private CheckBox checkBoxCompare;
		private CheckBox checkBoxOverwrite;
		/// <summary>
		/// Host wizard; it has to be set before the text changes or the page is activated, because
		/// the TextChanged handler casts it to DialogWizardTemplate to reach its Next button.
		/// </summary>
		private IDialogWizardTemplate m_WizardTemplate;
		/// <summary>
		/// Applied only in import mode, by UserControlActivated; the same holds for m_ShowCompare.
		/// </summary>
		private bool m_ShowOverwrite;
		private bool m_ShowCompare;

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
			this.textBoxFolderName = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.labelClickFinish = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.checkBoxOverwrite = new System.Windows.Forms.CheckBox();
			this.checkBoxCompare = new System.Windows.Forms.CheckBox();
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
			// textBoxFolderName
			// 
			this.textBoxFolderName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxFolderName.Location = new System.Drawing.Point(0, 1);
			this.textBoxFolderName.Name = "textBoxFolderName";
			this.textBoxFolderName.Size = new System.Drawing.Size(431, 20);
			this.textBoxFolderName.TabIndex = 2;
			this.textBoxFolderName.TextChanged += new System.EventHandler(this.textBoxFileName_TextChanged);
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
			this.panel2.Controls.Add(this.checkBoxCompare);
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
			this.panel5.Controls.Add(this.textBoxFolderName);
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
			// checkBoxCompare
			// 
			this.checkBoxCompare.AutoSize = true;
			this.checkBoxCompare.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkBoxCompare.Location = new System.Drawing.Point(12, 89);
			this.checkBoxCompare.Name = "checkBoxCompare";
			this.checkBoxCompare.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.checkBoxCompare.Size = new System.Drawing.Size(479, 21);
			this.checkBoxCompare.TabIndex = 10;
			this.checkBoxCompare.Text = "Compare to existing data";
			this.checkBoxCompare.UseVisualStyleBackColor = true;
			this.checkBoxCompare.CheckedChanged += new System.EventHandler(this.checkBoxOppose_CheckedChanged);
			this.checkBoxCompare.Visible = false;
			// 
			// SelectStandardFolderControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "SelectStandardFolderControl";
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
		/// Selects the export or import texts and the browse behaviour; it stays true until
		/// ExportConfiguration sets it.
		/// </summary>
		private bool m_Export = true;

		public SelectStandardFolderControl()
		{
			InitializeComponent();
		}

		#region Interface IWizardUserControl

		public string FolderName
		{
			get { return textBoxFolderName.Text; }
		}

		public bool ExportConfiguration
		{
			set { m_Export = value; }
		}

		public bool ShowOverwriteCheckBox
		{
			set { m_ShowOverwrite = value; }
		}

		public bool ShowComapreCheckBox
		{
			set { m_ShowCompare = value; }
		}

		public bool OverwriteData
		{
			get { return checkBoxOverwrite.Checked; }
		}

		public bool CompareData
		{
			get { return checkBoxCompare.Checked; }
		}
		#endregion

		#region vC CreateWizard IDialogWizardUserControl Members

		public string HeaderDescription
		{
			get
			{
				if(m_Export)
					return GetResources.Res("DialogImportExport.StandardFolder.Export.HeaderDescription.Text");
				else
					return GetResources.Res("DialogImportExport.StandardFolder.Import.HeaderDescription.Text");
			}
		}

		public string HeaderTitle
		{
			get
			{
				if(m_Export)
					return GetResources.Res("DialogImportExport.StandardFolder.Export.HeaderTitle.Text");
				else
					return GetResources.Res("DialogImportExport.StandardFolder.Import.HeaderTitle.Text");
			}
		}

		#region IWizardUserControl Members

		/// <summary>
		/// Always accepts the page; the folder is checked earlier, because Next is enabled only for
		/// an existing directory.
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

		/// <summary>
		/// Both modes open a folder browser and copy the chosen path into the text box, which fires
		/// the Next-button check; on cancel the text is left as it was. Export mode starts from the
		/// directory of the current text and allows new folders; import mode starts at the local
		/// user application data path and offers no new-folder button.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			if(m_Export)
			{
				FolderBrowserDialog browser = new FolderBrowserDialog();  
				browser.Reset();
				browser.SelectedPath = Files.GetDirectoryFromPath(textBoxFolderName.Text);
				browser.ShowNewFolderButton = true;
				DialogResult exportLoc = browser.ShowDialog();   
				if(exportLoc != DialogResult.OK)
				{
					browser.Dispose();       
					return;        
				}
				textBoxFolderName.Text = browser.SelectedPath;
				browser.Dispose();                 
			}
			else
			{
				FolderBrowserDialog browser = new FolderBrowserDialog();  
				browser.Reset();
				browser.SelectedPath = Files.GetDirectoryFromPath(textBoxFolderName.Text);
				browser.ShowNewFolderButton = false;
				browser.SelectedPath = Application.LocalUserAppDataPath;
				DialogResult exportLoc = browser.ShowDialog();   
				if(exportLoc != DialogResult.OK)
				{
					browser.Dispose();       
					return;        
				}
				textBoxFolderName.Text = browser.SelectedPath;
				browser.Dispose();    
			}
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
		/// Next stays disabled for empty text, for a path that is not an existing directory, and
		/// for any exception thrown while checking.
		/// </summary>
		private void textBoxFileName_TextChanged(object sender, EventArgs e)
		{
			if(textBoxFolderName.Text == string.Empty)
			{
				((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;
				return;
			}

			try
			{
				if(Directory.Exists(textBoxFolderName.Text))
				{
					((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;
				}
				else
				{
					((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;
				}
			}
			catch(Exception)
			{
				((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;
			}
		}

		/// <summary>
		/// Replaces the designer's fixed texts with resource strings when the control loads.
		/// </summary>
		private void SelectStandardFile_Load(object sender, EventArgs e)
		{
			buttonBrowse.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonBrowseWithDots);
			checkBoxOverwrite.Text = GetResources.Res("DialogImportExport.CheckBox.Overwrite.Text");
			checkBoxCompare.Text = GetResources.Res("DialogImportExport.CheckBox.Oppose.Text");
		}

		#region CreateWizard Member
		/// <summary>
		/// Re-runs the folder check first, so Next matches the current text each time the page is
		/// shown. Export mode returns early, so the option checkboxes keep their earlier
		/// visibility, which is hidden from the designer; only import mode applies m_ShowOverwrite
		/// and m_ShowCompare.
		/// </summary>
		public void UserControlActivated()
		{
			textBoxFileName_TextChanged(null, null);

			if(m_Export)
			{
                labelClickFinish.Text = GetResources.Res("DialogImportExport.StandardFile.ExportFinish.Text");
                labelSelectFeature.Text = GetResources.Res("ExportWizard.SelectStandardFolder.Export.Text");
				return;
			}
			else
			{
                labelClickFinish.Text = GetResources.Res("DialogImportExport.StandardFile.ImportFinish.Text");
                labelSelectFeature.Text = GetResources.Res("ExportWizard.SelectStandardFolder.Import.Text");
			}
			if(m_ShowOverwrite)
				checkBoxOverwrite.Visible = true;
			else
				checkBoxOverwrite.Visible = false;
			if(m_ShowCompare)
				checkBoxCompare.Visible = true;
			else
				checkBoxCompare.Visible = false;
		}

		#endregion

		/// <summary>
		/// Compare and overwrite exclude each other: checking compare clears and locks overwrite,
		/// and unchecking compare only unlocks it, so overwrite stays unchecked.
		/// </summary>
		private void checkBoxOppose_CheckedChanged(object sender, EventArgs e)
		{
			if(checkBoxCompare.Checked)
			{
				checkBoxOverwrite.Enabled = false;
				checkBoxOverwrite.Checked = false;
			}
			else
			{
				checkBoxOverwrite.Enabled = true;
			}
		}
	}
}
