/*
 * Implements directory access over System.DirectoryServices for one main domain and, optionally, a
 * list of further domains. It covers searching, reading and writing attributes, account state,
 * passwords and changes to the tree. Every bind goes through the static connectToADObject, which
 * builds a prefix, server and path URL, forces the bind by reading NativeGuid and moves to the
 * next server of the GlobalDirEntry when a bind fails. Calls share two pieces of state: the
 * results of the last SearchDirObject with a 1-based cursor, and m_directoryEntry, which
 * SetDirObject sets for the ...ForObject, update, move and delete methods. The private connect
 * overloads also switch m_currentGlobalDir, which later reads of domain values such as MaxPwdAge
 * and the current AD time depend on, so a connect must come before those reads.
 */
using System;
using System.Xml;
using System.Threading;
using System.DirectoryServices;
using System.Collections;
using System.Collections.Specialized;
using System.Security.Principal;

using prileno.CommonLib.Helper;
using prileno.CommonLib.ExceptionHandler;

namespace prileno.CommonLib.Provider.Directory
{
	/// <summary>
	/// Directory provider for LDAP.
	/// </summary>
	public class DirProviderLDAP : DirProvider
	{
		/// <summary>
		/// Bit masks tested with a bitwise AND against the userAccountControl attribute. For
		/// example, a value of 0x0202 yields accountDisabled true and pwdNeverExpires false.
		/// </summary>
		private const Int32 ADS_UF_ACCOUNTDISABLE				= 0x00000002;
		private const Int32 ADS_UF_LOCKOUT						= 0x00000010;
		private const Int32	ADS_UF_DONT_EXPIRE_PASSWD			= 0X00010000;
		private const Int32 ADS_UF_PASSWD_CANT_CHANGE			= 0X00000040;
		/// <summary>
		/// ACE type and object type that the ACL scan in GetUserAccountInfo matches to decide
		/// cannotChangePwd; ace.ObjectType is upper-cased before the comparison, so this literal
		/// must stay upper case.
		/// </summary>
		private const Int32	ADS_ACETYPE_ACCESS_DENIED_OBJECT	= 0X00000006;
		private const String CHANGE_PASSWORD_GUID				= "{AB721A53-1E2F-11D0-9819-00AA0040529B}";
		/// <summary>
		/// Equals Int64.MaxValue; GetUserAccountInfo treats an accountExpires value equal to it,
		/// like 0, as an account that never expires.
		/// </summary>
		private const Int64 ACCOUNT_NEVER_EXPIRE_TIME			= 9223372036854775807;
		/// <summary>
		/// HRESULT codes compared against COMException.ErrorCode: the first two are mapped to
		/// PwdChangeResult values in ChangePassword, and the last ends the server retry loop during
		/// a logon test.
		/// </summary>
		private const Int32 COM_HRESULT_PWDCHANGE_PWDPOLICY_NOT_OK		= -2147022651;
		private const Int32 COM_HRESULT_PWDCHANGE_NETWORK_PWD_NOT_OK	= -2147024810;
		private const Int32 COM_HRESULT_LOGON_UNKNOWN_USER_OR_BAD_PWD	= -2147023570;

		/// <summary>
		/// The static connectToADObject puts PREFIX_GC in front of the server for global catalog
		/// binds and PREFIX_LDAP for all others; findCorrectDomainForPath uses DOMAIN_DELIMITER to
		/// decide whether a path lies inside a domain.
		/// </summary>
		internal const String	PREFIX_LDAP		= "LDAP://";
		internal const String	PREFIX_WINNT	= "WinNT://";
		internal const String	PREFIX_GC		= "GC://";
		internal const String	DOMAIN_DELIMITER= "DC=";
		internal const String	ROOTDSE			= "rootDSE";

		//Objects for ActiveX operations
		private DirectoryEntry			m_directoryEntry		= null;
		/// <summary>
		/// Only one of the two result fields is set after a search: the collection after a findAll
		/// search, the single result otherwise. Each search-object getter checks the collection
		/// first.
		/// </summary>
		private SearchResultCollection	m_objSearchResult		= null;
		private SearchResult			m_objSearchResultOne	= null;
		/// <summary>
		/// A 1-based cursor into m_objSearchResult; getters read element
		/// m_currentSearchResultIndex-1.
		/// </summary>
		private int						m_currentSearchResultIndex;
		/// <summary>
		/// Passed to DirectorySearcher.SizeLimit only when it lies between 1 and 999; 0 or anything
		/// larger leaves the searcher's default.
		/// </summary>
		private int						m_NewSizeLimit;

		/// <summary>
		/// Both fields are set only when a globalDirList was supplied; with them set, paths and
		/// SIDs are routed to the matching domain instead of always to the main one.
		/// </summary>
		private bool					m_useGlobalCatalog;
		private ArrayList				m_globalDirList;


		/// <summary>
		/// Single server, integrated authentication, no failover servers, no load balancing, a
		/// maxPwdAge of 0 and an empty directory root.
		/// </summary>
		public DirProviderLDAP(String ldapServer, ErrorHandler errorHandler)
		{
			StringCollection ldapServerColl = new StringCollection();
			ldapServerColl.Add(ldapServer);

			initProvider(ldapServerColl, new StringCollection(),
				false, 0, DirAuthType.Integrated,
				0, String.Empty, String.Empty, String.Empty, errorHandler, null, String.Empty, String.Empty, String.Empty, null);
		}

		/// <summary>
		/// Like the single-server constructor, but binds with the given user name and password
		/// (DirAuthType.NamePwd).
		/// </summary>
		public DirProviderLDAP(String ldapServer, String ldapUser, String ldapPwd, ErrorHandler errorHandler)
		{
			StringCollection ldapServerColl = new StringCollection();
			ldapServerColl.Add(ldapServer);

			initProvider(ldapServerColl, new StringCollection(),
				false, 0, DirAuthType.NamePwd,
				0, String.Empty, ldapUser, ldapPwd, errorHandler, null, String.Empty, String.Empty, String.Empty, null);
		}

		public DirProviderLDAP(StringCollection ldapServer, StringCollection ldapServerFailover, bool loadBalanced,
			DirAuthType authType, Int32 maxPwdAge, String ldapRoot, String ldapUser, String ldapPwd, ErrorHandler errorHandler)
		{
			initProvider(ldapServer, ldapServerFailover, loadBalanced, 0 ,
				authType, maxPwdAge, ldapRoot, ldapUser, ldapPwd, errorHandler, null, String.Empty, String.Empty, String.Empty, null);
		}

		public DirProviderLDAP(StringCollection ldapServer, StringCollection ldapServerFailover, bool loadBalanced,
			DirAuthType authType, Int32 maxPwdAge, String ldapRoot, String ldapUser, String ldapPwd, ErrorHandler errorHandler,
			ArrayList globalDirList)
		{
			initProvider(ldapServer, ldapServerFailover, loadBalanced, 0,
				authType, maxPwdAge, ldapRoot, ldapUser, ldapPwd, errorHandler, globalDirList, String.Empty, String.Empty, String.Empty, null);
		}

