/*
 * Holds the tab pages of one tree node item and runs the item's life cycle through them: select,
 * load, save, rename, create, copy, move, change sub type and delete. The constructor loads the
 * pages through the item and points each page's TabPageData back at this object and the tree
 * helper. It can also build a DetailFormTemplate that hosts the pages. Most operations pick the
 * pages that implement one interface with GetTabPagesOfType and call them in page order. Some stop
 * at the first page that refuses. Load and show state lives in TabPagesStatus, a list indexed in
 * step with TabPages; when a detail form exists, status and selection requests go to the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using prileno.vCCAPI;
using prileno.vCCAPI.NewDialog;
using prileno.vCCAPI.TabPage;

using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Dialogs;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;

using prileno.vCCDesktopFrontend.Controls.Print;

namespace prileno.vCCDesktopFrontend.Controls
{
    /// <summary>
    /// The tab pages of one tree node item, and the detail form that shows them. The topic tree
    /// builds one for the selected item (with the form) and short-lived ones (usually without
    /// the form) to create, copy, move or delete an item through its tab pages.
    /// </summary>
    public class DetailFormObject : IDetailFormObject, IDisposable
    {
        #region Instance fields

        private NodeObjectType m_NodeObjectType;
        private NodeObjectTypeCollection m_NodeObjectTypeCollection;
        private TreeNodeItem m_TreeNodeItem;
        private ITopicTreeView m_TreeViewControl;
        private TreeNodeHelper m_TreeNodeHelper;
        /// <summary>
        /// Holds TabPages and TabPagesStatus, which every loop here reads by the same index, so
        /// both lists must have the same length; it also holds TabPagesTypes.
        /// </summary>
        private TabPagesInternalData m_TabData;
        /// <summary>
        /// Null when the form was not requested. Most methods then either do nothing or do the page
        /// work themselves.
        /// </summary>
        private DetailFormTemplate m_DetailFormTemplate;

        #endregion

        #region Constructors

        /// <summary>
        /// The tab pages of the item, without a detail form.
        /// </summary>
        public DetailFormObject(NodeObjectType type, TreeNodeItem item, ITopicTreeView treeViewControl,
                                TreeNodeHelper tNodeHelper, NodeObjectTypeCollection nodeObjTCollection)
            : this(type, item, treeViewControl, tNodeHelper, nodeObjTCollection, null, false)
        {
        }

        /// <summary>
        /// Creates the tab pages of tabPageTypes (null: the pages of the item's object type) and,
        /// with createDetailForm, the detail form that hosts and loads them.
        /// </summary>
        public DetailFormObject(NodeObjectType type, TreeNodeItem item, ITopicTreeView treeViewControl,
                                TreeNodeHelper tNodeHelper, NodeObjectTypeCollection nodeObjTCollection,
                                ArrayList tabPageTypes, bool createDetailForm)
        {
            m_NodeObjectType = type;
            m_TreeNodeItem = item;
            m_TreeViewControl = treeViewControl;
            m_TreeNodeHelper = tNodeHelper;
            m_NodeObjectTypeCollection = nodeObjTCollection;

            // The loaded data decides the pages; GetXmlConfiguration.FileMode is handed through to
            // the load unchanged.
            m_TabData = item.LoadTabPages(item, nodeObjTCollection, tabPageTypes, GetXmlConfiguration.FileMode);
            // An item without pages gets two empty lists, so that Count, the loops and Dispose
            // never meet a null list; both are replaced together to keep them the same length.
            if (m_TabData.TabPages == null)
            {
                m_TabData.TabPages = new ArrayList();
                m_TabData.TabPagesStatus = new List<TabPageStatus>();
            }

            // The pages reach this object and the tree helper through their TabPageData.
            foreach (ITabPageBase page in m_TabData.TabPages)
            {
                ((TabPageData)page.TabPageData).DetailFormObject = this;
                ((TabPageData)page.TabPageData).TreeNodeHelper = tNodeHelper;
            }

            // The form is given the same page and status lists it will host. The cast means a form
            // can only be built when treeViewControl is a TopicTreeViewControl; any other
            // implementation throws InvalidCastException here.
            if (createDetailForm)
            {
                m_DetailFormTemplate = new DetailFormTemplate(type, item, (TopicTreeViewControl)treeViewControl, tNodeHelper,
                                                              nodeObjTCollection, m_TabData.TabPages, m_TabData.TabPagesStatus);
            }
        }

        #endregion

        #region Properties

        public ITopicTreeView TreeViewControl
        {
            get { return m_TreeViewControl; }
        }

        public ITreeNodeItem TreeNodeItem
        {
            get { return m_TreeNodeItem; }
        }

        /// <summary>
        /// The tab page types of the pages, in page order.
        /// </summary>
        public ArrayList TabPageTypes
        {
            get { return m_TabData.TabPagesTypes; }
        }

        /// <summary>
        /// The tab page objects (ITabPageBase).
        /// </summary>
        public ArrayList TabPages
        {
            get { return m_TabData.TabPages; }
        }

        public int TabPageCount
        {
            // Never throws for lack of a list, because the constructor replaces a null page list;
            // 0 for an item without pages.
            get { return m_TabData.TabPages.Count; }
        }

        /// <summary>
        /// The description as shown (and maybe edited) on the detail form.
        /// </summary>
        public string Description
        {
            get
            {
                // The form's text may hold an unsaved edit, so it wins over the stored description
                // of the item.
                if (m_DetailFormTemplate != null)
                {
                    return m_DetailFormTemplate.Description;
                }
                return m_TreeNodeItem.Description;
            }
        }

        /// <summary>
        /// The detail form; null when it was not created.
        /// </summary>
        public UserControl DetailUserControl
        {
            get { return m_DetailFormTemplate; }
        }

        #endregion

        #region Tab page lookup and status

        /// <summary>
        /// True when at least one page is an instance of interfaceType; a class type matches its
        /// subclasses too.
        /// </summary>
        public bool HasTreeNodeItemInterface(Type interfaceType)
        {
            return GetTabPagesOfType(interfaceType).Count > 0;
        }

        public List<object> GetTabPagesOfType(Type interfaceType)
        {
            // A new list on each call, in page order; empty when no page matches, so the foreach
            // loops below simply do nothing.
            List<object> result = new List<object>();
            foreach (object page in m_TabData.TabPages)
            {
                if (interfaceType.IsInstanceOfType(page))
                {
                    result.Add(page);
                }
            }
            return result;
        }

        /// <summary>
        /// A page matches only when all four identifiers are equal: two pages with the same Id but
        /// RoleId 1 and 2 are distinct. The first match wins, and -1 means no page of that type.
        /// </summary>
        private int GetTabPageIndex(TabPageTypes id, int templateId, int versionId, int roleId)
        {
            for (int i = 0; i < m_TabData.TabPages.Count; i++)
            {
                ITabPageType type = ((ITabPageBase)m_TabData.TabPages[i]).TabPageData.TabPageType;
                if (type.Id == id && type.TemplateId == templateId && type.VersionId == versionId && type.RoleId == roleId)
                {
                    return i;
                }
            }
            return -1;
        }

        private List<object> GetTabPages(List<ExtendedTabPageParameter> tabPageTypes)
        {
            List<object> result = new List<object>();
            foreach (ExtendedTabPageParameter param in tabPageTypes)
            {
                // Parameters without a page are skipped without error; the result follows the
                // parameter order, and a repeated parameter yields the same page twice.
                int index = GetTabPageIndex(param.TabPageType, param.TemplateId, param.VersionId, param.RoleId);
                if (index > -1)
                {
                    result.Add(m_TabData.TabPages[index]);
                }
            }
            return result;
        }

        /// <summary>
        /// Loads and/or shows the page of the type once, as the detail form does for a selected tab.
        /// </summary>
        public void SetTabPageStatus(ITabPageType tabPageType, bool loadData, bool showTabPage)
        {
            // A type this item has no page of is ignored.
            int index = GetTabPageIndex(tabPageType.Id, tabPageType.TemplateId, tabPageType.VersionId, tabPageType.RoleId);
            if (index < 0)
            {
                return;
            }
            if (m_DetailFormTemplate != null)
            {
                // The index is valid for the form because the form was built from this page list.
                m_DetailFormTemplate.SetTabPageStatus(index, loadData, showTabPage);
                return;
            }
            ITabPageBase page = (ITabPageBase)m_TabData.TabPages[index];
            TabPageStatus status = m_TabData.TabPagesStatus[index];
            // Each flag is set before its call, so a page is loaded and shown at most once until
            // the flags are reset. Example: (t, true, false) loads; a later (t, true, true) only
            // shows.
            if (loadData && !status.LoadData)
            {
                status.LoadData = true;
                page.TabPageLoadData();
            }
            if (showTabPage && !status.Show)
            {
                status.Show = true;
                page.TabPageShow();
            }
        }

        /// <summary>
        /// An import changed the data behind the page, so it is loaded and shown again.
        /// </summary>
        public void SetTabPageStatusAfterImport(ITabPageType tabPageType)
        {
            int index = GetTabPageIndex(tabPageType.Id, tabPageType.TemplateId, tabPageType.VersionId, tabPageType.RoleId);
            if (index < 0)
            {
                return;
            }
            // Clearing both flags makes the next call load and show again, even though both were
            // done before the import.
            m_TabData.TabPagesStatus[index].LoadData = false;
            m_TabData.TabPagesStatus[index].Show = false;
            SetTabPageStatus(tabPageType, true, true);
        }

        public void SelectTabPage(ITabPageType tabPageType)
        {
            // Without a form there is no tab control to select in.
            if (m_DetailFormTemplate != null)
            {
                m_DetailFormTemplate.SelectTabPage(tabPageType);
            }
        }

        #endregion

        #region Detail form

        public void UpdateInstance(TreeNodeItem item)
        {
            // The usual switch to another item also marks the pages for reloading.
            UpdateInstance(item, true);
        }

        /// <summary>
        /// Shows another item of the same tab pages; the pages are pointed at it before any data
        /// is loaded.
        /// </summary>
        public void UpdateInstance(TreeNodeItem item, bool loadData)
        {
            // The pages must point at the new item before the form or a later SetTabPageStatus
            // loads data, or they would load the old item.
            m_TreeNodeItem = item;
            foreach (ITabPageBase page in m_TabData.TabPages)
            {
                ((TabPageData)page.TabPageData).TreeNodeItem = item;
            }
            if (m_DetailFormTemplate != null)
            {
                m_DetailFormTemplate.UpdateInstance(item, loadData);
            }
            else if (loadData)
            {
                foreach (TabPageStatus status in m_TabData.TabPagesStatus)
                {
                    status.LoadData = false;
                    status.Show = false;
                }
            }
        }

        public void SetLockStatus(bool canSave, bool reload)
        {
            if (m_DetailFormTemplate != null)
            {
                m_DetailFormTemplate.SetLockStatus(canSave, reload);
            }
        }

        public void SetFocus()
        {
            // Only acts when the form has a selected tab; a selected page without ITabPageSetFocus
            // keeps its focus as it is.
            if (m_DetailFormTemplate != null && m_DetailFormTemplate.AssignedTabControl.SelectedIndex > -1)
            {
                ITabPageSetFocus page = m_DetailFormTemplate.SelectedTabPage as ITabPageSetFocus;
                if (page != null)
                {
                    page.TabPageSetFocus();
                }
            }
        }

        public void RenameOnDetailForm()
        {
            if (m_DetailFormTemplate != null)
            {
                m_DetailFormTemplate.RenameOnDetailForm();
            }
        }

        public void EnterHelp()
        {
            if (m_DetailFormTemplate != null)
            {
                m_DetailFormTemplate.EnterHelp();
            }
            else if (m_NodeObjectType.HelpTopicId > 0)
            {
                HelpFileCaller.OpenHelpTopic(m_NodeObjectType.HelpTopicId);
            }
        }

        /// <summary>
        /// Lets the user pick the printable pages and prints their lines under the item's name.
        /// </summary>
        public void PrintTreeNode()
        {
            List<object> printablePages = GetTabPagesOfType(typeof(ITabPagePrintable));
            // No printable page means no dialog and no print at all.
            if (printablePages.Count == 0)
            {
                return;
            }

            DialogWizardTemplate wizard = new DialogWizardTemplate();
            SelectPrintPages selectPages = new SelectPrintPages();
            wizard.AddDetailUserControl(selectPages, 0);
            // The page list is set after the control is added to the wizard; after OK,
            // TabPagesToPrint is read back as the set of pages to print.
            selectPages.TabPagesToPrint = printablePages;
            wizard.Text = m_TreeNodeItem.Text;
            if (wizard.ShowWizard() != DialogResult.OK)
            {
                return;
            }

            List<TabPagePrintLine> lines = new List<TabPagePrintLine>();
            // The item's name comes first as a chapter line, followed by each page's lines.
            lines.Add(new TabPagePrintLine(m_TreeNodeItem.Text, TabPagePrintLine.LineOptions.IsChapterLine));
            foreach (object page in selectPages.TabPagesToPrint)
            {
                // Loads (without showing) a page that was never opened, so its PrintLines has data
                // to print.
                SetTabPageStatus(((ITabPageBase)page).TabPageData.TabPageType, true, false);
                lines.AddRange(((ITabPagePrintable)page).PrintLines());
            }
            new PrintXml().PrintDocument(lines);
        }

        public List<ToolStripItem> GetToolStripItemsFromTabPages()
        {
            List<ToolStripItem> items = new List<ToolStripItem>();
            foreach (ITabPageExtentContextMenu page in GetTabPagesOfType(typeof(ITabPageExtentContextMenu)))
            {
                // Pages offering no menu items (null) are skipped; the items come in page order.
                if (page.ContextMenuItems != null)
                {
                    items.AddRange(page.ContextMenuItems.ToArray());
                }
            }
            return items;
        }

        public bool ImportButtonEnabled()
        {
            // Every import page must agree; with no such page the button is enabled.
            foreach (ITabPageImportExtensions page in GetTabPagesOfType(typeof(ITabPageImportExtensions)))
            {
                if (!page.ImportButtonEnabled())
                {
                    return false;
                }
            }
            return true;
        }

        public bool ExportButtonEnabled()
        {
            // Same rule as import: one refusing page disables it, no page enables it.
            foreach (ITabPageExportExtensions page in GetTabPagesOfType(typeof(ITabPageExportExtensions)))
            {
                if (!page.ExportButtonEnabled())
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Tree node item events

        /// <summary>
        /// These notifications reach every implementing page, loaded or not.
        /// </summary>
        public void TreeNodeItemDoubleClick()
        {
            foreach (ITabPageDoubleClick page in GetTabPagesOfType(typeof(ITabPageDoubleClick)))
            {
                page.DoubleClick();
            }
        }

        public void TreeNodeItemInitialized()
        {
            foreach (ITabPageInitialized page in GetTabPagesOfType(typeof(ITabPageInitialized)))
            {
                page.TreeNodeItemInitialized();
            }
        }

        public void AfterDock()
        {
            foreach (ITabPageAfterDock page in GetTabPagesOfType(typeof(ITabPageAfterDock)))
            {
                page.TabPageAfterDock();
            }
        }

        public void ExpertModeChanged()
        {
            foreach (ITabPageExpertModeChanged page in GetTabPagesOfType(typeof(ITabPageExpertModeChanged)))
            {
                page.ExpertModeChanged();
            }
        }

        /// <summary>
        /// Goes to all pages with ITabPageNotifyAttributeChange, whatever their load status.
        /// </summary>
        public void NotifyTabPagesAtrributeChanged()
        {
            foreach (ITabPageNotifyAttributeChange page in GetTabPagesOfType(typeof(ITabPageNotifyAttributeChange)))
            {
                page.TreeNodeItemAttributeChanged();
            }
        }

        /// <summary>
        /// The selection leaves the item: every loaded page is told.
        /// </summary>
        public void TreeNodeItemLeft()
        {
            for (int i = 0; i < m_TabData.TabPages.Count; i++)
            {
                // A page that never loaded data has nothing to leave, so it is not told.
                if (m_TabData.TabPagesStatus[i].LoadData)
                {
                    ((ITabPageBase)m_TabData.TabPages[i]).TreeNodeItemLeft();
                }
            }
        }

        /// <summary>
        /// True when a loaded page or the name/description of a category holds unsaved input.
        /// With showMessage, the validation message of a page whose input is invalid is shown.
        /// </summary>
        public bool TreeNodeItemChanged(bool showMessage)
        {
            bool changed = false;
            // No early exit: every loaded page is asked, so each page with invalid input can show
            // its own message. A ValidateError also counts as changed. Example: page A NoChanges,
            // page B ValidateError with a message: the message is shown and the result is true.
            for (int i = 0; i < m_TabData.TabPages.Count; i++)
            {
                if (!m_TabData.TabPagesStatus[i].LoadData)
                {
                    continue;
                }
                ITabPageBase page = (ITabPageBase)m_TabData.TabPages[i];
                SaveValidateResults result = page.TreeNodeItemChanged();
                if (result == SaveValidateResults.ValidateError && showMessage
                    && !string.IsNullOrEmpty(page.TabPageData.ChangedValidationMessage))
                {
                    MessageBox.Show(page.TabPageData.ChangedValidationMessage, page.TabPageData.TabPageType.Title,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                if (result != SaveValidateResults.NoChanges)
                {
                    changed = true;
                }
            }
            // Only category items take name and description from the form; for other types the
            // form text does not count as a change.
            if (m_DetailFormTemplate != null && m_NodeObjectType.Category
                && (m_DetailFormTemplate.DataItemText != m_TreeNodeItem.Text || m_DetailFormTemplate.Description != m_TreeNodeItem.Description))
            {
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// Saves every loaded page with changes; a page with invalid input or a failed save stops
        /// it. The name and description of a category are taken from the form.
        /// </summary>
        public bool TreeNodeItemSave()
        {
            // Pages come before the name. The first ValidateError or failed save returns false;
            // pages saved before it stay saved. Unloaded pages hold no input and are skipped, and
            // NoChanges pages are not saved.
            for (int i = 0; i < m_TabData.TabPages.Count; i++)
            {
                if (!m_TabData.TabPagesStatus[i].LoadData)
                {
                    continue;
                }
                ITabPageBase page = (ITabPageBase)m_TabData.TabPages[i];
                SaveValidateResults result = page.TreeNodeItemChanged();
                if (result == SaveValidateResults.ValidateError)
                {
                    return false;
                }
                if (result == SaveValidateResults.Changed && !page.TreeNodeItemSave())
                {
                    return false;
                }
            }
            if (m_DetailFormTemplate != null && m_NodeObjectType.Category
                && (m_DetailFormTemplate.DataItemText != m_TreeNodeItem.Text || m_DetailFormTemplate.Description != m_TreeNodeItem.Description))
            {
                // The form's name and description go into the item first, then to the database
                // unless the items of this type are dynamic. After that the form is refreshed
                // without reloading the pages.
                m_TreeNodeItem.Text = m_DetailFormTemplate.DataItemText;
                m_TreeNodeItem.Description = m_DetailFormTemplate.Description;
                if (!m_NodeObjectType.DynamicDataItems)
                {
                    DataItemsDb.UpdateDataItem(m_TreeNodeItem);
                }
                m_DetailFormTemplate.UpdateInstance(m_TreeNodeItem, false);
            }
            return true;
        }

        /// <summary>
        /// Every page that keeps data of the item must accept the new name.
        /// </summary>
        public bool TreeNodeItemRename(string newText)
        {
            foreach (ITabPageDataItem page in GetTabPagesOfType(typeof(ITabPageDataItem)))
            {
                // The old name still comes from the item, which is not changed here. The first
                // refusing page stops the loop, and pages called before it are not called back.
                if (!page.TreeNodeItemRename(m_TreeNodeItem.Text, newText))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The new item gets the data of every page; the first page that fails stops it.
        /// </summary>
        public bool TreeNodeItemCreate(TreeNodeItem item, object newExtension)
        {
            // The pages are pointed at the new item without loading anything, because the item's
            // data does not exist yet.
            UpdateInstance(item, false);
            foreach (ITabPageDataItem page in GetTabPagesOfType(typeof(ITabPageDataItem)))
            {
                if (!page.TreeNodeItemCreate(newExtension))
                {
                    return false;
                }
            }
            return true;
        }

        public void TreeNodeItemCreateStructureComplete(object newExtension)
        {
            foreach (ITabPageCreateStructure page in GetTabPagesOfType(typeof(ITabPageCreateStructure)))
            {
                // No result: completion cannot be refused.
                page.TreeNodeItemCreateStructureComplete(newExtension);
            }
        }

        /// <summary>
        /// The item (already stored) takes over the page data of the source item.
        /// </summary>
        public bool TreeNodeItemCopy(ITreeNodeItem sourceTreeNodeItem)
        {
            foreach (ITabPageCopy page in GetTabPagesOfType(typeof(ITabPageCopy)))
            {
                // The first page that fails stops the copy; pages before it have already copied.
                if (!page.TreeNodeItemCopy(sourceTreeNodeItem))
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsCopyAllowed(ITreeNodeItem parentTreeNodeItem)
        {
            // Every copy page must allow it; an item without such pages can always be copied.
            foreach (ITabPageCopy page in GetTabPagesOfType(typeof(ITabPageCopy)))
            {
                if (!page.AllowCopy(parentTreeNodeItem))
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsMoveAllowed(ITreeNodeItem newParentTreeNodeItem)
        {
            // Every move page must allow it; no move pages means the move is allowed.
            foreach (ITabPageMove page in GetTabPagesOfType(typeof(ITabPageMove)))
            {
                if (!page.AllowMove(newParentTreeNodeItem))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Tells the pages that the item left oldParentTreeNodeItem. tabPagesToCall (pages or
        /// their types) limits the pages; null calls all of them.
        /// </summary>
        public void ItemMoved(ITreeNodeItem oldParentTreeNodeItem, ArrayList tabPagesToCall)
        {
            foreach (ITabPageMove page in GetTabPagesOfType(typeof(ITabPageMove)))
            {
                // Contains uses Equals, so an entry may be the page object itself or its
                // ITabPageType.
                if (tabPagesToCall == null || tabPagesToCall.Contains(page)
                    || tabPagesToCall.Contains(((ITabPageBase)page).TabPageData.TabPageType))
                {
                    page.ItemMoved(oldParentTreeNodeItem);
                }
            }
        }

        /// <summary>
        /// The pages that came with the new sub type create their data; the pages in
        /// changedTabPages are told of the new sub type.
        /// </summary>
        public void TreeNodeItemUpdateSubType(TreeNodeItem item, object extension,
                                              List<ExtendedTabPageParameter> changedTabPages,
                                              List<ExtendedTabPageParameter> newTabPages)
        {
            // Pages are retargeted without loading. The new pages create their data before the
            // changed pages hear of the sub type, and the results of TreeNodeItemCreate are not
            // checked. Types without a page, or pages lacking the interface, are skipped.
            UpdateInstance(item, false);
            foreach (object page in GetTabPages(newTabPages))
            {
                if (page is ITabPageDataItem)
                {
                    ((ITabPageDataItem)page).TreeNodeItemCreate(extension);
                }
            }
            foreach (object page in GetTabPages(changedTabPages))
            {
                if (page is ITabPageChangeSubType)
                {
                    ((ITabPageChangeSubType)page).SubTypeChanged(extension);
                }
            }
        }

        /// <summary>
        /// The pages of these types drop their data of the item.
        /// </summary>
        public void TreeNodeItemDeleteTabPages(List<ExtendedTabPageParameter> tabPageTypes)
        {
            foreach (object page in GetTabPages(tabPageTypes))
            {
                // Only pages with ITabPageDataItem delete anything; their results are ignored,
                // unlike in TreeNodeItemDelete.
                if (page is ITabPageDataItem)
                {
                    ((ITabPageDataItem)page).TreeNodeItemDelete();
                }
            }
        }

        /// <summary>
        /// Collects the delete options the pages offer (key and value of each page).
        /// </summary>
        public Hashtable TreeNodeItemSetDeleteOptions()
        {
            Hashtable options = new Hashtable();
            foreach (ITabPageExtendedDelete page in GetTabPagesOfType(typeof(ITabPageExtendedDelete)))
            {
                object key;
                object val;
                page.TreeNodeItemInitDeleteOptions(out key, out val);
                // A page that gives a null key adds nothing; when two pages give the same key, the
                // later page's value replaces the earlier one.
                if (key != null)
                {
                    options[key] = val;
                }
            }
            return options;
        }

        /// <summary>
        /// Hands the options collected before to the pages that delete.
        /// </summary>
        public void TreeNodeItemSetDeleteOptions(Hashtable deleteOptions)
        {
            foreach (ITabPageExtendedDelete page in GetTabPagesOfType(typeof(ITabPageExtendedDelete)))
            {
                // Every delete page receives the same Hashtable object, so each sees all pages'
                // options.
                page.TreeNodeItemDeleteOptions = deleteOptions;
            }
        }

        public bool TreeNodeItemDelete()
        {
            foreach (ITabPageDataItem page in GetTabPagesOfType(typeof(ITabPageDataItem)))
            {
                // The first page that fails stops the delete; pages before it have already deleted
                // their data.
                if (!page.TreeNodeItemDelete())
                {
                    return false;
                }
            }
            return true;
        }

        public void DeleteComplete()
        {
            foreach (ITabPageDeleteComplete page in GetTabPagesOfType(typeof(ITabPageDeleteComplete)))
            {
                page.TreeNodeItemDeleteCompleted();
            }
        }

        #endregion

        /// <summary>
        /// The detail form disposes the page controls it hosts; without it they are disposed here.
        /// </summary>
        public void Dispose()
        {
            // The form disposes the page controls it hosts, so only the form is disposed here;
            // otherwise each page control that exists is disposed directly.
            if (m_DetailFormTemplate != null)
            {
                m_DetailFormTemplate.Dispose();
                m_DetailFormTemplate = null;
            }
            else
            {
                foreach (ITabPageBase page in m_TabData.TabPages)
                {
                    if (page.TabPageUserControl != null)
                    {
                        page.TabPageUserControl.Dispose();
                    }
                }
            }
        }
    }
}
