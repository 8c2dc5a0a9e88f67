namespace prileno.jalraLiaControls.Dialogs
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using prileno.vCCAPI.Helper;
    using prileno.vCCAPI.Modules;
    using prileno.vCCAPI.NewDialog;
    using prileno.vCCAPI.Resources;
    using prileno.vCCCommonLib.Configuration;
    using prileno.vCCCommonLib.Factory;
    using prileno.vCCCommonLib.Helper;
    using prileno.vCCCommonLib.ModuleAccess;
    using prileno.jalraLiaCommonLib;
    using prileno.jalraLiaCommonLib.Controls;
    using prileno.jalraLiaCommonLib.Params;
    using static prileno.jalraLiaCommonLib.StoreManager;
    using prileno.jalraLiaControls.Properties;
    using prileno.jalraLiaControls.TabPages;
    using prileno.vCCAPI;
    #endregion

    /// <summary>
    /// Dialog for entering a credentials
    /// </summary>
    public partial class CredentialsDialog : Form, ICustomNewDialog, ICredentialsForm
    {
        #region Properties
        #endregion

        #region Fields
        /// <summary>
        /// Defines the new data object, which contains the information about the new object to save.
        /// </summary>
        private NewDialogData m_NewData;

        /// <summary>
        /// Defines the NodeObjectType, to which the new item will be added.
        /// </summary>
        private INodeObjectType m_NodeObjectType;
        /// <summary>
        /// Defines the tree node object, to which the new item will be added.
        /// </summary>
        private ITreeNodeItem m_CurrentTreeNodeItem;
        /// <summary>
        /// Defines the interface ICustomNewDialog, to which the callback method for the validation is located.
        /// </summary>
        private ValidateNewData m_ValidateNewData;

        /// <summary>
        /// Defines, if the constructor for new data is called.
        /// </summary>
        private bool m_RunSpecialConstructor;
        /// <summary>
        /// Contains the old connection parameters.
        /// </summary>
        private CredentialsParams m_OldParams;
        /// <summary>
        /// Defines the topic tree view control, which is used to perform to refresh the image of the item.
        /// It will be used, if the credentials will be made public.
        /// </summary>
        private ITopicTreeView m_TopicTreeView;
        /// <summary>
        /// Stores the list of treenode items, which are shown in the packet editing mode
        /// List used to get the next and previous credentials in the tree
        /// </summary>
        private List<ITreeNodeItem> m_IdList = null;
        /// <summary>
        /// Flag, if a new credentials item should be created
        /// </summary>
        private bool m_CreateItem = false;
        #endregion

        #region Constructor and Destructor
        /// <summary>
        /// Standard constructor
        /// </summary>
        public CredentialsDialog()
            : base()
        {
            // This constructor only sets a flag and builds no controls. StartDialog builds the
            // form later, because NodeObjectType must be set first to choose private or public.
            m_RunSpecialConstructor = true;
            return;
        }

        /// <summary>
        /// Constructor for new items, initialize with a new parameter object
        /// </summary>
        /// <param name="initPrivate">private credentials</param>
        public CredentialsDialog(bool initPrivate)
            : base()
        {
            CredentialsParams credParams = new CredentialsParams();
            credParams.Private = initPrivate;

            // This flag is set before InternalConstruct because LoadData and the title handler
            // read it during construction. It makes new items editable and keeps the edit title
            // off.
            m_CreateItem = true;

            this.InternalConstruct(credParams, false);
            // This is set after InternalConstruct. The name handler never changes the title of a
            // new item, so this title stays.
            this.Text = Resources.CredentialsDialog_Title_New;
            this.m_credentialsPropertiesControl.AutoFillUserName = true;

            return;
        }

        /// <summary>
        /// Constructor for existion credentials
        /// </summary>
        /// <param name="treeNodeItem"></param>
        /// <param name="idList"></param>
        public CredentialsDialog(ITreeNodeItem treeNodeItem, List<ITreeNodeItem> idList)
            : base()
        {
            this.m_CurrentTreeNodeItem = treeNodeItem;
            this.m_IdList = idList;

            // The store connection is open only for this single read.
            StoreProvider.OpenConnection();

            CredentialsParams credParams = StoreProvider.GetCredentials(this.m_CurrentTreeNodeItem.Id);

            StoreProvider.CloseConnection();

            // The current item and the list are assigned first because LoadData reads them to set
            // read-only mode and the navigation buttons.
            this.InternalConstruct(credParams, true);
            return;
        }

        /// <summary>
        /// An internal construct method
        /// </summary>
        /// <param name="credsParams">connection parameters</param>
        /// <param name="bModify">true, if you modify existing credentials</param>
        private void InternalConstruct(CredentialsParams credsParams, bool bModify)
        {
            // InitializeComponent must run first, because every control used below is created
            // there.
            this.InitializeComponent();

            // Setting some Options of the property control
            this.m_credentialsPropertiesControl.Modify = bModify;

            this.m_credentialsPropertiesControl.CredentialsParams = credsParams;
            this.m_credentialsPropertiesControl.m_tbName.TextChanged +=  new System.EventHandler(this.m_tbName_TextChanged);

            this.LoadResources();

            this.LoadData(credsParams);
            // This is called once by hand so that an edited item's title shows its loaded name.
            // For new items it leaves the title unchanged.
            this.m_tbName_TextChanged(null, null);

            // From here on, the properties control drives the OK button's Enabled state through
            // this callback.
            this.m_credentialsPropertiesControl.CredentialsCanOK += new CredentialsControlCanOK(this.CredentialsCanOK);

            this.HelpButtonClicked += new CancelEventHandler(this.CredentialsDialog_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(this.CredentialsDialog_HelpRequested);
            this.buttonPrevious.Click += new EventHandler(this.buttonPrevious_Click);
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);

            return;
        }

        void m_tbName_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_CreateItem)
            {
                // The edit title is the resource prefix followed by the current name, and it
                // updates on every change to the name box.
                this.Text = Resources.CredentialsDialog_Title_Edit + this.m_credentialsPropertiesControl.m_tbName.Text;
            }
        }
        #endregion

        #region Load/Save Data
        /// <summary>
        /// Load the data
        /// </summary>
        /// <param name="id">ID of the object</param>
        private void LoadData(int id)
        {
            // Loading the data from the store
            StoreProvider.OpenConnection();

            CredentialsParams credParams = StoreProvider.GetCredentials(this.m_CurrentTreeNodeItem.Id);

            StoreProvider.CloseConnection();

            // Set the parameters in the control
            if (m_CurrentTreeNodeItem != null)
            {
                // The cast requires the item to be a TreeNodeItem.
                TreeNode tn = ((TreeNodeItem)this.m_CurrentTreeNodeItem).TreeNode;
                tn.TreeView.SelectedNode = tn; // needed in session managment to select the right node for display/password-button
                tn.TreeView.SelectedNode.EnsureVisible();
            }
            this.LoadData(credParams);

            return;
        }

        /// <summary>
        /// Load the data
        /// </summary>
        /// <param name="credParams">holds the connectin parameters</param>
        private void LoadData(CredentialsParams credParams)
        {
            // Both buttons are enabled first and then disabled as needed below. The early return
            // relies on this reset.
            this.buttonPrevious.Enabled = true;
            this.buttonNext.Enabled = true;
            // Only existing items on a read-only tab are locked. New items are always editable.
            if (((m_CurrentTreeNodeItem != null) && (!m_CreateItem)) && (m_CurrentTreeNodeItem.TabPageSecurityType == vCCAPI.TabPage.TabPageSecurityTypes.READONLY))
            {
                this.m_credentialsPropertiesControl.ReadOnly = true;
            }
            else
            {
                this.m_credentialsPropertiesControl.ReadOnly = false;
            }
            this.m_credentialsPropertiesControl.CredentialsParams = credParams;
            // A clone of the loaded parameters is the baseline. SaveData compares against it, and
            // the changelog uses its name.
            this.m_OldParams = (CredentialsParams)credParams.Clone();

            this.CustomizePublicPrivate();

            // With no list, or only one entry, there is nothing to step to.
            if ((m_IdList == null) || (m_IdList.Count < 2))
            {
                this.buttonPrevious.Enabled = false;
                this.buttonNext.Enabled = false;
                return;
            }

            // IndexOf gives -1 when the item is not in the list, and then neither check below
            // matches. With 3 entries, index 0 disables Previous and index 2 disables Next.
            int t = m_IdList.IndexOf(m_CurrentTreeNodeItem);

            // first item, therefore there is no previous
            if (t == 0)
            {
                this.buttonPrevious.Enabled = false;
            }

            // last item, therefore there is no next
            if (t == m_IdList.Count - 1)
            {
                this.buttonNext.Enabled = false;
            }
        }

        /// <summary>
        /// The user clicked the next button
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event</param>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            // first validate the data, can we really save it?
            if (!ValidateData(m_credentialsPropertiesControl.CredentialsParams))
            {
                // A failed validation keeps the current entry open and saves nothing. The step
                // below assumes the current entry is not the last one, because LoadData disables
                // this button there.
                return;
            }

            // ok, we can save so save
            this.SaveData(this.m_credentialsPropertiesControl.CredentialsParams);

            // next object
            m_CurrentTreeNodeItem = m_IdList[m_IdList.IndexOf(m_CurrentTreeNodeItem) + 1];

            // load data
            this.LoadData((m_CurrentTreeNodeItem).Id);
        }

        /// <summary>
        /// The user clicked the previous button
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event</param>
        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            // first validate the data, can we really save it?
            if (!ValidateData(m_credentialsPropertiesControl.CredentialsParams))
            {
                // A failed validation keeps the current entry open. The step below assumes the
                // current entry is not the first one, because LoadData disables this button there.
                return;
            }

            // ok, we can save so save
            this.SaveData(this.m_credentialsPropertiesControl.CredentialsParams);

            // previous object
            m_CurrentTreeNodeItem = m_IdList[m_IdList.IndexOf(m_CurrentTreeNodeItem) - 1];

            // load data
            this.LoadData((m_CurrentTreeNodeItem).Id);
        }

        /// <summary>
        /// Public or private connetion handling
        /// </summary>
        private void CustomizePublicPrivate()
        {
            // Only Private == true shows the private title and icon; anything else is shown as
            // public.
            if (m_credentialsPropertiesControl.CredentialsParams.Private == true)
            {
                m_credentialsPropertiesControl.lblTitle.Text = Resources.CredentialsDialog_Title_Private_Text;
                m_credentialsPropertiesControl.pbTitleIcon.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.id_card2.ico");
                return;
            }
            m_credentialsPropertiesControl.lblTitle.Text = Resources.CredentialsDialog_Title_Public_Text;
            m_credentialsPropertiesControl.pbTitleIcon.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.id_card.ico");
        }

        /// <summary>
        /// event handler if checked
        /// </summary>
        /// <param name="bCanOK"></param>
        void CredentialsCanOK(bool bCanOK)
        {
            this.m_bOK.Enabled = bCanOK;
        }

        /// <summary>
        /// help pressed
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="hlpevent">event</param>
        private void CredentialsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 reuses the help button handler, which accepts null arguments.
            this.CredentialsDialog_HelpButtonClicked(null, null);
        }

        /// <summary>
        /// help button pressed
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event</param>
        private void CredentialsDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            HelpFileCaller.OpenHelpTopic((int)HelpTopics.JALRALIA_DIALOG_CREDENTIALS);
            if (e != null)
            {
                // Cancelling stops the form from entering its built-in help mode after the topic
                // opens.
                e.Cancel = true;
            }
        }
        #endregion

        #region Load resources
        /// <summary>
        /// Loads the resources into the data
        /// </summary>
        private void LoadResources()
        {
            // The texts are cleared so that only the arrow images show on the buttons.
            this.buttonNext.Text = string.Empty;
            this.buttonPrevious.Text = string.Empty;

            this.buttonNext.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.arrow_right_blue.ico");
            this.buttonPrevious.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.arrow_left_blue.ico");

            // Buttons
            this.m_bOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
            this.m_bCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
            return;
        }
        #endregion


        #region ICustomNewDialog Member
        /// <summary>
        /// Starts the custom dialog with the correct settings.
        /// </summary>
        /// <returns>The dialog result.</returns>
        public DialogResult StartDialog()
        {
            // The deferred build runs once. Clearing the flag below stops a second StartDialog
            // from calling InitializeComponent again and adding the event handlers twice.
            if ((this.m_RunSpecialConstructor == true))
            {
                CredentialsParams credParams = new CredentialsParams();
                // NodeObjectType must be set before StartDialog. Only jalraLia_CredentialsPrivate gives
                // private credentials; any other type gives public ones.
                credParams.Private = (this.m_NodeObjectType.ObjectType == ObjectTypes.jalraLia_CredentialsPrivate);

                m_CreateItem = true;

                this.InternalConstruct(credParams, false);
                this.Text = Resources.CredentialsDialog_Title_New;
                this.m_credentialsPropertiesControl.AutoFillUserName = true;
                this.m_RunSpecialConstructor = false;
            }

            return this.ShowDialog();
        }

        /// <summary>
        /// The new data object, which contains the information about the new object to save.
        /// </summary>
        public NewDialogData NewData
        {
            get { return m_NewData; }
            set { m_NewData = value; }
        }
        /// <summary>
        /// The NodeObjectType, to which the new item will be added.
        /// </summary>
        public INodeObjectType NodeObjectType
        {
            get { return m_NodeObjectType; }
            set { m_NodeObjectType = value; }
        }
        /// <summary>
        /// The tree node object, to which the new item will be added.
        /// </summary>
        public ITreeNodeItem CurrentTreeNodeItem
        {
            get { return m_CurrentTreeNodeItem; }
            set { m_CurrentTreeNodeItem = value; }
        }
        /// <summary>
        /// The interface ICustomNewDialog, to which the callback method for the validation is located.
        /// </summary>
        public ValidateNewData ValidateNewData
        {
            get { return m_ValidateNewData; }
            set { m_ValidateNewData = value; }
        }
        #endregion

        /// <summary>
        /// OK pressed
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event</param>
        private void m_bOK_Click(object sender, EventArgs e)
        {
            // first validate the data!
            if (ValidateData(this.m_credentialsPropertiesControl.CredentialsParams) == true)
            {
                // ok, we can save so save
                this.SaveData(this.m_credentialsPropertiesControl.CredentialsParams);
                // Setting OK closes the modal dialog and returns OK from ShowDialog.
                this.DialogResult = DialogResult.OK;
                return;
            }
            // m_bOK carries no DialogResult of its own, so the dialog stays open when validation
            // fails.
            this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Validation process before saving
        /// </summary>
        /// <param name="credParams">object sender</param>
        private Boolean ValidateData(CredentialsParams credParams)
        {
            // Create a new dialog data object.
            this.m_NewData = new NewDialogData();
            // NewData is rebuilt on every validation, so it always holds the last validated
            // parameters.
            this.m_NewData.NewText = credParams.DisplayName;
            this.m_NewData.NewDescription = credParams.Description;
            this.m_NewData.NewExtensionObject = credParams;
            // When NodeObjectType was not set, validation treats the item as private credentials.
            this.m_NewData.ObjectType = (this.m_NodeObjectType != null) ? this.m_NodeObjectType.ObjectType : ObjectTypes.jalraLia_CredentialsPrivate;

            // Find the tree node item, that contains the subfolder or topic object.
            MenuHandler.ValidationItem = this.m_CurrentTreeNodeItem;
            // Validate the data.
            ValidateResults result = this.ValidateNewData.Validate(this.m_NewData);

            // Only OK allows saving; any other result blocks it.
            if (result == ValidateResults.OK)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// make credentials public
        /// </summary>
        public void MakePublic()
        {
            // The tree item is changed only when both a tree view and a current item are set. The
            // header is refreshed in either case.
            if ((this.m_TopicTreeView != null) && (this.m_CurrentTreeNodeItem != null))
            {
                ((TreeNodeItem)(this.m_CurrentTreeNodeItem)).ObjectType = ObjectTypes.jalraLia_CredentialsPublic;
                this.m_TopicTreeView.RefreshImageOfItem(((TreeNodeItem)(this.m_CurrentTreeNodeItem)));
            }
            this.CustomizePublicPrivate();
        }

        /// <summary>
        /// The topic tree view object, which is used for doing some special image things.
        /// </summary>
        public ITopicTreeView TopicTreeView
        {
            get { return this.m_TopicTreeView; }
            set { this.m_TopicTreeView = value; }
        }

        /// <summary>
        /// Save data
        /// </summary>
        /// <param name="credParams">parameters to save</param>
        private void SaveData(CredentialsParams credParams)
        {
            // creating means: no need for save before connect
            if (this.m_CreateItem)
            {
                // For new items this path writes nothing, and OK only validates.
                return;
            }

            // anything changed?
            if (m_OldParams.Equals(credParams) == true)
            {
                // If nothing changed, there is no store write, no changelog entry and no session
                // update.
                return;
            }

            // Set properties in the tree
            if (this.m_CurrentTreeNodeItem != null)
            {
                ((TreeNodeItem)this.m_CurrentTreeNodeItem).Text = credParams.DisplayName;
                ((TreeNodeItem)this.m_CurrentTreeNodeItem).TreeNode.Text = credParams.DisplayName;
                ((TreeNodeItem)this.m_CurrentTreeNodeItem).Description = credParams.Description;
                ((TreeNodeItem)this.m_CurrentTreeNodeItem).TreeNode.ToolTipText = credParams.Description;
            }

            StoreProvider.OpenConnection();

            StoreProvider.SetCredentials(m_CurrentTreeNodeItem.Id, credParams);

            StoreProvider.CloseConnection();

            // Write a changelog entry.
            string comment =
                Environment.NewLine + "Name=" + credParams.Name +
                Environment.NewLine + "Description=" + credParams.Description +
                Environment.NewLine + "UserName=" + credParams.UserName +
                Environment.NewLine + "Domain=" + credParams.Domain +
                Environment.NewLine + "PasswordPrompt=" + credParams.PasswordPrompt +
                Environment.NewLine + "Private=" + credParams.Private;
            // The entry is filed under the name from before the edit, and the new values go in the
            // comment. The last argument looks like "12|" followed by the lines above. The
            // password is not part of the logged text.
            ChangeLogAccessor.ChangeLog.InsertChangeLog(this.m_OldParams.DisplayName,
                                                        TopicTypes.RemoteDesktop,
                                                        ModuleTypes.jalraLia,
                                                        ChangeLogActions.Change,
                                                        "ChangeLogActions_Credentials_Update",
                                                        this.m_CurrentTreeNodeItem.Id + "|" + comment);

            // no need to update passwords when in offline mode
            if (!GetXmlConfiguration.OfflineMode)
            {
                // A separate connection is opened only to read the linked connections.
                StoreProvider.OpenConnection();

                // get all connections, which are using this credentials
                List<int> idsConn = StoreProvider.GetConnectionsOfCredentials(credParams.Id);

                StoreProvider.CloseConnection();

                // Each connection using these credentials gets the new login. For example, domain
                // "CORP" and user "admin" give "CORP\admin", and an empty domain gives just
                // "admin".
                foreach (int connId in idsConn)
                {
                    // Refreshing Connection Username/Password
                    SessionWatcher.Instance.SetUserNamePassword(connId, credParams.Domain + (credParams.Domain != "" ? "\\" : "") + credParams.UserName, credParams.Password);
                }
            }
        }
    }
}
