/*
 * Holds a width and height pair and shows it as text such as "640 x 480", or "Custom" when both
 * are -1. Two items are equal when both values match, and they sort by width and then by height.
 */
using System;

namespace prileno.jalraLiaCommonLib
{
    public class SizeComboItem : IComparable
    {
        int m_resX;
        int m_resY;
        public SizeComboItem()
        { 
        }

        public SizeComboItem(int resX,int resY)
        {
            m_resX = resX;
            m_resY = resY;
        }

        public int ResX
        {
            get { return m_resX; }
            set { m_resX = value; }
        }
        public int ResY
        {
            get { return m_resY; }
            set { m_resY = value; }
        }
        public string DisplayText
        {
            get
            {
                if (m_resX == -1 && m_resY == -1)
                    return "Custom";
                
                return m_resX.ToString()+ " x "+m_resY.ToString();
            }
        }
        public override bool Equals(object obj)
        {
            if(!(typeof(SizeComboItem).IsInstanceOfType(obj)))
                return false;
            // Both fields are compared, as in GetHashCode, so equal items also hash alike.
            return m_resX == ((SizeComboItem)obj).ResX && m_resY == ((SizeComboItem)obj).ResY;
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiplication wrap on overflow instead of throwing.
            return unchecked((m_resX * 397) ^ m_resY);
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // A null or non-SizeComboItem argument leaves item null, so the next line throws
            // NullReferenceException.
            SizeComboItem item = obj as SizeComboItem;
            // For example, 1024x768 sorts before 1024x800, and both sort after 800x600.
            if (ResX != item.ResX)
                return ResX.CompareTo(item.ResX);
            
            if (ResY != item.ResY)
                return ResY.CompareTo(item.ResY);
            
            return 0;
        }

        #endregion
    }
}
