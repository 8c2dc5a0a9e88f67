using System;
using System.Windows.Forms;

using prileno.vCCAPI.TabPage;

namespace prileno.vCCAPI.NewDialog
{
    /// <summary>
    /// Carries the tab page type, plus optional template, version and role ids, for an extended tab
    /// page.
    /// </summary>
    public class ExtendedTabPageParameter
    {
        #region Private constants
        private TabPageTypes m_TabPageType;
        private int m_TemplateId;
        private int m_VersionId;
        private int m_RoleId;
        #endregion

        #region Constructors
        /// <summary>
        /// With the parameterless constructor, every field keeps its default: the first enum value
        /// and zero ids.
        /// </summary>
        public ExtendedTabPageParameter()
        {
            //Not used
        }

        /// <summary>
        /// With this constructor, the template, version and role ids stay 0.
        /// </summary>
        public ExtendedTabPageParameter(TabPageTypes tabpageType)
        {
            m_TabPageType = tabpageType;
        }

        public ExtendedTabPageParameter(TabPageTypes tabpageType, int templateId, int versionId, int roleId)
        {
            m_TabPageType = tabpageType;
            m_TemplateId = templateId;
            m_VersionId = versionId;
            m_RoleId = roleId;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Indicates which TopicType the TreeView should validate the new tab page for
        /// </summary>
        public TabPageTypes TabPageType
        {
            get { return m_TabPageType; }
            set { m_TabPageType = value; }
        }

        /// <summary>
        /// get or set Template id for selected treeview node if it is command rule update
        /// </summary>
        public int TemplateId
        {
            get { return m_TemplateId; }
            set { m_TemplateId = value; }
        }
        /// <summary>
        /// Get or set task Version Id 
        /// </summary>
        public int VersionId
        {
            get { return m_VersionId; }
            set { m_VersionId = value; }
        }

        /// <summary>
        /// Get or set Role id if role is selected in this treeview node. 
        /// </summary>
        public int RoleId
        {
            get { return m_RoleId; }
            set { m_RoleId = value; }
        }
        #endregion
    }
}
