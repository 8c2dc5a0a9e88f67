using System;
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
	public class ExtAppClientControl : ClientControlBase, IClientControl
	{
		#region Private Members

		private ExtAppManager m_ExtAppManager = new ExtAppManager();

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
			RaiseDisconnected();
		}

		#endregion

	}
}
