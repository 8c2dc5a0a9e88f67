/*
 * A modal WinForms dialog for creating a folder or editing an existing folder's properties,
 * hosting a FolderPropertiesControl that holds the edited FolderParams. The parameterless
 * constructor selects creation mode, in which SaveData stores nothing and NewData carries the
 * values built by the last validation. The four-argument constructor loads the current tree item's
 * folder from the store and lets the user step through a list of tree items with the previous and
 * next buttons. Every step and OK run ValidateData and then SaveData. SaveData compares against a
 * clone taken at load time and, only on a change, writes to the store, logs the change, updates
 * the tree node and propagates tab colour and credentials.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using prileno.vCCAPI;
using prileno.vCCAPI.NewDialog;
using prileno.jalraLiaCommonLib.Controls;
using prileno.jalraLiaCommonLib.Params;
using prileno.vCCCommonLib.Factory;

using prileno.jalraLiaControls.Properties;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.jalraLiaControls.TabPages;
using prileno.vCCCommonLib.Helper;

namespace prileno.jalraLiaControls.Dialogs
{
    /// <summary>
    /// Implements ICustomNewDialog, so a caller sets ValidateNewData, NodeObjectType and, for
    /// creation, CurrentTreeNodeItem, then calls StartDialog. ValidateNewData must be set before OK
    /// or navigation is used, because ValidateData calls it without a null check.
    /// </summary>
    public class FolderDialog : Form, ICustomNewDialog
    {
        private System.ComponentModel.IContainer components;

        private FolderPropertiesControl m_folderPropertiesControl;
        private Button m_bCancel;
        private Button m_bOK;

        private Button buttonNext;
        private Button buttonPrevious;
        private CheckBox checkBoxSaveWithoutConfirm;


        /// <summary>
        /// Replaced by a new instance on every ValidateData call, so it always reflects the last
        /// validated input.
        /// </summary>
        private NewDialogData m_NewData;
        private INodeObjectType m_NodeObjectType;
        private ITreeNodeItem m_CurrentTreeNodeItem;

        private ValidateNewData m_ValidateNewData;

        /// <summary>
        /// Baseline for change detection in SaveData, captured anew each time LoadData shows a
        /// folder.
        /// </summary>
        private FolderParams m_OldParams;
        private ITopicTreeView m_TopicTreeView;
        /// <summary>
        /// Ordered items that previous and next walk through; navigation finds the current item's
        /// position by IndexOf in this list.
        /// </summary>
        private List<ITreeNodeItem> m_IdList;

        /// <summary>
        /// True only when the parameterless constructor is used; it disables saving, the read-only
        /// switch and the name-based title.
        /// </summary>
        private bool m_CreateItem;
        #region Dispose
        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets Form release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Designer layout. Cancel closes with DialogResult.Cancel, while OK has no DialogResult
        /// and is closed by m_bOK_Click. The confirmation checkbox stays hidden, and the button
        /// texts are replaced in LoadResources.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_bCancel = new System.Windows.Forms.Button();
            this.m_bOK = new System.Windows.Forms.Button();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.checkBoxSaveWithoutConfirm = new System.Windows.Forms.CheckBox();
            this.m_folderPropertiesControl = new prileno.jalraLiaCommonLib.Controls.FolderPropertiesControl();
            this.SuspendLayout();
            // 
            // m_bCancel
            // 
            this.m_bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_bCancel.Location = new System.Drawing.Point(485, 411);
            this.m_bCancel.Name = "m_bCancel";
            this.m_bCancel.Size = new System.Drawing.Size(75, 23);
            this.m_bCancel.TabIndex = 2;
            this.m_bCancel.Text = "Cancel";
            // 
            // m_bOK
            // 
            this.m_bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_bOK.Location = new System.Drawing.Point(404, 411);
            this.m_bOK.Name = "m_bOK";
            this.m_bOK.Size = new System.Drawing.Size(75, 23);
            this.m_bOK.TabIndex = 1;
            this.m_bOK.Text = "OK";
            this.m_bOK.Click += new System.EventHandler(this.m_bOK_Click);
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPrevious.Location = new System.Drawing.Point(7, 411);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(50, 23);
            this.buttonPrevious.TabIndex = 3;
            this.buttonPrevious.Text = "<<";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNext.Location = new System.Drawing.Point(63, 411);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(50, 23);
            this.buttonNext.TabIndex = 4;
            this.buttonNext.Text = ">>";
            this.buttonNext.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveWithoutConfirm
            // 
            this.checkBoxSaveWithoutConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxSaveWithoutConfirm.AutoSize = true;
            this.checkBoxSaveWithoutConfirm.Location = new System.Drawing.Point(120, 409);
            this.checkBoxSaveWithoutConfirm.Name = "checkBoxSaveWithoutConfirm";
            this.checkBoxSaveWithoutConfirm.Size = new System.Drawing.Size(148, 17);
            this.checkBoxSaveWithoutConfirm.TabIndex = 5;
            this.checkBoxSaveWithoutConfirm.Text = "Save without confirmation";
            this.checkBoxSaveWithoutConfirm.UseVisualStyleBackColor = true;
            this.checkBoxSaveWithoutConfirm.Visible = false;
            // 
            // m_folderPropertiesControl
            // 
            this.m_folderPropertiesControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_folderPropertiesControl.Edit_Credential = null;
            this.m_folderPropertiesControl.Location = new System.Drawing.Point(0, 0);
            this.m_folderPropertiesControl.Name = "m_folderPropertiesControl";
            this.m_folderPropertiesControl.New_Credential = null;
            this.m_folderPropertiesControl.Padding = new System.Windows.Forms.Padding(8);
            this.m_folderPropertiesControl.Size = new System.Drawing.Size(567, 418);
            this.m_folderPropertiesControl.TabIndex = 0;
            // 
            // FolderDialog
            // 
            this.AcceptButton = this.m_bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_bCancel;
            this.ClientSize = new System.Drawing.Size(567, 443);
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.checkBoxSaveWithoutConfirm);
            this.Controls.Add(this.m_bCancel);
            this.Controls.Add(this.m_bOK);
            this.Controls.Add(this.m_folderPropertiesControl);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FolderDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FolderDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Constructor

        public ITopicTreeView TopicTreeView
        {
            get { return this.m_TopicTreeView; }
            set { this.m_TopicTreeView = value; }
        }

        /// <summary>
        /// Creation mode starts from an empty FolderParams with no current item, so the navigation
        /// buttons end up disabled.
        /// </summary>
        public FolderDialog()
        {
            FolderParams folderParams = new FolderParams();

            // Set before InternalConstruct so that LoadData already sees creation mode.
            m_CreateItem = true;

            InternalConstruct(folderParams, false, 0);

            // Assigned after InternalConstruct because LoadResources overwrites Text with the
            // generic title.
            this.Text = Resources.DialogFolder_TitleNew;//Neuer Ordner erstellen
        }

        /// <summary>
        /// Edit mode: reads the folder whose id is currTreeNodeItem.Id, so currTreeNodeItem must
        /// not be null.
        /// </summary>
        public FolderDialog(bool rootFolder, int parentFolderId, ITreeNodeItem currTreeNodeItem, List<ITreeNodeItem> idList)
        {
            m_IdList = idList;
            m_CurrentTreeNodeItem = currTreeNodeItem;

            jalraLiaCommonLib.StoreManager.StoreProvider.OpenConnection();
            FolderParams folderParams = jalraLiaCommonLib.StoreManager.StoreProvider.GetFolder(m_CurrentTreeNodeItem.Id);
            jalraLiaCommonLib.StoreManager.StoreProvider.CloseConnection();

            InternalConstruct(folderParams, rootFolder, parentFolderId);

            if (this.m_CurrentTreeNodeItem.TabPageSecurityType == vCCAPI.TabPage.TabPageSecurityTypes.READONLY)
            { this.m_folderPropertiesControl.ReadOnly = true; }
        }

        /// <summary>
        /// Shared constructor body. The controls must exist before events are wired and data is
        /// loaded, which is why InitializeComponent comes first.
        /// </summary>
        private void InternalConstruct(FolderParams folderParams, bool rootFolder, int parentFolderId)
        {
            InitializeComponent();

            // In file mode the form is made 54 pixels shorter.
            if (vCCCommonLib.Configuration.GetXmlConfiguration.FileMode)
            {
                Height -= 54;
            }

            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FolderDialog_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(this.FolderDialog_HelpRequested);
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);

            this.m_folderPropertiesControl.m_tbName.TextChanged += new EventHandler(m_tbName_TextChanged);

            // Only a not-yet-stored folder (Id 0) that is a root folder gets a default name, read
            // from the resource set in jalraLiaResources.dll.
            if (folderParams.Id == 0)
            {
                if (rootFolder == true)
                {
                    System.Resources.ResourceManager rm = new System.Resources.ResourceManager("prileno.jalraLiaResources.ModulResources", System.Reflection.Assembly.LoadFrom("jalraLiaResources.dll"));
                    folderParams.Name = rm.GetString("RemoteDesktop.Connections.Text");
                }
            }

            this.m_folderPropertiesControl.RootFolder = rootFolder;

            this.m_folderPropertiesControl.ParentFolderId = parentFolderId;

            LoadResources();

            LoadData(folderParams);

            //von MenuHandler:
            m_folderPropertiesControl.New_Credential += new FolderControlNew_CredentialDelegate(MenuHandler.OnNew_Credential);
            m_folderPropertiesControl.Edit_Credential += new FolderControlEdit_CredentialDelegate(MenuHandler.OnEdit_Credential);
        }
        #endregion Constructor


        #region m_tbName_TextChanged: the dialogtext depends on the name
        /// <summary>
        /// In edit mode the title follows the name as it is typed; for example, typing "Servers"
        /// gives the properties title prefix followed by "Servers".
        /// </summary>
        private void m_tbName_TextChanged(object sender, EventArgs e)
        {
            if (!m_CreateItem)
            { this.Text = Resources.DialogFolder_TitleProperties + m_folderPropertiesControl.m_tbName.Text; }
        }
        #endregion m_tbName_TextChanged

        #region LoadData
        /// <summary>
        /// Reloads the folder of m_CurrentTreeNodeItem from the store, selects and scrolls to its
        /// node in the tree, and then fills the form. It casts the current item to TreeNodeItem to
        /// reach its TreeNode.
        /// </summary>
        private void LoadData(int id)
        {
            jalraLiaCommonLib.StoreManager.StoreProvider.OpenConnection();
            FolderParams folderParams = jalraLiaCommonLib.StoreManager.StoreProvider.GetFolder(m_CurrentTreeNodeItem.Id);
            jalraLiaCommonLib.StoreManager.StoreProvider.CloseConnection();

            //info welchen Knoden wir bearbeiten
            if (m_CurrentTreeNodeItem != null)
            {
                System.Windows.Forms.TreeNode node = ((TreeNodeItem)m_CurrentTreeNodeItem).TreeNode;
                node.TreeView.SelectedNode = node;
                node.TreeView.SelectedNode.EnsureVisible();
            }

            LoadData(folderParams);
        }

        /// <summary>
        /// Enables both arrows first, then disables them again according to the list position. For
        /// a list of three items, index 0 disables previous and index 2 disables next; a list with
        /// fewer than two items disables both.
        /// </summary>
        private void LoadData(FolderParams folderParams)
        {
            buttonPrevious.Enabled = true;
            buttonNext.Enabled = true;

            //Make ReadOnly for System Tables
            if (m_CurrentTreeNodeItem != null && m_CreateItem == false && m_CurrentTreeNodeItem.TabPageSecurityType == vCCAPI.TabPage.TabPageSecurityTypes.READONLY)
            { this.m_folderPropertiesControl.ReadOnly = true; }
            else
            { this.m_folderPropertiesControl.ReadOnly = false; }

            m_folderPropertiesControl.FolderParams = folderParams;

            // Kept as a clone, so SaveData compares against the values as loaded rather than
            // against the object handed to the control.
            m_OldParams = (FolderParams)folderParams.Clone();


            if (m_IdList == null || m_IdList.Count<2)
            {
                buttonPrevious.Enabled = false;
                buttonNext.Enabled = false;
                return;
            }

              int i = m_IdList.IndexOf(m_CurrentTreeNodeItem);
              if (i == 0)
              { buttonPrevious.Enabled = false; }
              if (i == m_IdList.Count - 1)
              { buttonNext.Enabled = false; }

        }
        #endregion

        #region buttonNext, buttonPrevious
        /// <summary>
        /// Invalid input keeps the dialog on the current item. Otherwise the current folder is
        /// saved before moving on, so every step commits its edits, and a later Cancel does not
        /// undo them. The button is only enabled when a next item exists.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (!ValidateData(m_folderPropertiesControl.FolderParams))
            { return; }

            SaveData(m_folderPropertiesControl.FolderParams);
            m_CurrentTreeNodeItem = m_IdList[m_IdList.IndexOf(m_CurrentTreeNodeItem) + 1];
            LoadData(m_CurrentTreeNodeItem.Id);
        }
        /// <summary>
        /// Mirror of buttonNext_Click, moving to the item before the current one in m_IdList.
        /// </summary>
        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            if (!ValidateData(m_folderPropertiesControl.FolderParams))
            { return; }

            SaveData(m_folderPropertiesControl.FolderParams);
            m_CurrentTreeNodeItem = m_IdList[m_IdList.IndexOf(m_CurrentTreeNodeItem) - 1];
            LoadData(m_CurrentTreeNodeItem.Id);

        }
        #endregion

        #region Help Clicked
        /// <summary>
        /// F1 and the title-bar help button open the same topic. The null arguments are why the
        /// handler checks e.
        /// </summary>
        private void FolderDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.FolderDialog_HelpButtonClicked(null, null);
        }

        private void FolderDialog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            HelpFileCaller.OpenHelpTopic((int)HelpTopics.JALRALIA_DIALOG_FOLDER);
            // Cancelling the event stops WinForms from entering its own context-help mode after
            // the topic is opened.
            if (e != null)
            { e.Cancel = true; }
        }
        #endregion

        #region LoadResources
        /// <summary>
        /// Replaces the designer's "&lt;&lt;" and "&gt;&gt;" text with arrow icons loaded from the
        /// jalraLia module, and the OK and Cancel texts with the shared standard strings.
        /// </summary>
        private void LoadResources()
        {
            this.Text = Resources.FolderDialog_Title_Text;

            buttonNext.Text = string.Empty;
            buttonPrevious.Text = string.Empty;

            buttonNext.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.arrow_right_blue.ico");
            buttonPrevious.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.arrow_left_blue.ico");

            this.m_bOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
            this.m_bCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
        }
        #endregion

        #region ICreateDialog
        #region StartDialog
        /// <summary>
        /// Blocks until the form closes, returning OK only when m_bOK_Click accepted the input, and
        /// Cancel for the cancel button.
        /// </summary>
        public DialogResult StartDialog()
        {
            return this.ShowDialog();
        }
        #endregion StartDialog

        #region NewData
        public NewDialogData NewData
        {
            get { return m_NewData; }
            set { m_NewData = value; }
        }
        #endregion

        #region NodeObjectType
        public INodeObjectType NodeObjectType
        {
            get { return this.m_NodeObjectType; }
            set { this.m_NodeObjectType = value; }
        }
        #endregion

        #region CurrentTreeNodeItem
        public ITreeNodeItem CurrentTreeNodeItem
        {
            get { return this.m_CurrentTreeNodeItem; }
            set
            {
                this.m_CurrentTreeNodeItem = value;
                // The setter dereferences value, so assigning null throws; the assigned item
                // becomes the parent of the folder being created.
                this.m_folderPropertiesControl.ParentFolderId = m_CurrentTreeNodeItem.Id; //wird nur bei der Neuanlage aufgerufen!
            }
        }
        #endregion

        #region ValidateNewData
        public ValidateNewData ValidateNewData
        {
            get { return m_ValidateNewData; }
            set { m_ValidateNewData = value; }
        }
        #endregion ValidateNewData
        #endregion ICreateDialog

        #region m_bOK_Click

        /// <summary>
        /// m_bOK carries no DialogResult of its own: only a valid input sets OK, which closes the
        /// form, so the dialog stays open when validation fails.
        /// </summary>
        private void m_bOK_Click(object sender, EventArgs e)
        {
            // Setting None keeps ShowDialog running, so the user can correct the input.
            if (!ValidateData(this.m_folderPropertiesControl.FolderParams))
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // In creation mode SaveData returns at once, so OK just closes the form and leaves
            // NewData filled for the caller.
            SaveData(this.m_folderPropertiesControl.FolderParams);
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region ValidateData
        private bool ValidateData(FolderParams folderParams)
        {
            // Builds the data the validator checks from the control's current FolderParams, with
            // the whole FolderParams attached as the extension object.
            this.m_NewData = new NewDialogData();
            m_NewData.NewText = folderParams.Name;
            m_NewData.NewDescription = folderParams.Description;
            m_NewData.NewExtensionObject = folderParams;
            // Falls back to the folder object type when no NodeObjectType was supplied.
            m_NewData.ObjectType = this.m_NodeObjectType != null ? m_NodeObjectType.ObjectType : ObjectTypes.jalraLia_Folder;

            // The current item is published to MenuHandler before validation runs.
            MenuHandler.ValidationItem = this.m_CurrentTreeNodeItem;

            // Any result other than ValidateResults.OK counts as a failure.
            if (this.ValidateNewData.Validate(m_NewData) == ValidateResults.OK)
            { return true; }
            else
            { return false; }
        }

        #endregion

        #region SaveData
        /// <summary>
        /// Writes an edited folder back to the store and refreshes everything that depends on it.
        /// It runs after ValidateData, and m_OldParams must already hold the loaded values.
        /// </summary>
        private void SaveData(FolderParams folderParams)
        {

            // Creation mode stores nothing here.
            if (m_CreateItem) //nichts speichern
            { return; }
            // Relies on FolderParams.Equals: when nothing differs from the loaded values, no store
            // write, log entry, tree update or credential push happens.
            if (m_OldParams.Equals(folderParams))
            { return; }


            ///Save Data (without icon!)
            string newValues = string.Empty;
            // For read-only items, only the credential usage and id are written, and only when the
            // current role may change read-only system topics. Otherwise newValues stays empty, so
            // no change-log entry is written.
            if (this.m_CurrentTreeNodeItem != null && this.m_CurrentTreeNodeItem.TabPageSecurityType == vCCAPI.TabPage.TabPageSecurityTypes.READONLY)
            {
                // The current principal is cast to vCCPrincipal, so this branch requires that
                // principal type.
                if (((prileno.vCCCommonLib.User.vCCPrincipal)(System.Threading.Thread.CurrentPrincipal)).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.ReadOnlySystemTopics.ToString()))
                {
                    jalraLiaCommonLib.StoreManager.StoreProvider.OpenConnection();
                    ((jalraLiaCommonLib.Providers.SQLStoreProvider)jalraLiaCommonLib.StoreManager.StoreProvider).SetCredPlace(this.m_CurrentTreeNodeItem.Id, folderParams.CredentialsUsage, folderParams.CredentialsId);
                    jalraLiaCommonLib.StoreManager.StoreProvider.CloseConnection();
                    newValues = Environment.NewLine +
                                   "Name=" + folderParams.Name + Environment.NewLine +
                                   "CredentialsId=" + folderParams.CredentialsId; ;
                }
            }
            else
            {
                jalraLiaCommonLib.StoreManager.StoreProvider.OpenConnection();
                jalraLiaCommonLib.StoreManager.StoreProvider.SetFolder(this.m_CurrentTreeNodeItem.Id, folderParams);
                jalraLiaCommonLib.StoreManager.StoreProvider.CloseConnection();
                newValues = Environment.NewLine +
                              "Name=" + folderParams.Name + Environment.NewLine +
                              "Description=" + folderParams.Description + Environment.NewLine +
                              "CredentialsId=" + folderParams.CredentialsId; ;
            }

            // The log detail is the item id, a pipe, then newline-separated key=value pairs. For
            // example, id 42 in the read-only branch gives "42|", then "Name=…" and
            // "CredentialsId=…" lines.
            if (!String.IsNullOrEmpty(newValues))
            {
                ChangeLogAccessor.ChangeLog.InsertChangeLog(m_OldParams.Name, TopicTypes.RemoteDesktop, ModuleTypes.jalraLia,
                                                ChangeLogActions.Change, "ChangeLogActions_Folder_Update",
                                                this.m_CurrentTreeNodeItem.Id.ToString() + "|" +
                                                newValues);
            }


            // Keeps the visible tree node's text and tooltip in step with the saved name and
            // description.
            if (this.m_CurrentTreeNodeItem != null)
            {
                ((TreeNodeItem)this.m_CurrentTreeNodeItem).Text = folderParams.Name;
                ((TreeNodeItem)this.m_CurrentTreeNodeItem).TreeNode.Text = folderParams.Name;
                ((TreeNodeItem)this.m_CurrentTreeNodeItem).Description = folderParams.Description;
                ((TreeNodeItem)this.m_CurrentTreeNodeItem).TreeNode.ToolTipText = folderParams.Description;
            }


            /// Store Icon
            if (m_OldParams.ImageId != folderParams.ImageId)
            {
                ((TreeNodeItem)this.m_CurrentTreeNodeItem).ExtendedImageString = folderParams.ImageId;
                // Runs only when the image id changed, and needs TopicTreeView to have been set by
                // the caller.
                m_TopicTreeView.RefreshImageOfItem(this.m_CurrentTreeNodeItem);
            }

            /// Store TabColor
            if (m_OldParams.TabColor != folderParams.TabColor || m_OldParams.TabColorStyle != folderParams.TabColorStyle)
            {
                // A random style passes the literal "Random" in place of a colour to
                // InheritTabColor for this folder.
                if (folderParams.TabColorStyle == TabColorStyle.Random)
                { prileno.jalraLiaCommonLib.StoreManager.StoreProvider.InheritTabColor(folderParams.Id, FolderTypes.Folder, "Random"); }
                else
                { prileno.jalraLiaCommonLib.StoreManager.StoreProvider.InheritTabColor(folderParams.Id, FolderTypes.Folder, folderParams.TabColor); }
            }

            /// LogIn Pwd    nur im onlinemode!
            if (!vCCCommonLib.Configuration.GetXmlConfiguration.OfflineMode)
            { //Bei offline ist hier ein "paar" Aufrufe zu vermeiden
                CredentialsParams credParams = prileno.jalraLiaCommonLib.StoreManager.GetCredentialsFromHost(folderParams.Id, false);
                jalraLiaCommonLib.StoreManager.StoreProvider.OpenConnection();
                List<int> subIds = jalraLiaCommonLib.StoreManager.StoreProvider.GetInheritedSubConnections(folderParams.Id);
                jalraLiaCommonLib.StoreManager.StoreProvider.CloseConnection();
                foreach (int id in subIds)
                {
                    jalraLiaCommonLib.SessionWatcher.Instance.SetUserNamePassword(id,
                                                                          (credParams != null) ? credParams.Domain + ((credParams.Domain != "") ? "\\" : "") + credParams.UserName : "",
                                                                          (credParams != null) ? credParams.Password : null);
                }
            }
        }
        #endregion


    }
}
