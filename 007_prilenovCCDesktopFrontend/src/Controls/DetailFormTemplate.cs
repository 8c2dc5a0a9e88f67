/*
 * Shows one tree node item as a detail form: a collapsible header with name, description and
 * last-change fields, and below it the item's tab pages, which arrive as an ArrayList of
 * ITabPageBase with a parallel List of TabPageStatus flags. In tab view the pages become tabs of a
 * TabControl, and pages with a GroupId open a GroupedTabPage that later pages with a matching
 * AssignedGroupId join. Other view types dock the page controls straight into the detail panel.
 * SetTabPageStatus loads and shows each page lazily, and UpdateInstance resets those flags for a
 * new item. The tab a user last chose is saved per user in the database unless the configuration
 * runs in file mode.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using prileno.vCCAPI;
using prileno.vCCAPI.User;
using prileno.vCCAPI.TabPage;

using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Helper;

namespace prileno.vCCDesktopFrontend.Controls
{
	/// <summary>
	/// Summary description for DetailFormTemplate.
	/// </summary>
    public class DetailFormTemplate : System.Windows.Forms.UserControl
    {
        #region Instance fields

        /// <summary>
        /// Node type that drives the caption, the view type and the category rules; UpdateInstance
        /// replaces it with the collection's entry for the current item's ObjectType.
        /// </summary>
        private NodeObjectType m_NodeObjectType;
        /// <summary>
        /// Lookup of node types by ObjectType; InitializeDetailFormTemplate stores it before the
        /// constructor calls UpdateInstance, which needs it.
        /// </summary>
        private NodeObjectTypeCollection m_NodeObjectTypeCollection;
        private TreeNodeItem m_TreeNodeItem;
        private ITopicTreeView m_TreeViewControl;
        private ITabPageBase m_LastExecutedTabPage;
        private TreeNodeHelper m_TreeNodeHelper;
        /// <summary>
        /// Tab page objects in their internal order. An entry's position is its internal index,
        /// which differs from its position in tabControlDetails once pages are hidden or grouped.
        /// Null means the item has no pages, and most members check for that first.
        /// </summary>
        private ArrayList m_TabPages;
        /// <summary>
        /// Load and show flags, one per entry of m_TabPages at the same index; SetTabPageStatus
        /// reads and sets them so each page loads and shows at most once until UpdateDetailTabPages
        /// clears them.
        /// </summary>
        private List<TabPageStatus> m_TabPagesStatus;
        /// <summary>
        /// Maps a GroupId to the GroupedTabPage created for it; created on the first group head and
        /// stays null when the item has no groups.
        /// </summary>
        private Hashtable m_GroupedTabs;
        /// <summary>
        /// Type of the page the user is on; null until a selection is made, and a null type
        /// resolves to internal index 0 in the index lookups.
        /// </summary>
        private ITabPageType m_ActiveTabPageType;
        #endregion

        #region UI Basics

        private System.ComponentModel.IContainer components;
        private Panel panel3;
        private Panel panelDetailArea;
        private ImageList imageList1;
        private System.Windows.Forms.TabControl tabControlDetails;
        private ToolTip toolTip1;
        private ImageList imageList2;
        private Panel panel18;
        private PictureBox pictureBox1;
        private Panel panelBackgroundImage;
        private Panel panelDockingArea;
        private DevComponents.DotNetBar.ExpandablePanel expandablePanel1;
        private Panel panel5;
        private Panel panel21;
        private Panel panel23;
        private Panel panel12;
        private TextBox textBoxDescription;
        private Panel panel22;
        private TextBox textBoxName;
        private Panel panelHeaderLabels;
        private Label labelName;
        private Label labelDescription;
        private Panel panelLastModified;
        private TextBox textBoxModifiedFrom;
        private Label labelModified;
        private TextBox textBoxModified;
        private Label labelModifiedFrom;

        #endregion

        public string LabelCaption
        {
            get { return expandablePanel1.TitleText; }
        }


        public string LabelModified
        {
            get
            {
                return labelModified.Text;
            }
        }

        public string TextBoxModified
        {
            get
            {
                return textBoxModified.Text;
            }
        }

        public string TextBoxModifiedFrom
        {
            get
            {
                return textBoxModifiedFrom.Text;
            }
        }

        public string Description
        {
            get { return textBoxDescription.Text; }
            set { textBoxDescription.Text = value; }
        }

        public string DataItemText
        {
            get { return textBoxName.Text; }
            set { textBoxName.Text = value; }
        }

        public ITopicTreeView TreeViewControl
        {
            get
            {
                return m_TreeViewControl;
            }
        }

        public ITreeNodeItem TreeNodeItem
        {
            get
            {
                return m_TreeNodeItem;
            }
        }

        /// <summary>
        /// Maps the selected tab back to its page object through the InternalIndex stored on each
        /// CustomTabPage, since tab control positions and m_TabPages positions differ.
        /// </summary>
        public object SelectedTabPage
        {
            get
            {
                if (m_TabPages != null)
                {
                    CustomTabPage selectedTab = tabControlDetails.SelectedTab as CustomTabPage;
                    if (selectedTab != null)
                    {
                        return m_TabPages[selectedTab.InternalIndex];
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the position in the tab control, not the internal index into m_TabPages; 0 when
        /// there are no pages.
        /// </summary>
        public int SelectedTabPageIndex
        {
            get 
            {
                if (m_TabPages != null)
                {
                    return tabControlDetails.SelectedIndex;
                }
                return 0;
            }
        }

        /// <summary>
        /// Hands out the list field itself, so callers see later changes to it, including the Clear
        /// in Dispose.
        /// </summary>
        public ArrayList AssignedTabPages
        {
            get { return m_TabPages; }
        }

        public TabControl AssignedTabControl
        {
            get { return this.tabControlDetails; }
        }

        /// <summary>
        /// Title of the page matching type; an unmatched type falls back to internal index 0.
        /// CreateTabPage overwrites Title with the caption it shows, so this returns the tab
        /// caption.
        /// </summary>
        internal string GetTabPageText(ITabPageType type)
        {
            int index = GetInternalTabPageIndex(type);
            return ((ITabPageBase)m_TabPages[index]).TabPageData.TabPageType.Title;
        }

        /// <summary>
        /// Internal index of the page shown last, so SelectedIndexChanged can tell that page it is
        /// being left; -1 means no page has been shown yet.
        /// </summary>
        int m_LastSelectedTabIndex = -1;

		#region constructor and init
		public DetailFormTemplate(NodeObjectType type, TreeNodeItem item, TopicTreeViewControl treeViewControl,
                                  TreeNodeHelper tNodeHelper, NodeObjectTypeCollection nodeObjTCollection,
                                  ArrayList tabPages, List<TabPageStatus> tabPagesStatus)
        {
            m_TreeNodeHelper = tNodeHelper;
            m_TreeNodeItem = item;
            m_TabPages = tabPages;
            m_TabPagesStatus = tabPagesStatus;

            // Order matters: InitializeDetailFormTemplate stores the node type collection that
            // UpdateInstance then uses to look up the type. UpdateInstance runs with loadData
            // false because the tab pages are only created further down.
            InitializeDetailFormTemplate(type, treeViewControl, nodeObjTCollection);
            UpdateInstance(item, false);

            if (type.ViewType == DetailFormViewTypes.TabView)
            {
                
                expandablePanel1.Visible = true;
                expandablePanel1.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(expandablePanel1_ExpandedChanged);

                panelDockingArea.Visible = false;
                CreateTabPages();
                // No tab means every page was hidden or dynamically invisible, so the background
                // image panel replaces the empty tab control.
                if (this.tabControlDetails.TabPages.Count == 0)
                {
                    tabControlDetails.Visible = false;
                    panelBackgroundImage.Visible = true;
                }
                // The last tab is restored only when settings come from the database, not in file
                // mode; there the first tab is shown.
                if (!GetXmlConfiguration.FileMode)
                {
                    SelectLastTabPage();
                }
                else if (m_TabPages != null && m_TabPages.Count > 0)
                {
                    // The handler is attached only after the tabs exist, so building them runs no
                    // selection logic; the first page is loaded and shown directly.
                    this.tabControlDetails.SelectedIndexChanged += new EventHandler(tabControlDetails_SelectedIndexChanged);
                    SetTabPageStatus(0, true, true);
                }

                // Expanded state of the header comes from the user profile, default false; the
                // ExpandedChanged handler is already attached, so a change made here is written
                // back to the profile.
                bool expanded = ProfileData.GetValueAsBoolean(ProfileKeys.ExpandablePanelExpanded, false);
                expandablePanel1.Visible = true;
                expandablePanel1.Expanded = expanded;
            }
            else
            {
                expandablePanel1.Visible = false;
                // Other view types have no tabs: every page control is docked into the detail
                // area, and only the first page is loaded and shown.
                CreateDockingWindows();
                tabControlDetails.Visible = false;
                panelBackgroundImage.Visible = false;
                panelDetailArea.BackColor = System.Drawing.Color.DarkGray;
                panel3.BorderStyle = BorderStyle.None;
                panelDetailArea.Padding = new Padding(0, 0, 0, 0);
                if (m_TabPages != null
                    && m_TabPages.Count > 0)
                {
                    this.SetTabPageStatus(0, true, true);
                }
                expandablePanel1.Visible = false;
            }

            // m_NodeObjectType here is the type UpdateInstance looked up for the item. For
            // categories, name and description become editable again after
            // InitializeDetailFormTemplate set them read-only, and the last-change fields are
            // hidden.
            if (m_NodeObjectType.Category)
            {
                this.textBoxName.ReadOnly = false;
                this.textBoxDescription.ReadOnly = false;
                this.textBoxModified.Visible = false;
                this.textBoxModifiedFrom.Visible = false;
                this.labelModified.Visible = false;
                this.labelModifiedFrom.Visible = false;
            }
            // Reports the number of page objects back to the tree node item, hidden and grouped
            // ones included.
            if (m_TabPages == null)
            {
                m_TreeNodeItem.TabPageCount = 0;
            }
            else
            {
                m_TreeNodeItem.TabPageCount = m_TabPages.Count;
            }
        }

        /// <summary>
        /// Builds the designer controls, fills the label texts from resources and applies the
        /// settings of the given node type.
        /// </summary>
        private void InitializeDetailFormTemplate(NodeObjectType type, TopicTreeViewControl treeViewControl,
                                                  NodeObjectTypeCollection nodeObjTCollection)
        {
            InitializeComponent();
            ReadResources();
            // The title image is taken from Images24 at the type's ImageIndex, but only when the
            // collection's Images list has entries.
            if (nodeObjTCollection.Images.Images.Count > 0)
            {
                expandablePanel1.TitleStyle.BackgroundImage = nodeObjTCollection.Images24.Images[type.ImageIndex];
            }
            // The name box is bounded by the MaxSize of the collection entry for this ObjectType.
            textBoxName.MaxLength = nodeObjTCollection.GetItem(type.ObjectType).MaxSize;
            // Fallback: Wenn in der xml die Option nicht gesetzt ist
            if (textBoxName.MaxLength == 0)
            {
                textBoxName.MaxLength = 100;
            }

            m_TreeViewControl = treeViewControl;
            m_NodeObjectType = type;
            m_NodeObjectTypeCollection = nodeObjTCollection;
            if (m_NodeObjectType.Category)
            {
                textBoxName.ReadOnly = true;
                textBoxDescription.ReadOnly = true;
                textBoxModified.Text = string.Empty;                
            }
        }
        #endregion

		#region Public methods
		/// <summary>
		/// Runs TabPageLoadData and TabPageShow for the page at this internal index at most once
		/// each, guarded by the status entry at the same index. The flag is set before the call, so
		/// a page whose load or show throws is logged and stays marked until the flags are reset.
		/// Passing false never clears a flag. The index must be valid for both lists.
		/// </summary>
		public void SetTabPageStatus(int index, bool loadData, bool showTabPage) {
            if (m_TabPages == null) { return; }
			if(loadData && (!m_TabPagesStatus[index].LoadData))
			{
				try
				{
					m_TabPagesStatus[index].LoadData = loadData;
					((ITabPageBase)m_TabPages[index]).TabPageLoadData();
				}
				catch(Exception ex)
				{
                    vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Program,
                                          "Error while loading data on tabpage: " + ((TabPageType)((ITabPageBase) m_TabPages[index]).TabPageData.TabPageType).Title,
                                          true);
				}
			}
			if(showTabPage && (!m_TabPagesStatus[index].Show))
			{
				try
				{
					m_TabPagesStatus[index].Show = showTabPage;
					((ITabPageBase)m_TabPages[index]).TabPageShow();
                    // Only a successful show records the page as the last one, which
                    // SelectedIndexChanged later notifies when it is left.
                    m_LastSelectedTabIndex = index;
				}
				catch(Exception ex)
				{
				    vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Program,
				                          "Error on displaying the tabpage: " +
                                          ((TabPageType)((ITabPageBase) m_TabPages[index]).TabPageData.TabPageType).Title,
				                          true);
				}
			}
		}

        /// <summary>
        /// Fills the header title and the name box. Example: TextForNewItem "Order" and itemText
        /// "A1" on a non-category type give the title "Order: A1". A ListForm type shows its
        /// CategoryName as title instead.
        /// </summary>
        public void SetCaption(string itemText)
        {
            expandablePanel1.TitleText = string.Empty;
            if (m_NodeObjectType.ViewType == DetailFormViewTypes.ListForm)
            {
                expandablePanel1.TitleText = m_NodeObjectType.CategoryName;
                textBoxName.Text = itemText;
            }
            else
            {
                if (!m_NodeObjectType.Category)
                {
                    if (String.IsNullOrEmpty(m_NodeObjectType.TextForNewItem))
                    {
                        expandablePanel1.TitleText = string.Empty;
                    }
                    else
                    {
                        expandablePanel1.TitleText = m_NodeObjectType.TextForNewItem + ": ";
                    }
                }
                else
                {
                    textBoxName.Text = itemText;
                }
                expandablePanel1.TitleText += itemText;
                textBoxName.Text = itemText;
            }
            // The resource text that marks an uninitialized node is stripped from both, so only
            // the item's own text remains.
            textBoxName.Text = textBoxName.Text.Replace(GetResources.Res("TreeNodeHelper.TreeNode.NotInitialized.Text"), String.Empty);
            expandablePanel1.TitleText = expandablePanel1.TitleText.Replace(GetResources.Res("TreeNodeHelper.TreeNode.NotInitialized.Text"), String.Empty);
        }

        public void UpdateInstance(TreeNodeItem item)
        {
            UpdateInstance(item, true);
        }

        /// <summary>
        /// Rebinds the header to a new item. The node type is looked up first because SetCaption
        /// reads it. With loadData true the tab pages reload through UpdateDetailTabPages.
        /// </summary>
        public void UpdateInstance(TreeNodeItem item, bool loadData)
        {
            m_NodeObjectType = m_NodeObjectTypeCollection.GetItem(item.ObjectType);
            SetCaption(item.Text);

            textBoxDescription.Text = item.Description;
            textBoxModified.Text = item.LastUpdate.ToString();
            textBoxModifiedFrom.Text = item.LastUpdateBy;

            // Tooltips repeat the full texts, so long values can be read in full on hover.
            toolTip1.SetToolTip(this.textBoxModified, textBoxModified.Text);
            toolTip1.SetToolTip(this.textBoxModifiedFrom, textBoxModifiedFrom.Text);
            toolTip1.SetToolTip(this.textBoxDescription, textBoxDescription.Text);
            m_TreeNodeItem = item;
            if (loadData)
            {
                UpdateDetailTabPages();
            }
        }

        /// <summary>
        /// Name and description become editable only when canSave is true, the type is no category
        /// and the item's ExtraTag does not contain NORENAME in any letter case. Any exception is
        /// logged with the selected page's ControlFullName.
        /// </summary>
        public void SetLockStatus(bool canSave, bool reload)
        {
            try
            {
                if (canSave)
                {
                    if (m_NodeObjectType.Category || m_TreeNodeItem.ExtraTag.ToUpper().IndexOf("NORENAME") > -1)
                    {
                        this.textBoxName.ReadOnly = true;
                        this.textBoxDescription.ReadOnly = true;
                    }
                    else
                    {
                        this.textBoxName.ReadOnly = false;
                        this.textBoxDescription.ReadOnly = false;
                    }
                }
                else
                {
                    this.textBoxName.ReadOnly = true;
                    this.textBoxDescription.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Program,
                                      "Error while updating the lock-status on TabPage: " + (SelectedTabPage == null ? string.Empty : ((TabPageType)((ITabPageBase)SelectedTabPage).TabPageData.TabPageType).ControlFullName),
                                      true);
            }
        }

        /// <summary>
        /// If the focused control inside the active page is a C1FlexGrid, puts its current cell
        /// into edit mode; otherwise nothing happens, and errors are ignored.
        /// </summary>
        public void RenameOnDetailForm()
        {
            try
            {
                if (m_TabPages != null)
                {
                    int index = GetInternalTabPageIndex(m_ActiveTabPageType);
                    UserControl u = ((ITabPageBase)m_TabPages[index]).TabPageUserControl;
                    Control c = u.ActiveControl;
                    if (c is C1.Win.C1FlexGrid.C1FlexGrid)
                    {
                        C1.Win.C1FlexGrid.C1FlexGrid g = (C1.Win.C1FlexGrid.C1FlexGrid)c;
                        g.StartEditing();
                    }
                }
            }
            catch (Exception)
            {
                //do nothing
            }
        }

        #endregion

        #region Text-Resources
        private void ReadResources()
        {
            // Header label captions come from the resource table by key.
            this.labelName.Text = GetResources.Res("DetailForm.Name.Label.Text");
            this.labelDescription.Text = GetResources.Res("DetailForm.Description.Label.Text");
            this.labelModified.Text = GetResources.Res("DetailForm.Modified.Label.Text");
            this.labelModifiedFrom.Text = GetResources.Res("DetailForm.ModifiedFrom.Label.Text");
        }
        #endregion

        /// <summary>
        /// Clears all load and show flags so every page reloads on its next show. It then loads and
        /// shows the active page, or the first page when no page is active or the active type is
        /// not found.
        /// </summary>
        private void UpdateDetailTabPages()
        {
            try
            {
                if (m_TabPages != null)
                {
                    foreach (TabPageStatus t in m_TabPagesStatus)
                    {
                        t.LoadData = false;
                        t.Show = false;
                    }
                    {
                        int index = GetInternalTabPageIndex(m_ActiveTabPageType);
                        this.SetTabPageStatus(index, true, true);
                    }
                }
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Program, GetResources.ResError("DetailFormTemplate.UpdateTabPage.Text"), true);
            }
        }

        /// <summary>
        /// Restores the tab the user last chose for this topic type and object type, as stored
        /// under the user's full name.
        /// </summary>
        private void SelectLastTabPage()
        {
            if(m_TabPages == null) { return;}
            ITabPageType tabPageType = UserSettingsDb.GetUserTabPageSelection(m_NodeObjectType.TopicType, m_NodeObjectType.ObjectType, prileno.vCCAPI.User.vCCUser.GetUserIdentity().FullName);
            int tabIndex = GetVirtualTabPageIndex(tabPageType);
            int storedInternalIndex = GetInternalTabPageIndex(tabPageType);

            //Try to select the last tabpage for this datatype
            try
            {
                // A stored page that is currently dynamically invisible has no tab, so the first
                // page's type and tab position 0 are used instead; an exception in this check is
                // ignored.
                if (m_TabPages[storedInternalIndex] is ITabPageDynamicVisible
                    && !((ITabPageDynamicVisible)m_TabPages[storedInternalIndex]).TabPageVisible())
                {
                    tabIndex = 0;
                    tabPageType = ((ITabPageBase)m_TabPages[tabIndex]).TabPageData.TabPageType;
                }
            }
            catch (Exception)
            {
            }
            m_ActiveTabPageType = tabPageType;
            // SelectedIndex is set before the handler is attached, so the restored selection does
            // not run SelectedIndexChanged and save the same choice again.
            this.tabControlDetails.SelectedIndex = tabIndex;
            this.tabControlDetails.SelectedIndexChanged += new EventHandler(tabControlDetails_SelectedIndexChanged);

            int internalTabIndex = GetInternalTabPageIndex(tabPageType);

            // For a page inside a group, the group selects its sub page at internalTabIndex -
            // tabIndex - 1; for example, internal index 4 at tab position 1 gives 2.
            int groupId = ((TabPageType)((ITabPageBase)m_TabPages[internalTabIndex]).TabPageData.TabPageType).AssignedGroupId;
            if (groupId > 0)
            {
                ((GroupedTabPage)m_GroupedTabs[groupId]).SelectTabPage(internalTabIndex - tabIndex - 1);
            }
            SetTabPageStatus(internalTabIndex, true, true);
        }

        /// <summary>
        /// Converts a page type to its tab position by walking m_TabPages in order. Ordinary pages
        /// count one each, group members count nothing, and a group head whose group tab is visible
        /// sets a pending flag instead of counting. A match on a non-member while the flag is
        /// pending adds one for the group's tab. Example: A, visible head G, G's members M1 and M2,
        /// then B: B gives 2, M1 gives 1. Null or unmatched types give 0.
        /// </summary>
        public int GetVirtualTabPageIndex(ITabPageType tabPageType)
        {
            if (tabPageType == null) { return 0; }
            int index = 0;
            bool virtualTab = false;
            bool found = false;
            foreach (ITabPageBase tab in m_TabPages)
            {
                // Pages are identified by Id, TemplateId, VersionId and RoleId together.
                if (tab.TabPageData.TabPageType.Id == tabPageType.Id 
                    && tab.TabPageData.TabPageType.TemplateId == tabPageType.TemplateId 
                    && tab.TabPageData.TabPageType.VersionId == tabPageType.VersionId
                    && tab.TabPageData.TabPageType.RoleId == tabPageType.RoleId)
                {
                    //Wenn der letzte markierte Tabpage nicht mehr existiert, wird der vorhergehende gesetzt
                    if (virtualTab && ((TabPageType)tab.TabPageData.TabPageType).AssignedGroupId == 0)
                    {
                        index++;
                    }
                    found = true;
                    break;
                }
                //Nachfolgender Tab ist ein virtueller Tab -> Zaehlung wird nicht fortgefuehrt
                if (((TabPageType)tab.TabPageData.TabPageType).GroupId > 0)
                {
                    int k = (((TabPageType)tab.TabPageData.TabPageType).GroupId);
                    if (m_GroupedTabs != null && m_GroupedTabs.ContainsKey(k) && ((GroupedTabPage)m_GroupedTabs[k]).TabPageVisible)
                    {
                        virtualTab = true;
                    }
                }
                //Wenn der Tabpage kein Subtab ist, kann der Zaehler weiterlaufen
                else if (((TabPageType)tab.TabPageData.TabPageType).AssignedGroupId == 0)
                {
                    index++;
                    virtualTab = false;
                }
            }
            if (!found)
            {
                index = 0;
            }
            return index;
        }

        /// <summary>
        /// Position of the matching page in m_TabPages, compared on the same four keys. A null type
        /// or no match gives 0, so callers fall back to the first page. m_TabPages must not be null
        /// here.
        /// </summary>
        public int GetInternalTabPageIndex(ITabPageType tabPageType)
        {
            if (tabPageType == null) { return 0; }
            int index = 0;
            foreach (ITabPageBase tab in m_TabPages)
            {
                if (tab.TabPageData.TabPageType.Id == tabPageType.Id 
                    && tab.TabPageData.TabPageType.TemplateId == tabPageType.TemplateId 
                    && tab.TabPageData.TabPageType.VersionId == tabPageType.VersionId
                    && tab.TabPageData.TabPageType.RoleId == tabPageType.RoleId)
                {
                    break;
                }
                index++;
            }
            if (index >= m_TabPages.Count)
            {
                index = 0;
            }
            return index;
        }

        public void SelectTabPage(ITabPageType tabPageType)
        {
            // Setting SelectedIndex raises SelectedIndexChanged when the position changes and the
            // handler is attached, which then runs SelectedIndexChanged for the page.
            this.tabControlDetails.SelectedIndex = GetVirtualTabPageIndex(tabPageType);
        }

        /// <summary>
        /// Adds the controls of the tab pages to the detail area.
        /// </summary>
        private void CreateDockingWindows()
        {
            try
            {
                if (m_TabPages != null)
                {
                    for (int i = 0; i < m_TabPages.Count; i++)
                    {
                        // The loop position is the page's internal index.
                        this.CreateDockingWindow(m_TabPages[i], i);
                    }
                }
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Program, GetResources.ResError("DetailFormTemplate.CreateUITabPages.Text"), true);
            }
        }

        /// <summary>
        /// Each page's own user control is docked to fill panelDetailArea directly, with no tab
        /// around it.
        /// </summary>
        private void CreateDockingWindow(object page, int internalIndex)
        {
            UserControl tabPage;
            ITabPageBase tpage = (ITabPageBase)page;
            TabPageType tpType = (TabPageType)tpage.TabPageData.TabPageType;
            tabPage = tpage.TabPageUserControl;
            tabPage.Dock = DockStyle.Fill;
            this.panelDetailArea.Controls.Add(tabPage);
        }

        private void CreateTabPages()
        {
            try
            {
                // The tab image list is cleared first because CreateTabPage adds one image per
                // built tab and points ImageIndex at the last entry.
                this.tabControlDetails.ImageList.Images.Clear();
                this.tabControlDetails.ShowToolTips = true;
                if (m_TabPages != null)
                {
                    for (int i = 0; i < m_TabPages.Count; i++)
                    {
                        CreateTabPage(m_TabPages[i], i);
                    }
                }
            } 
            catch (Exception ex) 
            {
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Program,
                                      GetResources.ResError("DetailFormTemplate.CreateUITabPages.Text"), true);
            }
        }
            
        /// <summary>
        /// Builds the tab for one page. A dynamically invisible page gets nothing. A group head
        /// (GroupId &gt; 0) creates and registers a GroupedTabPage, whose CustomTabPage becomes the
        /// tab built here but is not yet added. A member (AssignedGroupId &gt; 0) is handed to its
        /// group, and the group's tab is added to the control when the first member arrives. A
        /// member of an unknown group is logged.
        /// </summary>
        private void CreateTabPage(object page, int internalIndex)
        {
            string info = string.Empty;
            try 
            {
                Panel panel;
                UserControl tabPage;
                ITabPageBase tabPageData;
                bool groupTab = false;

                tabPageData = (ITabPageBase)page;
                TabPageType type = (TabPageType)tabPageData.TabPageData.TabPageType;
                // info keeps the control name for the error message in case a later step throws.
                info = type.ControlFullName;

                if (tabPageData is ITabPageDynamicVisible
                    && !((ITabPageDynamicVisible)tabPageData).TabPageVisible())
                {
                    return;
                }
                if (type.GroupId > 0)
                {
                    groupTab = true;
                    tabPage = new GroupedTabPage(this);
                    ((GroupedTabPage)tabPage).TabPageIndex = this.tabControlDetails.TabPages.Count;
                    ((GroupedTabPage)tabPage).TabPageVisible = false;
                    if (m_GroupedTabs == null) { m_GroupedTabs = new Hashtable(); }
                    m_GroupedTabs.Add(type.GroupId, tabPage);
                }
                else if (type.AssignedGroupId > 0)
                {
                    if (m_GroupedTabs != null && m_GroupedTabs.ContainsKey(type.AssignedGroupId))
                    {
                        tabPage = (GroupedTabPage)m_GroupedTabs[type.AssignedGroupId];
                        GroupedTabPage gTabPage = (GroupedTabPage)tabPage;
                        gTabPage.AddTabPage(tabPageData.TabPageUserControl, type, internalIndex);
                        if (!gTabPage.TabPageVisible)
                        {
                            // The group's tab is inserted at this moment, so it takes the position
                            // of its first member in the tab order.
                            this.tabControlDetails.TabPages.Add(gTabPage.CustomTabPage);
                            gTabPage.TabPageVisible = true;
                        }
                    }
                    else
                    {
                        vCCException.LogError(vCCExceptionType.Error, vCCExceptionSource.Program, "Error with grouped tabPage", "The given GroupId was not specified, so the TabPage cannot be added.", true);
                    }
                    return;
                }
                else
                {
                    tabPage = tabPageData.TabPageUserControl;
                }


                TabPageData tabPageWrapper = new TabPageData();
                tabPageWrapper.TreeNodeHelper = m_TreeNodeHelper;
                tabPageWrapper.TabPageType = tabPageData.TabPageData.TabPageType;
                //Wenn noch kein Image fuer den Tabpage angegeben wurde und der Tab keine Unterseiten hat, wird das Image des Datenobjekts verwendet
                if (type.Image == null
                    || type.AssignedGroupId > 0)
                {
                    this.tabControlDetails.ImageList.Images.Add(m_TreeViewControl.SelectedObjectTypeImage);
                }
                //ansonsten wird das von den TabPages definierte Image geladen
                else
                {
                    this.tabControlDetails.ImageList.Images.Add(type.Image);
                }

                CustomTabPage myTabPage = new CustomTabPage();
                if (type.AssignedGroupId > 0)
                {
                    myTabPage.Grouped = true;
                    myTabPage.Text = tabPageData.TabPageData.TabPageType.Title;
                    myTabPage.GroupTabPage = (GroupedTabPage)tabPage;
                    myTabPage.ToolTipText = "Group";
                }
                else if (tabPageData.TabPageData.TabPageType.TemplateId > 0
                         && (int)tabPageData.TabPageData.TabPageType.Id == 2105)
                {
                    // For this Id with a TemplateId set, the caption is the text of the parent of
                    // the template's data item, read with two DataItemsDb lookups.
                    TreeNodeItem tempTemplateItem = DataItemsDb.GetDataItemById(tabPageData.TabPageData.TabPageType.TemplateId);
                    tempTemplateItem = DataItemsDb.GetDataItemById(tempTemplateItem.ParentId);
                    myTabPage.Text = tempTemplateItem.Text;
                    myTabPage.ToolTipText = "TEST";
                }
                else
                {
                    myTabPage.Text = tabPageData.TabPageData.TabPageType.Title;
                }
                // Writes the shown caption back into the page type, which GetTabPageText and error
                // messages then read.
                type.Title = myTabPage.Text;
                myTabPage.TabPageType = tabPageData.TabPageData.TabPageType;
                // Points at the image added just above.
                myTabPage.ImageIndex = this.tabControlDetails.ImageList.Images.Count - 1;
                // InternalIndex lets selection events map the tab back to its m_TabPages entry.
                myTabPage.InternalIndex = internalIndex;

                panel = new Panel();
                panel.Dock = DockStyle.Fill;
                panel.Font = new Font("Microsoft Sans Serif", 8.25f);
                panel.DockPadding.All = 4;
                panel.DockPadding.Top = 8; //Damit der Inhalt nicht an der Bedientable klebt. Aus GUI-design-Gründen

                if (tabPage != null)
                {
                    tabPage.Dock = DockStyle.Fill;
                    panel.Controls.Add(tabPage);
                }
                myTabPage.UseVisualStyleBackColor = true;
                myTabPage.Controls.Add(panel);
                myTabPage.Controls.Add(panel); // Damit der Inhalt nicht an der Bedientable klebt. Aus GUI-design-Gründen
                // Hidden types and pages without a control get no tab; a group head's tab is kept
                // on its GroupedTabPage until a member adds it.
                if (!type.IsHidden && tabPage != null)
                {
                    if (groupTab)
                    {
                        ((GroupedTabPage)tabPage).CustomTabPage = myTabPage;
                    }
                    else
                    {
                        this.tabControlDetails.TabPages.Add(myTabPage);
                    }
                }
            } 
            catch (Exception ex) 
            {
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Program,
                                      string.Format(GetResources.ResError("DetailFormTemplate.CreateTabPage.Text"), info),
                                      true);
            }
        }

        private void tabControlDetails_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every tab in the control is a CustomTabPage built by CreateTabPage, so the cast
            // yields the page type and internal index.
            CustomTabPage myTabPage = (CustomTabPage)tabControlDetails.SelectedTab;
            this.SelectedIndexChanged(myTabPage.TabPageType, myTabPage.InternalIndex);
        }

        /// <summary>
        /// Handles a new selection in this order: leave the old page, record the new one, save the
        /// choice, let a group head pick its sub page, then load, show and notify the new page.
        /// </summary>
        public void SelectedIndexChanged(ITabPageType tabPageType, int index)
        {
            object outTabPage;
            
            try
            {
                // m_LastSelectedTabIndex still holds the previous page here; errors from its
                // ITabPageLeft call are ignored.
                if (m_LastSelectedTabIndex > -1 && m_TabPages != null)
                {
                    outTabPage = m_TabPages[m_LastSelectedTabIndex];
                    if (outTabPage is ITabPageLeft)
                    {
                        ((ITabPageLeft)outTabPage).TabPageLeft();
                    }
                }
            }
            catch (Exception)
            {
                
            }
            m_ActiveTabPageType = tabPageType;
            m_LastSelectedTabIndex = index;
            if (!GetXmlConfiguration.FileMode)
            {
                // The choice is stored per topic type, object type and user full name, the same
                // key SelectLastTabPage reads back.
                UserSettingsDb.SaveUserTabPageSelection(m_NodeObjectType.TopicType, m_NodeObjectType.ObjectType, vCCUser.GetUserIdentity().FullName, tabPageType);
            }
            int virtualIndex = GetVirtualTabPageIndex(tabPageType);
            int internalIndex = GetInternalTabPageIndex(tabPageType);

            // A page type with GroupId > 0 heads a group, so the group selects its active sub
            // page.
            int groupId = ((TabPageType)((ITabPageBase)m_TabPages[internalIndex]).TabPageData.TabPageType).GroupId;
            if (groupId > 0)
            {
                ((GroupedTabPage)m_GroupedTabs[groupId]).SelectActiveTabPage();
            }

            SetTabPageStatus(internalIndex, true, true);

            if (m_TabPages != null)
            {
                // ITabPageSelected is called on the page at the index passed in, after it has been
                // loaded and shown.
                outTabPage = m_TabPages[index];
                if (outTabPage is ITabPageSelected)
                {
                    ((ITabPageSelected)outTabPage).TabPageSelected();
                }
            }
        }

        /// <summary>
        /// Opens help in this order: the active page's own HelpCall, its HelpTopicId, or a topic id
        /// taken from the page type's Id. With no pages, it uses the node type's HelpTopicId when
        /// above 0, and otherwise the table of contents of the configured help file.
        /// </summary>
        public void EnterHelp()
        {
            if (m_TabPages != null && m_TabPages.Count > 0)
            {
                int index = GetInternalTabPageIndex(m_ActiveTabPageType);
                object outTabPage = m_TabPages[index];
                if (outTabPage is ITabPageHelpCall)
                {
                    ((ITabPageHelpCall) outTabPage).HelpCall();
                }
                else if (outTabPage is ITabPageHelpTopic)
                {
                    HelpFileCaller.OpenHelpTopic(((ITabPageHelpTopic) outTabPage).HelpTopicId);
                }
                else
                {
                    HelpFileCaller.OpenHelpTopic(Convert.ToInt32(((ITabPageBase)m_TabPages[index]).TabPageData.TabPageType.Id));
                }
            }
            else if (m_NodeObjectType.HelpTopicId > 0)
            {
                HelpFileCaller.OpenHelpTopic(m_NodeObjectType.HelpTopicId);
            }
            else
            {
                HelpFileCaller.OpenHelpFile(HelpNavigator.TableOfContents, GetXmlConfiguration.HelpFile);
            }
        }

        private void pictureBoxHelp_Click(object sender, EventArgs e)
        {
            EnterHelp();
        }

        private void textBoxDescription_TextChanged(object sender, EventArgs e)
        {
            // Example: three lines turn the vertical scrollbar on; two or fewer turn it off.
            if (textBoxDescription.Lines.GetLength(0) > 2)
            {
                textBoxDescription.ScrollBars = ScrollBars.Vertical;
            }
            else
            {
                textBoxDescription.ScrollBars = ScrollBars.None;
            }
        }

        private void expandablePanel1_ExpandedChanged(object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e)
        {
            // Stores the header's expanded state in the profile, where the constructor reads it
            // back for the next form.
            ProfileData.SetValue(ProfileKeys.ExpandablePanelExpanded, expandablePanel1.Expanded);
        }

        #region UI Stuff

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {     
            // With disposing true, disposes each page control, empties and drops the page list,
            // and disposes the tab control with its image list before the remaining child
            // controls. The other references are dropped in either case.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
                if (m_TabPages != null)
                {
                    foreach (ITabPageBase t in m_TabPages)
                    {
                        if (t.TabPageUserControl != null)
                        {
                            t.TabPageUserControl.Dispose();
                        }
                    }
                }
                if (m_TabPages != null)
                {
                    // Once m_TabPages is null, SelectedTabPage returns null and
                    // SelectedTabPageIndex returns 0.
                    m_TabPages.Clear();
                    m_TabPages = null;
                }
                if (tabControlDetails != null)
                {
                    if (tabControlDetails.ImageList != null)
                    {
                        tabControlDetails.ImageList.Images.Clear();
                        tabControlDetails.ImageList.Dispose();
                    }
                    tabControlDetails.Dispose();
                }
                if (m_LastExecutedTabPage != null) { m_LastExecutedTabPage = null; }
                if (m_TreeViewControl != null) { m_TreeViewControl = null; }
                foreach (Control c in this.Controls)
                {
                    c.Dispose();
                }
            }
            m_TreeNodeHelper = null;
            m_TreeNodeItem = null;
            m_TabPagesStatus = null;
            base.Dispose( disposing );
        }
		#region Wizard Generated Code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailFormTemplate));
			this.panel3 = new System.Windows.Forms.Panel();
			this.panelDetailArea = new System.Windows.Forms.Panel();
			this.panelDockingArea = new System.Windows.Forms.Panel();
			this.panelBackgroundImage = new System.Windows.Forms.Panel();
			this.panel18 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.tabControlDetails = new System.Windows.Forms.TabControl();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.expandablePanel1 = new DevComponents.DotNetBar.ExpandablePanel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.panel21 = new System.Windows.Forms.Panel();
			this.panel23 = new System.Windows.Forms.Panel();
			this.panel12 = new System.Windows.Forms.Panel();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.panel22 = new System.Windows.Forms.Panel();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.panelHeaderLabels = new System.Windows.Forms.Panel();
			this.labelName = new System.Windows.Forms.Label();
			this.labelDescription = new System.Windows.Forms.Label();
			this.panelLastModified = new System.Windows.Forms.Panel();
			this.textBoxModifiedFrom = new System.Windows.Forms.TextBox();
			this.labelModified = new System.Windows.Forms.Label();
			this.textBoxModified = new System.Windows.Forms.TextBox();
			this.labelModifiedFrom = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.panel3.SuspendLayout();
			this.panelDetailArea.SuspendLayout();
			this.panelBackgroundImage.SuspendLayout();
			this.panel18.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.expandablePanel1.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel21.SuspendLayout();
			this.panel23.SuspendLayout();
			this.panel12.SuspendLayout();
			this.panel22.SuspendLayout();
			this.panelHeaderLabels.SuspendLayout();
			this.panelLastModified.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.panelDetailArea);
			this.panel3.Controls.Add(this.expandablePanel1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(904, 720);
			this.panel3.TabIndex = 2;
			// 
			// panelDetailArea
			// 
			this.panelDetailArea.Controls.Add(this.panelDockingArea);
			this.panelDetailArea.Controls.Add(this.panelBackgroundImage);
			this.panelDetailArea.Controls.Add(this.tabControlDetails);
			this.panelDetailArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDetailArea.Location = new System.Drawing.Point(0, 119);
			this.panelDetailArea.Name = "panelDetailArea";
			this.panelDetailArea.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.panelDetailArea.Size = new System.Drawing.Size(900, 597);
			this.panelDetailArea.TabIndex = 4;
			// 
			// panelDockingArea
			// 
			this.panelDockingArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDockingArea.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.panelDockingArea.Location = new System.Drawing.Point(0, 4);
			this.panelDockingArea.Name = "panelDockingArea";
			this.panelDockingArea.Size = new System.Drawing.Size(614, 593);
			this.panelDockingArea.TabIndex = 4;
			this.panelDockingArea.TabStop = true;
			this.panelDockingArea.Visible = false;
			// 
			// panelBackgroundImage
			// 
			this.panelBackgroundImage.Controls.Add(this.panel18);
			this.panelBackgroundImage.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelBackgroundImage.Location = new System.Drawing.Point(614, 4);
			this.panelBackgroundImage.Name = "panelBackgroundImage";
			this.panelBackgroundImage.Size = new System.Drawing.Size(286, 593);
			this.panelBackgroundImage.TabIndex = 3;
			this.panelBackgroundImage.Visible = false;
			// 
			// panel18
			// 
			this.panel18.Controls.Add(this.pictureBox1);
			this.panel18.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel18.Location = new System.Drawing.Point(0, 506);
			this.panel18.Name = "panel18";
			this.panel18.Size = new System.Drawing.Size(286, 87);
			this.panel18.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(286, 87);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// tabControlDetails
			// 
			this.tabControlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.tabControlDetails.ImageList = this.imageList1;
			this.tabControlDetails.ItemSize = new System.Drawing.Size(109, 19);
			this.tabControlDetails.Location = new System.Drawing.Point(0, 4);
			this.tabControlDetails.Name = "tabControlDetails";
			this.tabControlDetails.SelectedIndex = 0;
			this.tabControlDetails.Size = new System.Drawing.Size(900, 593);
			this.tabControlDetails.TabIndex = 0;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// expandablePanel1
			// 
			this.expandablePanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.expandablePanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.expandablePanel1.Controls.Add(this.panel5);
			this.expandablePanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.expandablePanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.expandablePanel1.Location = new System.Drawing.Point(0, 0);
			this.expandablePanel1.Name = "expandablePanel1";
			this.expandablePanel1.Size = new System.Drawing.Size(900, 119);
			this.expandablePanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.expandablePanel1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.expandablePanel1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.expandablePanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.expandablePanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.expandablePanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.expandablePanel1.Style.GradientAngle = 90;
			this.expandablePanel1.TabIndex = 0;
			this.expandablePanel1.TitleHeight = 32;
			this.expandablePanel1.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.expandablePanel1.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.expandablePanel1.TitleStyle.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Left;
			this.expandablePanel1.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
			this.expandablePanel1.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.expandablePanel1.TitleStyle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.expandablePanel1.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.expandablePanel1.TitleStyle.GradientAngle = 90;
			this.expandablePanel1.TitleStyle.MarginLeft = 35;
			this.expandablePanel1.TitleText = "Title Bar";
			this.expandablePanel1.Visible = false;
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.Transparent;
			this.panel5.Controls.Add(this.panel21);
			this.panel5.Controls.Add(this.panelHeaderLabels);
			this.panel5.Controls.Add(this.panelLastModified);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Location = new System.Drawing.Point(0, 32);
			this.panel5.Name = "panel5";
			this.panel5.Padding = new System.Windows.Forms.Padding(8);
			this.panel5.Size = new System.Drawing.Size(900, 87);
			this.panel5.TabIndex = 2;
			// 
			// panel21
			// 
			this.panel21.Controls.Add(this.panel23);
			this.panel21.Controls.Add(this.panel22);
			this.panel21.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel21.Location = new System.Drawing.Point(104, 8);
			this.panel21.Name = "panel21";
			this.panel21.Size = new System.Drawing.Size(556, 71);
			this.panel21.TabIndex = 1;
			// 
			// panel23
			// 
			this.panel23.Controls.Add(this.panel12);
			this.panel23.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel23.Location = new System.Drawing.Point(0, 27);
			this.panel23.Name = "panel23";
			this.panel23.Size = new System.Drawing.Size(556, 44);
			this.panel23.TabIndex = 1;
			// 
			// panel12
			// 
			this.panel12.Controls.Add(this.textBoxDescription);
			this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel12.Location = new System.Drawing.Point(0, 0);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(556, 44);
			this.panel12.TabIndex = 3;
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxDescription.Location = new System.Drawing.Point(0, 0);
			this.textBoxDescription.MaxLength = 255;
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new System.Drawing.Size(556, 44);
			this.textBoxDescription.TabIndex = 10;
			// 
			// panel22
			// 
			this.panel22.Controls.Add(this.textBoxName);
			this.panel22.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel22.Location = new System.Drawing.Point(0, 0);
			this.panel22.Name = "panel22";
			this.panel22.Size = new System.Drawing.Size(556, 27);
			this.panel22.TabIndex = 0;
			// 
			// textBoxName
			// 
			this.textBoxName.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxName.Location = new System.Drawing.Point(0, 0);
			this.textBoxName.MaxLength = 100;
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(556, 20);
			this.textBoxName.TabIndex = 1;
			// 
			// panelHeaderLabels
			// 
			this.panelHeaderLabels.Controls.Add(this.labelName);
			this.panelHeaderLabels.Controls.Add(this.labelDescription);
			this.panelHeaderLabels.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelHeaderLabels.Location = new System.Drawing.Point(8, 8);
			this.panelHeaderLabels.Name = "panelHeaderLabels";
			this.panelHeaderLabels.Size = new System.Drawing.Size(96, 71);
			this.panelHeaderLabels.TabIndex = 0;
			// 
			// labelName
			// 
			this.labelName.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelName.Location = new System.Drawing.Point(0, 0);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(80, 23);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "Name";
			this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDescription
			// 
			this.labelDescription.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDescription.Location = new System.Drawing.Point(0, 23);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(80, 23);
			this.labelDescription.TabIndex = 1;
			this.labelDescription.Text = "Beschreibung";
			this.labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelLastModified
			// 
			this.panelLastModified.Controls.Add(this.textBoxModifiedFrom);
			this.panelLastModified.Controls.Add(this.labelModified);
			this.panelLastModified.Controls.Add(this.textBoxModified);
			this.panelLastModified.Controls.Add(this.labelModifiedFrom);
			this.panelLastModified.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelLastModified.Location = new System.Drawing.Point(660, 8);
			this.panelLastModified.Name = "panelLastModified";
			this.panelLastModified.Size = new System.Drawing.Size(232, 71);
			this.panelLastModified.TabIndex = 2;
			// 
			// textBoxModifiedFrom
			// 
			this.textBoxModifiedFrom.Location = new System.Drawing.Point(112, 25);
			this.textBoxModifiedFrom.Name = "textBoxModifiedFrom";
			this.textBoxModifiedFrom.ReadOnly = true;
			this.textBoxModifiedFrom.Size = new System.Drawing.Size(120, 20);
			this.textBoxModifiedFrom.TabIndex = 8;
			this.textBoxModifiedFrom.Text = "Testuser";
			// 
			// labelModified
			// 
			this.labelModified.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelModified.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelModified.Location = new System.Drawing.Point(8, -1);
			this.labelModified.Name = "labelModified";
			this.labelModified.Size = new System.Drawing.Size(96, 23);
			this.labelModified.TabIndex = 0;
			this.labelModified.Text = "Zuletzt bearbeitet";
			this.labelModified.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxModified
			// 
			this.textBoxModified.Location = new System.Drawing.Point(112, 0);
			this.textBoxModified.Name = "textBoxModified";
			this.textBoxModified.ReadOnly = true;
			this.textBoxModified.Size = new System.Drawing.Size(120, 20);
			this.textBoxModified.TabIndex = 7;
			this.textBoxModified.Text = "10.10.2003";
			// 
			// labelModifiedFrom
			// 
			this.labelModifiedFrom.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelModifiedFrom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelModifiedFrom.Location = new System.Drawing.Point(8, 24);
			this.labelModifiedFrom.Name = "labelModifiedFrom";
			this.labelModifiedFrom.Size = new System.Drawing.Size(96, 23);
			this.labelModifiedFrom.TabIndex = 9;
			this.labelModifiedFrom.Text = "von";
			this.labelModifiedFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// toolTip1
			// 
			this.toolTip1.ShowAlways = true;
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "");
			this.imageList2.Images.SetKeyName(1, "");
			// 
			// DetailFormTemplate
			// 
			this.Controls.Add(this.panel3);
			this.Name = "DetailFormTemplate";
			this.Size = new System.Drawing.Size(904, 720);
			this.panel3.ResumeLayout(false);
			this.panelDetailArea.ResumeLayout(false);
			this.panelBackgroundImage.ResumeLayout(false);
			this.panel18.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.expandablePanel1.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel21.ResumeLayout(false);
			this.panel23.ResumeLayout(false);
			this.panel12.ResumeLayout(false);
			this.panel12.PerformLayout();
			this.panel22.ResumeLayout(false);
			this.panel22.PerformLayout();
			this.panelHeaderLabels.ResumeLayout(false);
			this.panelLastModified.ResumeLayout(false);
			this.panelLastModified.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

        #endregion
    }
}
