namespace prileno.jalraLiaCommonLib.Params
{
    /// <summary>
    /// Where a session is shown; stored values depend on this declaration order.
    /// </summary>
    public enum ConnectionPlace
    {
        FullScreen, SeparateWindow, TabView,
        /// <summary>
        /// Other names of the same places used by callers.
        /// </summary>
        Fullscreen = FullScreen, Window = SeparateWindow, VisionClientDefault = SeparateWindow, TabPage = TabView
    }
}
