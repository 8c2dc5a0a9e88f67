/*
 * Contract for a client control. It connects with connection and credential parameters,
 * disconnects, enters and leaves full screen, and reports desktop size and whether the size was
 * adjusted. It raises events for connection changes, screen-mode and minimize requests, close
 * confirmation and URL changes.
 */
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Configuration;

using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Helper;

namespace prileno.jalraLiaCommonLib.Interfaces
{
	public interface IClientControl
	{
		bool					Connect(ConnectionParams connParams, CredentialsParams credParams);
		void					Disconnect();
		void					FullScreen();
		void					LeaveFullScreen();
		int						DesktopWidth {get;}
		int						DesktopHeight {get;}
		bool					SizeAdjusted {get;}

		event ClientEventHandlerDelegate OnConnected;
		event ClientEventHandlerDelegate OnDisconnected;
		event ClientEventHandlerDelegate OnRequestLeaveFullScreen;
		event ClientEventHandlerDelegate OnRequestGoFullScreen;
		event	ClientEventHandlerDelegate OnRequestContainerMinimize;
		event ClientEventHandlerDelegate OnConfirmClose;
		event UrlChangedEventHandlerDelegate OnUrlChanged;
	}
}
