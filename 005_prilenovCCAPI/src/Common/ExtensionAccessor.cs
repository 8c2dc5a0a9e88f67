using prileno.vCCAPI.Common;

namespace prileno.vCCAPI.Common
{
    /// <summary>
    /// Class for access to Extension object
    /// </summary>
    public static class ExtensionAccessor
    {        
        #region private members        
        /// <summary>
        /// This is a static reference shared by callers, including ExtensionHelper.GetExtension. It
        /// is null until it is assigned.
        /// </summary>
        private static IDataItemExtensions m_Extensions;       
        #endregion

        #region public members
        /// <summary>
        /// Interface to Extensions object
        /// </summary>
        public static IDataItemExtensions Extensions
        {
            get { return m_Extensions; }
            // Only the first non-null assignment is kept. Later ones do nothing.
            set { if (m_Extensions == null) m_Extensions = value; }
        }
        #endregion        
    }
}
