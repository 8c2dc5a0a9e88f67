namespace prileno.vCCAPI.TabPage
{
    /// <summary>
    /// Properties and Methods Of the ITabPageAfterDock Class
    /// </summary>
    /// <version>
    /// 24/09/2006
    /// </version>
    public interface ITabPageAfterDock
    {
        /// <summary>
        /// GetTabPageAfterDock
        /// </summary>
        void TabPageAfterDock();
    }
}
