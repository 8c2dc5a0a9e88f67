namespace prileno.vCCDesktopFrontend.Controls
{
    /// <summary>
    /// Hands the toolbar changes of a topic tree to the window that owns the toolbar (its
    /// CustomizeToolbar method).
    /// </summary>
    public class ToolbarCaller
    {
        private CustomizeToolbar m_CustomizeToolbar;

        public ToolbarCaller(CustomizeToolbar customizeToolbar)
        {
            m_CustomizeToolbar = customizeToolbar;
        }

        public void CustomizeToolbar(ToolbarItems item, bool enable)
        {
            CustomizeToolbar(item, enable, null);
        }

        /// <summary>
        /// extraTag: the New menu entries (List of ListOfValues) or the lock state (LockInfoData).
        /// </summary>
        public void CustomizeToolbar(ToolbarItems item, bool enable, object extraTag)
        {
            m_CustomizeToolbar(item, enable, extraTag);
        }
    }
}
