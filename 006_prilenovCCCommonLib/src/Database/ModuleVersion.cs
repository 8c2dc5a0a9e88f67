using System;
using prileno.vCCAPI.Modules;

namespace prileno.vCCCommonLib.Database
{
    /// <summary>
    /// The schema version of one module registered in the database, and what the database
    /// manager has to do with it.
    /// </summary>
    public class ModuleVersion
    {
        /// <summary>
        /// NotAvailable: the module is not installed in the database yet; UpdateAvailable: its
        /// schema has to be updated; UpdateNotSupported: it cannot be updated; UpToDate: nothing to
        /// do; NoUpdateAvailable: the module has no database part.
        /// </summary>
        public enum ModuleStatus
        {
            NotAvailable,
            UpdateAvailable,
            UpdateNotSupported,
            UpToDate,
            NoUpdateAvailable
        }

        private ModuleTypes m_ModuleType;
        private string m_Version = string.Empty;
        private ModuleStatus m_Status = ModuleStatus.NotAvailable;

        public ModuleTypes ModuleType
        {
            get { return this.m_ModuleType; }
            set { this.m_ModuleType = value; }
        }

        /// <summary>
        /// The registered version text, empty when the module is not registered.
        /// </summary>
        public string Version
        {
            get { return this.m_Version; }
            set { this.m_Version = value; }
        }

        public ModuleStatus Status
        {
            get { return this.m_Status; }
            set { this.m_Status = value; }
        }
    }
}
