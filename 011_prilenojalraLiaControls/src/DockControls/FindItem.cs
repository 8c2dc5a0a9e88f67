namespace prileno.jalraLiaControls.DockControls
{
    #region Using Directives
    using System.Drawing;
    using prileno.vCCAPI;
    #endregion

    /// <summary>
    /// contains information to an item found in a search
    /// </summary>
    public class FindItem
    {
        #region Properties
        #endregion

        #region Fields
        /// <summary>
        /// ID of the item
        /// </summary>
        private int m_Id;
        /// <summary>
        /// image belonging to the type of the item
        /// </summary>
        private Image m_TypeImage;
        /// <summary>
        /// string describing the type of the item
        /// </summary>
        private string m_TypeText;
        /// <summary>
        /// type of the found item
        /// </summary>
        private ObjectTypes m_ObjectType;
        /// <summary>
        /// name displayed for the found item
        /// </summary>
        private string m_DisplayName;
        /// <summary>
        /// description string for the found item
        /// </summary>
        private string m_Description;
        /// <summary>
        /// path of the found item
        /// </summary>
        private string m_DisplayPath;
        /// <summary>
        /// tree node item containing the found item
        /// </summary>
        private ITreeNodeItem m_TreeNodeItem;
        #endregion

        #region Public Access to the Properties
        /// <summary>
        /// ID of the item
        /// </summary>
        public int Id
        {
            // This is a plain holder. Every property stores and returns its value without checks,
            // so each one stays at its default or null until set.
            get { return m_Id; }
            set { m_Id = value; }
        }
        /// <summary>
        /// image belonging to the type of the item
        /// </summary>
        public Image TypeImage
        {
            // The image is stored as given, and this class never disposes it.
            get { return m_TypeImage; }
            set { m_TypeImage = value; }
        }
        /// <summary>
        /// string describing the type of the item
        /// </summary>
        public string TypeText
        {
            get { return m_TypeText; }
            set { m_TypeText = value; }
        }
        /// <summary>
        /// type of the found item
        /// </summary>
        public ObjectTypes ObjectType
        {
            // Until it is set, ObjectType holds the enum's zero value.
            get { return m_ObjectType; }
            set { m_ObjectType = value; }
        }
        /// <summary>
        /// name displayed for the found item
        /// </summary>
        public string DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        }
        /// <summary>
        /// path of the found item
        /// </summary>
        public string DisplayPath
        {
            get { return m_DisplayPath; }
            set { m_DisplayPath = value; }
        }
        /// <summary>
        /// description string for the found item
        /// </summary>
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        /// <summary>
        /// tree node item containing the found item
        /// </summary>
        public ITreeNodeItem TreeNodeItem
        {
            // The tree node item is held by reference. Changes made to it elsewhere show up
            // through this property.
            get { return m_TreeNodeItem; }
            set { m_TreeNodeItem = value; }
        }
        #endregion
    }
}
