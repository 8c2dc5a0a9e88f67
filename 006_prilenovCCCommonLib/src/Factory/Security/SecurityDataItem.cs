/*
 * A serializable pair of a numeric id and an external identifier string, set through the
 * constructor or the properties. Two items are equal only when both values match.
 */
using System;

namespace prileno.vCCCommonLib.Factory.Security
{
    [Serializable()]
    public class SecurityDataItem
    {
        private int m_Id;

        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public string ExternalIdentifier
        {
            get { return m_ExternalIdentifier; }
            set { m_ExternalIdentifier = value; }
        }

        private string m_ExternalIdentifier = string.Empty;

        public SecurityDataItem(int id, string externalIdentifier)
        {
            m_Id = id;
            m_ExternalIdentifier = externalIdentifier;
        }

        public override bool Equals(object obj)
        {
            if (!typeof(SecurityDataItem).IsInstanceOfType(obj))
            {
                return false;
            }
            // Both the id and the identifier must match; any object that is not a
            // SecurityDataItem, including null, compares unequal.
            return ((SecurityDataItem)obj).Id == m_Id && ((SecurityDataItem)obj).ExternalIdentifier == m_ExternalIdentifier;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
