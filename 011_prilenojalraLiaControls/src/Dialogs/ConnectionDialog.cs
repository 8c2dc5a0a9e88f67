/*
 * Implements a modal Windows Forms dialog for editing one stored connection or a quick-connect
 * connection. Parameters come either straight from the caller or from the store by tree item id,
 * and are shown in an embedded properties control. The OK, next and previous buttons all run the
 * host-supplied ValidateNewData, then SaveData, in that order. SaveData compares against a clone
 * taken at load time; when the parameters differ, it writes them to the store, updates the tree
 * node, writes a change-log entry and passes server and credentials to the SessionWatcher. Next
 * and previous walk m_IdList in list order, saving the current item before loading its neighbour.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using System.Reflection;
using prileno.vCCAPI;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.NewDialog;
using prileno.vCCCommonLib.User;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.Helper;
using prileno.vCCAPI.Helper;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Controls;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Providers;
using static prileno.jalraLiaCommonLib.Controls.ConnectionProperties.General.Connection;
using prileno.jalraLiaCommonLib.Controls.ConnectionProperties.Credentials;
using prileno.jalraLiaControls.Properties;
using prileno.jalraLiaControls.TabPages;

namespace prileno.jalraLiaControls.Dialogs
{
    /// <summary>
    /// Acts as both a modal form and an ICustomNewDialog. The host must assign ValidateNewData
    /// before any button that validates is pressed, and must assign TopicTreeView before a save
    /// that changes the icon id.
    /// </summary>
    public class ConnectionDialog : System.Windows.Forms.Form, prileno.vCCAPI.NewDialog.ICustomNewDialog
    {
        /// <summary>
        /// Rebuilt on every ValidateData call and handed to the validator, so after OK it holds the
        /// name and description of the last validated state.
        /// </summary>
        private NewDialogData m_NewData;
        private INodeObjectType m_NodeObjectType;
        /// <summary>
        /// The tree item being edited. It is null in quick-connect mode, where the read-only check,
        /// the tree node update and the node selection are skipped.
        /// </summary>
        private ITreeNodeItem m_CurrentTreeNodeItem;
        private ValidateNewData m_ValidateNewData;

        //for Topic tree operations (Paste...)
        private TreeNodeHelper m_TreeNodeHelper;

        /// <summary>
        /// Used only in SaveData to redraw the node's image after its icon id changes.
        /// </summary>
        public ITopicTreeView TopicTreeView
        {
            get { return m_TopicTreeView; }
            set { m_TopicTreeView = value; }
        }

        //old values for checking change
        private ConnectionParams m_OldParams;
        
        //for icon-refresh
        ITopicTreeView m_TopicTreeView;

        //next- previous handling
        List<ITreeNodeItem> m_IdList;

        //for QuickConnect
        private bool m_QuickConnect;

        private System.ComponentModel.IContainer components = null;
        private ConnectionPropertiesControl m_connectionPropertiesControl;
        private System.Windows.Forms.Button m_bOK;
        private System.Windows.Forms.Button m_bCancel;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.CheckBox checkBoxSaveWithoutConfirm;

        /// <summary>
        /// Quick-connect constructor: no tree item, no navigation list, Modify false and parent
        /// folder 0. AutoFillServerName is set after InternalConstruct because InitializeComponent
        /// sets it to false.
        /// </summary>
        public ConnectionDialog(ConnectionParams connParams, bool quickConnect)
        {
            m_QuickConnect = quickConnect;
            InternalConstruct(connParams, false, 0);
            m_connectionPropertiesControl.AutoFillServerName = true;
        }

        /// <summary>
        /// Edit constructor: treeNodeItem must not be null, since its Id selects the stored
        /// connection. The store connection is opened only around the single read.
        /// </summary>
        public ConnectionDialog(int parentFolderId, ITreeNodeItem treeNodeItem, List<ITreeNodeItem> idList)
        {
            m_IdList = idList;
            m_CurrentTreeNodeItem = treeNodeItem;

            StoreManager.StoreProvider.OpenConnection();
            ConnectionParams p = StoreManager.StoreProvider.GetConnection(m_CurrentTreeNodeItem.Id);
            StoreManager.StoreProvider.CloseConnection();

            InternalConstruct(p, true, parentFolderId);
        }

        /// <summary>
        /// InitializeComponent has to run first, because it creates the buttons and the properties
        /// control that the following lines wire up and configure. The credential handlers are
        /// attached after LoadData, replacing the null values the designer assigns.
        /// </summary>
        private void InternalConstruct(ConnectionParams connParams, bool bModify, int parentFolderId)
        {
            //for Topic tree operations (Paste...)
            m_TreeNodeHelper = new TreeNodeHelper(TopicTypes.RemoteDesktop);
            m_TreeNodeHelper.InitializeTreeForCopy(
                new System.Collections.Generic.List<ObjectTypes> {ObjectTypes.jalraLia_Connections_Root, 
                                                                  ObjectTypes.ModuleFolder});

            InitializeComponent();

            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(ConnectionDialog_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(ConnectionDialog_HelpRequested);
            this.buttonPrevious.Click += new EventHandler(buttonPrevious_Click);
            this.buttonNext.Click += new EventHandler(buttonNext_Click);

            m_connectionPropertiesControl.Modify = bModify;
            m_connectionPropertiesControl.ParentFolderId = parentFolderId;

            m_connectionPropertiesControl.DisplayNameChanged += new DisplayNameEventHandler(ConnectionPropertiesControl_DisplayNameChanged);
            
            LoadResources();
            LoadData(connParams, false);

            m_connectionPropertiesControl.New_Credential += new ConnectionControlNew_CredentialDelegate(prileno.jalraLiaControls.TabPages.MenuHandler.OnNew_Credential);
            m_connectionPropertiesControl.Edit_Credential += new ConnectionControlEdit_CredentialDelegate(prileno.jalraLiaControls.TabPages.MenuHandler.OnEdit_Credential);

        }

        /// <summary>
        /// Keeps the title as the base caption plus the currently entered connection name.
        /// </summary>
        private void ConnectionPropertiesControl_DisplayNameChanged(string newName)
        {
            this.Text = Resources.ConnectionDialog_Title_Text + " - " + newName;
        }

        /// <summary>
        /// Reads the connection for m_CurrentTreeNodeItem.Id, which both navigation handlers set
        /// just before calling this. It then selects that node in the tree and scrolls it into
        /// view, so the tree follows the navigation.
        /// </summary>
        private void LoadData(int id, bool nextOrPrev)
        {
            StoreManager.StoreProvider.OpenConnection();
            ConnectionParams connParams = StoreManager.StoreProvider.GetConnection(m_CurrentTreeNodeItem.Id);
            StoreManager.StoreProvider.CloseConnection();

            if (m_CurrentTreeNodeItem != null)
            {
                TreeNode node = ((TreeNodeItem)m_CurrentTreeNodeItem).TreeNode;
                node.TreeView.SelectedNode = node;
                node.TreeView.SelectedNode.EnsureVisible();
            }

            LoadData(connParams, nextOrPrev);
        }

        /// <summary>
        /// Both buttons are enabled first and then disabled where needed. For example, with three
        /// items in m_IdList, index 0 disables previous, index 2 disables next, and index 1 leaves
        /// both enabled. With fewer than two items, or a null list, both are disabled.
        /// </summary>
        private void LoadData(ConnectionParams connParams, bool nextOrPrev)
        {
            buttonPrevious.Enabled = true;
            buttonNext.Enabled = true;

            // Items whose tab page security type is READONLY are shown read-only; every other item
            // becomes editable again, because the control is reused across navigation.
            if (m_CurrentTreeNodeItem != null && 
                m_CurrentTreeNodeItem.TabPageSecurityType == prileno.vCCAPI.TabPage.TabPageSecurityTypes.READONLY)
            {
                m_connectionPropertiesControl.ReadOnly = true;
            }
            else
            {
                m_connectionPropertiesControl.ReadOnly = false;
            }
            
            // DontChangeProtocolSelection is raised only around the assignment below and cleared
            // right after, so it affects only the load done during navigation.
            if (nextOrPrev)
            {
                //do not change selection of Protocol while switching between attributes
                m_connectionPropertiesControl.DontChangeProtocolSelection = true;
            }
            
            //Load Data to Dialog Control
            m_connectionPropertiesControl.ConnectionParams = connParams;

            if (nextOrPrev)
            {
                m_connectionPropertiesControl.DontChangeProtocolSelection = false;
            }

            // Snapshot taken after loading. SaveData compares against it to skip unchanged data
            // and to detect an icon change.
            m_OldParams = (ConnectionParams)connParams.Clone();

            //is there more than one Item?
            if (m_IdList == null || m_IdList.Count < 2)
            {
                buttonPrevious.Enabled = false;
                buttonNext.Enabled = false;
                return;
            }

            int i = m_IdList.IndexOf(m_CurrentTreeNodeItem);
            if (i == 0)
            {
                buttonPrevious.Enabled = false;
            }
            if (i == m_IdList.Count - 1)
            {
                buttonNext.Enabled = false;
            }

        }

        #region next-previous
        /// <summary>
        /// A failed validation leaves the dialog on the current item. Index + 1 stays in range
        /// because LoadData disables this button on the last item.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (!ValidateData(m_connectionPropertiesControl.ConnectionParams))
            {
                return;
            }

            SaveData(m_connectionPropertiesControl.ConnectionParams);

            // Load Next Data
            m_CurrentTreeNodeItem = m_IdList[m_IdList.IndexOf(m_CurrentTreeNodeItem) + 1];

            LoadData(m_CurrentTreeNodeItem.Id, true);
        }

        /// <summary>
        /// Mirror of buttonNext_Click; index - 1 stays in range because LoadData disables this
        /// button on the first item.
        /// </summary>
        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            if (!ValidateData(m_connectionPropertiesControl.ConnectionParams))
            {
                return;
            }

            SaveData(m_connectionPropertiesControl.ConnectionParams);

            // Load Previous Data
            m_CurrentTreeNodeItem = m_IdList[m_IdList.IndexOf(m_CurrentTreeNodeItem) - 1];
            LoadData(m_CurrentTreeNodeItem.Id, true);
        }
        #endregion



        /// <summary>
        /// Routes F1 to the same help topic; the null arguments are why the handler below checks e
        /// before using it.
        /// </summary>
        private void ConnectionDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ConnectionDialog_HelpButtonClicked(null, null);
        }

        /// <summary>
        /// Setting Cancel on the HelpButtonClicked event stops Windows Forms from entering its
        /// question-mark cursor mode, so the click only opens the help topic.
        /// </summary>
        private void ConnectionDialog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            HelpFileCaller.OpenHelpTopic((int)HelpTopics.JALRALIA_DIALOG_CONNECTION_PROPERTIES);
            if (e != null) e.Cancel = true;
        }

        /// <summary>
        /// Replaces the designer texts with localized ones. The navigation buttons lose their
        /// "&lt;&lt;" and "&gt;&gt;" text and show 16-pixel icons loaded from the module instead.
        /// </summary>
        private void LoadResources()
        {
            this.Text = Resources.ConnectionDialog_Title_Text;
            m_bOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
            m_bCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
            checkBoxSaveWithoutConfirm.Text = Resources.PropertiesDialog_SaveWithoutConfirm_CheckBox;
            buttonNext.Text = string.Empty;
            buttonPrevious.Text = string.Empty;
            buttonNext.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, @"prileno.jalraLiaResources.Icons.arrow_right_blue.ico");
            buttonPrevious.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, @"prileno.jalraLiaResources.Icons.arrow_left_blue.ico");

        }

        #region Interface ICustomNewDialog
        /// <summary>
        /// Shows the form modally; the return value is the DialogResult set by m_bOK_Click or by
        /// the Cancel button.
        /// </summary>
        public DialogResult StartDialog()
        {
            return this.ShowDialog();
        }

        public NewDialogData NewData
        {
            get
            {
                return this.m_NewData;
            }
            set
            {
                this.m_NewData = value;
            }
        }

        public prileno.vCCAPI.INodeObjectType NodeObjectType
        {
            get
            {
                return this.m_NodeObjectType;
            }
            set
            {
                this.m_NodeObjectType = value;
            }
        }

        public ITreeNodeItem CurrentTreeNodeItem
        {
            get
            {
                return this.m_CurrentTreeNodeItem;
            }
            // The value must not be null. Its Id becomes the parent folder of the control, so an
            // item created here lands beside the selected one.
            set
            {
                m_CurrentTreeNodeItem = value;
                // Set the FolderId to the parentId because new item will be created in the same folder
                m_connectionPropertiesControl.ParentFolderId = m_CurrentTreeNodeItem.Id;
            }
        }

        public ValidateNewData ValidateNewData
        {
            get
            {
                return this.m_ValidateNewData;
            }
            set
            {
                this.m_ValidateNewData = value;
            }
        }

        #endregion



        /// <summary>
        /// Moving focus to the button and pumping messages lets pending focus-change events of the
        /// edited field run before the parameters are read.
        /// </summary>
        private void m_bOK_Click(object sender, EventArgs e)
        {
            m_bOK.Focus();
            Application.DoEvents();

            if (ValidateData(m_connectionPropertiesControl.ConnectionParams))
            {
                // Set before saving, as the button's DialogResult was, so a failed save still closes.
                this.DialogResult = DialogResult.OK;
                SaveData(m_connectionPropertiesControl.ConnectionParams);
			}
            else
            {
                // The OK button carries no DialogResult of its own, so the dialog stays open after
                // a failed validation.
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Builds the data the validator sees. The text is the connection name and the description
        /// is the protocol, with "/S" added for ICA and " - " plus the description when one exists.
        /// For example, ICA with description "Lab" gives "ICA/S - Lab". MenuHandler.ValidationItem
        /// is set first so the validator knows the item being edited. Any result other than OK
        /// returns false.
        /// </summary>
        private bool ValidateData(ConnectionParams connParams)
        {
            m_NewData = new NewDialogData();
            m_NewData.NewText = connParams.GeneralParams.ConnectionName;
            m_NewData.NewDescription = connParams.GeneralParams.DefaultProtocol.ToString();
            if (connParams.GeneralParams.DefaultProtocol == ConnectionProtocol.ICA)
            {
                m_NewData.NewDescription += "/S";
            }
            if (connParams.GeneralParams.Description != string.Empty)
            {
                m_NewData.NewDescription += " - " + connParams.GeneralParams.Description;
            }
            m_NewData.NewExtensionObject = connParams;
            //Only to have a ObjectType like the dropped objects for the validation.
            //It later will be changed to the real object type:
            m_NewData.ObjectType = (m_NodeObjectType != null) ? m_NodeObjectType.ObjectType : ObjectTypes.jalraLia_Connection;
            

            MenuHandler.ValidationItem = this.m_CurrentTreeNodeItem;
            if (this.ValidateNewData.Validate(m_NewData) != ValidateResults.OK)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns without any effect in quick-connect mode or when the parameters equal the
        /// snapshot from LoadData. Otherwise it persists, logs, refreshes the icon and updates the
        /// SessionWatcher, in that order.
        /// </summary>
        private void SaveData(ConnectionParams connParams)
        {
            //Update Topic and image when params changed and not QuickConnect
            if (m_QuickConnect || m_OldParams.Equals(connParams) == true)
            {
                return;
            }

            // Keeps the tree label, the item text and the description in step with the saved name
            // and description. The tooltip ends up as the value from GetConnectionToolTip.
            if (m_CurrentTreeNodeItem != null)
            {
                //update Tooltip (topic description)
                ((TreeNodeItem)m_CurrentTreeNodeItem).TreeNode.ToolTipText = connParams.GeneralParams.DefaultProtocol.ToString();
                if (connParams.GeneralParams.DefaultProtocol == ConnectionProtocol.ICA)
                {
                    ((TreeNodeItem)m_CurrentTreeNodeItem).TreeNode.ToolTipText += "/S";
                }
                if (connParams.GeneralParams.Description != string.Empty)
                {
                    ((TreeNodeItem)m_CurrentTreeNodeItem).TreeNode.ToolTipText += " - " + connParams.GeneralParams.Description;
                }
                ((TreeNodeItem)m_CurrentTreeNodeItem).Text = connParams.GeneralParams.ConnectionName;
                ((TreeNodeItem)m_CurrentTreeNodeItem).TreeNode.Text = connParams.GeneralParams.ConnectionName;
                ((TreeNodeItem)m_CurrentTreeNodeItem).Description = connParams.GeneralParams.Description;
                ((TreeNodeItem)m_CurrentTreeNodeItem).TreeNode.ToolTipText = ConnectionParams.GetConnectionToolTip(connParams.GeneralParams);
            }
            //Changelog
            StringBuilder changeLogText = new StringBuilder();
            // For a read-only item, only a role allowed the credential-admin function stores
            // anything, and then only the credential usage and id through SQLStoreProvider.
            // Without that role nothing is saved and the change-log text stays empty.
            if (m_CurrentTreeNodeItem != null && m_CurrentTreeNodeItem.TabPageSecurityType == prileno.vCCAPI.TabPage.TabPageSecurityTypes.READONLY)
            {
                if ((Thread.CurrentPrincipal as vCCPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.jalraLiaConnectionCredentialAdmin.ToString()))
                {
                    //only save limited props:
                    StoreManager.StoreProvider.OpenConnection();
                    ((SQLStoreProvider)StoreManager.StoreProvider).SetCredPlace(connParams.Id, connParams.SecurityParams.CredentialsUsage, connParams.SecurityParams.CredentialsId);
                    StoreManager.StoreProvider.CloseConnection();


                    changeLogText.AppendLine();
                    changeLogText.AppendLine("Security:");
                    // Lists every public field of the security params by reflection, one line each
                    // as Name = 'value'.
                    FieldInfo[] fields = typeof(ConnectionSecurityParams).GetFields();
                    foreach (FieldInfo fi in fields)
                    {
                        changeLogText.AppendLine(fi.Name + " = '" + fi.GetValue(connParams.SecurityParams).ToString() + "'");	
                    }
                }
            }
            else
            {
                // Editable items are stored as a whole. The log then lists each parameter group's
                // public fields under a heading, so this branch always produces log text.
                StoreManager.StoreProvider.OpenConnection();
                //save all props:
                StoreManager.StoreProvider.SetConnection(connParams.Id, connParams);
                StoreManager.StoreProvider.CloseConnection();

                changeLogText.AppendLine();
                changeLogText.AppendLine("General:");
                FieldInfo[] fields = typeof(ConnectionGeneralParams).GetFields();
                foreach (FieldInfo fi in fields)
                {
                    changeLogText.AppendLine(fi.Name + " = '" + fi.GetValue(connParams.GeneralParams).ToString() + "'");
                }
                changeLogText.AppendLine("Security:");
                fields = typeof(ConnectionSecurityParams).GetFields();
                foreach (FieldInfo fi in fields)
                {
                    changeLogText.AppendLine(fi.Name + " = '" + fi.GetValue(connParams.SecurityParams).ToString() + "'");
                }
                changeLogText.AppendLine("RDP:");
                fields = typeof(ConnectionRDPParams).GetFields();
                foreach (FieldInfo fi in fields)
                {
                    changeLogText.AppendLine(fi.Name + " = '" + fi.GetValue(connParams.RDPParams).ToString() + "'");
                }
                changeLogText.AppendLine("RDPAdvanced:");
                fields = typeof(ConnectionRDPAdvancedParams).GetFields();
                foreach (FieldInfo fi in fields)
                {
                    changeLogText.AppendLine(fi.Name + " = '" + fi.GetValue(connParams.RDPAdvancedParams).ToString() + "'");
                }
                changeLogText.AppendLine("ICA:");
                fields = typeof(ConnectionICAParams).GetFields();
                foreach (FieldInfo fi in fields)
                {
                    changeLogText.AppendLine(fi.Name + " = '" + fi.GetValue(connParams.ICAParams).ToString() + "'");
                }
                changeLogText.AppendLine("VNC:");
                fields = typeof(ConnectionVNCParams).GetFields();
                foreach (FieldInfo fi in fields)
                {
                    changeLogText.AppendLine(fi.Name + " = '" + fi.GetValue(connParams.VNCParams).ToString() + "'");
                }
                changeLogText.AppendLine("SSH:");
                fields = typeof(ConnectionSSHParams).GetFields();
                foreach (FieldInfo fi in fields)
                {
                    changeLogText.AppendLine(fi.Name + " = '" + fi.GetValue(connParams.SSHParams).ToString() + "'");
                }
                changeLogText.AppendLine("Telnet:");
                fields = typeof(ConnectionTelnetParams).GetFields();
                foreach (FieldInfo fi in fields)
                {
                    changeLogText.AppendLine(fi.Name + " = '" + fi.GetValue(connParams.TelnetParams).ToString() + "'");
                }
            }
            // True for the full save, and for the read-only save only when the role check passed.
            // The logged data is the connection id, a "|" separator, and then the field listing.
            if (changeLogText.Length > 0)
            {
                ChangeLogAccessor.ChangeLog.InsertChangeLog(connParams.GeneralParams.ConnectionName, TopicTypes.RemoteDesktop,
                                    ModuleTypes.jalraLia, ChangeLogActions.Change, "ChangeLogActions_Connection_Update",
                                    connParams.Id + "|" + changeLogText.ToString());
            }
            //update Image when iconId changed
            if (m_OldParams.GeneralParams.IconId != connParams.GeneralParams.IconId)
            {
                ((TreeNodeItem)m_CurrentTreeNodeItem).ExtendedImageString = connParams.GeneralParams.IconId.ToString();
                m_TopicTreeView.RefreshImageOfItem(m_CurrentTreeNodeItem);
            }

            //set Connection information for Session Watcher
            CredentialsParams credParams = StoreManager.GetCredentialsFromHost(connParams);
            SessionWatcher.Instance.SetConnection(connParams.Id, connParams.GeneralParams.ServerName, credParams == null ? "" : credParams.Domain + (credParams.Domain != "" ? @"\" : "") +  credParams.UserName, credParams == null ? null : credParams.Password);
        }

        /// <summary>
        /// Standard designer disposal: releases the components container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. OK has no DialogResult of its own and is only the AcceptButton, so
        /// m_bOK_Click decides whether the dialog closes. Cancel carries DialogResult.Cancel and is
        /// the CancelButton. The save-without-confirmation checkbox is hidden, and the texts set
        /// here are replaced by LoadResources.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_bOK = new System.Windows.Forms.Button();
            this.m_bCancel = new System.Windows.Forms.Button();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.checkBoxSaveWithoutConfirm = new System.Windows.Forms.CheckBox();
            this.m_connectionPropertiesControl = new prileno.jalraLiaCommonLib.Controls.ConnectionPropertiesControl();
            this.SuspendLayout();
            // 
            // m_bOK
            // 
            this.m_bOK.Location = new System.Drawing.Point(555, 437);
            this.m_bOK.Name = "m_bOK";
            this.m_bOK.Size = new System.Drawing.Size(75, 23);
            this.m_bOK.TabIndex = 1;
            this.m_bOK.Text = "OK";
            this.m_bOK.UseVisualStyleBackColor = true;
            this.m_bOK.Click += new System.EventHandler(this.m_bOK_Click);
            // 
            // m_bCancel
            // 
            this.m_bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_bCancel.Location = new System.Drawing.Point(635, 437);
            this.m_bCancel.Name = "m_bCancel";
            this.m_bCancel.Size = new System.Drawing.Size(75, 23);
            this.m_bCancel.TabIndex = 2;
            this.m_bCancel.Text = "Cancel";
            this.m_bCancel.UseVisualStyleBackColor = true;
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(64, 437);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(50, 23);
            this.buttonNext.TabIndex = 4;
            this.buttonNext.Text = ">>";
            this.buttonNext.UseVisualStyleBackColor = true;
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Location = new System.Drawing.Point(8, 437);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(50, 23);
            this.buttonPrevious.TabIndex = 3;
            this.buttonPrevious.Text = "<<";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveWithoutConfirm
            // 
            this.checkBoxSaveWithoutConfirm.AutoSize = true;
            this.checkBoxSaveWithoutConfirm.Location = new System.Drawing.Point(120, 441);
            this.checkBoxSaveWithoutConfirm.Name = "checkBoxSaveWithoutConfirm";
            this.checkBoxSaveWithoutConfirm.Size = new System.Drawing.Size(148, 17);
            this.checkBoxSaveWithoutConfirm.TabIndex = 5;
            this.checkBoxSaveWithoutConfirm.Text = "Save without confirmation";
            this.checkBoxSaveWithoutConfirm.UseVisualStyleBackColor = true;
            this.checkBoxSaveWithoutConfirm.Visible = false;
            // 
            // m_connectionPropertiesControl
            // 
            this.m_connectionPropertiesControl.AutoFillServerName = false;
            this.m_connectionPropertiesControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_connectionPropertiesControl.Edit_Credential = null;
            this.m_connectionPropertiesControl.Location = new System.Drawing.Point(8, 8);
            this.m_connectionPropertiesControl.Name = "m_connectionPropertiesControl";
            this.m_connectionPropertiesControl.New_Credential = null;
            this.m_connectionPropertiesControl.Size = new System.Drawing.Size(629, 423);
            this.m_connectionPropertiesControl.TabIndex = 0;
            // 
            // ConnectionDialog
            // 
            this.AcceptButton = this.m_bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_bCancel;
            this.ClientSize = new System.Drawing.Size(720, 470);
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.checkBoxSaveWithoutConfirm);
            this.Controls.Add(this.m_bCancel);
            this.Controls.Add(this.m_bOK);
            this.Controls.Add(this.m_connectionPropertiesControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionDialog";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ConnectionDialog";
            this.ResumeLayout(false);
        }
        #endregion
	}
}
