/*
 * Holds the data behind one tree node: identity, display text, lock state, and links to its
 * parent, its children and its WinForms TreeNode. It can load, through reflection, the tab page
 * controls registered for its object type, and those controls register attribute names on the
 * item. GetAttribute then finds the page that owns a name, loads that page's data on first use and
 * asks it for the value. Loaded pages live in a non-serialized field, so after deserialization
 * they are loaded again offline when first needed. Two items are equal when their Id and
 * ObjectType match.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;

using prileno.vCCAPI.TabPage;
using prileno.vCCAPI;
using prileno.vCCAPI.Helper;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.User;

namespace prileno.vCCCommonLib.Factory
{
    /// <summary>
    /// Summary description for TreeNode Item.
    /// </summary>
    [Serializable]
    public class TreeNodeItem : ITreeNodeItem, ICloneable
    {
        #region -> Fields
        int m_Id;
        int m_ParentId;
        ObjectTypes m_ObjectType;
        string m_Text = string.Empty;
        string m_Description = string.Empty;
        string m_Tooltip = string.Empty;
        DateTime m_LastUpdate;
        string m_LastUpdateBy = string.Empty;
        /// <summary>
        /// WinForms node that shows this item; it may be null, in which case ForeColor has no
        /// effect.
        /// </summary>
        System.Windows.Forms.TreeNode m_TreeNode;
        int m_TabPageCount;
        bool m_Locked;
        bool m_LockedByCurrentUser;
        DateTime m_LockedDateTime;
        string m_LockedBy = string.Empty;
        string m_LockedMachine = string.Empty;
        /// <summary>
        /// Cached result of the role lookup in TabPageSecurityType; m_tabPageSecurityRead records
        /// that the lookup has run.
        /// </summary>
        TabPageSecurityTypes m_tabPageSecurity;
        bool m_tabPageSecurityRead;
        bool m_CanRename = true;
        private string m_ExtraTag = string.Empty;
        private string m_ExternalIdentifier = string.Empty;
        bool m_InternalStateCopy = false;
        bool m_Initialized = true;

        private int m_ImageIndex;

        private int m_ExtendedImageId = 0;
        private string m_ExtendedImageString = string.Empty;
        private int m_TemplateId = 0;
        private TreeNodeItem m_ParentTreeNodeItem;
        private List<TreeNodeItem> m_ChildTreeNodeItems;

        public TreeNodeItem()
        {
        }

        public TreeNodeItem(string extraTag)
        {
            m_ExtraTag = extraTag;
        }

        #endregion

        #region -> Properties

        public TreeNodeItem ParentTreeNodeItem
        {
            get { return m_ParentTreeNodeItem; }
            set { m_ParentTreeNodeItem = value; }
        }

        public List<TreeNodeItem> ChildTreeNodeItems
        {
            get
            {
                // Creates the list on first read, so the getter returns a list even after null was
                // assigned.
                if (m_ChildTreeNodeItems == null)
                {
                    m_ChildTreeNodeItems = new List<TreeNodeItem>();
                }

                return m_ChildTreeNodeItems;
            }
            set { m_ChildTreeNodeItems = value; }
        }

        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        public int ParentId
        {
            get { return m_ParentId; }
            set { m_ParentId = value; }
        }
        public ObjectTypes ObjectType
        {
            get { return m_ObjectType; }
            set { m_ObjectType = value; }
        }
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        public string Tooltip
        {
            get { return m_Tooltip; }
            set { m_Tooltip = value; }
        }
        public DateTime LastUpdate
        {
            get { return m_LastUpdate; }
            set { m_LastUpdate = value; }
        }
        public string LastUpdateBy
        {
            get { return m_LastUpdateBy; }
            set { m_LastUpdateBy = value; }
        }
        public string ExtraTag
        {
            get { return m_ExtraTag; }
            set { m_ExtraTag = value; }
        }

        public bool Locked
        {
            get { return m_Locked; }
            set { m_Locked = value; }
        }
        public bool LockedByCurrentUser
        {
            get { return m_LockedByCurrentUser; }
            set { m_LockedByCurrentUser = value; }
        }
        public DateTime LockedDateTime
        {
            get { return m_LockedDateTime; }
            set { m_LockedDateTime = value; }
        }
        public string LockedBy
        {
            get { return m_LockedBy; }
            set { m_LockedBy = value; }
        }
        public string LockedMachine
        {
            get { return m_LockedMachine; }
            set { m_LockedMachine = value; }
        }

        public int TabPageCount
        {
            get { return m_TabPageCount; }
            set { m_TabPageCount = value; }
        }

        public System.Windows.Forms.TreeNode TreeNode
        {
            get { return m_TreeNode; }
            set { m_TreeNode = value; }
        }

        /// <summary>
        /// Write-only; the color is forwarded to the attached TreeNode and ignored while no node is
        /// attached.
        /// </summary>
        public System.Drawing.Color ForeColor
        {
            set
            {
                if (this.m_TreeNode != null)
                {
                    this.m_TreeNode.ForeColor = value;
                }
            }
        }

        public bool CanRename
        {
            get { return m_CanRename; }
            set { m_CanRename = value; }
        }

        public string ExternalIdentifier
        {
            get { return m_ExternalIdentifier; }
            set { m_ExternalIdentifier = value; }
        }

        public bool InternalStateCopy
        {
            get { return m_InternalStateCopy; }
            set { m_InternalStateCopy = value; }
        }

        public bool Initialized
        {
            get { return m_Initialized; }
            set { m_Initialized = value; }
        }

        public int ExtendedImageId
        {
            get { return m_ExtendedImageId; }
            set { m_ExtendedImageId = value; }
        }

        public string ExtendedImageString
        {
            get { return m_ExtendedImageString; }
            set { m_ExtendedImageString = value; }
        }

        public int TemplateId
        {
            get { return m_TemplateId; }
            set { m_TemplateId = value; }
        }

        /// <summary>
        /// Attribute names paired with the tab page type that serves them, filled by
        /// RegisterAttributes while tab pages are created; names stay in registration order and
        /// duplicates are allowed.
        /// </summary>
        private List<TreeNodeItemAttribute> m_Attributes;

        /// <summary>
        /// Appends without checking for existing names, so loading the tab pages again adds every
        /// name again; GetAttributeIndex returns the first match.
        /// </summary>
        public void RegisterAttributes(List<string> attributes, TabPageTypes tabPageType)
        {
            if (m_Attributes == null)
                m_Attributes = new List<TreeNodeItemAttribute>();

            foreach (string name in attributes)
                m_Attributes.Add(new TreeNodeItemAttribute(name, tabPageType));
        }
        /// <summary>
        /// Assigns references, so the target and this item then share one attribute list and one
        /// set of loaded tab pages; registering on either changes both.
        /// </summary>
        public void CopyAttributes(TreeNodeItem target)
        {
            target.m_Attributes = this.m_Attributes;
            target.m_TabData = this.m_TabData;
        }
        /// <summary>
        /// Linear search for an exact, case-sensitive name; returns -1 when no list exists or no
        /// name matches.
        /// </summary>
        private int GetAttributeIndex(string name)
        {
            if (m_Attributes == null)
                return -1;

            for (int i = 0; i < m_Attributes.Count; i++)
                if (m_Attributes[i].Name == name)
                    return i;
            return -1;
        }
        public object GetAttribute(string name)
        {
            // With no attributes yet, the tab pages are loaded offline, reusing the page types of
            // earlier loaded data when present; creating those pages is what fills m_Attributes.
            // If the list is still null afterwards, no page registered any name.
            if (m_Attributes == null)
            {
                if (m_TabData == null)
                    this.LoadTabPages(this, null, null, true);
                else
                    this.LoadTabPages(this, null, m_TabData.TabPagesTypes, true);

                if (m_Attributes == null)
                    return null;
            }
            int iIndex = GetAttributeIndex(name);
            if (iIndex == -1)
                return null;

            // Passes the request to the page of the type that registered the name.
            return this.TreeNodeItemGetAttribute(name, m_Attributes[iIndex].TabPageType);
        }

        /// <summary>
        /// Marked NonSerialized, so a deserialized item starts with no loaded pages and loads them
        /// again on demand.
        /// </summary>
        [NonSerialized]
        private TabPagesInternalData m_TabData = null;

        /// <summary>
        /// Each call discards the previous pages and builds a new set. Page types come from
        /// tabPageTypes when given; otherwise from the object type that nodeTypes names in
        /// UseDetailFormFromObject, or from the item's own ObjectType when that is None or
        /// nodeTypes is null. When online, the list is also passed through DataItemsDb for the
        /// item's Id.
        /// </summary>
        public TabPagesInternalData LoadTabPages(TreeNodeItem treeNodeItem, NodeObjectTypeCollection nodeTypes, ArrayList tabPageTypes, bool workOffline)
        {
            if (this.m_TabData != null)
            {
                this.m_TabData = null;
            }

            this.m_TabData = new TabPagesInternalData();

            try
            {
                if (TraceLogAccessor.TraceLog.TraceActivated)
                {
                    TraceLogAccessor.TraceLog.LogTrace("Start loading TabPages...");
                }

                if (tabPageTypes != null)
                {
                    this.m_TabData.TabPagesTypes = tabPageTypes;
                }
                else
                {
                    ObjectTypes tabPageObjectType = ObjectTypes.None;
                    if (nodeTypes != null)
                    {
                        tabPageObjectType = nodeTypes.GetItem(treeNodeItem.ObjectType).UseDetailFormFromObject;
                    }
                    if (tabPageObjectType != ObjectTypes.None)
                    {
                        this.m_TabData.TabPagesTypes = ModuleAccess.ModuleAccessor.GetObjectTypeTabPages(tabPageObjectType);
                    }
                    else
                    {
                        this.m_TabData.TabPagesTypes = ModuleAccess.ModuleAccessor.GetObjectTypeTabPages(treeNodeItem.ObjectType);
                    }

                    if (!workOffline)
                    {
                        this.m_TabData.TabPagesTypes = prileno.vCCCommonLib.Database.DataItemsDb.SelectDataItemTabPages(this.m_TabData.TabPagesTypes, treeNodeItem.Id);
                    }
                }

                foreach (TabPageType pageType in this.m_TabData.TabPagesTypes)
                {
                    CreateTabPage(treeNodeItem, pageType);
                }

                if (TraceLogAccessor.TraceLog.TraceActivated)
                {
                    TraceLogAccessor.TraceLog.LogTrace("TabPages loaded successfully");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not thrown, and the partly filled data created above is still
                // returned.
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.vCC, Configuration.GetResources.ResError("DetailFormTemplate.LoadTabPages.Text"), true);
            }

            return m_TabData;
        }


        /// <summary>
        /// Needs tab data that is already loaded; hidden pages do not count.
        /// </summary>
        public bool IsExtendedTypeAssigned(TabPageExtendedTypes type)
        {
            foreach (TabPageType tabPageType in this.m_TabData.TabPagesTypes)
            {
                if (tabPageType.ExtendedType == type && !tabPageType.IsHidden)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// TabPages and TabPagesStatus are appended together, so index i in one list belongs to
        /// index i in the other; TreeNodeItemGetAttribute relies on this.
        /// </summary>
        private void CreateTabPage(TreeNodeItem treeNodeItem, TabPageType pageType)
        {
            if (this.m_TabData.TabPages == null)
            {
                this.m_TabData.TabPages = new ArrayList();
            }

            if (this.m_TabData.TabPagesStatus == null)
            {
                this.m_TabData.TabPagesStatus = new List<TabPageStatus>();
            }

            string controlFullName = string.Empty;
            try
            {
                //If it is a group-TabPage, replace it with temporary data
                if (pageType.GroupId > 0)
                {
                    // Sets the fields on the shared TabPageType object itself, so the change also
                    // remains in TabPagesTypes.
                    pageType.AssemblyName = "vCCDesktopFrontend.dll";
                    pageType.ControlFullName = "prileno.vCCDesktopFrontend.Controls.GroupedTabPageObject";
                }

                controlFullName = pageType.ControlFullName;
                System.Reflection.Assembly tabPageAssembly = System.Reflection.Assembly.LoadFrom(pageType.AssemblyName);
                object tabPageInstance = null;
                // ignoreCase is true; an unknown type name gives null, which fails the interface
                // check below and is logged without adding a page.
                tabPageInstance = tabPageAssembly.CreateInstance(pageType.ControlFullName, true);               

                if (!typeof(ITabPageBase).IsInstanceOfType(tabPageInstance))
                {
                    vCCException.LogError(vCCExceptionType.Error, vCCExceptionSource.vCC, vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(vCCAPI.Resources.StandardStringTypes.MessageBoxErrorTitle), string.Format(vCCCommonLib.Configuration.GetResources.ResError("DetailFormTemplate.CreateTabPage.NoBaseInterface.Text"), pageType.ControlFullName), true);
                    return;
                }

                ITabPageBase baseTabPage = (ITabPageBase)tabPageInstance;
                // Only data handler pages register attributes, and they do so under the page
                // type's Id.
                if (typeof(ITabPageDataHandler).IsInstanceOfType(tabPageInstance))
                {
                    List<string> attributes = ((ITabPageDataHandler)tabPageInstance).RegisterAttributes();
                    treeNodeItem.RegisterAttributes(attributes, pageType.Id);
                }

                TabPageData data = new TabPageData();
                data.TabPageType = pageType;
                data.TreeNodeItem = treeNodeItem;

                baseTabPage.TabPageData = data;

                this.m_TabData.TabPages.Add(tabPageInstance);
                this.m_TabData.TabPagesStatus.Add(new TabPageStatus(pageType));

                if (TraceLogAccessor.TraceLog.TraceActivated)
                {
                    TraceLogAccessor.TraceLog.LogTrace("Create TabPage '" + baseTabPage.TabPageData.TabPageType.Title+"'");
                }

            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.vCC, string.Format(Configuration.GetResources.ResError("DetailFormTemplate.CreateTabPage.Text"), controlFullName), true);
            }
        }


        #endregion


        private object TreeNodeItemGetAttribute(string name, TabPageTypes tabPageType)
        {
            // Reloads offline when no pages are present, keeping the known page types if there are
            // any.
            if (m_TabData == null || m_TabData.TabPages == null || m_TabData.TabPages.Count == 0)
                this.m_TabData = LoadTabPages(this, null, m_TabData == null ? null : m_TabData.TabPagesTypes, true);

            if (m_TabData.TabPages == null)
                return null;

            for (int i = 0; i < m_TabData.TabPages.Count; i++)
            {
                ITabPageBase tp = (ITabPageBase)m_TabData.TabPages[i];
                if (tp.TabPageData.TabPageType.Id == tabPageType)
                {
                    // The status at the same index tells whether the page data has been loaded; if
                    // not, the page loads it before it is asked for the value.
                    if (!m_TabData.TabPagesStatus[i].LoadData)
                        tp.TabPageLoadData();

                    // Pages of this type registered the name, and CreateTabPage lets only data
                    // handler pages do that.
                    return ((ITabPageDataHandler)tp).GetAttribute(name);
                }

            }
            return null;
        }

        public TabPageSecurityTypes TabPageSecurityType
        {
            get
            {
                // Looked up once from the current thread's principal, which must be a vCCPrincipal
                // or the cast throws InvalidCastException; later reads return the cached value
                // even if the role changes.
                if (!m_tabPageSecurityRead)
                {
                    m_tabPageSecurity = ((vCCPrincipal)System.Threading.Thread.CurrentPrincipal).CurrentRole.GetTabPageRestrictionForObjectType(this);
                    m_tabPageSecurityRead = true;
                }
                return m_tabPageSecurity;
            }
        }

        public int ImageIndex
        {
            get { return m_ImageIndex; }
            set { m_ImageIndex = value; }
        }

        public Factory.Security.SecurityObjectType NewSecurityType
        {
            // Creates a new object on each read, always with FULL security.
            get { return new Factory.Security.SecurityObjectType((int)this.ObjectType, vCCAPI.TabPage.TabPageSecurityTypes.FULL); }
        }

        #region ICloneable Member

        public object Clone()
        {
            // Copies only these seven properties; lock state, tooltip, tree links, attributes and
            // loaded tab pages start at their defaults in the clone. The clone still equals this
            // item, because Id and ObjectType are copied.
            return new TreeNodeItem()
            {
                CanRename = this.CanRename,
                Description = this.Description,
                Id = this.Id,
                ImageIndex = this.ImageIndex,
                ObjectType = this.ObjectType,
                ParentId = this.ParentId,
                Text = this.Text
            };
        }

        #endregion

        public override bool Equals(object obj)
        {
            // Subclass instances pass this check too. Text and the other fields play no part, so
            // two items with Id 5 and the same ObjectType are equal.
            if (!typeof(TreeNodeItem).IsInstanceOfType(obj)) return false;
            if (((TreeNodeItem)obj).Id == this.Id && ((TreeNodeItem)obj).ObjectType == this.ObjectType) return true;
            return false;
        }

        public override int GetHashCode()
        {
            // Built from the same two fields as Equals, so equal items give equal hash codes.
            return m_Id.GetHashCode() ^ m_ObjectType.GetHashCode();
        }
    }
}
