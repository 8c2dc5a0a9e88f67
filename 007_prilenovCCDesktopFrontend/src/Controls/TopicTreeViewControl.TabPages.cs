/*
 * Moves items dragged within the topic tree to a new parent, after checking that the move is
 * allowed and reconciling the dynamic tab pages stored for each data item. The drag-drop handler
 * collects the dragged items and hands them to MoveTreeNode. For each item, MoveTreeNode rejects
 * unwanted targets, calls CheckIdenticalTabPagesForDataItem to compare the old and new parent's
 * tab pages, and then re-parents both the WinForms TreeNode and the TreeNodeItem child lists. It
 * then persists the item, may rebuild client tab pages through a custom new dialog loaded by
 * reflection, notifies the detail form object and writes a change-log entry. The three
 * dialog-result fields are reset once per batch, so one answer to a question asked inside
 * CheckIdenticalTabPagesForDataItem covers every item of that move.
 */
namespace prileno.vCCDesktopFrontend.Controls
{
	using System;
	using System.Collections;
	using prileno.vCCCommonLib.Configuration;
	using prileno.vCCCommonLib.Factory;
	using prileno.vCCCommonLib.ModuleAccess;
	using prileno.vCCCommonLib.Helper;
	using prileno.vCCCommonLib.Database;
	using C1.Win.C1FlexGrid;
	using System.Collections.Generic;
	using prileno.vCCCommonLib.ExceptionHandler;
	using prileno.CommonLib;
	using System.Windows.Forms;
	using System.Data;
	using System.Xml.Serialization;
	using prileno.vCCAPI;
	using prileno.vCCAPI.Helper;
	using prileno.vCCAPI.Modules;
	using prileno.vCCAPI.NewDialog;
	using prileno.vCCAPI.Resources;
	using prileno.vCCAPI.TabPage;
	using System.Drawing.Imaging;


