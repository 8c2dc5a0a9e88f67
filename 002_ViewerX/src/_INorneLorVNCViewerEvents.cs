/*
 * Declares a pure-IDispatch callback interface, so each notification is routed only by its DispId
 * and not by member order. Its callbacks report connecting, connected and disconnected, server
 * size, screen updates, show or hide requests, an accepted server address and authentication
 * failures.
 */
namespace ViewerX
{
	using System;
	using System.Runtime.InteropServices;

	[ComImport, Guid("301C38CE-584C-4E08-A545-140A08892FB0"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _INorneLorVNCViewerEvents
	{
		// Methods:
		[DispId(1)]
		void Connected();
		[DispId(2)]
		void Disconnected();
		[DispId(3)]
		void ServerDimension([In] int nWidth, [In] int nHeight);
		[DispId(4)]
		void ScreenUpdated();
		[DispId(5)]
		void Connecting();
		[DispId(6)]
		void RequestShow();
		[DispId(7)]
		void RequestHide();
		[DispId(8)]
		void ConnectionAccepted([In, MarshalAs(UnmanagedType.BStr)] String bstrServerAddress);
		/// <summary>
		/// The receiver returns its choice to the caller through the out flag.
		/// </summary>
		[DispId(9)]
		void AuthenticationFailed([In] AuthenticationStage stage, [Out] out bool pbCancelAndDontPromptForPassword);
	}
}
