/*
 * Changes a tree node's subtype, builds the "new item" context menu, runs a custom multi-selection
 * in the tree and copies nodes to a drop target. ChangeCurrentSubType saves the current item and
 * runs a dialog loaded by reflection. It then stores the dialog's hidden child types and brings
 * each affected item's tab page rows into line with the tab pages the dialog chose.
 * CreateNewContextMenu reads those stored hidden types back when it decides which child types to
 * offer. BeforeSelect and AfterSelect share m_coll, m_firstNode, m_lastNode and
 * m_MultiSelectActive: BeforeSelect vetoes invalid Ctrl or Shift clicks, and AfterSelect grows or
 * resets m_coll and paints it. CopyTreeNode gathers the allowed sources into one parameter object
 * and hands it to the backgroundWorkerNewItems worker.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.Helper;
using prileno.vCCAPI.TabPage;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Database;
using prileno.vCCAPI;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.ExceptionHandler;
using System.Collections;
using prileno.vCCCommonLib.Factory.Security;
using prileno.CommonLib.Helper;
using System.Threading;
using prileno.vCCCommonLib.Configuration;
using System.Security.Principal;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.NewDialog;
using DevComponents.DotNetBar;

namespace prileno.vCCDesktopFrontend.Controls
{
    public partial class TopicTreeViewControl : System.Windows.Forms.UserControl, prileno.vCCAPI.ITopicTreeView
    {
#region "Functions for handling with NodeObjectTypes"

        public void ChangeCurrentSubType()
        {
            // The text is read before the try block so the error message in the catch can still
            // name the node when a later step throws.
            string currentText = FirstSelectedNode.Text;
            TreeNodeItem nodeItem;
            NodeObjectType nodeObjectType;
            NewDialogData newData;
            ArrayList newTabPages = null;
            try
            {
                nodeItem = (TreeNodeItem)FirstSelectedNode.Tag;
                nodeObjectType = m_NodeObjectTypes.GetItem(nodeItem.ObjectType);

                // The pending edits of the current item are saved first; if saving fails or is
                // refused, the subtype is left unchanged.
                if (!SaveTreeNodeItem(false, false))
                {
                    return;
                }

                // Only object types with a custom dialog class can change subtype; every other
                // type returns here without any change.
                if (!string.IsNullOrEmpty(nodeObjectType.CustomNewDialogClass))
                {
                    // Load the Assembly from the Path
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(nodeObjectType.CustomNewDialogAssembly);
                    // Get the Instance
                    object extObj = assembly.CreateInstance(nodeObjectType.CustomNewDialogClass, true);
                    prileno.vCCAPI.NewDialog.ICustomNewDialog newDialog = (prileno.vCCAPI.NewDialog.ICustomNewDialog)extObj;

                    newDialog.NodeObjectType = nodeObjectType;
                    // The dialog is given PreValidateNewData to check its input and the current
                    // item, so it can show that item's existing settings.
                    newDialog.ValidateNewData = new prileno.vCCAPI.NewDialog.ValidateNewData(PreValidateNewData);

                    newDialog.CurrentTreeNodeItem = nodeItem;

                    // Only dialogs that implement ICustomNewDialogChangeSubType are switched into
                    // change-subtype mode; any other dialog returns here before it is shown.
                    if (typeof(prileno.vCCAPI.NewDialog.ICustomNewDialogChangeSubType).IsInstanceOfType(extObj))
                    {
                        prileno.vCCAPI.NewDialog.ICustomNewDialogChangeSubType newDialogChangeSubType = (prileno.vCCAPI.NewDialog.ICustomNewDialogChangeSubType)extObj;
                        newDialogChangeSubType.ChangeSubType = true;
                    }
                    else
                    {
                        // If no IChangeSubType interface is implemented this Dialog type is not supported for change subtype
                        return;
                    }


                    assembly.GetType(nodeObjectType.CustomNewDialogClass, true);

                    DialogResult dialogBuildResult = newDialog.StartDialog();

                    // Cancelling the dialog ends the method, so newData is always assigned when
                    // the code below reads it.
                    if (dialogBuildResult == DialogResult.OK)
                    {
                        newData = newDialog.NewData;
                        newTabPages = newDialog.NewData.TabPages;
                    }
                    else
                        return;
                }
                else
                    return;

                SetExtendedImageId(nodeItem, nodeObjectType, newData.ExtendedImageId);

                // A WebPart is changed together with its direct WebPartProperty children, so all
                // of them receive the same tab page changes below.
                List<TreeNodeItem> listItems = new List<TreeNodeItem>();
                listItems.Add(nodeItem);
                if (nodeItem.ObjectType == ObjectTypes.WebPart)
                {
                    List<ITreeNodeItem> tempList = TreeNodeHelper.GetTreeNodeChilds(null, nodeItem);
                    foreach (ITreeNodeItem item in tempList)
                    {
                        if (item.ObjectType == ObjectTypes.WebPartProperty)
                            listItems.Add((TreeNodeItem)item);
                    }

                    // The stored hidden child types of the WebPart are replaced, not merged: all
                    // old rows are deleted and the dialog's list is inserted. CreateNewContextMenu
                    // reads these rows back. A null list leaves none stored.
                    prileno.vCCCommonLib.Database.DataItemsDb.DeleteDynamicHideObjectTypes(nodeItem.Id);
                    if (newData.DynamicHideObjectTypes != null)
                    {
                        foreach (ObjectTypes objectType in newData.DynamicHideObjectTypes)
                        {
                            prileno.vCCCommonLib.Database.DataItemsDb.InsertDynamicHideObjectTypes(nodeItem.Id, objectType);
                        }
                    }
                }

                // Three lists are worked out from the template's allowed tab pages and the
                // dialog's tab pages. newTabList holds the requested tabs that are not allowed
                // yet, so they are inserted. tempTabList holds the allowed tabs that are grouped
                // or DisplayName and were not requested, so they are removed. delTabList holds the
                // allowed tabs that are in neither list.
                ArrayList allowedTabPages = m_DetailFormTemplate.TabPageTypes;
                List<ExtendedTabPageParameter> newTabList = new List<ExtendedTabPageParameter>();
                List<ExtendedTabPageParameter> delTabList = new List<ExtendedTabPageParameter>();
                List<ExtendedTabPageParameter> tempTabList = new List<ExtendedTabPageParameter>();
                bool first = true;
                bool paginationAdded = false;
                foreach (TreeNodeItem currentNodeItem in listItems)
                {
                    paginationAdded = false;
                    if (currentNodeItem.ObjectType == ObjectTypes.WebPartPagination && listItems.Count > 1)
                    {
                        tempTabList.Clear();
                        newTabList.Clear();
                        delTabList.Clear();
                        tempDetailFormObject = new DetailFormObject(m_NodeObjectTypes.GetItem(currentNodeItem.ObjectType), currentNodeItem, this, m_TreeNodeHelper, m_NodeObjectTypes, null, true);
                        allowedTabPages = tempDetailFormObject.TabPageTypes;
                        first = true;
                        paginationAdded = true;
                    }
                    if (newTabPages != null)
                    {

                        // The lists are computed only once and then reused for every following
                        // item in listItems, so the WebPart's properties get the same inserts and
                        // removals as the WebPart.
                        if (first)
                        {
                            first = false;
                            ExtendedTabPageParameter newTab;
                            bool isUnknown;
                            // The dialog may return plain TabPageTypes values or
                            // ExtendedTabPageParameter objects. A plain value is wrapped with
                            // default template, version and role, so it only matches an allowed
                            // tab that has those same defaults.
                            foreach (var tabPage in newTabPages)
                            {
                                newTab = null;
                                if (typeof(ExtendedTabPageParameter).IsInstanceOfType(tabPage))
                                    newTab = (ExtendedTabPageParameter)tabPage;
                                else
                                {
                                    newTab = new ExtendedTabPageParameter();
                                    newTab.TabPageType = (TabPageTypes)tabPage;
                                }
                                isUnknown = true;
                                foreach (TabPageType allowedTab in allowedTabPages)
                                {
                                    // A tab counts as already present only when all four keys
                                    // match: type, template, version and role.
                                    if (newTab.TabPageType == allowedTab.Id && newTab.TemplateId == allowedTab.TemplateId && newTab.VersionId == allowedTab.VersionId && newTab.RoleId == allowedTab.RoleId)
                                    {
                                        isUnknown = false;
                                        break;
                                    }
                                }
                                if (isUnknown)
                                    newTabList.Add(newTab);
                            }

                            bool isNew;
                            foreach (TabPageType tabPage in allowedTabPages)
                            {
                                isNew = true;
                                // Allowed tabs with no assigned group are never removal
                                // candidates, except DisplayName. For example, an ungrouped Notes
                                // tab stays even if the dialog did not ask for it.
                                if (tabPage.AssignedGroupId == 0 && tabPage.Id != TabPageTypes.DisplayName)
                                {
                                    isNew = false;
                                    continue;
                                }
                                ExtendedTabPageParameter extTab = null;
                                foreach (object obj in newTabPages)
                                {
                                    if (typeof(ExtendedTabPageParameter).IsInstanceOfType(obj))
                                        extTab = (ExtendedTabPageParameter)obj;
                                    else
                                    {
                                        extTab = new ExtendedTabPageParameter();
                                        extTab.TabPageType = (TabPageTypes)obj;
                                    }

                                    if (tabPage.Id == extTab.TabPageType && tabPage.TemplateId == extTab.TemplateId && tabPage.VersionId == extTab.VersionId && tabPage.RoleId == extTab.RoleId)
                                    {
                                        isNew = false;
                                        break;
                                    }
                                }
                                if (isNew)
                                    tempTabList.Add(new ExtendedTabPageParameter(tabPage.Id, tabPage.TemplateId, tabPage.VersionId, tabPage.RoleId));
                            }

                            ExtendedTabPageParameter tab;
                            foreach (TabPageType tabPage in allowedTabPages)
                            {
                                tab = new ExtendedTabPageParameter(tabPage.Id, tabPage.TemplateId, tabPage.VersionId, tabPage.RoleId);
                                // Contains uses the list's own comparison, so whether a freshly
                                // built parameter matches depends on how ExtendedTabPageParameter
                                // compares instances.
                                if (!tempTabList.Contains(tab) && !newTabList.Contains(tab))
                                    delTabList.Add(tab);
                            }
                        }
                    }

                    if (!paginationAdded)
                    {
                        foreach (ExtendedTabPageParameter insTab in newTabList)
                        {
                            DataItemsDb.InsertDataItemTabPage(currentNodeItem.Id, insTab.TabPageType, insTab.TemplateId, insTab.VersionId, insTab.RoleId);
                        }
                    }
                    else
                    {
                        newTabList.Clear();
                        delTabList.Clear();
                    }

                    // A throwaway DetailFormObject is built for the item only when tabs were added
                    // or changed. It applies the new extension object and both tab lists to that
                    // item.
                    if (newTabList.Count > 0 || delTabList.Count > 0)
                    {
                        tempDetailFormObject = new DetailFormObject(m_NodeObjectTypes.GetItem(currentNodeItem.ObjectType), currentNodeItem, this, m_TreeNodeHelper, m_NodeObjectTypes, null, true);
                        tempDetailFormObject.TreeNodeItemUpdateSubType(currentNodeItem, newData.NewExtensionObject, delTabList, newTabList);
                    }

                    // Tabs chosen for removal are deleted from the database per item and then
                    // dropped from the shared template.
                    foreach (ExtendedTabPageParameter delTab in tempTabList)
                    {
                        DataItemsDb.RemoveDataItemTabPage(currentNodeItem.Id, delTab.TabPageType, delTab.TemplateId, delTab.VersionId, delTab.RoleId);
                    }
                    if (tempTabList.Count > 0)
                    {
                        m_DetailFormTemplate.TreeNodeItemDeleteTabPages(tempTabList);
                    }

                    // One change log entry is written per changed item, so a WebPart with two
                    // properties produces three entries.
                    ChangeLogAccessor.ChangeLog.InsertChangeLog(currentNodeItem.Id, m_Topic.TopicType, ModuleTypes.vCC, ChangeLogActions.Change, "ChangeLogActions.TreeView.ChangeSubType", "@@@@" + ((int)currentNodeItem.ObjectType) + "|" + currentNodeItem.Text);

                    tempDetailFormObject = null;
                }

                // The remembered selection and its tab page types are cleared before the item is
                // reselected, so TreeViewItemSelected sees no state left over from before the
                // change.
                m_LastSelectedTreeNode = null;
                m_LastSelectedTabPageTypes = null;
                TreeViewItemSelected(nodeItem);
            }
            catch (Exception ex)
            {
                // Any failure is logged with the node text captured at the start. Steps that
                // already ran are not reverted.
                vCCCommonLib.ExceptionHandler.vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.LibraryOrTopic, string.Format(GetResources.ResError("TopicTreeViewControl.ChangeCurrentSubType.Text"), currentText), true);
            }
        }
        /// <summary>
        /// Builds the "new" menu entries from the allowed child types of the selected node. Each
        /// entry carries the child type's menu text, its Default flag as a string and its image.
        /// The method also updates m_CurrentMenuData.MenuNew as a side effect.
        /// </summary>
        private List<prileno.CommonLib.Helper.ListOfValues> CreateNewContextMenu()
        {
            List<prileno.CommonLib.Helper.ListOfValues> retVal = new List<prileno.CommonLib.Helper.ListOfValues>();
            NodeObjectType selObjectType = GetSelectedTreeNodeType();
            List<ObjectTypes> dynHideObjectTypes = null;

            // The counter is incremented before each entry is built, so the first entry gets 2,
            // the next 3, and so on.
            int counter = 1;

            foreach (ChildNodeObjectType childObjectType in selObjectType.AllowedDataItems)
            {
                if (childObjectType.DynamicHide)
                {
                    // The hidden types are loaded lazily from the database once and then reused
                    // for the remaining children. A null result is queried again at the next
                    // dynamic-hide child.
                    if (dynHideObjectTypes == null)
                    {
                        int itemId = ((TreeNodeItem)FirstSelectedNode.Tag).Id;
                        // For WebPartProperty children the lookup uses the enclosing WebPart's id,
                        // because ChangeCurrentSubType stores the hidden types under the WebPart.
                        if (childObjectType.ObjectType == ObjectTypes.WebPartProperty)
                            itemId = TreeNodeHelper.GetParentTreeNodeItemByType(ObjectTypes.WebPart, (TreeNodeItem)FirstSelectedNode.Tag).Id;
                        dynHideObjectTypes = DataItemsDb.GetDynamicHideObjectTypes(itemId);
                    }
                    if (dynHideObjectTypes != null && dynHideObjectTypes.Contains(childObjectType.ChildObjectType))
                        continue;
                }

                // ShowItemsOnly children never get a "new" entry.
                if (!childObjectType.ShowItemsOnly)
                {
                    NodeObjectType nodeObjectType = m_NodeObjectTypes.GetItem(childObjectType.ChildObjectType);
                    SecurityObjectType secObjectType = m_CurrentRole.GetSecurityForObjectType(childObjectType.ChildObjectType);

                    // An entry is added only when the role has a security object for the child
                    // type and its SecurityForDataItemsAll list is empty. A missing security
                    // object also hides the entry.
                    if (secObjectType != null && secObjectType.SecurityForDataItemsAll.Count <= 0)
                    {
                        counter++;
                        prileno.CommonLib.Helper.ListOfValues lovMenuObject = new prileno.CommonLib.Helper.ListOfValues(counter, nodeObjectType.MenuTextForNewItem, childObjectType.Default.ToString());
                        lovMenuObject.ExtensionObject = m_NodeObjectTypes.Images.Images[nodeObjectType.ImageIndex];
                        retVal.Add(lovMenuObject);
                    }
                }
            }
            
            // This can only switch MenuNew off, never on. It stays true when at least one entry
            // has non-empty text, so an empty list turns it off.
            if (m_CurrentMenuData.MenuNew)
            {
                bool retValue = false;
                foreach (prileno.CommonLib.Helper.ListOfValues lov in retVal)
                {
                    if (!string.IsNullOrEmpty(lov.Text))
                        retValue = true;
                }
                m_CurrentMenuData.MenuNew = retValue;
            }

            return retVal;
        }
        #endregion

        #region "Events"

        #region "Event DrawNodes"

        /// <summary>
        /// Runs before the tree changes its native selection and cancels clicks that would produce
        /// a mixed or invalid multi-selection.
        /// </summary>
        public void m_treeViewDataItems_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Comparing for equality means only Ctrl alone or Shift alone count. Ctrl+Shift
            // together behaves like a plain click.
            bool bControl = (ModifierKeys == System.Windows.Forms.Keys.Control);
            bool bShift = (ModifierKeys == System.Windows.Forms.Keys.Shift);
            if (m_firstNode == null)
            {
                m_firstNode = this.FirstSelectedNode;
            }

            // While nodes are being created, deleted, moved or refreshed, modifier keys are
            // ignored, so programmatic selection always acts as a single selection.
            if (m_CreateNodesActive || m_DeleteNodesActive || m_MoveNodesActive || m_RefreshAction)
            {
                bControl = false;
                bShift = false;
            }

            // Ctrl-clicking a node that is already collected takes it out of the set. The native
            // selection is cancelled so the focused node stays the same.
            if (bControl && m_coll.Contains(e.Node))
            {
                // remove this Node if it is already in the collection
                e.Cancel = true;
                removePaintFromNodes();
                m_coll.Remove(e.Node);
                paintSelectedNodes();
                return;
            }
            if (bControl)
            {
                NodeObjectType startItemObjType = m_NodeObjectTypes.GetItem(((TreeNodeItem) FirstSelectedNode.Tag).ObjectType);
                NodeObjectType newItemObjType = m_NodeObjectTypes.GetItem(((TreeNodeItem)e.Node.Tag).ObjectType);
                // Diagram is treated as WebDiagram, so Diagram and WebDiagram nodes can be
                // Ctrl-selected together. Any other pair of different types is refused.
                if (startItemObjType.ObjectType == ObjectTypes.Diagram) startItemObjType = m_NodeObjectTypes.GetItem(ObjectTypes.WebDiagram);
                if (newItemObjType.ObjectType == ObjectTypes.Diagram) newItemObjType = m_NodeObjectTypes.GetItem(ObjectTypes.WebDiagram);
                if (startItemObjType.ObjectType != newItemObjType.ObjectType)
                {
                    e.Cancel = true;
                    return;
                }
            	// When the type defines a MultiSelectParent, both nodes must sit under the very
            	// same ancestor of that type. For example, properties of two different web parts
            	// cannot be combined.
            	if (startItemObjType.MultiSelectParent != 0)
            	{
            		ITreeNodeItem startItemParent = TreeNodeHelper.GetParentTreeNodeItemByType(startItemObjType.MultiSelectParent, (ITreeNodeItem)FirstSelectedNode.Tag, false);
            		ITreeNodeItem newItemParent = TreeNodeHelper.GetParentTreeNodeItemByType(startItemObjType.MultiSelectParent, (ITreeNodeItem)e.Node.Tag, false);
                    if (startItemParent != newItemParent)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }

            if (bShift)
            {
                // A Shift range needs a shared parent, so root-level nodes and nodes under
                // different parents are refused.
                if(m_firstNode.Parent == null || e.Node.Parent == null) {
                    e.Cancel = true; 
                    return;
                }
                // objects are no siblings so cancel selection
                if(!m_firstNode.Parent.Equals(e.Node.Parent))
                {
                    e.Cancel = true;
                    return;
                }
            }

            // A plain click on a node that is already part of an active multi-selection is
            // ignored, so the selection is kept.
            if (!bControl && m_MultiSelectActive && m_coll.Contains(e.Node))
            {
                e.Cancel = true;
                return;
            }

            // Because && binds tighter than ||, this applies to every non-Ctrl click and to a Ctrl
            // click before multi-select mode starts. LeaveActiveItemPossible may veto leaving the
            // current item, and the highlight is removed only if leaving goes ahead.
            if (!bControl || bControl && !m_MultiSelectActive)
            {
                e.Cancel = !LeaveActiveItemPossible();
                if (!e.Cancel)
                {
                    removePaintFromNodes();
                }
            }
            m_lastNode = e.Node;
            // A Shift click keeps the earlier anchor in m_firstNode so that AfterSelect can span
            // the range from it.
            if (!bShift) 
                m_firstNode = e.Node;
        }

        /// <summary>
        /// Updates m_coll after the native selection and switches between single and multi-select
        /// mode based on how many nodes are collected.
        /// </summary>
        private void m_treeViewDataItems_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            bool bControl = (ModifierKeys == System.Windows.Forms.Keys.Control);
            bool bShift = (ModifierKeys == System.Windows.Forms.Keys.Shift);
            if (m_CreateNodesActive || m_DeleteNodesActive || m_MoveNodesActive || m_RefreshAction)
            {
                bControl = false;
                bShift = false;
            }
            // Ctrl toggles the clicked node in or out of the collection and repaints the
            // highlight.
            if (bControl)
            {
                if (!m_coll.Contains(e.Node))
                {
                    m_coll.Add(e.Node);
                }
                else
                {
                    removePaintFromNodes();
                    m_coll.Remove(e.Node);
                }
                paintSelectedNodes();
            }
            else if (bShift)
            {
                // only nodes of the same level are allowed for multiselection,
                // also the nodes firstnode and lastnode must be not null and have
                // no parent or the same parent
                Queue addList = new Queue();
                System.Windows.Forms.TreeNode upperNode = m_firstNode;
                if (upperNode == null) return;
                System.Windows.Forms.TreeNode lowerNode = e.Node;
                // If one node is an ancestor of the other, they are swapped so that upperNode is
                // the ancestor. The chain from lowerNode up to and including upperNode is then
                // added.
                bool parent = isParent(m_firstNode, e.Node);
                if (!parent)
                {
                    parent = isParent(lowerNode, upperNode);
                    if (parent)
                    {
                        System.Windows.Forms.TreeNode temp = upperNode;
                        upperNode = lowerNode;
                        lowerNode = temp;
                    }
                }

                if (parent)
                {
                    for (System.Windows.Forms.TreeNode debugNode = lowerNode; debugNode != upperNode.Parent; debugNode = debugNode.Parent)
                    {
                        if (!m_coll.Contains(debugNode))
                        {
                            addList.Enqueue(debugNode);
                        }
                    }
                }
                else if (upperNode.Parent == null && lowerNode.Parent == null || (upperNode.Parent != null && upperNode.Parent.Nodes.Contains(lowerNode))) //the same node was selected twice so we have no parent, furthermore if parents are we need to make child comparison
                {
                    // For siblings the range is walked by Index through NextNode, inclusive at
                    // both ends. For example, an anchor at index 4 and a click at index 1 are
                    // swapped and add the siblings at indexes 1 to 4.
                    int upperNodePos = upperNode.Index;
                    int lowerNodePos = lowerNode.Index;
                    if (lowerNodePos < upperNodePos)
                    {
                        System.Windows.Forms.TreeNode temp = upperNode;
                        upperNode = lowerNode;
                        lowerNode = temp;
                        upperNodePos = upperNode.Index;
                        lowerNodePos = lowerNode.Index;
                    }

                    for (System.Windows.Forms.TreeNode debugNode = upperNode; upperNodePos <= lowerNodePos; upperNodePos++)
                    {
                        if (!m_coll.Contains(debugNode))
                        {
                            addList.Enqueue(debugNode);
                        }
                        debugNode = debugNode.NextNode;
                    }
                }
                else
                {
                    // on node per condition parent-child, then don't change selection
                    if (!m_coll.Contains(upperNode))
                    {
                        addList.Enqueue(upperNode);
                    }
                    if (!m_coll.Contains(lowerNode))
                    {
                        addList.Enqueue(lowerNode);
                    }
                }
                // enqueued nodes will be added to the collection
                m_coll.AddRange(addList);
                // paint selected Nodes
                paintSelectedNodes();
                // After a Shift range the clicked node becomes the new anchor for the next range.
                m_firstNode = e.Node;
            }
            else
            {
                // A plain click drops the whole previous selection and its highlight and keeps
                // only the clicked node.
                if (m_coll != null && m_coll.Count > 0)
                {
                    removePaintFromNodes();
                    m_coll.Clear();
                }
                m_coll.Add(e.Node);
            }

            // With exactly one node collected, multi-select mode ends and the node is shown as the
            // active item. With more nodes, multi-select mode starts once.
            if (m_coll.Count == 1)
            {
                if (m_MultiSelectActive)
                {
                    SwitchMultiSelectMode(false);
                }
                if (e.Node.Tag != null)
                {
                    TreeNodeItem nodeItem = (TreeNodeItem)e.Node.Tag;
                    NodeObjectType selObjectType = m_NodeObjectTypes.GetItem(nodeItem.ObjectType);

                    TreeViewItemSelected(nodeItem);

                    // Focus the Treeview after Select item
                    if (!selObjectType.DoNotFocusAfterSelect && !TreeViewDataItems.Focused)
                    {
                        TreeViewDataItems.Focus();
                    }
                }
            }

            else if (!m_MultiSelectActive)
            {
                SwitchMultiSelectMode(true);
            }
            CustomizeToolbar();
        }

        #endregion
        /// <summary>
        /// Returns true when parentNode is childNode itself or any of its ancestors. For example,
        /// with A &gt; B &gt; C, isParent(A, C) is true and isParent(C, A) is false.
        /// </summary>
        protected bool isParent(System.Windows.Forms.TreeNode parentNode, System.Windows.Forms.TreeNode childNode)
        {
            if (parentNode == childNode)
            {
                return true;
            }
            System.Windows.Forms.TreeNode childNodeIterator = childNode;
            bool foundParent = false;
            while (!foundParent && childNodeIterator != null)
            {
                childNodeIterator = childNodeIterator.Parent;
                foundParent = (childNodeIterator == parentNode);
            }
            return foundParent;
        }
        /// <summary>
        /// Highlights every collected node with the system selection colours, independent of the
        /// tree's native selection.
        /// </summary>
        protected void paintSelectedNodes()
        {
            foreach (System.Windows.Forms.TreeNode tNode in m_coll)
            {
                tNode.BackColor = System.Drawing.SystemColors.Highlight;
                tNode.ForeColor = System.Drawing.SystemColors.HighlightText;
            }
        }
        /// <summary>
        /// Restores collected nodes to their normal colours. The text colour follows the lock
        /// state: locked by me, locked by another user, or not locked. Each Tag is assumed to be a
        /// TreeNodeItem.
        /// </summary>
        protected void removePaintFromNodes()
        {
            if (m_coll.Count == 0)
            {
                return;
            }
            Color treeviewBackColor = m_treeViewDataItems.BackColor;
            Color treeviewForeColor = m_treeViewDataItems.ForeColor;
            TreeNodeItem item;

            foreach (System.Windows.Forms.TreeNode tNode in m_coll)
            {
                item = ((TreeNodeItem)tNode.Tag);
                if (item.Locked)
                {
                    if (item.LockedByCurrentUser)
                    {
                        tNode.ForeColor = TreeNodeHelper.COLOR_LOCKED_ITEMS_MYSELF;
                    }
                    else
                    {
                        tNode.ForeColor = TreeNodeHelper.COLOR_LOCKED_ITEMS_OTHERUSER;
                    }
                }
                else
                {
                    tNode.ForeColor = TreeNodeHelper.COLOR_NOT_LOCKED;
                }                            
                tNode.BackColor = m_treeViewDataItems.BackColor;
            }
        }

        #endregion

        #region "Mehtods"

        #region "Method CopyTreeNode"

        /// <summary>
        /// Copies the given items beneath nodeOver. It checks each source, collects the allowed
        /// ones into a single CreateItemsParameter and starts backgroundWorkerNewItems once to
        /// create them all.
        /// </summary>
        private void CopyTreeNode(List<TreeNodeItem> nodesFrom, System.Windows.Forms.TreeNode nodeOver)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // The copy-aborted warning is switched back on at the start of each copy.
            TreeNodeHelper.SupressWarningAfterCopyAborted = false;

            CreateItemsParameter createItemsParameter = new CreateItemsParameter();

            foreach (TreeNodeItem currentItemFrom in nodesFrom)
            {

                System.Windows.Forms.TreeNode nodeFrom = currentItemFrom.TreeNode.Parent;
                TreeNodeItem currentParentItemFrom = (TreeNodeItem)nodeFrom.Tag;
                TreeNodeItem currentItemOver = (TreeNodeItem)nodeOver.Tag;
                NodeObjectType objecttype = m_NodeObjectTypes.GetItem(currentItemFrom.ObjectType);

                // Types with CopyOnlyInsideObjectType may only be copied within the same ancestor
                // of that type, compared by Id. One violation shows a message and returns before
                // the worker starts, so nothing is copied at all.
                if (objecttype.CopyOnlyInsideObjectType != 0)
                {
                    ITreeNodeItem parentItemFrom = TreeNodeHelper.GetParentTreeNodeItemByType(objecttype.CopyOnlyInsideObjectType, currentItemFrom, true);
                    int parentItemFormId = parentItemFrom.Id;
                    int parentItemOverId = TreeNodeHelper.GetParentTreeNodeItemByType(objecttype.CopyOnlyInsideObjectType, currentItemOver, true).Id;
                    if (parentItemFormId != parentItemOverId)
                    {
                        MessageBox.Show(this, string.Format(GetResources.Res("TopicTreeViewControl.CopyOnlyInsideParent.Text"), parentItemFrom.Text), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                DetailFormObject detailFormCopy;
                // Types that use the topic template share m_DetailFormTemplate; every other type
                // gets its own DetailFormObject for the copy check.
                if (objecttype.ViewType == DetailFormViewTypes.UseTopicTemplate)
                {
                    detailFormCopy = m_DetailFormTemplate;
                }
                else
                {
                    detailFormCopy = new DetailFormObject(objecttype, currentItemFrom, this, m_TreeNodeHelper, m_NodeObjectTypes, null, false);
                }

                // Check is Copy allowed for the Node
                if (detailFormCopy.IsCopyAllowed(currentParentItemFrom))
                {

                    NewDialogData newData = new NewDialogData();
                    newData.ObjectType = currentItemFrom.ObjectType;
                    newData.NewText = currentItemFrom.Text;
                    newData.CopySourceItem = currentItemFrom;

                    // These fields are overwritten in every pass, so after the loop they describe
                    // the last allowed source. NewItems collects all of them.
                    createItemsParameter.StartTreeNodeItem = currentItemOver;
                    createItemsParameter.NodeObjectType = objecttype;

                    if (createItemsParameter.NewItems == null)
                    {
                        createItemsParameter.NewItems = new List<NewDialogData>();
                    }
                    createItemsParameter.NewItems.Add(newData);
                    createItemsParameter.CopyTreeNodeItem = true;
                    createItemsParameter.CopyTreeNodeItemSource = currentItemFrom;
                    createItemsParameter.GeneratedName = true;
                    createItemsParameter.StartInEditMode = false;

                    // The change log entry is written now, before the background worker creates
                    // the copy. Dynamic item types use the overload that also records text, type
                    // and external identifier.
                    if (!objecttype.DynamicDataItems)
                    {
                        ChangeLogAccessor.ChangeLog.InsertChangeLog(currentItemFrom.Id, m_Topic.TopicType, ModuleTypes.vCC, ChangeLogActions.Copy, "ChangeLogActions.TreeView.Copy2", "@@@@" + ((int)currentItemFrom.ObjectType) + "|" + currentItemFrom.Text + "|" + currentParentItemFrom.Text + "|" + currentItemOver.Text);
                    }
                    else
                    {
                        ChangeLogAccessor.ChangeLog.InsertChangeLog(currentItemFrom.Id, currentItemFrom.Text, (int)currentItemFrom.ObjectType, currentItemFrom.ExternalIdentifier, m_Topic.TopicType, ModuleTypes.vCC, ChangeLogActions.Copy, "ChangeLogActions.TreeView.Copy2", "@@@@" + ((int)currentItemFrom.ObjectType) + "|" + currentItemFrom.Text + "|" + currentParentItemFrom.Text + "|" + currentItemOver.Text);
                    }
                                     
                }
            }

            if (createItemsParameter.NewItems != null)
            {
                // The caller's UI culture is passed along so the worker can use the same culture
                // as the UI thread.
                createItemsParameter.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                backgroundWorkerNewItems.RunWorkerAsync(createItemsParameter);
            }

            // Set Cursor back to default
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        #endregion

        /// <summary>
        /// Maps the three farm console tabs to their server-deploy counterparts; any other tab is
        /// returned unchanged. For example, FarmConsolePortalsSite becomes ServerDeployPortalSite.
        /// </summary>
        private TabPageTypes GetServerDeployTabByFarmTab(TabPageTypes farmTab)
        {
            switch (farmTab)
            {
                case TabPageTypes.FarmConsoleConfigurationFiles:
                    return TabPageTypes.ServerDeployConfigurationFiles;
                case TabPageTypes.FarmConsoleRegionalSettings:
                    return TabPageTypes.ServerDeployRegionalSettings;
                case TabPageTypes.FarmConsolePortalsSite:
                    return TabPageTypes.ServerDeployPortalSite;
                default:
                    return farmTab;
            }
        }

        #endregion

    }
}