	public partial class TopicTreeViewControl : System.Windows.Forms.UserControl, prileno.vCCAPI.ITopicTreeView
	{
		/// <summary>
		/// Returns false when the move of itemFrom under itemOver must be refused because of
		/// dynamic tab pages. Outside farm-design topics, for server applications themselves, and
		/// for moves that keep the same server-application ancestor, it allows the move at once.
		/// Otherwise it compares the dynamic pages assigned to the old parent's template with those
		/// of the new parent. It then shows the role or template warnings, asks whether roles
		/// should be deleted, and on Yes rewrites the item's tab-page rows. Any exception refuses
		/// the move without a message.
		/// </summary>
		private bool CheckIdenticalTabPagesForDataItem(ref ArrayList tabPagesToCall, NodeObjectType type1, TreeNodeItem itemFrom, NodeObjectType type2, TreeNodeItem itemOver)
		{
			// The old parent's id serves as the template id for the source pages and itemOver's id
			// for the target pages, while the item's own id is the key of the rows that get
			// removed or inserted.
			int iTemplateId = itemFrom.ParentId;
			int iTemplateIdMoveTo = itemOver.Id;
			int iDataItemId = itemFrom.Id;
			System.Collections.ArrayList arrListTabPagesFrom = null, arrListTabPagesTo = null, arrListTabPagesToCall = null;
			// Reset up front so callers see null on every path that leaves before the final
			// assignment.
			tabPagesToCall = null;
			System.Collections.Generic.List<prileno.vCCAPI.NewDialog.ExtendedTabPageParameter> arrListTabPagesToRemove = null, arrListTabPagesToRemove2 = null;
			try
			{
				if (this.m_Topic.TopicType != prileno.vCCAPI.TopicTypes.FarmDesign)
				{
					return true;
				}
				if (itemFrom.ObjectType == prileno.vCCAPI.ObjectTypes.ServerApplication)
				{
					return true;
				}

				// Both ancestors are looked up with the same flag, and the interface references
				// are compared by identity, so the shortcut applies only when both lookups yield
				// the same object.
				prileno.vCCAPI.ITreeNodeItem iTreeNodeItemFromServerApp = prileno.vCCCommonLib.Helper.TreeNodeHelper.GetParentTreeNodeItemByType(prileno.vCCAPI.ObjectTypes.ServerApplication, itemFrom, true);
				prileno.vCCAPI.ITreeNodeItem iTreeNodeItemToServerApp = prileno.vCCCommonLib.Helper.TreeNodeHelper.GetParentTreeNodeItemByType(prileno.vCCAPI.ObjectTypes.ServerApplication, itemOver, true);
				if (iTreeNodeItemFromServerApp == iTreeNodeItemToServerApp)
				{
					return true;
				}


				// Starts from all tab-page types registered for the old parent's object type, then
				// keeps those the database assigns to that template.
				arrListTabPagesFrom = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetObjectTypeTabPages(type1.ObjectType);

				arrListTabPagesFrom = prileno.vCCCommonLib.Database.DataItemsDb.SelectDataItemTabPages(arrListTabPagesFrom, iTemplateId);
				TabPageType oTabPageTypeClone;
				foreach (prileno.vCCCommonLib.Factory.TabPageType oTabPageType in arrListTabPagesFrom)
				{
					if (arrListTabPagesToCall == null)
					{
						arrListTabPagesToCall = new ArrayList();
					}
					// The working list holds clones, so the objects later added, removed or handed
					// out through tabPagesToCall are separate from the entries of
					// arrListTabPagesFrom.
					oTabPageTypeClone = (prileno.vCCCommonLib.Factory.TabPageType)oTabPageType.Clone();
					arrListTabPagesToCall.Add(oTabPageTypeClone);
				}


				arrListTabPagesTo = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetObjectTypeTabPages(type2.ObjectType);

				arrListTabPagesTo = prileno.vCCCommonLib.Database.DataItemsDb.SelectDataItemTabPages(arrListTabPagesTo, iTemplateIdMoveTo);

				// When neither parent carries any tab page there is nothing to reconcile and the
				// move is allowed unchanged.
				if (arrListTabPagesToCall.Count == 0 && arrListTabPagesTo.Count == 0)
				{
					return true;
				}

				bool bExtendedFarm = false;
				bool bExtendedServerDeployment, bExtendedClientDeployment;
				bExtendedServerDeployment = bExtendedClientDeployment = false;
				arrListTabPagesToRemove = new System.Collections.Generic.List<ExtendedTabPageParameter>();
				arrListTabPagesToRemove2 = new System.Collections.Generic.List<ExtendedTabPageParameter>();
				bool bIdenticalTypeAlreadyExists = false;
				// Only dynamic source pages are compared. A master server-system or master client
				// definition present on both sides always counts as already there. For other
				// pages, the same Id with the same control name, or the extended Identifier on
				// both sides, matches only when template, version and role also agree. Otherwise
				// the target's variant is queued in the second list and flagged as a template
				// conflict. Every source page without a match is queued for removal.
				foreach (prileno.vCCCommonLib.Factory.TabPageType oTabPageType in arrListTabPagesToCall)
				{
					if (oTabPageType.IsDynamic)
					{
						// These two flags are per source page, whereas the server and client
						// deployment flags accumulate over all pages, so the later conflict check
						// sees the bExtendedFarm value left by the last dynamic page.
						bIdenticalTypeAlreadyExists = false;
						bExtendedFarm = false;
						foreach (prileno.vCCCommonLib.Factory.TabPageType oTabPageTypeInList in arrListTabPagesTo)
						{
							if (oTabPageType.Id == prileno.vCCAPI.TabPage.TabPageTypes.MasterServerSystemDefinition
								&& oTabPageTypeInList.Id == prileno.vCCAPI.TabPage.TabPageTypes.MasterServerSystemDefinition)
							{
								bIdenticalTypeAlreadyExists = true;
								break;
							}
							if (oTabPageType.Id == prileno.vCCAPI.TabPage.TabPageTypes.MasterClientDefinition
								&& oTabPageTypeInList.Id == prileno.vCCAPI.TabPage.TabPageTypes.MasterClientDefinition)
							{
								bIdenticalTypeAlreadyExists = true;
								break;
							}
							if ((oTabPageType.Id == oTabPageTypeInList.Id && oTabPageType.ControlFullName == oTabPageTypeInList.ControlFullName)
								|| (oTabPageType.Id == (prileno.vCCAPI.TabPage.TabPageTypes)prileno.vCCAPI.TabPage.TabPageExtendedTypes.Identifier
								&& oTabPageTypeInList.Id == (prileno.vCCAPI.TabPage.TabPageTypes)prileno.vCCAPI.TabPage.TabPageExtendedTypes.Identifier))
							{
								// Example: both sides carry the extended Identifier page, with
								// template 3 on the source and 5 on the target; the triple
								// differs, so the target's (Identifier, 5, version, role) is
								// queued and bExtendedFarm is set, which later refuses the move
								// with the same-type-different-template message.
								if (oTabPageType.TemplateId == oTabPageTypeInList.TemplateId
									&& oTabPageType.VersionId == oTabPageTypeInList.VersionId
									&& oTabPageType.RoleId == oTabPageTypeInList.RoleId)
								{
									bIdenticalTypeAlreadyExists = true;
									break;
								}
								else
								{
									arrListTabPagesToRemove2.Add(new ExtendedTabPageParameter(oTabPageTypeInList.Id, oTabPageTypeInList.TemplateId, oTabPageTypeInList.VersionId, oTabPageTypeInList.RoleId));
									bExtendedFarm = true;
									break;
								}

							}
						}

						if (!bIdenticalTypeAlreadyExists)
						{
							// A missing extended master client or server definition that is not a
							// template conflict sets the flag that drives the matching role
							// warning below.
							if (oTabPageType.Id == (prileno.vCCAPI.TabPage.TabPageTypes)prileno.vCCAPI.TabPage.TabPageExtendedTypes.MasterClientDefinition && !bExtendedFarm)
							{
								bExtendedClientDeployment = true;
							}
							if (oTabPageType.Id == (prileno.vCCAPI.TabPage.TabPageTypes)prileno.vCCAPI.TabPage.TabPageExtendedTypes.MasterServerSystemDefinition && !bExtendedFarm)
							{
								bExtendedServerDeployment = true;
							}

							arrListTabPagesToRemove.Add(new ExtendedTabPageParameter(oTabPageType.Id, oTabPageType.TemplateId, oTabPageType.VersionId, oTabPageType.RoleId));
						}
					}
				}

				// The dialogs appear only when at least one source page lacks a match; the role
				// warnings and the template conflict are checked in this order and each refuses
				// the move, storing its result in a field that MoveTreeNode resets.
				if (arrListTabPagesToRemove.Count > 0)
				{
					if (bExtendedServerDeployment && itemFrom.ObjectType == prileno.vCCAPI.ObjectTypes.ClientWorkstation)
					{
						m_MoveNeedRoleLastDialogResult = System.Windows.Forms.MessageBox.Show(GetResources.Res("TopicTreeView.MoveTreeNode.NeedClientRole.Text"), ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.MessageBoxErrorTitle), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return false;
					}
					if (bExtendedClientDeployment && itemFrom.ObjectType == prileno.vCCAPI.ObjectTypes.ClientApplication)
					{
						m_MoveNeedRoleLastDialogResult = System.Windows.Forms.MessageBox.Show(GetResources.Res("TopicTreeView.MoveTreeNode.NeedServerRole.Text"), ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.MessageBoxErrorTitle), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return false;
					}

					if (bExtendedFarm)
					{
						m_SameTypeDifferentTemplateDialogResult = System.Windows.Forms.MessageBox.Show(GetResources.Res("TopicTreeView.MoveTreeNode.SameTypeDifferentTemplate.Text"), ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.MessageBoxErrorTitle), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return false;
					}

					// The delete-roles question is shown only while the stored answer is None,
					// which MoveTreeNode sets once per batch, so with several dragged items the
					// first answer is reused for the rest.
					if (m_MoveDeleteTabsLastDialogResult == System.Windows.Forms.DialogResult.None)
						m_MoveDeleteTabsLastDialogResult = System.Windows.Forms.MessageBox.Show(this,
						GetResources.Res("TopicTreeView.MoveTreeNode.DeleteRoles.Text"),
						ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.MessageBoxErrorTitle),
						System.Windows.Forms.MessageBoxButtons.YesNo,
						System.Windows.Forms.MessageBoxIcon.Exclamation);

					if (m_MoveDeleteTabsLastDialogResult == System.Windows.Forms.DialogResult.No)
						return false;

					// On Yes, the item's detail form first drops the unmatched pages; then their
					// rows are deleted and keys built from the same four values are removed from
					// the working list. ArrayList.Remove uses Equals, so an entry disappears only
					// if TabPageType equality covers these fields. Finally, the target's differing
					// variants are inserted for the item and added to the list.
					if (m_MoveDeleteTabsLastDialogResult == System.Windows.Forms.DialogResult.Yes)
					{
						tempDetailFormObject = new DetailFormObject(type1, itemFrom, this, this.m_TreeNodeHelper, this.m_NodeObjectTypes);
						tempDetailFormObject.TreeNodeItemDeleteTabPages(arrListTabPagesToRemove);
						TabPageType oTabPageType;
						foreach (prileno.vCCAPI.NewDialog.ExtendedTabPageParameter oExtParam in arrListTabPagesToRemove)
						{
							prileno.vCCCommonLib.Database.DataItemsDb.RemoveDataItemTabPage(iDataItemId,
								oExtParam.TabPageType,
								oExtParam.TemplateId,
								oExtParam.VersionId,
								oExtParam.RoleId);

							oTabPageType = new TabPageType(tempDetailFormObject.TreeNodeItem.ObjectType);
							oTabPageType.Id = oExtParam.TabPageType;
							oTabPageType.TemplateId = oExtParam.TemplateId;
							oTabPageType.VersionId = oExtParam.VersionId;
							oTabPageType.RoleId = oExtParam.RoleId;
							arrListTabPagesToCall.Remove(oTabPageType);
							oTabPageType = null;

						}
						foreach (prileno.vCCAPI.NewDialog.ExtendedTabPageParameter oExtParam in arrListTabPagesToRemove2)
						{
							prileno.vCCCommonLib.Database.DataItemsDb.InsertDataItemTabPage(iDataItemId,
								oExtParam.TabPageType,
								oExtParam.TemplateId,
								oExtParam.VersionId,
								oExtParam.RoleId);

							oTabPageType = new TabPageType(tempDetailFormObject.TreeNodeItem.ObjectType);
							oTabPageType.Id = oExtParam.TabPageType;
							oTabPageType.TemplateId = oExtParam.TemplateId;
							oTabPageType.VersionId = oExtParam.VersionId;
							oTabPageType.RoleId = oExtParam.RoleId;
							arrListTabPagesToCall.Add(oTabPageType);
							oTabPageType = null;
						}
						tempDetailFormObject = null;
					}
					// Assigned only when something was queued for removal; in every other allowed
					// case tabPagesToCall stays null.
					tabPagesToCall = arrListTabPagesToCall;
				}
			}
			catch (System.Exception ex)
			{
				// Failures from the database or module calls are treated as a refusal; the caller
				// then stops the whole batch.
				return false;
			}
			finally
			{
				if (arrListTabPagesToCall != null)
				{
					arrListTabPagesToCall.Clear();
					arrListTabPagesToCall = null;
				}
				if (arrListTabPagesTo != null)
				{
					arrListTabPagesTo.Clear();
					arrListTabPagesTo = null;
				}
				if (arrListTabPagesToRemove != null)
				{
					arrListTabPagesToRemove.Clear();
					arrListTabPagesToRemove = null;
				}
			}

