/*
 * Abstract base for a directory-service provider: it holds the shared static helpers and the
 * contract that concrete providers implement. State lives in the implementation. A search fills a
 * result cursor, SetNextSearchObject moves that cursor, and the ...ForSearchObject members read
 * the current result. The SetDirObject overloads instead select one object, which the ...ForObject
 * members read and write. Both convenience SearchDirObject overloads end in the abstract
 * five-argument one with findAll set to true.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.DirectoryServices;
using System.Security.Principal;
using System.Text;
using System.Xml;
using prileno.CommonLib.ExceptionHandler;

namespace prileno.CommonLib.Provider.Directory
{
	/// <summary>
	/// Stateful access to a directory service. A search positions a cursor on its results
	/// (SearchDirObject, SetNextSearchObject, Get...ForSearchObject); SetDirObject selects one
	/// object for the Get/Set...ForObject calls.
	/// </summary>
	public abstract class DirProvider
	{
		#region Protected Member

		/// <summary>
		/// Protected state for concrete providers; nothing in this class reads or writes these
		/// fields.
		/// </summary>
		protected GlobalDirEntry m_mainGlobalDir;
		protected GlobalDirEntry m_currentGlobalDir;
		protected ErrorHandler m_errorHandler;
		protected string m_DirMappingField;
		protected XmlNode m_dirConfiguration;

		#endregion

		#region Static helpers

		/// <summary>
		/// Releases the directory object behind an entry; null is ignored.
		/// </summary>
		public static void ReleaseComObject(DirectoryEntry entry)
		{
			if (entry != null)
			{
				// Dispose frees the native directory object the entry wraps; the null check lets
				// callers pass entries that were never created.
				entry.Dispose();
			}
		}

		/// <summary>
		/// Text naming the directory and every server marked bad with its error.
		/// </summary>
		public static string connectToADExceptionBuilder(GlobalDirEntry gdEntry)
		{
			StringBuilder message = new StringBuilder();
			message.Append("Dir-Path: " + gdEntry.DirMappingPath);

			// Each value in BadServerExceptions is cast to Exception, so a value of any other type
			// makes this throw InvalidCastException.
			foreach (DictionaryEntry badServer in gdEntry.BadServerExceptions)
			{
				// Each bad server goes on its own line after the path line, e.g. "Dir-Path: p",
				// newline, "Server dc2: timeout".
				message.Append(Environment.NewLine + "Server " + badServer.Key + ": " + ((Exception)badServer.Value).Message);
			}
			return message.ToString();
		}

		/// <summary>
		/// Distinguished name from a directory path: the "LDAP://server/" prefix is cut off and
		/// escaped slashes are unescaped, e.g. "LDAP://dc1/CN=a\/b,DC=x" gives "CN=a/b,DC=x".
		/// </summary>
		public static string ConvertDirPathSpezialCharacters(string dirPath)
		{
			string path = dirPath;
			// A path without "//" skips the cut and only has its escaped slashes replaced.
			int prefixEnd = path.IndexOf("//");
			if (prefixEnd >= 0)
			{
				path = path.Substring(path.IndexOf("/", prefixEnd + 2) + 1);
			}
			return path.Replace("\\/", "/");
		}

		#endregion

		#region Search

		/// <summary>
		/// Searches the whole tree below the directory root for all matches.
		/// </summary>
		public int SearchDirObject(string filter, string[] propToLoad)
		{
			return SearchDirObject(filter, String.Empty, DirSearchType.SubTree, propToLoad, true);
		}

		/// <summary>
		/// Searches below searchBase for all matches.
		/// </summary>
		public int SearchDirObject(string filter, string searchBase, DirSearchType searchType, params string[] propToLoad)
		{
			// params lets callers list the properties inline. Both short overloads pass findAll as
			// true, so a search that should stop at the first match has to call the five-argument
			// overload directly.
			return SearchDirObject(filter, searchBase, searchType, propToLoad, true);
		}

		/// <summary>
		/// Every search overload ends here. The implementation keeps the result set that the
		/// members below walk and read.
		/// </summary>
		public abstract int SearchDirObject(String filter, String searchBase, DirSearchType searchType, String[] propToLoad, bool findAll);
		public abstract bool SetNextSearchObject();
		public abstract String GetDirPathForSearchObject();
		public abstract Guid GetUniqueIdentifierForSearchObject();
		public abstract String GetStringForSearchObject(String propName);
		public abstract Byte[] GetByteArrayForSearchObject(String propName);
		public abstract StringCollection GetStringCollectionForSearchObject(String propName);
		public abstract String GetPrimaryGroupForSearchObject();
		public abstract String GetSidStringForSearchObject(String propName);
		public abstract Int32 GetPropertyCountForSearchObject(String propName);
		/// <summary>
		/// Reports three account flags of the current search result through out parameters instead
		/// of a return value.
		/// </summary>
		public abstract void GetSearchObjectAccountInfo(out bool pwdNeverExpires, out bool accountDisabled, out bool accountLockedOut);

		#endregion

		#region Provider

		public abstract bool closeProvider();
		public abstract DateTime CurrentADTimeUTC { get; }
		public abstract String DirRoot { get; }
		public abstract bool UseGlobalCatalog { get; }
		public abstract GlobalDirEntry MainDomain { get; }
		public abstract ArrayList DomainList { get; }

		#endregion

		#region Users

		/// <summary>
		/// Same account details as GetObjectUserAccountInfo, but for the user at the given path
		/// instead of the object chosen with SetDirObject.
		/// </summary>
		public abstract void GetUserAccountInfo(String userDirPath, out Int32 maxPwdAge, out Int64 pwdLastSet, out bool pwdNeverExpires, out bool mustSetNextLogon, out bool accountDisabled, out bool accountLockedOut, out bool accountExpired, out bool cannotChangePwd);
		public abstract void GetObjectUserAccountInfo(out Int32 maxPwdAge, out Int64 pwdLastSet, out bool pwdNeverExpires, out bool mustSetNextLogon, out bool accountDisabled, out bool accountLockedOut, out bool accountExpired, out bool cannotChangePwd);
		public abstract void UserMustChangePasswordAtNextLogin(String userDirPath);
		public abstract void DisableUserAccount(String userDirPath);
		public abstract void EnableUserAccount(String userDirPath);
		public abstract void UnlockUserAccount();
		/// <summary>
		/// Besides the bool result, the outcome is reported as a PwdChangeResult code and a
		/// message.
		/// </summary>
		public abstract bool ChangePassword(String user, String oldPwd, String newPwd, out PwdChangeResult errCode, out String errMessage);
		public abstract bool SetPassword(String user, String newPwd, out PwdChangeResult errCode, out String errMessage);
		public abstract bool LogonTestForUser(String userDirPath, String username, String password);

		#endregion

		#region Current object

		/// <summary>
		/// Three ways to pick the current object: by directory path, by GUID within a given
		/// GlobalDirEntry, or by security identifier.
		/// </summary>
		public abstract bool SetDirObject(String dirPath);
		public abstract bool SetDirObject(Guid objectGuid, GlobalDirEntry forDirEntry);
		public abstract bool SetDirObject(SecurityIdentifier objectSid);
		public abstract String GetDirPathForObject();
		public abstract String GetStringForObject(String propName);
		public abstract Byte[] GetByteArrayForObject(String propName);
		public abstract String GetSidStringForObject(String propName);
		public abstract StringCollection GetStringCollectionForObject(String propName);
		public abstract String GetPrimaryGroupForObject();
		public abstract Int32 GetPropertyCountForObject(String propName);
		public abstract Int32 GetInt32ForObject(String propName);
		public abstract Guid GetUniqueIdentifierForObject();
		public abstract void SetStringPropertyForObject(String propName, String propValue);
		public abstract void CommitChangesForObject();
		public abstract bool DeleteCurrentObject();
		public abstract bool CreateNewOrganizationUnit(String name);
		public abstract bool MoveCurrentDirectoryObject(String newPath);

		#endregion

		#region Children

		/// <summary>
		/// Child access takes an explicit path and does not go through the current object set by
		/// SetDirObject.
		/// </summary>
		public abstract Hashtable GetChildObjectsAsHashtable(String objectPath);
		public abstract String GetChildPath(String objectPath, Guid guid);
		public abstract int GetNumberOfChilds(String userPath);

		#endregion
	}
}