		public DirProviderLDAP(
			StringCollection ldapServer,
			StringCollection ldapServerFailover,
			bool loadBalanced,
			Int32 badServerTimeOut,
			DirAuthType authType,
			Int32 maxPwdAge,
			String ldapRoot,
			String ldapUser,
			String ldapPwd,
			ErrorHandler errorHandler,
			String displayName,
			String netbiosName,
			String dirMappingField,
			XmlNode  dirConfiguration)
		{
			initProvider(ldapServer, ldapServerFailover, loadBalanced, badServerTimeOut,
				authType, maxPwdAge, ldapRoot, ldapUser, ldapPwd, errorHandler, null, displayName, netbiosName, dirMappingField, dirConfiguration);
		}

		public DirProviderLDAP(
			StringCollection ldapServer,
			StringCollection ldapServerFailover,
			bool loadBalanced,
			Int32 badServerTimeOut,
			DirAuthType authType,
			Int32 maxPwdAge,
			String ldapRoot,
			String ldapUser,
			String ldapPwd,
			ErrorHandler errorHandler,
			ArrayList globalDirList,
			String displayName,
			String netbiosName,
			String dirMappingField,
			XmlNode  dirConfiguration)
		{
			initProvider(ldapServer, ldapServerFailover, loadBalanced, badServerTimeOut,
				authType, maxPwdAge, ldapRoot, ldapUser, ldapPwd, errorHandler, globalDirList, displayName, netbiosName, dirMappingField, dirConfiguration);
		}

		/// <summary>
		/// Stores the error handler, mapping field and configuration before it builds the main
		/// GlobalDirEntryLDAP, so a failure while building can still be reported through
		/// m_errorHandler.
		/// </summary>
		private void initProvider(
			StringCollection ldapServer, 
			StringCollection ldapServerFailover, 
			bool loadBalanced,
			Int32 badServerTimeOut,
			DirAuthType authType,
			Int32 maxPwdAge,
			String ldapRoot,
			String ldapUser,
			String ldapPwd,
			ErrorHandler errorHandler,
			ArrayList globalDirList,
			String displayName,
			String netbiosName,
			String dirMappingField,
			XmlNode dirConfiguration)
		{
			// A non-null list, even an empty one, turns on multi-domain routing.
			if(globalDirList != null)
			{
				m_useGlobalCatalog	= true;
				m_globalDirList		= globalDirList;
			}

			m_errorHandler		= errorHandler;
			m_DirMappingField	= dirMappingField;
			m_dirConfiguration	= dirConfiguration;

			try
			{
				// The main domain also becomes the current one. If construction throws, both stay
				// null, and DirRoot then returns null.
				m_mainGlobalDir		= new GlobalDirEntryLDAP(ldapRoot, authType, ldapUser,
					ldapPwd, ldapServer, ldapServerFailover, loadBalanced, badServerTimeOut,
					maxPwdAge, displayName, netbiosName);
				m_currentGlobalDir	= m_mainGlobalDir;
			}
			catch (Exception e)
			{
				// A ThreadAbortException is not passed to the error handler; the runtime raises it
				// again at the end of the catch block anyway.
				if(e.GetType() != typeof(ThreadAbortException))
				{
					m_errorHandler.ThrowException(CustomExceptionType.Error,
						e,
						"Error inizialize Directory",
						String.Empty);
				}
			}
		}

		/// <summary>
		/// Disposes the held search collection and releases m_directoryEntry. Any exception is
		/// reported as a warning, and the method then returns false instead of throwing.
		/// </summary>
		public override bool closeProvider()
		{
			try
			{
				if(m_objSearchResult != null)
				{
					m_objSearchResult.Dispose();
					m_objSearchResult = null;
				}

				DirProvider.ReleaseComObject(m_directoryEntry);
				return true;
			}
			catch(Exception exc)
			{
				m_errorHandler.ThrowException(
					CustomExceptionType.Warning,
					exc,
					"Exception occured on closing the Ldap Provider",
					"Method: closeProvider()");
				return false;
			}
		}

		/// <summary>
		/// Gets the current AD time in UTC
		/// </summary>
		public override DateTime CurrentADTimeUTC
		{
			get
			{
				return m_currentGlobalDir.CurrentADTimeUTC;
			}
		}

		public override String DirRoot
		{
			get
			{
				if(m_mainGlobalDir == null) return null;
				
				// The mapping path of the main domain, which SearchDirObject also compares against
				// to decide whether to search from the domain root.
				return m_mainGlobalDir.DirMappingPath;
			}
		}

		public override bool UseGlobalCatalog
		{
			get
			{
				return m_useGlobalCatalog;
			}
		}

		public override GlobalDirEntry MainDomain
		{
			get
			{
				return m_mainGlobalDir;
			}
		}

		public override ArrayList DomainList
		{
			get
			{
				// Builds a new list on each call, with the main domain first and then the extra
				// domains in their configured order.
				ArrayList result = new ArrayList();

				if(m_mainGlobalDir != null)
				{
					result.Add(m_mainGlobalDir);
				}

				if(m_globalDirList != null)
				{
					result.AddRange(m_globalDirList);
				}

				return result;
			}
		}

		public Int32 NewSizeLimit
		{
			get
			{
				return m_NewSizeLimit;
			}
			set
			{
				m_NewSizeLimit = value;
			}
		}

