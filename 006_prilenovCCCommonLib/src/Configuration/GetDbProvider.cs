namespace prileno.vCCCommonLib.Configuration
{
	using System;
	using prileno.CommonLib.Provider.Database;
	using prileno.vCCAPI.Resources;
	using prileno.vCCCommonLib.Helper;
	using prileno.CommonLib.Provider.Directory;
	using prileno.vCCCommonLib.User;
	using prileno.CommonLib.ExceptionHandler;
	using prileno.vCCCommonLib.ExceptionHandler;
	using commonLib = prileno.CommonLib;

	/// <summary>
	/// GetDbProvider loads the database key from the app.config file when called and returns a provider.
	/// </summary>
	public class GetDbProvider
	{
		/// <summary>
		/// Used during Login, not until the Login is finished successfully 
		/// the passwords are used decrypted
		/// </summary>
		public static bool PwdStillDecrypted = false;

		/// <summary>
		/// This routine returns the specific provider as a result.
		/// </summary>
		/// <returns></returns>
		public static IDbProvider GetProvider() 
		{
			return GetProvider(true, string.Empty);			
		}
  
		/// <summary>
		/// This routine returns the specific provider as a result for an ASYNCHRONOUS thread (sets attributes properly for making asynchroneous!).
		/// </summary>
		/// <returns></returns>
		public static IDbProvider GetProviderAsynch() 
		{
			return GetProviderAsynch(true, string.Empty);			
		}

		/// <summary>
		/// This routine returns the specific provider as a result.
		/// </summary>
		/// <param name="connectionString">SqlDB connection string</param>
		/// <returns>IDbProvider</returns>
		public static IDbProvider GetProvider( string connectionString ) 
		{
			return GetProvider(true, connectionString);
		}
  
		/// <summary>
		/// This routine returns the specific provider as a result for an ASYNCHRONOUS thread (sets attributes properly for making asynchroneous!).
		/// </summary>
		/// <param name="connectionString">SqlDB connection string</param>
		/// <returns>IDbProvider</returns>
		public static IDbProvider GetProviderAsynch( string connectionString ) 
		{
			return GetProviderAsynch(true, connectionString);
		}

		/// <summary>
		/// This routine returns the specific provider as a result.
		/// </summary>
		/// <param name="throwExceptions">defines wether to throw exceptions or pass them on</param>
		/// <returns>IDbProvider</returns>
		public static IDbProvider GetProvider( bool throwExceptions ) 
		{
			return GetProvider(throwExceptions, string.Empty);			
		}

		/// <summary>
		/// This routine returns the specific provider as a result.
		/// </summary>
		/// <param name="throwExceptions">defines wether to throw exceptions or pass them on</param>
		/// <param name="connectionString">SqlDB connection string</param>
		/// <returns>IDbProvider</returns>
		public static IDbProvider GetProvider( bool throwExceptions, string connectionString ) 
		{
			// A null or empty argument falls back to the configured, decrypted connection string.
			if( string.IsNullOrEmpty(connectionString))
			{
				connectionString = GetConnectionString();
			}
			IDbProvider provider = GetProviderCore( throwExceptions );

			// Exact type match: a subclass of vCCIdentity or any other identity leaves
			// LastUpdateBy unset.
			if (System.Threading.Thread.CurrentPrincipal.Identity.GetType().Equals(typeof(vCCIdentity)) )
			{
				vCCIdentity ident = (vCCIdentity) System.Threading.Thread.CurrentPrincipal.Identity;
				provider.SetParamLastUpdateBy( ident.FullName );
			}
			
			// In offline mode the provider is returned without an open connection.
			if( !GetXmlConfiguration.OfflineMode )
			{
				provider.OpenConnection( connectionString );
			}
			
			//Do not log SQL routines
			provider.SetLogMode(false);
			return provider;
		}			
  
		/// <summary>
		/// This routine returns the specific provider as a result for an ASYNCHRONOUS thread (sets attributes properly for making asynchroneous!).
		/// </summary>
		/// <param name="throwExceptions">defines wether to throw exceptions or pass them on</param>
		/// <param name="connectionString">SqlDB connection string</param>
		/// <returns>IDbProvider</returns>
		public static IDbProvider GetProviderAsynch( bool throwExceptions, string connectionString ) 
		{
			if( string.IsNullOrEmpty(connectionString))
			{
				connectionString = GetConnectionString();
			}
			IDbProvider provider = GetProviderCore( throwExceptions );

			if (System.Threading.Thread.CurrentPrincipal.Identity.GetType().Equals(typeof(vCCIdentity)) )
			{
				vCCIdentity ident = (vCCIdentity) System.Threading.Thread.CurrentPrincipal.Identity;
				provider.SetParamLastUpdateBy( ident.FullName );
			}
			
			// Unlike GetProvider, this path does not check OfflineMode and always opens.
			provider.OpenConnectionAsynch( connectionString );
			
			//Do not log SQL routines
			provider.SetLogMode(false);
			return provider;
		}			

		/// <summary>
		/// This routine returns the specific provider as a result.
		/// </summary>
		/// <param name="throwExceptions">defines wether to throw exceptions or pass them on</param>
		/// <returns>IDbProvider</returns>
		public static IDbProvider GetProviderCore(bool throwExceptions) 
		{
			IDbProvider dbProvider;
			
			// Always the SQL provider, whatever the connection string holds.
			dbProvider = new prileno.CommonLib.Provider.Database.DbProviderSql();
			
			//Catch vCC Exceptions
			if (!throwExceptions) 
			{
				// With exceptions off, no handler is installed and errors stay within the
				// provider's non-throwing mode.
				dbProvider.SetExceptionMode (false);
				dbProvider.ErrorHandlerFunction = null;
			} 
			else 
			{
				// Only the exception form of the handler is given here, unlike the directory
				// provider, which also gets the string form.
				ErrorHandler tmpErrHandler = new ErrorHandler( new ErrorHandlerByException(HandleCommonLibExceptions) );
				dbProvider.ErrorHandlerFunction = tmpErrHandler;
				//Set additional info
				dbProvider.DatabaseFullName = "vCC";
			}						
			return dbProvider;
		}

		/// <summary>
		/// Calculates the connection string to be used to access the database
		/// </summary>
		/// <returns>The connection string</returns>
		public static string GetConnectionString()
		{
			// The configured string is read and decrypted only once per process, and later calls
			// return the cache even if the configuration changes. Setting the public flag back to
			// false forces a fresh read.
			if (!PwdStillDecrypted)
			{
				string cs = GetXmlConfiguration.GetValueAsString("vCCDbConnection");
				// The configured value holds the password encrypted; it is decrypted before
				// caching.
				savedConnString = TransformPwdInConnection(cs, true);
				// The flag is set only after the transform succeeds, so a failed decryption is
				// retried on the next call.
				PwdStillDecrypted = true;
			}
			return savedConnString;
		}

		/// <summary>
		/// Indicates whether given DB-Server-Connectionstring results in using Windows-Integrated-Security
		/// </summary>
		/// <param name="connectionString"></param>
		/// <returns></returns>
		public static bool IsIntegratedSecurityEnabled(string connectionString)
		{
			string[]	foundPart;
			// Only the first Integrated Security or Trusted_Connection key is checked; e.g.
			// "Integrated Security=SSPI" gives "SSPI", which matches.
			if (getPartOfConnectionString( IntegratedStrings, connectionString, out foundPart))
			{
				foreach( string iStr in IntegratedYesStrings )
				{
					// The value is upper-cased but not trimmed, so "= True" with a leading space
					// does not match, and "false" returns false.
					string s = foundPart[1].ToUpper();
					if (iStr.Equals( s.ToUpper()))
					{
						return true;
					}					
				}
			}
			return false;
		}

		/// <summary>
		/// String-array identifying the places where in the database-connection-string the password is present
		/// </summary>
		public static string[] PwdStrings = new string[]
			{	
				"PWD",
				"PASSWORD"
			};
  
		/// <summary>
		/// String-array identifying "user id" in the database-connection-string
		/// </summary>
		private static string[] DbDnsStringPair = new string[]
			{	
				string.Empty,
				string.Empty
			};

		/// <summary>
		/// String-array values, which indicates the returning of true for IsIntegratedSecurityEnabled
		/// </summary>
		private static string[] IntegratedStrings = new string[]
			{	
				"INTEGRATED SECURITY",
				"TRUSTED_CONNECTION"
			};
		/// <summary>
		/// String-array values, which indicates the returning of true for IsIntegratedSecurityEnabled
		/// </summary>
		private static string[] IntegratedYesStrings = new string[]
			{	
				"YES",
				"TRUE",
				"SSPI"
			};

		/// <summary>
		/// Saved connection string
		/// Do never use GetXmlConfiguration.GetValueAsString returns the plain text password!
		/// </summary>
		private static string savedConnString = string.Empty;

		/// <summary>
		/// Encrypt/decrypt password in connectionString
		/// </summary>
		/// <param name="connectionString">SqlDBConnectionString string</param>
		/// <param name="decrypt">True : decrypt; False: encrypt</param>
		/// <returns>new modified string</returns>
		[System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.Assert, PublicKey="002400000480000094000000060200000024000052534131000400000100010017600D51D1FCE6369CF97FA28800C12411AFDC26ADB46291ADB7394D75B43AD5D8ADD860A00900B18B86A8E0B93678063FA4268C99951E8C78B0095C90A810F1F727AE89E0289D86F19C53D8B0CBBE27BF1613C69E8B4934F6E5C4246A15B48E946274613C9B5EBE9BAEBD73CEE39BDF7037327CD9C1313CF35B5DE35E3338D4")]
		internal static string TransformPwdInConnection( string connectionString, bool decrypt )
		{
			string[]	foundPart;
			// Only the first PWD or PASSWORD key in the string is transformed.
			if (getPartOfConnectionString(PwdStrings, connectionString, out foundPart))
			{
				string pwdNew;
				string pwdOld = foundPart[1].Trim();
				try
				{
					if (decrypt)
					{
						// Any failure of vSIT is wrapped as a DataBase vCCException so callers see
						// one exception type.
						pwdNew = vSIT.Decrypt(pwdOld);
					}
					else
					{
						pwdNew = vSIT.Encrypt(pwdOld);
					}
				}
				catch (Exception ex)
				{
					throw new vCCException(CustomExceptionType.Error, ex, prileno.vCCCommonLib.ExceptionHandler.vCCExceptionSource.DataBase, "Error to transform password in database connection!", string.Empty);
				}

				// The key keeps its written case and spacing and only the value is swapped; e.g.
				// "Pwd=abc" becomes "Pwd=" followed by the transformed text.
				return connectionString.Replace((foundPart[0] + "=" + foundPart[1]), (foundPart[0] + "=" + pwdNew));
			}
			return connectionString;
		}

		/// <summary>
		/// Checks the connection-string for database-server
		/// </summary>
		/// <returns>True if connection is ok</returns>
		public static bool CheckConnectionString()
		{
			string cs;
			try
			{
				// Any failure to read or decrypt the configuration counts as "not OK" instead of
				// throwing.
				cs = GetConnectionString();
			}
			catch (Exception)
			{
				return false;
			}

			return CheckConnectionString(cs);
		}

		/// <summary>
		/// Checks the connection-string for database-server	
		/// </summary>
		/// <param name="databaseConnection">Database Connection String</param>
		/// <param name="exceptionText"></param>
		/// <returns>True if connection is ok</returns>
		public static bool CheckConnectionString( string databaseConnection, ref string exceptionText)
		{
			// An empty string returns false without setting exceptionText.
			if (string.IsNullOrEmpty(databaseConnection))
			{
				return false;
			}
			IDbProvider provider = null;
			try
			{
				if (databaseConnection == null || databaseConnection.Length == 0)
				{
					return false;
				}
				// Throwing mode, so open failures arrive as vCCException through
				// HandleCommonLibExceptions.
				provider = GetProviderCore( true );
				provider.OpenConnection( databaseConnection );
			}
            catch (prileno.vCCCommonLib.ExceptionHandler.vCCException ex)
            {
            	ex.LogError();
				// exceptionText is written only on failure; on success the caller's value is left
				// as it was.
				exceptionText = ex.Message;
				return false;
			}
			catch (Exception ex)
			{
				prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(prileno.vCCCommonLib.ExceptionHandler.vCCExceptionType.Warning, ex, prileno.vCCCommonLib.ExceptionHandler.vCCExceptionSource.vCC, "Error at checking the database-connection", "An error occured while checking the database connection");
				exceptionText = ex.Message;
				return false;
			}
			finally
			{
				if (provider != null)
				{
					// The connection is closed on success too, since the check only proves it can
					// be opened.
					provider.CloseConnection();
				}
			}
			return true;
		}

		/// <summary>
		/// Checks the connection-string for database-server	
		/// </summary>
		/// <param name="databaseConnection">Database Connection String</param>
		/// <returns>True if connection is ok</returns>
		public static bool CheckConnectionString( string databaseConnection)
		{
			if (string.IsNullOrEmpty(databaseConnection))
			{
				return false;
			}
            IDbProvider provider = null;
			try
			{
				if (databaseConnection == null || databaseConnection.Length == 0)
				{
					return false;
				}
				provider = GetProviderCore( true );
				provider.OpenConnection( databaseConnection );
			}
            catch (prileno.vCCCommonLib.ExceptionHandler.vCCException ex)
            {
                ex.LogError();
				return false;
			}
			catch (Exception ex)
			{
				prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(prileno.vCCCommonLib.ExceptionHandler.vCCExceptionType.Warning, ex, prileno.vCCCommonLib.ExceptionHandler.vCCExceptionSource.vCC, "Error at checking the database-connection", "An error occured while checking the database connection");
				return false;
			}
			finally
			{
				if (provider != null)
				{
					provider.CloseConnection();
				}
			}
			return true;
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
			// Always throws, so the library's error path never returns into the provider.
			throw new vCCException(type, e, prileno.vCCCommonLib.ExceptionHandler.vCCExceptionSource.vCC, title, details);
		}

		/// <summary>
		/// Returns the Database-Connection info from the database-connection string
		/// </summary>
		/// <returns></returns>
		public static EnvironmentParams GetConnectionProperties()
		{
			try
			{
				// Any failure, including password decryption, gives null instead of an exception.
				return GetConnectionProperties(GetConnectionString());
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the Database-Connection info from the specific database-connection string
		/// </summary>
		/// <param name="connectionString"></param>
		/// <returns></returns>
		public static EnvironmentParams GetConnectionProperties(string connectionString)
		{
			try
			{
				EnvironmentParams ep = new EnvironmentParams();
				// Split on ';' with no quoting, so a value that itself contains ';' is cut apart.
				string[] connectionSegments = connectionString.Split(';');
				foreach (string connectionSegment in connectionSegments)
				{
					// The limit of 2 keeps '=' inside a value; e.g. "Pwd=a=b" gives "a=b".
					string[] nameValue = connectionSegment.Split(new char[] { '=' }, 2);
					if (nameValue.Length == 2)
					{
						// Keys are upper-cased and trimmed, so spaces around a key do not prevent
						// a match.
						switch (nameValue[0].Trim().ToUpper())
						{
							case "SERVER":
								ep.SQLServer = nameValue[1];
								break;
							case "UID":
							case "USERID":
							case "USER ID":
								ep.User = nameValue[1];
								break;
							case "PWD":
							case "PASSWORD":
								ep.Password = nameValue[1];
								break;
							case "DATABASE":
								ep.Database = nameValue[1];
								break;
							case "INTEGRATED SECURITY":
							case "TRUSTED_CONNECTION":
								// The value is read as IsIntegratedSecurityEnabled reads it.
								ep.Integrated = IsIntegratedSecurityEnabled(connectionSegment);
								break;
						}
					}
				}
				return ep;
			}
			catch (Exception)
			{
				// Null on any failure, e.g. a null connection string.
				return null;
			}
		}
		
		
		/// <summary>
		/// Helper routine determining the database-parameters from database-connection-string
		/// </summary>
		private static bool getPartOfConnectionString( string[] whichPart, string connectionString, out string[] foundPart)
		{
			// foundPart is never null: on no match it holds two empty strings, so callers may
			// index [1].
			foundPart = new string[] { "", "" };

			if (connectionString != null && connectionString.Length > 0)
			{
				string[] connSegs = connectionString.Split(';');
				char[] splitter = new char[] { '=' };
				foreach (string connSeg in connSegs)
				{
					string[] nameValue = connSeg.Split(splitter, 2);
					if (nameValue.Length > 1)
					{
						// The key is matched trimmed and upper-case, so " pwd " matches PWD.
						string attrib = nameValue[0].ToUpper().Trim();

						foreach( string which in whichPart )
						{
							if (which.Equals(attrib))
							{
								foundPart = nameValue;
								// [0] keeps the key as written, untrimmed, and [1] is everything
								// after the first '='; e.g. " Pwd=a=b" gives " Pwd" and "a=b".
								foundPart[1] = connSeg.Remove(0, foundPart[0].Length + 1);
								// The first matching segment wins and later duplicates are
								// ignored.
								return true;
							}
						}
					}
				}
			}
			return false;
		}
	}
}
