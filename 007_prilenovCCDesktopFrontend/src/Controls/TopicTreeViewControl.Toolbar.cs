/*
 * Works out which toolbar commands fit the current tree selection and pushes them to the toolbar.
 * RefreshObjectMenuState rebuilds the shared m_CurrentMenuData field in a fixed order: node type
 * rules, the role's tab page restriction, the lock state read through LockDb for the item and its
 * lockable ancestors, ExtraTag flags, offline mode, role functions, clipboard contents and then
 * multi-selection limits, with most later steps only switching flags off. CustomizeToolbar runs it
 * and hands each flag to m_ToolbarCaller and the save state to the detail form template.
 * SetExtendedImageId keeps a node's extended image id, its stored value and its icon in step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using prileno.CommonLib.Helper;
using prileno.vCCAPI;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.User;

namespace prileno.vCCDesktopFrontend.Controls
{
    public partial class TopicTreeViewControl : UserControl, ITopicTreeView
    {
        /// <summary>
        /// Rebuilds m_CurrentMenuData for FirstSelectedNode and returns that same object, so
        /// callers may read either the field or the return value. FirstSelectedNode must be
        /// non-null and its Tag must be a TreeNodeItem, which CustomizeToolbar guards by returning
        /// early when nothing is selected.
        /// </summary>
        private MenuObjectData RefreshObjectMenuState()
        {
            var lockedBy = string.Empty;

            // A new MenuObjectData is created on each call, so flags from the previous selection
            // never carry over; any flag not set below keeps the value the new object starts with.
            m_CurrentMenuData = null;
            m_CurrentMenuData = new MenuObjectData();

            var nodeType = GetSelectedTreeNodeType();
            // The copy and cut checks further down read parentNodeType, which here comes from the
            // same GetSelectedTreeNodeType call as nodeType.
            var parentNodeType = GetSelectedTreeNodeType();

            var treeNodeItem = (TreeNodeItem)FirstSelectedNode.Tag;


            NodeObjectType LockObject = null;

            // Category nodes offer no history; every other node type does.
            if (nodeType.Category)
            {
                m_CurrentMenuData.MenuHistory = false;
            }
            else
            {
                m_CurrentMenuData.MenuHistory = true;
            }

            var foundItem = 0;
            // Counts child types that can actually be created here: the child type needs non-empty
            // TextForNewItem and must not be marked ShowItemsOnly. If none qualify, New is
            // switched off below.
            foreach (ChildNodeObjectType item in nodeType.AllowedDataItems)
            {
                var loNodeObjectType = m_NodeObjectTypes.GetItem(item.ChildObjectType);

                if (loNodeObjectType.TextForNewItem != "")
                {
                    if (item.ShowItemsOnly == false)
                    {
                        foundItem++;
                    }
                }
            }

            if (foundItem == 0)
            {
                m_CurrentMenuData.MenuNew = false;
            }

            // Lock handling and editing only run when the current role has FULL tab page rights
            // for this item; any weaker restriction falls to the else branch, which switches New,
            // Edit and Save off.
            if (((prileno.vCCCommonLib.User.vCCPrincipal)System.Threading.Thread.CurrentPrincipal).
                    CurrentRole.GetTabPageRestrictionForObjectType(treeNodeItem) ==
                prileno.vCCAPI.TabPage.TabPageSecurityTypes.FULL)
            {
                // The lock is held on the item whose type equals LockObjectType: either the
                // selected item itself or its nearest ancestor of that type.
                if (treeNodeItem.ObjectType == nodeType.LockObjectType)
                {
                    m_CurrentMenuData.LockInfoData.LockItem = treeNodeItem;
                }
                else
                {
                    m_CurrentMenuData.LockInfoData.LockItem =
                        (TreeNodeItem)TreeNodeHelper.GetParentTreeNodeItemByType(
                            nodeType.LockObjectType, (prileno.vCCAPI.ITreeNodeItem)FirstSelectedNode.Tag);
                }

                // Tags are matched case-insensitively by upper-casing ExtraTag, so "noedit" also
                // counts. A NOEDIT item shows no lock button and cannot be created under, edited
                // or saved.
                if (treeNodeItem.ExtraTag.ToUpper().IndexOf("NOEDIT") > -1)
                {
                    m_CurrentMenuData.LockInfoData.DisplayType = LockDisplayType.Nothing;
                    m_CurrentMenuData.LockInfoData.ButtonEnabled = false;

                    if (m_CurrentMenuData.LockInfoData.LockItem != null)
                    {
                        m_CurrentMenuData.LockInfoData.LockItem.LockedByCurrentUser = false;
                    }

                    m_CurrentMenuData.MenuNew = false;
                    m_CurrentMenuData.MenuEdit = false;
                    m_CurrentMenuData.MenuSave = false;
                    treeNodeItem.LockedByCurrentUser = false;
                }
                else if (nodeType.LockObjectType != prileno.vCCAPI.ObjectTypes.None)
                {
                    m_CurrentMenuData.LockInfoData.DisplayType = LockDisplayType.Lock;

                    LockObject = m_NodeObjectTypes.GetItem(m_CurrentMenuData.LockInfoData.LockItem.ObjectType);

                    var currentLockItem = m_CurrentMenuData.LockInfoData.LockItem;
                    // Loads the current lock status from the database into the lock item, which
                    // supplies LockedBy if no locked ancestor is found below.
                    LockDb.LoadItemLockStatus(ref currentLockItem, LockObject);

                    // search for parent node to check if it is locked
                    var lockParentNode = (TreeNodeItem)null;
                    var tempNode = treeNodeItem.ParentTreeNodeItem;
                    NodeObjectType tempNodeType = null;
                    NodeObjectType locknodeType = null;

                    // search parent nodes till root is reached
                    while (tempNode != null)
                    {
                        // get parent nodes nodeobjecttype
                        tempNodeType = m_NodeObjectTypes.GetItem(tempNode.ObjectType);

                        // check if it is lockable, search only for nodes which are lockable
                        // it must use the same LockObjectType 
                        if (tempNodeType.LockObjectType != ObjectTypes.None
                            && tempNodeType.LockWithoutChilds == false
                            && tempNodeType.LockObjectType == tempNodeType.ObjectType)
                        {
                            // The status is loaded into the object returned by Clone rather than
                            // into tempNode.
                            var newtempNode = (TreeNodeItem)tempNode.Clone();
                            LockDb.LoadItemLockStatus(ref newtempNode, tempNodeType);

                            if (newtempNode.Locked)
                            {
                                locknodeType = tempNodeType;

                                lockParentNode = newtempNode;
                                // found a node which is locked
                            }
                        }

                        // An ancestor whose type locks without children ends the walk; that
                        // ancestor is never checked itself, because the lockable test above
                        // excludes it.
                        if (tempNodeType.LockWithoutChilds)
                        {
                            break;
                        }
                        tempNode = tempNode.ParentTreeNodeItem;
                    }
                    // Together with the next check this leaves locknodeType non-null exactly when
                    // a locked ancestor was found.
                    if (locknodeType == null)
                    {
                        locknodeType = tempNodeType;
                    }

                    if (lockParentNode == null)
                    {
                        locknodeType = null;
                    }
                    else
                    {
                        LockObject = m_NodeObjectTypes.GetItem(lockParentNode.ObjectType);
                    }

                    var userName = vCCAPI.User.vCCUser.GetUserIdentity().FullName;

                    // A lock on an ancestor counts as a lock on the selected item, and the
                    // ancestor's holder becomes the one compared with the current user.
                    if(locknodeType != null)
                    {
                        treeNodeItem.Locked = true;
                        lockedBy = lockParentNode.LockedBy;
                    }

                    // With no locked ancestor, or one with no holder name, the holder comes from
                    // the lock item loaded above.
                    if(string.IsNullOrEmpty(lockedBy))
                       lockedBy = m_CurrentMenuData.LockInfoData.LockItem.LockedBy;
                       

                    if (treeNodeItem.Locked)
                    {
                        // Ownership is decided by comparing the current user's FullName with the
                        // stored LockedBy text. Example: if both read the same full name, the
                        // button switches to Unlock and stays enabled.
                        if (userName == lockedBy)
                        {
                            m_CurrentMenuData.LockInfoData.LockItem.LockedByCurrentUser = true;
                            m_CurrentMenuData.LockInfoData.TextToDisplay =
                                GetResources.Res("Statusbar.Lock.Status.Text");
                            m_CurrentMenuData.LockInfoData.DisplayType = LockDisplayType.Unlock;
                            m_CurrentMenuData.LockInfoData.ButtonEnabled = true;

                            treeNodeItem.LockedByCurrentUser = true;
                        }
                        else
                        {
                            m_CurrentMenuData.LockInfoData.LockItem.LockedByCurrentUser = false;
                            // Locked by someone else: the status text names the lock holder
                            // through LockDb, and New, Edit, Save and the lock button are all
                            // disabled.
                            m_CurrentMenuData.LockInfoData.TextToDisplay =
                                GetResources.Res("Statusbar.Lock.Status.Text") +
                                GetResources.Res("Statusbar.Lock.By.Text") +
                                LockDb.GetLockDescriptionForItem(m_CurrentMenuData.LockInfoData.LockItem);
                            m_CurrentMenuData.MenuNew = false;
                            m_CurrentMenuData.MenuEdit = false;
                            m_CurrentMenuData.MenuSave = false;
                            m_CurrentMenuData.LockInfoData.ButtonEnabled = false;

                            treeNodeItem.LockedByCurrentUser = false;
                        }
                    }
                    else
                    {
                        // Not locked: the item cannot be changed until it is locked, so New, Edit
                        // and Save are off, while the button stays enabled with DisplayType still
                        // Lock so the user can take the lock.
                        m_CurrentMenuData.LockInfoData.LockItem.LockedByCurrentUser = false;
                        m_CurrentMenuData.LockInfoData.TextToDisplay =
                            GetResources.Res("Statusbar.Unlock.Status.Text");
                        m_CurrentMenuData.MenuNew = false;
                        m_CurrentMenuData.MenuEdit = false;
                        m_CurrentMenuData.MenuSave = false;
                        m_CurrentMenuData.LockInfoData.ButtonEnabled = true;

                        treeNodeItem.LockedByCurrentUser = false;
                    }
                }
                else
                {
                    treeNodeItem.LockedByCurrentUser = false;
                    m_CurrentMenuData.LockInfoData.ButtonEnabled = false;
                }
            }
            else
            {
                treeNodeItem.LockedByCurrentUser = false;
                m_CurrentMenuData.MenuNew = false;
                m_CurrentMenuData.MenuEdit = false;
                m_CurrentMenuData.MenuSave = false;
            }

            // With several nodes selected, Edit survives only if the current user holds the lock
            // on every one of them; the first one not held ends the check.
            if (m_MultiSelectActive && nodeType.LockObjectType > 0)
            {
                foreach (TreeNode node in SelectedNodes)
                {
                    var selectedTreeNodeItem = (TreeNodeItem)node.Tag;

                    if (!selectedTreeNodeItem.LockedByCurrentUser)
                    {
                        m_CurrentMenuData.MenuEdit = false;
                        break;
                    }
                }
            }

            if (m_DetailFormTemplate != null)
            {
                // Print depends only on the detail form template supporting the printable tab page
                // interface.
                m_CurrentMenuData.MenuPrint =
                    m_DetailFormTemplate.HasTreeNodeItemInterface(typeof (vCCAPI.TabPage.
                                                                          ITabPagePrintable));
            }

            if (m_DetailFormTemplate != null)
            {
                // Import needs Edit; if the template also implements the import extension
                // interface, the template itself decides through ImportButtonEnabled.
                if (m_CurrentMenuData.MenuEdit)
                {
                    m_CurrentMenuData.MenuImport =
                        m_DetailFormTemplate.HasTreeNodeItemInterface(typeof (vCCAPI.TabPage.
                                                                              ITabPageImport));
                    if (m_CurrentMenuData.MenuImport)
                    {
                        if (m_DetailFormTemplate.HasTreeNodeItemInterface(typeof (vCCAPI.TabPage.
                                                                                  ITabPageImportExtensions)))
                        {
                            m_CurrentMenuData.MenuImport =
                                m_DetailFormTemplate.ImportButtonEnabled();
                        }
                    }
                }
                else
                {
                    m_CurrentMenuData.MenuImport = false;
                }
            }

            if (m_DetailFormTemplate != null)
            {
                // Export does not depend on Edit; the export extension interface lets the template
                // veto it through ExportButtonEnabled.
                m_CurrentMenuData.MenuExport =
                    m_DetailFormTemplate.HasTreeNodeItemInterface(typeof (vCCAPI.TabPage.
                                                                          ITabPageExport));
                if (m_CurrentMenuData.MenuExport)
                {
                    if (m_DetailFormTemplate.HasTreeNodeItemInterface(typeof (vCCAPI.TabPage.
                                                                              ITabPageExportExtensions)))
                    {
                        m_CurrentMenuData.MenuExport = m_DetailFormTemplate.ExportButtonEnabled();
                    }
                }
            }

            // Categories are never editable, whatever the lock state.
            if (m_CurrentMenuData.MenuEdit)
                m_CurrentMenuData.MenuEdit = !nodeType.Category;

            // An item tagged both NOEDIT and RELEASED loses Edit and Save here, even when the user
            // holds its lock.
            if (m_CurrentMenuData.MenuEdit && treeNodeItem.ExtraTag.ToUpper().IndexOf("NOEDIT") > -1 &&
                treeNodeItem.ExtraTag.ToUpper().IndexOf("RELEASED") > -1)
            {
                m_CurrentMenuData.MenuEdit = false;
                m_CurrentMenuData.MenuSave = false;
            }

            // Delete and Rename start from the Edit result, then are narrowed by CanRename and the
            // NODELETE and NORENAME tags.
            m_CurrentMenuData.MenuDelete = m_CurrentMenuData.MenuEdit;
            m_CurrentMenuData.MenuRename = m_CurrentMenuData.MenuEdit;
            if (m_CurrentMenuData.MenuRename && treeNodeItem.CanRename == false)
            {
                m_CurrentMenuData.MenuRename = false;
            }


            if (m_CurrentMenuData.MenuDelete &&
                treeNodeItem.ExtraTag.ToUpper().IndexOf("NODELETE") > -1)
            {
                m_CurrentMenuData.MenuDelete = false;
            }
            if (m_CurrentMenuData.MenuRename &&
                treeNodeItem.ExtraTag.ToUpper().IndexOf("NORENAME") > -1)
            {
                m_CurrentMenuData.MenuRename = false;
            }

            m_CurrentMenuData.Released = false;

            // A RELEASED item cannot be edited or saved, but if the current user holds its lock
            // Delete is switched back on, overriding the Edit copy and the NODELETE check above.
            // Example: RELEASED plus NODELETE, locked by this user, leaves Delete enabled.
            if (treeNodeItem.ExtraTag.ToUpper().IndexOf("RELEASED") > -1)
            {
                m_CurrentMenuData.Released = true;
                m_CurrentMenuData.MenuEdit = false;
                m_CurrentMenuData.MenuSave = false;
                if(treeNodeItem.LockedByCurrentUser)
                    m_CurrentMenuData.MenuDelete = true;
            }


            //If in offline mode disable all other functions except lock and history
            if (vCCCommonLib.Configuration.GetXmlConfiguration.OfflineMode)
            {
                m_CurrentMenuData.MenuNew = false;
                m_CurrentMenuData.MenuDelete = false;
                m_CurrentMenuData.MenuRename = false;
                m_CurrentMenuData.MenuEdit = false;
                m_CurrentMenuData.MenuImport = false;
                m_CurrentMenuData.MenuExport = false;
            }
            // Import and export stay allowed if the role has at least one of the two functions;
            // only a role with neither loses both.
            if (
                (!((vCCPrincipal) Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(
                    SecurityFunctionTypes.ExportImportRelevanceEntryForms.ToString())) &&
                (!((vCCPrincipal) Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(
                    SecurityFunctionTypes.ExportReleaseForms.ToString())))
            {
                m_CurrentMenuData.MenuImport = false;
                m_CurrentMenuData.MenuExport = false;
            }



            // CheckForCopy
            if (parentNodeType.CanCopy &&
                ((vCCPrincipal)System.Threading.Thread.CurrentPrincipal).CurrentRole.GetTabPageRestrictionForObjectType(treeNodeItem) ==
                prileno.vCCAPI.TabPage.TabPageSecurityTypes.FULL)
            {
                m_CurrentMenuData.MenuCopy = true;
            }

            // Cut needs both Edit and a node type that allows moving.
            if (m_CurrentMenuData.MenuEdit && parentNodeType.CanMove)
            {
                m_CurrentMenuData.MenuCut = true;
            }

            // A category with no tab pages of its own and none in the template has nothing to
            // save.
            if (nodeType.Category && treeNodeItem.TabPageCount == 0 && m_DetailFormTemplate != null &&
                m_DetailFormTemplate.TabPageCount == 0)
            {
                m_CurrentMenuData.MenuSave = false;
            }

            m_CurrentMenuData.MenuSinglePermission = nodeType.SinglePermission;

            // CheckForpaste
            if (m_CurrentMenuData.MenuNew)
            {
                try
                {
                    // Paste is enabled when the clipboard holds a List<TreeNodeItem> whose first
                    // entry has a child type this node may create. Any exception, including an
                    // empty list failing at index 0, is swallowed and leaves Paste as it was.
                    IDataObject data = Clipboard.GetDataObject();
                    if (data != null &&
                        data.GetDataPresent(typeof(List<TreeNodeItem>)))
                    {
                        var lcpObjects = (List<TreeNodeItem>)data.GetData(typeof(List<TreeNodeItem>));
                        if (lcpObjects == null)
                        {
                            vCCException.LogError(vCCExceptionType.Information, vCCExceptionSource.GUI,
                                                  "Error desirialize TreeNodeItem",
                                                  "The TreeNodeItem could not be desiralized", true);
                        }
                        else
                        {

                            Debug.Print(
                                "Clipboard List<TreeNodeItem> deserialized successful." +
                                              lcpObjects[0]);

                            var lcNodeObjectType = lcpObjects[0].ObjectType;

                            foreach (ChildNodeObjectType item in nodeType.AllowedDataItems)
                            {
                                if (item.ChildObjectType == lcNodeObjectType &&
                                    !item.ShowItemsOnly)
                                {
                                    m_CurrentMenuData.MenuPaste = true;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // In single selection the result is complete here; everything below applies to
            // multi-selection only.
            if (m_MultiSelectActive == false) return 
                m_CurrentMenuData;
            //else do Multiselect stuff

            m_CurrentMenuData.MenuPrint = false;
            m_CurrentMenuData.MenuImport = false;
            m_CurrentMenuData.MenuExport = false;
            m_CurrentMenuData.MenuHistory = false;
            m_CurrentMenuData.MenuRename = false;
            m_CurrentMenuData.MenuEdit = false;
            m_CurrentMenuData.MenuNew = false;
            m_CurrentMenuData.MenuSave = false;
            m_CurrentMenuData.MenuCut = false;

            var lbReleased = false;

            // Walks the selection held in m_coll. For lockable types Delete stays on only if the
            // user holds the lock on every node, and any node locked by someone else hides the
            // lock button. Here RELEASED is matched against ExtraTag without upper-casing.
            foreach (TreeNode node in m_coll)
            {
                treeNodeItem = (TreeNodeItem) node.Tag;

                if (treeNodeItem.ExtraTag.IndexOf("RELEASED") > -1)
                {
                    lbReleased = true;
                }

                if (nodeType.LockObjectType > 0)
                {
                    if (treeNodeItem.LockedByCurrentUser == false)
                        m_CurrentMenuData.MenuDelete = false;

                    if (treeNodeItem.Locked && (treeNodeItem.LockedByCurrentUser == false))
                    {
                        m_CurrentMenuData.LockInfoData.ButtonEnabled = false;
                        m_CurrentMenuData.LockInfoData.TextToDisplay = string.Empty;
                        m_CurrentMenuData.LockInfoData.DisplayType = LockDisplayType.Nothing;
                    }
                }
            }

            // CheckForCopy
            if (parentNodeType.CanCopy &&
                ((vCCPrincipal)System.Threading.Thread.CurrentPrincipal).CurrentRole.GetTabPageRestrictionForObjectType(treeNodeItem) ==
                prileno.vCCAPI.TabPage.TabPageSecurityTypes.FULL)
            {
                m_CurrentMenuData.MenuCopy = true;
            }

            // Cut for a multi-selection needs Delete to have survived, a movable node type and no
            // RELEASED node among the selection.
            if (m_CurrentMenuData.MenuDelete && parentNodeType.CanMove && lbReleased == false)
            {
                m_CurrentMenuData.MenuCut = true;
            }

            // Paste is kept only when exactly one node is in m_coll.
            if (m_coll.Count != 1)
                m_CurrentMenuData.MenuPaste = false;

            return m_CurrentMenuData;
        }

        /// <summary>
        /// Refreshes the toolbar without reporting a lock status change to the detail form.
        /// </summary>
        public void CustomizeToolbar()
        {
            CustomizeToolbar(false);
        }

        /// <summary>
        /// Recomputes the menu state and pushes each flag to m_ToolbarCaller; lockStatusChanged is
        /// only passed on to the detail form template. Does nothing while no node is selected.
        /// </summary>
        private void CustomizeToolbar(bool lockStatusChanged)
        {
            if (FirstSelectedNode == null)
                return;

            RefreshObjectMenuState();
            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.Delete,
                                             m_CurrentMenuData.MenuDelete);
            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.Rename,
                                             m_CurrentMenuData.MenuRename);
            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.Cut,
                                             m_CurrentMenuData.MenuCut);
            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.Copy,
                                             m_CurrentMenuData.MenuCopy);
            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.Paste,
                                             m_CurrentMenuData.MenuPaste);

            // The New item receives the context menu from CreateNewContextMenu together with its
            // enabled flag.
            List<ListOfValues> contextMenu = CreateNewContextMenu();

            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.New,
                                             m_CurrentMenuData.MenuNew, contextMenu);
            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.Import,
                                             m_CurrentMenuData.MenuImport);
            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.Print,
                                             m_CurrentMenuData.MenuPrint);
            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.Permissions,
                                             m_CurrentMenuData.MenuSinglePermission);
            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.Save,
                                             m_CurrentMenuData.MenuSave);
            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.History,
                                             m_CurrentMenuData.MenuHistory);
            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.Print,
                                             m_CurrentMenuData.MenuPrint);
            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.Export,
                                             m_CurrentMenuData.MenuExport);
            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.Import,
                                             m_CurrentMenuData.MenuImport);

            // Refresh and expert mode are offered only in single selection.
            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.RefreshView,
                                             !m_MultiSelectActive);
            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.RefreshObject,
                                             !m_MultiSelectActive);
            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.ExpertMode,
                                             !m_MultiSelectActive);

            // In single selection the template gets the Save flag as its lock status, so its
            // editability follows the lock computed above.
            if (!m_MultiSelectActive && m_DetailFormTemplate != null)
            {
                m_DetailFormTemplate.SetLockStatus(m_CurrentMenuData.MenuSave, lockStatusChanged);
            }

            // DisplayType Lock shows the Lock item; Unlock and Nothing both end in the Unlock
            // item, each receiving the button state and LockInfoData.
            if (m_CurrentMenuData.LockInfoData.DisplayType == LockDisplayType.Lock)
            {
                m_ToolbarCaller.CustomizeToolbar(ToolbarItems.Lock,
                m_CurrentMenuData.LockInfoData.ButtonEnabled,
                m_CurrentMenuData.LockInfoData);
                return;
            }

            m_ToolbarCaller.CustomizeToolbar(ToolbarItems.Unlock,
                                                m_CurrentMenuData.LockInfoData.ButtonEnabled,
                                                m_CurrentMenuData.LockInfoData);
        }
        /// <summary>
        /// Stores a new extended image id for the item and picks the node icon from it. A changed
        /// id is written to the item and persisted through DataItemsDb; an unchanged id skips the
        /// database call.
        /// </summary>
        private void SetExtendedImageId(TreeNodeItem item, NodeObjectType nodeObjectType, int imageId)
        {
            if (item.ExtendedImageId != imageId)
            {
                item.ExtendedImageId = imageId;
                DataItemsDb.UpdateDataItemImageId(item.Id, imageId);
            }

            // Id 0 means no extended image, so the default icon of the item's own object type is
            // used, looked up in m_NodeObjectTypes rather than taken from the nodeObjectType
            // argument.
            if (item.ExtendedImageId == 0)
            {
                item.TreeNode.ImageIndex = m_NodeObjectTypes.GetItem(item.ObjectType).ImageIndex;
                item.TreeNode.SelectedImageIndex = item.TreeNode.ImageIndex;
                return;
            }

            if (nodeObjectType.ExtendedImageIndex != null)
            {
                // ExtendedImageIndex is keyed by the id as text. Example: id 3 looks up key "3";
                // when that key exists its image index is used, otherwise the code falls through
                // to the type's default.
                if (nodeObjectType.ExtendedImageIndex.ContainsKey(item.ExtendedImageId.ToString()))
                {
                    item.TreeNode.ImageIndex = nodeObjectType.ExtendedImageIndex[item.ExtendedImageId.ToString()];
                    item.TreeNode.SelectedImageIndex = item.TreeNode.ImageIndex;
                    return;
                }
            }

            // Fallback when the type has no extended map or no entry for the id; the selected
            // image always mirrors the normal image.
            item.TreeNode.ImageIndex = nodeObjectType.ImageIndex;
            item.TreeNode.SelectedImageIndex = item.TreeNode.ImageIndex;
        }

    }
}
