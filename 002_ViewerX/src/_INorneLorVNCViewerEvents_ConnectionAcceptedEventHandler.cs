/*
 * Delegate mirroring ConnectionAccepted, receiving the server address as a BSTR.
 */
namespace ViewerX
{
	using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _INorneLorVNCViewerEvents_ConnectionAcceptedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrServerAddress);
}
