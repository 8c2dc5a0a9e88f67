/*
 * Holds the data for one administration menu entry: the assembly, class and start function it
 * launches, its menu text and icon, where it appears in the toolbar, and several display flags.
 * Two items are equal when those three identity strings match, and they sort by OrderNum through
 * IComparable. The other members are plain properties; most strings default to empty, and the
 * toolbar position and topic type default to -1.
 */
using System;
using System.Drawing;

namespace prileno.vCCCommonLib.Factory
{
    public class AdministrationMenuItem :
        IComparable
    {
        public AdministrationMenuItem()
        {
        }

        // unique ID from AssemblyName, ClassFullName, StartFunction
        public string UniqueID
        {
            // The three parts are joined with no separator, so assembly "A", class "B.C" and
            // function "Run" give "AB.CRun".
            get { return AssemblyName + ClassFullName + StartFunction; }
        }

        private int m_OrderNum;
        public int OrderNum
        {
            get { return m_OrderNum; }
            set { m_OrderNum = value; }
        }

        private string m_ClassFullName = string.Empty;
        public string ClassFullName
        {
            get { return m_ClassFullName; }
            set { m_ClassFullName = value; }
        }

        private string m_StartFunction = string.Empty;
        public string StartFunction
        {
            get { return m_StartFunction; }
            set { m_StartFunction = value; }
        }

        private string m_AssemblyName = string.Empty;
        public string AssemblyName
        {
            get { return m_AssemblyName; }
            set { m_AssemblyName = value; }
        }

        /// <summary>
        /// This field has no default, so MenuText stays null until it is set.
        /// </summary>
        private string m_MenuItemText;
        public string MenuText
        {
            get { return m_MenuItemText; }
            set { m_MenuItemText = value; }
        }

        /// <summary>
        /// Removes every '&amp;' mnemonic marker, so "&amp;File" becomes "File". MenuText must be
        /// set before this is read, because Replace cannot be called on null.
        /// </summary>
        public string MenuTextClear
        {
            get { return MenuText.Replace("&", string.Empty); }
        }

        private string m_IconPath;
        public string IconPath
        {
            get { return m_IconPath; }
            set { m_IconPath = value; }
        }
        
        private Icon m_Icon;
        public Icon Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }

        private vCCAPI.Modules.ModuleTypes m_FromModule;
        public vCCAPI.Modules.ModuleTypes FromModule
        {
            get { return m_FromModule; }
            set { m_FromModule = value; }
        }

        private int m_ShowInToolbar;
        public int ShowInToolbar
        {
            get { return m_ShowInToolbar; }
            set { m_ShowInToolbar = value; }
        }

        private string m_ParentMenuItemText = string.Empty;
        public string ParentMenuItemText
        {
            get { return m_ParentMenuItemText; }
            set { m_ParentMenuItemText = value; }
        }

        private string m_TooltipText = string.Empty;
        public string TooltipText
        {
            get { return m_TooltipText; }
            set { m_TooltipText = value; }
        }
        /// <summary>
        /// -1 is the default for both ToolbarPosition and ShowForTopicType.
        /// </summary>
        private int m_ToolbarPosition = -1;
        public int ToolbarPosition
        {
            get { return m_ToolbarPosition; }
            set { m_ToolbarPosition = value; }
        }

        private int m_ShowForTopicType = -1;
        public int ShowForTopicType
        {
            get { return m_ShowForTopicType; }
            set { m_ShowForTopicType = value; }
        }

        private ToolbarButtonType m_ButtonType;
        public ToolbarButtonType ButtonType
        {
            get { return m_ButtonType; }
            set { m_ButtonType = value; }
        }
        private string m_SaveSetting = string.Empty;
        public string SaveSetting
        {
            get { return m_SaveSetting; }
            set { m_SaveSetting = value; }
        }
        private string m_SaveSettingDefault = string.Empty;
        public string SaveSettingDefault
        {
            get { return m_SaveSettingDefault; }
            set { m_SaveSettingDefault = value; }
        }

        private string m_Shortcut = string.Empty;
        public string Shortcut
        {
            get { return m_Shortcut; }
            set { m_Shortcut = value; }
        }
        private bool m_BeginGroup;
        public bool BeginGroup
        {
            get { return m_BeginGroup; }
            set { m_BeginGroup = value; }
        }
        private bool m_DisableOffline;
        public bool DisableOffline
        {
            get { return m_DisableOffline; }
            set { m_DisableOffline = value; }
        }

        private bool m_ShowAlways;

        public bool ShowAlways
        {
            get { return m_ShowAlways; }
            set { m_ShowAlways = value; }
        }

        /// <summary>
        /// Only the three identity strings are compared; text, icon, order and flags play no part.
        /// Null or any other type gives false, because IsInstanceOfType returns false for them.
        /// </summary>
        public override bool Equals(object obj)
        {
            //check type
            if (!typeof(AdministrationMenuItem).IsInstanceOfType(obj))
                return false;

            AdministrationMenuItem data = obj as AdministrationMenuItem;
            return m_ClassFullName == data.ClassFullName &&
                 m_AssemblyName == data.AssemblyName &&
                 m_StartFunction == data.StartFunction;
        }

        // Implementation of IComparable interface
        public int CompareTo(object obj)
        {
            // Items are ordered by OrderNum alone, so 10 against 20 gives a negative value. The
            // argument must be a non-null AdministrationMenuItem, because the cast result is
            // dereferenced.
            AdministrationMenuItem data = obj as AdministrationMenuItem;
            return OrderNum.CompareTo(data.OrderNum);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
