namespace prileno.vCCAPI.Common
{
    /// <summary>
    /// Class for access to IDesktop object
    /// </summary>
    public static class DesktopAccessor
    {       
        #region private members
        /// <summary>
        /// This is a static, shared reference. It is null until the first assignment.
        /// </summary>
        private static IDesktop m_Desktop;
        #endregion

        #region public members
        /// <summary>
        /// Interface to IDesktop object
        /// </summary>
        public static IDesktop DesktopInterface
        {
            get { return m_Desktop; }
            // Only the first non-null value is kept, and later sets are ignored.
            set { if (m_Desktop == null) m_Desktop = value; }
        }
        #endregion
    }
}
