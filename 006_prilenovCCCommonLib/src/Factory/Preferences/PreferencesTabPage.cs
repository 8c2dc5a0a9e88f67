/*
 * Describes one preferences tab: which control type and assembly supply it, its sort position,
 * page type, source module, icon, and whether only the system administrator gets it. Identity
 * rests on the pair AssemblyName and ControlFullName: Equals compares those two, and UniqueID
 * joins them into one string. CompareTo orders pages by OrderNum alone, so sorting with the
 * default comparer arranges them by ascending OrderNum.
 */
using System;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI;

namespace prileno.vCCCommonLib.Factory.Preferences 
{
    /// <summary>
    /// This is a central place to store data to show up in the preferences tabs.
    /// </summary>
    public class PreferencesTabPage : IComparable
    {
        int m_OrderNum;
        /// <summary>
        /// New pages default to the User page type and to empty strings, so UniqueID is an empty
        /// string until the names are set.
        /// </summary>
        PreferencesPageTypes m_PageType = PreferencesPageTypes.User;
        string m_ControlFullName = string.Empty;
        string m_AssemblyName = string.Empty;
        ModuleTypes m_FromModule;
        string m_IconPath = string.Empty;
        bool m_OnlySysAdmin;

        public PreferencesTabPage()
        {
        }
        /// <summary>
        /// Returns a string, witch is unique for this instance
        /// </summary>
        public string UniqueID
        {
            // Plain concatenation with no separator, e.g. AssemblyName "Ui.dll" and
            // ControlFullName "Ui.Tab" give "Ui.dllUi.Tab".
            get { return AssemblyName + ControlFullName ; }
        }
        public int OrderNum
        {
            get { return m_OrderNum; }
            set { m_OrderNum = value; }
        }
        public PreferencesPageTypes PageType
        {
            get { return m_PageType; }
            set { m_PageType = value; }
        }
        public string ControlFullName
        {
            get { return m_ControlFullName; }
            set { m_ControlFullName = value; }
        }
        public string AssemblyName
        {
            get { return m_AssemblyName; }
            set { m_AssemblyName = value; }
        }
        public ModuleTypes FromModule
        {
            get { return m_FromModule; }
            set { m_FromModule = value; }
        }
        public string IconPath
        {
            get { return m_IconPath; }
            set { m_IconPath = value; }
        }
        public bool OnlySysAdmin
        {
            get { return m_OnlySysAdmin; }
            set { m_OnlySysAdmin = value; }
        }
        
        /// <summary>
        /// This method is overridden so theat the method clear for a arraylist
        /// can so what it shuold.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Null or any other type is unequal; OrderNum, PageType, FromModule, icon and the
            // admin flag play no part in equality.
            if (!(obj is PreferencesTabPage))
	        {
                return false;
	        }
            PreferencesTabPage buttonItem = obj as PreferencesTabPage;
            return m_ControlFullName == buttonItem.ControlFullName && m_AssemblyName == buttonItem.AssemblyName;
        }
        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Equal OrderNum values return 0, so this method leaves their relative order after a
            // sort open; an argument that is not a PreferencesTabPage leaves buttonItem null, and
            // reading OrderNum then throws.
            PreferencesTabPage buttonItem = obj as PreferencesTabPage;
            return this.OrderNum.CompareTo(buttonItem.OrderNum);
        }

        #endregion

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
