/*
 * Parameterless delegate mirroring the Connecting callback, hidden from COM.
 */
namespace ViewerX
{
	using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _INorneLorVNCViewerEvents_ConnectingEventHandler();
}
