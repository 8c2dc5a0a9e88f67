/*
 * Delegate mirroring AuthenticationFailed, hidden from COM; handlers must assign the out flag.
 */
namespace ViewerX
{
	using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _INorneLorVNCViewerEvents_AuthenticationFailedEventHandler([In] AuthenticationStage stage, out bool pbCancelAndDontPromptForPassword);
}
