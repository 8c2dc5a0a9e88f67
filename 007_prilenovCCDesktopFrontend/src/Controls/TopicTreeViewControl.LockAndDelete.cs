/*
 * Locks and unlocks topic tree nodes and deletes tree items on a background worker. LockTreeNode
 * first finds the node that actually carries the lock, either the clicked node or an ancestor of
 * its lock object type. It writes the lock state through LockDb and then marks descendants by
 * colour and font. Before a lock it calls CheckLockForChilds to look for child locks. The delete
 * entry points build a list of TreeNodeItems and pass it to the two-argument DeleteTreeNode
 * overload; the worker's DoWork, ProgressChanged and RunWorkerCompleted handlers share
 * m_ProgressInfo, deleteProgressText, m_DeleteItemList, m_DeleteNodesActive and the
 * TreeNodeHelper.SupressWarningAfterDeleteAborted flag.
 */
using System;
using System.Drawing;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using prileno.vCCAPI;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Dialogs;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCAPI.User;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCDesktopFrontend.Controls;

namespace prileno.vCCDesktopFrontend.Controls
{
	public partial class TopicTreeViewControl : UserControl, ITopicTreeView
	{
		#region Public Methods

		/// <summary>
		/// Lock and unlock selected tree nodes. If the tree nodes had childs objecttypes, with this are locked to.
		/// </summary>
		/// <param name="lockItem">Tree node to lock or unlock.</param>
		/// <param name="lockNewItem">Lock the new created node.</param>
		/// <param name="lockOnCreateItem">Lock on create the tree node.</param>
		/// <param name="action">Lock or unlock action</param>
		private void LockTreeNode(TreeNodeItem lockItem, bool lockNewItem, bool lockOnCreateItem, LockAction action)
		{
			// Focus is recorded before any message box or tree refresh can take it, so the tree
			// can be reselected at the end.
			bool InvokeFormFocus = this.m_treeViewDataItems.Focused;


			// tmpItem keeps the node the user acted on; lockItem may be replaced by an ancestor,
			// but tmpItem.Locked alone decides between the unlock and lock branches.
			TreeNodeItem tmpItem = lockItem;

			NodeObjectType currObjType = m_NodeObjectTypes.GetItem(tmpItem.ObjectType);
			// LockObjectType names the type that carries the lock: if a node of type 5 has
			// LockObjectType 3, the lock goes to the nearest ancestor of type 3 instead of the
			// node itself.
			if (tmpItem.ObjectType == currObjType.LockObjectType)
			{
				//tree view item can be locked
				lockItem = tmpItem;
			}
			else
			{
				//tree view item can not be locked, take the parent item
				lockItem = (TreeNodeItem)TreeNodeHelper.GetParentTreeNodeItemByType(currObjType.LockObjectType, lockItem);
			}

			// This is the type of the lock-carrying node and is what LockDb receives; currObjType
			// stays the clicked node's type and governs LockWithoutChilds and the child checks.
			NodeObjectType NodeObjectType = m_NodeObjectTypes.GetItem(lockItem.ObjectType);

			//if multiple nodes are selected, only locked or unlocked item can't be locked/unlocked
			if (m_MultiSelectActive)
			{
				// In multi-select every selected node gets the same action, so nodes already in
				// the target state are skipped rather than toggled back.
				if ((tmpItem.Locked == true) && (action == LockAction.Lock))
					return;

				if ((tmpItem.Locked == false) && (action == LockAction.Unlock))
					return;
			}
			//unlock item
			if (tmpItem.Locked == true)
			{
				// When called for a newly created node, an item that is already locked is left as
				// it is.
				if (lockOnCreateItem)
					return;

				//set edit mode off
				this.FirstSelectedNode.EndEdit(false);
				//save node item if necessary
				if (lockNewItem == false)
				{
					// Pending edits are saved before the lock is released; if saving fails the
					// method stops and the item stays locked.
					if (SaveTreeNodeItem(false, true) == false)
						return;
				}

				TreeNodeItem parentLockItem = null;
				TreeNodeItem currParentTreeNodeItem = tmpItem.ParentTreeNodeItem;
				NodeObjectType loop_NodeObjectType = null;
				// The walk runs up to the root and keeps overwriting parentLockItem, so the
				// topmost matching ancestor wins: for root and folder both locked with a
				// self-locking type, root is chosen and its whole subtree is released.
				while (currParentTreeNodeItem != null)
				{
					loop_NodeObjectType = m_NodeObjectTypes.GetItem(currParentTreeNodeItem.ObjectType);
					if ((loop_NodeObjectType.LockObjectType != 0)
					&& (loop_NodeObjectType.LockWithoutChilds == false)
					&& (loop_NodeObjectType.LockObjectType == loop_NodeObjectType.ObjectType)
					&& (currParentTreeNodeItem.Locked == true))
					{
						parentLockItem = currParentTreeNodeItem;
					}
					currParentTreeNodeItem = currParentTreeNodeItem.ParentTreeNodeItem;
				}

				// Without such an ancestor the clicked node itself is the one unlocked.
				if (parentLockItem == null)
				{
					loop_NodeObjectType = null;
					lockItem = tmpItem;
				}
				else
				{
					lockItem = parentLockItem;
					// The ancestor's type is fetched so LockDb records the release against it.
					NodeObjectType = m_NodeObjectTypes.GetItem(parentLockItem.ObjectType);
				}


				lockItem.ForeColor = TreeNodeHelper.COLOR_NOT_LOCKED;
				lockItem.TreeNode.NodeFont = TreeNodeHelper.FONT_LOCKEDBY_NOBODY;

				lockItem.Locked = false;
				LockDb.UpdateItemLockStatus(lockItem, NodeObjectType);

				// Customize toolbar
				m_ToolbarCaller.CustomizeToolbar(ToolbarItems.Lock, true, m_CurrentMenuData.LockInfoData);
				// When children lock together with their parent, all nodes from GetTreeNodeChilds
				// are cleared only in memory and appearance; no LockDb call is made for them.
				if (currObjType.LockWithoutChilds == false)
				{
					List<TreeNodeItem> lockNodeList = TreeNodeHelper.GetTreeNodeChilds(null, lockItem).ConvertAll(i => (TreeNodeItem)i);
					foreach (TreeNodeItem currItem in lockNodeList)
					{
						currItem.ForeColor = TreeNodeHelper.COLOR_NOT_LOCKED;
						currItem.TreeNode.NodeFont = TreeNodeHelper.FONT_LOCKEDBY_NOBODY;

						currItem.Locked = false;
						currItem.LockedByCurrentUser = false;
					}
				}
				else
				{
					// Otherwise children hold their own lock records: each one locked by the
					// current user is released in the database separately, and the nodes below it
					// are reset visually.
					List<TreeNodeItem> lockNodeList = TreeNodeHelper.GetTreeNodeChilds(null, lockItem).ConvertAll(i => (TreeNodeItem)i);
					foreach (TreeNodeItem currItem in lockNodeList)
					{
						if (currItem.LockedByCurrentUser)
						{
							currItem.ForeColor = SystemColors.WindowText;
							currItem.Locked = false;
							currItem.LockedByCurrentUser = false;

							LockDb.UpdateItemLockStatus(currItem, m_NodeObjectTypes.GetItem(currItem.ObjectType));

							List<TreeNodeItem> deepLockNodeList = TreeNodeHelper.GetTreeNodeChilds(null, currItem).ConvertAll(i => (TreeNodeItem)i);
							foreach (TreeNodeItem deepCurrItem in deepLockNodeList)
							{
								deepCurrItem.ForeColor = TreeNodeHelper.COLOR_NOT_LOCKED;
								deepCurrItem.TreeNode.NodeFont = TreeNodeHelper.FONT_LOCKEDBY_NOBODY;

								deepCurrItem.Locked = false;
								deepCurrItem.LockedByCurrentUser = false;
							}
						}
					}
				}
			}

			//lock item
			else
			{
				// Types with dynamic data items skip the tree refresh.
				if (!currObjType.DynamicDataItems)
				{
					//refresh lock status
					this.RefreshTree(lockItem);
				}

				// lockedByUser is handed down through CheckLockForChilds to
				// LockDb.GetLockItemsForParent; after a successful lock every id it holds is
				// deleted with DeleteLockById.
				List<int> lockedByUser = new List<int>();
				// The child check runs only when the clicked type allows child types, locks
				// together with its children and the lock-carrying node is not a category; a
				// failed check shows a message and changes nothing.
				if (currObjType.AllowedDataItems != null && currObjType.AllowedDataItems.Count > 0)
				{
					//do only check for allowed datatype, if parent is not a category
					if (currObjType.LockWithoutChilds == false && NodeObjectType.Category == false)
					{
						if (!CheckLockForChilds(lockedByUser, lockItem, currObjType, vCCUser.GetUserIdentity().FullName))
						{
							MessageBox.Show(this, GetResources.Res("TreeView.ChildAlreadyLocked.Information.Text"),
								GetResources.Res("General.MessageBox.Information.Title"), MessageBoxButtons.OK,
								MessageBoxIcon.Information);
							return;
						}
					}
				}

				// The lock fields are set before the database call, which receives the item; if
				// the call returns false, Locked and LockedBy are reverted and the user is told
				// the item is already locked.
				lockItem.Locked = true;
				lockItem.LockedBy = vCCUser.GetUserIdentity().FullName;
				lockItem.LockedByCurrentUser = true;
				//database access
				if (!LockDb.UpdateItemLockStatus(lockItem, NodeObjectType))
				{
					lockItem.Locked = false;
					lockItem.LockedBy = "";

					MessageBox.Show(this, GetResources.Res("TreeView.ItemAlreadyLocked.Information.Text"), GetResources.Res("General.MessageBox.Information.Title"),
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				//remove locks under parent item
				else
				{
					// Child locks are deleted only after the parent lock succeeded, so a refused
					// lock leaves them untouched.
					foreach (int currLockid in lockedByUser)
					{
						LockDb.DeleteLockById(currLockid);
					}
					lockedByUser.Clear();
					lockedByUser = null;

					lockItem.ForeColor = TreeNodeHelper.COLOR_LOCKED_ITEMS_MYSELF;
					lockItem.TreeNode.NodeFont = TreeNodeHelper.FONT_LOCKEDBY_MYSELF;

					// Customize toolbar
					m_ToolbarCaller.CustomizeToolbar(ToolbarItems.Unlock, true, m_CurrentMenuData.LockInfoData);
					// As in unlocking, children that lock with their parent are only marked locked
					// in memory and appearance.
					if (currObjType.LockWithoutChilds == false)
					{
						//set childs to locked (visual)
						List<TreeNodeItem> lockNodeList = TreeNodeHelper.GetTreeNodeChilds(null, lockItem).ConvertAll(i => (TreeNodeItem)i);
						foreach (TreeNodeItem currItem in lockNodeList)
						{
							currItem.ForeColor = TreeNodeHelper.COLOR_LOCKED_ITEMS_MYSELF;
							currItem.TreeNode.NodeFont = TreeNodeHelper.FONT_LOCKEDBY_MYSELF;

							currItem.Locked = true;
							currItem.LockedByCurrentUser = true;
						}
					}
					else if (lockOnCreateItem)
					{
						//lock all childitems changes the lock-objecttypes
						List<TreeNodeItem> lockNodeList = TreeNodeHelper.GetTreeNodeChilds(null, lockItem).ConvertAll(i => (TreeNodeItem)i);
						// For a newly created node whose type locks without children, each child
						// whose type is its own lock object type gets a separate database lock; a
						// failed lock is reverted on that child only and the loop goes on.
						foreach (TreeNodeItem currItem in lockNodeList)
						{
							NodeObjectType tmpNodeObjectType = m_NodeObjectTypes.GetItem(currItem.ObjectType);
							if (tmpNodeObjectType.LockObjectType > 0
							&& tmpNodeObjectType.LockObjectType == currItem.ObjectType)
							{
								currItem.ForeColor = TreeNodeHelper.COLOR_LOCKED_ITEMS_MYSELF;
								currItem.TreeNode.NodeFont = TreeNodeHelper.FONT_LOCKEDBY_MYSELF;

								currItem.Locked = true;
								currItem.LockedByCurrentUser = true;
								currItem.LockedBy = vCCUser.GetUserIdentity().FullName;

								//lock in database
								if (!LockDb.UpdateItemLockStatus(currItem, tmpNodeObjectType))
								{
									currItem.Locked = false;
									currItem.LockedBy = "";
								}
								else
								{
									//set childs to locked (visual)
									currItem.ForeColor = TreeNodeHelper.COLOR_LOCKED_ITEMS_MYSELF;
									currItem.TreeNode.NodeFont = TreeNodeHelper.FONT_LOCKEDBY_MYSELF;
									List<TreeNodeItem> deepLockNodeList = TreeNodeHelper.GetTreeNodeChilds(null, currItem).ConvertAll(i => (TreeNodeItem)i);
									foreach (TreeNodeItem deepCurrItem in deepLockNodeList)
									{
										deepCurrItem.ForeColor = TreeNodeHelper.COLOR_LOCKED_ITEMS_MYSELF;
										deepCurrItem.TreeNode.NodeFont = TreeNodeHelper.FONT_LOCKEDBY_MYSELF;

										deepCurrItem.Locked = true;
										deepCurrItem.LockedByCurrentUser = true;
									}
								}
							}
						}
					}
				}
			}


			//set toolbar status
			CustomizeToolbar(true);

			// The detail form is updated for the first selected node so it reflects the new lock
			// state.
			if (this.m_DetailFormTemplate != null)
			{
				this.m_DetailFormTemplate.UpdateInstance((TreeNodeItem)FirstSelectedNode.Tag, true);
			}

			if (InvokeFormFocus) TreeViewDataItems.Select();
			CustomizeContextMenu();
		}

		/// <summary>
		/// Checks the locking of child items.
		/// </summary>
		/// <param name="lockedByUser">The locked by user.</param>
		/// <param name="startItem">The start item.</param>
		/// <param name="type">The type.</param>
		/// <param name="userLoggedOn">The user logged on (to be ignored).</param>
		/// <returns>true if childs to check are not locked, otherwise false</returns>
		private bool CheckLockForChilds(List<int> lockedByUser,
			TreeNodeItem startItem,
			NodeObjectType type,
				string userLoggedOn)
		{
			try
			{
				NodeObjectType childNodeObjectType;
				// For each allowed child type that has a lock type, the database is asked about
				// locks under startItem.Id; a true answer ends the check with false. Then each
				// in-memory child is checked recursively with the child type's definition, so the
				// method returns true only when no level reports a lock.
				foreach (ChildNodeObjectType allowedDataItemCurrentType in type.AllowedDataItems)
				{
					//if child has same lock object type, exclude
					childNodeObjectType = m_NodeObjectTypes.GetItem(allowedDataItemCurrentType.ChildObjectType);
					if (childNodeObjectType.LockObjectType != ObjectTypes.None)
					{
						//check database
						if (LockDb.GetLockItemsForParent(lockedByUser, startItem.Id, childNodeObjectType.LockObjectType, userLoggedOn) == true)
							return false;

						//if parent wasn't locked check visible childs
						foreach (TreeNodeItem treeNodeItem in startItem.ChildTreeNodeItems)
						{
							bool result = CheckLockForChilds(lockedByUser, treeNodeItem, childNodeObjectType, userLoggedOn);
							if (result == false)
							{
								return false;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception is logged and counted as a failed check, so the caller refuses the
				// lock.
				vCCException.LogError(vCCExceptionType.Error, ex,
					vCCExceptionSource.FrontendApplication, "Error while checking the lock status", true);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Sets the text strings of the context menu entries.
		/// </summary>
		private void SetContextMenuStrings()
		{
			// Each caption is read from a resource key under Desktop.ContextMenu.
			toolStripMenuItemCut.Text = GetResources.Res("Desktop.ContextMenu.Cut.Text");
			toolStripMenuItemCopy.Text = GetResources.Res("Desktop.ContextMenu.Copy.Text");
			toolStripMenuItemPaste.Text = GetResources.Res("Desktop.ContextMenu.Paste.Text");
			toolStripMenuItemDelete.Text = GetResources.Res("Desktop.ContextMenu.Delete.Text");
			toolStripMenuItemPrint.Text = GetResources.Res("Desktop.ContextMenu.Print.Text");
			newToolStripMenuItem.Text = GetResources.Res("Desktop.ContextMenu.New.Text");
			toolStripMenuItemRename.Text = GetResources.Res("Desktop.ContextMenu.Rename.Text");
			toolStripMenuItemSave.Text = GetResources.Res("Desktop.ContextMenu.Save.Text");
			toolStripMenuItemLock.Text = GetResources.Res("Desktop.ContextMenu.Lock.Text");
			toolStripMenuItemUnlock.Text = GetResources.Res("Desktop.ContextMenu.Unlock.Text");
			toolStripMenuItemExport.Text = GetResources.Res("Desktop.ContextMenu.Export.Text");
			toolStripMenuItemImport.Text = GetResources.Res("Desktop.ContextMenu.Import.Text");
			toolStripMenuItemHistory.Text = GetResources.Res("Desktop.ContextMenu.History.Text");
		}

		/// <summary>
		/// Runs after DoWork; the copy source is cleared and the clipboard gets an empty list so no
		/// cut or copied node, possibly now deleted, can still be pasted.
		/// </summary>
		private void backgroundWorkerDeleteItems_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.TreeViewDataItems.Enabled = true;
			m_CopyAndPaste_TreeNodeItemFrom = null;
			Clipboard.SetDataObject(new List<TreeNodeItem>() { }, false);

			// DoWork sets Result on every path; true means no item failed.
			if ((bool)e.Result)
			{
				m_ProgressInfo.Close();

				// A true result with the suppress flag set means an item's deletion was aborted
				// without error, so the tree is left unchanged.
				if (!TreeNodeHelper.SupressWarningAfterDeleteAborted)
				{
					// An explicit m_DeleteItemList, set by the public delete methods, takes
					// precedence over the multi-selection; with neither, only the first selected
					// node is removed.
					if (m_MultiSelectActive || m_DeleteItemList != null)
					{
						List<TreeNode> removeList = new List<TreeNode>();

						//One or more nodes.
						if (m_DeleteItemList != null)
						{
							foreach (TreeNodeItem currItem in m_DeleteItemList)
							{
								removeList.Add(currItem.TreeNode);
							}
						}
						else if (m_MultiSelectActive)
						{
							foreach (TreeNode currNode in SelectedNodes)
							{
								removeList.Add(currNode);
							}
						}

						// Nodes are collected first and removed afterwards so the source
						// collection is not changed while being enumerated; each one also leaves
						// the m_coll selection set.
						foreach (TreeNode currNode in removeList)
						{
							if (m_coll.Contains(currNode))
								m_coll.Remove(currNode);
							currNode.Remove();
						}

						if (m_MultiSelectActive)
							SwitchMultiSelectMode(false);
					}
					else
					{
						FirstSelectedNode.Remove();
					}

					if (m_DetailFormTemplate != null)
						m_DetailFormTemplate.DeleteComplete();
				}
			}
			else
			{
				// On failure the progress dialog stays open with its details unless the suppress
				// flag is set; either way the tree is refreshed to show what was actually deleted.
				if (!TreeNodeHelper.SupressWarningAfterDeleteAborted)
				{
					m_ProgressInfo.Cursor = Cursors.Default;
					m_ProgressInfo.ShowDetails();
				}
				else
				{
					m_ProgressInfo.Close();
				}
				this.RefreshTree();
			}

			// Resetting the flag and list prepares for the next delete run.
			this.Cursor = Cursors.Default;
			m_DeleteNodesActive = false;

			m_DeleteItemList = null;
		}

		private void backgroundWorkerDeleteItems_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// The first report creates the dialog and shows it modally; ShowDialog does not return
			// until it closes, so later reports arrive while it is open and take the else branch.
			// Reports carrying a StatusItem add a result line, others update the counter text that
			// DoWork writes into deleteProgressText.
			if (m_ProgressInfo == null)
			{
				Cursor.Current = Cursors.WaitCursor;
				m_ProgressInfo = new DialogProgessInfo();
				m_ProgressInfo.AssignedBackgroundWorker = backgroundWorkerDeleteItems;
				m_ProgressInfo.Title = GetResources.Res("TopicTreeViewControl.DeleteItems.Title");
				m_ProgressInfo.UpdateProgess(deleteProgressText, e.ProgressPercentage);
				m_ProgressInfo.Cursor = Cursors.WaitCursor;
				m_ProgressInfo.ShowDialog();
			}
			else
			{
				if (e.UserState != null)
				{
					StatusItem statusItem = null;
					statusItem = (StatusItem)e.UserState;
					m_ProgressInfo.AddProgessItem(statusItem.ItemText, statusItem.ItemStatus);
				}
				else
				{
					m_ProgressInfo.UpdateProgess(deleteProgressText, e.ProgressPercentage);
				}
				m_ProgressInfo.Refresh();
			}
		}


		private void backgroundWorkerDeleteItems_DoWork(object sender, DoWorkEventArgs e)
		{
			// Set on the worker thread and cleared in RunWorkerCompleted.
			m_DeleteNodesActive = true;
			try
			{
				bool retVal = true;

				DeleteItemsParameterList parameters = (DeleteItemsParameterList)e.Argument;
				// The worker thread takes the caller's UI culture so resource strings come out in
				// the same language.
				Thread.CurrentThread.CurrentUICulture = parameters.CurrentUICulture;

				string baseString = GetResources.Res("TreeView.DeleteProgress.Information.Text");

				// The total spans all parameter groups: groups of 3 and 1 items give 4, so the
				// first item reports 25 and the fourth 100.
				int totalCount = 0;
				foreach (DeleteItemsParameter param in parameters.List)
				{
					totalCount += param.DeleteList.Count;
				}

				int i = 1;

				foreach (DeleteItemsParameter params2 in parameters.List)
				{

					List<ITreeNodeItem> deleteList = params2.DeleteList;
					Hashtable deleteOptions = params2.DeleteOptions;

					foreach (TreeNodeItem treeNodeItem in deleteList)
					{

						int percent;

						if (totalCount == i)
						{
							percent = 100;
						}
						else
						{
							// For i = 3 and totalCount = 4 this gives 75; progress for an item is
							// reported before it is deleted.
							percent = (int)(((float)i / (float)totalCount) * (float)100);
						}

						deleteProgressText = string.Format(baseString, i, totalCount);
						backgroundWorkerDeleteItems.ReportProgress(percent);

						// Cancellation is checked before each item; the suppress flag makes
						// RunWorkerCompleted close the dialog without showing details.
						if (backgroundWorkerDeleteItems.CancellationPending)
						{
							TreeNodeHelper.SupressWarningAfterDeleteAborted = true;
							e.Result = false;
							return;
						}

						i++;

						NodeObjectType type = this.m_NodeObjectTypes.GetItem(treeNodeItem.ObjectType);


						StatusItem statusItem = new StatusItem();

						statusItem.ItemText = treeNodeItem.Text;

						// A DetailFormObject per item performs the type-specific delete with the
						// options of its group; the field is cleared after each item.
						tempDetailFormObject = new DetailFormObject(type, treeNodeItem, (ITopicTreeView)this, m_TreeNodeHelper, m_NodeObjectTypes, null, false);
						tempDetailFormObject.TreeNodeItemSetDeleteOptions(deleteOptions);

						// The flag is reset before each delete and read afterwards to tell an
						// aborted delete from a failed one.
						TreeNodeHelper.SupressWarningAfterDeleteAborted = false;

						// A failed delete stops the whole run; Result becomes false only if the
						// delete was not aborted.
						if (!tempDetailFormObject.TreeNodeItemDelete())
						{

							statusItem.ItemStatus = ProgressInfoType.Error;
							if (!TreeNodeHelper.SupressWarningAfterDeleteAborted) retVal = false;

							backgroundWorkerDeleteItems.ReportProgress(percent, statusItem);
							tempDetailFormObject = null;
							e.Result = retVal;
							return;
						}
						else
						{
							statusItem.ItemStatus = ProgressInfoType.Successful;

							// Follow-up work runs only while nothing has failed and the delete was
							// not aborted; categories skip data removal and the change log but
							// still leave their parent's child collection.
							if (retVal && !TreeNodeHelper.SupressWarningAfterDeleteAborted)
							{
								if (!type.Category)
								{
									if (type.DynamicDataItems)
									{
										// Dynamic items are removed through the module accessor;
										// on failure its error detail is appended to the status
										// line, cleared, and the run stops.
										if (!ModuleAccessor.DeleteDynamicDataItem(type, treeNodeItem.Id, treeNodeItem.ExternalIdentifier))
										{
											statusItem.ItemStatus = ProgressInfoType.Error;
											statusItem.ItemText += TreeNodeHelper.DeleteErrorDetailString;
											TreeNodeHelper.DeleteErrorDetailString = string.Empty;
											retVal = false;
											e.Result = retVal;
											backgroundWorkerDeleteItems.ReportProgress(percent, statusItem);
											tempDetailFormObject = null;
											return;
										}

										// The lock is released by writing Locked = false through
										// LockDb.
										if (type.LockObjectType != ObjectTypes.None)
										{
											// unlock dynamic data item
											treeNodeItem.Locked = false;
											LockDb.UpdateItemLockStatus(treeNodeItem, type);
										}
									}
									else
									{
										// delete item
										DataItemsDb.DeleteDataItem(treeNodeItem.Id);

										if (type.LockObjectType != ObjectTypes.None)
										{
											// unlock data item
											treeNodeItem.Locked = false;
											LockDb.UpdateItemLockStatus(treeNodeItem, type);
										}
									}

									// The change log entry carries the numeric object type and the
									// node text.
									ChangeLogAccessor.ChangeLog.InsertChangeLog(treeNodeItem.Text,
										m_Topic.TopicType, ModuleTypes.vCC,
										ChangeLogActions.Delete, "ChangeLogActions.TreeView.Delete",
										string.Concat("@@@@", (int)treeNodeItem.ObjectType, "|", treeNodeItem.Text));
								}

								// Delete item from parent collection
								treeNodeItem.ParentTreeNodeItem.ChildTreeNodeItems.Remove(treeNodeItem);
							}

							// Aborted deletes are also reported with a Successful status line.
							backgroundWorkerDeleteItems.ReportProgress(percent, statusItem);
						}
						tempDetailFormObject = null;

					}
				}

				// Result stays true when a delete was aborted, which RunWorkerCompleted handles
				// through the suppress flag.
				e.Result = retVal;

			}
			catch (Exception ex)
			{
				e.Result = false;
				vCCException.LogError(vCCExceptionType.Error, ex,
					vCCExceptionSource.FrontendApplication, GetResources.ResError("TopicTreeView.DeleteDataItems.Text"), true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Deletes the TreeView node.
		/// </summary>
		private void DeleteTreeNode()
		{
			// Multi-select takes every node in m_coll; otherwise only the first selected node is
			// used.
			List<TreeNodeItem> deleteItemList = new List<TreeNodeItem>();

			if (m_MultiSelectActive)
			{
				// Multiselect - all selected items
				foreach (TreeNode currnode in this.m_coll)
				{
					deleteItemList.Add((TreeNodeItem)currnode.Tag);
				}
			}
			else
			{
				// Singleselect - selected item
				deleteItemList.Add((TreeNodeItem)FirstSelectedNode.Tag);
			}

			// This passes true; the public variants below pass false and delete without
			// confirmation.
			DeleteTreeNode(deleteItemList, true);
		}

		/// <summary>
		/// Deletes a specific TreeView node and its childs without confirmation.
		/// </summary>
		/// <param name="deleteItem">The delete item.</param>
		public void DeleteTreeNodeItem(ITreeNodeItem deleteItem)
		{
			List<TreeNodeItem> deleteItemList = new List<TreeNodeItem>();
			deleteItemList.Add((TreeNodeItem)deleteItem);
			DeleteTreeNode(deleteItemList, false);
			// The list is stored only when the worker started; RunWorkerCompleted then removes
			// exactly this node instead of the selection.
			if (backgroundWorkerDeleteItems.IsBusy)
				m_DeleteItemList = deleteItemList;
		}

		/// <summary>
		/// Deletes only childs of a specific TreeView node without confirmation.
		/// </summary>
		/// <param name="deleteItem">The item whose childs will be deleted.</param>
		public void DeleteTreeNodeItemChilds(ITreeNodeItem deleteItem)
		{
			//create childItemList for Deleting
			List<TreeNodeItem> childNodesInCollection = new List<TreeNodeItem>();
			//add childs to childcollection
			foreach (TreeNodeItem currNode in ((TreeNodeItem)deleteItem).ChildTreeNodeItems)
			{
				// Children are copied into a new list, so the worker, which removes items from
				// ChildTreeNodeItems, does not change the list it is enumerating.
				childNodesInCollection.Add(currNode);
			}
			DeleteTreeNode(childNodesInCollection, false);
			// Unlike DeleteTreeNodeItem, the list is assigned whether or not the worker is
			// running.
			m_DeleteItemList = childNodesInCollection;
		}
		#endregion
	}
}