		/// <summary>
		/// Searches in DirectoryService tree for a path-objects witch matsch the filter
		/// </summary>
		/// <param name="filter">The filter string has to be a valide RFC2254 filter string!!! <p> e.g.: ldap.pf.filter.user = (&(objectClass=user)(userPrincipalName=@##INPUTUSER##@))</param>
		/// <param name="searchType">CommonLib.Provider.Directory.DirSearchType <p>Enumeration of possible search types</param>
		/// <param name="propToLoad">String array with the ldap properties to load with the search object</param>
		/// <param name="findAll">If true all search result can be returned, if false a only first object is returned. Use <code>SetNextSearchObject()</code> to get all search results.</param>
		/// <returns>Number of matched objects</returns>
		/// <example>
		///<code>// Example for search method SetNextSearchObject()
		///// The variable <b>filter</b> contains the desired filter (ldap.pf.filter.user)
		///nrOfObj = SearchDirObject(filter, _ldapSearchBase , DirSearchType.SubTree ,new string[] {"sAMAccountName","uidNumber","gidNumber","HomeDirectory","loginShell"}, true);
		///Trace.WriteLine("Searching for GROUPS = OBJ = " + nrOfObj.ToString());
		///
		///for(i=1; i&lt;=nrOfObj; i++)
		///{
		///    Trace.WriteLine(this.GetStringForSearchObject("sAMAccountName") );
		///    if(!this.SetNextSearchObject()) break;
		///}
		///</code>
		/// </example>
		public override int SearchDirObject(String filter, String searchBase, DirSearchType searchType,  String[] propToLoad, bool findAll)
		{
			// Binds at the search root, runs the search, and keeps the results in the provider
			// fields, where the search-object getters read them later. The bound entry is released
			// in finally, but the result collection stays owned by this object until the next
			// search or closeProvider.
			DirectorySearcher oSearch	= null;
			DirectoryEntry	entry		= null;

			//Try-Block for ReleaseComObject
			try
			{
				//Bind to the server
				if(searchBase.Length == 0 || searchBase.ToLower().Equals(m_mainGlobalDir.DirMappingPath.ToLower()))
				{
					entry = connectToADObject(m_mainGlobalDir.DirMappingPath, m_useGlobalCatalog);
				}
				else
				{
					entry = connectToADObject(searchBase, false);
				}

				System.Diagnostics.Debug.WriteLine("SearchRoot : " + entry.Path);

				switch (searchType)
				{
					case DirSearchType.SubTree:
						oSearch = new DirectorySearcher(entry,
							filter, propToLoad, SearchScope.Subtree);
						break;
					case DirSearchType.OneLevel:
						oSearch = new DirectorySearcher(entry,
							filter, propToLoad, SearchScope.OneLevel);
						break;
					case DirSearchType.Base:
						oSearch = new DirectorySearcher(entry,
							filter, propToLoad, SearchScope.Base);
						break;
					// Any search type not handled above falls back to a subtree search.
					default:
						oSearch = new DirectorySearcher(entry,
							filter, propToLoad, SearchScope.Subtree);
						break;
				}

				//ActiveDirectory on Windows Server 2003 has an limit of 1000 searchresults,
				//that the OS returns at all. If you want to see less, you have to set an SizeLimit.

				if(m_NewSizeLimit > 0 && m_NewSizeLimit < 1000)
				{
					oSearch.SizeLimit = m_NewSizeLimit;
				}

				// Results are not cached by the searcher.
				oSearch.CacheResults    = false;

				//*** Do this before you call the FindAll() or FindOne() function, because when you call this function
				//*** your oSearch.Filter string will be changed by .Net
				System.Diagnostics.Debug.WriteLine("Filter : " + oSearch.Filter);

				if(findAll)
				{
					// The previous collection is disposed before it is replaced, so only one
					// unmanaged result set is held at a time.
					if(m_objSearchResult != null)
					{
						m_objSearchResult.Dispose();
					}
					m_objSearchResult	= oSearch.FindAll();
					m_objSearchResultOne= null;
				}
				else
				{
					// With findAll false, FindOne is used and any old collection is dropped, so
					// the getters switch to m_objSearchResultOne.
					m_objSearchResultOne= oSearch.FindOne();
					if(m_objSearchResult != null)
					{
						m_objSearchResult.Dispose();
						m_objSearchResult = null;
					}
				}

				// Returns the match count. A single-result search returns 1 or 0 and resets the
				// cursor to 1.
				if(m_objSearchResult != null)
				{
					if(m_objSearchResult.Count > 0)
					{
						m_currentSearchResultIndex = 1;
					}
					return m_objSearchResult.Count;
				}
				else
				{
					m_currentSearchResultIndex = 1;
					if(m_objSearchResultOne != null)
					{
						return 1;
					}
					return 0;
				}
			}
			finally
			{
				DirProvider.ReleaseComObject(entry);
			}
		}

		public override bool SetNextSearchObject()
		{
			// Moves only within a findAll collection. When the cursor is already on the last
			// entry, it stays there and the method returns false, which ends a loop like the one
			// in the SearchDirObject example.
			if(m_objSearchResult != null)
			{
				if(m_objSearchResult.Count > 1)
				{
					if(m_currentSearchResultIndex < m_objSearchResult.Count)
					{
						m_currentSearchResultIndex++;
						return true;
					}
				}
			}
			return false;
		}

		public override void GetUserAccountInfo(String userDirPath, out Int32 maxPwdAge,
			out Int64 pwdLastSet, out bool pwdNeverExpires, out bool mustSetNextLogon,
			out bool accountDisabled, out bool accountLockedOut, out bool accountExpired,
			out bool cannotChangePwd)
		{
			GetUserAccountInfo(userDirPath, out maxPwdAge, out pwdLastSet, out pwdNeverExpires, out mustSetNextLogon,
				out accountDisabled,  out accountLockedOut, out accountExpired, out cannotChangePwd, false);
		}

		public override void GetObjectUserAccountInfo(out Int32 maxPwdAge, 
			out Int64 pwdLastSet, out bool pwdNeverExpires, out bool mustSetNextLogon,
			out bool accountDisabled, out bool accountLockedOut, out bool accountExpired,
			out bool cannotChangePwd)
		{
			// Reads from m_directoryEntry, so SetDirObject must have been called first; the empty
			// path is not used in that mode.
			GetUserAccountInfo(String.Empty, out maxPwdAge, out pwdLastSet, out pwdNeverExpires, out mustSetNextLogon,
				out accountDisabled,  out accountLockedOut, out accountExpired, out cannotChangePwd, true);
		}

		public override void UserMustChangePasswordAtNextLogin(String userDirPath)
		{
			DirectoryEntry userEntry = null;
			try
			{
				userEntry = connectToADObject(userDirPath);

				// Writing 0 to pwdLastSet is also what GetUserAccountInfo later reports as
				// mustSetNextLogon, unless the password never expires.
				userEntry.Invoke("put",new Object[]{"pwdLastSet", 0});
				userEntry.CommitChanges(); 
			}
			finally
			{
				DirProvider.ReleaseComObject(userEntry);
			}
		}

		public override void DisableUserAccount(String userDirPath)
		{
			ChangeUserAccount(userDirPath, true);
		}

		public override void EnableUserAccount(String userDirPath)
		{
			ChangeUserAccount(userDirPath, false);
		}

		/// <summary>
		/// state is written directly to AccountDisabled, so true disables the account and false
		/// enables it.
		/// </summary>
		private void ChangeUserAccount(String userDirPath, bool state)
		{
			DirectoryEntry userEntry = null;

			try
			{
				userEntry = connectToADObject(userDirPath);

				vActiveDs.IADsUser user = (vActiveDs.IADsUser) userEntry.NativeObject;
				user.AccountDisabled = state;
				// SetInfo writes the change through the native ADSI object before the
				// DirectoryEntry commit.
				user.SetInfo();
				userEntry.CommitChanges();
			}
			finally
			{
				DirProvider.ReleaseComObject(userEntry);
			}
		}

		public override void GetSearchObjectAccountInfo(
			out bool pwdNeverExpires, out bool accountDisabled, out bool accountLockedOut)
		{
			// Reads the current entry of a findAll search only, so userAccountControl must have
			// been in propToLoad.
			int userAccControl =
				(int) m_objSearchResult[m_currentSearchResultIndex-1].Properties[
				"userAccountControl"][0];

			pwdNeverExpires =
				((ADS_UF_DONT_EXPIRE_PASSWD & userAccControl) > 0);
			accountDisabled =
				(ADS_UF_ACCOUNTDISABLE & userAccControl) > 0;
			accountLockedOut =
				(ADS_UF_LOCKOUT & userAccControl) > 0;
		}

		public override bool ChangePassword(String user, String oldPwd, String newPwd,
			out PwdChangeResult errCode, out String errMessage)
		{
			return ChangePassword(false, user, oldPwd, newPwd, out errCode, out errMessage);
		}

		public override bool SetPassword(String user, String newPwd,
			out PwdChangeResult errCode, out String errMessage)
		{
			return ChangePassword(true, user, String.Empty, newPwd, out errCode, out errMessage);
		}

