using System;
using System.Threading;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls
{
	/// <summary>
	/// Client control of connections that run an external application: Connect starts the
	/// connection's application through ExtAppManager, which fills the placeholders of its
	/// arguments from the stored connection and its credentials.
	/// </summary>
	public class ExtAppClientControl : UserControl, IClientControl
	{
		#region Private Members

		private ExtAppManager m_ExtAppManager = new ExtAppManager();

		#endregion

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
		/// Starts the connection's external application. Returns false when the connection names
		/// none, or when ExtAppManager does not start it (not allowed for the role, not found, or
		/// the program failed to start).
		/// </summary>
		public bool Connect(ConnectionParams connParams, CredentialsParams credParams)
		{
			if (connParams.ExtAppParams.ExternalAppId <= 0)
			{
				MessageHandler.ShowMessage(Properties.Resources.MessageBox_Warning_NoExtAppSpecifiedForConnection, MessageTypes.Warning);
				return false;
			}

			if (!m_ExtAppManager.Start(connParams.ExtAppParams.ExternalAppId, connParams.Id, false))
			{
				return false;
			}
			RaiseConnectedLater();
			return true;
		}

		/// <summary>
		/// The application runs on its own; the document is closed through OnDisconnected.
		/// </summary>
		public void Disconnect()
		{
			if (OnDisconnected != null)
			{
				OnDisconnected();
			}
		}

		public void FullScreen()
		{
			if (OnRequestGoFullScreen != null)
			{
				OnRequestGoFullScreen();
			}
		}

		public void LeaveFullScreen()
		{
			if (OnRequestLeaveFullScreen != null)
			{
				OnRequestLeaveFullScreen();
			}
		}

		/// <summary>
		/// The application has its own window; the document takes the size of the control.
		/// </summary>
		public int DesktopWidth
		{
			get { return ClientSize.Width; }
		}

		public int DesktopHeight
		{
			get { return ClientSize.Height; }
		}

		public bool SizeAdjusted
		{
			get { return false; }
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// As with the remote desktop clients, the container hears of the connection only after
		/// Connect has returned (on the calling thread's message loop).
		/// </summary>
		private void RaiseConnectedLater()
		{
			SynchronizationContext context = SynchronizationContext.Current;
			SendOrPostCallback raise = delegate
			{
				if (OnConnected != null)
				{
					OnConnected();
				}
			};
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
