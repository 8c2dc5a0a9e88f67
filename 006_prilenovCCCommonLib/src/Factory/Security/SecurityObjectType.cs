/*
 * Holds the security settings for one object type: an integer type id, a tab page restriction that
 * defaults to FULL, and a list of SecurityDataItem entries that limits which data items may be
 * shown. An empty list allows every data item, while a non-empty list allows only the items it
 * contains. Equality looks at the type id and restriction only, and Clone gives the copy its own
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using prileno.vCCAPI;
using prileno.vCCAPI.TabPage;
using DataItemId = System.Int32;

namespace prileno.vCCCommonLib.Factory.Security
{
    /// <summary>
    /// Defines an object type like a folder or a system-object which we need whithin the security factory
    /// </summary>
    [Serializable()]
    public class SecurityObjectType
        : ICloneable
    {
        #region Members

        /// <summary>
        /// The one-argument constructor uses this restriction.
        /// </summary>
        public const TabPageSecurityTypes Default_TabPageRestriction = TabPageSecurityTypes.FULL;
        private int m_TypeId;
        private TabPageSecurityTypes m_TabPageRestriction;

        private List<SecurityDataItem>
            m_SecurityForDataItems;

        #endregion Members

        #region Constructors

        public SecurityObjectType(int typeId, TabPageSecurityTypes tabPageRestriction)
        {
            m_TypeId = typeId;
            m_TabPageRestriction = tabPageRestriction;
            m_SecurityForDataItems = new List<SecurityDataItem>();
        }

        public SecurityObjectType(int typeId)
        {
            m_TypeId = typeId;
            m_TabPageRestriction = SecurityObjectType.Default_TabPageRestriction;
            m_SecurityForDataItems = new List<SecurityDataItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the object's type
        /// </summary>
        public int TypeId
        {
            get { return m_TypeId; }
        }

        /// <summary>
        /// The getter returns only the item ids, in a new ArrayList, so changing it does not affect
        /// this object. The setter replaces the list with items built from the given ids and an
        /// empty external identifier, so every element of value must be an Int32.
        /// </summary>
        public ArrayList SecurityForDataItems
        {
            get
            {
                ArrayList returnValue = new System.Collections.ArrayList();
                foreach (SecurityDataItem item in m_SecurityForDataItems)
                {
                    returnValue.Add(item.Id);
                }
                return returnValue;
            }
            set
            {
                m_SecurityForDataItems.Clear();
                foreach (DataItemId item in value)
                {
                    this.m_SecurityForDataItems.Add(new SecurityDataItem(item, string.Empty));
                }
            }
        }

        /// <summary>
        /// Returns or sets the complete securitu items information like id plus external identifier
        /// </summary>
        public List<SecurityDataItem> SecurityForDataItemsAll
        {
            get { return m_SecurityForDataItems; }
            // The setter stores the given list itself, so later changes the caller makes to it
            // affect this object.
            set { m_SecurityForDataItems = value; }
        }

        public TabPageSecurityTypes TabPageRestriction
        {
            get { return m_TabPageRestriction; }
            set { m_TabPageRestriction = value; }
        }

        /// <summary>
        /// Returns if the user is allowed to see the object data
        /// </summary>
        public bool IsDataItemAllowed(DataItemId dataItemId, string externalIdentifier)
        {
            // Example: with an empty list this returns true for any id. With a list holding item
            // 12, it returns true only if Contains finds an equal SecurityDataItem for the given
            // id and identifier, as decided by SecurityDataItem's equality.
            if (this.m_SecurityForDataItems.Count > 0 && !(this.m_SecurityForDataItems.Contains(new SecurityDataItem(dataItemId, externalIdentifier))))
            {
                return false;
            }
            return true;
        }

        #endregion 

        #region Public Methods

        /// <summary>
        /// Two instances are equal when their type id and tab page restriction match; the data item
        /// lists are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool returnValue = false;
            if (typeof(SecurityObjectType).IsInstanceOfType(obj))
            {
                returnValue = (((SecurityObjectType) obj).TypeId == this.TypeId &&
                               ((SecurityObjectType) obj).TabPageRestriction == this.TabPageRestriction);
            }
            return returnValue;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            // The two-argument constructor carries over the restriction as it is, including a
            // value that differs from the default.
            SecurityObjectType returnValue = new SecurityObjectType(this.TypeId, this.TabPageRestriction);
            // Copies the data items, including their external identifiers, into a new list.
            returnValue.SecurityForDataItemsAll = new List<SecurityDataItem>(this.m_SecurityForDataItems);
            return returnValue;
        }

        #endregion
    }
}
