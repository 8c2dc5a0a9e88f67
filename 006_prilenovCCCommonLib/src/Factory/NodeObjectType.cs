/*
 * Describes one kind of tree node as a set of settable options, such as flags, other ObjectTypes
 * values, size limits, character sets, images and allowed children. Its identity comes only from
 * ObjectType. Equals, GetHashCode and CompareTo all use just that value, so two instances with the
 * same ObjectType hash and compare as equal whatever their other settings are. AllChilds is the
 * only derived member. On first read it merges RequiredCategories and AllowedDataItems into one
 * sorted list and keeps it, so both lists must be filled before it is read.
 */
using System;
using System.Collections.Generic;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI;

namespace prileno.vCCCommonLib.Factory
{
    public class NodeObjectType : INodeObjectType, IComparable
    {
        private TopicTypes m_TopicType;
        /// <summary>
        /// if set to ModuleTypes.vCC the object will be show forever, 
        /// otherwise only if the module is active
        /// </summary>
        private ModuleTypes m_ModuleType;
        private ObjectTypes m_ObjectType;
        private bool m_RootItem;
        private bool m_Category;
        private string m_CategoryName;
        private string m_MenuTextForNewItem;
        private string m_CustomNewDialogClass;
        private string m_CustomNewDialogAssembly;
        private int m_ImageIndex;
        private string m_ImagePath;
        /// <summary>
        /// This starts as an empty string rather than null, unlike the other string fields, so
        /// reading ImageDll before it is assigned gives "".
        /// </summary>
        private string m_ImageDll = string.Empty;

        private Dictionary<string, int> m_ExtendedImageIndex;

        private bool m_CanMove;
        private bool m_CanCopy;
        private ObjectTypes m_MoveOnlyInsideObjectType;
        private ObjectTypes m_CopyOnlyInsideObjectType;
        private ObjectTypes m_LockObjectType;
        private ObjectTypes m_UniqueNameAdditionalObjectType;
        /// <summary>
        /// on with this object type will this one be locked with if it does not have any other lock object type
        /// </summary>
        private ObjectTypes m_GroupWithObjectType;
        private bool m_LockWithoutChilds;
        /// <summary>
        /// The length range defaults to 1 to 255, and MaxAmount to 0, until a setter changes them.
        /// This class only stores the values and never compares MinSize with MaxSize.
        /// </summary>
        private int m_MinSize = 1;
        private int m_MaxSize = 255;
        private ObjectTypes m_UniqueObjectType;
        private ObjectTypes m_UniqueObjectType2;
        private int m_MaxAmount;
        /// <summary>
        /// Both arrays stay null until assigned, so code reading ForbiddenChars or RequiredChars
        /// must handle null as well as an empty array.
        /// </summary>
        private char[] m_ForbiddenChars = null;
        private char[] m_RequiredChars = null;

        /// <summary>
        /// Gets and sets the allowed child nodes
        /// </summary>
        private List<ChildNodeObjectType> m_AllChilds;
        /// <summary>
        /// Both lists stay null until assigned. AllChilds needs both to be non-null when it is
        /// first read.
        /// </summary>
        private List<ChildNodeObjectType> m_AllowedDataItems;
        private List<ChildNodeObjectType> m_RequiredCategories;
        private bool m_SinglePermission;
        private bool m_OnlyEnterprise;
        private ObjectTypes m_SinglePermissionByParentObject;
        private bool m_DynamicDataItems;
        private bool m_LoadChildsOnSelect;
        private bool m_DeleteWithoutChilds;
        private bool m_LoadOnDoubleClick;
        private DetailFormViewTypes m_ViewType;
        private ObjectTypes m_UseDetailFormFromObject;
        private bool m_DoNotFocusAfterSelect;
        private ObjectTypes m_MultiSelectParent;

        /// <summary>
        /// help topic id in chm file that will be opened if help button in details form will be pressed
        /// </summary>
        private int m_HelpTopicId = 0;

        public TopicTypes TopicType
        {
            get { return m_TopicType; }
            set { m_TopicType = value; }
        }

        public ModuleTypes ModuleType
        {
            get { return m_ModuleType; }
            set { m_ModuleType = value; }
        }

        public ObjectTypes ObjectType
        {
            get { return m_ObjectType; }
            set { m_ObjectType = value; }
        }
        /// <summary>
        /// Specifies wether the object will be a root item or not
        /// </summary>

