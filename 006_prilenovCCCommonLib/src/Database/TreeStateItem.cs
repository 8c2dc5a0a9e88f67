using System;
using prileno.vCCAPI;
using prileno.vCCCommonLib.Factory;

namespace prileno.vCCCommonLib.Database
{
    /// <summary>
    /// State of one tree node (expanded, or the selected one) as it is stored per user and topic,
    /// in the database or serialized into the settings file.
    /// </summary>
    [Serializable]
    public class TreeStateItem
    {
        private int m_DataItemId;
        private ObjectTypes m_ObjectType;
        private bool m_Selected;

        public TreeStateItem()
        {
        }

        public TreeStateItem(TreeNodeItem item)
        {
            this.m_DataItemId = item.Id;
            this.m_ObjectType = item.ObjectType;
        }

        public int DataItemId
        {
            get { return this.m_DataItemId; }
            set { this.m_DataItemId = value; }
        }

        public ObjectTypes ObjectType
        {
            get { return this.m_ObjectType; }
            set { this.m_ObjectType = value; }
        }

        /// <summary>
        /// True for the selected node, false for an expanded one.
        /// </summary>
        public bool Selected
        {
            get { return this.m_Selected; }
            set { this.m_Selected = value; }
        }
    }
}
