/*
 * Describes a tree node with a name and a tab page type, both fixed at construction. It also has a
 * Loaded flag and a Parameter object that can be changed later, and the class is marked
 * serializable.
 */
using System;
using prileno.vCCAPI.TabPage;

namespace prileno.vCCCommonLib.Factory
{
    [Serializable]
    public class TreeNodeItemAttribute
    {
        private string m_Name;
        private TabPageTypes m_TabPageType;
        private bool m_Loaded;
        private object m_Parameter;
        public string Name
        {
            get { return m_Name; }
        }

        public TabPageTypes TabPageType
        {
            get {return m_TabPageType;}
        }

        public bool Loaded
        {
            get { return m_Loaded; }
            set { m_Loaded = value; }
        }

        public object Parameter
        {
            get { return m_Parameter; }
            set { m_Parameter = value; }
        }

        public TreeNodeItemAttribute(string name, TabPageTypes tabPageType)
        {
            m_Name = name;
            m_TabPageType = tabPageType;
        }

        public override bool Equals(object obj)
        {
            // An object of this type or a subclass counts as equal when its Name matches, whatever
            // its tab page type, Loaded flag or Parameter; null gives false.
            if(!typeof(TreeNodeItemAttribute).IsInstanceOfType(obj))
                return false;

            if( ((TreeNodeItemAttribute)obj).Name == this.Name)
                return true;

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
