using prileno.vCCAPI.Common;

namespace prileno.vCCAPI.Helper
{
    /// <summary>
    /// Class for access to ModulesDb object
    /// </summary>
    public static class ModulesDbAccessor
    {
        /// <summary>
        /// This is a static and shared reference. It is null until the first assignment.
        /// </summary>
        private static IModulesDbHelper m_ModulesDb;

        /// <summary>
        /// Interface to ModulesDb object
        /// </summary>
        public static IModulesDbHelper ModulesDb
        {
            get { return m_ModulesDb; }
            // After a value is stored, further sets do nothing.
            set { if (m_ModulesDb == null) m_ModulesDb = value; }
        }
    }
}
