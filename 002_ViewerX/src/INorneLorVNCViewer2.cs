/*
 * Declares the managed view of a COM control's dual interface, whose methods take an address, port
 * and password, key codes and flags, and return byte counts, a connection state or a dormant flag.
 * The interface is imported, not implemented, so each call is forwarded to the native object. The
 * DispId on each member fixes its late-bound dispatch number, and declaration order fixes its
 * vtable slot for early-bound calls.
 */
namespace ViewerX
{
	using System;
	using System.Runtime.InteropServices;
   using System.Runtime.InteropServices.ComTypes;

	/// <summary>
	/// Reordering, adding or removing members here would shift vtable slots and misroute
	/// early-bound calls.
	/// </summary>
	[ComImport, Guid("82B3A16E-4E01-467E-AED4-198EA092D3AF"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface INorneLorVNCViewer2
	{
		// Methods:
		[DispId(22)]
		void Connect();
		[DispId(23)]
		void ConnectEx([In, MarshalAs(UnmanagedType.BStr)] string strIP, [In] int nPort, [In, MarshalAs(UnmanagedType.BStr)] string strPassword);
		[DispId(24)]
		void Disconnect();
		[DispId(25)]
		void SendCAD();
		[DispId(26)]
		void RequestRefresh();
		[DispId(27)]
		void ShowConnectionInfo();
		[DispId(32)]
		int GetScreenBitmapScaled([In] int nWidth, [In] int nHeight);
		[DispId(35)]
		void ConnectAsync();
		[DispId(36)]
		void ConnectAsyncEx([In, MarshalAs(UnmanagedType.BStr)] string strIP, [In] int nPort, [In, MarshalAs(UnmanagedType.BStr)] string strPassword);
		[DispId(37)]
		VncConnectionState GetConnectionState();
		[DispId(38)]
		void SetDormant([In] bool bDormant);
		[DispId(205)]
		void Listen();
		[DispId(206)]
		void ListenEx([In] int Port);
		[DispId(207)]
		void StopListen();
		[DispId(208)]
		ulong GetBytesSent();
		[DispId(209)]
		ulong GetBytesReceived();
		[DispId(252)]
		void OpenFileTransfer();
		[DispId(253)]
		void SendCtrlEsq();
		[DispId(255)]
		void OpenChat();
		[DispId(258)]
		void SendCustomKey([In] int keyCode);
		[DispId(259)]
		bool IsDormant();
		[DispId(271)]
		void SelectSingleWindow([In] bool bSelect);
		[DispId(275)]
		void SwitchMultiMonitor();
		[DispId(276)]
		void SendCustomKeyEx([In] int keyCode, bool bKeyDownEvent);
	}
}
