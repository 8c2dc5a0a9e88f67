using System;
using System.Threading;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Interfaces;

namespace prileno.jalraLiaCommonLib.Controls
{
	/// <summary>
	/// What the client controls have in common: the events of IClientControl, the full-screen
	/// requests that go to the container, and a desktop of the control's own size.
	/// </summary>
	public class ClientControlBase : UserControl
	{
		#region Events

		public event ClientEventHandlerDelegate OnConnected;
		public event ClientEventHandlerDelegate OnDisconnected;
		public event ClientEventHandlerDelegate OnRequestLeaveFullScreen;
		public event ClientEventHandlerDelegate OnRequestGoFullScreen;
		public event ClientEventHandlerDelegate OnRequestContainerMinimize;
		public event ClientEventHandlerDelegate OnConfirmClose;
		public event UrlChangedEventHandlerDelegate OnUrlChanged;

		#endregion

		#region IClientControl Members

		/// <summary>
		/// Asks the container to show the session in full screen.
		/// </summary>
		public void FullScreen()
		{
			if (OnRequestGoFullScreen != null)
			{
				OnRequestGoFullScreen();
			}
		}

		/// <summary>
		/// Asks the container to leave full screen.
		/// </summary>
		public void LeaveFullScreen()
		{
			if (OnRequestLeaveFullScreen != null)
			{
				OnRequestLeaveFullScreen();
			}
		}

		/// <summary>
		/// The document takes the size of the control unless the client knows its desktop.
		/// </summary>
		public virtual int DesktopWidth
		{
			get { return ClientSize.Width; }
		}

		public virtual int DesktopHeight
		{
			get { return ClientSize.Height; }
		}

		public virtual bool SizeAdjusted
		{
			get { return false; }
		}

		#endregion

		#region Protected Methods

		protected void RaiseConnected()
		{
			if (OnConnected != null)
			{
				OnConnected();
			}
		}

		protected void RaiseDisconnected()
		{
			if (OnDisconnected != null)
			{
				OnDisconnected();
			}
		}

		protected void RaiseUrlChanged(string url)
		{
			if (OnUrlChanged != null)
			{
				OnUrlChanged(url);
			}
		}

		/// <summary>
		/// As with the remote desktop clients, the container hears of the connection only after
		/// Connect has returned (on the calling thread's message loop).
		/// </summary>
		protected void RaiseConnectedLater()
		{
			SynchronizationContext context = SynchronizationContext.Current;
			SendOrPostCallback raise = delegate { RaiseConnected(); };
			if (context != null)
			{
				context.Post(raise, null);
			}
			else
			{
				raise(null);
			}
		}

		#endregion
	}
}
