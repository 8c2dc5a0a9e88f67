/*
 * Delegate mirroring ServerDimension, receiving width and height as ints.
 */
namespace ViewerX
{
	using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _INorneLorVNCViewerEvents_ServerDimensionEventHandler([In] int nWidth, [In] int nHeight);
}