		/// <summary>
		/// All result information is returned through errCode and errMessage. Every catch sets both
		/// out values and returns false; the final return true is reached only when no exception
		/// occurred.
		/// </summary>
		private bool ChangePassword(bool setPwd, String user, String oldPwd, String newPwd,
			out PwdChangeResult errCode, out String errMessage)
		{
			DirectoryEntry userEntry = null;

			try
			{
				userEntry = connectToADObject(user);

				vActiveDs.IADsUser nativeUser = (vActiveDs.IADsUser) userEntry.NativeObject;

				//Try the AD approach
				if(setPwd)
				{
					// setPwd selects SetPassword, which takes no old password; otherwise
					// ChangePassword checks oldPwd.
					nativeUser.SetPassword(newPwd);
				}
				else
				{
					nativeUser.ChangePassword(oldPwd, newPwd);
				}
				errCode = PwdChangeResult.Successfully;
				errMessage = String.Empty;
			}
			catch(System.Runtime.InteropServices.COMException exc)
			{
				errMessage = exc.Message;
				Int32 errorCode = exc.ErrorCode;

				// Known HRESULTs are mapped to specific results; any other COM error becomes
				// UnknownError, but errMessage still carries the COM message.
				switch(errorCode)
				{
					case COM_HRESULT_PWDCHANGE_NETWORK_PWD_NOT_OK:
						errCode = PwdChangeResult.OldPwdWrong;
						break;
					case COM_HRESULT_PWDCHANGE_PWDPOLICY_NOT_OK:
						errCode = PwdChangeResult.PolicyNotOk;
						break;
					default:
						errCode = PwdChangeResult.UnknownError;
						break;
				}
				return false;
			}
			catch(UnauthorizedAccessException exc)
			{
				errMessage = exc.Message;
				errCode = PwdChangeResult.CannotChange;
				return false;
			}
			catch(Exception exc)
			{
				errMessage = exc.Message;
				errCode = PwdChangeResult.UnknownError;
				return false;
			}
			finally
			{
				DirProvider.ReleaseComObject(userEntry);
			}
			return true;
		}

		public override bool DeleteCurrentObject()
		{
			if(m_directoryEntry != null)
			{
				// DeleteTree removes the current object together with everything below it.
				m_directoryEntry.DeleteTree();
				m_directoryEntry.CommitChanges();
			}
			else
			{
				return false;
			}

			DirProvider.ReleaseComObject(m_directoryEntry);
			return true;
		}

