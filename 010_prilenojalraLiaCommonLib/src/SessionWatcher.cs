using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;

using prileno.jalraLiaCommonLib.Helper;

namespace prileno.jalraLiaCommonLib
{
	/// <summary>
	/// Keeps the user sessions of the terminal servers behind the registered connections. A
	/// refresh runs in the background: it opens the server's IPC$ share with the connection's
	/// credentials (ServerConnectionPool), reads the sessions through the terminal server API and
	/// then calls back on the thread that asked for it, with an empty error text for each
	/// connection that was read and the reason for each one that was not.
	/// </summary>
	public class SessionWatcher
	{
		/// <summary>
		/// The computer and credentials of one connection and its sessions from the last refresh.
		/// </summary>
		public class ConnectionItem
		{
			public string ServerName = string.Empty;
			public string UserName = string.Empty;
			public byte[] Password;
			public List<SessionItem> Sessions = new List<SessionItem>();
		}

		private static SessionWatcher m_Instance;
		private static object m_InstanceLock = new object();

		private Dictionary<int, ConnectionItem> m_ConnectionItems = new Dictionary<int, ConnectionItem>();
		private Timer m_RefreshTimer;

		private SessionWatcher()
		{
			ChangeSessionRefreshInterval(SettingManager.SessionRefreshInterval);
		}

		public static SessionWatcher Instance
		{
			get
			{
				lock (m_InstanceLock)
				{
					if (m_Instance == null)
						m_Instance = new SessionWatcher();
					return m_Instance;
				}
			}
		}

		/// <summary>
		/// The registered connections by connection id.
		/// </summary>
		public Dictionary<int, ConnectionItem> ConnectionItems
		{
			get { return m_ConnectionItems; }
		}

		/// <summary>
		/// Registers a connection or changes its computer and credentials; its sessions are kept
		/// until the next refresh. userName is domain\user, empty for none.
		/// </summary>
		public void SetConnection(int connId, string serverName, string userName, byte[] password)
		{
			lock (m_ConnectionItems)
			{
				ConnectionItem item;
				if (!m_ConnectionItems.TryGetValue(connId, out item))
				{
					item = new ConnectionItem();
					m_ConnectionItems.Add(connId, item);
				}
				item.ServerName = serverName;
				item.UserName = userName;
				item.Password = password;
			}
		}

		/// <summary>
		/// Changes the credentials of a registered connection; unknown ids are ignored.
		/// </summary>
		public void SetUserNamePassword(int connId, string userName, byte[] password)
		{
			lock (m_ConnectionItems)
			{
				ConnectionItem item;
				if (m_ConnectionItems.TryGetValue(connId, out item))
				{
					item.UserName = userName;
					item.Password = password;
				}
			}
		}

		public void DeleteConnection(int connId)
		{
			lock (m_ConnectionItems)
				m_ConnectionItems.Remove(connId);
		}

		public void DeleteAllConnections()
		{
			lock (m_ConnectionItems)
				m_ConnectionItems.Clear();
		}

		/// <summary>
		/// A copy of the sessions from the last refresh; empty for a connection that was never
		/// read.
		/// </summary>
		public List<SessionItem> GetSessions(int connId)
		{
			lock (m_ConnectionItems)
			{
				ConnectionItem item;
				if (m_ConnectionItems.TryGetValue(connId, out item))
					return new List<SessionItem>(item.Sessions);
				return new List<SessionItem>();
			}
		}

		public void RefreshOne(int connId, SessionWatcherRefreshCompletedDelegate refreshCompleted, bool detailed, object userParam)
		{
			RefreshMultiple(new List<int>(new int[] { connId }), refreshCompleted, detailed, userParam);
		}

		/// <summary>
		/// Reads the sessions of the given connections in the background. refreshCompleted (may be
		/// null) gets the ids, a table of error texts by id ("" when read) and userParam; it runs
		/// on the calling thread's synchronization context when there is one. detailed also reads
		/// the full client and session records.
		/// </summary>
		public void RefreshMultiple(List<int> connIds, SessionWatcherRefreshCompletedDelegate refreshCompleted, bool detailed, object userParam)
		{
			List<int> ids = new List<int>(connIds);
			SynchronizationContext context = SynchronizationContext.Current;

			ThreadPool.QueueUserWorkItem(delegate
			{
				Hashtable errorMessages = new Hashtable();
				foreach (int connId in ids)
					errorMessages[connId] = Refresh(connId, detailed);

				if (refreshCompleted == null)
					return;
				if (context != null)
					context.Post(delegate { refreshCompleted(ids, errorMessages, userParam); }, null);
				else
					refreshCompleted(ids, errorMessages, userParam);
			});
		}

		/// <summary>
		/// Refreshes every registered connection each interval milliseconds; 0 stops it.
		/// </summary>
		public void ChangeSessionRefreshInterval(int interval)
		{
			if (m_RefreshTimer != null)
			{
				m_RefreshTimer.Dispose();
				m_RefreshTimer = null;
			}
			if (interval > 0)
				m_RefreshTimer = new Timer(RefreshTimer_Tick, null, interval, interval);
		}

		private void RefreshTimer_Tick(object state)
		{
			List<int> ids;
			lock (m_ConnectionItems)
				ids = new List<int>(m_ConnectionItems.Keys);
			RefreshMultiple(ids, null, false, null);
		}

