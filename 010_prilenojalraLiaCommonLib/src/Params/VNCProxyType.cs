namespace prileno.jalraLiaCommonLib.Params
{
    public enum VNCProxyType
    {
        /// <summary>
        /// None is 0; the member name is used as written in stored data and code.
        /// </summary>
        None, Socks5, HTTP, UnltraVNCRepeater,
        /// <summary>
        /// Name used by the VNC connection page.
        /// </summary>
        NoProxy = None
    }
}
