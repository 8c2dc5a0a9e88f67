/*
 * Reads domain-wide facts from an LDAP directory: the default naming context, password and lockout
 * policy, server time, domain SID and NetBIOS name. Each getter connects to rootDSE or to the
 * domain root through DirProviderLDAP.connectToADObject. A failed connection becomes an
 * ApplicationException, and the entry is released in a finally block. Password age and lockout
 * duration are cached in tables keyed by mapping path, and the SID and NetBIOS name are cached on
 * the instance. The server time is read on every call. The constructors forward to
 * initGlobalDirEntry and fill missing names with empty strings.
 */
using System;
using System.Collections.Specialized;
using System.DirectoryServices;
using System.Security.Principal;
using prileno.CommonLib.Helper;

namespace prileno.CommonLib.Provider.Directory
{
	public class GlobalDirEntryLDAP : GlobalDirEntry
	{
		#region Constructors

        /// <summary>
        /// create a DirEntry for LDAP
        /// </summary>
        public GlobalDirEntryLDAP(string dirMappingPath, DirAuthType dirAuthType, string dirUser, string dirPwd, StringCollection dirServerCollection, StringCollection dirServerCollectionFailover, bool loadbalanced, int badServerTimeOut, int maxPwdAge)
        {
            initGlobalDirEntry(dirMappingPath, dirAuthType, dirUser, dirPwd, dirServerCollection, dirServerCollectionFailover, loadbalanced, badServerTimeOut, maxPwdAge, string.Empty, string.Empty);
        }
        public GlobalDirEntryLDAP(string dirMappingPath, DirAuthType dirAuthType, string dirUser, string dirPwd, StringCollection dirServerCollection, StringCollection dirServerCollectionFailover, bool loadbalanced, int badServerTimeOut, int maxPwdAge, string displayName)
        {
            initGlobalDirEntry(dirMappingPath, dirAuthType, dirUser, dirPwd, dirServerCollection, dirServerCollectionFailover, loadbalanced, badServerTimeOut, maxPwdAge, displayName, string.Empty);
        }
        public GlobalDirEntryLDAP(string dirMappingPath, DirAuthType dirAuthType, string dirUser, string dirPwd, StringCollection dirServerCollection, StringCollection dirServerCollectionFailover, bool loadbalanced, int badServerTimeOut, int maxPwdAge, string displayName, string netbiosName)
        {
            initGlobalDirEntry(dirMappingPath, dirAuthType, dirUser, dirPwd, dirServerCollection, dirServerCollectionFailover, loadbalanced, badServerTimeOut, maxPwdAge, displayName, netbiosName);
        }
		#endregion
		
		#region Abstract methods
		
		public override string InitDirMappingRootPath()
		{
			DirectoryEntry rootDSE=null;

			try
			{
				// The temporary entry targets rootDSE with this entry's credentials and servers,
				// but with no failover servers and 99 as its max password age.
				// defaultNamingContext is the domain's distinguished name, such as
				// DC=example,DC=com.
				GlobalDirEntry tmpDirEntry = new GlobalDirEntryLDAP("rootDSE", this.m_dirAuthType, this.m_dirUser, this.m_dirPassword, this.m_dirServerCollection, new StringCollection(),this.m_loadBalanced, this.m_badServerRetryTime, 99);
				if(DirProviderLDAP.connectToADObject(tmpDirEntry,false,"rootDSE",out rootDSE))
				{
					return rootDSE.Properties["defaultNamingContext"][0].ToString();
				}
				else
				{
					throw new ApplicationException(DirProvider.connectToADExceptionBuilder(tmpDirEntry));
				}
			}
			finally
			{
				DirProvider.ReleaseComObject(rootDSE);
			}
		}
		public override int MaxPwdAge
		{
			get
			{
				//lookup from cache, direntry properties is not thread safe
				object maxAges = m_MaximumPasswordAge[m_dirMappingPath];
				// A cached value is returned without taking the lock; a miss falls through to a
				// directory read.
				if (maxAges != null)
				{
					return (int)maxAges;
				}

				DirectoryEntry rootdse=null;
				try 
				{
					if(!DirProviderLDAP.connectToADObject(this, false, this.DirRootPath, out rootdse))
					{
						throw new ApplicationException(DirProvider.connectToADExceptionBuilder(this));
					}

					// maxPwdAge is a negative count of 100-nanosecond intervals. Scaling by 1e-7
					// gives seconds and Abs drops the sign, so -36288000000000 becomes 3628800
					// seconds, which is 42 days. A day count outside 0 to 999 is stored and
					// returned as 0.
					long tmpMaxAge = DirProviderLDAP.ConvertLargeIntToLong(rootdse.Properties["maxPwdAge"][0]);
				
					//create the timespan from the negative number
					tmpMaxAge = (long) System.Math.Abs(tmpMaxAge * 0.0000001 );
					TimeSpan span = TimeSpan.FromSeconds(tmpMaxAge);

					tmpMaxAge = span.Days;
					if (tmpMaxAge < 0 || tmpMaxAge > 999 )
						tmpMaxAge = 0;

					// Two threads can miss the cache at the same time; the Contains check under
					// the lock stops the second from adding the same key again.
					lock(m_MaximumPasswordAge.SyncRoot)
					{
						//write into cache
						if (!m_MaximumPasswordAge.Contains(this.m_dirMappingPath))
						{
							m_MaximumPasswordAge.Add(this.m_dirMappingPath, (int)tmpMaxAge);
						}
					}
					return (int)tmpMaxAge;
				} 
				finally
				{
					DirProvider.ReleaseComObject(rootdse);
				}
			}
		}

