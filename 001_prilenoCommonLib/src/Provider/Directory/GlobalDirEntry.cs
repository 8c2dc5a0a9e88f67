using System;
using System.Collections;
using System.Collections.Specialized;
using System.Security.Principal;

namespace prileno.CommonLib.Provider.Directory
{
	/// <summary>
	/// One directory (domain) with its binding data: mapping path, credentials and the servers to
	/// bind to, with failover. A server that fails is marked bad and skipped for BadServerTimeOut
	/// seconds (0: for the life of the entry). Domain-wide values are read by the derived class.
	/// </summary>
	public abstract class GlobalDirEntry
	{
		#region Protected Member

		/// <summary>
		/// Domain values cached per mapping path and shared by all entries
		/// </summary>
		protected static Hashtable m_MaximumPasswordAge = new Hashtable();
		protected static Hashtable m_AccountLockedOutDuration = new Hashtable();

		protected string m_dirMappingPath;
		protected string m_dirRootPath;
		protected DirAuthType m_dirAuthType;
		protected string m_dirUser;
		protected string m_dirPassword;
		protected StringCollection m_dirServerCollection;
		protected StringCollection m_dirServerCollectionFailover;
		protected bool m_loadBalanced;
		protected int m_badServerRetryTime;
		protected string m_displayName;
		protected string m_netBiosName;
		protected bool m_netBiosNameRead;
		protected SecurityIdentifier m_domainSid;

		#endregion

		#region Private Member

		private static Random m_random = new Random();

		private string m_currentServer;
		// server name -> Exception of its last failure / DateTime of that failure
		private Hashtable m_badServers = new Hashtable();
		private Hashtable m_badServerTimes = new Hashtable();

		#endregion

		#region Initialisation

		/// <summary>
		/// An empty mapping path is replaced by the directory's default naming context
		/// (InitDirMappingRootPath). A maxPwdAge above 0 is the configured maximum password age
		/// and goes into the cache, unless the domain's value is already there.
		/// </summary>
		protected void initGlobalDirEntry(string dirMappingPath, DirAuthType dirAuthType, string dirUser, string dirPwd, StringCollection dirServerCollection, StringCollection dirServerCollectionFailover, bool loadbalanced, int badServerTimeOut, int maxPwdAge, string displayName, string netbiosName)
		{
			m_dirAuthType = dirAuthType;
			m_dirUser = dirUser;
			m_dirPassword = dirPwd;
			m_dirServerCollection = dirServerCollection;
			m_dirServerCollectionFailover = dirServerCollectionFailover;
			m_loadBalanced = loadbalanced;
			m_badServerRetryTime = badServerTimeOut;
			m_displayName = displayName;
			m_netBiosName = netbiosName;
			m_netBiosNameRead = !String.IsNullOrEmpty(netbiosName);

			m_dirMappingPath = String.IsNullOrEmpty(dirMappingPath) ? InitDirMappingRootPath() : dirMappingPath;

			// The domain root is the "DC=" part of the mapping path, e.g. "DC=corp,DC=com" for
			// "OU=Sales,DC=corp,DC=com".
			int dcIndex = m_dirMappingPath.ToUpper().IndexOf("DC=");
			m_dirRootPath = dcIndex < 0 ? m_dirMappingPath : m_dirMappingPath.Substring(dcIndex);

			if (maxPwdAge > 0)
			{
				lock (m_MaximumPasswordAge.SyncRoot)
				{
					if (!m_MaximumPasswordAge.Contains(m_dirMappingPath))
					{
						m_MaximumPasswordAge.Add(m_dirMappingPath, maxPwdAge);
					}
				}
			}
		}

		#endregion

		#region Abstract methods

		/// <summary>
		/// Distinguished name of the directory's default naming context
		/// </summary>
		public abstract string InitDirMappingRootPath();

		/// <summary>
		/// Maximum password age in days
		/// </summary>
		public abstract int MaxPwdAge { get; }

		/// <summary>
		/// Lockout duration in seconds
		/// </summary>
		public abstract int AccountLockedOutDuration { get; }

		public abstract DateTime CurrentADTimeUTC { get; }

		public abstract SecurityIdentifier DomainSid { get; }

		public abstract string NetBiosName { get; }

		#endregion

		#region Public Member

		public string DirMappingPath
		{
			get { return m_dirMappingPath; }
		}

		public string DirRootPath
		{
			get { return m_dirRootPath; }
		}

		public DirAuthType DirAuthType
		{
			get { return m_dirAuthType; }
		}

		public string DirUser
		{
			get { return m_dirUser; }
		}

		public string DirPassword
		{
			get { return m_dirPassword; }
		}

		public StringCollection DirServerCollection
		{
			get { return m_dirServerCollection; }
		}

		public StringCollection DirServerFailoverCollection
		{
			get { return m_dirServerCollectionFailover; }
		}

		public bool LoadBalanced
		{
			get { return m_loadBalanced; }
		}

		/// <summary>
		/// Seconds a failed server is skipped
		/// </summary>
		public int BadServerTimeOut
		{
			get { return m_badServerRetryTime; }
		}

		/// <summary>
		/// Servers marked bad (name -> Exception of the failure)
		/// </summary>
		public Hashtable BadServerExceptions
		{
			get
			{
				releaseExpiredBadServers();
				return m_badServers;
			}
		}

		/// <summary>
		/// Server to bind to: a good server of the main list (chosen at random when load
		/// balanced), else one of the failover list. When every server is bad the first main
		/// server is tried again.
		/// </summary>
		public string CurrentServer
		{
			get
			{
				if (m_currentServer == null)
				{
					m_currentServer = selectServer();
					if (m_currentServer == null)
					{
						m_currentServer = m_dirServerCollection.Count > 0 ? m_dirServerCollection[0] : String.Empty;
					}
				}
				return m_currentServer;
			}
		}

		/// <summary>
		/// Marks the current server bad with its exception and moves to the next good server.
		/// </summary>
		/// <returns>false when no good server is left</returns>
		public bool SetNextBadServer(Exception exc)
		{
			string server = CurrentServer;
			lock (m_badServers.SyncRoot)
			{
				m_badServers[server] = exc;
				m_badServerTimes[server] = DateTime.Now;
			}

			m_currentServer = selectServer();
			return m_currentServer != null;
		}

		#endregion

		#region Private Methods

		private string selectServer()
		{
			releaseExpiredBadServers();

			StringCollection good = getGoodServers(m_dirServerCollection);
			if (good.Count == 0)
			{
				good = getGoodServers(m_dirServerCollectionFailover);
			}

			if (good.Count == 0)
			{
				return null;
			}

			if (m_loadBalanced)
			{
				lock (m_random)
				{
					return good[m_random.Next(good.Count)];
				}
			}
			return good[0];
		}

		private StringCollection getGoodServers(StringCollection servers)
		{
			StringCollection good = new StringCollection();
			if (servers != null)
			{
				foreach (string server in servers)
				{
					if (!m_badServers.Contains(server))
					{
						good.Add(server);
					}
				}
			}
			return good;
		}

		private void releaseExpiredBadServers()
		{
			if (m_badServerRetryTime <= 0)
			{
				return;
			}

			lock (m_badServers.SyncRoot)
			{
				foreach (string server in new ArrayList(m_badServerTimes.Keys))
				{
					if (DateTime.Now.Subtract((DateTime)m_badServerTimes[server]).TotalSeconds > m_badServerRetryTime)
					{
						m_badServerTimes.Remove(server);
						m_badServers.Remove(server);
					}
				}
			}
		}

		#endregion
	}
}
