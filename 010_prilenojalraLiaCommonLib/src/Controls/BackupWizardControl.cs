/*
 * Lets a wizard page pick a CSV file to export to or import from. The mode and the optional check
 * boxes are set through write-only properties before the page is shown. Those settings stay in
 * fields until UserControlActivated applies them to the labels and check boxes and re-evaluates
 * the Next button. The browse button fills the text box from a save or open dialog, and each
 * change to that text enables or disables Next on the wizard template. The host reads the result
 * back through FileName, OverwriteData and MakePublic.
 */
using System;
using System.Text;
using System.Windows.Forms;
using prileno.vCCAPI.Wizard;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Dialogs;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.Helper;
using System.IO;

namespace prileno.jalraLiaCommonLib.Controls
{
    public partial class BackupWizardControl : UserControl, prileno.vCCAPI.Wizard.IWizardUserControl, prileno.vCCAPI.Wizard.IWizardUserControlAccessParent, prileno.vCCAPI.Wizard.IWizardUserControlActivated
    {
        /// <summary>
        /// Set by the hosting wizard. The text-change handler casts it to DialogWizardTemplate, so
        /// it must hold that type before the page is activated or its text changes.
        /// </summary>
        IDialogWizardTemplate m_WizardTemplate;
        /// <summary>
        /// Filter for both file dialogs, in the dialog's description|pattern form. FileFilter
        /// replaces it.
        /// </summary>
        string m_FileFilter = "(*.csv) | *.csv";
        /// <summary>
        /// True means export mode: save dialog, and any non-empty name is accepted. False means
        /// import mode: open dialog, and the file must exist.
        /// </summary>
        bool m_Export = true;
        bool m_ShowOverwrite = false;
        bool m_ShowMakePublic = false;
        /// <summary>
        /// Only used as the suggested name in the export save dialog. It is never copied into the
        /// text box.
        /// </summary>
        string m_FileName = "";

        public BackupWizardControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The getter reads the text box, but the setter stores m_FileName instead. The getter
        /// therefore returns what the user typed or picked, not the value that was set.
        /// </summary>
        public string FileName
        {
            get
            {
                return textBoxFileName.Text;
            }
            set
            {
                m_FileName = value;
            }
        }

        public string FileFilter
        {
            set
            {
                m_FileFilter = value;
            }
        }
        public bool ExportConfiguration
        {
            set
            {
                m_Export = value;
            }
        }
        /// <summary>
        /// Only applied in UserControlActivated, so a later change takes effect the next time the
        /// page is activated.
        /// </summary>
        public bool ShowOverwriteCheckBox
        {
            set
            {
                m_ShowOverwrite = value;
            }
        }
        /// <summary>
        /// Only honoured in import mode. UserControlActivated always hides this check box when
        /// exporting.
        /// </summary>
        public bool ShowMakePublic
        {
            set
            {
                m_ShowMakePublic = value;
            }
        }
        public bool OverwriteData
        {
            get
            {
                return checkBoxOverwrite.Checked;
            }
        }
        public bool MakePublic
        {
            get
            {
                return checkBoxMakePublic.Checked;
            }
        }

        /// <summary>
        /// Picks the export or import resource text from m_Export at the moment it is read.
        /// </summary>
        public string  HeaderDescription
        {
	        get 
	        { 
		        if (m_Export)
                {
                    return GetResources.Res("DialogImportExport.StandardFile.Export.HeaderDescription.Text");
                }
                else
                {
                    return GetResources.Res("DialogImportExport.StandardFile.Import.HeaderDescription.Text");
                }
	        }
        }
        public string HeaderTitle
        {
	        get 
	        { 
                if (m_Export)
                {
                    return GetResources.Res("DialogImportExport.StandardFile.Export.HeaderTitle.Text");
                }
                else
                {
                    return GetResources.Res("DialogImportExport.StandardFile.Import.HeaderTitle.Text");
                }
	        }
        }
        /// <summary>
        /// Performs no check. Whether the page can advance is controlled only by the Next button
        /// state set in textBoxFileName_TextChanged.
        /// </summary>
        public bool ValidateDetails()
        {
            return true;
        }
        public bool WelcomePage
        {
            get { return false; }
        }

