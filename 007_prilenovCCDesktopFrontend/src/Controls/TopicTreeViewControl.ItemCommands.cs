/*
 * Implements the item commands of the topic tree control. These are validating and saving node
 * names, settling unsaved detail-form changes, running the import and export wizards, and passing
 * save, print, help, history and window-message requests on to the detail form. Name validation
 * checks length and character rules from the node's NodeObjectType, then searches up to two
 * ancestor scopes for a case-insensitive name clash. A rename goes through CheckItemTextRules,
 * then the detail form, then the data store or module, and finally the change log. Import and
 * export first call SaveTreeNodeItem, then build a wizard whose pages come from the tab pages that
 * publish features.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using prileno.vCCAPI;
using prileno.vCCAPI.Common;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.NewDialog;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.TabPage;

using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Dialogs;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.Controls.ImportExport;

using prileno.vCCDesktopFrontend.Dialogs;


namespace prileno.vCCDesktopFrontend.Controls
{
    /// <summary>
    /// Control for showing a tree view with the organizational structure
    /// </summary>
    public partial class TopicTreeViewControl : UserControl, ITopicTreeView
    {
        /// <summary>
        /// Get the NodeObjectType for a node
        /// </summary>
        private NodeObjectType GetTreeNodeType(TreeNode node)
        {
            // The node's Tag must hold a TreeNodeItem; the cast throws for any other Tag, and its
            // ObjectType is the key into m_NodeObjectTypes.
            NodeObjectType objNodeType = m_NodeObjectTypes.GetItem(((TreeNodeItem)node.Tag).ObjectType);
            return objNodeType;
        }
        /// <summary>
        /// Checks the rules that needs to be stand for name, for example name already exist in parent node, min or max chars etc.
        /// </summary>
        /// <see cref="prileno.vCCAPI.ITopicTreeView"/>
        /// <seealso cref="prileno.vCCAPI.ITopicTreeView"/>
        /// <param name="item">item to rename</param>
        /// <param name="newText">new text of item</param>
        /// <param name="startItem">current item for rename</param>
        /// <param name="showMessage">if true, msg will be displayed if nessesary</param>
        /// <param name="directEdit">if true, the item will be renamed on label edit with the mouse</param>
        /// <returns>Values of validate result enum</returns>
        public ValidateResults CheckItemTextRules(ITreeNodeItem item, string newText, ITreeNodeItem startItem, bool showMessage, bool directEdit, bool showCancelButton)
        {
            // Forwards with dragAndDrop set to false, so a name clash found through this overload
            // uses the ordinary "already exists" message, not the drag-and-drop one.
            return CheckItemTextRules(item, newText, startItem, showMessage, directEdit, false, showCancelButton);
        }

        /// <summary>
        /// Checks the rules that needs to be stand for name, for example name already exist in parent node, min or max chars etc.
        /// </summary>
        /// <see cref="prileno.vCCAPI.ITopicTreeView"/>
        /// <seealso cref="prileno.vCCAPI.ITopicTreeView"/>
        /// <param name="item">item to rename</param>
        /// <param name="newText">new text of item</param>
        /// <param name="startItem">current item for rename</param>
        /// <param name="showMessage">if true, msg will be displayed if nessesary</param>
        /// <param name="directEdit">if true, the item will be renamed on label edit with the mouse</param>
        /// <returns>Values of validate result enum</returns>
        public ValidateResults CheckItemTextRules(ITreeNodeItem item, string newText, ITreeNodeItem _startItem, bool showMessage, bool directEdit, bool dragAndDrop, bool showCancelButton)
        {
            // The start item arrives as the interface type and is cast to the concrete
            // TreeNodeItem, because the ancestor and child navigation below uses TreeNodeItem
            // members.
            TreeNodeItem startItem = (TreeNodeItem) _startItem;

            List<ITreeNodeItem> childs = null;
            NodeObjectType nodeType = m_NodeObjectTypes.GetItem(item.ObjectType);
            // Cancel is offered only when showCancelButton is true. With OK alone, result can
            // never become Cancel, so each failed check returns its specific reason rather than
            // CanceledByUser.
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            if (showCancelButton)
            {
                buttons = MessageBoxButtons.OKCancel;
            }
            // result starts as OK, so when showMessage is false no dialog appears and each failed
            // rule falls through to its specific ValidateResults value.
            DialogResult result = DialogResult.OK;
            // Example: with MinSize 3, "ab" has length 2, so 3 > 2 and the name is reported as too
            // short. The length checks run before the character and uniqueness checks, so the
            // first rule broken decides the result.
            if (nodeType.MinSize > newText.Length)
            {
                if (showMessage)
                {
                    result = MessageBox.Show(this, string.Format(GetResources.ResError("NodeNameValidation.Min.Text"), newText, nodeType.MinSize), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName), buttons, MessageBoxIcon.Warning);
                }
                if (result == DialogResult.Cancel)
                {
                    return ValidateResults.CanceledByUser;
                }
                else
                {
                    return ValidateResults.NameToShort;
                }
            }
            // Example: with MaxSize 10, an 11-character name fails here; a name of exactly 10
            // characters passes.
            if (nodeType.MaxSize < newText.Length)
            {
                if (showMessage)
                {
                    result = MessageBox.Show(this, string.Format(GetResources.ResError("NodeNameValidation.Max.Text"), newText, nodeType.MaxSize), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName), buttons, MessageBoxIcon.Warning);
                }
                if (result == DialogResult.Cancel)
                {
                    return ValidateResults.CanceledByUser;
                }
                else
                {
                    return ValidateResults.NameToLong;
                }
            }
            // Forbidden characters are matched against the text exactly as typed, case included.
            // The check is skipped when the node type defines no forbidden characters.
            if (nodeType.ForbiddenChars != null && nodeType.ForbiddenChars.Length > 0 && newText.IndexOfAny(nodeType.ForbiddenChars) >= 0)
            {
                if (showMessage)
                {
                    // The forbidden characters are joined into one string only for the message, so
                    // the user sees the whole set rather than just the one that matched.
                    string forbiddenChars = string.Empty;
                    foreach (char chr in nodeType.ForbiddenChars)
                    {
                        forbiddenChars += chr;
                    }

                    result = MessageBox.Show(this, string.Format(GetResources.ResError("NodeNameValidation.ForbiddenChar.Text"), newText, forbiddenChars), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName), buttons, MessageBoxIcon.Warning);
                }
                if (result == DialogResult.Cancel)
                {
                    return ValidateResults.CanceledByUser;
                }
                else
                {
                    return ValidateResults.IncludeForbiddenChars;
                }
            }
            // Required characters are matched against the uppercased text. For example, a name
            // "abc" satisfies a required 'B'. At least one character of the set must occur, not
            // all of them.
            if (nodeType.RequiredChars != null && nodeType.RequiredChars.Length > 0 && newText.ToUpper().IndexOfAny(nodeType.RequiredChars) < 0)
            {
                if (showMessage)
                {
                    string requiredChars = "";
                    foreach (char chr in nodeType.RequiredChars)
                    {
                        requiredChars += chr;
                    }
                    result = MessageBox.Show(this, string.Format(GetResources.ResError("NodeNameValidation.RequiredChar.Text"), newText, requiredChars), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName), buttons, MessageBoxIcon.Warning);
                }
                if (result == DialogResult.Cancel)
                {
                    return ValidateResults.CanceledByUser;
                }
                else
                {
                    return ValidateResults.DoNotIncludeRequiredChars;
                }
            }

            // Uniqueness is checked in at most two passes. Pass 1 uses UniqueObjectType as the
            // scope and pass 2 uses UniqueObjectType2. The loop ends when runs reaches 3, either
            // by counting up after both passes or by being set to 3 when a pass has no scope type.
            int runs = 1;
            do
            {
                // With no start item given, as in SaveTreeNodeLabel, the last selected tree node
                // becomes the reference point for the ancestor search.
                if (startItem == null)
                {
                    startItem = m_LastSelectedTreeNode;
                }
                childs = null;
                bool needChildScan = false;
                bool compareWithRoot = false;
                ObjectTypes searchType = ObjectTypes.None;
                if (runs == 1)
                {
                    searchType = nodeType.UniqueObjectType;
                }
                else
                {
                    // Skip second check if not needed
                    searchType = nodeType.UniqueObjectType2;
                    // For pass 2 the reference node is the start item's parent on direct edit and
                    // the start item itself otherwise. The same choice is made for pass 1 further
                    // down.
                    TreeNodeItem newCurrentFrom = null;
                    if (directEdit)
                    {
                        newCurrentFrom = startItem.ParentTreeNodeItem;
                    }
                    else
                    {
                        newCurrentFrom = startItem;
                    }
                    // Pass 2 runs only when the reference node is itself of the second unique
                    // type. Otherwise the loop breaks and the name is accepted, since pass 1 found
                    // no clash.
                    if (newCurrentFrom.ObjectType != searchType)
                    {
                        break;
                    }
                }
                // ObjectTypes.None or anything below it means this pass has no uniqueness scope,
                // so the else branch sets runs to 3 and validation ends with OK.
                if (searchType > ObjectTypes.None)
                {
                    // On direct edit the ancestor search is told not to start from the first
                    // parent node, because in that case the start item is the node being renamed
                    // rather than its future parent.
                    bool searchFromFirstParentNode = true;
                    if (directEdit)
                    {
                        searchFromFirstParentNode = false;
                    }
                    // Finds the nearest ancestor of the scope type. Any sibling with the same name
                    // beneath that ancestor counts as a candidate clash.
                    TreeNodeItem parentFromUnique = (TreeNodeItem)TreeNodeHelper.GetParentTreeNodeItemByType(searchType, startItem, searchFromFirstParentNode);
                    
                    
                    // Case 1: the node type is its own uniqueness scope. Only the direct children
                    // of the scope node are compared, and every name match among them is a clash
                    // (needChildScan).
                    if (nodeType.ObjectType == nodeType.UniqueObjectType)
                    {
                        TreeNodeItem newCurrentSearchTreeNode = null;
                        // Without an ancestor of the scope type, the scope falls back to the start
                        // item's parent on direct edit, or to the start item itself when a new
                        // child is being placed under it.
                        if (parentFromUnique == null)
                        {
                            if (directEdit)
                            {
                                newCurrentSearchTreeNode = startItem.ParentTreeNodeItem;
                            }
                            else
                            {
                                newCurrentSearchTreeNode = startItem;
                            }
                        }
                        else if (parentFromUnique != null)
                        {
                            newCurrentSearchTreeNode = parentFromUnique;
                        }
                        if (newCurrentSearchTreeNode != null)
                        {
                            foreach (TreeNodeItem tni in newCurrentSearchTreeNode.ChildTreeNodeItems)
                            {
                                // Only children of the same object type as the renamed node are
                                // collected; children of other types may share the name.
                                if (tni.ObjectType == nodeType.ObjectType)
                                {
                                    if (childs == null)
                                    {
                                        childs = new List<ITreeNodeItem>();
                                    }
                                    childs.Add(tni);
                                    needChildScan = true;
                                }
                            }
                        }
                    }
                    else if (parentFromUnique != null && m_NodeObjectTypes.GetItem(parentFromUnique.ObjectType).RootItem)
                    {
                        // In file mode the candidates come from the loaded tree, under the
                        // ancestor of the unique type found from the caller's original start item.
                        // Otherwise they are read from the database by type.
                        if (GetXmlConfiguration.FileMode)
                        {
                            childs = TreeNodeHelper.GetTreeNodeChildsByType(null, nodeType.ObjectType, (TreeNodeItem)TreeNodeHelper.GetParentTreeNodeItemByType(nodeType.UniqueObjectType, _startItem, true));
                        }
                        else
                        {
                            childs = DataItemsDb.GetDataItemsByType(nodeType.ObjectType);
                        }
                        compareWithRoot = true;
                        needChildScan = true;
                    }
                    else if (parentFromUnique != null)
                    {
                        childs = TreeNodeHelper.GetTreeNodeChildsByType(null, nodeType.ObjectType, parentFromUnique);
                    }
                    // For the types from cases 1 and 2, items of an extra object type can also
                    // block the name. These are only read from the database, so file mode adds
                    // nothing here.
                    if (needChildScan && nodeType.UniqueNameAdditionalObjectType != ObjectTypes.None)
                    {
                        List<ITreeNodeItem> additionalCHilds = null;
                        if (!GetXmlConfiguration.FileMode)
                        {
                            additionalCHilds = DataItemsDb.GetDataItemsByType(nodeType.UniqueNameAdditionalObjectType);
                        }
                        if (additionalCHilds != null)
                        {
                            foreach (ITreeNodeItem tni in additionalCHilds)
                            {
                                childs.Add(tni);
                            }
                        }
                    }
                    if (childs != null)
                    {
                        foreach (TreeNodeItem item2 in childs)
                        {
                            // A candidate that is the renamed item itself is skipped, so keeping
                            // the current name or changing only its case never clashes with
                            // itself. The name comparison ignores case, so "Motor" and "MOTOR"
                            // clash.
                            if (!item2.Equals(item) && item2.Text.ToUpper() == newText.ToUpper())
                            {
                                bool found = false;

                                TreeNodeItem tniParentFromUnique = null;
                                // In case 2 the candidate's scope ancestor is not looked up,
                                // because a match anywhere in the topic already counts as a clash.
                                if (!compareWithRoot)
                                {
                                    tniParentFromUnique = (TreeNodeItem)TreeNodeHelper.GetParentTreeNodeItemByType(nodeType.UniqueObjectType, item2, searchFromFirstParentNode);
                                }
                                if (needChildScan)
                                {
                                    found = true;
                                }
                                if (tniParentFromUnique != null && !found)
                                {
                                    // In case 3 a match counts only when the candidate's ancestor
                                    // of the unique type has the same type and exactly the same
                                    // text as the scope found for the renamed node. This text
                                    // comparison is case-sensitive, unlike the name comparison.
                                    if (parentFromUnique == null || (tniParentFromUnique.ObjectType == parentFromUnique.ObjectType && tniParentFromUnique.Text == parentFromUnique.Text))
                                    {
                                        found = true;
                                    }
                                }
                                else if (runs == 2 && !found)
                                {
                                    found = true;
                                }
                                if (found)
                                {
                                    if (showMessage)
                                    {
                                        // The drag-and-drop message differs only in wording. Both
                                        // lead to NameAlreadyExists unless the user picks Cancel.
                                        if (dragAndDrop)
                                        {
                                            result = MessageBox.Show(this, string.Format(GetResources.ResError("NodeNameValidation.AlreadyExistOnDragDrop.Text"), newText), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName), buttons, MessageBoxIcon.Warning);
                                        }
                                        else
                                        {
                                            result = MessageBox.Show(this, string.Format(GetResources.ResError("NodeNameValidation.AlreadyExist.Text"), newText), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName), buttons, MessageBoxIcon.Warning);
                                        }
                                    }

                                    if (result == DialogResult.Cancel)
                                    {
                                        return ValidateResults.CanceledByUser;
                                    }
                                    // The first clash ends validation, so at most one duplicate
                                    // message is shown even if several candidates match.
                                    return ValidateResults.NameAlreadyExists;
                                }
                            }
                        }
                    }
                    // A pass that found no clash moves on to pass 2. After pass 2, runs becomes 3
                    // and the loop exits with OK.
                    runs++;
                }
                else
                {
                    runs = 3;
                }
            } while (runs < 3);
            // OK is reached only when no length, character or uniqueness rule failed in either
            // pass.
            return ValidateResults.OK;
        }
        /// <summary>
        /// Saves the name of the TreeNode
        /// </summary>
        public bool SaveTreeNodeLabel(string newText)
        {
            try
            {
                // The wait cursor covers validation, the detail-form rename and the database work;
                // the finally block restores it on every return path.
                this.Cursor = Cursors.WaitCursor;
                // Renames always apply to the first selected node, whose Tag must be a
                // TreeNodeItem.
                TreeNodeItem item = (TreeNodeItem)FirstSelectedNode.Tag;

                bool changedText = false;
                // The old name is captured before anything changes, because the change log entry
                // below records both the old and the new name.
                string oldName = item.Text;

                // Does the name change?
                if (item.Text != newText)
                {
                    changedText = true;
                }
                // New item is renamed on direct edit with the mouse
                if (CheckItemTextRules(item, newText, null, true, true, false) != ValidateResults.OK)
                {
                    return false;
                }
                
                
                // Items that do not allow renaming, or a detail form that rejects the new name,
                // both end with false and leave the item's text unchanged.
                if (item.CanRename)
                {
                    if (m_DetailFormTemplate.TreeNodeItemRename(newText))
                    {
                        item.Text = newText;
                        // The description is taken back from the detail form after its rename, so
                        // the item stored next carries both values.
                        item.Description = m_DetailFormTemplate.Description;
                        NodeObjectType nodeObjectType = m_NodeObjectTypes.GetItem(item.ObjectType);
                        // Static items are written through DataItemsDb, while items of a dynamic
                        // type are written through their module. The same split picks the change
                        // log overload below.
                        if (!nodeObjectType.DynamicDataItems)
                        {
                            DataItemsDb.UpdateDataItem(item);
                            // Reload item, to get new TimeStamp
                            DataItemsDb.ReloadDataItem(ref item);
                        }
                        else
                        {
                            ModuleAccessor.UpdateDynamicDataItem(nodeObjectType, item);
                        }
                        // A change log entry is written only when the text really differs. The
                        // detail text encodes the type and both names, for example type 5 renamed
                        // from "A" to "B" gives "@@@@5|A|B".
                        if (changedText)
                        {
                            if (!nodeObjectType.DynamicDataItems)
                            {
                                ChangeLogAccessor.ChangeLog.InsertChangeLog(item.Id, m_Topic.TopicType, ModuleTypes.vCC, ChangeLogActions.Rename, "ChangeLogActions.TreeView.Rename", "@@@@" + (int)item.ObjectType + "|" + oldName + "|" + newText);
                            }
                            else
                            {
                                // Insert change log for specified feature
                                ChangeLogAccessor.ChangeLog.InsertChangeLog(item.Id, item.Text, (int)item.ObjectType, item.ExternalIdentifier, m_Topic.TopicType, ModuleTypes.vCC, ChangeLogActions.Rename, "ChangeLogActions.TreeView.Rename", "@@@@" + (int)item.ObjectType + "|" + oldName + "|" + newText);
                            }
                        }
                        // The detail form is refreshed with the saved, and for static items
                        // reloaded, item so it shows the stored state.
                        m_DetailFormTemplate.UpdateInstance(item, false);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any exception during validation, rename or persistence is logged and reported as
                // a failed rename, not thrown to the caller.
                vCCException.LogError(vCCExceptionType.Unexpected, ex, vCCExceptionSource.Desktop, "Error when renaming the item", true);
                return false;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// security check, if tab page has unsave content and ask user to save it
        /// use it for import, export and shutdown
        /// </summary>
        private bool SaveTreeNodeItem(bool exportImport, bool locking)
        {

            // Works on the first selected node, and its type decides what a "No" answer is allowed
            // to do.
            TreeNodeItem item = (TreeNodeItem)FirstSelectedNode.Tag;
            
            NodeObjectType nodeObjectType = m_NodeObjectTypes.GetItem(item.ObjectType);
            
            // The detail form reports whether the current item has unsaved changes. If it has
            // none, the method returns true without asking.
            bool needSave = m_DetailFormTemplate.TreeNodeItemChanged(true);

            if (needSave)
            {
                DialogResult result = MessageBox.Show(string.Format(ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxDataChangedText), item.Text) ,ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                // Yes saves first, and a failed save blocks the operation that called this method.
                // The caller goes ahead only on a true result.
                if (result == DialogResult.Yes)
                {
                    if (!m_DetailFormTemplate.TreeNodeItemSave())
                    {
                        return false;
                    }
                }
                else if (result == DialogResult.No)
                {
                    // No discards the changes and lets the caller go ahead, except for view types
                    // that are editable only on creation, where No also blocks it.
                    if (nodeObjectType.ViewType == DetailFormViewTypes.OnlyOnNewCreationReadonlyOnEdit)
                    {
                        return false;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Override the rooting method of the WindowProc method,
        /// to call to all tab pages the _WndProc methodes (tab pages 
        /// who are implemented the ITabPageWndProc interface)
        /// </summary>
        public void _WndProc(ref Message m)
        {
            // Before a detail form exists there are no tab pages to forward the message to.
            if (m_DetailFormTemplate == null)
            {
                return;
            }
            // Each tab page implementing IDesktopWndProc receives the same message by reference,
            // in the order the detail form returns them, so a change made by one page is seen by
            // the next.
            List<object> tabpages = m_DetailFormTemplate.GetTabPagesOfType(typeof(IDesktopWndProc));
            foreach (object obj in tabpages)
            {
                ((IDesktopWndProc)obj)._WndProc(ref m);
            }
        }
        #region Import/Export
        /// <summary>
        /// Starts the export wizard of the current TreeNode in the TopicTree
        /// </summary>
        public void ExportTreeNode()
        {
            // The export stops when the user cancels or a save fails in the unsaved-changes
            // prompt.
            if (!SaveTreeNodeItem(true, false))
            {
                return;
            }
            try
            {
                DialogWizardTemplate temp = new DialogWizardTemplate();
                // Page 0 of the wizard is the feature selection page. Feature pages are numbered
                // from 1 in the order the tab pages and their features are listed.
                SelectFeature sf = new SelectFeature();
                temp.AddDetailUserControl(sf, 0);
                List<ImportExportDataExtended> iedList = new List<ImportExportDataExtended>();
                int page = 1;
                List<object> tabPages = m_DetailFormTemplate.GetTabPagesOfType(typeof(ITabPageExport));
                foreach (object tabPage in tabPages)
                {
                    // Each exported feature gets a record of its page number, the tab page that
                    // published it and its enabled state. The selection page uses these records to
                    // pick and show the right pages.
                    foreach (ImportExportData ied in ((ITabPageExport)tabPage).ExportFeatures())
                    {
                        ImportExportDataExtended iedExt = new ImportExportDataExtended(ied.FeatureName, ied.FeatureUserControl, ied.ExecuteOnAllTabPages);
                        iedExt.FeatureExtendedUserControls = ied.FeatureExtendedUserControls;
                        iedExt.Page = page;
                        iedExt.Enabled = ied.Enabled;
                        iedExt.PublishedByTabPage = ((ITabPageBase)tabPage).TabPageData.TabPageType;
                        iedList.Add(iedExt);
                        
                        // Shared file and folder selector controls are switched into export mode
                        // here; the import wizard switches the same controls back.
                        if (ied.FeatureUserControl is SelectStandardFileControl)
                        {
                            ((SelectStandardFileControl)ied.FeatureUserControl).ExportConfiguration = true;
                        }
                        if (ied.FeatureUserControl is SelectStandardFolderControl)
                        {
                            ((SelectStandardFolderControl)ied.FeatureUserControl).ExportConfiguration = true;
                        }

                        temp.AddDetailUserControl(ied.FeatureUserControl, page);
                        // Every feature page starts hidden and becomes reachable only after its
                        // feature is chosen on page 0.
                        temp.SetPageVisibleState(page, false);
                        page++;

                        if (ied.FeatureExtendedUserControls != null)
                        {
                            // Extended controls follow their feature directly. Example: a feature
                            // on page 1 with two extended controls uses pages 2 and 3, so the next
                            // feature gets page 4.
                            foreach (UserControl _uc in ied.FeatureExtendedUserControls)
                            {
                                temp.AddDetailUserControl(_uc, page);
                                temp.SetPageVisibleState(page, false);

                                if (iedExt.ExtendedPages == null)
                                {
                                    iedExt.ExtendedPages = new List<int>();
                                }
                                iedExt.ExtendedPages.Add(page);
                                page++;
                            }
                        }
                    }
                }
                // With no exportable features the wizard is not shown at all, and nothing is
                // reported to the user.
                if (iedList.Count == 0)
                {
                    return;
                }
                sf.ImportExportFeatures = iedList;
                // With exactly one feature the selection page is skipped. Page 1 is shown and used
                // as the start, and that feature is preselected.
                if (iedList.Count == 1)
                {
                    temp.SetPageVisibleState(0, false);
                    temp.SetPageVisibleState(1, true);
                    temp.StartControlIndex = 1;
                    sf.SetFirstFeature();
                }
                temp.Image = ResourcesAccessor.StandardImages.GetStandardImage48(StandardImageTypes.DialogImportExport);
                temp.Text = GetResources.Res("General.Wizard.ExportTitle.Text");
                temp.HelpTopicId = 1018;
                // Show the multi page Wizard dialog
                if (temp.ShowWizard() == DialogResult.OK)
                {
                    // The export goes only to tab pages that supported export, and only to the one
                    // that published the feature unless the feature runs on all tab pages.
                    if (sf.SelectedFeature != null)
                    {
                        ImportExportDataExtended featureEnum = sf.SelectedFeature;
                        // Standard feature "Export Topic xy"
                        foreach (object tabPage in tabPages)
                        {
                            if (featureEnum.ExecuteOnAllTabPages || ((ITabPageBase)tabPage).TabPageData.TabPageType == featureEnum.PublishedByTabPage)
                            {
                                // The tab page status is set before ExportStart is called on the
                                // same page.
                                m_DetailFormTemplate.SetTabPageStatus(((ITabPageBase)tabPage).TabPageData.TabPageType, true, false);

                                // has to do export start for all the tab pages
                                ((ITabPageExport)tabPage).ExportStart(featureEnum.FeatureName, featureEnum.FeatureUserControl);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while building or running the wizard are logged with the export error
                // text and not rethrown.
                vCCException.LogError(vCCExceptionType.Unexpected, ex, vCCExceptionSource.Desktop, GetResources.ResError("DialogExportWizard.Error.Text"), true);
            }
        }

        /// <summary>
        /// Mirrors ExportTreeNode with import interfaces. Unsaved changes are settled first, pages
        /// are numbered the same way, and single-feature and no-feature cases behave the same.
        /// </summary>
        public void ImportTreeNode()
        {
            if (!SaveTreeNodeItem(true, false))
            {
                return;
            }
            try
            {
                DialogWizardTemplate temp = new DialogWizardTemplate();
                SelectFeature sf = new SelectFeature();
                temp.AddDetailUserControl(sf, 0);
                List<ImportExportDataExtended> iedList = new List<ImportExportDataExtended>();
                int page = 1;
                List<object> tabPages = m_DetailFormTemplate.GetTabPagesOfType(typeof(ITabPageImport));
                foreach (object tabPage in tabPages)
                {
                    foreach (ImportExportData ied in ((ITabPageImport)tabPage).ImportFeatures())
                    {
                        ImportExportDataExtended iedExt = new ImportExportDataExtended(ied.FeatureName, ied.FeatureUserControl, ied.ExecuteOnAllTabPages);
                        iedExt.FeatureExtendedUserControls = ied.FeatureExtendedUserControls;
                        iedExt.Page = page;
                        iedExt.Enabled = ied.Enabled;
                        iedExt.PublishedByTabPage = ((ITabPageBase)tabPage).TabPageData.TabPageType;
                        iedList.Add(iedExt);

                        // Shared file and folder selector controls are switched out of export mode
                        // for import.
                        if (ied.FeatureUserControl is SelectStandardFileControl)
                        {
                            ((SelectStandardFileControl)ied.FeatureUserControl).ExportConfiguration = false;
                        }
                        if (ied.FeatureUserControl is SelectStandardFolderControl)
                        {
                            ((SelectStandardFolderControl)ied.FeatureUserControl).ExportConfiguration = false;
                        }
                        temp.AddDetailUserControl(ied.FeatureUserControl, page);
                        temp.SetPageVisibleState(page, false);
                        page++;

                        if (ied.FeatureExtendedUserControls != null)
                        {
                            foreach (UserControl _uc in ied.FeatureExtendedUserControls)
                            {
                                temp.AddDetailUserControl(_uc, page);
                                temp.SetPageVisibleState(page, false);

                                if (iedExt.ExtendedPages == null)
                                {
                                    iedExt.ExtendedPages = new List<int>();
                                }
                                iedExt.ExtendedPages.Add(page);
                                page++;
                            }
                        }
                    }
                }
                if (iedList.Count == 0)
                {
                    return;
                }
                sf.ImportExportFeatures = iedList;
                // With exactly one import feature the selection page is hidden and the wizard
                // starts on that feature's page.
                if (iedList.Count == 1)
                {
                    temp.SetPageVisibleState(0, false);
                    temp.SetPageVisibleState(1, true);
                    temp.StartControlIndex = 1;
                    sf.SetFirstFeature();
                }
                temp.Image = ResourcesAccessor.StandardImages.GetStandardImage48(StandardImageTypes.DownloadFromServer);
                temp.Text = GetResources.Res("General.Wizard.ImportTitle.Text");
                temp.HelpTopicId = 1018;
                // Show the multi page Wizard dialog
                if (temp.ShowWizard() == DialogResult.OK)
                {
                    // After OK, the chosen feature is read from the selection page and applied to
                    // the tab pages that published it, or to every import-capable tab page when
                    // ExecuteOnAllTabPages is set.
                    ImportExportDataExtended featureEnum = sf.SelectedFeature;
                    foreach (object tabPage in tabPages)
                    {
                        if (featureEnum.ExecuteOnAllTabPages || ((ITabPageBase)tabPage).TabPageData.TabPageType == featureEnum.PublishedByTabPage)
                        {
                            // For each chosen tab page: set its status, run the import, then
                            // update its status again from the import outcome. This order is kept
                            // per page.
                            m_DetailFormTemplate.SetTabPageStatus(((ITabPageBase)tabPage).TabPageData.TabPageType, true, false);

                            ((ITabPageImport)tabPage).ImportStart(featureEnum.FeatureName, featureEnum.FeatureUserControl);

                            m_DetailFormTemplate.SetTabPageStatusAfterImport(((ITabPageBase)tabPage).TabPageData.TabPageType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Import failures are logged with the import error text and not rethrown.
                vCCException.LogError(vCCExceptionType.Unexpected, ex, vCCExceptionSource.Desktop, GetResources.ResError("DialogImportWizard.Error.Text"), true);
            }
        }
        #endregion

        /// <summary>
        /// Always returns true. Under multi-select nothing is forwarded to the detail form.
        /// </summary>
        public bool ExpertModeChanged()
        {
            // If Multiselect active, expert mode is not relevant
            if (m_MultiSelectActive)
            {
                return true;
            }
            m_DetailFormTemplate.ExpertModeChanged();
            return true;
        }
        /// <summary>
        /// Show the Change Log of the current DataItem
        /// </summary>
        public void ShowHistoryOfDataItem()
        {
            // The history is shown for the first selected node only.
            TreeNodeItem item = (TreeNodeItem)FirstSelectedNode.Tag;
            NodeObjectType nodeObjectType = m_NodeObjectTypes.GetItem(item.ObjectType);
            int featureType = 0;
            string externalIdentifier = string.Empty;
            // Dynamic items are identified by object type and external identifier as well as id,
            // matching the change log overload used for them when renaming. Static items pass 0
            // and an empty identifier.
            if (nodeObjectType.DynamicDataItems)
            {
                featureType = (int)item.ObjectType;
                externalIdentifier = item.ExternalIdentifier;
            }

            DialogChangeLog dcl = new DialogChangeLog(item.Id, item.Text, featureType, externalIdentifier);
            // The change log dialog is modal, so the tree waits until it is closed.
            dcl.ShowDialog();
        }
        /// <summary>
        /// Prints the detail view of the current Topic
        /// </summary>
        public void PrintTreeNode()
        {
            // Printing is handled entirely by the detail form for the current node.
            m_DetailFormTemplate.PrintTreeNode();
        }

        /// <summary>
        /// Saves the current TreeNode
        /// </summary>
        public bool SaveTreeNode()
        {
            // Hack Start
            // BugID: 8848
            // Due to problems with modification of node names for TreeView instances of System.Windows.Forms.TreeNode
            // the main problem was missing event "NodeLabelEdited", which occurred at hardware selector for a short time - this event is invoked now again
            if (FirstSelectedNode.IsEditing)
            {
                // A label edit still in progress is ended without cancelling, so the typed label
                // is committed before the save reads the item.
                FirstSelectedNode.EndEdit(false);
            }
            // Hack End

            bool result = m_DetailFormTemplate.TreeNodeItemSave();
            // After saving, the tree node's caption is aligned with the detail form's item text,
            // in case the detail form changed the name.
            if (FirstSelectedNode.Text != m_DetailFormTemplate.TreeNodeItem.Text)
            {
                FirstSelectedNode.Text = m_DetailFormTemplate.TreeNodeItem.Text;
            }
            return result;
        }

        /// <summary>
        /// Deletes the selected TreeNode
        /// </summary>
        public void DeleteSelectedTreeNode()
        {
            // A delete request is ignored while the node's label is being edited.
            if (!FirstSelectedNode.IsEditing)
            {
                DeleteTreeNode();
            }
        }

        /// <summary>
        /// Renames the current TreeNode of the detail form
        /// </summary>
        public void RenameOnDetailForm()
        {
            // Without a detail form there is nothing to rename, and the call does nothing.
            if (m_DetailFormTemplate != null)
            {
                m_DetailFormTemplate.RenameOnDetailForm();
            }
        }

        /// <summary>
        /// Call the enter help topic for the TopicTree or the detail form
        /// </summary>
        public void EnterHelp(System.Windows.Forms.HelpNavigator nav)
        {
            // In multi-select mode only the general multi-select help topic opens, and the detail
            // form is not asked.
            if (m_MultiSelectActive)
            {
                // open only the help topic for Multi select - no other specialities here
                prileno.vCCCommonLib.Helper.HelpFileCaller.OpenHelpTopic(1022);
                return;
            }
            // Otherwise help is opened by the detail form for the current item, if one exists; the
            // nav argument is not used.
            if (m_DetailFormTemplate != null)
            {
                m_DetailFormTemplate.EnterHelp();
            }
        }
        /// <summary>
        /// Create a new TreeNode in the TopicTree (chooice by the type)
        /// </summary>
        public void NewTreeNode(string type)
        {
            // The first selected node is passed to the two-argument overload together with the
            // requested type.
            NewTreeNode(FirstSelectedNode, type);
        }
        /// <summary>
        /// Renames the selected TreeNode
        /// </summary>
        public void RenameTreeNode()
        {
            // Set to true, to signal for rename process to the RenameTreeNode event
            m_LabelEdit = true;
            // The flag is set before BeginEdit so it is already in place when the label edit
            // starts.
            FirstSelectedNode.BeginEdit();
        }
    }
}
