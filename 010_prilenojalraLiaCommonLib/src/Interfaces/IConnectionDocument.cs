/*
 * Declares a two-value connection state and the contract for a connection document. The document
 * connects with ConnectionParams and exposes its desktop size, window handle, client control and
 * dock control. It can be closed, selected or have its toolbar moved. Its connection, closing,
 * activation and thumbnail callbacks are settable properties rather than events.
 */
using System;

using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Interfaces
{
	public enum ConnState
	{
		Connected,
		Disconnected
	}

	public interface IConnectionDocument
	{
		void					CloseDocument();
		void					SelectDocument();

		void					ChangeToolbarPosition(ToolbarPosition toolbarPosition);

		bool					Connect(ConnectionParams connParams);
		void					Disconnect();

		int						DesktopWidth {get;}
		int						DesktopHeight {get;}

		bool					SizeAdjusted {get;}

		IntPtr					WndHandle {get;}
		void					WndSelect();

		DocumentEventHandlerDelegate	OnConnected{get; set;}
		DocumentEventHandlerDelegate	DocumentClosing{get; set;}
		DocumentEventHandlerDelegate	DocumentActivated{get; set;}
		DocumentEventHandlerDelegate	DocumentRefreshThumbnail{get; set;}

		string					Title{get; set;}

		ConnectionParams		ConnectionParams {get; set;}

		IClientControl			ClientControl {get;}

		string					UserName {get; set;}

		TD.SandDock.DockControl	DockControl {get;}
	}

}
