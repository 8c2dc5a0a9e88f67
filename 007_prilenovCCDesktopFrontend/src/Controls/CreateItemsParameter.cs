using System.Collections.Generic;
using System.Globalization;

using prileno.vCCAPI;
using prileno.vCCAPI.NewDialog;
using prileno.vCCCommonLib.Factory;

namespace prileno.vCCDesktopFrontend.Controls
{
    /// <summary>
    /// What the background worker of the topic tree creates (new or copied items under one start
    /// item), and whether it succeeded. It is both the worker's argument and its result.
    /// </summary>
    internal class CreateItemsParameter
    {
        private TreeNodeItem m_StartTreeNodeItem;
        private NodeObjectType m_NodeObjectType;
        private List<NewDialogData> m_NewItems;
        private bool m_CopyTreeNodeItem;
        private ITreeNodeItem m_CopyTreeNodeItemSource;
        private bool m_GeneratedName;
        private bool m_StartInEditMode;
        private bool m_StartInLockedMode;
        private bool m_DoNotSelectFirstNode;
        private bool m_Successful;
        private CultureInfo m_CurrentUICulture;

        /// <summary>
        /// The parent of the new items.
        /// </summary>
        public TreeNodeItem StartTreeNodeItem
        {
            get { return m_StartTreeNodeItem; }
            set { m_StartTreeNodeItem = value; }
        }

        /// <summary>
        /// The object type of the (first) new item.
        /// </summary>
        public NodeObjectType NodeObjectType
        {
            get { return m_NodeObjectType; }
            set { m_NodeObjectType = value; }
        }

        public List<NewDialogData> NewItems
        {
            get { return m_NewItems; }
            set { m_NewItems = value; }
        }

        /// <summary>
        /// The items are copies of CopyTreeNodeItemSource.
        /// </summary>
        public bool CopyTreeNodeItem
        {
            get { return m_CopyTreeNodeItem; }
            set { m_CopyTreeNodeItem = value; }
        }

        public ITreeNodeItem CopyTreeNodeItemSource
        {
            get { return m_CopyTreeNodeItemSource; }
            set { m_CopyTreeNodeItemSource = value; }
        }

        public bool GeneratedName
        {
            get { return m_GeneratedName; }
            set { m_GeneratedName = value; }
        }

        public bool StartInEditMode
        {
            get { return m_StartInEditMode; }
            set { m_StartInEditMode = value; }
        }

        public bool StartInLockedMode
        {
            get { return m_StartInLockedMode; }
            set { m_StartInLockedMode = value; }
        }

        public bool DoNotSelectFirstNode
        {
            get { return m_DoNotSelectFirstNode; }
            set { m_DoNotSelectFirstNode = value; }
        }

        public bool Successful
        {
            get { return m_Successful; }
            set { m_Successful = value; }
        }

        /// <summary>
        /// The UI culture of the calling thread, for the worker thread.
        /// </summary>
        public CultureInfo CurrentUICulture
        {
            get { return m_CurrentUICulture; }
            set { m_CurrentUICulture = value; }
        }
    }
}
