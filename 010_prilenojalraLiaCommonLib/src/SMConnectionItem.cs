using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib
{
	/// <summary>
	/// One ShutdownManager operation on the computer of a connection. It runs with the
	/// connection's credentials (ConnectionParams.Credentials), or with the current user's rights
	/// when the connection has none.
	/// </summary>
	public class SMConnectionItem
	{
		public ConnectionParams ConnectionParam;
		/// <summary>
		/// The open document of the connection, when the operation was started from it.
		/// </summary>
		public IConnectionDocument ConnectionDocument;
		public int Id;
		public string ItemName;
		public string ServerName;
		/// <summary>
		/// domain\user of the connection's credentials, empty without credentials.
		/// </summary>
		public string UserName = string.Empty;
		public byte[] Password;
		/// <summary>
		/// The session to log off or to send the message to.
		/// </summary>
		public int SessionID;
		/// <summary>
		/// Reconnect after a successful restart.
		/// </summary>
		public bool NeedConnect;
		/// <summary>
		/// Title and text of the message to send.
		/// </summary>
		public string[] MessageTexts;
		public SMOperation Operation;

		public SMConnectionItem(ConnectionParams connParams, int sessionId, bool needConnect, string[] messageTexts, SMOperation operation)
		{
			ConnectionParam = connParams;
			Id = connParams.Id;
			ItemName = connParams.GeneralParams.ConnectionName;
			ServerName = connParams.GeneralParams.ServerName;
			if (connParams.Credentials != null)
			{
				UserName = connParams.Credentials.Domain + (connParams.Credentials.Domain != "" ? "\\" : "") + connParams.Credentials.UserName;
				Password = connParams.Credentials.Password;
			}
			SessionID = sessionId;
			NeedConnect = needConnect;
			MessageTexts = messageTexts;
			Operation = operation;
		}
	}
}
