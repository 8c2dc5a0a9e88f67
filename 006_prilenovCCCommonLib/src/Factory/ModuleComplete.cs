/*
 * Holds one module's data, display name, description, structure XML names and the two resource
 * managers. All of them are plain settable properties, and only ModuleData is created by the
 * constructor. Identity comes from ModuleData.ModuleEnum. ModuleUniqueName is that value's string
 * form, and Equals and CompareTo both compare modules by it alone. Two modules with different
 * names or resources but the same enum value therefore count as equal and sort together.
 */
using System;
using System.Resources;

namespace prileno.vCCCommonLib.Factory
{
    /// <summary>
    /// Complete module object
    /// </summary>
    public class ModuleComplete : IModuleComplete, prileno.vCCAPI.Modules.IModule, System.IComparable
    {
        #region Members
        /// <summary>
        /// Created in the constructor so that ModuleUniqueName works on a new instance. If it is
        /// later replaced with null, ModuleUniqueName, Equals and CompareTo throw.
        /// </summary>
        ModuleData m_ModuleData;
        ResourceManager m_RessourceManager;
        ResourceManager m_ChangeLogResources;
        string[] m_ModuleStructXmlName;
        string m_ModuleDescription;
        string m_ModuleName;
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ModuleComplete()
        {
            this.m_ModuleData = new ModuleData();
        }
        #endregion
        #region IModule Members
        /// <summary>
        /// Returns null in every case. The module's resources are reached through the
        /// ResourceManager property instead.
        /// </summary>
        public ResourceManager GetResourceManager()
        {
            return null;
        }
        /// <summary>
        /// [property] String array for the module structure xml file name
        /// </summary>
        public string[] ModuleStructXmlName
        {
            get
            {
                return this.m_ModuleStructXmlName;
            }
            set
            {
                this.m_ModuleStructXmlName = value;
            }
        }
        /// <summary>
        /// [property] ResourceManager for the module resources
        /// </summary>
        public ResourceManager ResourceManager
        {
            get
            {
                return this.m_RessourceManager;
            }
            set
            {
                this.m_RessourceManager = value;
            }
        }
        /// <summary>
        /// [property] ResourceManager for changelog resources
        /// </summary>
        public ResourceManager ChangeLogResources
        {
            get
            {
                return this.m_ChangeLogResources;
            }
            set
            {
                this.m_ChangeLogResources = value;
            }
        }
        /// <summary>
        /// [property] Module name
        /// </summary>
        public string ModuleName
        {
            get
            {
                return this.m_ModuleName;
            }
            set
            {
                this.m_ModuleName = value;
            }
        }
        /// <summary>
        /// [property] Module description
        /// </summary>
        public string ModuleDescription
        {
            get
            {
                return this.m_ModuleDescription;
            }
            set
            {
                this.m_ModuleDescription = value;
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// [property] General module data
        /// </summary>
        public ModuleData ModuleData
        {
            get
            {
                return this.m_ModuleData;
            }
            set
            {
                this.m_ModuleData = value;
            }
        }

        /// <summary>
        /// Derived on each read from ModuleData.ModuleEnum, so replacing ModuleData changes the
        /// module's identity for Equals and CompareTo.
        /// </summary>
        public string ModuleUniqueName
        {
            get
            { return this.m_ModuleData.ModuleEnum.ToString(); }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Returns false for null or for any object that is not a ModuleComplete. Otherwise only
        /// the unique names are compared; name, description and resources play no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!typeof(ModuleComplete).IsInstanceOfType(obj))
                return false;

            return (this.ModuleUniqueName == ((ModuleComplete)obj).ModuleUniqueName);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode ();
        }

        #endregion
        #region IComparable Members
        /// <summary>
        /// Orders by unique name using string.CompareTo, which is culture-sensitive. obj must be a
        /// ModuleComplete: for null or any other type, module is null and reading its name throws
        /// NullReferenceException.
        /// </summary>
        public int CompareTo(object obj)
        {
            ModuleComplete module = obj as ModuleComplete;

            return this.ModuleUniqueName.CompareTo(module.ModuleUniqueName);
        }

        #endregion
    }
}
