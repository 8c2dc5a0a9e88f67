/*
 * Lets the user choose how a connection gets its credentials (inherited from the parent folder, a
 * personal credential entry or an assigned default) and keeps a ConnectionSecurityParams in step
 * with that choice. The constructor fills two combo trees from the RemoteDesktop credential tree,
 * strips private entries from the default list, and hooks handlers that block folder selection and
 * refresh button state. The Params getter writes the radio buttons and combo selections into
 * m_Params and returns it, and the setter does the reverse. The radio handlers enable the matching
 * combo and end in rbPersonal_CheckedChanged and SetCredButtons, which set New and Edit from the
 * current role's rights. New and Edit call back through caller-supplied delegates and then rebuild
 * both lists.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using prileno.vCCAPI;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.User;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Properties;

#endregion

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.Credentials
{
    public partial class General : UserControl
    {        
        /// <summary>
        /// Backing delegates for the New and Edit buttons. The public properties replace them
        /// outright rather than adding handlers, and the button handlers skip the call when they
        /// are null.
        /// </summary>
        private event ConnectionControlNew_CredentialDelegate m_New_Credential;
        private event ConnectionControlEdit_CredentialDelegate m_Edit_Credential;
        /// <summary>
        /// Set by SetCredButtons only when a personal node is selected, so with no selection it
        /// keeps its last value; it decides which object type's rights gate the Edit button.
        /// </summary>
        private bool m_SelectedPersonalPrivate = true;
        #region Private Members

        private ConnectionSecurityParams m_Params;
        /// <summary>
        /// Set through SetReadOnlyForDefaultConnection and read only in rbDefault_CheckedChanged,
        /// where it keeps the default combo disabled whatever the role allows.
        /// </summary>
        private bool m_ReadOnlyForDefaultConnection;
        private System.Windows.Forms.TreeNodeCollection credTreeNodesDefault;
        private System.Windows.Forms.TreeNodeCollection credTreeNodesPersonal;
        private TreeNodeHelper m_TreeNodeHelper;

        #endregion

        /// <summary>
        /// The helper passed in is kept for btnNew_Click; FillCredLists builds its own local helper
        /// to read the credential tree.
        /// </summary>
        public General(TreeNodeHelper treeNodeHelper)
        {
            m_TreeNodeHelper = treeNodeHelper;

            InitializeComponent();

            // Runs after InitializeComponent because it writes to controls that
            // InitializeComponent creates.
            LoadResources();

            // Must exist before FillCredLists, which reads and writes DefaultCredId and
            // CredentialsId on it.
            m_Params = new ConnectionSecurityParams();

            // In file mode the default-credential radio button and combo are hidden, leaving only
            // the inherited and personal choices visible.
            if (prileno.vCCCommonLib.Configuration.GetXmlConfiguration.FileMode)
            {
                rbDefault.Visible = false;
                comboTreeDefaultCreds.Visible = false;
            }

            #region Fill Combos

            FillCredLists();

            #endregion

            // Every control, containers included, now runs ValueChanged when it loses focus.
            // Controls added after this call are not hooked.
            RegisterFocusLostHandlers(Controls);

            // Attached after FillCredLists, so the initial selection made while filling the combos
            // runs without the folder check.
            comboTreeDefaultCreds.SelectionChanging += new AdvTreeNodeCancelEventHandler(comboTree_SelectionChanging);
            comboTreePersonalCreds.SelectionChanging += new AdvTreeNodeCancelEventHandler(comboTree_SelectionChanging);
            comboTreePersonalCreds.SelectionChanged += new AdvTreeNodeEventHandler(comboTreePersonalCreds_SelectionChanged);
        }

        /// <summary>
        /// A new personal selection can change whether Edit is allowed, so the personal handler is
        /// rerun to recompute the button state.
        /// </summary>
        void comboTreePersonalCreds_SelectionChanged(object sender, AdvTreeNodeEventArgs e)
        {
            rbPersonal_CheckedChanged(null, null);
        }

        /// <summary>
        /// Shared by both combo trees. Cancelling the change when the target node is a credentials
        /// folder means only credential entries or the none entry can end up selected.
        /// </summary>
        private void comboTree_SelectionChanging(object sender, AdvTreeNodeCancelEventArgs e)
        {
            // not allowed to select directory
            if (e.Node != null && e.Node.Tag is ITreeNodeItem)
            {
                if (((ITreeNodeItem)e.Node.Tag).ObjectType == ObjectTypes.jalraLia_CredentialsFolder)
                {
                    e.Cancel = true;
                }
            }
        }

        #region RegisterHandlers

        /// <summary>
        /// Depth first: children are hooked before their parent, and the recursion ends at controls
        /// with an empty Controls collection.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control ctrl in controls)
            {
                RegisterFocusLostHandlers(ctrl.Controls);

                ctrl.LostFocus += new EventHandler(ValueChanged);
            }
        }

        /// <summary>
        /// Reading Params has a side effect: the getter copies the current radio and combo state
        /// into m_Params. Each focus loss therefore keeps the stored parameters current.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            ConnectionSecurityParams conSecParams = Params;
        }

        #endregion

        /// <summary>
        /// Rebuilds both combo trees from a fresh read of the credential root and reselects the ids
        /// held in m_Params. btnNew_Click and btnEdit_Click rely on that reselection after they
        /// change the data.
        /// </summary>
        private void FillCredLists()
        {
            // Default Credentials
            int imgIndex = ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop).GetItem(ObjectTypes.jalraLia_Credentials_Root).ImageIndex;

            // A local helper is loaded with only the credentials root type, so
            // GetTreeNodeCopyFromInternalTree below can find that root.
            TreeNodeHelper th = new TreeNodeHelper(TopicTypes.RemoteDesktop);
            th.InitializeTreeForCopy(new List<ObjectTypes> { ObjectTypes.jalraLia_Credentials_Root });

            // save internal state
            int curValue = m_Params.DefaultCredId;
            // The default id is saved before Clear and restored after it, so the value reselected
            // at the end is the one held before the clear and not one left behind by handlers
            // running during it.
            comboTreeDefaultCreds.Nodes.Clear();
            // restore 
            m_Params.DefaultCredId = curValue;            

            comboTreeDefaultCreds.ImageList = ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop).Images;

            // add empty node
            Node nd = new Node(Resources.ComboBox_None_Text);
            // The none entry uses the credentials-root image. Its Tag is a new TreeNodeItem, so
            // code that casts the selected node's Tag finds an item rather than null.
            nd.ImageIndex = imgIndex;
            nd.Tag = new TreeNodeItem();
            comboTreeDefaultCreds.Nodes.Add(nd);

            // add nodes
            System.Windows.Forms.TreeNode tn = th.GetTreeNodeCopyFromInternalTree(0, ObjectTypes.jalraLia_Credentials_Root);            
            NodeCollection nodes;
            // If the tree has no credentials root, the combo holds only the none entry.
            if (tn != null)
            {
                credTreeNodesDefault = tn.Nodes;
                // Private credentials are removed from the default list only; the personal list
                // built below keeps them.
                RemovePrivateCreds(credTreeNodesDefault);
                nodes = DotNetBarTreeNodeHelper.ConvertFromTreeNodeCollection(credTreeNodesDefault);
                foreach (Node node in nodes)
                {
                    comboTreeDefaultCreds.Nodes.Add(node);
                }
            }

            // selected item            
            DotNetBarTreeNodeHelper.SelectItemInComboTree(m_Params.DefaultCredId, comboTreeDefaultCreds);

            #region Personal Credentials

            // save internal state
            curValue = m_Params.CredentialsId;
            // Same save, clear and restore as for the default combo, here for the personal
            // credentials id.
            comboTreePersonalCreds.Nodes.Clear();
            // restore
            m_Params.CredentialsId = curValue;

            comboTreePersonalCreds.ImageList = ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop).Images;

            // add empty node
            Node nd2 = new Node(Resources.ComboBox_None_Text);
            nd2.ImageIndex = imgIndex;
            nd2.Tag = new TreeNodeItem();
            comboTreePersonalCreds.Nodes.Add(nd2);

            // add nodes
            System.Windows.Forms.TreeNode tn2 = th.GetTreeNodeCopyFromInternalTree(0, ObjectTypes.jalraLia_Credentials_Root);            
            // The root is fetched again for the personal list so its nodes still include the
            // private entries that were stripped from the default list.
            if (tn2 != null)
            {
                credTreeNodesPersonal = tn2.Nodes;
                nodes = DotNetBarTreeNodeHelper.ConvertFromTreeNodeCollection(credTreeNodesPersonal);
                foreach (Node node in nodes)
                {
                    comboTreePersonalCreds.Nodes.Add(node);
                }
            }

            // selected item            
            DotNetBarTreeNodeHelper.SelectItemInComboTree(m_Params.CredentialsId, comboTreePersonalCreds);

            #endregion
        }

        /// <summary>
        /// Drops every node typed as a private credential, together with its whole subtree, at
        /// every depth. Matches are collected first and removed after the loop, so the collection
        /// is not changed while it is being enumerated.
        /// </summary>
        private void RemovePrivateCreds(System.Windows.Forms.TreeNodeCollection nodes)
        {
            List<System.Windows.Forms.TreeNode> remove = new List<System.Windows.Forms.TreeNode>();
            foreach (System.Windows.Forms.TreeNode nd in nodes)
            {
                if (nd.Tag is ITreeNodeItem && ((ITreeNodeItem)nd.Tag).ObjectType == ObjectTypes.jalraLia_CredentialsPrivate)
                {
                    remove.Add(nd);
                    // A removed node's children are not visited, since they go out with it.
                    continue;
                }
                else if (nd.Nodes != null && nd.Nodes.Count > 0)
                {
                    this.RemovePrivateCreds(nd.Nodes);
                }
            }
            foreach (System.Windows.Forms.TreeNode tn in remove)
            {
                nodes.Remove(tn);
            }
        }

        /// <summary>
        /// Decides Edit from the selected personal node. With no selection or an id of zero or
        /// less, Edit is off. Otherwise Edit needs FULL rights on the private or public credential
        /// type, matching the node's type. Example: a private node with id 5 and non-FULL private
        /// rights leaves Edit disabled, even if rbPersonal_CheckedChanged had just enabled it.
        /// </summary>
        private void SetCredButtons()
        {
            int id = 0;
            if (comboTreePersonalCreds.SelectedNode != null)
            {
                id = ((ITreeNodeItem)comboTreePersonalCreds.SelectedNode.Tag).Id;
                m_SelectedPersonalPrivate = ((ITreeNodeItem)comboTreePersonalCreds.SelectedNode.Tag).ObjectType == ObjectTypes.jalraLia_CredentialsPrivate;
            }
            if (id > 0)
            {
                if (m_SelectedPersonalPrivate)
                {
                    btnEdit.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.GetTabPageRestrictionForObjectType(ObjectTypes.jalraLia_CredentialsPrivate) == prileno.vCCAPI.TabPage.TabPageSecurityTypes.FULL;
                }
                else
                {
                    btnEdit.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.GetTabPageRestrictionForObjectType(ObjectTypes.jalraLia_CredentialsPublic) == prileno.vCCAPI.TabPage.TabPageSecurityTypes.FULL;
                }
            }
            else
            {
                btnEdit.Enabled = false;
            }
            // Offline mode only ever turns New off here. New is turned on only in
            // rbPersonal_CheckedChanged.
            if (prileno.vCCCommonLib.Configuration.GetXmlConfiguration.OfflineMode)
            {
                btnNew.Enabled = false;
            }
        }

        private void LoadResources()
        {
            lblAssignedCredentials.Text = Resources.ConnectionSecurityProperties_LabelAssignedCredentials_Text;

            rbInherited.Text = Resources.ConnectionSecurityProperties_InheritCredentials_Text;
            rbPersonal.Text = Resources.ConnectionSecurityProperties_LabelPersonalCreds_Text;
            rbDefault.Text = Resources.ConnectionSecurityProperties_LabelDefaultCreds_Text;

            btnNew.Text = Resources.ConnectionSecurityProperties_ButtonNew_Text;
            btnEdit.Text = Resources.ConnectionSecurityProperties_ButtonEdit_Text;

            // Left blank until ParentFolderId is set with a real folder id.
            this.lblUsedCreds.Text = "";
        }

        /// <summary>
        /// Assigning replaces the whole delegate. btnNew_Click calls it with true and reads the
        /// returned int as the new credential id, with zero meaning nothing was created.
        /// </summary>
        public ConnectionControlNew_CredentialDelegate New_Credential
        {
            get { return this.m_New_Credential; }
            set { this.m_New_Credential = value; }
        }

        /// <summary>
        /// btnEdit_Click calls it with the selected personal id, and a true result triggers a
        /// reload of both lists.
        /// </summary>
        public ConnectionControlEdit_CredentialDelegate Edit_Credential
        {
            get { return this.m_Edit_Credential; }
            set { this.m_Edit_Credential = value; }
        }

        /// <summary>
        /// Write-only. A value of -1 leaves the label untouched. Any other id looks up the
        /// credentials that apply to that folder and shows their name, or the none text when the
        /// lookup returns null.
        /// </summary>
        public int ParentFolderId
        {
            set
            {
                if (value != -1)
                {
                    CredentialsParams usedCred = StoreManager.GetCredentialsFromHost(value, false);
                    this.lblUsedCreds.Text = usedCred != null ? usedCred.Name : Resources.ComboBox_None_Text;
                }
            }
        }

        /// <summary>
        /// The getter returns the same m_Params instance each time, so callers share one object
        /// that later reads overwrite.
        /// </summary>
        public ConnectionSecurityParams Params
        {
            get
            {
                // If no radio button is checked, CredentialsUsage keeps whatever value it already
                // had.
                if (rbInherited.Checked)
                {
                    m_Params.CredentialsUsage = CredentialsUsage.Inherit;
                }
                else if (rbDefault.Checked)
                {
                    m_Params.CredentialsUsage = CredentialsUsage.Default;
                }
                else if (rbPersonal.Checked)
                {
                    m_Params.CredentialsUsage = CredentialsUsage.Personal;
                }

                // No selection, or a Tag that is not an ITreeNodeItem, is stored as id 0.
                if(comboTreeDefaultCreds.SelectedNode != null && comboTreeDefaultCreds.SelectedNode.Tag is ITreeNodeItem)
                {
                    m_Params.DefaultCredId = ((ITreeNodeItem)comboTreeDefaultCreds.SelectedNode.Tag).Id;
                }
                else
                {
                    m_Params.DefaultCredId = 0;
                }

                if(comboTreePersonalCreds.SelectedNode != null && comboTreePersonalCreds.SelectedNode.Tag is ITreeNodeItem)
                {
                    m_Params.CredentialsId = ((ITreeNodeItem)comboTreePersonalCreds.SelectedNode.Tag).Id;
                }
                else
                {
                    m_Params.CredentialsId = 0;
                }

                return m_Params;
            }
            // Keeps the caller's instance as m_Params, so value must not be null. Checking a radio
            // button here fires its CheckedChanged handler, which updates the combos and buttons.
            set
            {                
                m_Params = value;               

                if (value.CredentialsUsage == CredentialsUsage.Inherit)
                {
                    rbInherited.Checked = true;
                }
                else if (value.CredentialsUsage == CredentialsUsage.Default)
                {
                    rbDefault.Checked = true;
                }
                else if (value.CredentialsUsage == CredentialsUsage.Personal)
                {
                    rbPersonal.Checked = true;
                }

                DotNetBarTreeNodeHelper.SelectItemInComboTree(value.DefaultCredId, comboTreeDefaultCreds);
                DotNetBarTreeNodeHelper.SelectItemInComboTree(value.CredentialsId, comboTreePersonalCreds);

                // With usage None, a radio button is picked by precedence: personal id above zero,
                // then default id above zero, then inherited. Example: CredentialsId 0 and
                // DefaultCredId 7 check rbDefault. Usage itself stays None until the getter next
                // runs.
                if (m_Params.CredentialsUsage == CredentialsUsage.None)
                {
                    if (value.CredentialsId > 0)
                    {
                        rbPersonal.Checked = true;
                    }
                    else if (value.DefaultCredId > 0)
                    {
                        rbDefault.Checked = true;
                    }
                    else
                    {
                        rbInherited.Checked = true;
                    }
                }
            }
        }

        #region Events

        /// <summary>
        /// The returned id is stored as CredentialsId before the reload, so FillCredLists reselects
        /// the new entry in the personal combo. Example: a return of 12 ends with node 12 selected.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            if (this.m_New_Credential != null)
            {
                int newCredId = this.m_New_Credential(true);
                if (newCredId != 0)
                {
                    m_Params.CredentialsId = newCredId;
                    // that's easier, assume new credentials!
                    m_TreeNodeHelper.InitializeTreeForCopy(new List<ObjectTypes>{ObjectTypes.jalraLia_Credentials_Root,ObjectTypes.jalraLia_CredentialsPrivate});
                    FillCredLists();
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if(this.m_Edit_Credential != null)
            {
                // Needs a selected personal node with an ITreeNodeItem tag; SetCredButtons leaves
                // Edit enabled only when such a node has an id above zero.
                if(this.m_Edit_Credential(((ITreeNodeItem)comboTreePersonalCreds.SelectedNode.Tag).Id))
                {
                    FillCredLists();
                }
            }
        }

        private void rbInherit_CheckedChanged(object sender, EventArgs e)
        {
            // Only the newly checked button does the work. The event also fires on the button
            // being unchecked, and that call does nothing here.
            if (rbInherited.Checked)
            {
                rbDefault.Checked = false;
                rbPersonal.Checked = false;

                comboTreePersonalCreds.Enabled = false;
                comboTreeDefaultCreds.Enabled = false;
                // Personal is now unchecked, so this call turns both buttons off and then lets
                // SetCredButtons recompute Edit.
                rbPersonal_CheckedChanged(null, null);
            }
        }

        private void rbDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (rbDefault.Checked)
            {
                rbPersonal.Checked = false;
                rbInherited.Checked = false;

                // Only the default combo may stay editable in default mode, and only if the flag
                // is not set and the role is allowed the default-credential admin function.
                comboTreePersonalCreds.Enabled = false;

                // readonly, unless admin for connection default credentials
                if (m_ReadOnlyForDefaultConnection || !((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.jalraLiaConnectionDefaultCredAdmin.ToString()))
                {
                    comboTreeDefaultCreds.Enabled = false;
                }
                else
                {
                    comboTreeDefaultCreds.Enabled = true;
                }
                rbPersonal_CheckedChanged(null, null);
            }
        }

        /// <summary>
        /// Central refresh for New and Edit; the other radio handlers and the personal selection
        /// handler call it with null arguments.
        /// </summary>
        private void rbPersonal_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPersonal.Checked)
            {
                rbDefault.Checked = false;
                rbInherited.Checked = false;

                comboTreePersonalCreds.Enabled = true;
                comboTreeDefaultCreds.Enabled = false;

                // personal credentials (of any role available)
                if (((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.GetTabPageRestrictionForObjectType(ObjectTypes.jalraLia_CredentialsPublic) == prileno.vCCAPI.TabPage.TabPageSecurityTypes.FULL)
                {
                    btnNew.Enabled = true;
                    btnEdit.Enabled = true;
                }
            }
            else
            {
                btnNew.Enabled = false;
                btnEdit.Enabled = false;                
            }
            // Runs in both branches, so Edit always ends up set from the current personal
            // selection.
            SetCredButtons();
        }        

        #endregion
        /// <summary>
        /// Takes effect the next time rbDefault_CheckedChanged runs. It does not disable a default
        /// combo that is already enabled.
        /// </summary>
        internal void SetReadOnlyForDefaultConnection()
        {
            m_ReadOnlyForDefaultConnection = true;
        }
    }
}