		public override int AccountLockedOutDuration
		{
			get
			{
				//lookup from cache, direntry properties is not thread safe
				object duration = m_AccountLockedOutDuration[m_dirMappingPath];
				if (duration != null)
				{
					return (int) duration;
				}

				DirectoryEntry rootdse=null;
				try 
				{
					if(!DirProviderLDAP.connectToADObject(this, false, this.DirRootPath, out rootdse))
					{
						throw new ApplicationException(DirProvider.connectToADExceptionBuilder(this));
					}

					// lockoutDuration uses the same negative 100-nanosecond form but is returned
					// in seconds, not days: -18000000000 becomes 1800 seconds, which is 30
					// minutes.
					long temp = DirProviderLDAP.ConvertLargeIntToLong(rootdse.Properties["lockoutDuration"][0]);

					temp = (long) System.Math.Abs(temp * 0.0000001 );//to seconds
					duration = (int) temp;
					if ((int) duration < 0)
						duration = 0;

					lock(m_AccountLockedOutDuration.SyncRoot)
					{
						//write into cache
						if (!m_AccountLockedOutDuration.Contains(this.m_dirMappingPath))
						{
							m_AccountLockedOutDuration.Add(this.m_dirMappingPath, (int)duration);
						}
					}

					return (int) duration;
				}
				finally 
				{
					DirProvider.ReleaseComObject(rootdse);
				}
			}
		}
		
		public override DateTime CurrentADTimeUTC
		{
			get
			{
			
				DirectoryEntry de=null;
				try
				{
					if(!DirProviderLDAP.connectToADObject(this,false,"rootDSE",out de))
					{
						throw new ApplicationException(DirProvider.connectToADExceptionBuilder(this));
					}

					//sample: 20030428145609.0Z
				
					string tmpTime = (string) de.Properties["currentTime"][0];
					// Fixed positions in the time string give the year, month, day, hour, minute
					// and second. The fraction after the dot is dropped, and the result is marked
					// as UTC.
					return new DateTime(
						Convert.ToInt32(tmpTime.Substring(0,4)),
						Convert.ToInt32(tmpTime.Substring(4,2)),
						Convert.ToInt32(tmpTime.Substring(6,2)),
						Convert.ToInt32(tmpTime.Substring(8,2)),
						Convert.ToInt32(tmpTime.Substring(10,2)),
						Convert.ToInt32(tmpTime.Substring(12,2)),
						System.DateTimeKind.Utc
						);
				}
				finally
				{
					DirProvider.ReleaseComObject(de);
				}
			}
		}

		public override SecurityIdentifier DomainSid
		{
			get
			{
				// The objectSid of the domain root is read once and kept on this instance.
				if (this.m_domainSid==null)
				{
					DirectoryEntry rootDE=null;
					try
					{
						if(!DirProviderLDAP.connectToADObject(this,false,this.DirRootPath,out rootDE))
						{
							throw new ApplicationException(DirProvider.connectToADExceptionBuilder(this));
						}

						this.m_domainSid=new SecurityIdentifier((byte[])rootDE.Properties["objectSid"][0],0);
					}
					finally
					{
						DirProvider.ReleaseComObject(rootDE);
					}
				}
				return this.m_domainSid;
			}
		}

		public override string NetBiosName
		{
			get
			{
				// Once a name or a failure has been recorded, it is returned without contacting
				// the directory.
				if (m_netBiosNameRead) return m_netBiosName;
				try
				{
					DirectoryEntry partition=null;
					//we don't know the root, the base, the DN, so use this method
					try
					{
						if (DirProviderLDAP.connectToADObject(this, false, "rootDSE", out partition))
						{
							// Searches the Partitions container for the child whose nCName matches
							// the default naming context, compared in lower case, and takes its
							// NetBIOSName. Exceptions here are only traced, so the fallback below
							// still runs.
							string defaultName=(string)partition.Properties["defaultNamingContext"][0];
							if (!String.IsNullOrEmpty(defaultName) && DirProviderLDAP.connectToADObject(this, false, "CN=Partitions,CN=Configuration," + defaultName, out partition))
							{
								foreach (DirectoryEntry c in partition.Children)
								{
									if (((string) c.Properties["nCName"][0]).ToLower().Equals(defaultName.ToLower()))
									{
										m_netBiosName = (string)c.Properties["NetBIOSName"][0];
										m_netBiosNameRead = true;
										break;
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						TraceHelper.Write("Get NetBiosName via ldap", ex);
					}
					finally
					{
						DirProvider.ReleaseComObject(partition);
					}

					//first approach fails, so use the second one
					if (!m_netBiosNameRead)
					{
						// The NameTranslate fallback runs when the LDAP lookup threw or found no
						// match. Its result is not flagged as read, so later calls repeat the
						// translation. The last character of the result, a trailing backslash, is
						// cut off.
						vActiveDs.IADsNameTranslate trans = new vActiveDs.NameTranslateClass();
						trans.Init(3, "");
						trans.Set(1, DirRootPath);
						m_netBiosName = trans.Get(3);
						//the name is something like "XYZ1\"
						if (m_netBiosName.Length > 0)
						{
							m_netBiosName = m_netBiosName.Substring(0, m_netBiosName.Length - 1);
						}
					}

					return m_netBiosName;
				}
				catch (Exception ex)
				{
					// Any failure in the fallback records an empty name as read, so later calls
					// return it without retrying; the exception still reaches this caller.
					m_netBiosName = string.Empty;
					m_netBiosNameRead = true;
					throw ex;
				}
			}
		}
		#endregion
	}
}