		public override bool CreateNewOrganizationUnit(String name)
		{
			if(m_directoryEntry != null)
			{
				//Try-Block for ReleaseComObject
				DirectoryEntry childEntry = null;
				try
				{
					// Add a new entity type object to the store
					childEntry = m_directoryEntry.Children.Add("OU=" + name, "organizationalUnit");

					childEntry.CommitChanges();
				}
				finally
				{
					DirProvider.ReleaseComObject(childEntry);
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns false when no current object was set with SetDirObject.
		/// </summary>
		public override bool MoveCurrentDirectoryObject(String newPath)
		{
			if(m_directoryEntry != null)
			{
				//Try-Block for ReleaseComObject
				DirectoryEntry destinationEntry = null;

				try
				{
					//This is very interesting. If you want to move an AD-Object you
					//have to set the new (complete - containerpath) to the PARENT(!) object! Not
					//to the new object as you may think :-(.
					destinationEntry = connectToADObject(newPath);

					m_directoryEntry.MoveTo(destinationEntry);
					destinationEntry.CommitChanges();
				}
				finally
				{
					DirProvider.ReleaseComObject(destinationEntry);
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		public override bool LogonTestForUser(String userDirPath, String username, String password)
		{
			// The domain is chosen from the user's path. A null result ends the method with false
			// before anything is bound.
			GlobalDirEntry gdEntry = findCorrectDomainForPath(userDirPath);
			DirectoryEntry testEntry = null;

			if(gdEntry != null)
			{
				try
				{
					// A temporary domain entry that reuses the servers, failover list, balancing
					// and timeout of the matched domain, but carries the user's own name and
					// password, so the bind itself tests the credentials.
					GlobalDirEntry gdCustObject = new GlobalDirEntryLDAP(gdEntry.DirMappingPath,
						gdEntry.DirAuthType, username, password, gdEntry.DirServerCollection,
						gdEntry.DirServerFailoverCollection, gdEntry.LoadBalanced, gdEntry.BadServerTimeOut, 1);

					// userCheck true switches the connect to name and password authentication and
					// stops retrying on the unknown-user-or-bad-password HRESULT.
					bool found = connectToADObject(gdCustObject, false, userDirPath, out testEntry, true);

					bool displayErrMessage = true;

					// The logon-failed message is suppressed when the matched domain has recorded
					// as many bad servers as it has servers.
					if(gdEntry.BadServerExceptions.Count == gdEntry.DirServerCollection.Count)
					{
						displayErrMessage = false;
					}

					if(gdEntry.BadServerExceptions.Count > 0)
					{
						m_errorHandler.ThrowException(
							CustomExceptionType.Warning,
							"Error with Dir-Server(s)",
							DirProvider.connectToADExceptionBuilder(gdEntry));
					}

					if(!found)
					{
						if(displayErrMessage)
						{
							m_errorHandler.ThrowException(
								CustomExceptionType.Loggedon,
								"User logon failed",
								"for user: " + username + Environment.NewLine +
								"on Server: " + gdCustObject.CurrentServer + Environment.NewLine +
								"dir path: " + userDirPath);
						}
					}

					return found;
				}
				finally
				{
					DirProvider.ReleaseComObject(testEntry);
				}
			}
			else
			{
				return false;
			}
		}

		public override String GetDirPathForSearchObject()
		{
			if(m_objSearchResult != null)
			{
				// Special characters in the path are converted by ConvertDirPathSpezialCharacters
				// before it is returned. Returns null when no search has produced a result.
				return DirProvider.ConvertDirPathSpezialCharacters(m_objSearchResult[m_currentSearchResultIndex-1].Path);
			}
			else if(m_objSearchResultOne != null)
			{
				return DirProvider.ConvertDirPathSpezialCharacters(m_objSearchResultOne.Path);
			}

			return null;
		}

		public override Guid GetUniqueIdentifierForSearchObject()
		{
			Guid result = Guid.Empty;

			if(m_objSearchResult != null)
			{
				// Guid gives the object's GUID in its standard byte order.
				result = m_objSearchResult[m_currentSearchResultIndex-1].GetDirectoryEntry().Guid;
			}
			else if(m_objSearchResultOne != null)
			{
				result = m_objSearchResultOne.GetDirectoryEntry().Guid;
			}

			return result;
		}

		public override String GetStringForSearchObject(String propName)
		{
			if(m_objSearchResult != null)
			{
				if(m_objSearchResult[m_currentSearchResultIndex-1].Properties.Contains(propName))
				{
					// Only the first value of a multi-valued property is returned; String.Empty
					// stands for both a missing property and no search result.
					return m_objSearchResult[m_currentSearchResultIndex-1].Properties[propName][0].ToString();
				}
			}
			else if(m_objSearchResultOne != null)
			{
				if(m_objSearchResultOne.Properties.Contains(propName))
				{
					return m_objSearchResultOne.Properties[propName][0].ToString();
				}
			}

			return String.Empty;
		}

		public override Byte[] GetByteArrayForSearchObject(String propName)
		{
			if(m_objSearchResult != null)
			{
				if(m_objSearchResult[m_currentSearchResultIndex-1].Properties.Contains(propName))
				{
					return (Byte[])m_objSearchResult[m_currentSearchResultIndex-1].Properties[propName][0];
				}
			}
			else if(m_objSearchResultOne != null)
			{
				if(m_objSearchResultOne.Properties.Contains(propName))
				{
					return (Byte[])m_objSearchResultOne.Properties[propName][0];
				}
			}

			return null;
		}

		/// <summary>
		/// Collects every value of the property as a string, in the order the result holds them;
		/// the list is empty when the property is missing.
		/// </summary>
		public override StringCollection GetStringCollectionForSearchObject(String propName)
		{
			StringCollection strList = new StringCollection();

			if(m_objSearchResult != null)
			{
				if(m_objSearchResult[m_currentSearchResultIndex-1].Properties.Contains(propName))
				{
					foreach(Object value in m_objSearchResult[m_currentSearchResultIndex-1].Properties[propName])
					{
						strList.Add(value.ToString());
					}
				}
			}
			else if(m_objSearchResultOne != null)
			{
				if(m_objSearchResultOne.Properties.Contains(propName))
				{
					foreach(Object value in m_objSearchResultOne.Properties[propName])
					{
						strList.Add(value.ToString());
					}
				}
			}
			
			return strList;
		}

		public override String GetPrimaryGroupForSearchObject()
		{
			DirectoryEntry groupEntry = null;

			try
			{
				// Rebuilds the primary group's SID from the user's SID. For example,
				// S-1-5-21-1-2-3-1234 with primaryGroupID 700 is cut after its last dash and
				// becomes S-1-5-21-1-2-3-700.
				String priGroupID = GetStringForSearchObject("primaryGroupID");
				String sidString = GetSidStringForSearchObject("objectSid");

				String groupSidString = sidString.Substring(0, sidString.LastIndexOf('-') + 1) + priGroupID;

				GlobalDirEntry gdInfo = findCorrectDomainForPath(GetDirPathForSearchObject());

				// Binds to the group through a <SID=...> path on the domain of the search object
				// and returns its distinguishedName; String.Empty comes back only when that bind
				// fails.
				if(connectToADObject(gdInfo, false, "<SID=" + groupSidString + ">", out groupEntry))
				{
					return DirProvider.ConvertDirPathSpezialCharacters(groupEntry.Properties["distinguishedName"][0].ToString());
				}
			}
			finally
			{
				DirProvider.ReleaseComObject(groupEntry);
			}
			return String.Empty;
		}

		public override String GetSidStringForSearchObject(String propName)
		{
			Byte[] sidByteArray;

			// Reads from the findAll collection and turns the binary SID into its string form with
			// Win32API.ConvertByteToStringSid.
			if(m_objSearchResult[m_currentSearchResultIndex-1].Properties.Contains(propName))
			{
				sidByteArray = (Byte[])m_objSearchResult[m_currentSearchResultIndex-1].Properties[propName][0];

				return Win32API.ConvertByteToStringSid(sidByteArray);
			}

			return String.Empty;
		}

		public override Int32 GetPropertyCountForSearchObject(String propName)
		{
			// Works on the current entry of a findAll search and counts values in pages through
			// GetPropertyAmountPaged on a freshly opened entry.
			SearchResult result = m_objSearchResult[m_currentSearchResultIndex-1];
			if(result.Properties.Contains(propName))
			{
				DirectoryEntry entry = null;
				try
				{
					entry = result.GetDirectoryEntry();
					return GetPropertyAmountPaged(entry, propName);
				}
				finally
				{
					DirProvider.ReleaseComObject(entry);
				}
			}
			else
			{
				return 0;
			}
		}

		public override bool SetDirObject(String dirPath)
		{
			// Escapes each slash as a backslash and slash, then collapses an escape that was
			// already there. For example, OU=A/B becomes OU=A\/B, and OU=A\/B first becomes
			// OU=A\\/B and is collapsed back to OU=A\/B.
			String str = dirPath.Replace("/", "\\/");
			str = str.Replace("\\\\/","\\/");

			// The entry becomes the current object for all ...ForObject, update, move and delete
			// calls; a failed bind surfaces as an ApplicationException from connectToADObject.
			m_directoryEntry = connectToADObject(str);

			if(m_directoryEntry != null)
			{
				return true;
			}
			return false;
		}

		public override bool SetDirObject(Guid objectGuid, GlobalDirEntry forDirEntry)
		{
			// Also makes forDirEntry the current domain, which later domain reads such as
			// MaxPwdAge use.
			m_directoryEntry = connectToADObject(objectGuid, forDirEntry);

			if(m_directoryEntry != null)
			{
				return true;
			}
			return false;
		}

		public override bool SetDirObject(SecurityIdentifier objectSid)
		{
			m_directoryEntry = connectToADObject(objectSid);

			if(m_directoryEntry != null)
			{
				return true;
			}
			return false;
		}

		public override String GetDirPathForObject()
		{
			return DirProvider.ConvertDirPathSpezialCharacters(m_directoryEntry.Path);
		}

		public override String GetStringForObject(String propName)
		{
			if(m_directoryEntry.Properties.Contains(propName))
			{
				return m_directoryEntry.Properties[propName][0].ToString();
			}

			return String.Empty;
		}

		public override Byte[] GetByteArrayForObject(String propName)
		{
			if(m_directoryEntry.Properties.Contains(propName))
			{
				return (Byte[])m_directoryEntry.Properties[propName][0];
			}
			return null;
		}

		public override String GetSidStringForObject(String propName)
		{
			if(m_directoryEntry.Properties.Contains(propName))
			{
				Byte[] sidByteArray = (Byte[])m_directoryEntry.Properties[propName][0];
				return Win32API.ConvertByteToStringSid(sidByteArray);
			}

			return String.Empty;
		}

		public override StringCollection GetStringCollectionForObject(String propName)
		{
			StringCollection strList = new StringCollection();

			if(m_directoryEntry.Properties.Contains(propName))
			{
				foreach(Object value in m_directoryEntry.Properties[propName])
				{
					// Unlike GetStringCollectionForSearchObject, this method upper-cases every
					// value.
					strList.Add(value.ToString().ToUpper());
				}
			}
			return strList;
		}

		public override String GetPrimaryGroupForObject()
		{
			DirectoryEntry groupEntry = null;

			try
			{
				String priGroupID = GetStringForObject("primaryGroupID");
				String sidString = GetSidStringForObject("objectSid");

				String groupSidString = sidString.Substring(0, sidString.LastIndexOf('-') + 1) + priGroupID;

				GlobalDirEntry gdInfo = findCorrectDomainForPath(GetDirPathForObject());

				if(connectToADObject(gdInfo, false, "<SID=" + groupSidString + ">", out groupEntry))
				{
					return DirProvider.ConvertDirPathSpezialCharacters(groupEntry.Properties["distinguishedName"][0].ToString());
				}
			}
			finally
			{
				DirProvider.ReleaseComObject(groupEntry);
			}
			return String.Empty;
		}

		/// <summary>
		/// Maps each child's Guid to a two-element array of its name and its path without the
		/// prefix and server. Each child is released after use, and a duplicate Guid would make
		/// Hashtable.Add throw.
		/// </summary>
		public override Hashtable GetChildObjectsAsHashtable(String objectPath)
		{

			Hashtable result = new Hashtable();
			DirectoryEntry dirEntry = null;

			try
			{
				dirEntry = connectToADObject(objectPath);

				foreach(DirectoryEntry child in dirEntry.Children)
				{
					try
					{
						String[] obj = new String[2];

						obj[0] = child.Name;
						//child.Path is something like LDAP://server/cn=name,dc=example,dc=com
						String path = child.Path;
						obj[1] =  path.Substring( path.IndexOf("/", path.IndexOf("//") + 2) +1);
					
						result.Add(child.Guid, obj);
					}
					finally
					{
						DirProvider.ReleaseComObject(child);
					}
				}
			}
			finally
			{
				DirProvider.ReleaseComObject(dirEntry);
			}
			return result;
		}

		public override String GetChildPath(String objectPath, Guid guid)
		{
			DirectoryEntry dirEntry = null;

			try
			{
				dirEntry = connectToADObject(objectPath);

				foreach(DirectoryEntry child in dirEntry.Children)
				{
					// Compares the Guids by their string forms and returns the path of the first
					// match in the same form as GetChildObjectsAsHashtable; returns null when no
					// child matches.
					if(child.Guid.ToString().Equals(guid.ToString()))
					{
						//child.Path is something like LDAP://server/cn=name,dc=example,dc=com
						String path = child.Path;
						return path.Substring(path.IndexOf("/", path.IndexOf("//") + 2) +1);
					}
				}
			}
			finally
			{
				DirProvider.ReleaseComObject(dirEntry);
			}

			return null;
		}

		public override int GetNumberOfChilds(String userPath)
		{
			DirectoryEntry dirEntry = null;
			Int32 childs = 0;

			try
			{
				dirEntry = connectToADObject(userPath);

				// Counts the children by enumerating them, so the cost grows with the number of
				// children.
				foreach(DirectoryEntry child in dirEntry.Children)
				{
					childs++;
				}
			}
			finally
			{
				DirProvider.ReleaseComObject(dirEntry);
			}
			return childs;
		}

		public override Int32 GetPropertyCountForObject(String propName)
		{
			if(m_directoryEntry.Properties.Contains(propName))
			{
				return GetPropertyAmountPaged(m_directoryEntry, propName);
			}
			else
			{
				return 0;
			}
		}

		public override Int32 GetInt32ForObject(String propName)
		{
			if(m_directoryEntry.Properties.Contains(propName))
			{
				// The first value is parsed through its string form; a property that is missing
				// returns 0.
				return Convert.ToInt32(m_directoryEntry.Properties[propName][0].ToString());
			}
			return 0;
		}

		public override Guid GetUniqueIdentifierForObject()
		{
			return m_directoryEntry.Guid;
		}

		public override void SetStringPropertyForObject(String propName, String propValue)
		{
			// An empty value is stored as a single space instead. The write is only stored on the
			// server once CommitChangesForObject runs.
			if(propValue.Length == 0)
			{
				m_directoryEntry.Invoke("put",new Object[]{propName, " "});
			}
			else
			{
				m_directoryEntry.Invoke("put",new Object[]{propName, propValue});
			}
		}

		public override void CommitChangesForObject()
		{
			m_directoryEntry.CommitChanges();
		}

		public override void UnlockUserAccount()
		{
			// Does nothing when no current object was set; otherwise clears the lock through ADSI
			// and writes it at once with SetInfo.
			if(m_directoryEntry != null)
			{
				vActiveDs.IADsUser nativeUser = (vActiveDs.IADsUser)m_directoryEntry.NativeObject;

				nativeUser.IsAccountLocked = false;
				nativeUser.SetInfo();
			}
		}

		private DirectoryEntry connectToADObject(String dirPath)
		{
			return connectToADObject(dirPath, false);
		}

		/// <summary>
		/// Chooses the domain before binding: the main one for global catalog binds, otherwise the
		/// one matching the path when multi-domain is on; otherwise m_currentGlobalDir keeps its
		/// previous value.
		/// </summary>
		private DirectoryEntry connectToADObject(String dirPath, bool toGlobalCatalog)
		{
			if(toGlobalCatalog)
			{
				m_currentGlobalDir = m_mainGlobalDir;
			}
			else if(m_useGlobalCatalog)
			{
				m_currentGlobalDir = findCorrectDomainForPath(dirPath);
			}

			DirectoryEntry tempEntry;

			// A failed bind becomes an ApplicationException that includes the server errors from
			// connectToADExceptionBuilder.
			if(!connectToADObject(m_currentGlobalDir, toGlobalCatalog, dirPath, out tempEntry))
			{
				throw new ApplicationException("Error connect to DirPath: " + dirPath + Environment.NewLine +
					DirProvider.connectToADExceptionBuilder(m_currentGlobalDir));			
			}

			// Bad servers skipped on the way to a successful bind are still reported as a warning.
			if(m_currentGlobalDir.BadServerExceptions.Count > 0)
			{
				m_errorHandler.ThrowException(
					CustomExceptionType.Warning,
					"Error with Dir-Server(s)",
					DirProvider.connectToADExceptionBuilder(m_currentGlobalDir));
			}

			return tempEntry;
		}

		private GlobalDirEntry findCorrectDomainForPath(String dirPath)
		{
			if(!m_useGlobalCatalog)
			{
				return m_mainGlobalDir;
			}


			// String compare
			String dirPathUpper = dirPath.ToUpper();

			// The extra domains are tried in list order before the main domain; the first match
			// wins.
			foreach(GlobalDirEntry gd in m_globalDirList)
			{
				if(dirPathUpper.Replace(gd.DirMappingPath.ToUpper(),String.Empty).IndexOf(DOMAIN_DELIMITER) < 0)
				{
					return gd;
				}
			}

			if(dirPathUpper.Replace(m_mainGlobalDir.DirMappingPath.ToUpper(),String.Empty).IndexOf(DOMAIN_DELIMITER) < 0)
			{
				return m_mainGlobalDir;
			}
			
			throw new ApplicationException("No matching domain found." + Environment.NewLine +
													 "DirPath: " + dirPath);
		}

		/// <summary>
		/// Binds through a &lt;GUID=...&gt; path on the given domain, with no path-based domain
		/// lookup.
		/// </summary>
		private DirectoryEntry connectToADObject(Guid objectGuid, GlobalDirEntry forDirEntry)
		{
			m_currentGlobalDir = forDirEntry;

			DirectoryEntry tempEntry;

			if(!connectToADObject(m_currentGlobalDir, false, "<GUID=" +  objectGuid.ToString() + ">", out tempEntry))
			{
				throw new ApplicationException("Error connect to Guid: " + objectGuid.ToString() + Environment.NewLine +
					DirProvider.connectToADExceptionBuilder(m_currentGlobalDir));
			}


			if(m_currentGlobalDir.BadServerExceptions.Count > 0)
			{
				m_errorHandler.ThrowException(
					CustomExceptionType.Warning,
					"Error with Dir-Server(s)",
					DirProvider.connectToADExceptionBuilder(m_currentGlobalDir));
			}

			return tempEntry;
		}

		private DirectoryEntry connectToADObject(SecurityIdentifier objectSid)
		{
			// With multi-domain on, the domain is chosen by comparing the SID's domain part;
			// otherwise the current domain is kept.
			if(m_useGlobalCatalog)
			{
				m_currentGlobalDir = findCorrectDomainForSid(objectSid);
			}

			DirectoryEntry tempEntry;

			if(!connectToADObject(m_currentGlobalDir, false, "<SID=" + objectSid.ToString() + ">", out tempEntry))
			{
				throw new ApplicationException("Error connect to Sid: " + objectSid.ToString() + Environment.NewLine +
					DirProvider.connectToADExceptionBuilder(m_currentGlobalDir));
			}

			if(m_currentGlobalDir.BadServerExceptions.Count > 0)
			{
				m_errorHandler.ThrowException(
					CustomExceptionType.Warning,
					"Error with Dir-Server(s)",
					DirProvider.connectToADExceptionBuilder(m_currentGlobalDir));
			}

			return tempEntry;
		}

		private GlobalDirEntry findCorrectDomainForSid(SecurityIdentifier objectSid)
		{
			if(!m_useGlobalCatalog)
			{
				return m_mainGlobalDir;
			}
			
			// IsEqualDomainSid compares the domain portion of the SIDs. The extra domains are
			// checked before the main one, and when nothing matches an ApplicationException is
			// thrown.
			foreach(GlobalDirEntry gd in m_globalDirList)
			{
				if(objectSid.IsEqualDomainSid(gd.DomainSid))
				{
					return gd;
				}
			}

			if(objectSid.IsEqualDomainSid(m_mainGlobalDir.DomainSid))
			{
				return m_mainGlobalDir;
			}

			throw new ApplicationException("No matching domain found." + Environment.NewLine +
				"Object Sid: " + objectSid.ToString());
		}

		private void GetUserAccountInfo(String userDirPath, out Int32 maxPwdAge,
			out Int64 pwdLastSet, out bool pwdNeverExpires, out bool mustSetNextLogon,
			out bool accountDisabled, out bool accountLockedOut, out bool accountExpired,
			out bool cannotChangePwd, bool useCurrentObject)
		{
			Int32 userAccControl;

			// Origin of the Windows file-time scale; adding its Ticks to a raw directory time
			// gives DateTime ticks.
			DateTime origin = new DateTime(1601, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
			DirectoryEntry entry = null;
			try
			{
				// With useCurrentObject, m_directoryEntry is read and the current domain is the
				// one chosen when that object was set; otherwise the bind below also makes the
				// user's domain current.
				if(useCurrentObject)
				{
					entry = m_directoryEntry;
				}
				else
				{
					entry = connectToADObject(userDirPath);
				}
				
				try
				{
					// If the domain value cannot be read, maxPwdAge is reported as 0 and a warning
					// is raised, and the method continues.
					maxPwdAge = m_currentGlobalDir.MaxPwdAge;
				}
				catch(Exception exc)
				{
					maxPwdAge = 0;
					m_errorHandler.ThrowException(CustomExceptionType.Warning, exc, "Unable to initialize MaxPwdAge from Domain", "domain: "+ MainDomain.DirRootPath
						+"\nmake sure, your ldap account have sufficient rights, or configure maximum password age in prileno.config!");
				}
				
				Int64 pwdLastSetLong;

				try
				{
					// A missing or unreadable pwdLastSet is treated as 0.
					pwdLastSetLong = ConvertLargeIntToLong(entry.Properties["pwdLastSet"][0]);
				}
				catch(Exception exc)
				{
					TraceHelper.Write("ConvertLargeIntToLong", exc);
					pwdLastSetLong = 0;
				}

				if(pwdLastSetLong > 0)
				{
					// A positive raw value of n gives origin.Ticks + n. A raw 0 stays 0 and marks
					// a password that must be set at the next logon.
					pwdLastSet = pwdLastSetLong + origin.Ticks;
				}
				else
				{
					pwdLastSet = 0;
				}
				userAccControl =
					(Int32)entry.Properties["userAccountControl"][0];
				
				pwdNeverExpires =
					((ADS_UF_DONT_EXPIRE_PASSWD & userAccControl) > 0);
				// A password flagged as never expiring is not reported as needing a change, even
				// with pwdLastSet 0.
				mustSetNextLogon =
					(pwdLastSet == 0) && !pwdNeverExpires;
				accountDisabled =
					(ADS_UF_ACCOUNTDISABLE & userAccControl) > 0;

			
				try
				{
					vActiveDs.SecurityDescriptor sd;
					sd = (vActiveDs.SecurityDescriptor)
						((vActiveDs.IADsUser)entry.NativeObject).Get("ntSecurityDescriptor");

					vActiveDs.IADsAccessControlList acl;
					acl = (vActiveDs.IADsAccessControlList) sd.DiscretionaryAcl;
				
					bool deny = false;
					bool self = false;

					foreach(vActiveDs.IADsAccessControlEntry ace in acl)
					{
						// cannotChangePwd becomes true only when both an Everyone deny ACE and a
						// SELF deny ACE exist for the object type in CHANGE_PASSWORD_GUID; either
						// one alone leaves it false.
						if(ace.ObjectType != null && ace.ObjectType.ToUpper().Equals(CHANGE_PASSWORD_GUID))
						{
							if(ace.Trustee.Equals("Everyone") &&
								ace.AceType == ADS_ACETYPE_ACCESS_DENIED_OBJECT)
							{
								deny = true;
							}

							if(ace.Trustee.Equals("NT AUTHORITY\\SELF") &&
								ace.AceType == ADS_ACETYPE_ACCESS_DENIED_OBJECT)
							{
								self = true;
							}
						}
					}

					if(deny && self == true)
					{
						cannotChangePwd = true;
					}
					else
					{
						cannotChangePwd = false;
					}
				}
				catch(Exception exc)
				{
					// If the security descriptor cannot be read, a warning is raised and
					// cannotChangePwd is reported as false.
					m_errorHandler.ThrowException(CustomExceptionType.Warning, exc,
						"Problem to determine NT Security Flags for user.",
						"Make sure, the properties are well set and your ldap service account has sufficient rights.");
					cannotChangePwd = false;
				}

				// Both time checks below compare against the directory server's UTC clock, not the
				// local clock.
				DateTime currentTime = m_currentGlobalDir.CurrentADTimeUTC;
				//Lock account out duration implementation
				//gpedit.msc->Computer->Windows Settings->Security Settings->Account Policies

				accountLockedOut = false;

				try
				{

				if(entry.Properties.Contains("lockoutTime"))
				{
					Int64 lockOutTime = ConvertLargeIntToLong(entry.Properties["lockoutTime"][0]);
					if(lockOutTime > 0)
					{
						Int32 lockedOutDuration = m_currentGlobalDir.AccountLockedOutDuration;
						// The unlock time is the lockout time plus the domain's lockout duration
						// in seconds. For example, a duration of 1800 keeps the account locked
						// until 30 minutes after lockoutTime; a duration of 0 keeps it locked with
						// no end time.
						DateTime unLock = new DateTime(lockOutTime + origin.Ticks, DateTimeKind.Utc).AddSeconds(m_currentGlobalDir.AccountLockedOutDuration);
						if(unLock > currentTime || lockedOutDuration == 0)
						{
							accountLockedOut = true;
						}

					}
				}

				}
				catch(Exception exc)
				{
					m_errorHandler.ThrowException(CustomExceptionType.Warning, exc, "unable to calculate locked out state", "domain: "+ MainDomain.DirRootPath
						+"\nmake sure, your ldap account have sufficient rights to read lockoutDuration!");
				}
				
				//Account Expire implementation.
				//If accountExpires attribute is set to 0x7FFFFFFFFFFFFFFF (9223372036854775807), the account never expires.
				//That means this is the standard state at local computers :-/ 

				accountExpired = false;

				try
				{
					if(entry.Properties.Contains("accountExpires"))
					{
						Int64 tmpExpireMsLong = ConvertLargeIntToLong(entry.Properties["accountExpires"][0]);
						// 0 and the never-expire sentinel are skipped; the comparison with
						// DateTime.MaxValue.Ticks keeps values that fit no DateTime out of the
						// constructor.
						if(tmpExpireMsLong > 0 && tmpExpireMsLong != ACCOUNT_NEVER_EXPIRE_TIME)
						{
							Int64 tmpExpireMsTicks = (tmpExpireMsLong + origin.Ticks);
							DateTime utcMaxValue = DateTime.MaxValue;
							if(tmpExpireMsTicks < utcMaxValue.Ticks)
							{
								DateTime expireTime = new DateTime(tmpExpireMsLong + origin.Ticks, DateTimeKind.Utc);
								if(expireTime < currentTime)
								{
									accountExpired = true;
								}
							}
						}
					}
				}
				catch(Exception exc)
				{
					// Errors while reading expiry are only traced, and accountExpired stays false.
					TraceHelper.Write(exc);
				}
			}
			finally
			{
				// Only an entry opened here is released; m_directoryEntry remains owned by the
				// provider.
				if(entry != null && !useCurrentObject)
				{
					DirProvider.ReleaseComObject(entry);
				}
			}
		}

		internal static Int64 ConvertLargeIntToLong(Object property)
		{
			//Late binding (see http://support.microsoft.com/?scid=kb%3Ben-us%3B316792&x=12&y=17 )
			vActiveDs.LargeIntegerClass lInt = (vActiveDs.LargeIntegerClass)System.Runtime.InteropServices.Marshal.
				CreateWrapperOfType(property, typeof(vActiveDs.LargeIntegerClass));
			// LowPart is cast to uint so a negative low half does not reduce the sum. For example,
			// HighPart 1 and LowPart -1 give 4294967296 + 4294967295 = 8589934591.
			Int64 result = ((((Int64)lInt.HighPart) << 32) +  (uint)lInt.LowPart);
			// The wrapper created above is released at once; the Int64 value has already been
			// copied out.
			System.Runtime.InteropServices.Marshal.ReleaseComObject(lInt);

			return result;
		}

		internal static bool connectToADObject(GlobalDirEntry gdEntry, bool toGlobalCatalog, String dirPath, out DirectoryEntry dirEntry)
		{
			return connectToADObject(gdEntry, toGlobalCatalog, dirPath, out dirEntry, false);
		}

		/// <summary>
		/// Returns true with dirEntry set on the first server that binds. Returns false with
		/// dirEntry null when the credentials are rejected during a userCheck, or when
		/// SetNextBadServer reports that no server is left to try.
		/// </summary>
		internal static bool connectToADObject(GlobalDirEntry gdEntry, bool toGlobalCatalog, String dirPath, out DirectoryEntry dirEntry, bool userCheck)
		{
			bool retVal = true;

			String prefix;
			if(toGlobalCatalog)
			{
				prefix = DirProviderLDAP.PREFIX_GC;
				
			}
			else
			{
				prefix = DirProviderLDAP.PREFIX_LDAP;
			}

			dirEntry = null;

			do
			{
				try
				{
					DirAuthType authType;
					// A logon test always binds with name and password: integrated domains switch
					// to NamePwdSSL, and all others switch to NamePwd.
					if(userCheck)
					{
						if(gdEntry.DirAuthType == DirAuthType.Integrated)
						{
						    authType = DirAuthType.NamePwdSSL;
						}
						else
						{
							authType = DirAuthType.NamePwd;
						}
					}
					else
					{
						authType = gdEntry.DirAuthType;
					}

					DirectoryEntry tmpEntry;
					switch (authType)
					{
						case DirAuthType.NamePwd:
							tmpEntry = new DirectoryEntry(prefix + gdEntry.CurrentServer  + "/" + dirPath, 
								gdEntry.DirUser, gdEntry.DirPassword);
							break;

						case DirAuthType.NamePwdSSL:

							tmpEntry = new DirectoryEntry(prefix + gdEntry.CurrentServer  + "/" + dirPath, 
								gdEntry.DirUser, gdEntry.DirPassword, AuthenticationTypes.Encryption );
							break;

						case DirAuthType.Integrated:

							tmpEntry = new DirectoryEntry(prefix + gdEntry.CurrentServer  + "/" +  dirPath, 
								null, null , AuthenticationTypes.Secure);
							break;

						default:
							tmpEntry = new DirectoryEntry(prefix + gdEntry.CurrentServer  + "/" +  dirPath);
							break;
					}

					// DirectoryEntry binds lazily; reading NativeGuid forces the bind here, so
					// failures are caught inside this loop and not in later calls.
					String testGuid = tmpEntry.NativeGuid;
					dirEntry = tmpEntry;
					return true;
				}
				catch(System.Runtime.InteropServices.COMException exc)
				{
					if(userCheck && exc.ErrorCode == COM_HRESULT_LOGON_UNKNOWN_USER_OR_BAD_PWD)
					{
						retVal = false;
					}
					else
					{
						// Any other error marks the current server as bad and retries with the
						// next one while SetNextBadServer returns true.
						if(!gdEntry.SetNextBadServer(exc))
						{
							retVal = false;
						}
					}
				}
				catch(Exception exc)
				{
					if(!gdEntry.SetNextBadServer(exc))
					{
						retVal = false;
					}
				}
			} while(retVal);

			return false;
		}

		private static Int32 GetPropertyAmountPaged(DirectoryEntry entry, String propName)
		{
			if(entry.Properties[propName].Count < 0)
			{
				return 0;
			}
			else
			{
				// Counts values in windows of 500, each requested as a member range. For example,
				// with 1200 values, windows 0-499 and 500-999 return 500 each and 1000-1499
				// returns 200, which ends the loop and gives 1200.
				Int32 start = 0;
				Int32 expectedCount = 0;
				do
				{
					try
					{
						entry.RefreshCache(new String[]
						                  	{
						                  		String.Format("member;range={0}-{1}", start, start + 499)
						                  	});
						expectedCount = entry.Properties[propName].Count;
						start += expectedCount;
					}
					catch( Exception ex )
					{
						TraceHelper.Write("entry.RefreshCache", ex);
						// A failed refresh ends the loop, and the count gathered up to that point
						// is returned.
						expectedCount = 0;
					}
				}
				while(expectedCount == 500);
				return start;
			}	
		}	
	}
}
