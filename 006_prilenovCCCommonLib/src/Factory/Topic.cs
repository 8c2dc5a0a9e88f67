/*
 * Holds the display data for one topic: its type, name, image, order number and source module.
 * Sorting a collection of Topic objects through IComparable orders them by OrderNum, and topics
 * with the same OrderNum are ordered by TopicType. Equals compares only TopicType, so two topics
 * with different names or order numbers still count as equal when their types match.
 */
using System;
using prileno.vCCAPI;
using prileno.vCCAPI.Modules;

namespace prileno.vCCCommonLib.Factory
{
    public class Topic : IComparable
    {
       
        TopicTypes m_topicType;
        public TopicTypes TopicType   
        {
            get { return m_topicType; }    
            set { m_topicType = value; }
        }

        string m_ImagePath;
        public string ImagePath
        {
            get { return m_ImagePath; }
            set { m_ImagePath = value; }
        }
       
        string m_Name;
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        int m_OrderNum;
        public int OrderNum
        {
            get { return m_OrderNum; }
            set { m_OrderNum = value; }
        }

  
        /// <summary>
        /// For a Services topic whose name contains "Access", an ampersand goes before the first
        /// "Access", so "Remote Access" becomes "Remote &amp;Access". Any other name gets the
        /// ampersand at the front, so "Backup" becomes "&amp;Backup".
        /// </summary>
        public string NameCharUnderLined
        {
            get 
            {
                if (m_topicType == TopicTypes.Services)
                {
                    //difference between Access- and Accessservices...
                    int pos = m_Name.IndexOf("Access");
                    if (pos > -1)
                        return m_Name.Insert(pos, "&");
                }
               return "&"+m_Name;
            }
        }
        
        
        int m_ImageIndex;
        public int ImageIndex
        {
            get { return m_ImageIndex; }
            set { m_ImageIndex = value; }
        }

        ModuleTypes m_FromModule;
        public ModuleTypes FromModule
        {
            get { return m_FromModule; }
            set { m_FromModule = value; }
        }

        public Topic()
        {
        }

        /// <summary>
        /// The order number decides first, so OrderNum 2 sorts before OrderNum 5. When the order
        /// numbers are equal, the TopicType enum values are compared instead.
        /// </summary>
        public int CompareTo(object obj)
        {
            Topic sec = obj as Topic;
            if (this.OrderNum == sec.OrderNum)
                return this.TopicType.CompareTo(sec.TopicType);
            return this.OrderNum.CompareTo(sec.OrderNum);
        }

        /// <summary>
        /// Only TopicType counts here. IsInstanceOfType returns false for null and for non-Topic
        /// objects, so both compare unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(typeof(Topic)).IsInstanceOfType(obj))
                return false;
            return this.TopicType == ((Topic)obj).TopicType;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }        
    }
}
