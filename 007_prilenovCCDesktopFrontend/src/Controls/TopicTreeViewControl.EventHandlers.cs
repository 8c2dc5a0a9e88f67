/*
 * Handles the user's actions on the topic tree: dragging nodes, mouse clicks, label editing, the
 * context menu, keyboard shortcuts, clipboard cut, copy and paste, and switching between single
 * and multi-selection. Mouse-down records the last clicked node and decides whether a later label
 * edit is allowed, and the label-edit and drag handlers read that state. Menu, toolbar and key
 * handlers all check the permission flags in m_CurrentMenuData, which RefreshObjectMenuState
 * updates. Cut and copy fill m_CopyAndPaste_TreeNodeItemFrom and put it on the clipboard, and
 * paste reads that same field back. Nodes are found by id with a depth-first search over every
 * root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using DevComponents.DotNetBar;
using prileno.vCCAPI;
using prileno.vCCAPI.NewDialog;
using prileno.vCCAPI.TabPage;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.Configuration;
using prileno.CommonLib.Helper;
using prileno.vCCCommonLib.Dialogs;
using DevComponents.DotNetBar.Controls;

namespace prileno.vCCDesktopFrontend.Controls
{
	public partial class TopicTreeViewControl : UserControl, ITopicTreeView
	{
        #region Drag Events

        /// <summary>
        /// Fire while dragging
        /// </summary>
        private void m_treeViewDataItems_DragOver(object sender, DragEventArgs e)
        {
            // Decides the drop effect while hovering. Move is shown only when the hovered node's
            // allowed child types accept the last clicked node's type and the move and lock rules
            // below pass; otherwise the effect stays None.
            TreeNode DropNode;

            // If the dragged data is not a TreeNode whose Tag is a TreeNodeItem, GetData yields
            // null or the cast fails, and the handler returns without changing the effect.
            try
            {
                // get the real treenode and treenodeitem         
                DropNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                TreeNodeItem DropTreeNodeItem = (TreeNodeItem)DropNode.Tag;
            }
            catch (Exception)
            {
                return;
            }

            // use windows to automatically scroll the tree if the cursor is on top 
            // or the bottom edge of the treecontrol

            Point pt = TreeViewDataItems.PointToClient(Cursor.Position);
            // Scrolls one line when the cursor is within 20 pixels of an edge. For example, with a
            // height of 300 and a cursor Y of 285, 285 + 20 = 305 exceeds 300, so the tree scrolls
            // down.
            if (pt.Y + 20 > TreeViewDataItems.Height)
                SendMessage(TreeViewDataItems.Handle, 0x115, 1 /*SB_LINEDOWN = 1*/, 0);
            else if (pt.Y < (TreeViewDataItems.Top + 20))
                SendMessage(TreeViewDataItems.Handle, 0x115, 0 /*SB_LINEUP = 0*/, 0);

            // I do not want the user to see that the TreeNode can be dropped directly.
            // I will show him the drag effect in my own way.

            e.Effect = DragDropEffects.None;   // Default: No Access

            // get the targeted treenode (where the mouse is hovering).
            TreeNode TargetNode = GetTreeNodeAtMousePointer();

            // so, get the data - the treenode where the click takes place
            TreeNode SelectedNode = GetLastClickedTreeNode();

            // Hovering over the node being dragged leaves the effect at None.
            if (TargetNode == SelectedNode) return; // Want to know, if the user moves to another node?

            // Get the schema for Target and Source
            NodeObjectType NodeTargetType = GetTreeNodeType(TargetNode);
            // The source is the last clicked node recorded on mouse-down, not the node read from
            // the drag data.
            NodeObjectType NodeSelectedType = GetTreeNodeType(SelectedNode);

            // ok, make the test, if target is allowed for the source drag
            foreach (ChildNodeObjectType acl in NodeTargetType.AllowedDataItems)
            {
                //--First, Is there a access to a target?
                if (acl.ChildObjectType == NodeSelectedType.ObjectType)
                {
                    
                    // if SelectedNode's type is SubChild, then may not be paste to another root node.
                    if (acl.ShowItemsOnly) break;

                    // A type restricted to one ancestor type may only move when the source and the
                    // target resolve to the same ancestor of that type, compared by Id.
                    if (NodeSelectedType.MoveOnlyInsideObjectType != ObjectTypes.None)
                    {
                        int Parent_ID_1 = prileno.vCCCommonLib.Helper.TreeNodeHelper
                            .GetParentTreeNodeItemByType(NodeSelectedType.MoveOnlyInsideObjectType, 
                            (ITreeNodeItem)SelectedNode.Tag, true).Id;
                        int Parent_ID_2 = prileno.vCCCommonLib.Helper.TreeNodeHelper
                            .GetParentTreeNodeItemByType(NodeSelectedType.MoveOnlyInsideObjectType, 
                            (ITreeNodeItem)TargetNode.Tag, true).Id;

                        // Break ends the whole loop, so later ACL entries are never tested and the
                        // effect stays as it was.
                        if (Parent_ID_1 != Parent_ID_2)
                            break;   // cancel test
                    }
                    
                    // are locking in ACL?
                    if (NodeTargetType.LockObjectType > ObjectTypes.None)
                    {
                        // When the target type has a lock type, a move is only allowed onto a
                        // target the current user has locked.
                        TreeNodeItem n = (TreeNodeItem)TargetNode.Tag;
                        if (!n.LockedByCurrentUser)
                            break;
                    }

                    // Ok, the target IS to use. Set the deragg effect.
                    e.Effect = DragDropEffects.Move;
                }
            }
        }
        #endregion

        #region "MouseEvents (left && right) & LabelEdit Events"

        /// <summary>
        /// Save pointer position on mouse down
        /// </summary>
        private void m_treeViewDataItems_MouseDown(object sender, MouseEventArgs e)
        {
            // Only left and right clicks change the click state. Any other button leaves both the
            // last clicked node and the label-edit flag as they are.
            if ((e.Button == MouseButtons.Left) || (e.Button == MouseButtons.Right))
            {
                // Null when the click lands on empty space. DragOver and ItemDrag read this field
                // later.
                m_LastClickedTreeNode = GetTreeNodeAtMousePointer();
                
                // A left press on a node already in the multi-select collection is remembered, so
                // MouseUp can return to single selection.
                if (e.Button == MouseButtons.Left && m_MultiSelectActive && m_LastClickedTreeNode != null && m_coll.Contains(m_LastClickedTreeNode) )
                    m_MouseDownOnMultiSelect = true;

                // A second click on the node that is already selected allows a label edit. A click
                // on a different node selects it and blocks the edit that BeforeLabelEdit would
                // otherwise start.
                if (m_LastClickedTreeNode == this.FirstSelectedNode)
                    m_LabelEdit = true;
                else if (m_LastClickedTreeNode != null)
                {
                    this.FirstSelectedNode = m_LastClickedTreeNode;
                    m_LabelEdit = false;
                }
            }
        }

        private void m_treeViewDataItems_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing after a left press on a collected node collapses the selection to the
            // first selected node.
            if (m_MouseDownOnMultiSelect) 
                SwitchMultiSelectMode(false);

            // Reset on every release, so the flag covers only one press and release.
            m_MouseDownOnMultiSelect = false;
        }

        private void m_treeViewDataItems_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A null label means the text was not changed, so nothing is saved. A failed save
            // cancels the edit and the old text comes back.
            if (!e.CancelEdit)
            {
                // Wanna rename node. Save it.
                if (e.Label != null)
                    if (!SaveTreeNodeLabel(e.Label))
                        e.CancelEdit = true;
            }

            // Runs even after a cancel. It puts back the not-initialized marker that
            // BeforeLabelEdit removed, but only if the text does not already contain it.
            TreeNodeItem TNI = (TreeNodeItem)this.FirstSelectedNode.Tag;
            NodeObjectType NOT = m_NodeObjectTypes.GetItem(TNI.ObjectType);
            if ((NOT.LoadChildsOnSelect) && (!TNI.Initialized))
            {
                string Text = GetResources.Res("TreeNodeHelper.TreeNode.NotInitialized.Text");
                if (this.FirstSelectedNode.Text.IndexOf(Text) < 0)
                    this.FirstSelectedNode.Text += GetResources.Res("TreeNodeHelper.TreeNode.NotInitialized.Text");
            }
        }

        /// <summary>
        /// Starts a move drag with the left button only. DragOver then judges each possible target.
        /// </summary>
        private void m_treeViewDataItems_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Set the drag node and initiate the DragDrop

            if (e.Button == MouseButtons.Left)
            {
                // In multi-select mode the move depends on the first selected node's type and the
                // cut permission.
                if (m_MultiSelectActive)
                {
                    if (GetTreeNodeType(this.FirstSelectedNode).CanMove)           
                        if (m_CurrentMenuData.MenuCut)                             
                            DoDragDrop(e.Item, DragDropEffects.Move);
                
                }
                else
                {
                    // In single mode a drag only starts from the node that was both last clicked
                    // and selected, and it also needs edit permission.
                    if (this.GetLastClickedTreeNode() != this.FirstSelectedNode)
                        return;

                    if (GetTreeNodeType(GetLastClickedTreeNode()).CanMove)                  
                        if (m_CurrentMenuData.MenuEdit)                             
                            DoDragDrop(e.Item, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Cancels unless MouseDown or a rename command set m_LabelEdit, or when renaming is not
        /// permitted. Both checks only cancel; neither one turns editing back on.
        /// </summary>
        private void m_treeViewDataItems_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // This event fires every time, the user switch the node clicked.
            // This is bad. So cancel all edit, if user clicked the last selected node.  
            try
            {
                if (!m_LabelEdit) e.CancelEdit = true;

                if (!m_CurrentMenuData.MenuRename) e.CancelEdit = true;

                TreeNodeItem TNI = (TreeNodeItem)(this.FirstSelectedNode.Tag);
                NodeObjectType NOT = m_NodeObjectTypes.GetItem(TNI.ObjectType);
                // Removes the not-initialized marker from the text being edited, so the user never
                // edits it. AfterLabelEdit appends it again.
                if (NOT.LoadChildsOnSelect && !TNI.Initialized)
                {
                    e.Node.Text = FirstSelectedNode.Text.Replace(GetResources.Res("TreeNodeHelper.TreeNode.NotInitialized.Text"), String.Empty);
                }
            }
            catch(Exception ex)
            {
                // Errors here are only logged, and the edit goes on with whatever CancelEdit value
                // was set before the failure.
                vCCException.LogError(vCCExceptionType.Application, ex, vCCExceptionSource.Desktop, "Error in event 'BeforeLabelEdit'", false);
            }
        }

        #endregion

        #region  ContextMenu and Click Events

        /// <summary>
        /// Builds the menu again each time it opens, so the New submenu and the enabled states
        /// match the current node and the current permission flags.
        /// </summary>
        private void ContextMenu_Popup(object sender, EventArgs e)
        {
            // Entries with empty text are skipped. The '&' characters are removed, and the shown
            // text is what ContextMenuNew_Clicked later passes to NewTreeNode.
            List<ListOfValues> ObjectType = CreateNewContextMenu();

            newToolStripMenuItem.DropDownItems.Clear();
            foreach (ListOfValues lov in ObjectType)
            {
                if ((!String.IsNullOrEmpty(lov.Text)) && (lov != null))
                    newToolStripMenuItem.DropDownItems.Add(lov.Text.Replace("&", string.Empty), (Image)lov.ExtensionObject, ContextMenuNew_Clicked);
            }

            // Under remote desktop the lock and history items are hidden. Their Enabled values are
            // still set below.
            if (GetXmlConfiguration.RemoteDesktop)
            {
                toolStripMenuItemLock.Visible = false;
                toolStripMenuItemUnlock.Visible = false;
                toolStripSeparatorLock.Visible = false;

                toolStripMenuItemHistory.Visible = false;
                toolStripSeparatorHistory.Visible = false;                
            }
            else
            {
                // Exactly one of Lock and Unlock is shown. Lock is shown unless the lock info asks
                // for Unlock.
                Boolean Lock = true;
                if (m_CurrentMenuData.LockInfoData.DisplayType == LockDisplayType.Unlock)
                    Lock = false;

                toolStripMenuItemLock.Visible = Lock;
                toolStripMenuItemUnlock.Visible = !Lock;
            }
            toolStripMenuItemLock.Enabled = m_CurrentMenuData.LockInfoData.ButtonEnabled;
            toolStripMenuItemUnlock.Enabled = m_CurrentMenuData.LockInfoData.ButtonEnabled;

            newToolStripMenuItem.Enabled = m_CurrentMenuData.MenuNew;
            toolStripMenuItemDelete.Enabled = m_CurrentMenuData.MenuDelete;           
            toolStripMenuItemRename.Enabled = m_CurrentMenuData.MenuRename;            
        
            toolStripMenuItemCut.Enabled = m_CurrentMenuData.MenuCut;            
            toolStripMenuItemCopy.Enabled = m_CurrentMenuData.MenuCopy;            
            toolStripMenuItemPaste.Enabled = m_CurrentMenuData.MenuPaste;            
            toolStripMenuItemSave.Enabled = m_CurrentMenuData.MenuSave;            
            toolStripMenuItemExport.Enabled = m_CurrentMenuData.MenuExport;            
            toolStripMenuItemImport.Enabled = m_CurrentMenuData.MenuImport;            
            toolStripMenuItemPrint.Enabled = m_CurrentMenuData.MenuPrint;
            toolStripMenuItemHistory.Enabled = m_CurrentMenuData.MenuHistory;
        }

        /// <summary>
        /// execute the delete command
        /// </summary>   
        private void menuItemDelete_Click(object sender, EventArgs e)
        {
            DeleteTreeNode();
        }

        /// <summary>
        /// execute the rename command
        /// </summary>        
        private void menuItemRename_Click(object sender, EventArgs e)
        {
            m_LabelEdit = true;
            this.FirstSelectedNode.BeginEdit();
        }

        /// <summary>
        /// we need this for button + split button
        /// </summary>
        private void ContextMenuNew_Clicked(object sender, EventArgs e)
        {
            // Creates the new node under the selected node, using the clicked menu text as the
            // type name.
            TreeNode TN = this.FirstSelectedNode;
            NewTreeNode(TN, ((ToolStripMenuItem)sender).Text);
        }

        /// <summary>
        /// Locks or unlocks either every collected node or only the first selected one. Errors are
        /// logged rather than thrown.
        /// </summary>
        public void LockItem_MenuClick(LockAction action)
        {   
            try
            {
                // In multi-select mode the passed action is ignored and replaced by the one the
                // lock info display type shows, so all nodes get the same action.
                if (m_MultiSelectActive)
                {
                    if (m_CurrentMenuData.LockInfoData.DisplayType == LockDisplayType.Lock)
                        action = LockAction.Lock;
                    else
                        action = LockAction.Unlock;

                    // The second argument is true for collected nodes and false for the single
                    // node below.
                    foreach (TreeNode TN in m_coll)
                        LockTreeNode((TreeNodeItem)TN.Tag, true, false, action);
                }
                else
                {
                    LockTreeNode((TreeNodeItem)FirstSelectedNode.Tag, false, false, action);
                }
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.Application, ex, vCCExceptionSource.Desktop,
                    "Error when executing the lock operation", true);
            }
        }

        /// <summary>
        /// Execute the Lock command
        /// </summary>        
        private void menuItemLock_Click(object sender, EventArgs e)
        {
            LockItem_MenuClick(LockAction.Lock);
        }

        /// <summary>
        /// Execute the Unlock command
        /// </summary>        
        private void menuItemUnlock_Click(object sender, EventArgs e)
        {
            LockItem_MenuClick(LockAction.Unlock);
        }

        /// <summary>
        /// Execute the export command
        /// </summary>         
        private void menuItemExport_Click(object sender, EventArgs e)
        {
            ExportTreeNode();
        }

        /// <summary>
        /// Execute the cut command
        /// </summary>
        public void menuItemCut_Click(object sender, EventArgs e)
        {
            AddItemsToCutCopyList(false);
        }

        /// <summary>
        /// Execute the copy command
        /// </summary>
        public void menuItemCopy_Click(object sender, EventArgs e)
        {
            AddItemsToCutCopyList(true);
        }

        /// <summary>
        /// Puts the current selection on the clipboard. The copy flag is stored on the first
        /// selected item, and PasteTreeNodes reads it back from the list's first entry to choose
        /// between a copy and a move.
        /// </summary>
        private void AddItemsToCutCopyList(bool copy)
        {
            ((TreeNodeItem)FirstSelectedNode.Tag).InternalStateCopy = copy;

            // The same list instance is cleared and reused once it exists, so each cut or copy
            // replaces the previous list.
            if (m_CopyAndPaste_TreeNodeItemFrom == null)
                m_CopyAndPaste_TreeNodeItemFrom = new List<TreeNodeItem>();
            else
                m_CopyAndPaste_TreeNodeItemFrom.Clear();

            if (m_MultiSelectActive)
            {
                foreach (TreeNode TN in m_coll)
                    m_CopyAndPaste_TreeNodeItemFrom.Add((TreeNodeItem)TN.Tag);
            }
            else
            {
                // Without multi-select, only the first selected node's item is listed.
                m_CopyAndPaste_TreeNodeItemFrom.Add((TreeNodeItem)FirstSelectedNode.Tag);
            }

            // Passing false means the list is not kept on the clipboard after the application
            // exits. The list goes in a DataObject, as .NET wraps it; Mono keeps only a DataObject.
            Clipboard.SetDataObject(new DataObject(m_CopyAndPaste_TreeNodeItemFrom), false);

            // Refreshes the toolbar after the cut or copy list has changed.
            CustomizeToolbar(false);
        }

        /// <summary>
        /// Execute the paste command
        /// </summary>        
        public void menuItemPaste_Click(object sender, EventArgs e)
        {
            PasteTreeNodes();
        }

        /// <summary>
        /// Execute the print command
        /// </summary>        
        private void menuItemPrint_Click(object sender, EventArgs e)
        {
            PrintTreeNode();
        }

        private void menuItemPermissions_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keyboard shortcuts for the nodes and the DetailForm
        /// </summary>       
        private void m_treeViewDataItems_KeyDown(object sender, KeyEventArgs e)
        {
            // Refreshes the permission flags first, so every check below uses the current node's
            // state.
            RefreshObjectMenuState();
            // Delete passes through to the label editor while a label is being edited. Otherwise
            // the key is consumed and the node is deleted if deleting is permitted.
            if (e.KeyValue == ((int)Keys.Delete))
            {
                if (this.FirstSelectedNode.IsEditing) 
                    e.Handled = false;
                else
                {
                    e.Handled = true;
                    if (m_CurrentMenuData.MenuDelete) 
                        DeleteTreeNode();
                }                              
            }
            // Only KeyCode is compared, so the modifier state is not checked for these three
            // shortcuts.
            if ((e.KeyCode == Keys.C) && (m_CurrentMenuData.MenuCopy))
                menuItemCopy_Click(null, null);
            if ((e.KeyCode == Keys.V) && (m_CurrentMenuData.MenuPaste))
               menuItemPaste_Click(null, null);
            if ((e.KeyCode == Keys.X) && (m_CurrentMenuData.MenuCut))
                menuItemCut_Click(null, null);
            // Alt with Enter opens the properties. Any other press with key value 13 behaves like
            // a double-click on the node.
            if ((e.Modifiers == Keys.Alt) && (e.KeyCode == Keys.Enter))
            {
                propertiesToolStripMenuItem_Click(null, null);
            }
            else if (e.KeyValue == 13)
            {
                m_treeViewDataItems_DoubleClick(null, null);
            }
            // Marks the key as handled even when no detail form exists, so the tree keeps focus.
            if (e.KeyValue == 9)
            {
                //Set focus to DetailForm if Tab pressed
                if (m_DetailFormTemplate != null)
                    m_DetailFormTemplate.SetFocus();
                e.Handled = true;
            }
        }
        #endregion

        /// <summary>
        /// Saves the node the toolbar currently refers to.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveTreeNode();
        }

        /// <summary>
        /// Sets the flag before BeginEdit, because BeforeLabelEdit cancels any edit when it is
        /// false.
        /// </summary>
        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_LabelEdit = true;
            this.FirstSelectedNode.BeginEdit();
        }

        /// <summary>
        /// Same delete path as the context menu and the Delete key.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteTreeNode();
        }

        /// <summary>
        /// Same as the context menu cut.
        /// </summary>
        public void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddItemsToCutCopyList(false);
        }

        /// <summary>
        /// Same as the context menu copy.
        /// </summary>
        public void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddItemsToCutCopyList(true);
        }

        /// <summary>
        /// Pastes into the selected node. The clipboard only confirms that a
        /// List&lt;TreeNodeItem&gt; is there, and the items themselves come from
        /// m_CopyAndPaste_TreeNodeItemFrom.
        /// </summary>
        private void PasteTreeNodes()
        {
            List<TreeNodeItem> MultiSelectTreeNodesFrom = new List<TreeNodeItem>();

            IDataObject iData = Clipboard.GetDataObject();
            if (iData.GetDataPresent(typeof(List<TreeNodeItem>)))
            {
                // The list is reached through index 0 below, so it has to hold at least one item.
                MultiSelectTreeNodesFrom = m_CopyAndPaste_TreeNodeItemFrom;

                TreeNode TNT = this.FirstSelectedNode;
                // Cleared before each paste, so progress from an earlier copy or move is not
                // reused.
                m_ProgressInfo = null;

                if (MultiSelectTreeNodesFrom[0].InternalStateCopy)
                    CopyTreeNode(MultiSelectTreeNodesFrom, TNT);
                else
                    MoveTreeNode(MultiSelectTreeNodesFrom, TNT);

                // Refreshes the toolbar after the copy or move.
                CustomizeToolbar();
            }
        }

        /// <summary>
        /// Same paste path as the Ctrl shortcut and the context menu.
        /// </summary>
        public void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteTreeNodes();
        }

        /// <summary>
        /// Shares the lock handling of the context menu.
        /// </summary>
        private void unlockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LockItem_MenuClick(LockAction.Lock);
        }

        /// <summary>
        /// Shares the lock handling of the context menu.
        /// </summary>
        private void lockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LockItem_MenuClick(LockAction.Unlock);
        }

        /// <summary>
        /// Same print path as the context menu.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintTreeNode();
        }

        /// <summary>
        /// Same export path as the context menu.
        /// </summary>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportTreeNode();
        }

        /// <summary>
        /// Runs the import on the current node.
        /// </summary>
        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportTreeNode();
        }
        
        /// <summary>
        /// Depth-first, pre-order search that returns the first node whose item Id matches, or
        /// null. Every Tag visited has to be a TreeNodeItem.
        /// </summary>
        private TreeNode FindTreeNodeItem(TreeNode startNode, int treeNodeItemId)
        {
            if (((TreeNodeItem)startNode.Tag).Id == treeNodeItemId)
                return startNode;
          
            foreach (TreeNode TN in startNode.Nodes)
            {
                TreeNode tempNode = FindTreeNodeItem(TN, treeNodeItemId);
                if (tempNode != null)
                    return tempNode;
            }
            return null;
        }

        /// <summary>
        /// Searches each root in turn and returns the first match across the whole tree.
        /// </summary>
        private TreeNode FindTreeNodeItem(int treeNodeItemId)
        {
            foreach (TreeNode TNRoot in TreeViewDataItems.Nodes)
            {
                TreeNode tempNode = FindTreeNodeItem(TNRoot, treeNodeItemId);
                if (tempNode != null)
                    return tempNode;
            }
            return null;
        }

        /// <summary>
        /// Selecting happens by assigning FirstSelectedNode, using the TreeNode the item refers to.
        /// </summary>
        public void SelectTreeNodeItem(ITreeNodeItem treeNodeItem)
        {
            TreeNodeItem tNodeItem = (TreeNodeItem)treeNodeItem;
            this.FirstSelectedNode = tNodeItem.TreeNode;
        }

        /// <summary>
        /// The requested tab is set only while FirstSelectedNode is assigned, and is then reset to
        /// MasterData, so later selections open the default tab.
        /// </summary>
        public void SelectTreeNodeItem(ITreeNodeItem treeNodeItem, TabPageTypes tab)
        {
            TreeNodeItem tNodeItem = (TreeNodeItem)treeNodeItem;
            m_PreSelectTabPage = tab;
            this.FirstSelectedNode = tNodeItem.TreeNode;
            m_PreSelectTabPage = TabPageTypes.MasterData;
        }

        /// <summary>
        /// Does nothing when no node has that id.
        /// </summary>
        public void SelectTreeNodeItem(int treeNodeItemId)
        {
            TreeNode foundNode = FindTreeNodeItem(treeNodeItemId);
            if (foundNode != null)
                this.FirstSelectedNode = foundNode;
        }

        /// <summary>
        /// Sets the tab only when the node is found, and restores MasterData right after the
        /// selection.
        /// </summary>
        public void SelectTreeNodeItem(int treeNodeItemId, TabPageTypes tab)
        {
            TreeNode foundNode = FindTreeNodeItem(treeNodeItemId);
            if (foundNode != null)
            {
                m_PreSelectTabPage = tab;
                this.FirstSelectedNode = foundNode;
                m_PreSelectTabPage = TabPageTypes.MasterData;
            }
        }

        /// <summary>
        /// Returns null when the id is not in the tree.
        /// </summary>
        public ITreeNodeItem GetTreeNodeItem(int treeNodeItemId)
        {
            TreeNode foundNode = FindTreeNodeItem(treeNodeItemId);
            if (foundNode == null) return null;
            return (ITreeNodeItem)foundNode.Tag;
        }

        /// <summary>
        /// Shows the history of the selected data item.
        /// </summary>
        private void toolStripMenuItemHistory_Click(object sender, EventArgs e)
        {
            ShowHistoryOfDataItem();       
        }

        #region Multiselect

        /// <summary>
        /// Does nothing when the mode is not changing. Leaving multi-select restores single
        /// selection on the node that was first selected.
        /// </summary>
        public void SwitchMultiSelectMode(Boolean multiSelect)
        {
            if (multiSelect == m_MultiSelectActive)
                return;

            m_MultiSelectActive = multiSelect;

            if (m_MultiSelectActive)
            {
                // The tree's own selected node is remembered when multi-select starts.
                m_firstNode = m_treeViewDataItems.SelectedNode;

                // Unless under remote desktop or the type has no detail form, the detail form is
                // removed and the cached form, node and tab are cleared, so the next single
                // selection loads a form again.
                if (!GetXmlConfiguration.RemoteDesktop && GetSelectedTreeNodeType().ViewType != DetailFormViewTypes.NoDetailForm)
                {
                    // remove the form
                    m_DetailPanel.Controls.Clear();
                    m_DetailFormTemplate = null;
                    m_LastSelectedTreeNode = null;
                    m_LastSelectedTabPageTypes = null;

                    CustomizeToolbar();
                }

                return;
            }

            // switch back to single selection, only one node is selected again
            TreeNode firstNode = this.FirstSelectedNode;
            // The first selected node is read before the collection is cleared, then it is
            // selected again and passed to TreeViewItemSelected so its detail view comes back.
            removePaintFromNodes();
            m_coll.Clear();

            m_treeViewDataItems.SelectedNode = firstNode;
            TreeViewItemSelected((TreeNodeItem)(firstNode.Tag));
        }
        /// <summary>
        /// Clicks every context menu item whose Tag reads "PROPERTIES" in any letter case. When
        /// none matches, nothing happens.
        /// </summary>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < contextMenuStrip1.Items.Count; i++)
            {
                ToolStripItem item = contextMenuStrip1.Items[i];
                if(item.Tag!=null && item.Tag.ToString().ToUpper()=="PROPERTIES")
                {
                    item.PerformClick();
                }
            }
        }

        /// <summary>
        /// Public entry point for the same properties action used by Alt with Enter.
        /// </summary>
        public void OpenPropertiesDialog()
        {
            propertiesToolStripMenuItem_Click(null, null);
        }

        #endregion

        /// <summary>
        /// Shows the selected item's internal fields for diagnosis. ObjectType appears both as its
        /// number and as its name.
        /// </summary>
        private void treeNodeItemInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNodeItem TNI = (TreeNodeItem)GetSelectedTreeNode().Tag;
            NodeObjectType NOT = m_NodeObjectTypes.GetItem(TNI.ObjectType);
            MessageBox.Show(this, "Id:\t\t" + TNI.Id + Environment.NewLine +
                                "ObjectType:\t" + (int)TNI.ObjectType + " (" + TNI.ObjectType + ")" + Environment.NewLine +
                                "ExtraTag:\t\t" + TNI.ExtraTag + Environment.NewLine +
                                "ParentId:\t\t" + TNI.ParentId + Environment.NewLine +
                                "TemplateId:\t" + TNI.TemplateId + Environment.NewLine +
                                "Dynamic:\t\t" + NOT.DynamicDataItems.ToString() + Environment.NewLine +                                
                                "ExternalId:\t" + TNI.ExternalIdentifier + Environment.NewLine
                                , "TreeNodeItem - Info"
                                , MessageBoxButtons.OK);

        }

        /// <summary>
        /// Returns the tree's live root collection, so changes to it change the tree.
        /// </summary>
        public TreeNodeCollection RootItems
        {
            get { return TreeViewDataItems.Nodes; }
        }

        /// <summary>
        /// Disposes the designer components only on an explicit dispose, then lets the base class
        /// release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

	}
}
