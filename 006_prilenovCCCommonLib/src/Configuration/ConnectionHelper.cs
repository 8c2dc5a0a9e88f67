using System;
using System.Collections.Generic;

namespace prileno.vCCCommonLib.Configuration
{
	/// <summary>
	/// Builds database connection strings and encrypts or decrypts the password in them; in the
	/// configuration files a connection string carries its password encrypted.
	/// </summary>
	public class ConnectionHelper
	{
		/// <summary>
		/// Encrypts the password (PWD or PASSWORD) of the connection string.
		/// </summary>
		public static string EncryptConnectionString(string connectionString)
		{
			return GetDbProvider.TransformPwdInConnection(connectionString, false);
		}

		/// <summary>
		/// Decrypts the password (PWD or PASSWORD) of the connection string.
		/// </summary>
		public static string DecryptConnectionString(string connectionString)
		{
			return GetDbProvider.TransformPwdInConnection(connectionString, true);
		}

		/// <summary>
		/// Builds a connection string for server and database with either integrated security or
		/// user and password (encrypted if encryptPassword is set). The other settings of
		/// oldConnectionString (e.g. a timeout) are kept.
		/// </summary>
		public static string RecreateConnectionString(string oldConnectionString, string server, string database,
			string user, string password, bool integrated, bool encryptPassword)
		{
			List<string> segments = new List<string>();
			segments.Add("Server=" + server);
			segments.Add("Database=" + database);
			if (integrated)
			{
				segments.Add("Integrated Security=SSPI");
			}
			else
			{
				segments.Add("UID=" + user);
				segments.Add("PWD=" + password);
			}

			if (!string.IsNullOrEmpty(oldConnectionString))
			{
				foreach (string segment in oldConnectionString.Split(';'))
				{
					string[] nameValue = segment.Split(new char[] { '=' }, 2);
					if (nameValue.Length == 2 && !IsReplacedKey(nameValue[0].Trim().ToUpper()))
						segments.Add(segment);
				}
			}

			string connectionString = string.Join(";", segments.ToArray());
			if (!integrated && encryptPassword)
				connectionString = EncryptConnectionString(connectionString);
			return connectionString;
		}

		private static bool IsReplacedKey(string key)
		{
			switch (key)
			{
				case "SERVER":
				case "DATA SOURCE":
				case "DATABASE":
				case "INITIAL CATALOG":
				case "UID":
				case "USERID":
				case "USER ID":
				case "PWD":
				case "PASSWORD":
				case "INTEGRATED SECURITY":
				case "TRUSTED_CONNECTION":
					return true;
			}
			return false;
		}
	}
}
