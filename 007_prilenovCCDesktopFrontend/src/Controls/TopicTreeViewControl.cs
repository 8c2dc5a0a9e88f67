/*
 * Shows the data items of one topic as a Windows Forms tree, built from the node object types that
 * ModuleAccessor supplies for that topic. LoadTreeView asks TreeNodeHelper for a single virtual
 * root item and keeps it in m_TreeNodeItems. ShowTreeView then turns that root's children into the
 * visible top-level nodes. The RefreshTree overloads rebuild either the whole tree or the children
 * under one node. A full refresh saves the user's expand and selection state first and reapplies
 * it after the reload, through offline_State, m_TreeExpanded and the user settings store. The
 * flags m_RefreshAction and m_LeaveActiveItemPossibleOverride are set during a refresh and always
 * reset in its finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using prileno.vCCAPI;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.NewDialog;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.TabPage;
using prileno.vCCAPI.User;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.User;
using prileno.vCCCommonLib.Dialogs;
using prileno.WinCommonLibC.Helper;

namespace prileno.vCCDesktopFrontend.Controls
{
    public partial class TopicTreeViewControl : UserControl, ITopicTreeView
    {
        /// <summary>
        /// After LoadTreeView this list holds exactly one entry, the virtual root item. Its
        /// ChildTreeNodeItems are the items that ShowTreeView displays at the top level.
        /// </summary>
        List<TreeNodeItem> m_TreeNodeItems;

        /// <summary>
        /// Declares the Win32 SendMessage entry point from user32.dll, so a window message can be
        /// sent straight to a control handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        ToolbarCaller m_ToolbarCaller;
        NodeObjectTypeCollection m_NodeObjectTypes;
        TreeNode m_LastClickedTreeNode;
        TreeNodeItem m_LastSelectedTreeNode;
        ObjectTypes m_LastSelectedObjectType;
        List<ExtendedTabPageParameter> m_LastSelectedTabPageTypes;
        List<TreeNodeItem> m_DeleteItemList;
        /// <summary>
        /// Set to true only by RefreshTree(), after its LeaveActiveItemPossible check has passed,
        /// and reset in the finally blocks of both refresh methods.
        /// </summary>
        bool m_LeaveActiveItemPossibleOverride;
        /// <summary>
        /// Guards LoadTreeViewStateForUser so that saved state is applied only once. RefreshTree()
        /// sets it back to false so the state is applied again after a reload.
        /// </summary>
        bool m_TreeExpanded;
        /// <summary>
        /// True only while RefreshTree() runs, since its finally block resets it.
        /// </summary>
        bool m_RefreshAction;
        /// <summary>
        /// The constructor sets this to true only in file mode while it restores the initial tree
        /// state, then forces it back to true.
        /// </summary>
        bool m_LoadDetailForm = true;
        bool m_LabelEdit = true;
       
        prileno.vCCCommonLib.Factory.Topic m_Topic;
        Panel m_DetailPanel;
        List<TreeNodeItem> m_CopyAndPaste_TreeNodeItemFrom;
        DetailFormObject m_DetailFormTemplate;
        DetailFormObject tempDetailFormObject;
        ObjectTypes m_CreateLastObjectType;
        TabPageType m_PreSelectTabPageType = new TabPageType(default(ObjectTypes));
        TreeNodeHelper m_TreeNodeHelper;
        MenuObjectData m_CurrentMenuData;

        /// <summary>
        /// Backing list for SelectedNodes. Its entries are cast to TreeNode by FirstSelectedNode.
        /// </summary>
        protected ArrayList m_coll = new ArrayList();

        string deleteProgressText;
        string insertProgressText;
        bool m_StopCreateBecauseOfLicenseViolation = false;

        /// <summary>
        /// In-memory tree state used in file or offline mode. A refresh stores it, and
        /// LoadTreeViewStateForUser consumes it and then sets it to null.
        /// </summary>
        List<TreeStateItem> offline_State;

        prileno.vCCCommonLib.Dialogs.DialogProgessInfo m_ProgressInfo;

        TabPageTypes m_PreSelectTabPage;

        /// <summary>
        /// Decides whether FirstSelectedNode reads from SelectedNodes or from the TreeView's own
        /// SelectedNode.
        /// </summary>
        bool m_MultiSelectActive;

        protected TreeNode m_lastNode;
        protected TreeNode m_firstNode;
        SecurityRole m_CurrentRole;
        bool m_CreateNodesActive;
        bool m_DeleteNodesActive;
        public bool m_MoveNodesActive;
        bool m_MouseDownOnMultiSelect;
        DialogResult m_MoveDeleteTabsLastDialogResult;
        DialogResult m_MoveNeedRoleLastDialogResult;
        DialogResult m_SameTypeDifferentTemplateDialogResult;

        /// <summary>
        /// Child controls and menu items created by InitializeComponent. They must exist before the
        /// constructor shows menu items or wires handlers.
        /// </summary>
        private IContainer components;
        private TreeView m_treeViewDataItems;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItemSave;
        private ToolStripMenuItem toolStripMenuItemRename;
        private ToolStripMenuItem toolStripMenuItemDelete;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItemCut;
        private ToolStripMenuItem toolStripMenuItemCopy;
        private ToolStripMenuItem toolStripMenuItemPaste;
        private ToolStripSeparator toolStripSeparatorLock;
        private ToolStripMenuItem toolStripMenuItemUnlock;
        private ToolStripMenuItem toolStripMenuItemLock;
        private ToolStripSeparator toolStripSeparatorHistory;
        private ToolStripMenuItem toolStripMenuItemPrint;
        private ToolStripMenuItem toolStripMenuItemExport;
        private ToolStripMenuItem toolStripMenuItemImport;
        private BackgroundWorker backgroundWorkerDeleteItems;
        private BackgroundWorker backgroundWorkerNewItems;
        private ToolStripMenuItem toolStripMenuItemHistory;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem treeNodeItemInfoToolStripMenuItem;

        #region Properties

        public TopicTypes TopicType
        {
            get 
            { 
                return m_Topic.TopicType; 
            }
        }

        /// <summary>
        /// With multi-select on, this returns the first entry of SelectedNodes. With an empty list
        /// it falls back to the first top-level node, so the tree must then have at least one node.
        /// The setter writes only the TreeView's own selection, while in multi-select mode the
        /// getter still reads SelectedNodes.
        /// </summary>
        public TreeNode FirstSelectedNode
        {
            get
            {
                if (m_MultiSelectActive == true)
                {
                    if (SelectedNodes.Count == 0)
                    {
                        return TreeViewDataItems.Nodes[0];
                    }
                    return (TreeNode)SelectedNodes[0];
                }
                else
                {
                    return m_treeViewDataItems.SelectedNode;
                }
            }
            set
            {
                m_treeViewDataItems.SelectedNode = value;
            }
        }

        public bool MoveNodesActive
        {
            set { m_MoveNodesActive = value; }
        }

        /// <summary>
        /// The setter removes the highlight from the current nodes and empties the current list
        /// object. It then adopts the given list and paints its nodes. Any caller that still holds
        /// the previous list sees it empty afterwards.
        /// </summary>
        public System.Collections.ArrayList SelectedNodes
        {
            get { return m_coll; }
            set
            {
                removePaintFromNodes();
                m_coll.Clear();
                m_coll = value;
                paintSelectedNodes();
            }
        }

        public ToolbarCaller ToolbarCall
        {
            get { return m_ToolbarCaller; }
            set { m_ToolbarCaller = value; }
        }

        /// <summary>
        /// Returns the Image of the TreeNode, which is currently selected.
        /// </summary>			
        public Image SelectedObjectTypeImage
        {
            // Looks up the selected node's object type and indexes the 16-pixel image list. This
            // happens even when UpdateIconSize has switched the tree to 24-pixel icons, and it
            // needs a selected node.
            get
            {
                return m_NodeObjectTypes.Images.Images[this.GetSelectedTreeNodeType().ImageIndex];
            }
        }

        public TreeView TreeViewDataItems
        {
            get { return m_treeViewDataItems; }
        }

        public bool LoadDetailForm
        {
            get { return m_LoadDetailForm; }
            set { m_LoadDetailForm = value; }
        }

        #endregion

        public NodeObjectTypeCollection NodeObjectTypes
        {
            get { return m_NodeObjectTypes; }
        }
        
        #region private functions to build TreeView

        /// <summary>
        /// The order matters here. The topic is initialised in ModuleAccessor before its node
        /// object types are fetched, and m_NodeObjectTypes must be set before UpdateIconSize and
        /// LoadTreeView use it. The event handlers below are attached only after the initial load
        /// and state restore, so selection changes made during that restore do not pass through
        /// them.
        /// </summary>
        public TopicTreeViewControl(prileno.vCCCommonLib.Factory.Topic topic,
                                    Panel panelForDetailForm,
                                    ToolbarCaller toolbarCall)
        {
            InitializeComponent();
            

            // The item-info context entry is shown only when the XML configuration enables it.
            if (GetXmlConfiguration.ShowTreeNodeInfo)
            {
                treeNodeItemInfoToolStripMenuItem.Visible = true;
            }

            ModuleAccessor.TopicInitialize(topic.TopicType, this);

            m_Topic = topic;
            m_DetailPanel = panelForDetailForm;
            m_ToolbarCaller = toolbarCall;

            m_NodeObjectTypes = ModuleAccessor.GetNodeObjectTypeCollection(m_Topic.TopicType);
            m_TreeNodeHelper = new TreeNodeHelper(topic.TopicType);

            UpdateIconSize();

            // A freshly initialised tree is expected to be empty here. The root item is loaded and
            // its children are displayed before the saved state is applied to them.
            if (m_treeViewDataItems.Nodes.Count == 0)
            {
                LoadTreeView(null);
                ShowTreeView();
            }


            if (GetXmlConfiguration.FileMode == true)
            {
                m_LoadDetailForm = true;
            }
            else
            {
                m_LoadDetailForm = false;
            }

            // Passes false as selectNode, so the initial restore is applied with that flag off,
            // unlike RefreshTree(), which passes true.
            LoadTreeViewStateForUser(false);

            m_LoadDetailForm = true;
            


            m_treeViewDataItems.DragDrop += new DragEventHandler(m_treeViewDataItems_DragDrop);
            m_treeViewDataItems.DragOver += new DragEventHandler(m_treeViewDataItems_DragOver);
            m_treeViewDataItems.ItemDrag += new ItemDragEventHandler(m_treeViewDataItems_ItemDrag);

            m_treeViewDataItems.MouseDown += new MouseEventHandler(m_treeViewDataItems_MouseDown);
            m_treeViewDataItems.MouseUp += new MouseEventHandler(m_treeViewDataItems_MouseUp);
            
            m_treeViewDataItems.AfterLabelEdit += new NodeLabelEditEventHandler(m_treeViewDataItems_AfterLabelEdit);
            m_treeViewDataItems.BeforeLabelEdit += new NodeLabelEditEventHandler(m_treeViewDataItems_BeforeLabelEdit);
            m_treeViewDataItems.BeforeSelect += new TreeViewCancelEventHandler(m_treeViewDataItems_BeforeSelect);
            m_treeViewDataItems.DoubleClick += new EventHandler(m_treeViewDataItems_DoubleClick);
            


            contextMenuStrip1.Opened += new EventHandler(ContextMenu_Popup);

            m_treeViewDataItems.KeyDown +=new KeyEventHandler(m_treeViewDataItems_KeyDown);


            // Deleting and creating items run on background workers. Their progress and completion
            // handlers are wired here.
            backgroundWorkerDeleteItems.DoWork += new DoWorkEventHandler(backgroundWorkerDeleteItems_DoWork);
            backgroundWorkerDeleteItems.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerDeleteItems_RunWorkerCompleted);
            backgroundWorkerDeleteItems.ProgressChanged += new ProgressChangedEventHandler(backgroundWorkerDeleteItems_ProgressChanged);

            backgroundWorkerNewItems.DoWork += new DoWorkEventHandler(backgroundWorkerNewItems_DoWork);
            backgroundWorkerNewItems.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerNewItems_RunWorkerCompleted);
            backgroundWorkerNewItems.ProgressChanged += new ProgressChangedEventHandler(backgroundWorkerNewItems_ProgressChanged);
           
            // Print and save are hidden from the context menu regardless of configuration.
            toolStripMenuItemPrint.Visible = false;
            toolStripMenuItemSave.Visible = false;

            SetContextMenuStrings();

            SetContextMenuImages();

        }

        public void SetExtensionUserControl(System.Windows.Forms.Control extensionControl)
        {
        }

        /// <summary>
        /// When the user doble clicks on an item the function of LoadOnDoubleClick is called
        /// </summary>
        void m_treeViewDataItems_DoubleClick(object sender, EventArgs e)
        {
            // With nothing selected, a double click does nothing.
            if (FirstSelectedNode == null)
            {
                return;
            }
            TreeNodeItem defaultItem = (TreeNodeItem)FirstSelectedNode.Tag;
            NodeObjectType objectType = m_NodeObjectTypes.GetItem(defaultItem.ObjectType);


            // Types marked LoadChildsOnSelect get their children loaded on double click as well as
            // on selection.
            if (objectType.LoadChildsOnSelect == true)
            {
                LoadChildsForItem(defaultItem, objectType);
            }

            //check if this node needs the tabpage load on double click event
            if (objectType.LoadOnDoubleClick &&
               m_DetailFormTemplate != null)
            {
                m_DetailFormTemplate.TreeNodeItemDoubleClick();
            }
        }

        /// <summary>
        /// when called, it reloads the menu images with the color of the currently set standard skin image in standardimagetypes
        /// </summary>
        private void SetContextMenuImages()
        {
            this.toolStripMenuItemDelete.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Delete);
            this.toolStripMenuItemSave.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Save);
            this.toolStripMenuItemLock.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Lock);
            this.toolStripMenuItemUnlock.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Unlock);
            this.toolStripMenuItemPrint.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Print);
            this.toolStripMenuItemExport.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Export);
            this.toolStripMenuItemImport.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Import);
            this.toolStripMenuItemHistory.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.scroll_information.ico");
        }

        /// <summary>
        /// Changes the Image of the selected TreeNodeItem, which should be displayed in the 
        /// TreeView
        /// </summary>
        /// <param name="imageId">ImageId of the image, which should be used.
        ///                       This value must be specified in the controlling module.
        /// </param>
        private void ChangeCurrentImageId(TreeNodeItem item, int imageId)
        {
            NodeObjectType objectType = m_NodeObjectTypes.GetItem(item.ObjectType);

            if (imageId == 0 || (objectType.ExtendedImageIndex != null && objectType.ExtendedImageIndex.ContainsKey(imageId.ToString())))
            {
                int newImageIndex;

                if (imageId == 0)
                {
                    newImageIndex = objectType.ImageIndex;
                }
                else
                {
                    newImageIndex = objectType.ExtendedImageIndex[imageId.ToString()];
                }

                // The id is stored before the node is updated. If setting the node index throws,
                // the item keeps the new id and the error is only logged.
                item.ExtendedImageId = imageId;

                try
                {
                    item.TreeNode.ImageIndex = newImageIndex;
                    item.TreeNode.SelectedImageIndex = newImageIndex;
                }
                catch (Exception ex)
                {
                    vCCException.LogError(vCCExceptionType.System, ex, vCCExceptionSource.vCCUI, "Could not set extended image index on tree node item", false);
                }
                
            }
        }

        /// <summary>
        /// Looks the node up by item id through the static helper. An id with no node is ignored.
        /// </summary>
        public void RefreshImageOfItem(int id)
        {
            TreeNode node = TreeNodeHelper.FindTreeNodeItem(m_treeViewDataItems.Nodes, id);
            if (node != null)
            {
                RefreshImageOfItem((ITreeNodeItem)node.Tag);
            }
        }

        /// <summary>
        /// The key is chosen in this order: a positive ExtendedImageId, otherwise
        /// ExtendedImageString, otherwise the type's default image. For example, id 0 with string
        /// "x" uses key "x" when ExtendedImageIndex contains it, else the default. The result is
        /// stored in item.ImageIndex and copied to both the normal and the selected image of the
        /// node.
        /// </summary>
        public void RefreshImageOfItem(ITreeNodeItem iitem)
        {
            TreeNodeItem item = (TreeNodeItem)iitem;
            NodeObjectType objectType = m_NodeObjectTypes.GetItem(item.ObjectType);

            if (item.ExtendedImageId == 0 && item.ExtendedImageString == String.Empty)
            {
                item.ImageIndex = objectType.ImageIndex;
            }
            else
            {
                string imageKey = string.Empty;
                if (item.ExtendedImageId > 0)
                {
                    imageKey = item.ExtendedImageId.ToString();
                }
                else
                {
                    imageKey = item.ExtendedImageString;
                }

                if (objectType.ExtendedImageIndex != null &&
                    objectType.ExtendedImageIndex.ContainsKey(imageKey))
                {
                    item.ImageIndex = objectType.ExtendedImageIndex[imageKey];
                }
                else
                {
                    item.ImageIndex = objectType.ImageIndex;
                }
            }

            item.TreeNode.ImageIndex = item.ImageIndex;
            item.TreeNode.SelectedImageIndex = item.ImageIndex;
        }

        /// <summary>
        /// Applies to the first selected node, so a selection must exist.
        /// </summary>
        public void ChangeCurrentImageId(int imageId)
        {
            TreeNodeItem item = (TreeNodeItem)FirstSelectedNode.Tag;
            ChangeCurrentImageId(item, imageId);
        }

        /// <summary>
        /// Does nothing when no node with that item id is found.
        /// </summary>
        public void ChangeCurrentImageId(int treeNodeItemId, int imageId)
        {
            TreeNode node = FindTreeNodeItem(treeNodeItemId);
            if (node != null)
            {
                ChangeCurrentImageId((TreeNodeItem)node.Tag, imageId);
            }
        }

        /// <summary>
        /// Updates the Icon Size of the TreeView
        /// </summary>
        public void UpdateIconSize()
        {
            IconSize iconSize = (IconSize)ProfileData.GetValueAsInt32(ProfileKeys.CommonIconSize, (int)IconSize.Size16x16);

            switch (iconSize)
            {
                case IconSize.Size16x16:
                    m_treeViewDataItems.ImageList = m_NodeObjectTypes.Images;
                    break;
                case IconSize.Size24x24:
                    m_treeViewDataItems.ImageList = m_NodeObjectTypes.Images24;
                    break;
                default:
                    m_treeViewDataItems.ImageList = m_NodeObjectTypes.Images;
                    break;
            }

        }

        #endregion

        #region build treenode

        /// <summary>
        /// refreshes the tree view with the data from the db (nodeobjecttype.sql, 
        /// </summary>
        public void RefreshTreeViewData()
        {
            try
            {
                // Collapsed items must be collected before LoadTreeView clears the list they come
                // from.
                List<TreeNodeItem> collapseItems = TreeNodeHelper.GetCollapsedTreeNodeItemsWithLoadChildsOnSelect(m_TreeNodeItems, null);

                LoadTreeView(collapseItems);
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.Critical, ex, vCCExceptionSource.vCCUI, GetResources.ResError("TopicTreeView.RefreshTreeView.Text"), true);
            }
            finally
            {
                m_LeaveActiveItemPossibleOverride = false;
                m_RefreshAction = false; 
            }
        }

        /// <summary>
        /// Rebuilds the children of one node as a category, whatever the node's type. A null
        /// startNode does nothing.
        /// </summary>
        public void RefreshTree(TreeNode startNode)
        {
            TreeNode oldSelectedTreeNode = FirstSelectedNode;
            if (startNode != null)
            {
                
                // Clears the copy source and places an empty list on the clipboard, so a pending
                // paste cannot point at items being removed.
                if (m_CopyAndPaste_TreeNodeItemFrom != null)
                {
                    m_CopyAndPaste_TreeNodeItemFrom.Clear();
                    Clipboard.SetDataObject(new List<TreeNodeItem>(), false);
                }

                // Both the visible child nodes and the item's child list are cleared, so the two
                // stay in step before the helper refills the item.
                startNode.Nodes.Clear();
                ((TreeNodeItem)startNode.Tag).ChildTreeNodeItems.Clear();
                m_TreeNodeHelper.CreateChildTreeNodeItemsForCategory(m_NodeObjectTypes.GetItem(((TreeNodeItem)startNode.Tag).ObjectType), (TreeNodeItem)startNode.Tag, false, false);

                foreach (TreeNodeItem item in ((TreeNodeItem)startNode.Tag).ChildTreeNodeItems)
                {
                    startNode.Nodes.Add(TreeNodeHelper.CreateTreeNode(item));
                }

                // If removing the children dropped the previous selection, the newly selected node
                // is announced through TreeViewItemSelected.
                if (FirstSelectedNode != oldSelectedTreeNode)
                {
                    TreeViewItemSelected((TreeNodeItem)FirstSelectedNode.Tag);
                }
            }      
        }

        /// <summary>
        /// Only repaints the tree; no data is reloaded.
        /// </summary>
        public void RedrawTree()
        {
            m_treeViewDataItems.Refresh();
        }

        /// <summary>
        /// An unknown id yields a null node, which the overload ignores.
        /// </summary>
        public void RefreshTree(int startItemId)
        {
            TreeNode node = FindTreeNodeItem(startItemId);
            RefreshTree(node);
        }

        /****************************************************
         * CheckTreeNodeItemIdentical
         * 
         * This function return, if all items which has been
         * created by TreeNodeHelper, has a child count equal
         * to the old tree items.
         *
         * This function checks all Child items recursive
         * 
         * If all items are identical, it returns true
         * If one item is different, it returns false
         * 
         * 
         * ***************************************************/
        private bool CheckTreeNodeItemIdentical(TreeNodeItem source, TreeNodeItem dest)
        {
            if (source.Id == dest.Id
                && source.ParentId == dest.ParentId
                && source.Text == dest.Text)
            {
                // Children are compared by position, so the same children in a different order
                // count as different. For example, children [A, B] against [B, A] fail on the
                // first Id check.
                if (source.ChildTreeNodeItems.Count != dest.ChildTreeNodeItems.Count)
                    return false;

                for (int i = 0; i < source.ChildTreeNodeItems.Count; i++)
                {
                    Boolean bCheckTreeNodeItem = CheckTreeNodeItemIdentical(source.ChildTreeNodeItems[i], dest.ChildTreeNodeItems[i]);
                    if (!bCheckTreeNodeItem)
                        return false;
                }

                return true;
            }
            else
            { 
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the children into a clone first and compares the result with the current item.
        /// When nothing changed, it returns without touching the TreeView, which keeps the nodes
        /// and the selection as they are. Clipboard copy state is cleared in either case.
        /// </summary>
        public void RefreshTree(ITreeNodeItem startItem)
        {
            TreeNodeItem itemOld = (TreeNodeItem)((TreeNodeItem)startItem).Clone();

            if (m_CopyAndPaste_TreeNodeItemFrom != null)
            {
                m_CopyAndPaste_TreeNodeItemFrom.Clear();
                Clipboard.SetDataObject(new List<TreeNodeItem>(), false);
            }

            NodeObjectType objType = m_NodeObjectTypes.GetItem(itemOld.ObjectType);
            // In the clone, a category is always rebuilt. A data item is rebuilt only if it loads
            // its children eagerly or has already been initialised; otherwise the clone is
            // compared as cloned.
            if (objType.Category)
            {
                m_TreeNodeHelper.CreateChildTreeNodeItemsForCategory(objType, itemOld, false, false);
            }
            else if (!objType.LoadChildsOnSelect || ((TreeNodeItem)startItem).Initialized)
            {
                m_TreeNodeHelper.CreateChildTreeNodeItemsForDataItem(objType, itemOld, false, false);
            }

            Boolean bTreeNodeItemsIdentical = CheckTreeNodeItemIdentical((TreeNodeItem)startItem, itemOld);
            if (bTreeNodeItemsIdentical)
                return;

            TreeNodeItem oldSelected = FirstSelectedNode != null ? (TreeNodeItem)FirstSelectedNode.Tag : null;

            // Layout is suspended while the children are cleared and re-added, and resumed after
            // the old selection is restored.
            m_treeViewDataItems.SuspendLayout();

            ((TreeNodeItem)startItem).ChildTreeNodeItems.Clear();
            ((TreeNodeItem)startItem).TreeNode.Nodes.Clear();

            // Unlike the clone step above, the real rebuild always loads a data item's children,
            // whatever its LoadChildsOnSelect setting.
            if (objType.Category)
            {
                m_TreeNodeHelper.CreateChildTreeNodeItemsForCategory(objType, ((TreeNodeItem)startItem), false, false);
            }
            else
            {
                m_TreeNodeHelper.CreateChildTreeNodeItemsForDataItem(objType, ((TreeNodeItem)startItem), false, false);
            }

            foreach (TreeNodeItem item in ((TreeNodeItem)startItem).ChildTreeNodeItems)
            {
                ((TreeNodeItem)startItem).TreeNode.Nodes.Add(TreeNodeHelper.CreateTreeNode(item));
            }

            // Reselects the item that was selected before, if it is found again under the rebuilt
            // node.
            SelectOldTreeNodeItem(((TreeNodeItem)startItem).TreeNode, oldSelected);

            m_treeViewDataItems.ResumeLayout();          
        }

        /// <summary>
        /// Depth-first search under startItem, matching by TreeNodeItem.Equals. The return exits
        /// only the current level, so after a match inside a subtree the loop goes on with later
        /// siblings.
        /// </summary>
        private void SelectOldTreeNodeItem(TreeNode startItem, TreeNodeItem selected)
        {
            foreach (TreeNode node in startItem.Nodes)
            {
                if (((object)(TreeNodeItem)node.Tag).Equals(selected))
                {
                    FirstSelectedNode = node;
                    return;
                }
                else
                {
                    if (node.Nodes != null && node.Nodes.Count > 0)
                    {
                        SelectOldTreeNodeItem(node, selected);
                    }
                }
            }
        }

        public void RefreshTree()
        {
            try
            {
                m_RefreshAction = true;

                // A label edit still in progress is cancelled, so its text is not committed to a
                // node that is about to be removed.
                if (this.FirstSelectedNode != null && this.FirstSelectedNode.IsEditing)
                {
                    this.FirstSelectedNode.EndEdit(true);
                }

                // When the active item cannot be left, the refresh stops before any state changes,
                // and the finally block still clears m_RefreshAction.
                if (LeaveActiveItemPossible() == false)
                {
                    return;
                }

               
                // Passing true means that in file or offline mode the state is only kept in
                // offline_State for the reload below, not written to the offline store.
                SaveTreeViewStateForUser(true);

               

                List<TreeNodeItem> collapseItems = TreeNodeHelper.GetCollapsedTreeNodeItemsWithLoadChildsOnSelect(m_TreeNodeItems, null);

                // Set only after the leave check above has succeeded, and reset in the finally
                // block.
                m_LeaveActiveItemPossibleOverride = true;

                m_TreeNodeItems.Clear();

                LoadTreeView(collapseItems);


                ShowTreeView();

                // Clearing the selection and m_TreeExpanded lets LoadTreeViewStateForUser apply
                // the saved state, including the selection, to the new nodes.
                FirstSelectedNode = null;

                m_TreeExpanded = false;
                

                LoadTreeViewStateForUser(true);

                // Reloads the tab pages of the restored selection into the current detail form
                // template.
                if (m_DetailFormTemplate != null && FirstSelectedNode != null)
                {
                    ((TreeNodeItem)FirstSelectedNode.Tag).LoadTabPages((TreeNodeItem)FirstSelectedNode.Tag, m_NodeObjectTypes, m_DetailFormTemplate.TabPageTypes, GetXmlConfiguration.FileMode);
                }

               
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.Critical, ex, vCCExceptionSource.vCCUI, GetResources.ResError("TopicTreeView.RefreshTreeView.Text"), true);
            }
            finally
            {
                m_LeaveActiveItemPossibleOverride = false;
                m_RefreshAction = false;

            }
        }
        

        /// <summary>
        /// Collects the state of the current nodes, then stores it in one of three places. Online,
        /// it is written per user and topic. In file or offline mode it is kept in offline_State
        /// when refreshTreeView is true, and written to the offline store otherwise. Failures are
        /// logged and not rethrown.
        /// </summary>
        public void SaveTreeViewStateForUser(bool refreshTreeView)
        {
            try
            {

                List<TreeStateItem> states = m_TreeNodeHelper.GetTreeStatesFromNodes(TreeViewDataItems.Nodes, null, refreshTreeView);

                if (GetXmlConfiguration.FileMode == true ||
                    GetXmlConfiguration.OfflineMode == true)
                {
                    if (refreshTreeView == true)
                    {
                        offline_State = states;
                    }
                    else
                    {
                        UserSettingsDb.SaveUserTreeStateOffline(states);
                    } 
                }
                else
                {
                    UserSettingsDb.SaveUserTreeState(vCCUser.GetUserIdentity().FullName, m_Topic.TopicType, states);
                }
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.System, ex, vCCExceptionSource.vCCUI, GetResources.ResError("TopicTreeView.SaveTreeViewState.Text"));
            }
        }

        /// <summary>
        /// Applies saved state only while m_TreeExpanded is false. A second call does nothing until
        /// RefreshTree() resets the flag.
        /// </summary>
        public void LoadTreeViewStateForUser(bool selectNode)
        {
            try
            {

                if (m_TreeExpanded == false)
                {
                    List<TreeStateItem> treeStateItems;

                    if (GetXmlConfiguration.FileMode == true ||
                        GetXmlConfiguration.OfflineMode == true)
                    {
                        // A refresh in file or offline mode has stashed its state here. Otherwise
                        // the state is read from the offline store. If none is found, the method
                        // returns and m_TreeExpanded stays false.
                        if (offline_State == null)
                        {
                            offline_State = UserSettingsDb.GetUserTreeStateItemsOffline();

                            if (offline_State == null)
                            {
                                return;
                            }
                        }
                        treeStateItems = offline_State;
                    }
                    else
                    {
                        treeStateItems = UserSettingsDb.GetUserTreeStateItems(vCCUser.GetUserIdentity().FullName, m_Topic.TopicType);
                    }

                    m_TreeNodeHelper.SetTreeStatesForNodes(TreeViewDataItems.Nodes, treeStateItems, selectNode);

                    // Scrolls the restored selection into view.
                    if (FirstSelectedNode != null)
                    {
                        FirstSelectedNode.EnsureVisible();
                    }
                    m_TreeExpanded = true;

                    // Dropping the in-memory state makes the next offline load read from the store
                    // again.
                    offline_State = null;
                }
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.System, ex, vCCExceptionSource.vCCUI, GetResources.ResError("TopicTreeView.LoadTreeViewState.Text"));
            }
        }

        /// <summary>
        /// Fills the TreeView with nodes, according to the provided TreeNodeItem Collection.
        /// After that, the correct icon for each node is set.
        /// 
        /// All stored Tabpages are cleared, because they will be recreated on the first click.
        /// </summary>
        private void ShowTreeView()
        {
            TreeViewDataItems.Nodes.Clear();

            if (m_TreeNodeItems.Count > 0)
            {
                foreach (TreeNodeItem item in m_TreeNodeItems[0].ChildTreeNodeItems)
                {
                    m_treeViewDataItems.Nodes.Add(TreeNodeHelper.CreateTreeNode(item));
                }
            }
        }

        /// <summary>
        /// Loads dynamically all Tree Nodes together with all sub nodes (recursive)
        /// </summary>
        private void LoadTreeView(List<TreeNodeItem> collapsedItems)
        {
            NodeObjectType root = m_NodeObjectTypes.GetVirtualRootItem();

            

            //root item must be set
            if (root == null)
            {
                vCCException.LogError(vCCExceptionType.Information, vCCExceptionSource.vCCUI, GetResources.ResError("TopicTreeView.NoRootItem.Text"), string.Empty);
                return;
            }

            if (m_TreeNodeItems == null)
            {
                m_TreeNodeItems = new List<TreeNodeItem>();
            }
            m_TreeNodeItems.Clear();

            // Reads the current role from the thread principal, which must be a vCCPrincipal for
            // the cast to succeed.
            m_CurrentRole = ((vCCPrincipal)System.Threading.Thread.CurrentPrincipal).CurrentRole;

            // An empty collapsed list is treated the same as null. The helper sees the list only
            // while the root is created, and it is cleared afterwards.
            if (collapsedItems != null && collapsedItems.Count == 0)
            {
                collapsedItems = null;
            }
            m_TreeNodeHelper.CollapsedItems = collapsedItems;


            // The root is created without forcing every category child to load.
            Boolean bloadAllCategoryChildren = false;
            m_TreeNodeItems.Add(m_TreeNodeHelper.CreateTreeNodeItemCategory(root, null, bloadAllCategoryChildren, false));

            m_TreeNodeHelper.CollapsedItems = null;

        }

        /// <summary>
        /// Needs a selected node whose Tag is a TreeNodeItem.
        /// </summary>
        private NodeObjectType GetSelectedTreeNodeType()
        {
            NodeObjectType nodeObject = m_NodeObjectTypes.GetItem(((TreeNodeItem)FirstSelectedNode.Tag).ObjectType);
            return nodeObject;
        }

        


        #endregion
    }
}
