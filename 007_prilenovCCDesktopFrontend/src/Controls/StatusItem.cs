using prileno.vCCCommonLib.Dialogs;


namespace prileno.vCCDesktopFrontend.Controls
{
    /// <summary>
    /// One message for the progress bar: the text and the severity it is shown with.
    /// </summary>
    internal class StatusItem
    {

        #region P R O P E R T Y

        /// <summary>
        /// Status text to be deisplayed on progress bar
        /// </summary>
        public string ItemText
        {
            get { return m_ItemText; }
            set { m_ItemText = value; }
        }

        /// <summary>
        /// Status item the status bar should use with item text
        /// </summary>
        public ProgressInfoType ItemStatus
        {
            get { return m_ItemStatus; }
            set { m_ItemStatus = value; }
        }
        #endregion P R O P E R T Y

        #region M E M B E R S

        /// <summary>
        /// Starts empty rather than null, so the text can be shown before anything is assigned.
        /// </summary>
        string m_ItemText = string.Empty;
        /// <summary>
        /// Messages count as informational unless a caller sets another severity.
        /// </summary>
        ProgressInfoType m_ItemStatus = ProgressInfoType.Information;

        #endregion M E M B E R S
    }
}