        /// <summary>
        /// Export shows a save dialog prefilled with m_FileName, and import shows an open dialog.
        /// On OK the chosen path goes into the text box, which raises TextChanged and updates Next.
        /// On any other result the text box is left unchanged. Each dialog is disposed on both
        /// paths.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (m_Export)
            {
                SaveFileDialog f = new SaveFileDialog();
                f.Reset();
                f.Filter = m_FileFilter;
                f.FileName = m_FileName;
                f.RestoreDirectory = true;
                DialogResult result = f.ShowDialog();
                if (result != DialogResult.OK)
                {
                    f.Dispose();
                    return;
                }
                textBoxFileName.Text = f.FileName;
                f.Dispose();
            }
            else
            {
                OpenFileDialog f = new OpenFileDialog();
                f.Reset();
                f.Filter = m_FileFilter;
                f.RestoreDirectory = true;
                DialogResult result = f.ShowDialog(); 
                if (result != DialogResult.OK)
                {
                    f.Dispose();
                    return;
                }
                textBoxFileName.Text = f.FileName;
                f.Dispose();
            }
        }

        public prileno.vCCAPI.Wizard.IDialogWizardTemplate WizardTemplate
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

        /// <summary>
        /// Empty text always disables Next. In import mode Next is enabled only when File.Exists
        /// finds the path, and any exception from that check also disables it. In export mode any
        /// non-empty text enables it; for example, a name inside a folder that does not exist still
        /// passes.
        /// </summary>
        private void textBoxFileName_TextChanged(object sender, EventArgs e)
        {
            if (textBoxFileName.Text == String.Empty)
            {
                ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;
                return;
            }
            if (!m_Export)
            {
                try
                {
                    if (File.Exists(textBoxFileName.Text))
                    {
                        ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;
                    }
                    else
                    {
                        ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;
                    }
                }
                catch (System.Exception)
                {
                    ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;
                    return;
                }
            }
            else
            {
                ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;
            }
        }

        /// <summary>
        /// Replaces the designer's fixed texts with localized strings once, on load. The
        /// mode-dependent labels are set later, in UserControlActivated.
        /// </summary>
        private void SelectStandardFile_Load(object sender, EventArgs e)
        {
            buttonBrowse.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonBrowseWithDots);
            checkBoxOverwrite.Text = GetResources.Res("DialogImportExport.CheckBox.Overwrite.Text");
            checkBoxMakePublic.Text = jalraLiaCommonLib.Properties.Resources.DialogBackupRestore_CheckBox_MakePublic_Text;


        }

        /// <summary>
        /// Runs each time the page is shown. It first re-evaluates Next for the current text,
        /// passing a null sender and args, which the handler does not use. It then applies the
        /// visibility flags and mode-specific labels stored by the setters.
        /// </summary>
        public void UserControlActivated()
        {
            textBoxFileName_TextChanged(null, null);
            if (m_ShowOverwrite)
            {
                checkBoxOverwrite.Visible = true;
            }
            else
            {
                checkBoxOverwrite.Visible = false;
            }
            if (m_Export)
            {
                labelClickFinish.Text = GetResources.Res("DialogImportExport.StandardFile.ExportFinish.Text");
                labelSelectFeature.Text = GetResources.Res("ExportWizard.SelectStandardFile.Export.Text");
                checkBoxMakePublic.Visible = false;
            }
            else
            {
                labelClickFinish.Text=GetResources.Res("DialogImportExport.StandardFile.ImportFinish.Text");
                labelSelectFeature.Text=GetResources.Res("ExportWizard.SelectStandardFile.Import.Text");
                checkBoxMakePublic.Visible = m_ShowMakePublic;
            }
        }
    }
}
