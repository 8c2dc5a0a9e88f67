namespace prileno.vCCAPI.Resources
{
    /// <summary>
    /// Class for try to get references to standard images and standard strings
    /// </summary>
    public class ResourcesAccessor
    {        
        #region private constants
        /// <summary>
        /// Both references are static, so one assignment is shared by every plug-in that reads
        /// them.
        /// </summary>
        private static IStandardImages m_Images;
        private static IStandardStrings m_Strings;
        #endregion

        /// <summary>
        /// Interface to vCC standard images
        /// </summary>
        public static IStandardImages StandardImages
        {
            get { return m_Images; }
            set
            {
                //Value can only set once
                if (m_Images == null) m_Images = value;
            }
        }

        /// <summary>
        /// Interface to vCC standard strings
        /// </summary>
        public static IStandardStrings StandardStrings
        {
            get { return m_Strings; }
            set
            {
                //Value can only set once
                if (m_Strings == null) m_Strings = value;
            }
        }
    }
}
