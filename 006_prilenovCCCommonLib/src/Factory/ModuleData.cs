/*
 * Holds the per-module record: two interface views of the module, licence and type tags, a list of
 * XML structure documents, an image path, a version and several flags, all as plain get/set
 * properties with no checks or side effects. Every setter stores the value as given, so null for
 * the reference properties and any integer for CustomModuleId are kept unchanged. Only four fields
 * start with non-default values: IsActive is true, ModuleStructData is an empty list,
 * ModuleVersion is an empty string and CustomModuleId is -1; the rest start at their type
 * defaults.
 */
using System.Collections.Generic;
using System.Xml;
using prileno.vCCAPI;
using prileno.vCCAPI.Modules;

namespace prileno.vCCCommonLib.Factory
{
    /// <summary>
    /// Holds basic data for a vCC module.
    /// </summary>
    public class ModuleData
    {
        IModule m_ModuleOriginal;
        IModuleComplete m_Module;
        bool m_IsSubModule;
        prileno.CommonLib.License.LicenseModule m_LicenseModule;
        ModuleTypes m_ModuleEnum;
        /// <summary>
        /// Created once per instance; the setter swaps in another list object, so a caller still
        /// holding the old list from the getter keeps editing the old one, and assigning null
        /// leaves the property null.
        /// </summary>
        List<XmlDataDocument> m_ModuleStructData = new List<XmlDataDocument>();
        string m_ImagePath;
        bool m_IsAlwaysActive;
        bool m_IsCustomModule;
        bool m_IsActive = true;
        string m_ModuleVersion = string.Empty;
        /// <summary>
        /// Stays -1 until a caller assigns an id; nothing in this class reads or checks the value.
        /// </summary>
        int m_CustomModuleId = -1;

        public ModuleData()
        {

        }

        public IModule ModuleOriginal
        {
            get { return m_ModuleOriginal; }
            set { m_ModuleOriginal = value; }
        }

        public IModuleComplete Module
        {
            get { return m_Module; }
            set { m_Module = value; }
        }

        public bool IsActive
        {
            get { return m_IsActive; }
            set { m_IsActive = value; }
        }

        public prileno.CommonLib.License.LicenseModule LicenseModule
        {
            get { return m_LicenseModule; }
            set { m_LicenseModule = value; }
        }

        public ModuleTypes ModuleEnum
        {
            get { return m_ModuleEnum; }
            set { m_ModuleEnum = value; }
        }

        public List<XmlDataDocument> ModuleStructData
        {
            get { return m_ModuleStructData; }
            set { m_ModuleStructData = value; }
        }

        public string ImagePath
        {
            get { return m_ImagePath; }
            set { m_ImagePath = value; }
        }

        public bool IsAlwaysActive
        {
            get { return m_IsAlwaysActive; }
            set { m_IsAlwaysActive = value; }
        }

        public bool IsSubModule
        {
            get { return m_IsSubModule; }
            set {m_IsSubModule = value;}
        }

        public bool IsCustomModule
        {
            get { return m_IsCustomModule; }
            set {m_IsCustomModule = value;}
        }

        public string ModuleVersion
        {
            get { return m_ModuleVersion; }
            set { m_ModuleVersion = value; }
        }

        public int CustomModuleId
        {
            get { return m_CustomModuleId; }
            set { m_CustomModuleId = value; }
        }
    }
}