        public bool RootItem
        {
            get { return m_RootItem; }
            set { m_RootItem = value; }
        }
        /// <summary>
        /// Specifies if the object will be a category or not
        /// Only categories can have childnodes
        /// </summary>

        public bool Category
        {
            get { return m_Category; }
            set { m_Category = value; }
        }

        public string CategoryName
        {
            get { return m_CategoryName; }
            set { m_CategoryName = value; }
        }

        public string TextForNewItem
        {
            // Removes every '&', the access-key marker in Windows Forms menu text, so "&New
            // Folder" becomes "New Folder". NodeObjectTypeCollection.GetItemByNewText matches
            // against this text. It throws NullReferenceException if MenuTextForNewItem was never
            // set.
            get { return m_MenuTextForNewItem.Replace("&", ""); }
        }

        public string MenuTextForNewItem
        {
            get { return m_MenuTextForNewItem; }
            set { m_MenuTextForNewItem = value; }
        }

        public string CustomNewDialogClass
        {
            get { return m_CustomNewDialogClass; }
            set { m_CustomNewDialogClass = value; }
        }

        public string CustomNewDialogAssembly
        {
            get { return m_CustomNewDialogAssembly; }
            set { m_CustomNewDialogAssembly = value; }
        }

        public int ImageIndex
        {
            get { return m_ImageIndex; }
            set { m_ImageIndex = value; }
        }

        public Dictionary<string, int> ExtendedImageIndex
        {
            get { return m_ExtendedImageIndex; }
            set { m_ExtendedImageIndex = value; }
        }

        public string ImagePath
        {
            get { return m_ImagePath; }
            set { m_ImagePath = value; }
        }

        public string ImageDll
        {
            get { return m_ImageDll; }
            set { m_ImageDll = value; }
        }

        public bool CanMove
        {
            get { return m_CanMove; }
            set { m_CanMove = value; }
        }

        public bool CanCopy
        {
            get { return m_CanCopy; }
            set { m_CanCopy = value; }
        }

        public ObjectTypes MoveOnlyInsideObjectType
        {
            get { return m_MoveOnlyInsideObjectType; }
            set { m_MoveOnlyInsideObjectType = value; }
        }

        public ObjectTypes CopyOnlyInsideObjectType
        {
            get { return m_CopyOnlyInsideObjectType; }
            set { m_CopyOnlyInsideObjectType = value; }
        }
        
        public ObjectTypes LockObjectType
        {
            get { return m_LockObjectType; }
            set { m_LockObjectType = value; }
        }

        public ObjectTypes UniqueNameAdditionalObjectType
        {
            get { return m_UniqueNameAdditionalObjectType; }
            set { m_UniqueNameAdditionalObjectType = value; }
        }

        public ObjectTypes GroupWithObjectType
        {
            get { return m_GroupWithObjectType; }
            set { m_GroupWithObjectType = value; }
        }

        public bool LockWithoutChilds
        {
            get { return m_LockWithoutChilds; }
            set { m_LockWithoutChilds = value; }
        }

        public int MinSize
        {
            get { return m_MinSize; }
            set { m_MinSize = value; }
        }

        public int MaxSize
        {
            get { return m_MaxSize; }
            set { m_MaxSize = value; }
        }

        public ObjectTypes UniqueObjectType
        {
            get { return m_UniqueObjectType; }
            set { m_UniqueObjectType = value; }
        }

        public ObjectTypes UniqueObjectType2
        {
            get { return m_UniqueObjectType2; }
            set { m_UniqueObjectType2 = value; }
        }

        public int MaxAmount
        {
            get { return m_MaxAmount; }
            set { m_MaxAmount = value; }
        }

        public char[] ForbiddenChars
        {
            get { return m_ForbiddenChars; }
            set { m_ForbiddenChars = value; }
        }

        public char[] RequiredChars
        {
            get { return m_RequiredChars; }
            set { m_RequiredChars = value; }
        }
        /// <summary>
        /// Gets and sets the DataItems allowed for a category (e.g. Logical Links)
        /// </summary>

        public List<ChildNodeObjectType> AllowedDataItems
        {
            get { return m_AllowedDataItems; }
            set { m_AllowedDataItems = value; }
        }
        /// <summary>
        /// Gets all required Categories need to create this Item
        /// </summary>

