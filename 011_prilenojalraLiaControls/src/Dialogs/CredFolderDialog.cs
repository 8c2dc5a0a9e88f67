/*
 * Loads a folder from the store in edit mode, or starts from an empty FolderParams in create mode,
 * and copies its name, description and sort flag into the properties control. On OK or a step
 * button, GetFolderParams writes the control's values back into that same folder object,
 * ValidateData checks it through the caller's ValidateNewData, and SaveData stores it only when it
 * differs from the copy taken at load. ValidateNewData must be set before OK or a step button is
 * pressed, because ValidateData calls it without a null check. NodeObjectType is optional.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using prileno.vCCAPI;
using prileno.vCCAPI.NewDialog;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.jalraLiaCommonLib.Controls;
using prileno.jalraLiaCommonLib.Params;

using prileno.jalraLiaControls.Properties;
using prileno.jalraLiaControls.TabPages;

namespace prileno.jalraLiaControls.Dialogs
{
    /// <summary>
    /// Dialog that creates or edits a folder of the credentials or of the external applications
    /// (name and description). In edit mode it can step through the folders in m_IdList, saving
    /// each one before moving on; in create mode the caller reads NewData.
    /// </summary>
    public class CredFolderDialog : Form, ICustomNewDialog
    {
        /// <summary>
        /// Holds the editable fields; LoadData fills it and GetFolderParams reads it back.
        /// </summary>
        private CredFolderPropertiesControl m_credFolderPropertiesControl;
        private Button m_bCancel;
        private Button m_bOK;
        private Button buttonNext;
        private Button buttonPrevious;

        private NewDialogData m_NewData;
        private INodeObjectType m_NodeObjectType;
        private ITreeNodeItem m_CurrentTreeNodeItem;
        private ValidateNewData m_ValidateNewData;
        private ITopicTreeView m_TopicTreeView;
        /// <summary>
        /// The folders the step buttons walk through, matched with IndexOf. It is null in create
        /// mode, and then both step buttons stay disabled.
        /// </summary>
        private List<ITreeNodeItem> m_IdList;

        /// <summary>
        /// The loaded folder, edited in place by GetFolderParams, so validation, NewData and
        /// SaveData all see the same instance.
        /// </summary>
        private FolderParams m_FolderParams;
        /// <summary>
        /// A clone taken at each load; SaveData compares against it with Equals to skip unchanged
        /// folders, and the change log uses its name.
        /// </summary>
        private FolderParams m_OldParams;
        /// <summary>
        /// Only the parameterless constructor sets it; it suppresses store writes and the read-only
        /// check.
        /// </summary>
        private bool m_CreateItem;

        private void InitializeComponent()
        {
            this.m_bCancel = new System.Windows.Forms.Button();
            this.m_bOK = new System.Windows.Forms.Button();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.m_credFolderPropertiesControl = new prileno.jalraLiaCommonLib.Controls.CredFolderPropertiesControl();
            this.SuspendLayout();
            // 
            // m_bCancel
            // 
            this.m_bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_bCancel.Location = new System.Drawing.Point(383, 128);
            this.m_bCancel.Name = "m_bCancel";
            this.m_bCancel.Size = new System.Drawing.Size(75, 23);
            this.m_bCancel.TabIndex = 2;
            this.m_bCancel.Text = "Cancel";
            // 
            // m_bOK
            // 
            this.m_bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_bOK.Location = new System.Drawing.Point(302, 128);
            this.m_bOK.Name = "m_bOK";
            this.m_bOK.Size = new System.Drawing.Size(75, 23);
            this.m_bOK.TabIndex = 1;
            this.m_bOK.Text = "OK";
            this.m_bOK.Click += new System.EventHandler(this.m_bOK_Click);
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPrevious.Location = new System.Drawing.Point(7, 128);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(50, 23);
            this.buttonPrevious.TabIndex = 3;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNext.Location = new System.Drawing.Point(63, 128);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(50, 23);
            this.buttonNext.TabIndex = 4;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // m_credFolderPropertiesControl
            // 
            this.m_credFolderPropertiesControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_credFolderPropertiesControl.Name = "m_credFolderPropertiesControl";
            this.m_credFolderPropertiesControl.TabIndex = 0;
            // 
            // CredFolderDialog
            // 
            this.AcceptButton = this.m_bOK;
            this.CancelButton = this.m_bCancel;
            this.ClientSize = new System.Drawing.Size(465, 158);
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.m_bCancel);
            this.Controls.Add(this.m_bOK);
            this.Controls.Add(this.m_credFolderPropertiesControl);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CredFolderDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #region Constructor

        public ITopicTreeView TopicTreeView
        {
            get { return this.m_TopicTreeView; }
            set { this.m_TopicTreeView = value; }
        }

        /// <summary>
        /// Create mode: nothing is written to the store, the new folder is handed over in NewData.
        /// </summary>
        public CredFolderDialog()
        {
            // Set before InternalConstruct because LoadData reads it to choose the title and the
            // read-only state.
            m_CreateItem = true;
            InternalConstruct(new FolderParams(), false);
            // Assigned after InternalConstruct so it replaces the generic title that LoadResources
            // sets.
            this.Text = Resources.DialogFolder_TitleNew;
        }

        /// <summary>
        /// Edit mode for currTreeNodeItem; a root folder keeps its name.
        /// </summary>
        public CredFolderDialog(bool rootFolder, ITreeNodeItem currTreeNodeItem, List<ITreeNodeItem> idList)
        {
            m_IdList = idList;
            m_CurrentTreeNodeItem = currTreeNodeItem;

            // The store connection is opened and closed around this single read.
            jalraLiaCommonLib.StoreManager.StoreProvider.OpenConnection();
            FolderParams folderParams = jalraLiaCommonLib.StoreManager.StoreProvider.GetFolder(m_CurrentTreeNodeItem.Id);
            jalraLiaCommonLib.StoreManager.StoreProvider.CloseConnection();

            // The list and the current item are assigned first, so LoadData can place the step
            // buttons and check read-only.
            InternalConstruct(folderParams, rootFolder);
        }

        private void InternalConstruct(FolderParams folderParams, bool rootFolder)
        {
            InitializeComponent();

            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.CredFolderDialog_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(this.CredFolderDialog_HelpRequested);

            this.m_credFolderPropertiesControl.RootFolder = rootFolder;

            // LoadResources sets the generic title first; in edit mode LoadData then replaces it
            // with the properties title plus the folder name.
            LoadResources();
            LoadData(folderParams);
        }
        #endregion Constructor

        #region LoadData
        private void LoadData(FolderParams folderParams)
        {
            m_FolderParams = folderParams;
            // A new clone on every load, so after a step the next comparison is against the newly
            // loaded folder.
            m_OldParams = (FolderParams)folderParams.Clone();

            CredFolderParams credFolderParams = new CredFolderParams();
            credFolderParams.Id = folderParams.Id;
            credFolderParams.Name = folderParams.Name;
            credFolderParams.Description = folderParams.Description;
            credFolderParams.Sorted = folderParams.Sorted;
            m_credFolderPropertiesControl.CredFolderParams = credFolderParams;

            // Read-only only when editing an existing item whose tab page is READONLY; a new
            // folder is always editable.
            m_credFolderPropertiesControl.ReadOnly = (m_CurrentTreeNodeItem != null && !m_CreateItem && m_CurrentTreeNodeItem.TabPageSecurityType == vCCAPI.TabPage.TabPageSecurityTypes.READONLY);

            if (!m_CreateItem)
            {
                this.Text = Resources.DialogFolder_TitleProperties + folderParams.Name;
            }

            // The step buttons are only on inside a list of at least two folders, and not at its ends.
            int i = (m_IdList != null) ? m_IdList.IndexOf(m_CurrentTreeNodeItem) : -1;
            // With three folders and the current one at index 0, Previous is off (0 > 0 fails) and
            // Next is on (0 < 2); at index 2 it is the reverse.
            buttonPrevious.Enabled = m_IdList != null && m_IdList.Count > 1 && i > 0;
            buttonNext.Enabled = m_IdList != null && m_IdList.Count > 1 && i < m_IdList.Count - 1;
        }

        /// <summary>
        /// The dialog's fields written into the loaded folder.
        /// </summary>
        private FolderParams GetFolderParams()
        {
            // Id and any other fields keep their loaded values; only the three edited fields are
            // overwritten.
            CredFolderParams credFolderParams = m_credFolderPropertiesControl.CredFolderParams;
            m_FolderParams.Name = credFolderParams.Name;
            m_FolderParams.Description = credFolderParams.Description;
            m_FolderParams.Sorted = credFolderParams.Sorted;
            return m_FolderParams;
        }
        #endregion

        #region buttonNext, buttonPrevious
        private void buttonNext_Click(object sender, EventArgs e)
        {
            StepTo(1);
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            StepTo(-1);
        }

        /// <summary>
        /// Saves the current folder and loads its neighbour in the list.
        /// </summary>
        private void StepTo(int offset)
        {
            // On a failed validation the dialog stays on the current folder and nothing is saved.
            if (!ValidateData(GetFolderParams()))
            { return; }

            SaveData(m_FolderParams);
            // The disabled buttons at the list ends keep this index within the list.
            m_CurrentTreeNodeItem = m_IdList[m_IdList.IndexOf(m_CurrentTreeNodeItem) + offset];

            jalraLiaCommonLib.StoreManager.StoreProvider.OpenConnection();
            FolderParams folderParams = jalraLiaCommonLib.StoreManager.StoreProvider.GetFolder(m_CurrentTreeNodeItem.Id);
            jalraLiaCommonLib.StoreManager.StoreProvider.CloseConnection();
            LoadData(folderParams);
        }
        #endregion

        #region Help Clicked
        private void CredFolderDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Passing null skips the Cancel step, which only applies to the help button event.
            this.CredFolderDialog_HelpButtonClicked(null, null);
        }

        private void CredFolderDialog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            HelpFileCaller.OpenHelpTopic((int)HelpTopics.JALRALIA_DIALOG_FOLDER);
            // Cancelling the event stops the form from switching to its context-help cursor after
            // the topic opens.
            if (e != null)
            { e.Cancel = true; }
        }
        #endregion

        #region LoadResources
        private void LoadResources()
        {
            this.Text = Resources.FolderDialog_Title_Text;

            buttonNext.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.arrow_right_blue.ico");
            buttonPrevious.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.arrow_left_blue.ico");

            this.m_bOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
            this.m_bCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
        }
        #endregion

        #region ICustomNewDialog
        public DialogResult StartDialog()
        {
            return this.ShowDialog();
        }

        public NewDialogData NewData
        {
            get { return m_NewData; }
            set { m_NewData = value; }
        }

        public INodeObjectType NodeObjectType
        {
            get { return this.m_NodeObjectType; }
            set { this.m_NodeObjectType = value; }
        }

        public ITreeNodeItem CurrentTreeNodeItem
        {
            get { return this.m_CurrentTreeNodeItem; }
            set { this.m_CurrentTreeNodeItem = value; }
        }

        public ValidateNewData ValidateNewData
        {
            get { return m_ValidateNewData; }
            set { m_ValidateNewData = value; }
        }
        #endregion ICustomNewDialog

        #region m_bOK_Click
        private void m_bOK_Click(object sender, EventArgs e)
        {
            if (!ValidateData(GetFolderParams()))
            {
                return;
            }

            SaveData(m_FolderParams);
            // OK has no DialogResult in the designer, so the dialog only closes here, after
            // validation passes.
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region ValidateData
        /// <summary>
        /// Without a node type the folder is taken for a credentials folder.
        /// </summary>
        private bool ValidateData(FolderParams folderParams)
        {
            // Rebuilt on every validation; it is also what NewData returns, so in create mode the
            // caller gets the data from the last successful OK.
            this.m_NewData = new NewDialogData();
            m_NewData.NewText = folderParams.Name;
            m_NewData.NewDescription = folderParams.Description;
            m_NewData.NewExtensionObject = folderParams;
            m_NewData.ObjectType = this.m_NodeObjectType != null ? m_NodeObjectType.ObjectType : ObjectTypes.jalraLia_CredentialsFolder;

            // Set before Validate runs, so it refers to the folder currently shown, which changes
            // after each step.
            MenuHandler.ValidationItem = this.m_CurrentTreeNodeItem;

            // Any result other than ValidateResults.OK blocks both saving and closing.
            return this.ValidateNewData.Validate(m_NewData) == ValidateResults.OK;
        }
        #endregion

        #region SaveData
        /// <summary>
        /// Does nothing in create mode or when nothing changed; otherwise the folder is stored, the
        /// tree node shows the new name and description and the change is logged.
        /// </summary>
        private void SaveData(FolderParams folderParams)
        {
            // In create mode the caller creates the folder from NewData, so nothing is written
            // here.
            if (m_CreateItem || m_OldParams.Equals(folderParams))
            { return; }

            jalraLiaCommonLib.StoreManager.StoreProvider.OpenConnection();
            jalraLiaCommonLib.StoreManager.StoreProvider.SetFolder(this.m_CurrentTreeNodeItem.Id, folderParams);
            jalraLiaCommonLib.StoreManager.StoreProvider.CloseConnection();

            // The entry is filed under the old name. For id 42 renamed to Servers with an empty
            // description, the detail text is "42|", then "Name=Servers", then "Description=",
            // each on its own line.
            ChangeLogAccessor.ChangeLog.InsertChangeLog(m_OldParams.Name, TopicTypes.RemoteDesktop, ModuleTypes.jalraLia,
                                            ChangeLogActions.Change, "ChangeLogActions_Folder_Update",
                                            this.m_CurrentTreeNodeItem.Id.ToString() + "|" + Environment.NewLine +
                                            "Name=" + folderParams.Name + Environment.NewLine +
                                            "Description=" + folderParams.Description);

            ((TreeNodeItem)this.m_CurrentTreeNodeItem).Text = folderParams.Name;
            ((TreeNodeItem)this.m_CurrentTreeNodeItem).TreeNode.Text = folderParams.Name;
            ((TreeNodeItem)this.m_CurrentTreeNodeItem).Description = folderParams.Description;
            ((TreeNodeItem)this.m_CurrentTreeNodeItem).TreeNode.ToolTipText = folderParams.Description;
        }
        #endregion
    }
}
