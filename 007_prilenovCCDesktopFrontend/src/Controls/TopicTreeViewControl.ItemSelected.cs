using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using prileno.vCCAPI;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.NewDialog;
using prileno.vCCAPI.TabPage;
using prileno.vCCAPI.User;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using DevComponents.DotNetBar;

namespace prileno.vCCDesktopFrontend.Controls
{
	public partial class TopicTreeViewControl : System.Windows.Forms.UserControl,
		prileno.vCCAPI.ITopicTreeView
	{

		#region  functions

		/// <summary>
		/// Creates each entry of arr under startNode, along with its children. Returns false on a
		/// licence failure, on a rejected name when no names are generated, or on a failed insert,
		/// create or copy. NewText and DataItemId are written back into arr.
		/// </summary>
		private bool NewChildNodes(TreeNodeItem startNode, List<NewDialogData> arr, bool copyNode, ITreeNodeItem copySource, bool generatedName, bool startInEditMode)
		{
			TreeNodeItem newTreeNodeItem;

			int childCount = 0;
			int childCountFromList = GetNewChildCountFromList(arr);

			string itemsInfoText = prileno.vCCCommonLib.Configuration.GetResources.Res("TreeView.InsertProgress.Information.Text");

			if (!startInEditMode)
				backgroundWorkerNewItems.ReportProgress(0);

			foreach (NewDialogData childData in arr)
			{
				//Vor der Anlage eines neuen Treenode, muss geprüft werden, ob für diese Anlage genügend Lizenzen vorhanden sind.

				bool checkLicense = true;
				if (childData.ObjectType == vCCAPI.ObjectTypes.Vcd || childData.ObjectType == vCCAPI.ObjectTypes.BspFarm)
				{
					//Für Vcd und Bsp-Farmen wird die Lizenz anders behandelt. Für diese Objekte werden freie Lizenzen
					//nur dann verlangt, wenn die Farm Managed ist, d.h. die Farm von vCC verwaltet wird
					if (!ModuleAccessor.IsFarmManagedServerFarm(startNode.Id, startNode.ObjectType))
					{
						//vCC ist an dieser stelle nicht der Manager der Farm, daher wird keine Lizenzprüfung durchgeführt
						checkLicense = false;
					}
				}

				if (checkLicense)
				{
					//Prüfen, ob ein neuer TreeNode mit der aktuell aktiven Lizenz angelegt werden kann
					if (!CheckNewTreeNodeForValidLicense(childData.ObjectType))
					{
						// childCount counts only this call's list. The stop flag is raised only if
						// an earlier sibling in this list was already created; a failure on the
						// first item just returns false.
						if (childCount > 0)
							m_StopCreateBecauseOfLicenseViolation = true;
						return false;
					}
				}

				childCount++;
				int percentComplete;
				// The last item is forced to 100. Otherwise the float cast avoids integer
				// division. Example: 2 of 3 gives 66.66, which truncates to 66.
				if (childCountFromList == childCount)
				{
					percentComplete = 100;
				}
				else
				{
					percentComplete = (int)((float)childCount / (float)childCountFromList * 100);
				}

				insertProgressText = string.Format(itemsInfoText, childCount, childCountFromList);

				if (!startInEditMode)
				{
					backgroundWorkerNewItems.ReportProgress(percentComplete);

					// Cancelling returns true, so the caller sees success, and items created so
					// far are kept.
					if (backgroundWorkerNewItems.CancellationPending)
						return true;
				}

				newTreeNodeItem = new TreeNodeItem(childData.ExtraTag);
				newTreeNodeItem.ParentId = startNode.Id;
				newTreeNodeItem.Text = childData.NewText;
				newTreeNodeItem.Description = childData.NewDescription;
				newTreeNodeItem.ObjectType = childData.ObjectType;
				newTreeNodeItem.ParentTreeNodeItem = startNode;
				newTreeNodeItem.TemplateId = childData.TemplateId;

				// Names are tried as base, base2, base3 and so on. Once base498 has been rejected,
				// the text becomes base499 and the loop breaks without checking it, so valRes
				// stays not OK and the child is skipped below.
				int numberPostfix = 2;
				String generatedTextWithoutPostfix = newTreeNodeItem.Text;

				bool generate = true;
				// This non-OK placeholder is always overwritten, because the loop runs at least
				// once.
				ValidateResults valRes = ValidateResults.ObjektTypeFatalError;

				while (generate)
				{
					valRes = CheckItemTextRules(newTreeNodeItem, newTreeNodeItem.Text, startNode, false, false, false);

					if (valRes != ValidateResults.OK)
					{

						// Without generated names, one rejected name ends the whole batch.
						if (!generatedName)
						{
							generate = false;
							return false;
						}
						else
						{
							newTreeNodeItem.Text = generatedTextWithoutPostfix + numberPostfix.ToString();
							++numberPostfix;

							if (numberPostfix == 500)
								break;
						}

					}
					else
						//Text wurde akzeptiert
					{
						generate = false;
					}


				}

				// This is reached only with generated names after every tried name failed. The
				// child is skipped: it gets no DataItemId, and its own children are never created.
				if (valRes != ValidateResults.OK)
				{
					//Der angelegte Name für diesen neuen Treenode ist ungültig.
					//Entweder kann der Name schon einmal vorhanden sein, oder der Name enstpricht nicht den Regeln, die
					//für die jeweilige Entität festegelegt wurden.
					continue;
				}


				//Update text in input-array
				childData.NewText = newTreeNodeItem.Text;

				prileno.vCCCommonLib.Factory.NodeObjectType objectType = m_NodeObjectTypes.GetItem(newTreeNodeItem.ObjectType);
				if (objectType.DynamicDataItems)
				{
					//Dynamische Object-Typen könne keine Baumknoten in der MasterDatenbank abgelegt werden. Darum wird hier die Entsprechende Mehtode
					//in dem entsprechenden FormWrapper, über den das Dynamische Objekt von vCC ins vCC geladen wurde aufgerufen.
					//Die einzelnen Form-Wrapper sind hiervon verantwortlich zu wissen, ob sie diese Funktionalität mittels Daten in der 
					//Master-Datenbank, oder einem anderen Verfahren realisieren
					int tempDynObjId = 0;
					string tempDynObjExternalIdentifier = string.Empty;

					bool insertOk = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.InsertDynamicDataItem(objectType, newTreeNodeItem, childData.NewExtensionObject, ref tempDynObjId, ref tempDynObjExternalIdentifier);

					if (!insertOk)
					{
						//Fehler beim Speichern des TreeNodes

						//ExtensionObjekt löschen
						childData.NewExtensionObject = null;
						// The same stop flag is raised when the dynamic insert fails.
						m_StopCreateBecauseOfLicenseViolation = true;
						return false;
					}
					else
					{
						newTreeNodeItem.Id = tempDynObjId;
						newTreeNodeItem.ExternalIdentifier = tempDynObjExternalIdentifier;

						newTreeNodeItem.LastUpdate = System.DateTime.Now;
						newTreeNodeItem.LastUpdateBy = vCCUser.GetUserIdentity().FullName;


						// For dynamic items, the extension object is replaced by the node itself,
						// and that is what TreeNodeItemCreate receives below.
						childData.NewExtensionObject = newTreeNodeItem;
					}
				}
				else
				{
					newTreeNodeItem.Id = DataItemsDb.InsertDataItem(newTreeNodeItem);

					if (childData.DynamicHideObjectTypes != null)
					{
						foreach (ObjectTypes ot in childData.DynamicHideObjectTypes)
						{
							DataItemsDb.InsertDynamicHideObjectTypes(newTreeNodeItem.Id, ot);
						}
					}

					if (childData.ExtendedImageId > 0)
						DataItemsDb.UpdateDataItemImageId(newTreeNodeItem.Id, childData.ExtendedImageId);

					// Reload after the image update, so the node carries the values just written.
					DataItemsDb.ReloadDataItem(ref newTreeNodeItem);
				}
				//Id des neu angelegten DataItems in das Input-Array schreiben
				childData.DataItemId = newTreeNodeItem.Id;

				if (childData.TabPages != null)
				{
					foreach (object TabData in childData.TabPages)
					{
						// TabPages entries are either ExtendedTabPageParameter or boxed
						// TabPageTypes. Any other type makes the unboxing cast below throw.
						if (TabData is prileno.vCCAPI.NewDialog.ExtendedTabPageParameter)
						{
							prileno.vCCAPI.NewDialog.ExtendedTabPageParameter tempInfo = (prileno.vCCAPI.NewDialog.ExtendedTabPageParameter)TabData;
							DataItemsDb.InsertDataItemTabPage(newTreeNodeItem.Id, tempInfo.TabPageType, tempInfo.TemplateId, tempInfo.VersionId, tempInfo.RoleId);
						}
						else
						{
							DataItemsDb.InsertDataItemTabPage(newTreeNodeItem.Id, (TabPageTypes)TabData);
						}
					}
				}

				System.Collections.ArrayList tabPages = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetObjectTypeTabPages(childData.ObjectType);
				bool hasDynamicTabPages = false;
				// This first pass only looks for a dynamic tab page with parents, so the parent's
				// tab pages are loaded from the database only when needed.
				foreach (prileno.vCCCommonLib.Factory.TabPageType tabPage in tabPages)
				{
					if (tabPage.IsDynamic && tabPage.DynamicParents.Count > 0)
					{
						hasDynamicTabPages = true;
						break;
					}
				}
				if (hasDynamicTabPages)
				{
					List<prileno.vCCAPI.TabPage.TabPageTypes> parentTabPages = DataItemsDb.SelectAllDataItemTabPages(startNode.Id);
					// The break leaves only the DynamicParents loop. Each further parent tab page
					// is still compared and can insert the same tab page again.
					foreach (prileno.vCCCommonLib.Factory.TabPageType tabPage in tabPages)
					{
						foreach (prileno.vCCAPI.TabPage.TabPageTypes tabPageConst in parentTabPages)
						{
							foreach (prileno.vCCAPI.TabPage.TabPageTypes parentId in tabPage.DynamicParents)
							{
								if (parentId == tabPageConst)
								{
									DataItemsDb.InsertDataItemTabPage(newTreeNodeItem.Id, tabPage.Id);
									break;
								}
							}
						}
					}
				}
				#region Change Log Treeview new

				if (m_CreateLastObjectType != newTreeNodeItem.ObjectType)
				{
					tempDetailFormObject = new DetailFormObject(m_NodeObjectTypes.GetItem(newTreeNodeItem.ObjectType), newTreeNodeItem, this, m_TreeNodeHelper, m_NodeObjectTypes, null, false);
				}

				if (childData.CopySourceItem == null)
				{
					//Normaler Create-Fall

					if (!tempDetailFormObject.TreeNodeItemCreate(newTreeNodeItem, childData.NewExtensionObject))
					{
						//Fehler beim Speichern des TreeNodes

						//DataItem löschen
						DataItemsDb.DeleteDataItem(newTreeNodeItem.Id);
						return false;
					}
				}
				else
				{
					//Object wird durch eine Copy-Action angelegt.

					string saveStartNodeText = newTreeNodeItem.Text;

					if (!tempDetailFormObject.TreeNodeItemCopy(childData.CopySourceItem))
					{
						//CopyAction fehlgeschlagen -> DataItem löschen
						if (prileno.vCCCommonLib.Helper.TreeNodeHelper.SupressWarningAfterCopyAborted)
							m_StopCreateBecauseOfLicenseViolation = true;
						DataItemsDb.DeleteDataItem(newTreeNodeItem.Id);
						return false;
					}

					// The row already exists, so a name changed during the copy has to be written
					// back.
					if (saveStartNodeText != newTreeNodeItem.Text)
					{
						//Wihrend des Copy-Vargangs wurde der Objektname für das StartObject verändert.
						//Da dieses Object schon in der DB vorhanden ist, muss die hier auf den neuen Wert erfolgen.
						DataItemsDb.UpdateDataItem(newTreeNodeItem);
					}
				}

				// The key is "New" when the extension is empty and "NewWithExtension" otherwise. A
				// null extension also takes the second branch. Example argument: "@@@@12|Srv2" or
				// "@@@@12|Srv2|ext".
				if (childData.ChangeLogExtension == "")
				{
					// Dynamic items use the overload that also takes the text, type and
					// ExternalIdentifier.
					if (!m_NodeObjectTypes.GetItem(newTreeNodeItem.ObjectType).DynamicDataItems)
					{
						prileno.vCCAPI.Helper.ChangeLogAccessor.ChangeLog.InsertChangeLog(newTreeNodeItem.Id, m_Topic.TopicType, vCCAPI.Modules.ModuleTypes.vCC, vCCAPI.Helper.ChangeLogActions.New, "ChangeLogActions.TreeView.New", "@@@@" + ((int)newTreeNodeItem.ObjectType).ToString() +
							"|" + newTreeNodeItem.Text);
					}
					else
					{
						prileno.vCCAPI.Helper.ChangeLogAccessor.ChangeLog.InsertChangeLog(newTreeNodeItem.Id, newTreeNodeItem.Text, (int)newTreeNodeItem.ObjectType, newTreeNodeItem.ExternalIdentifier, m_Topic.TopicType, vCCAPI.Modules.ModuleTypes.vCC, vCCAPI.Helper.ChangeLogActions.New,
							"ChangeLogActions.TreeView.New", "@@@@" + ((int)newTreeNodeItem.ObjectType).ToString() +
							"|" + newTreeNodeItem.Text);
					}
				}
				else
				{
					if (!m_NodeObjectTypes.GetItem(newTreeNodeItem.ObjectType).DynamicDataItems)
					{
						prileno.vCCAPI.Helper.ChangeLogAccessor.ChangeLog.InsertChangeLog(newTreeNodeItem.Id, m_Topic.TopicType, vCCAPI.Modules.ModuleTypes.vCC, vCCAPI.Helper.ChangeLogActions.New,
							"ChangeLogActions.TreeView.NewWithExtension", "@@@@" + ((int)newTreeNodeItem.ObjectType).ToString() + "|" + newTreeNodeItem.Text + "|" + childData.ChangeLogExtension);
					}
					else
					{
						prileno.vCCAPI.Helper.ChangeLogAccessor.ChangeLog.InsertChangeLog(newTreeNodeItem.Id, newTreeNodeItem.Text, (int)newTreeNodeItem.ObjectType, newTreeNodeItem.ExternalIdentifier, m_Topic.TopicType, vCCAPI.Modules.ModuleTypes.vCC, vCCAPI.Helper.ChangeLogActions.New,
							"ChangeLogActions.TreeView.NewWithExtension", "@@@@" + ((int)newTreeNodeItem.ObjectType).ToString() + "|" + newTreeNodeItem.Text + "|" + childData.ChangeLogExtension);
					}
				}

				#endregion

				// Children are created with the new node as parent. A failure deep down returns
				// false through every level, and items already created stay in place.
				if (childData.NewDialogDataChildCollection != null)
				{
					//Recursive Aufruf
					if (!NewChildNodes(newTreeNodeItem, childData.NewDialogDataChildCollection, copyNode, copySource, generatedName, startInEditMode))
						return false;
				}


				// The field is shared with the recursive calls, so it is cleared only after the
				// children are done.
				tempDetailFormObject = null;
			}
			return true;
		}

		/// <summary>
		/// update the detail form instance, e.g. when item changed from topologie-form
		/// </summary>
		public void UpdateInstance()
		{
			if (m_DetailFormTemplate != null)
			{
				// Returns without updating if the user cancels the save prompt.
				if (!this.LeaveActiveItemPossible())
					return;
				m_DetailFormTemplate.UpdateInstance((TreeNodeItem)FirstSelectedNode.Tag, true);
			}
		}


		/// <summary>
		/// this function is called when a node has been selected
		/// </summary>
		public void TreeViewItemSelected(TreeNodeItem item)
		{
			if (!m_LoadDetailForm)
				return;

			if (vCCAPI.Helper.TraceLogAccessor.TraceLog.TraceActivated)
			{
				vCCAPI.Helper.TraceLogAccessor.TraceLog.LogTrace("TreeNodeItem '" + item.Text + "' selected - ObjectType " + item.ObjectType.ToString());
			}

			try
			{
				// leave if function has just been called
				if (m_LastSelectedTreeNode != null && m_LastSelectedTreeNode.Equals(item))
				{
					if (m_RefreshAction == true) this.CustomizeToolbar();

					// update context menu
					CustomizeContextMenu();
					return;
				}

				// update cursor
				Cursor.Current = Cursors.WaitCursor;

				// update toolbar
				this.CustomizeToolbar();

				bool useCurrentDetailForm = false;

				NodeObjectType nodeObject = m_NodeObjectTypes.GetItem(item.ObjectType);

				if (!nodeObject.Category && !nodeObject.DynamicDataItems)
				{
					// check if DataItem exist
					if (!DataItemsDb.DataItemExist(item.Id))
					{
						MessageBox.Show(this, prileno.vCCCommonLib.Configuration.GetResources.Res("TreeView.ItemNotExist.Warning.Text"), prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.ProductName),
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
						// The type is reset so the next selection builds a new form. Nodes[0]
						// requires the refreshed tree to have at least one root node.
						m_LastSelectedObjectType = vCCAPI.ObjectTypes.None;
						FirstSelectedNode = null;
						this.RefreshTree();
						FirstSelectedNode = m_treeViewDataItems.Nodes[0];
						return;
					}
				}

				// check if nodeObject has defined other nodeObject to use detail form (also for the first form, so the next item of that form keeps it)
				if (nodeObject.UseDetailFormFromObject != vCCAPI.ObjectTypes.None)
				{
					nodeObject = m_NodeObjectTypes.GetItem(nodeObject.UseDetailFormFromObject);
					if (m_DetailFormTemplate != null && m_LastSelectedObjectType == nodeObject.ObjectType && m_LastSelectedTreeNode != null)
					{
						useCurrentDetailForm = true;
					}
				}

				// check if item changed
				if (m_LastSelectedTreeNode != null && m_RefreshAction == false && !useCurrentDetailForm && m_DetailFormTemplate != null)
				{
					m_DetailFormTemplate.TreeNodeItemLeft();
				}

				System.Collections.ArrayList newTabPages = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetObjectTypeTabPages(vCCAPI.ObjectTypes.ObjectTypeMaster);

				if (!nodeObject.Category)
				{
					if (!prileno.vCCCommonLib.Configuration.GetXmlConfiguration.FileMode)
						newTabPages = DataItemsDb.SelectDataItemTabPages(newTabPages, item.Id);
				}

				bool changedTabCollection = true;
				if (!useCurrentDetailForm)
				{
					if (m_LastSelectedTabPageTypes != null && m_LastSelectedTabPageTypes.Count == newTabPages.Count)
					{
						bool foundTab = false;
						foreach (TabPageType tabPage in newTabPages)
						{
							foundTab = false;
							foreach (ExtendedTabPageParameter tabTypeId in m_LastSelectedTabPageTypes)
							{
								if (tabPage.Equals(tabTypeId))
								{
									foundTab = true;
									break;
								}
							}
							if (!foundTab)
							{
								changedTabCollection = true;
								break;
							}
						}
						if (foundTab)
						{
							changedTabCollection = false;
						}
					}

					// m_LastSelectedTreeNode is set together with m_LastSelectedTabPageTypes
					// below, so it is not null here. A change of object type forces a new form
					// even when the tab pages match.
					if (m_LastSelectedTabPageTypes != null && m_LastSelectedTreeNode.ObjectType != item.ObjectType)
					{
						changedTabCollection = true;
					}

					// create new detail form object?
					if (m_LastSelectedTabPageTypes != null && changedTabCollection == false)
					{
						// useOldControl
						m_DetailFormTemplate.UpdateInstance(item);
						m_DetailFormTemplate.AfterDock();
					}
					else
					{
						// The old form is disposed only after the new one is built and its tab is
						// preselected.
						DetailFormObject oldDetailForm = m_DetailFormTemplate;
						// create newControl
						m_DetailFormTemplate = new DetailFormObject(nodeObject, item, this, m_TreeNodeHelper, m_NodeObjectTypes, newTabPages, true);
						m_DetailFormTemplate.DetailUserControl.Dock = DockStyle.Fill;
						// The new form replaces the old one in the detail panel, which stays hidden until then.
						m_DetailPanel.Controls.Clear();
						m_DetailPanel.Controls.Add(m_DetailFormTemplate.DetailUserControl);
						m_DetailPanel.Visible = true;

						m_PreSelectTabPageType.Id = m_PreSelectTabPage;
						m_DetailFormTemplate.SelectTabPage(m_PreSelectTabPageType);
						if (oldDetailForm != null) { oldDetailForm.Dispose(); oldDetailForm = null; }
					}

					m_LastSelectedTreeNode = item;
					if (m_LastSelectedTabPageTypes == null)
					{
						m_LastSelectedTabPageTypes = new List<ExtendedTabPageParameter>();
					}
					// The list is rebuilt from the new pages so that the next selection can
					// compare against it.
					m_LastSelectedTabPageTypes.Clear();
					foreach (TabPageType tabType in newTabPages)
					{
						ExtendedTabPageParameter ep = new ExtendedTabPageParameter();
						ep.TabPageType = tabType.Id;
						ep.TemplateId = tabType.TemplateId;
						ep.VersionId = tabType.VersionId;
						ep.RoleId = tabType.RoleId;
						m_LastSelectedTabPageTypes.Add(ep);

					}
					m_LastSelectedObjectType = nodeObject.ObjectType;
				}
				else
				{
					// useOldControl
					m_DetailFormTemplate.UpdateInstance(item);
					m_PreSelectTabPageType.Id = m_PreSelectTabPage;
					m_DetailFormTemplate.SelectTabPage(m_PreSelectTabPageType);
					m_LastSelectedTreeNode = item;
					m_LastSelectedObjectType = nodeObject.ObjectType;
				}

				// update context menu
				CustomizeContextMenu();

				// update toolbar
				this.CustomizeToolbar();

				// load child objects
				if (nodeObject.LoadChildsOnSelect)
				{
					LoadChildsForItem(item, nodeObject);
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			return;
		}

		/// <summary>
		/// load child objects in node
		/// </summary>
		private void LoadChildsForItem(TreeNodeItem item, NodeObjectType nodeObjectType)
		{
			// Initialisation runs only once per item. If it fails, Initialized stays false and it
			// is tried again on the next selection. FirstSelectedNode is taken to be this item's
			// node.
			if (item.Initialized == false)
			{
				if (prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.InitializeTreeNodeItem(nodeObjectType, item))
				{
					item.Initialized = true;

					if (m_DetailFormTemplate != null)
					{
						m_DetailFormTemplate.TreeNodeItemInitialized();
					}
					FirstSelectedNode.Text = item.Text;

					m_TreeNodeHelper.CreateChildTreeNodeItemsForDataItem(nodeObjectType, item, false, false);

					foreach (TreeNodeItem childItem in item.ChildTreeNodeItems)
					{
						FirstSelectedNode.Nodes.Add(prileno.vCCCommonLib.Helper.TreeNodeHelper.CreateTreeNode(childItem));
					}
					item.TreeNode.Expand();
				}

			}
		}

		private void CustomizeContextMenu()
		{
			List<ToolStripItem> removeItems = null;

			// Items are collected first and removed afterwards, because the Items collection
			// cannot change while it is being enumerated.
			foreach (ToolStripItem ctsItem in contextMenuStrip1.Items)
			{
				// remove all items not tagged "Always"
				bool removeItem = true;
				try
				{
					// A null Tag casts to null and the item is removed. A non-string Tag throws,
					// the exception is caught and the item is removed too.
					if ((string)ctsItem.Tag == "Always")
					{
						removeItem = false;
					}
				}
				catch (Exception)
				{
				}
				if (removeItem)
				{
					if (removeItems == null) removeItems = new List<ToolStripItem>();
					removeItems.Add(ctsItem);
				}
			}

			if (removeItems != null)
			{
				foreach (ToolStripItem ctsItem in removeItems)
				{
					contextMenuStrip1.Items.Remove(ctsItem);
				}
			}

			if (m_DetailFormTemplate != null)
			{
				List<ToolStripItem> itemsFromTabPages = m_DetailFormTemplate.GetToolStripItemsFromTabPages();
				if (itemsFromTabPages != null)
				{
					int i = 0;
					foreach (ToolStripItem ctsItem in itemsFromTabPages)
					{
						if (ctsItem.Tag != null && ctsItem.Tag.ToString().ToUpper() == "PROPERTIES")
						{
							if (ctsItem.Enabled == true)
							{
								contextMenuStrip1.Items.Add(new System.Windows.Forms.ToolStripSeparator());
								contextMenuStrip1.Items.Add(ctsItem);
							}
						}
						else
						{
							// The separator is put at index 0 first, then the first item is
							// inserted before it. Example: tab items A and B end up as A, B,
							// separator, then the kept "Always" items.
							if (i == 0)
							{
								contextMenuStrip1.Items.Insert(0, new System.Windows.Forms.ToolStripSeparator());
							}
							contextMenuStrip1.Items.Insert(i, ctsItem);
							i++;
						}
					}
				}
			}
		}

		public bool LeaveActiveItemPossible()
		{
			if (m_LeaveActiveItemPossibleOverride)
				return true;

			if (m_DetailFormTemplate == null)
				return true;

			if (FirstSelectedNode == null)
				return true;

			TreeNodeItem treeNodeItem = (TreeNodeItem)GetSelectedTreeNode().Tag;
			NodeObjectType nodeObj = m_NodeObjectTypes.GetItem(treeNodeItem.ObjectType);

			if (nodeObj.ViewType == DetailFormViewTypes.Summarizing)
			{
				return true;
			}

			// An item locked by another user cannot have been edited here, so no prompt is needed.
			if (nodeObj.LockObjectType > ObjectTypes.None && !treeNodeItem.LockedByCurrentUser)
			{
				return true;
			}


			bool saving = false;
			try
			{
				this.Cursor = Cursors.WaitCursor;


				// An exception during the check is swallowed, and the method then returns true.
				// One during the save returns false, so the user stays on the item and can save
				// again or discard the changes.
				bool changed = m_DetailFormTemplate.TreeNodeItemChanged(true);

				if (changed)
				{
					DialogResult res = MessageBox.Show(string.Format(prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.MessageBoxDataChangedText), treeNodeItem.Text), prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.ProductName),
						MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Warning);
					// Yes returns the save result. No discards the changes and falls through to
					// true. Cancel returns false and keeps the user on the item.
					if (res == DialogResult.Yes)
					{
						saving = true;
						bool resSave = m_DetailFormTemplate.TreeNodeItemSave();

						//Prüfen, ob der Text den der Anwender für den Baumknon angenommen hat,
						//bereits im Baum als Anzeige vorhandenen ist.
						if (resSave && treeNodeItem.TreeNode.Text != treeNodeItem.Text)
						{
							//Es wird erfolgreich gespeichert (bzw. gesichert )und der Anwender hat den Objektnamen verändert
							//-> Muss auch im Baum auf der linken Seite bekannt gemacht werden
							treeNodeItem.TreeNode.Text = treeNodeItem.Text;
						}

						return resSave;
					}
					else if (res == DialogResult.Cancel)
					{
						return false;
					}
				}
			}
			catch (Exception)
			{
				if (saving)
					return false;
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
			return true;
		}

		private System.Windows.Forms.TreeNode GetTreeNodeAtMousePointer()
		{
			System.Drawing.Point pt = System.Windows.Forms.Control.MousePosition;
			// MousePosition is in screen coordinates. Returns null when no node is under the
			// pointer.
			return m_treeViewDataItems.GetNodeAt(m_treeViewDataItems.PointToClient(pt));
		}

		private System.Windows.Forms.TreeNode GetLastClickedTreeNode()
		{
			return m_LastClickedTreeNode;
		}

		public System.Windows.Forms.TreeNode GetSelectedTreeNode()
		{
			return FirstSelectedNode;
		}

		public List<System.Windows.Forms.TreeNode> GetSelectedTreeNodes()
		{
			List<System.Windows.Forms.TreeNode> nodes = new List<System.Windows.Forms.TreeNode>();

			// Falls back to the single selected node, and returns an empty list when nothing is
			// selected.
			if (SelectedNodes.Count == 0)
			{
				if (FirstSelectedNode != null)
					nodes.Add(FirstSelectedNode);
			}
			else
			{
				foreach (System.Windows.Forms.TreeNode node in SelectedNodes)
				{
					nodes.Add(node);
				}
			}
			return nodes;
		}
		#endregion

	}
}