		/// <summary>
		/// Reads one connection's sessions; returns "" or the reason it failed.
		/// </summary>
		private string Refresh(int connId, bool detailed)
		{
			ConnectionItem item;
			string serverName, userName;
			byte[] password;
			lock (m_ConnectionItems)
			{
				if (!m_ConnectionItems.TryGetValue(connId, out item))
					return Properties.Resources.SessionWatcher_ConnectionUnknown_Error;
				serverName = item.ServerName;
				userName = item.UserName;
				password = item.Password;
			}

			// Without credentials the sessions are read with the rights of the current user.
			string connectMessage = string.Empty;
			bool connected = false;
			if (!string.IsNullOrEmpty(userName) && password != null)
			{
				SCPResult result = ServerConnectionPool.Connect(serverName, userName, password, out connectMessage);
				if (result == SCPResult.Fail)
					return connectMessage != string.Empty ? connectMessage : string.Format(Properties.Resources.ServerConnectionPool_Error_Connect, serverName);
				connected = true;
			}

			try
			{
				List<SessionItem> sessions = ReadSessions(serverName, detailed);
				lock (m_ConnectionItems)
					item.Sessions = sessions;
				return string.Empty;
			}
			catch (Exception ex)
			{
				// With another account already connected its message tells why access failed.
				return (connectMessage != string.Empty ? connectMessage + Environment.NewLine : string.Empty) + ex.Message;
			}
			finally
			{
				if (connected)
					ServerConnectionPool.Disconnect(serverName);
			}
		}

		/// <summary>
		/// The active and disconnected sessions that have a logged on user.
		/// </summary>
		private static List<SessionItem> ReadSessions(string serverName, bool detailed)
		{
			List<SessionItem> sessions = new List<SessionItem>();
			IntPtr hServer = WtsApiWrapper.WTSOpenServer(serverName);
			if (hServer == IntPtr.Zero)
				throw new Win32Exception(Marshal.GetLastWin32Error());
			try
			{
				IntPtr pSessionInfo = IntPtr.Zero;
				int count = 0;
				if (!WtsApiWrapper.WTSEnumerateSessions(hServer, 0, 1, ref pSessionInfo, ref count))
					throw new Win32Exception(Marshal.GetLastWin32Error());
				try
				{
					int size = Marshal.SizeOf(typeof(WtsApiWrapper.WTS_SESSION_INFO));
					for (int i = 0; i < count; i++)
					{
						WtsApiWrapper.WTS_SESSION_INFO info = (WtsApiWrapper.WTS_SESSION_INFO)Marshal.PtrToStructure(new IntPtr(pSessionInfo.ToInt64() + i * size), typeof(WtsApiWrapper.WTS_SESSION_INFO));
						if (info.State != WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSActive && info.State != WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSDisconnected)
							continue;
						string user = QueryString(hServer, info.SessionID, WtsApiWrapper.WTS_INFO_CLASS.WTSUserName);
						if (user == string.Empty)
							continue;

						SessionItem session = new SessionItem();
						session.SessionID = info.SessionID;
						session.SessionState = (info.State == WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSActive) ? SessionState.Active : SessionState.Disconnected;
						string domain = QueryString(hServer, info.SessionID, WtsApiWrapper.WTS_INFO_CLASS.WTSDomainName);
						session.UserName = (domain != string.Empty ? domain + "\\" : string.Empty) + user;
						session.ClientProtocolType = (SessionItem.ProtocolType)Query<ushort>(hServer, info.SessionID, WtsApiWrapper.WTS_INFO_CLASS.WTSClientProtocolType);
						session.ClientName = QueryString(hServer, info.SessionID, WtsApiWrapper.WTS_INFO_CLASS.WTSClientName);
						if (session.ClientProtocolType == SessionItem.ProtocolType.Console && session.ClientName == string.Empty)
							session.ClientName = Properties.Resources.SessionWatcher_PhysicalConsole_Text;
						if (detailed)
						{
							session.SessionInfo = new SessionItem.DetailedInfo();
							session.SessionInfo.wtsclient = Query<WtsApiWrapper.WTSCLIENT>(hServer, info.SessionID, WtsApiWrapper.WTS_INFO_CLASS.WTSClientInfo);
							session.SessionInfo.wtsinfo = Query<WtsApiWrapper.WTSINFO>(hServer, info.SessionID, WtsApiWrapper.WTS_INFO_CLASS.WTSSessionInfo);
						}
						sessions.Add(session);
					}
				}
				finally
				{
					WtsApiWrapper.WTSFreeMemory(pSessionInfo);
				}
			}
			finally
			{
				WtsApiWrapper.WTSCloseServer(hServer);
			}
			return sessions;
		}

		private static string QueryString(IntPtr hServer, int sessionId, WtsApiWrapper.WTS_INFO_CLASS infoClass)
		{
			IntPtr buffer;
			uint bytes;
			if (!WtsApiWrapper.WTSQuerySessionInformation(hServer, sessionId, infoClass, out buffer, out bytes))
				throw new Win32Exception(Marshal.GetLastWin32Error());
			try
			{
				return Marshal.PtrToStringAnsi(buffer) ?? string.Empty;
			}
			finally
			{
				WtsApiWrapper.WTSFreeMemory(buffer);
			}
		}

		private static T Query<T>(IntPtr hServer, int sessionId, WtsApiWrapper.WTS_INFO_CLASS infoClass)
		{
			IntPtr buffer;
			uint bytes;
			if (!WtsApiWrapper.WTSQuerySessionInformation(hServer, sessionId, infoClass, out buffer, out bytes))
				throw new Win32Exception(Marshal.GetLastWin32Error());
			try
			{
				return (T)Marshal.PtrToStructure(buffer, typeof(T));
			}
			finally
			{
				WtsApiWrapper.WTSFreeMemory(buffer);
			}
		}
	}
}
