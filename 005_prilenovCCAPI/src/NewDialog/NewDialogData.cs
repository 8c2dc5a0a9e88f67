using System;
using System.Collections;
using System.Collections.Generic;

using prileno.vCCAPI.TabPage;

namespace prileno.vCCAPI.NewDialog
{
    /// <summary>
    /// Holds the data for one item to be created in the tree. It is also used as a Dictionary key
    /// in ValidateListResult.
    /// </summary>
    public class NewDialogData : ICloneable
    {        
        #region members
        private object m_NewExtensionObject;
        /// <summary>
        /// Text and description start empty rather than null, so the fallback between them can
        /// compare against empty.
        /// </summary>
        private string m_NewText = "";
        private string m_NewDescription = "";
        private ObjectTypes m_ObjectType;
        private ArrayList m_TabPages;
        private List<NewDialogData> m_NewDialogDataChildCollection;
        private List<ObjectTypes> m_DynamicHideObjectTypes;
        private string m_ChangeLogExtension = "";
        private int m_Id;
        private int m_TemplateId;
        /// <summary>
        /// The value -1 is the initial state, meaning no extended image was assigned.
        /// </summary>
        private int m_ExtendedImageId = -1;
        private string m_ExtraTag = string.Empty;
        /// <summary>
        /// The field name does not follow the m_ prefix used by the other fields. It backs
        /// CopySourceItem.
        /// </summary>
        private ITreeNodeItem mCopySourceItem;
        private bool m_DoNotSelectFirstNode = false;
        #endregion

        #region Constructors
        public NewDialogData()
        {
            //Not used            
        }
        #endregion

        #region Public members
        /// <summary>
        /// New text for item.
        /// If this is empty then the NewDescription will be used.
        /// </summary>
        public virtual string NewText
        {
            get { return m_NewText; }
            set { m_NewText = value; }
        }

        /// <summary>
        /// New description for item.
        /// If this is empty then the NewText will be used.
        /// </summary>
        public virtual string NewDescription
        {
            get { return m_NewDescription; }
            set { m_NewDescription = value; }
        }

        /// <summary>
        /// New extension object. This can be add to properties by extensions.
        /// This can be null or something depends on what is implemented in iTopicTreeview extensions.
        /// </summary>
        public virtual object NewExtensionObject
        {
            get { return m_NewExtensionObject; }
            set { m_NewExtensionObject = value; }
        }

        /// <summary>
        /// Which Tabpages is related to the nodetype.
        /// </summary>
        public virtual ArrayList TabPages
        {
            get { return m_TabPages; }
            set { m_TabPages = value; }
        }

        /// <summary>
        /// The ObjectType of the new item that should be created.
        /// </summary>
        public virtual ObjectTypes ObjectType
        {
            get { return m_ObjectType; }
            set { m_ObjectType = value; }
        }

        /// <summary>
        /// Add items to collection. Function EditDataItemCollection() from treeview helper.
        /// </summary>
        public virtual List<NewDialogData> NewDialogDataChildCollection
        {
            get { return m_NewDialogDataChildCollection; }
            set { m_NewDialogDataChildCollection = value; }
        }

        /// <summary>
        /// These objecttypes should dynamicaly removed from the dialog if user select it in the tree.
        /// If no object needs to be removed set to null.
        /// </summary>
        public virtual List<ObjectTypes> DynamicHideObjectTypes
        {
            get { return m_DynamicHideObjectTypes; }
            set { m_DynamicHideObjectTypes = value; }
        }

        /// <summary>
        /// Comma seperated list of fields that should not be registered into the changeloghelper.
        /// This can be null.
        /// Format "x,y".
        /// </summary>
        public virtual string ChangeLogExtension
        {
            get { return m_ChangeLogExtension; }
            set { m_ChangeLogExtension = value; }
        }

        /// <summary>
        /// Id of DataItem. If this is 0 then item will be created on the server,
        /// otherwise it will allready be created and this is the real DataItemId.
        /// </summary>
        public virtual int DataItemId
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// Extended image id for item.
        /// </summary>
        public int ExtendedImageId
        {
            get { return m_ExtendedImageId; }
            set { m_ExtendedImageId = value; }
        }

        /// <summary>
        /// Extra Tag for storing information. For example UI Version for CommandRule.
        /// </summary>
        public string ExtraTag
        {
            get { return m_ExtraTag; }
            set { m_ExtraTag = value; }
        }

        public bool DoNotSelectFirstNode
        {
            get { return m_DoNotSelectFirstNode; }
            set { m_DoNotSelectFirstNode = value; }
        }
        #endregion

        #region Public members
        public int TemplateId
        {
            get { return m_TemplateId; }
            set { m_TemplateId = value; }
        }

        /// <summary>
        /// Source item when a new item is created by Copy/Paste operation
        /// </summary>
        public ITreeNodeItem CopySourceItem
        {
            get { return mCopySourceItem; }
            set { mCopySourceItem = value; }
        }
        #endregion

        #region Interface methods
        /// <summary>
        /// Deep clone for new data object
        /// </summary>
        /// <returns>Clone of new data object</returns>
        public Object Clone()
        {
            // The object is copied field by field. Only TabPages gets its own list; the other
            // reference fields are shared with the source.
            NewDialogData nd = new NewDialogData();
            nd.ChangeLogExtension = this.ChangeLogExtension;
            nd.CopySourceItem = this.CopySourceItem;
            nd.DataItemId = this.DataItemId;
            nd.ExtraTag = this.ExtraTag;
            // The same list instance is shared, so changing the clone's list also changes the
            // original's.
            nd.DynamicHideObjectTypes = this.DynamicHideObjectTypes;
            nd.ExtendedImageId = this.ExtendedImageId;
            nd.NewDescription = this.NewDescription;
            // Child data is not cloned. Both objects refer to the same list and the same child
            // items.
            nd.NewDialogDataChildCollection = this.NewDialogDataChildCollection;
            nd.NewExtensionObject = this.NewExtensionObject;
            nd.NewText = this.NewText;
            nd.ObjectType = this.ObjectType;

            //Clone tab pages
            if (this.TabPages != null)
            {
                // ArrayList.Clone is shallow: the clone gets a new list, but the elements in it
                // are shared. When the source is null, the clone's TabPages stays null.
                nd.TabPages = (ArrayList)this.TabPages.Clone();
            }

            nd.TemplateId = this.TemplateId;

            nd.DoNotSelectFirstNode = this.m_DoNotSelectFirstNode;
            
            return nd;
        }
        #endregion
    }
}
