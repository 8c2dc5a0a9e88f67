using System;
using Microsoft.Win32;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using prileno.vSIT;

namespace prileno.vCCCommonLib.Configuration
{
	/// <summary>
	/// Configuration for database, which contains the common settings.
	/// One environment of jalraLia.config (a database or a settings file); the list of them is
	/// sorted by name.
	/// </summary>
	public class EnvironmentParams : IComparable
	{
		#region Laufzeit-Variablen
		private string m_EnvironmentName;
		private EnvironmentType m_Type;
		private EnvironmentProtection m_ProtectionMode;
		private bool m_UseForAll;
		private bool m_UseFileMode;
		private string m_SQLServer;
		private string m_Database;
        private string m_User;
        private string m_Password;
		private bool m_Integrated;
		private string m_ConnectionString;
		#endregion
		#region Properties
		/// <summary> Der Name der Datenbankverbindung </summary>
		public string EnvironmentName
		{
			get{return m_EnvironmentName;}
			set{m_EnvironmentName = value;}
		}

		/// <summary>Database or settings file (the providerName of the entry).</summary>
		public EnvironmentType Type
		{
			get{return m_Type;}
			set{m_Type = value;}
		}

		/// <summary>How a settings file is protected.</summary>
		public EnvironmentProtection ProtectionMode
		{
			get{return m_ProtectionMode;}
			set{m_ProtectionMode = value;}
		}

		/// <summary>If true the entry is stored for all users of the machine, else for the current user.</summary>
		public bool UseForAll
		{
			get{return m_UseForAll;}
			set{m_UseForAll = value;}
		}
		
		/// <summary>If true the FileMode is used.</summary>
		public bool UseFileMode
		{
			get{return m_UseFileMode;}
			set{m_UseFileMode=value;}
		}
		/// <summary>Servername der Datenbank</summary>
		public string SQLServer
		{
			get{return m_SQLServer;}
			set{m_SQLServer=value;}
		}
		/// <summary>Name der Datenbank</summary>
		public string Database
		{
			get{return m_Database;}
			set {m_Database=value;	}
		}
        /// <summary>User für Anmeldung an der Datenbank</summary>
        public string User
		{
            get { return m_User; }
            set { m_User = value; }
		}
		/// <summary>Password für Anmeldung an der Datenbank</summary>
		public string Password
		{
            get { return m_Password; }
            set { m_Password = value; }
		}

        /// <summary>Entschlüsseltes Password für Anmeldung an der Datenbank, Base64-kodiert</summary>
        public string PasswordBase64
        {
            // Decrypts the stored password, then encodes the result's bytes in the system default
            // code page as Base64.
            get { return System.Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(vSecureIT.Decrypt(m_Password))); }
        }

		/// <summary>With true a integrated authentication will be used.</summary>
		public bool Integrated
		{
			get{return m_Integrated;}
			set {m_Integrated=value;}
		}
		
		/// <summary>	Verbindungszeichenfolge zur Datenbank	</summary>
		public string ConnectionString
		{
			get{return m_ConnectionString;}
			set {m_ConnectionString=value;}
		}

        /// <summary>	Verbindungszeichenfolge ohne Angabe der Datenbank	</summary>
        public string ConnectionStringWithoutDatabase
        {
            get
            {
                var connectionText = this.ConnectionString;
                // The search ignores case, so "Database=" or "DATABASE=" match too; the index is
                // then used on the original text, which has the same length. Any key ending in
                // "database=" also matches.
                var indexDatabase = connectionText.ToLower().IndexOf("database=");
                if (indexDatabase < 0) return connectionText;
                // Removes from "database=" up to but not including the next ';', so
                // "Server=a;Database=b;UID=c" becomes "Server=a;;UID=c", leaving an empty pair.
                var length = connectionText.IndexOf(";", indexDatabase) - indexDatabase;
                // No ';' after the key means the database part runs to the end, so everything from
                // the key on is dropped.
                if (length < 0) return connectionText.Remove(indexDatabase);
                else return connectionText.Remove(indexDatabase, length);
            }
        }


		#endregion

        #region Methods

        /// <summary>
        /// Only overwrites the properties whose keys appear; the others keep their earlier values,
        /// except Integrated, which is reset first.
        /// </summary>
        public void GetPropertiesFromConnectionString( string connectionString)
        {
            string[] argumentPairs = connectionString.Split(new char[] { ';' });
            this.Integrated = false;
            
            foreach (string pair in argumentPairs)
            {
                // Splits at the first '=' only, so values that contain '=' stay whole; pairs
                // without '=' are skipped.
                string[] index = pair.Split(new char[] { '=' }, 2);

                if (index.Length == 2)
                {
                    // Keys are matched without regard to case and are trimmed, so spaces
                    // around a key do not prevent a match.
                    switch (index[0].Trim().ToUpper())
                    {
                        case "SERVER":
                            this.SQLServer = index[1];
                            break;
                        case "UID":
                        case "USERID":
                        case "USER ID":
                            this.User = index[1];
                            break;
                        case "PWD":
                        case "PASSWORD":
                            this.Password = index[1];
                            break;
                        case "DATABASE":
                            this.Database = index[1];
                            break;
                        case "INTEGRATED SECURITY":
                        case "TRUSTED_CONNECTION":
                            // The value is read as GetDbProvider.IsIntegratedSecurityEnabled reads it.
                            this.Integrated = GetDbProvider.IsIntegratedSecurityEnabled(pair);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Orders environments by name.
        /// </summary>
        public int CompareTo(object obj)
        {
            return string.Compare(this.EnvironmentName, ((EnvironmentParams)obj).EnvironmentName, StringComparison.CurrentCultureIgnoreCase);
        }

        #endregion Methods



    }
}
