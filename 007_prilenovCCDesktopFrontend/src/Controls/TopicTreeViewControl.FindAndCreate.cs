/*
 * Deletes, searches and creates entries in the topic tree control, with slow deletes and creates
 * handed to background workers. DeleteTreeNode runs every check and confirmation on the UI thread
 * and only then starts backgroundWorkerDeleteItems with the collected parameters. NewTreeNode and
 * NewTreeNodeChilds build a CreateItemsParameter, and PrePareNewChildThread disables the tree and
 * starts backgroundWorkerNewItems. Its DoWork calls NewChildNodes, ProgressChanged drives a
 * progress dialog, and RunWorkerCompleted attaches the created nodes under FirstSelectedNode. The
 * handlers share m_ProgressInfo, m_CreateNodesActive and m_StopCreateBecauseOfLicenseViolation,
 * and FindInTreeView searches node text depth-first starting after the current selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

using prileno.vCCAPI.NewDialog;



using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Configuration;

using prileno.vCCCommonLib.ModuleAccess;


using prileno.vCCCommonLib.ExceptionHandler;

using prileno.vCCCommonLib.Dialogs;
using prileno.vCCAPI;

namespace prileno.vCCDesktopFrontend.Controls
{
   public partial class TopicTreeViewControl : System.Windows.Forms.UserControl,  ITopicTreeView
	{
		#region Event-Method's (private)

		/// <summary>
		/// Walks deleteItems in order and skips any node whose TabPageSecurityType is not FULL.
		/// Each remaining node passes lock checks and a confirmation, then gets a
		/// DeleteItemsParameter. A blocking lockable child, or any exception, returns before the
		/// worker starts, so nothing in the list is deleted. The worker starts only after every
		/// dialog has been answered.
		/// </summary>
		private void DeleteTreeNode(List<TreeNodeItem> deleteItems, bool areYouSureQuestion)
      {
          try
          {
              // Both the control's Cursor and Cursor.Current are set, so the wait cursor appears
              // at once and stays over the control; the finally block restores both.
              Cursor = Cursors.WaitCursor;
              Cursor.Current = Cursors.WaitCursor;

              DeleteItemsParameterList deleteParameterList = new DeleteItemsParameterList();

              // The UI culture travels inside the parameter object, as it does for the new-items
              // worker, because a worker thread does not take over the caller's culture.
              deleteParameterList.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

              foreach (TreeNodeItem node in deleteItems)
              {
                  NodeObjectType nodeObjectType = m_NodeObjectTypes.GetItem(node.ObjectType);

                  if (node.TabPageSecurityType == prileno.vCCAPI.TabPage.TabPageSecurityTypes.FULL)
                  {
                      try
                      {
                          Boolean allChildsUnLocked = true;

                          // For each ancestor returned here, a lockable type (LockObjectType > 0)
                          // that does not lock without children means the children are locked
                          // together with it.
                          List<ITreeNodeItem> parentTreeNodes = TreeNodeHelper.GetParentTreeNodes(ObjectTypes.None, node, true);
                          foreach (ITreeNodeItem pNode in parentTreeNodes)
                          {
                              NodeObjectType nPType = m_NodeObjectTypes.GetItem(pNode.ObjectType);
                              if (nPType.LockObjectType > 0 && !nPType.LockWithoutChilds)
                              {
                                  allChildsUnLocked = false;
                              }
                          }

                          // The per-child check runs only when no such ancestor exists. If
                          // ModuleAccessor refuses deletion with locked children, the first
                          // lockable child found shows a warning and aborts the whole batch.
                          if (allChildsUnLocked)
                          {
                              // Erst testen, ob eine Löschung erlaubt ist
                              if (!ModuleAccessor.DeleteTreeNodeItemWithLockChilds(nodeObjectType, node))
                              {
                                  List<ITreeNodeItem> childs = TreeNodeHelper.GetTreeNodeChilds(null, node);
                                  foreach (TreeNodeItem nChild in childs)
                                  {
                                      NodeObjectType nChildType = m_NodeObjectTypes.GetItem(nChild.ObjectType);
                                      if (nChildType.LockObjectType > 0)
                                      {
                                          MessageBox.Show(this, GetResources.Res("TreeView.MessageBox.ItemCannotDeleteWithChilds.Text"), GetResources.Res("General.MessageBox.Warning.Title"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                          return;
                                      }
                                  }
                              }
                          }

                          DialogResult result;

                          // There are three confirmation cases. When areYouSureQuestion is false,
                          // no dialog appears. With one item, the wording depends on whether it
                          // has children. With several items, a single multi-item question is
                          // asked at the first FULL node.
                          if (!areYouSureQuestion)
                          {
                              result = DialogResult.Yes;
                          }
                          else if (deleteItems.Count == 1)
                          {
                              if (node.ChildTreeNodeItems != null && node.ChildTreeNodeItems.Count > 0)
                              {
                                  result = MessageBox.Show(this, GetResources.Res("TreeView.MessageBox.ItemDeleteWithChilds.Text"), prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.Question), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                              }
                              else
                              {
                                  result = MessageBox.Show(this, GetResources.Res("TreeView.MessageBox.ItemDelete.Text"), prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.Question), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                              }
                          }
                          else
                          {

                              result = MessageBox.Show(this, GetResources.Res("TreeView.MessageBox.MultiItemDelete.Text"), prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.Question), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                              // Answering Yes clears areYouSureQuestion, so later nodes take the
                              // no-dialog branch. For example, with three nodes the user answers
                              // once and all three are collected.
                              if (result == DialogResult.Yes)
                              {
                                  areYouSureQuestion = false;
                              }

                              // No is asked at the first FULL node, so breaking out leaves the
                              // list empty and no delete is started.
                              if (result == DialogResult.No)
                              {
                                  break;
                              }
                          }

                          if (result == DialogResult.Yes)
                          {
                              List<ITreeNodeItem> deleteNodes;

                              // Unless the type deletes without children, the node's descendants
                              // go into the list first and the node itself is appended last.
                              if (!nodeObjectType.DeleteWithoutChilds)
                                  deleteNodes = TreeNodeHelper.GetTreeNodeChilds(null, node);
                              else
                                  deleteNodes = new List<ITreeNodeItem>();

                              deleteNodes.Add(node);

                              // A detail form object is built for each node only to get that
                              // node's delete options. It overwrites the tempDetailFormObject
                              // field each time.
                              tempDetailFormObject = new DetailFormObject(nodeObjectType, node, this, m_TreeNodeHelper, m_NodeObjectTypes, null, false);
                              Hashtable deleteOptions = tempDetailFormObject.TreeNodeItemSetDeleteOptions();

                              DeleteItemsParameter deleteParameter = new DeleteItemsParameter();
                              deleteParameter.DeleteList = deleteNodes;
                              deleteParameter.DeleteOptions = deleteOptions;
                              deleteParameterList.List.Add(deleteParameter);
                          }
                      }
                      // Falls beim Löschen Fehler auftreten.
                      catch (Exception ex)
                      {
                          // Returning here also drops the nodes already collected, because the
                          // worker is never started.
                          vCCException.LogError(vCCExceptionType.ErrorDontAllowContinue, ex, vCCExceptionSource.GUI, "Error deleting items", true);
                          return;
                      }
                  }
              }

              // --- Erst nach den Confirm-Dialogen das Feedback anzeigen...
              m_ProgressInfo = null;

              // The worker starts only if at least one node was collected. That does not happen
              // when no node had FULL security or the user answered No. The tree is disabled first
              // so it cannot be changed while the asynchronous delete runs.
              if (deleteParameterList.List.Count > 0)
              {
                  TreeViewDataItems.Enabled = false;

                  this.backgroundWorkerDeleteItems.RunWorkerAsync(deleteParameterList);
              }
          }
          catch (Exception ex)
          {
              vCCException.LogError(vCCExceptionType.ErrorDontAllowContinue, ex, vCCExceptionSource.GUI, "Error deleting items", true);
          }
          finally
          {
              Cursor = Cursors.Default;
              Cursor.Current = Cursors.Default;
          }

      }
      #endregion

		#region Methods (public)

      /// <summary>
      /// Searches depth-first in pre-order. foundSelected is shared by reference across the whole
      /// walk and turns true once the selected node has been passed. A text match counts only while
      /// it is true. The match test comes before the IsSelected test, so the selected node itself
      /// is never returned unless the flag started out true.
      /// </summary>
      public TreeNode FindInTreeView(TreeNode startNode, String text, bool caseSensitive, bool seachDownDirection, ref bool foundSelected)
      {
          // Case-insensitive search uppercases both strings with ToUpper. An empty search text
          // matches every node, because IndexOf with an empty string returns 0.
          if (!caseSensitive)
              text = text.ToUpper();

          string nodeText = startNode.Text;

          if (!caseSensitive)
              nodeText = nodeText.ToUpper();

          if (nodeText.IndexOf(text) >= 0)
          {
              if (foundSelected)
              {
                  return startNode;
              }
          }

          if (startNode.IsSelected)
              foundSelected = true;

          // Example: root R has children A (selected), B "Foo" and C "Foo", and the search is for
          // "foo". R and A do not match, A sets the flag, and B is returned. C is never reached.
          foreach (TreeNode subNode in startNode.Nodes)
          {
              TreeNode foundNode = FindInTreeView(subNode, text, caseSensitive, seachDownDirection, ref foundSelected);
              // A non-null result from a subtree ends the search and is passed straight up.
              if (foundNode != null)
              {
                  if (foundSelected)
                  {
                      return foundNode;
                  }
                  else if (foundNode.IsSelected)
                  {
                      foundSelected = true;
                  }
              }
          }
          // Null means no qualifying match in this subtree. The flag may still have been set
          // through the ref parameter, so later siblings continue correctly.
          return null;
      }

      /// <summary>
      /// Root nodes are searched in order with one shared flag. ignoreSelected = true treats the
      /// selection as already passed, so the first match from the top is returned. The search does
      /// not wrap, so matches above the selected node are not found. A hit becomes
      /// FirstSelectedNode.
      /// </summary>
      public TreeNode FindInTreeView(String text, bool caseSensitive, bool searchDownDirection, bool ignoreSelected)
      {
          bool foundSelectedNode = ignoreSelected;

          foreach (TreeNode node in m_treeViewDataItems.Nodes)
          {
              TreeNode foundNode = FindInTreeView(node, text, caseSensitive, searchDownDirection, ref foundSelectedNode);
              if (foundNode != null)
              {
                  FirstSelectedNode = foundNode;
                  return foundNode;
              }
          }

          return null;
      }

      /// <summary>
      /// Clears both the remembered node and its tab page types, so neither value is taken from the
      /// previous selection.
      /// </summary>
      public void ResetLastSelectedTreeNode()
      {
          this.m_LastSelectedTreeNode = null;

          this.m_LastSelectedTabPageTypes = null;
      }


      /// <summary>
      /// Optionally clears FirstSelectedNode, then tells the loaded detail form template, if any,
      /// that its item was left.
      /// </summary>
      public void LeaveSelectedTreeNode(bool resetLastSelectedNode)
      {
          if (resetLastSelectedNode)
          {
              FirstSelectedNode = null;
          }

          if (m_DetailFormTemplate != null)
          {
              m_DetailFormTemplate.TreeNodeItemLeft();
          }
      }

      /// <summary>
      /// After giving the tree focus, this re-runs selection handling for the current node so the
      /// detail view matches it. The node's Tag must be a TreeNodeItem.
      /// </summary>
      public void SetFocusOnTreeView()
      {
          m_treeViewDataItems.Select();
          
          if (FirstSelectedNode != null)
          {
              TreeViewItemSelected((TreeNodeItem)FirstSelectedNode.Tag);
          }
      }
      #endregion

		#region Methods (private)
      /// <summary>
      /// Custom new dialogs get this method as their ValidateNewData delegate, so they can check a
      /// proposed name. A temporary TreeNodeItem carrying only the object type lets
      /// CheckItemTextRules apply that type's text rules.
      /// </summary>
      public ValidateResults PreValidateNewData(NewDialogData data, bool showWarningMessage, bool showCancelButton)
      {
          TreeNodeItem item = new TreeNodeItem();
          item.ObjectType = data.ObjectType;

          return CheckItemTextRules(item, data.NewText, null, showWarningMessage, false, showCancelButton);
      }

      /// <summary>
      /// Gets the license limit for the type, using MaxServers or MaxClients instead for those two
      /// types. int.MaxValue means unlimited. Returns false after a warning when either the
      /// per-type limit or the total object limit is already reached.
      /// </summary>
      private bool CheckNewTreeNodeForValidLicense(ObjectTypes objectType)
      {
          // Gibt es von diesem Objekttyp überhaupt eine Lizenz
          int max = ModuleAccessor.License.GetMaxAmountForObjectType((int)objectType);
          if (objectType == ObjectTypes.vBM_DataItemsServer)
              max = ModuleAccessor.License.MaxServers;
          if (objectType == ObjectTypes.vCM_DataItemsClient)
              max = ModuleAccessor.License.MaxClients;

          int maxObjects = ModuleAccessor.License.MaxObjects;

          // Counts are read from the database only when at least one limit is finite.
          if (max != int.MaxValue || maxObjects != int.MaxValue)
          {
              // Falls ja, darf dieser Typ nicht über der Lizenz liegen
              int current, currentObj;

              NodeObjectType n = m_NodeObjectTypes.GetItem(objectType);

              // Servers are counted as managed servers and dynamic types through ModuleAccessor.
              // All other types are counted per object type in DataItemsDb.
              if (objectType == ObjectTypes.vBM_DataItemsServer)
              {
                  current = ModuleAccessor.GetManagedServerAmount();
                  currentObj = DataItemsDb.GetObjectAmount();
              }
              else if (n.DynamicDataItems)
              {
                  current = ModuleAccessor.GetDynamicDataItemAmount(n);
                  currentObj = 1; // Hier wird keine Objektprüfung vorgenommen
              }
              else
              {
                  current = DataItemsDb.GetObjectTypeAmount(objectType);
                  currentObj = DataItemsDb.GetObjectAmount();
              }


              // The comparison is >= because the count is taken before the new item exists. For
              // example, with max = 10 and current = 10, adding an eleventh item is refused.
              if ((max != int.MaxValue && current >= max) ||
                  (maxObjects != int.MaxValue && currentObj >= maxObjects))
              {
                  MessageBox.Show(GetResources.ResError("MessageBox.MaxObjectAmount.Text"), prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.Question), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  return false;
              }
          }

          return true;
      }


      /// <summary>
      /// Resolves the object type from the menu text among the data items allowed under the active
      /// node's type. The entries then come either from a custom dialog loaded by reflection or
      /// from the default path. The default path uses the menu text as a generated name and starts
      /// label editing. Both paths end in PrePareNewChildThread.
      /// </summary>
      private void NewTreeNode(TreeNode activeNode, string text)
      {
          ObjectTypes objectType = m_NodeObjectTypes.GetItemByNewText(text, GetTreeNodeType(activeNode).AllowedDataItems).ObjectType;

          NodeObjectType nodeObjectType = m_NodeObjectTypes.GetItem(objectType);


          bool startInEditMode = false;
          bool generatedName = false;
          bool copyTreeNodeItem = false;

          TreeNodeItem copyTreeNodeItemSource = null;

          // Server and client types skip the license check at this point.
          switch (objectType)
          {
              case ObjectTypes.vBM_DataItemsServer:
              case ObjectTypes.vCM_DataItemsClient:
                  break;
              default:
                  if (!CheckNewTreeNodeForValidLicense(objectType))
                  {
                      return;
                  }
                  break;
          }

          List<NewDialogData> newList = new List<NewDialogData>();


          if (!String.IsNullOrEmpty(nodeObjectType.CustomNewDialogClass))
          {
              // Loads the assembly from its configured path and creates the class by name,
              // ignoring case. The cast throws InvalidCastException if the class does not
              // implement ICustomNewDialog. The dialog gets its type, the validation delegate and
              // the active item before StartDialog.
              System.Reflection.Assembly adhocDlls = System.Reflection.Assembly.LoadFrom(nodeObjectType.CustomNewDialogAssembly);
              object objInstance = adhocDlls.CreateInstance(nodeObjectType.CustomNewDialogClass, true);

              ICustomNewDialog newDialog = (ICustomNewDialog)objInstance;

              newDialog.NodeObjectType = nodeObjectType;
              newDialog.ValidateNewData = new ValidateNewData(PreValidateNewData);
              newDialog.CurrentTreeNodeItem = (ITreeNodeItem)activeNode.Tag;

              Type classType = adhocDlls.GetType(nodeObjectType.CustomNewDialogClass, true);

              DialogResult customNewDialogResult = newDialog.StartDialog();

              // Any result other than OK cancels creation, and no worker is started.
              if (customNewDialogResult != DialogResult.OK)
              {
                  return;
              }

              bool newWasDone = false;

              // Three result shapes are checked in order. First, a list dialog with CreateByList
              // supplies the whole list. Next, a copy dialog with CreateOnCopyItem yields one copy
              // entry. Otherwise the dialog's single NewData entry is used.
              if (typeof(ICustomNewDialogList).IsInstanceOfType(objInstance))
              {
                  ICustomNewDialogList listDialog = (ICustomNewDialogList)objInstance;

                  if (listDialog.CreateByList)
                  {
                      newList = listDialog.NewDialogDataList;
                      newWasDone = true;
                  }

              }

              if (!newWasDone)
              {
                  if (typeof(ICustomNewDialogCopy).IsInstanceOfType(objInstance))
                  {
                      ICustomNewDialogCopy copyDialog = (ICustomNewDialogCopy)objInstance;

                      if (copyDialog.CreateOnCopyItem)
                      {
                          // A copy entry takes its object type and tab pages from the source item
                          // with IdToCopy, and its text and description from the dialog.
                          copyTreeNodeItemSource = DataItemsDb.GetDataItemById(copyDialog.IdToCopy);

                          NewDialogData newDialogData = new NewDialogData();

                          newDialogData.ObjectType = copyTreeNodeItemSource.ObjectType;

                          newDialogData.NewText = newDialog.NewData.NewText;
                          newDialogData.NewDescription = newDialog.NewData.NewDescription;
                          newDialogData.TabPages = DataItemsDb.SelectDataItemTabPages(null, copyDialog.IdToCopy);
                          newDialogData.CopySourceItem = copyTreeNodeItemSource;



                          newList.Add(newDialogData);

                          copyTreeNodeItem = true;
                      }
                  }
              }

              if (!newWasDone && !copyTreeNodeItem)
              {
                  // The object type resolved from the menu text overrides whatever type the
                  // dialog's NewData carried.
                  NewDialogData newDialgData = ((ICustomNewDialog)objInstance).NewData;
                  newDialgData.ObjectType = objectType;

                  newList.Add(newDialgData);
              }

          }
          else
          {
              NewDialogData newDialogData = new NewDialogData();

              newDialogData.ObjectType = objectType;
              newDialogData.NewText = text;

              newList.Add(newDialogData);

              generatedName = true;
              startInEditMode = true;
          }


          CreateItemsParameter parameter = new CreateItemsParameter();
          parameter.StartTreeNodeItem = (TreeNodeItem)activeNode.Tag;
          parameter.NodeObjectType = nodeObjectType;
          parameter.NewItems = newList;
          parameter.CopyTreeNodeItem = copyTreeNodeItem;
          parameter.CopyTreeNodeItemSource = copyTreeNodeItemSource;
          parameter.GeneratedName = generatedName;
          parameter.StartInEditMode = startInEditMode;
          // newList[0] throws when the list is empty. The empty catch then leaves
          // DoNotSelectFirstNode at its default.
          try
          {
              parameter.DoNotSelectFirstNode = newList[0].DoNotSelectFirstNode;
          }catch(Exception){}

          PrePareNewChildThread(parameter);

      }

      /// <summary>
      /// Queues the given children under startItem without dialogs or license checks. The node
      /// object type of the first child is used for the whole batch.
      /// </summary>
      public void NewTreeNodeChilds(ITreeNodeItem startItem, List<NewDialogData> childs)
      {
          CreateItemsParameter parameter = new CreateItemsParameter();

          parameter.StartTreeNodeItem = (TreeNodeItem)startItem;

          if (childs != null && childs.Count > 0)
          {
              parameter.NodeObjectType = m_NodeObjectTypes.GetItem(childs[0].ObjectType);
          }
          parameter.NewItems = childs;

          parameter.CopyTreeNodeItem = false;
          parameter.CopyTreeNodeItemSource = null;
          parameter.GeneratedName = false;
          parameter.StartInEditMode = false;
          try
          {
              parameter.DoNotSelectFirstNode = childs[0].DoNotSelectFirstNode;
          }
          catch (Exception) { }

          PrePareNewChildThread(parameter);
      }

      /// <summary>
      /// The tree is disabled because the completion handler attaches the new nodes under
      /// FirstSelectedNode, so the selection must not change while the worker runs. m_ProgressInfo
      /// is reset so the first progress report opens a fresh dialog. m_CreateNodesActive stays true
      /// until the completion handler clears it on both of its paths. RunWorkerAsync throws if the
      /// worker is already busy.
      /// </summary>
      private void PrePareNewChildThread(CreateItemsParameter param)
      {
          Cursor.Current = Cursors.WaitCursor;
          Cursor = Cursors.WaitCursor;

          TreeViewDataItems.Enabled = false;

          SaveTreeViewStateForUser(false);

          param.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

          m_ProgressInfo = null;

          m_CreateNodesActive = true;
          this.backgroundWorkerNewItems.RunWorkerAsync(param);


      }

      /// <summary>
      /// Runs on the UI thread. The first report creates the dialog, binds it to the worker and
      /// opens it modally. While it is open, its message loop delivers later reports, which take
      /// the else branch and only update it. The completion handler closes the dialog.
      /// </summary>
      private void backgroundWorkerNewItems_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (this.m_ProgressInfo == null)
			{
             m_ProgressInfo = new DialogProgessInfo();
				m_ProgressInfo.AssignedBackgroundWorker = this.backgroundWorkerNewItems;
				m_ProgressInfo.Title = GetResources.Res("TopicTreeViewControl.NewItems.Title");
				m_ProgressInfo.UpdateProgess(this.insertProgressText, e.ProgressPercentage);
				m_ProgressInfo.ShowDialog();
			}
			else
			{
				m_ProgressInfo.UpdateProgess(this.insertProgressText, e.ProgressPercentage);
				m_ProgressInfo.Refresh();
			}
		}

      /// <summary>
      /// e.Result is the parameter object that DoWork stored before doing any work, so it is
      /// available even when creation threw.
      /// </summary>
      private void backgroundWorkerNewItems_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
          TreeViewDataItems.Enabled = true;

          CreateItemsParameter param = (CreateItemsParameter)e.Result;

          // On failure the progress details are shown before logging. The error is logged only
          // when the stop was not caused by a license violation. Cursor and m_CreateNodesActive
          // are reset by hand because this return sits outside the try/finally.
          if (!param.Successful)
          {
              if (m_ProgressInfo != null)
                  m_ProgressInfo.ShowDetails();
              if (!m_StopCreateBecauseOfLicenseViolation)
              {
                  vCCException.LogError(vCCExceptionType.ErrorDontAllowContinue, vCCExceptionSource.GUI, GetResources.ResError("TopicTreeViewControl.ErrorOnCreate.Text"), "", true);
              }
              if (m_ProgressInfo != null)
                  m_ProgressInfo.Close();
              Cursor = Cursors.Default;
              Cursor.Current = Cursors.Default;
              m_CreateNodesActive = false;
              return;
          }
          
          try
          {
              if (m_ProgressInfo != null)
                  m_ProgressInfo.Close();
              Cursor = Cursors.WaitCursor;
              Cursor.Current = Cursors.WaitCursor;
              
              // New nodes are attached under FirstSelectedNode, the selection kept unchanged while
              // the disabled tree waited, and not under param.StartTreeNodeItem.
              TreeNodeItem parentItem = (TreeNodeItem)FirstSelectedNode.Tag;
              NodeObjectType parentNodeObjectType = m_NodeObjectTypes.GetItem(parentItem.ObjectType);


              TreeNode createdNode = null;

              foreach (NewDialogData data in param.NewItems)
              {
                  NodeObjectType nodeObjectType = m_NodeObjectTypes.GetItem(data.ObjectType);

                  m_NodeObjectTypes.GetItem(param.StartTreeNodeItem.ObjectType);

                  TreeNodeItem newTNI;

                  // Stored types are re-read from the database by the DataItemId the worker filled
                  // in. Dynamic types use the object the worker put into NewExtensionObject. Null
                  // results are skipped.
                  if (!nodeObjectType.DynamicDataItems)
                  {
                      newTNI = DataItemsDb.GetDataItemById(data.DataItemId);
                  }
                  else
                  {
                      newTNI = (TreeNodeItem)data.NewExtensionObject;
                  }

                  if (newTNI != null)
                  {
                      newTNI.ParentTreeNodeItem = parentItem;
                      // The parent's child list receives the item built by
                      // CreateTreeNodeItemDataItem, while the visible node is created from newTNI.
                      parentItem.ChildTreeNodeItems.Add(m_TreeNodeHelper.CreateTreeNodeItemDataItem(nodeObjectType, newTNI, false, false));

                      // Unless the parent's type locks without children, each new item copies the
                      // parent's lock state so it shows as locked together with the parent.
                      if (parentItem != null && !parentNodeObjectType.LockWithoutChilds)
                      {
                          newTNI.Locked = parentItem.Locked;
                          newTNI.LockedBy = parentItem.LockedBy;
                          newTNI.LockedByCurrentUser = parentItem.LockedByCurrentUser;
                          newTNI.LockedDateTime = parentItem.LockedDateTime;
                      }

                      TreeNode newNode = TreeNodeHelper.CreateTreeNode(newTNI);

                      // Only the first created node is remembered; it is the one later selected,
                      // locked or edited.
                      if (createdNode == null)
                      {
                          createdNode = newNode;
                      }

                      FirstSelectedNode.Nodes.Add(newNode);
                      newNode.EnsureVisible();
                      newNode.ExpandAll();
                  }
              }

              // If nothing was created, returning here still runs the finally block, which resets
              // the cursor and m_CreateNodesActive.
              if (createdNode == null)
                  return;


              NodeObjectType nodType = m_NodeObjectTypes.GetItem(((ITreeNodeItem)createdNode.Tag).ObjectType);
              NodeObjectType nodType2 = m_NodeObjectTypes.GetItem(((ITreeNodeItem)FirstSelectedNode.Tag).ObjectType);

              m_LoadDetailForm = true;

              // From here on, FirstSelectedNode is either the first new node or, if the first
              // entry asked for it, still the parent.
              if (!param.DoNotSelectFirstNode)
              {
                  FirstSelectedNode = createdNode;
              }

              if (!param.CopyTreeNodeItem)
              {
                  m_DetailFormTemplate.TreeNodeItemCreateStructureComplete(param.NewItems[0].NewExtensionObject);
              }


              // The detail form is refreshed only without multi-select and only when the new
              // node's type equals the type of the node now selected. In locked mode the current
              // user must already hold the lock.
              if (!m_MultiSelectActive && nodType.ObjectType == nodType2.ObjectType)
              {
                  if (!param.StartInLockedMode ||
                      ((TreeNodeItem)FirstSelectedNode.Tag).LockedByCurrentUser)                      // wenn Item vom User gesperrt ist 
                  {
                      m_DetailFormTemplate.UpdateInstance((TreeNodeItem)FirstSelectedNode.Tag, true);
                  }
              }

              // StartInLockedMode was set by DoWork for lockable types; such an item is locked for
              // the current user unless it already is.
              if (param.StartInLockedMode && !((TreeNodeItem)FirstSelectedNode.Tag).LockedByCurrentUser)
              {
                  LockTreeNode((TreeNodeItem)FirstSelectedNode.Tag, false, true, LockAction.Lock);
              }

              // Only default-path creation sets StartInEditMode. Label editing then opens so the
              // generated name can be replaced, and m_LabelEdit is set before BeginEdit so it is
              // already true when the edit starts.
              if (param.StartInEditMode)
              {
                  m_LabelEdit = true;
                  FirstSelectedNode.BeginEdit();
              }
          }
          // Falls beim Aktualisieren Fehler autreten.
          catch (Exception ex)
          {
              vCCException.LogError(vCCExceptionType.ErrorDontAllowContinue, ex, vCCExceptionSource.GUI, GetResources.ResError("TopicTreeView.CreateTreeNode.Text"), true);
          }
          finally
          {

              Cursor = Cursors.Default;
              Cursor.Current = Cursors.Default;

              m_CreateNodesActive = false;
          }
      }

      /// <summary>
      /// Runs on a worker thread and applies the caller's UI culture so resource strings match it.
      /// e.Result is set first, and Successful is reset before NewChildNodes runs, so an exception
      /// leaves it false and the completion handler takes the failure path.
      /// </summary>
      private void backgroundWorkerNewItems_DoWork(object sender, DoWorkEventArgs e)
      {
          try
          {
              // Daten holen
              CreateItemsParameter parameter = (CreateItemsParameter)e.Argument;

              System.Threading.Thread.CurrentThread.CurrentUICulture = parameter.CurrentUICulture; 

              e.Result = parameter;

              parameter.StartInLockedMode = false;

              if (parameter.NodeObjectType.LockObjectType > 0)
              {
                  parameter.StartInLockedMode = true;
              }

              // These shared fields are reset for each run, so a license stop from an earlier run
              // cannot suppress the error message this time.
              m_CreateLastObjectType = ObjectTypes.None;
              m_StopCreateBecauseOfLicenseViolation = false;

              parameter.Successful = false;
              parameter.Successful = NewChildNodes(parameter.StartTreeNodeItem, parameter.NewItems, parameter.CopyTreeNodeItem, parameter.CopyTreeNodeItemSource, parameter.GeneratedName, parameter.StartInEditMode);
          }
          // Falls Fehler auftreten.
          catch (Exception ex)
          {
              vCCException.LogError(vCCExceptionType.ErrorDontAllowContinue, ex, vCCExceptionSource.GUI, GetResources.ResError("TopicTreeView.CreateTreeNodeItems.Text"), ex.Message, true);
          }
          finally
          {
              Cursor.Current = Cursors.Default;
          }
      }


      /// <summary>
      /// Counts each entry as 1 plus the count of its child collection, recursively. For example,
      /// two entries where the first has three children and one of those has a child gives 2 + 3 +
      /// 1 = 6. A null child collection adds nothing.
      /// </summary>
      private int GetNewChildCountFromList(List<NewDialogData> arr)
      {
          int result = 0;

          foreach (NewDialogData newNode in arr)
          {
              result++;

              if (newNode.NewDialogDataChildCollection != null)
              {
                  result += GetNewChildCountFromList(newNode.NewDialogDataChildCollection);
              }
          }
          return result;
      }

      #endregion
	}
}
