/*
 * Wizard page where the user picks one of three ways to create servers: a single named server, a
 * CSV import file, or an import from Active Directory with an optional computer name suffix. The
 * radio button and check box handlers only show or enable the matching input rows. Nothing is
 * written to the wizard until ValidateDetails runs. ValidateDetails copies the choice and its
 * inputs into the ConnectionWizard object and tells the wizard template which later pages to show,
 * so WizardTemplate must be assigned before it is called.
 */
using System;
using System.Text;
using System.Windows.Forms;

using prileno.vCCAPI.Wizard;

using prileno.jalraLiaCommonLib;

using prileno.jalraLiaControls.Properties;
using prileno.vCCCommonLib.Dialogs;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI;

namespace prileno.jalraLiaControls.Dialogs
{
    public partial class ConnectionWizardPage1 : UserControl, IWizardUserControl, IWizardUserControlAccessParent, IWizardUserControlActivateFinished
    {
        /// <summary>
        /// Reference to the Wizard object
        /// </summary>
        private ConnectionWizard m_ConnectionWizard;

        /// <summary>
        /// The reference to the main dialog - used for ShowDialog parameter
        /// </summary>
        private IDialogWizardTemplate m_WizardTemplate;

        public ConnectionWizardPage1(ConnectionWizard connectionWizard)
        {
            InitializeComponent();

            LoadResources();

            // This is the object the user's choice is written into by ValidateDetails.
            m_ConnectionWizard = connectionWizard;
        }

        /// <summary>
        /// Runs after InitializeComponent, so these localized strings replace the designer's fixed
        /// captions rather than being overwritten by them.
        /// </summary>
        private void LoadResources()
        {
            rbImport.Text = Properties.Resources.ConnectionWizardPage1_RadioButtonImport_Text;
            rbItem.Text = Properties.Resources.ConnectionWizardPage1_RadioButtonItem_Text;
            rbImportAD.Text = Properties.Resources.ConnectionWizardPage1_RadioButtonImportAD_Text;
            lblCSVFile.Text = Properties.Resources.ConnectionWizardPage1_LabelCSVFile_Text;
            cmdSelectCSV.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonBrowseWithDots);
            cbSuffix.Text = Properties.Resources.ConnectionWizardPage1_CheckBoxSuffix_Text;
        }

        #region IWizardUserControl Members

        public string HeaderTitle
        {
            get
            {
                return Properties.Resources.ConnectionWizardPage1_HeaderTitle;
            }
        }

        public string HeaderDescription
        {
            get
            {
                return Properties.Resources.ConnectionWizardPage1_HeaderDescription;
            }
        }

        public bool WelcomePage
        {
            get { return false; }
        }

        /// <summary>
        /// Returns false only when the CSV option is chosen and the path does not name an existing
        /// file; every other case returns true.
        /// </summary>
        public bool ValidateDetails()
        {
            if (rbItem.Checked)
            {
                m_ConnectionWizard.SelectedMethod = 1;

                // Single server: pages 1 and 2 are hidden. Page 3 is shown for all three choices.
                m_WizardTemplate.SetPageVisibleState(1, false);
                m_WizardTemplate.SetPageVisibleState(2, false);
                m_WizardTemplate.SetPageVisibleState(3, true);
            }
            else if (rbImport.Checked)
            {
                m_ConnectionWizard.SelectedMethod = 2;
                // The path box is editable, so the file is checked here even though the browse
                // dialog already insists on an existing file; an empty box also fails.
                // SelectedMethod is already 2 when this returns false.
                if (!System.IO.File.Exists(txtCSVPath.Text))
                {
                    MessageHandler.ShowMessage(Resources.ConnectionWizardPage1_CSVFileNotFound, MessageTypes.Error);
                    return false;
                }

                m_ConnectionWizard.CSVFilePath = txtCSVPath.Text;

                m_WizardTemplate.SetPageVisibleState(1, true);
                m_WizardTemplate.SetPageVisibleState(2, false);
                m_WizardTemplate.SetPageVisibleState(3, true);
            }
            else if (rbImportAD.Checked)
            {
                m_ConnectionWizard.SelectedMethod = 3;
                // SuffixText is only overwritten when the box is ticked, so an unticked box keeps
                // whatever text was stored before; readers must check Suffix first.
                m_ConnectionWizard.Suffix = cbSuffix.Checked;
                if (cbSuffix.Checked)
                {
                    m_ConnectionWizard.SuffixText = txtSuffix.Text;
                }

                m_WizardTemplate.SetPageVisibleState(1, false);
                m_WizardTemplate.SetPageVisibleState(2, true);
                m_WizardTemplate.SetPageVisibleState(3, true);
            }
            // If no radio button is checked, nothing is recorded and true is still returned.
            return true;
        }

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

        #region IWizardUserControlActivateFinished Members

        /// <summary>
        /// Re-enables Next each time the page is activated and sets its help topic; both casts
        /// throw unless the template is a DialogWizardTemplate.
        /// </summary>
        public void UserControlActivateFinished()
        {
            ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;
            ((DialogWizardTemplate)m_WizardTemplate).HelpTopicId = (int)vCCCommonLib.Helper.HelpTopics.JALRALIA_DIALOG_CONNECTION_OVERVIEW;
        }

        #endregion

        /// <summary>
        /// CheckedChanged also fires on the button being unchecked, so the file row hides again
        /// when another option is picked.
        /// </summary>
        private void rbImport_CheckedChanged(object sender, EventArgs e)
        {
            panImport.Visible = rbImport.Checked;
        }

        /// <summary>
        /// Same pattern for the suffix row, tied to the Active Directory option.
        /// </summary>
        private void rbImportAD_CheckedChanged(object sender, EventArgs e)
        {
            panSuffix.Visible = rbImportAD.Checked;
        }

        private void cmdSelectCSV_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdCSV = new OpenFileDialog();
            ofdCSV.Filter = "(*.csv)|*.csv";
            ofdCSV.RestoreDirectory = true;
            ofdCSV.DefaultExt = ".csv";
            // The dialog refuses names of files that do not exist; cancelling leaves the current
            // path unchanged.
            ofdCSV.CheckFileExists = true;
            if (ofdCSV.ShowDialog() == DialogResult.OK)
            {
                txtCSVPath.Text = ofdCSV.FileName;
            }
        }

        /// <summary>
        /// Matches ValidateDetails, which reads the suffix text only while this box is ticked.
        /// </summary>
        private void cbSuffix_CheckedChanged(object sender, EventArgs e)
        {
            txtSuffix.Enabled = cbSuffix.Checked;
        }
    }
}
