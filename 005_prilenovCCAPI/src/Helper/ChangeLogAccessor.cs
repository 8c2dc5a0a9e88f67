using prileno.vCCAPI.Common;

namespace prileno.vCCAPI.Helper
{
    /// <summary>
    /// Class for access to ChangeLog object
    /// </summary>
    public static class ChangeLogAccessor
    {        
        #region private members        
        /// <summary>
        /// This is a static reference shared by all callers. It stays null until someone assigns
        /// it.
        /// </summary>
        private static IChangeLogHelper m_ChangeLog;       
        #endregion

        #region public members
        /// <summary>
        /// Interface to ChangeLog object
        /// </summary>
        public static IChangeLogHelper ChangeLog
        {
            get { return m_ChangeLog; }
            // Only the first non-null assignment is kept. Later values are ignored with no error.
            set { if (m_ChangeLog == null) m_ChangeLog = value; }
        }
        #endregion        
    }
}
