/*
 * Holds the shared state of a multi-page connection wizard and builds and shows that wizard.
 * StartDialog creates a DialogWizardTemplate, adds up to four pages at positions 0 to 3, and
 * returns the dialog result. Each page is constructed with this instance, so every page can reach
 * the same CSVFilePath, Suffix, SuffixText and SelectedMethod values. CSVImp must be set before
 * StartDialog is called, because it decides which pages are built. The new-dialog interface
 * members only store and return whatever the host assigns.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.NewDialog;
using prileno.vCCAPI;
using prileno.vCCCommonLib.Dialogs;
using System.Drawing;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.jalraLiaControls.Properties;

namespace prileno.jalraLiaControls.Dialogs
{
    public class ConnectionWizard : ICustomNewDialog, ICustomNewDialogList
    {
        private NewDialogData m_NewData = null;
        private INodeObjectType m_NodeObjectType = null;
        private ITreeNodeItem m_CurrentTreeNodeItem = null;
        private ValidateNewData m_ValidateNewData = null;
        private bool m_DoListCreate = false;
        private List<NewDialogData> m_NewArray = null;
        #region Connection Wizard Pages
        /// <summary>
        /// The field numbers follow each page's position in the wizard, not its class name. For
        /// example, m_Page2 holds a ConnectionWizardPage3, which is added at position 1.
        /// </summary>
        private ConnectionWizardPage1 m_Page1;
        private ConnectionWizardPage3 m_Page2;
        private ConnectionWizardPage4 m_Page3;
        private ConnectionWizardPage2 m_Page4;
        #endregion

        #region Globals
        public int SelectedMethod
        {
            get;
            set;
        }
        public bool CSVImp
        {
            get;
            set;
        }
        /// <summary>
        /// Starts as an empty string, so the path reads as "" rather than null until something
        /// assigns it.
        /// </summary>
        private string m_CSVFilePath = "";
        private bool m_Suffix = false;
        private string m_SuffixText = "";
        #endregion

        #region Properties
        /// <summary>
        /// Wizard
        /// </summary>
        public string CSVFilePath
        {
            get { return m_CSVFilePath; }
            set { m_CSVFilePath = value; }
        }
        /// <summary>
        /// Wizard - suffix checkbox checked
        /// </summary>
        public bool Suffix
        {
            get { return m_Suffix; }
            set { m_Suffix = value; }
        }
        /// <summary>
        /// Text of the suffix
        /// </summary>
        public string SuffixText
        {
            get { return m_SuffixText; }
            set { m_SuffixText = value; }
        }
        #endregion

        #region Public Methods
        public ConnectionWizardPage1 Page1
        {
            get { return m_Page1; }
        }
        public ConnectionWizardPage3 Page2
        {
            get { return m_Page2; }
        }
        public ConnectionWizardPage4 Page3
        {
            get { return m_Page3; }
        }
        public ConnectionWizardPage2 Page4
        {
            get { return m_Page4; }
        }
        public DialogResult StartDialog()
        {
            DialogWizardTemplate wizard = new DialogWizardTemplate();
            wizard.ModernStyle = true;
            // With AutoScaleMode.None, WinForms does not rescale the form for font or DPI, so the
            // fixed size set below stays as given.
            wizard.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            wizard.Image = ModuleAccessor.GetImage32FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.server.ico");

            // When CSVImp is true, the pages at positions 0 and 2 are skipped and only two pages
            // are shown. On a first call, Page1 and Page3 then stay null.
            if (!CSVImp)
            {
                m_Page1 = new ConnectionWizardPage1(this);
                wizard.AddDetailUserControl(m_Page1, 0);
            }
            // This page and the one at position 3 are rebuilt on every call, whatever CSVImp is.
            m_Page2 = new ConnectionWizardPage3(this);
            wizard.AddDetailUserControl(m_Page2, 1);
            if (!CSVImp)
            {
                m_Page3 = new ConnectionWizardPage4(this);
                wizard.AddDetailUserControl(m_Page3, 2);
            }
            m_Page4 = new ConnectionWizardPage2(this);
            wizard.AddDetailUserControl(m_Page4, 3);
            wizard.Text = Resources.ConnectionWizard_Title_Text;
            wizard.HelpTopicId = (int)vCCCommonLib.Helper.HelpTopics.JALRALIA_DIALOG_CONNECTION_OVERVIEW;
            // The size is set after all pages are added and the title is set, just before the
            // wizard is shown.
            wizard.Size = new Size(720, 550);
            // Returns whatever result ShowWizard reports to the caller.
            return wizard.ShowWizard();
        }
        #endregion

        #region ICustomNewDialog Members

        /// <summary>
        /// The value is stored as given, with no copy or check, so the caller and this class share
        /// the same NewDialogData object.
        /// </summary>
        public NewDialogData NewData
        {
            get
            {
                return m_NewData;
            }
            set
            {
                m_NewData = value;
            }
        }

        public INodeObjectType NodeObjectType
        {
            get
            {
                return m_NodeObjectType;
            }
            set
            {
                m_NodeObjectType = value;
            }
        }

        public ITreeNodeItem CurrentTreeNodeItem
        {
            get
            {
                return m_CurrentTreeNodeItem;
            }
            set
            {
                m_CurrentTreeNodeItem = value;
            }
        }

        public ValidateNewData ValidateNewData
        {
            get
            {
                return m_ValidateNewData;
            }
            set
            {
                m_ValidateNewData = value;
            }
        }

        #endregion


        #region ICustomNewDialogList Members

        /// <summary>
        /// This flag is only stored here; nothing in this class reads it.
        /// </summary>
        public bool CreateByList
        {
            get
            {
                return m_DoListCreate;
            }
            set
            {
                m_DoListCreate = value;
            }
        }

        /// <summary>
        /// The list is null until it is assigned, and it is kept by reference rather than copied.
        /// </summary>
        public List<NewDialogData> NewDialogDataList
        {
            get
            {
                return m_NewArray;
            }
            set
            {
                m_NewArray = value;
            }
        }

        #endregion
    }
}