        public List<ChildNodeObjectType> RequiredCategories
        {
            get { return m_RequiredCategories; }
            set { m_RequiredCategories = value; }
        }

        public bool OnlyEnterprise
        {
            get { return m_OnlyEnterprise; }
            set { m_OnlyEnterprise = value; }
        }

        /// <summary>
        /// Order all childitems one more time to make sure that
        /// RequiredCategories are on the right place
        /// </summary>
        public List<ChildNodeObjectType> AllChilds
        {
            // The list is built once, on first read: RequiredCategories first, then
            // AllowedDataItems, then the whole list is sorted. AddRange throws
            // ArgumentNullException if either source list is still null at that point.
            get
            {
                if (m_AllChilds == null)
                {
                    m_AllChilds = new List<ChildNodeObjectType>();
                    m_AllChilds.AddRange(m_RequiredCategories);
                    m_AllChilds.AddRange(m_AllowedDataItems);

                    // List.Sort with no comparer uses the default comparer, so ChildNodeObjectType
                    // must implement IComparable or the sort throws InvalidOperationException. The
                    // sort is not stable, so entries that compare equal may swap places.
                    m_AllChilds.Sort();
                }

                // Nothing ever clears the cache, so later edits to RequiredCategories or
                // AllowedDataItems are not reflected, nor is assigning new lists. The same list
                // instance is returned on every read, so a caller that modifies it changes this
                // object's cached children.
                return m_AllChilds;
            }
        }

        public bool SinglePermission
        {
            get { return m_SinglePermission; }
            set { m_SinglePermission = value; }
        }

        public ObjectTypes SinglePermissionByParentObject
        {
            get { return m_SinglePermissionByParentObject; }
            set { m_SinglePermissionByParentObject = value; }
        }

        public bool DynamicDataItems
        {
            get { return m_DynamicDataItems; }
            set { m_DynamicDataItems = value; }
        }

        public bool LoadChildsOnSelect
        {
            get { return m_LoadChildsOnSelect; }
            set { m_LoadChildsOnSelect = value; }
        }
        /// <summary>
        /// node can be deleted if no childs are assigned
        /// </summary>
        public bool DeleteWithoutChilds
        {
            get { return m_DeleteWithoutChilds; }
            set { m_DeleteWithoutChilds = value; }
        }

        public bool LoadOnDoubleClick
        {
            get { return m_LoadOnDoubleClick; }
            set { m_LoadOnDoubleClick = value; }
        }

        public DetailFormViewTypes ViewType
        {
            get { return m_ViewType; }
            set { m_ViewType = value; }
        }

        public ObjectTypes UseDetailFormFromObject
        {
            get { return m_UseDetailFormFromObject; }
            set { m_UseDetailFormFromObject = value; }
        }

        public bool DoNotFocusAfterSelect
        {
            get { return m_DoNotFocusAfterSelect; }
            set { m_DoNotFocusAfterSelect = value; }
        }

        public ObjectTypes MultiSelectParent
        {
            get { return m_MultiSelectParent; }
            set { m_MultiSelectParent = value; }
        }

        public override bool Equals(object obj)
        {
            // IsInstanceOfType is false for null and true for subclasses. A null argument
            // therefore gives false, and a subclass instance with the same ObjectType counts as
            // equal.
            if (!typeof(NodeObjectType).IsInstanceOfType(obj))
                return false;
            return m_ObjectType == ((NodeObjectType)obj).ObjectType;
        }

        public int CompareTo(object obj)
        {
            // The as cast yields null for a null argument or one of another type, and the next
            // line then throws NullReferenceException. The result follows the enum's numeric
            // order, so the virtual root built with ObjectType -1 sorts before every non-negative
            // type.
            NodeObjectType objType = obj as NodeObjectType;
            return m_ObjectType.CompareTo(objType.ObjectType);
        }

        public override int GetHashCode()
        {
            // The hash comes from ObjectType alone, which matches Equals. An instance placed in a
            // hash set or used as a dictionary key must not have its ObjectType changed
            // afterwards, or it will no longer be found.
            return m_ObjectType.GetHashCode();
        }

        public int HelpTopicId
        {
            get { return m_HelpTopicId; }
            set { m_HelpTopicId = value; }
        }
    }
}