			return true;
		}


		/// <summary>
		/// Moves each item of nodesFrom under nodeOver. Every refusal or cancel uses return, which
		/// ends the whole batch: items processed earlier stay moved, and later ones are not
		/// touched. The finally block restores tree layout and the move flags on every exit.
		/// </summary>
		void MoveTreeNode(System.Collections.Generic.List<TreeNodeItem> nodesFrom, System.Windows.Forms.TreeNode nodeOver)
		{
			try
			{
				System.Windows.Forms.TreeNode nodeFirstOne = null;
				bool firstItem = false;
				prileno.vCCAPI.NewDialog.ICustomNewDialog customNewDialog = null;
				prileno.vCCAPI.NewDialog.NewDialogData newDialogData = null;
				System.Collections.ArrayList arrTabPagesToCall = null;
				// Cleared once per call so that dialog answers given for the first item apply to
				// all following items of this batch.
				m_MoveDeleteTabsLastDialogResult = DialogResult.None;
				m_MoveNeedRoleLastDialogResult = DialogResult.None;
				m_SameTypeDifferentTemplateDialogResult = DialogResult.None;
				m_MoveNodesActive = true;
				// Layout is suspended for the whole batch and resumed in the finally block, also
				// after an early return or an exception.
				m_treeViewDataItems.SuspendLayout();
				// Outside multi-select the item currently being edited is saved first; if saving
				// fails nothing is moved.
				if (!m_MultiSelectActive)
					if (!this.SaveTreeNodeItem(false, false))
						return;
				foreach (prileno.vCCCommonLib.Factory.TreeNodeItem nodeFrom in nodesFrom)
				{

					System.Windows.Forms.TreeNode movedTreeNode = nodeFrom.TreeNode;
					System.Windows.Forms.TreeNode moveFromNode = nodeFrom.TreeNode.Parent;
					if (nodeFirstOne == null)
						nodeFirstOne = movedTreeNode;
					TreeNodeItem moveToTreeNodeItem = (TreeNodeItem)nodeOver.Tag;
					prileno.vCCCommonLib.Factory.TreeNodeItem moveFromTreeNodeItem = (prileno.vCCCommonLib.Factory.TreeNodeItem)moveFromNode.Tag;
					prileno.vCCCommonLib.Factory.NodeObjectType nodeObjectType = this.m_NodeObjectTypes.GetItem(nodeFrom.ObjectType);

					// Dropping onto the current parent ends the batch rather than skipping just
					// this item.
					if (nodeFrom.ParentId == moveToTreeNodeItem.Id) return;

					// Check for cycles
					List<ITreeNodeItem> parentNodes = TreeNodeHelper.GetParentTreeNodes(ObjectTypes.None,moveToTreeNodeItem,false);
					// If the dragged item is among the target's ancestors, the move would place it
					// inside its own subtree, so the batch stops.
					foreach (ITreeNodeItem oITreeNodeItem in parentNodes)
					{
						if (oITreeNodeItem.Id == nodeFrom.Id) return;
					}

					// When the object type names a MoveOnlyInsideObjectType, the item must keep
					// the same ancestor of that type. Example: with ServerApplication configured,
					// an item below server application A may only move to a target whose ancestor
					// of that type is also A; otherwise the message names A.
					if (nodeObjectType.MoveOnlyInsideObjectType != prileno.vCCAPI.ObjectTypes.None)
					{
						prileno.vCCAPI.ITreeNodeItem parentTreeNodeItemMoveFrom = prileno.vCCCommonLib.Helper.TreeNodeHelper.GetParentTreeNodeItemByType(nodeObjectType.MoveOnlyInsideObjectType, nodeFrom, true);
						int parentTreeNodeItemMoveFromId = parentTreeNodeItemMoveFrom.Id;

						int parentTreeNodeItemMoveToId = prileno.vCCCommonLib.Helper.TreeNodeHelper.GetParentTreeNodeItemByType(nodeObjectType.MoveOnlyInsideObjectType, moveToTreeNodeItem, true).Id;

						if (parentTreeNodeItemMoveFromId != parentTreeNodeItemMoveToId)
						{
							System.Windows.Forms.MessageBox.Show(this, string.Format(prileno.vCCCommonLib.Configuration.GetResources.Res("TopicTreeViewControl.MoveOnlyInsideParent.Text"), parentTreeNodeItemMoveFrom.Text),
								prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.MessageBoxErrorTitle),
								System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Exclamation);
							return;
						}
					}

					// Name rules are checked against the new parent; the last argument is true
					// when more than one item is being moved.
					if (CheckItemTextRules(nodeFrom, nodeFrom.Text, (prileno.vCCAPI.ITreeNodeItem)moveToTreeNodeItem.TreeNode.Tag, true, false, nodesFrom.Count > 1 ? true : false) != prileno.vCCAPI.NewDialog.ValidateResults.OK)
					{
						return;
					}

					// Built for the item at its old position and used for IsMoveAllowed; its
					// TabPageTypes also feed the extended-page check for client items.
					DetailFormObject detailFormObject = new DetailFormObject(nodeObjectType, nodeFrom, this, m_TreeNodeHelper, m_NodeObjectTypes);

					if (detailFormObject.IsMoveAllowed(moveToTreeNodeItem))
					{
						// Both parent types are taken before re-parenting. The tab-page check may
						// hand back a list that later receives identifier or connection pages for
						// ItemMoved.
						prileno.vCCCommonLib.Factory.NodeObjectType curParentType = m_NodeObjectTypes.GetItem(nodeFrom.ParentTreeNodeItem.ObjectType);
						prileno.vCCCommonLib.Factory.NodeObjectType toParentType = GetTreeNodeType(nodeOver);

						bool bRemoveDynamicParentRequired = false;
						System.Collections.ArrayList arrTabPageTypes = null;

						if (!CheckIdenticalTabPagesForDataItem(ref arrTabPageTypes, curParentType, nodeFrom, toParentType, moveToTreeNodeItem))
						{
							return;
						}

						// The model and the view are re-parented together: ParentId,
						// ParentTreeNodeItem, the TreeNode position and both ChildTreeNodeItems
						// lists. Each rollback further down reverses exactly these steps.
						nodeFrom.ParentId = moveToTreeNodeItem.Id;
						nodeFrom.ParentTreeNodeItem = moveToTreeNodeItem;

						movedTreeNode.Remove();
						moveFromTreeNodeItem.ChildTreeNodeItems.Remove(nodeFrom);
						nodeOver.Nodes.Add(movedTreeNode);
						moveToTreeNodeItem.ChildTreeNodeItems.Add(nodeFrom);

						nodeOver.Expand();

						// Dynamic data items are persisted through their module; all others are
						// persisted through the data-items table.
						if (!nodeObjectType.DynamicDataItems)
							prileno.vCCCommonLib.Database.DataItemsDb.UpdateDataItem(nodeFrom);
						else
							prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.UpdateDynamicDataItem(nodeObjectType, nodeFrom);

						bool bRedanditmove = false;
						// Only client applications and client workstations get tab-page
						// reconciliation; every other type goes straight to ItemMoved in the else
						// branch.
						if (nodeObjectType.ObjectType == prileno.vCCAPI.ObjectTypes.ClientApplication || nodeObjectType.ObjectType == prileno.vCCAPI.ObjectTypes.ClientWorkstation)
						{
							bRedanditmove = false;
							System.Collections.Generic.List<prileno.vCCAPI.NewDialog.ExtendedTabPageParameter> arrListTabPagesToRemove = new System.Collections.Generic.List<prileno.vCCAPI.NewDialog.ExtendedTabPageParameter>();
							System.Collections.Generic.List<prileno.vCCAPI.TabPage.TabPageTypes> arrListTabPagesToAdd = new System.Collections.Generic.List<prileno.vCCAPI.TabPage.TabPageTypes>();

							// bRedanditmove becomes true if any of the item's pages has an
							// extended type. If none does, bRemoveDynamicParentRequired is set,
							// which later requires a license check.
							foreach (TabPageType oTabPageType in detailFormObject.TabPageTypes)
							{
								if (oTabPageType.ExtendedType != prileno.vCCAPI.TabPage.TabPageExtendedTypes.None)
								{
									bRedanditmove = true;
								}
							}
							if (!bRedanditmove)
							{
								bRemoveDynamicParentRequired = true;
							}
							// The old and new parents' extended pages are compared by Id in both
							// directions. Old-parent pages missing at the target are queued for
							// removal, and target pages missing at the old parent are queued for
							// addition, both mapped through GetServerDeployTabByFarmTab. Example:
							// old {X, Y} and new {X, Z} queue Y's page for removal and Z's for
							// addition. Any difference clears bRedanditmove, so the dialog path
							// runs.
							if (bRedanditmove)
							{
								detailFormObject = new DetailFormObject(curParentType, moveFromTreeNodeItem, this, m_TreeNodeHelper, m_NodeObjectTypes);

								// arrTabPagesToCall is declared for the whole method, so it keeps
								// the last parent list it was given, or null, and the
								// ServerConnectionMode check later reads it.
								arrTabPagesToCall = (System.Collections.ArrayList)detailFormObject.TabPageTypes.Clone();
								detailFormObject = null;

								// From here detailFormObject refers to the target parent, which is
								// what the master definition check inside the dialog path compares
								// against.
								detailFormObject = new DetailFormObject(toParentType, moveToTreeNodeItem, this, m_TreeNodeHelper, m_NodeObjectTypes);
								System.Collections.ArrayList arrListMasterTabPageTypes = (System.Collections.ArrayList)detailFormObject.TabPageTypes.Clone();

								foreach (TabPageType oTabPageType in arrTabPagesToCall)
								{
									if (oTabPageType.ExtendedType != prileno.vCCAPI.TabPage.TabPageExtendedTypes.None)
									{
										bool bExisttingTypeOk = false;
										foreach (TabPageType oTabPageTypeReParent in arrListMasterTabPageTypes)
										{
											if (oTabPageType.Id == oTabPageTypeReParent.Id)
											{
												bExisttingTypeOk = true;
												break;
											}
										}
										if (!bExisttingTypeOk)
											arrListTabPagesToRemove.Add(new prileno.vCCAPI.NewDialog.ExtendedTabPageParameter(GetServerDeployTabByFarmTab(oTabPageType.Id)));
									}
								}

								foreach (TabPageType oTabPageType in arrListMasterTabPageTypes)
								{
									if (oTabPageType.ExtendedType != prileno.vCCAPI.TabPage.TabPageExtendedTypes.None)
									{
										bool bExisttingTypeOk = false;
										foreach (TabPageType oTabPageTypeReParent in arrTabPagesToCall)
										{
											if (oTabPageType.Id == oTabPageTypeReParent.Id)
											{
												bExisttingTypeOk = true;
												break;
											}
										}
										if (!bExisttingTypeOk)
											arrListTabPagesToAdd.Add(GetServerDeployTabByFarmTab(oTabPageType.Id));
									}
								}
								if (arrListTabPagesToAdd.Count > 0 || arrListTabPagesToRemove.Count > 0)
								{
									bRedanditmove = false;
								}
							}

							if (!bRedanditmove)
							{
								// An item without extended pages must pass the license check for
								// its object type; if it fails, the move is rolled back and the
								// batch ends.
								if ((bRemoveDynamicParentRequired && !CheckNewTreeNodeForValidLicense(nodeObjectType.ObjectType)))
								{
									m_LoadDetailForm = true;
									nodeFrom.ParentId = moveFromTreeNodeItem.Id;
									nodeFrom.ParentTreeNodeItem = moveFromTreeNodeItem;

									movedTreeNode.Remove();
									moveToTreeNodeItem.ChildTreeNodeItems.Remove(nodeFrom);
									moveFromNode.Nodes.Add(movedTreeNode);
									moveFromTreeNodeItem.ChildTreeNodeItems.Add(nodeFrom);

									moveFromNode.Expand();

									return;
								}

								// Only the first item of the batch shows the custom dialog. Once
								// it returns OK, firstItem is set and later items reuse that OK
								// and the same newDialogData without prompting.
								if (!string.IsNullOrEmpty(nodeObjectType.CustomNewDialogClass))
								{
									DialogResult newDialogResult = System.Windows.Forms.DialogResult.Cancel;
									if (firstItem)
									{
										newDialogResult = System.Windows.Forms.DialogResult.OK;
									}
									else
									{
										// The class is created from the configured assembly path
										// with case-insensitive name matching and must implement
										// ICustomNewDialog, otherwise the cast throws and the
										// outer handler logs the error.
										System.Reflection.Assembly customNewDialogAssembly = System.Reflection.Assembly.LoadFrom(nodeObjectType.CustomNewDialogAssembly);

										object classInstance = customNewDialogAssembly.CreateInstance(nodeObjectType.CustomNewDialogClass, true);

										customNewDialog = (prileno.vCCAPI.NewDialog.ICustomNewDialog)classInstance;
										customNewDialog.NodeObjectType = nodeObjectType;
										customNewDialog.ValidateNewData = new prileno.vCCAPI.NewDialog.ValidateNewData(PreValidateNewData);
										customNewDialog.CurrentTreeNodeItem = nodeFrom;
										// The optional interfaces are switched into
										// change-sub-type and change-deployment mode, since the
										// dialog edits an existing item.
										if (typeof(prileno.vCCAPI.NewDialog.ICustomNewDialogChangeSubType).IsInstanceOfType(classInstance))
											((prileno.vCCAPI.NewDialog.ICustomNewDialogChangeSubType)classInstance).ChangeSubType = true;

										if (typeof(prileno.vCCAPI.NewDialog.ICustomNewDialogChangeDeployment).IsInstanceOfType(classInstance))
											((prileno.vCCAPI.NewDialog.ICustomNewDialogChangeDeployment)classInstance).ChangeDeployment = true;


										System.Type classType = customNewDialogAssembly.GetType(nodeObjectType.CustomNewDialogClass, /*throwOnError:*/ true);

										newDialogResult = customNewDialog.StartDialog();
									}
									if (newDialogResult == System.Windows.Forms.DialogResult.OK)
									{
										if (!firstItem)
										{
											newDialogData = customNewDialog.NewData;
											System.Collections.IList arrListTabPagesNewDialog = newDialogData.TabPages;
										}
										firstItem = true;

										// The image and tab pages chosen in the first dialog are
										// applied to every item of the batch.
										SetExtendedImageId(nodeFrom, nodeObjectType, newDialogData.ExtendedImageId);

										System.Collections.Generic.List<prileno.vCCAPI.NewDialog.ExtendedTabPageParameter> arrListNewTabPageTypes = new System.Collections.Generic.List<prileno.vCCAPI.NewDialog.ExtendedTabPageParameter>();

										// Each chosen page is looked up first in the client
										// application catalog and then in the server application
										// catalog; pages found in neither, or not dynamic, are
										// ignored.
										ArrayList arrTabPageTypesMove = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetObjectTypeTabPages(prileno.vCCAPI.ObjectTypes.ClientApplication);
										ArrayList arrTabPageTypesMove2 = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetObjectTypeTabPages(prileno.vCCAPI.ObjectTypes.ServerApplication);

										foreach (object oTabPage in newDialogData.TabPages)
										{
											prileno.vCCAPI.NewDialog.ExtendedTabPageParameter oTabPageParam;

											// Dialog entries may be full parameters or bare
											// tab-page type values, which are wrapped with
											// defaults.
											if (typeof(prileno.vCCAPI.NewDialog.ExtendedTabPageParameter).IsInstanceOfType(oTabPage))
												oTabPageParam = (prileno.vCCAPI.NewDialog.ExtendedTabPageParameter)oTabPage;
											else
												oTabPageParam = new prileno.vCCAPI.NewDialog.ExtendedTabPageParameter((prileno.vCCAPI.TabPage.TabPageTypes)oTabPage);
											prileno.vCCCommonLib.Factory.TabPageType tabPageType = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetTabPageTypeFromArrayList(arrTabPageTypesMove, oTabPageParam);

											if (tabPageType == null)
												tabPageType = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetTabPageTypeFromArrayList(arrTabPageTypesMove2, oTabPageParam);

											if (tabPageType != null && tabPageType.IsDynamic)
											{
												bool bAdd = true;
												// A master server-system or master client definition
												// is skipped when detailFormObject already lists
												// that page; this is the target parent after the
												// extended comparison, otherwise the item itself.
												if (oTabPageParam.TabPageType == TabPageTypes.MasterServerSystemDefinition
													|| oTabPageParam.TabPageType == TabPageTypes.MasterClientDefinition)
												{
													foreach (TabPageType oTabPageType in detailFormObject.TabPageTypes)
													{
														if (oTabPageType.Id == oTabPageParam.TabPageType)
														{
															bAdd = false;
														}
													}
												}
												if (bAdd)
												{
													arrListNewTabPageTypes.Add(oTabPageParam);
													prileno.vCCCommonLib.Database.DataItemsDb.InsertDataItemTabPage(nodeFrom.Id, oTabPageParam.TabPageType, oTabPageParam.TemplateId, oTabPageParam.VersionId, oTabPageParam.RoleId);
												}
											}
										}

										// bFirstStep records whether any dynamic client page
										// depends on dynamic parents, which enables the
										// parent-driven inserts further down.
										bool bFirstStep = false;
										foreach (prileno.vCCCommonLib.Factory.TabPageType oTabPageType in arrTabPageTypesMove)
										{
											if (oTabPageType.IsDynamic && oTabPageType.DynamicParents.Count > 0)
											{
												bFirstStep = true;
												break;
											}
										}

										// Dynamic client pages with dependent extended types are
										// also added unless already in the list, with Contains
										// relying on the parameter's equality.
										// ServerConnectionMode is left out when the old parent's
										// pages include ServerApplication.
										foreach (prileno.vCCCommonLib.Factory.TabPageType oTabPageType in arrTabPageTypesMove)
										{
											if (oTabPageType.IsDynamic && oTabPageType.DependentExtendedTypes.Count > 0)
											{
												prileno.vCCAPI.NewDialog.ExtendedTabPageParameter oTabPageParam = new prileno.vCCAPI.NewDialog.ExtendedTabPageParameter(oTabPageType.Id, oTabPageType.TemplateId, oTabPageType.VersionId, oTabPageType.RoleId);
												if (!arrListNewTabPageTypes.Contains(oTabPageParam))
												{
													bool bAdd = true;
													if (oTabPageType.Id == prileno.vCCAPI.TabPage.TabPageTypes.ServerConnectionMode
													&& arrTabPagesToCall != null)
													{
														foreach (prileno.vCCCommonLib.Factory.TabPageType oTabPageTypeTemp in arrTabPagesToCall)
														{
															if (oTabPageTypeTemp.Id == prileno.vCCAPI.TabPage.TabPageTypes.ServerApplication)
															{
																bAdd = false;
																break;
															}
														}
													}

													if (bAdd)
													{
														arrListNewTabPageTypes.Add(oTabPageParam);
													}
												}
											}
										}
										// Delete dynamic Tabpages that are not compatible with master
										if (arrListTabPagesToRemove.Count > 0)
										{
											// Incompatible pages are removed from the database by
											// type alone and then from the detail form.
											foreach (prileno.vCCAPI.NewDialog.ExtendedTabPageParameter oExtTabPage in arrListTabPagesToRemove)
											{
												prileno.vCCCommonLib.Database.DataItemsDb.RemoveDataItemTabPage(nodeFrom.Id, oExtTabPage.TabPageType);
											}
											detailFormObject.TreeNodeItemDeleteTabPages(arrListTabPagesToRemove);
										}


										// Insert dynamic Tabpages that are required by master
										if (arrListTabPagesToAdd.Count > 0)
										{
											// Pages required by the new parent are inserted by
											// type alone, with default template, version and role.
											foreach (prileno.vCCAPI.TabPage.TabPageTypes oExtTabPage in arrListTabPagesToAdd)
											{
												prileno.vCCCommonLib.Database.DataItemsDb.InsertDataItemTabPage(nodeFrom.Id, oExtTabPage);
												arrListNewTabPageTypes.Add(new prileno.vCCAPI.NewDialog.ExtendedTabPageParameter(oExtTabPage));
											}
										}

										// Client pages whose dynamic parents match any page
										// already stored for the target item are inserted for the
										// moved item as well.
										if (bFirstStep)
										{
											System.Collections.Generic.List<prileno.vCCAPI.TabPage.TabPageTypes> tempTabPageTypes = prileno.vCCCommonLib.Database.DataItemsDb.SelectAllDataItemTabPages(moveToTreeNodeItem.Id);

											foreach (prileno.vCCCommonLib.Factory.TabPageType oTabPageType1 in arrTabPageTypesMove)
											{
												foreach (prileno.vCCAPI.TabPage.TabPageTypes tempTabPage in tempTabPageTypes)
												{
													foreach (prileno.vCCAPI.TabPage.TabPageTypes tabPageTypeDynParent in oTabPageType1.DynamicParents)
													{

														if (tabPageTypeDynParent == tempTabPage)
														{
															prileno.vCCCommonLib.Database.DataItemsDb.InsertDataItemTabPage(nodeFrom.Id, oTabPageType1.Id);
															arrListNewTabPageTypes.Add(new prileno.vCCAPI.NewDialog.ExtendedTabPageParameter(oTabPageType1.Id));
															break;
														}
													}
												}
											}
										}

										// A fresh detail object for the moved item applies the new
										// extension object, with the Identifier page as the
										// extended page and the collected pages as new pages.
										detailFormObject = new DetailFormObject(nodeObjectType, nodeFrom, this, m_TreeNodeHelper, m_NodeObjectTypes);
										System.Collections.Generic.List<prileno.vCCAPI.NewDialog.ExtendedTabPageParameter> arrListExtTabPageTypes = new System.Collections.Generic.List<prileno.vCCAPI.NewDialog.ExtendedTabPageParameter>();
										arrListExtTabPageTypes.Add(new prileno.vCCAPI.NewDialog.ExtendedTabPageParameter(prileno.vCCAPI.TabPage.TabPageTypes.Identifier));

										detailFormObject.TreeNodeItemUpdateSubType(nodeFrom, newDialogData.NewExtensionObject, arrListExtTabPageTypes, arrListNewTabPageTypes);

										detailFormObject = null;
									}
									else
									{
										// Cancelling the dialog reverses the re-parenting and ends
										// the batch, so no later item is moved.
										m_LoadDetailForm = true;
										nodeFrom.ParentId = moveFromTreeNodeItem.Id;
										nodeFrom.ParentTreeNodeItem = moveFromTreeNodeItem;

										movedTreeNode.Remove();
										moveToTreeNodeItem.ChildTreeNodeItems.Remove(nodeFrom);
										moveFromNode.Nodes.Add(movedTreeNode);
										moveFromTreeNodeItem.ChildTreeNodeItems.Add(nodeFrom);

										moveFromNode.Expand();

										return;
									}
								}
							}

							// Rebuilt after reconciliation so it reflects the new pages. The first
							// Identifier, ConnectionDefinition or extended Identifier page found
							// is appended to the list from the tab-page check, and the scan stops
							// there. When that list is null, nothing is appended.
							detailFormObject = new DetailFormObject(nodeObjectType, nodeFrom, this, m_TreeNodeHelper, m_NodeObjectTypes);

							foreach (object tempTabPage in detailFormObject.TabPages)
							{
								if (typeof(prileno.vCCAPI.TabPage.ITabPageBase).IsInstanceOfType(tempTabPage))
								{
									if (((prileno.vCCAPI.TabPage.ITabPageBase)tempTabPage).TabPageData.TabPageType.Id == prileno.vCCAPI.TabPage.TabPageTypes.Identifier)
									{
										if (arrTabPageTypes == null)
											break;
										arrTabPageTypes.Add(tempTabPage);
										break;
									}
									if (((prileno.vCCAPI.TabPage.ITabPageBase)tempTabPage).TabPageData.TabPageType.Id == prileno.vCCAPI.TabPage.TabPageTypes.ConnectionDefinition)
									{
										if (arrTabPageTypes == null)
											break;
										arrTabPageTypes.Add(tempTabPage);
										break;
									}
									if (((prileno.vCCAPI.TabPage.ITabPageBase)tempTabPage).TabPageData.TabPageType.Id == (prileno.vCCAPI.TabPage.TabPageTypes)prileno.vCCAPI.TabPage.TabPageExtendedTypes.Identifier)
									{
										if (arrTabPageTypes == null)
											break;
										arrTabPageTypes.Add(tempTabPage);
										break;
									}
								}
							}

							detailFormObject.ItemMoved(moveFromTreeNodeItem, arrTabPageTypes);
							// The item's lock held for the connector manager messaging assembly is
							// released after the move of a client item.
							prileno.vCCCommonLib.Database.LockDb.UnlockItem(nodeFrom.Id, prileno.vCCAPI.Helper.MessagingAssemblies.ConnectorManager);
						}
						else
						{
							detailFormObject = new DetailFormObject(nodeObjectType, nodeFrom, this, m_TreeNodeHelper, m_NodeObjectTypes);
							detailFormObject.ItemMoved(moveFromTreeNodeItem, arrTabPageTypes);
						}

						// Dropping the cached detail form and selection state makes the detail
						// view reload for the moved item.
						m_LoadDetailForm = true;
						detailFormObject = null;
						m_DetailFormTemplate = null;
						m_LastSelectedTreeNode = null;
						m_LastSelectedTabPageTypes = null;

						// The payload is "@@@@" followed by type number, item text, old parent
						// text and new parent text separated by "|". Example: type 5, "PC1", "Room
						// A", "Room B" gives "@@@@5|PC1|Room A|Room B". Dynamic items also log
						// text, type and external identifier.
						if (!nodeObjectType.DynamicDataItems)
						{
							prileno.vCCAPI.Helper.ChangeLogAccessor.ChangeLog.InsertChangeLog(nodeFrom.Id,
								m_Topic.TopicType,
								prileno.vCCAPI.Modules.ModuleTypes.vCC,
								prileno.vCCAPI.Helper.ChangeLogActions.Move,
								"ChangeLogActions.TreeView.Move2", "@@@@" + ((int)nodeFrom.ObjectType).ToString() + "|" + nodeFrom.Text + "|" + moveFromTreeNodeItem.Text + "|" + moveToTreeNodeItem.Text);
						}
						else
						{
							prileno.vCCAPI.Helper.ChangeLogAccessor.ChangeLog.InsertChangeLog(nodeFrom.Id,
								nodeFrom.Text,
								(int)nodeFrom.ObjectType,
								nodeFrom.ExternalIdentifier,
								m_Topic.TopicType,
								prileno.vCCAPI.Modules.ModuleTypes.vCC,
								prileno.vCCAPI.Helper.ChangeLogActions.Move,
								"ChangeLogActions.TreeView.Move2", "@@@@" + ((int)nodeFrom.ObjectType).ToString() + "|" + nodeFrom.Text + "|" + moveFromTreeNodeItem.Text + "|" + moveToTreeNodeItem.Text);
						}
					}
				}
				// Reached only when the batch completes without an early return; it selects and
				// scrolls to the first dragged node.
				this.FirstSelectedNode = nodeFirstOne;
				FirstSelectedNode.EnsureVisible();
			}
			catch (System.Exception exc)
			{
				// Errors are logged with the move error text; the finally block still resumes
				// layout and resets the flags.
				prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(prileno.vCCCommonLib.ExceptionHandler.vCCExceptionType.DiagnoseInfo, exc, prileno.vCCCommonLib.ExceptionHandler.vCCExceptionSource.General, prileno.vCCCommonLib.Configuration.GetResources.ResError("MessageBox.Error.MoveException.Text"), true);
			}
			finally
			{
				m_treeViewDataItems.ResumeLayout();
				m_LoadDetailForm = true;
				m_MoveNodesActive = false;
			}
		}


		/// <summary>
		/// The dragged source is the last clicked node and the target is the node under the mouse
		/// pointer. With multi-select active, each node of m_coll is moved instead, and
		/// AddItemsToCutCopyList(false) runs once per node.
		/// </summary>
		void m_treeViewDataItems_DragDrop(object sender, DragEventArgs e)
		{
			System.Windows.Forms.TreeNode nodeFrom = GetLastClickedTreeNode();
			System.Windows.Forms.TreeNode nodeOver = GetTreeNodeAtMousePointer();

			System.Collections.Generic.List<prileno.vCCCommonLib.Factory.TreeNodeItem> nodesFrom = new System.Collections.Generic.List<prileno.vCCCommonLib.Factory.TreeNodeItem>();
			if (m_MultiSelectActive)
			{
				foreach (System.Windows.Forms.TreeNode node in m_coll)
				{
					nodesFrom.Add((prileno.vCCCommonLib.Factory.TreeNodeItem)node.Tag);
					AddItemsToCutCopyList(false);
				}
			}
			else
			{
				nodesFrom.Add((prileno.vCCCommonLib.Factory.TreeNodeItem)nodeFrom.Tag);
			}
			MoveTreeNode(nodesFrom, nodeOver);
		}
	}
}
