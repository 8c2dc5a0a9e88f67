using prileno.jalraLiaCommonLib.Helper;

namespace prileno.jalraLiaCommonLib
{
	/// <summary>
	/// One user session on a terminal server, as read by SessionWatcher.
	/// </summary>
	public class SessionItem
	{
		/// <summary>
		/// The client protocol numbers reported by the terminal server.
		/// </summary>
		public enum ProtocolType
		{
			Console = 0,
			ICA = 1,
			RDP = 2
		}

		/// <summary>
		/// The full client and session records, read only by a detailed refresh.
		/// </summary>
		public class DetailedInfo
		{
			public WtsApiWrapper.WTSCLIENT wtsclient;
			public WtsApiWrapper.WTSINFO wtsinfo;
		}

		public int SessionID;
		/// <summary>
		/// domain\user of the logged on user.
		/// </summary>
		public string UserName = string.Empty;
		public string ClientName = string.Empty;
		public ProtocolType ClientProtocolType;
		public SessionState SessionState;
		/// <summary>
		/// Null unless the session was read by a detailed refresh.
		/// </summary>
		public DetailedInfo SessionInfo;
	}
}
