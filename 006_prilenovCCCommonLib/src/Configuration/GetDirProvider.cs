namespace prileno.vCCCommonLib.Configuration
{
	using System;
	using prileno.vCCAPI.Resources;
	using prileno.CommonLib.Provider.Directory;
	using prileno.vCCCommonLib.User;
	using prileno.vCCCommonLib.ExceptionHandler;
	using commonLib = prileno.CommonLib;
	using prileno.CommonLib.ExceptionHandler;
	using prileno.CommonLib.Provider.Database;

	/// <summary>
	/// GetDirProvider returns a directory provider for a domain.
	/// </summary>
	public class GetDirProvider
	{
		/// <summary>
		/// This routine returns the specific provider as a result.
		/// </summary>
		/// <returns>DirProvider</returns>
		public static DirProvider GetProvider() 
		{
			// The cast assumes the thread principal carries a vCCIdentity; any other identity type
			// throws InvalidCastException here.
			vCCIdentity identity = (vCCIdentity) System.Threading.Thread.CurrentPrincipal.Identity;
			// A local logon has no domain to fall back on, so only domain users get a provider;
			// local users get a vCCException.
			if (!identity.LoggedOnLocal) //Only normal domain user
			{
				return GetDirProvider.GetProvider( identity.Domain );
			}
			else
			{
				//Cant' connect because it's an ordinary local user
				throw new vCCException(CustomExceptionType.Error, vCCExceptionSource.vCC, "Error to get Directory Provider", "Cannot connect to default Domain, because user(" + identity.FullName + ") is logged on local. ");
			}
		}

		/// <summary>
		/// This routine returns the specific provider as a result.
		/// </summary>
		/// <param name="forDomain">name of Domain for which the DirProvider should be returned</param>
		/// <returns>DirProvider</returns>
		public static DirProvider GetProvider( string forDomain ) 
		{
			vCCIdentity identity = (vCCIdentity) System.Threading.Thread.CurrentPrincipal.Identity;
			// Standalone logons are checked first, so they bind with the process's Windows account
			// name rather than identity.Name.
			if (identity.vCCAuthType == vCCAuthType.StandaloneUsernamePassword)
			{
				return GetDirProvider.GetProvider(forDomain, Environment.UserName, string.Empty, true);
			}
			// Directory and local logons connect with the current Windows credentials; the user
			// name passed here is not used once integrated is true.
			if (identity.vCCAuthType == vCCAuthType.DomainUsernamePassword || identity.LoggedOnLocal)
			{
				return GetDirProvider.GetProvider(forDomain, identity.Name, string.Empty, true);
			}
			else
			{
				// Only in this remaining case is the identity's stored password passed on to the
				// directory.
				return GetDirProvider.GetProvider(forDomain, identity.Name, identity.Password, false);
			}
		}

		/// <summary>
		/// This routine returns the specific provider as a result.
		/// </summary>
		/// <param name="forDomain">Domain for which the DirProvider should be returned</param>
		/// <param name="username">Name of User which should be used for connection</param>
		/// <param name="password">Password of User which connection should be made</param>
		/// <returns>DirProvider</returns>
		public static DirProvider GetProvider( string forDomain, string username, string password) 
		{
			// This public overload always uses the given credentials and never integrated binding.
			return GetDirProvider.GetProvider(forDomain, username, password, false);
		}

		/// <summary>
		/// This routine returns the specific provider as a result.
		/// </summary>
		/// <param name="forDomain">Domain for which the DirProvider should be returned</param>
		/// <returns>DirProvider</returns>
		private static DirProvider GetProvider(string forDomain, string user, string password, bool integrated ) 
		{
			// With integrated set, user and password are not used and DirProviderLDAP receives
			// only the domain.
			if (integrated)
			{
				// Both delegate forms turn library errors into vCCException, so callers only have
				// to catch one exception type.
				return new prileno.CommonLib.Provider.Directory.DirProviderLDAP(forDomain, new prileno.CommonLib.ExceptionHandler.ErrorHandler(new ErrorHandlerByException(GetDirProvider.HandleCommonLibExceptions), new ErrorHandlerByString(GetDirProvider.HandleCommonLibExceptions)));                
			}
			else
			{
				return new prileno.CommonLib.Provider.Directory.DirProviderLDAP(forDomain, user, password, new prileno.CommonLib.ExceptionHandler.ErrorHandler(new ErrorHandlerByException(GetDirProvider.HandleCommonLibExceptions), new ErrorHandlerByString(GetDirProvider.HandleCommonLibExceptions)));                
			}
		}

		/// <summary>
		/// Exception-handler for vCC-Application, handles the exceptions of commonLibrarzy
		/// </summary>
		/// <param name="type">Custom-exception type</param>
		/// <param name="e">Inner exception (null when not using type 1 or 2!)</param>
		/// <param name="title">Title (use of translation-tabel / resource depending on context)</param>
		/// <param name="details">Detail-text (use of translation-tabel / resource depending on context)</param>
		public static void HandleCommonLibExceptions(CustomExceptionType type, System.Exception e, string title, string details)
		{
			// Always throws, so the library's error path never returns normally into the caller.
			throw new vCCException(type, e, vCCExceptionSource.vCC, title, details);
		}

		/// <summary>
		/// Exception-handler for vCC-Application, handles the exceptions of commonLibrarzy
		/// </summary>
		/// <param name="type">Custom-exception type</param>
		/// <param name="title">Title (use of translation-tabel / resource depending on context)</param>
		/// <param name="details">Detail-text (use of translation-tabel / resource depending on context)</param>
		public static void HandleCommonLibExceptions(CustomExceptionType type, string title, string details)
		{
			throw new vCCException(type, vCCExceptionSource.vCC, title, details);
		}
	}
}
