/*
 * Holds the program's configuration as static state shared by every caller: a hashtable of string
 * values, plus flags and folder paths. LoadConfiguration with an instance name looks up a
 * connection carrying the vCC: prefix, first in the per-user config file and then in the all-users
 * one. It turns a file-based connection into a settings-file path, then fills the hashtable with
 * the connection name, the connection string and all application settings. The GetValueAs and
 * ReplaceConfigValue methods read and write that hashtable afterwards, so a LoadConfiguration
 * method must run first. Some paths accept %AppData%-style placeholders, which are expanded when
 * read.
 */
using System;
using System.Configuration;
using System.Resources;
using prileno.vCCCommonLib.ExceptionHandler;
using System.Collections;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using prileno.vCCCommonLib.Helper;

namespace prileno.vCCCommonLib.Configuration
{
	/// <summary>
	/// Zugriff auf die Konfigurationsdatei
	/// </summary>
	public class GetXmlConfiguration
	{
        #region Private fields
        /// <summary>
        /// Hashtable mit Konfigurationswerten
        /// </summary>
        static Hashtable m_config;
		private static bool m_RemoteDesktop = false;
		public static XmlDocument SettingsFile = null;
		private static bool m_FileMode = false;
        private static bool m_Offline = false;
        private static bool m_ShowTreeNodeInfo = false;
        private static string m_HelpFile = string.Empty;
        private static string m_ActiveConnectionName = string.Empty;
        #endregion
        #region Static fields
        public static bool BetaBuild = false;
        public static bool NoVideoRecording = false;
        /// <summary>
        /// Optinal custom user config path
        /// </summary>
        public static string CustomizedConfigurationFolder = string.Empty;
        /// <summary>
        /// Optional custom config file
        /// </summary>
        public static string CustomizedConfigurationFile = string.Empty;
        /// <summary>
        /// Custom path for settings.xml file.
        /// </summary>
        private static string m_CustomizedSettingsFilePath = string.Empty;
        /// <summary>
        /// Default file name for settings.xml file.
        /// </summary>
        public static string DefaultSettingsFileName = "settings.xml";
        /// <summary>
        /// Default config path for current user
        /// </summary>
        private static string m_ConfigurationFolderUser = Path.Combine(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), 
                "prileno"), "jalraLia 2011");
        /// <summary>
        /// Machine-wide counterpart of the per-user folder, built under the common application data
        /// folder with the same two subfolders. GetConfigurationFileForAll reads its config file
        /// here, and nothing overrides this folder.
        /// </summary>
        private static string m_ConfigurationFolderAll = Path.Combine(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "prileno"), "jalraLia 2011");
        #endregion
        #region Public fields
        /// <summary>
        /// Date of this version's release
        /// </summary>
        public static DateTime ReleaseDate = new DateTime(2011, 2, 9);
        #endregion
        /// <summary>
        /// Enthält ein Hashtable mit allen Konfigurationswerten
        /// </summary>
        public static Hashtable ConfigValues
        {
            // Returns the live table, not a copy, so changes made through it are seen by the
            // readers below; it is null until a LoadConfiguration method has run.
            get { return m_config; }
            set { m_config = value; }
        }

        /// <summary>
        /// LoadConfiguration(connStr, connName) sets this to the same name it stores under the key
        /// vCCConnection.
        /// </summary>
        public static string ActiveConnectionName
        {
            get { return m_ActiveConnectionName; }
            set { m_ActiveConnectionName = value; }
        }

        public static string CustomizedSettingsFilePath
        {
            get
            {
                // Only the first placeholder found, checked in this order, is expanded; for
                // example %AppData%\Data\settings.xml becomes the roaming application data folder
                // followed by \Data\settings.xml. The stored value stays unexpanded, so each read
                // expands it again.
                if (m_CustomizedSettingsFilePath.IndexOf("%AppData%") > -1)
                    return m_CustomizedSettingsFilePath.Replace("%AppData%", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                else if (m_CustomizedSettingsFilePath.IndexOf("%MyDocuments%") > -1)
                    return m_CustomizedSettingsFilePath.Replace("%MyDocuments%", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                else if (m_CustomizedSettingsFilePath.IndexOf("%MyDesktop%") > -1)
                    return m_CustomizedSettingsFilePath.Replace("%MyDesktop%", Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                else
                    return m_CustomizedSettingsFilePath;
            }
            set
            {
                m_CustomizedSettingsFilePath = value;
                // An empty path stands for the default settings file, whose folder is not made here.
                if (string.IsNullOrEmpty(value))
                    return;
                // The value is a file path, so Parent of this DirectoryInfo is the folder holding
                // the file; for D:\Data\settings.xml it is D:\Data. The getter's expanded path is
                // used, so placeholders are resolved before the folder is created.
                DirectoryInfo fileInfo = new DirectoryInfo(CustomizedSettingsFilePath);
                string dirName = fileInfo.Parent.FullName;
                if (!Directory.Exists(dirName))
                {
                    Directory.CreateDirectory(dirName);
                    // Checked again because the folder must exist before the settings file can
                    // live there; if it still does not exist, the user sees an error box and the
                    // application is told to exit.
                    if (!Directory.Exists(dirName))
                    {
                        MessageBox.Show(null, GetResources.Res("DesktopStart.ConfigFolderWrong"),
                            prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.
                            StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        
                        Application.Exit();
                    }
                }
            }
        }

        public static string SettingsFilePath
        {
            get
            {
                // With no custom path, the default is the built-in per-user folder, not
                // CustomizedConfigurationFolder, combined with DefaultSettingsFileName.
                if (string.IsNullOrEmpty(CustomizedSettingsFilePath))
                {
                    if (m_ConfigurationFolderUser.LastIndexOf("%AppData%") > -1)
                        return Path.Combine(m_ConfigurationFolderUser.
                            Replace("%AppData%", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)), DefaultSettingsFileName);
                    else if (m_ConfigurationFolderUser.LastIndexOf("%Desktop%") > -1)
                        return Path.Combine(m_ConfigurationFolderUser.
                            Replace("%Desktop%", Environment.GetFolderPath(Environment.SpecialFolder.Desktop)), DefaultSettingsFileName);
                    else if (m_ConfigurationFolderUser.LastIndexOf("%MyDocuments%") > -1)
                        return Path.Combine(m_ConfigurationFolderUser.
                            Replace("%MyDocuments%", Environment.GetFolderPath(Environment.SpecialFolder.Personal)), DefaultSettingsFileName);
                    else
                        return Path.Combine(m_ConfigurationFolderUser, DefaultSettingsFileName);
                }
                else
                    return CustomizedSettingsFilePath;
            }
        }

        public static string ConfigurationFolderUser
        {
            get
            {
                // A non-empty CustomizedConfigurationFolder replaces the per-user folder used for
                // the user config file.
                if (string.IsNullOrEmpty(CustomizedConfigurationFolder))
                    return m_ConfigurationFolderUser;
                else
                    return CustomizedConfigurationFolder;
            }
        }

        public static string ConfigurationFolderAll
        {
            get { return m_ConfigurationFolderAll; }
        }
     
        /// <summary>
        /// Liefert den Produktnamen aus den Ressourcen
        /// </summary>
        public static string ApplicationName
        {
            get
            {
                return GetResources.Res("ProductName");
           }
        }

        /// <summary>
        /// Liefert einen Wert aus dem Hashtable mit den Konfigurationswerten.
        /// </summary>
        /// <param name="key">Der Schlüssel</param>
        /// <returns>Rückgabewert aus der Konfigurationsliste</returns>
        public static string GetValueAsString (string key)
        {
            return GetValueAsString(key, true);
        }

        /// <summary>
        /// Gives the stored string, or an empty string when the key is absent or its value is null
        /// or empty. A failed read, such as a non-string value failing the cast or no table loaded
        /// yet, is caught and logged as a warning when logError is true. It also yields an empty
        /// string, so callers cannot tell a missing key from a failed read.
        /// </summary>
        public static string GetValueAsString(string key, bool logError)
        {
            try
            {
                string val = string.Empty;
                if (m_config.ContainsKey(key))
                    val = (string)m_config[key];

                if (string.IsNullOrEmpty(val))
                {
                    return string.Empty;
                }
                return val;
            }
            catch (Exception e)
            {
                if(logError)
                {
                    vCCException.LogError (vCCExceptionType.Warning,e,vCCExceptionSource.vCC,"Warning","Invalid configuration value '" + key + "' - could not read value.");
                }
                return string.Empty;
            }
        }

        public static bool GetValueAsBoolean(string key)
        {
            return GetValueAsBoolean(key,true);
        }

        /// <summary>
        /// A missing or empty value gives false. Other values go through Convert.ToBoolean, which
        /// accepts only true or false, in any letter case and with surrounding blanks. A value such
        /// as yes or 1 throws FormatException, which is logged when logError is true and also gives
        /// false.
        /// </summary>
        public static bool GetValueAsBoolean(string key,bool logError)
        {
            try
            {
                string val = string.Empty;
                if (m_config.ContainsKey(key))
                    val = (string)m_config[key];

                if (string.IsNullOrEmpty(val))
                {
                    return false;
                }
                else
                {
                    return Convert.ToBoolean(val);
                }
            }
            catch (Exception e)
            {
                if (logError)
                {
                    vCCException.LogError(vCCExceptionType.Warning, e, vCCExceptionSource.vCC, "Warning", 
                        "Invalid configuration value '" + key + "' - could not read value.");
                }
                return false;
            }
        }
        /// <summary>
        /// Ersetzt den Wert eines Schlüssels.
        /// </summary>
        public static void ReplaceConfigValue(string key, string newValue)
        {
            ReplaceConfigValue(key, newValue, true);
        }

        /// <summary>
        /// The Hashtable indexer overwrites an existing key or adds a new one, so this also inserts
        /// keys that were never loaded. It throws only when no table is loaded or the key is null,
        /// and that error is logged, not rethrown.
        /// </summary>
        public static void ReplaceConfigValue(string key, string newValue, bool logError)
        {
            try
            {
                m_config[key] = newValue;
            }
            catch (Exception e)
            {
                if(logError)
                {
                    vCCException.LogError(vCCExceptionType.Warning, e, vCCExceptionSource.vCC, "Warning",
                        "Invalid configuration value '" + key + "' - could not replace value.");
                }
            }
        }

        /// <summary>
        /// Makes sure the user folder exists, then maps either CustomizedConfigurationFile, taken
        /// as given, or a fixed file name in that folder as a single-file exe configuration, so its
        /// ConnectionStrings section can be read.
        /// </summary>
        public static System.Configuration.Configuration GetConfigurationFileForUser()
        {
            if (!Directory.Exists(ConfigurationFolderUser))
                Directory.CreateDirectory(ConfigurationFolderUser);

            string configFile;
            if (string.IsNullOrEmpty(CustomizedConfigurationFile))
                configFile = Path.Combine(ConfigurationFolderUser, "jalraLia.config");
            else
                configFile = CustomizedConfigurationFile;

            ExeConfigurationFileMap _configFileMap = new ExeConfigurationFileMap();
            _configFileMap.ExeConfigFilename = configFile;
            return ConfigurationManager.OpenMappedExeConfiguration(_configFileMap,ConfigurationUserLevel.None);
        }

        /// <summary>
        /// Works like GetConfigurationFileForUser but for the machine-wide folder; no custom file
        /// can replace this one.
        /// </summary>
        public static System.Configuration.Configuration GetConfigurationFileForAll()
        {
            if (!Directory.Exists(ConfigurationFolderAll))
                Directory.CreateDirectory(ConfigurationFolderAll);

            string configFile = Path.Combine(ConfigurationFolderAll, "jalraLia.config");
            ExeConfigurationFileMap _configFileMap = new ExeConfigurationFileMap();
            _configFileMap.ExeConfigFilename = configFile;
            return ConfigurationManager.OpenMappedExeConfiguration(_configFileMap, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// A non-empty instanceName overrides the profile's current connection and is written back
        /// to the profile; otherwise the profile's current connection is used.
        /// </summary>
        public static void LoadConfiguration(string instanceName)
        {
            System.Configuration.Configuration configUser = GetConfigurationFileForUser();
            System.Configuration.Configuration configAll = GetConfigurationFileForAll();
            
            ConnectionStringsSection connectionsSectionUser = 
                configUser.ConnectionStrings;
            ConnectionStringsSection connectionsSectionAll = configAll.ConnectionStrings;

            string connName = ProfileData.GetValueAsString(ProfileKeys.CurrentConnection);
            string connStr = string.Empty;
            EnvironmentType type = EnvironmentType.Database;
            
            if (!string.IsNullOrEmpty(instanceName))
            {
                connName = instanceName;
                ProfileData.SetValue(ProfileKeys.CurrentConnection,connName);
            }

            // Names are compared without regard to case, with vCC: put in front, so instance Test
            // matches vCC:Test or VCC:TEST. The user entry wins. The all-users file is searched
            // only when no user entry matched or the match had an empty connection string.
            foreach (ConnectionStringSettings cs in connectionsSectionUser.ConnectionStrings)
            {
                if (cs.Name.ToLower() == "vcc:" + connName.ToLower())
                {
                    connStr = cs.ConnectionString;
                    type = GetEnvDataFromConnection(cs).Type;
                    break;
                }
            }
            if(string.IsNullOrEmpty(connStr))
            {
                foreach (ConnectionStringSettings cs in connectionsSectionAll.ConnectionStrings)
                {
                    if (cs.Name.ToLower() == "vcc:" + connName.ToLower())
                    {
                        connStr = cs.ConnectionString;
                        type = GetEnvDataFromConnection(cs).Type;
                        break;
                    }
                }
            }
            // type stays Database when nothing matched. For a file connection, whose File variants
            // GetEnvDataFromConnection reports as File, the connection string is a settings-file
            // path. Each placeholder kind in it is expanded, and assigning it to
            // CustomizedSettingsFilePath creates its folder. The string passed on then becomes
            // Offline.
            if(type == EnvironmentType.File)
            {
                if (connStr.IndexOf("%AppData%") > -1)
                    connStr = connStr.Replace("%AppData%",
                        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));

                if (connStr.IndexOf("%Desktop%") > -1)
                    connStr = connStr.Replace("%Desktop%",
                        Environment.GetFolderPath(Environment.SpecialFolder.Desktop));

                if (connStr.IndexOf("%MyDocuments%") > -1)
                    connStr = connStr.Replace("%MyDocuments%",
                        Environment.GetFolderPath(Environment.SpecialFolder.Personal));

                CustomizedSettingsFilePath = connStr;
                connStr = "Offline";
            }
            LoadConfiguration(connStr, connName);
        }
        /// <summary>
        /// Sets the connection parameters in the static Hashtable ConfigValues
        /// needed to read remaining configuration data from the database
        /// </summary>
        public static void LoadConfiguration(string connStr, string connName)
        {
            // Replaces any earlier table, so values set through ReplaceConfigValue are lost on
            // reload. The two connection keys go in first, then every appSettings key of the
            // running application's own config. Hashtable.Add throws on a duplicate, so
            // appSettings must not contain vCCConnection or vCCDbConnection.
            m_config = new Hashtable();
            m_config.Add("vCCConnection", connName);
            m_config.Add("vCCDbConnection", connStr);
            ActiveConnectionName = connName;
            foreach (string key in ConfigurationManager.AppSettings.AllKeys)
            {
                string value = ConfigurationManager.AppSettings[key];
                m_config.Add(key, value);
            }
        }

        /// <summary>
        /// User entries are marked UseForAll false and all-users entries true, so a name present in
        /// both files appears twice. The prefix test here is case-sensitive. The final order comes
        /// from EnvironmentParams's own comparison.
        /// </summary>
        public static List<EnvironmentParams> LoadConnectionsToList()
        {
            List<EnvironmentParams> result = new List<EnvironmentParams>();
            System.Configuration.Configuration configUser = GetConfigurationFileForUser();
            System.Configuration.Configuration configAll = GetConfigurationFileForAll();

            ConnectionStringsSection connectionsSectionUser = configUser.ConnectionStrings;
            ConnectionStringsSection connectionsSectionAll = configAll.ConnectionStrings;

            for (int i = 0; i < connectionsSectionUser.ConnectionStrings.Count; i++)
            {
                ConnectionStringSettings setting = connectionsSectionUser.ConnectionStrings[i];
                if (setting.Name.StartsWith("vCC:"))
                {
                    EnvironmentParams param = GetEnvDataFromConnection(setting);
                    param.UseForAll = false;
                    result.Add(param);
                }
            }

            for (int i = 0; i < connectionsSectionAll.ConnectionStrings.Count; i++)
            {
                ConnectionStringSettings setting = connectionsSectionAll.ConnectionStrings[i];
                if (setting.Name.StartsWith("vCC:"))
                {
                    EnvironmentParams param = GetEnvDataFromConnection(setting);
                    param.UseForAll = true;
                    result.Add(param);
                }
            }
            result.Sort();
            return result;
        }

        /// <summary>
        /// Drops the first four characters, the prefix, so vCC:Test gives the name Test.
        /// ProviderName is parsed as an EnvironmentType name ignoring case; an empty one leaves
        /// Type at EnvironmentParams's default, and an unknown one throws ArgumentException.
        /// </summary>
        private static EnvironmentParams GetEnvDataFromConnection(ConnectionStringSettings cs)
        {
            string name = cs.Name.Remove(0, 4);
            EnvironmentParams param = new EnvironmentParams();
            param.EnvironmentName = name;
            param.ConnectionString = cs.ConnectionString;
            if(!string.IsNullOrEmpty(cs.ProviderName))
                param.Type = (EnvironmentType)Enum.Parse(typeof(EnvironmentType), cs.ProviderName, true);

            // The File variants are folded into File, with the variant kept as the protection
            // mode; plain File is given WINDOWS_SID.
            if (param.Type == EnvironmentType.FileWin)
            {
                param.ProtectionMode = EnvironmentProtection.WINDOWS_SID;
                param.Type = EnvironmentType.File;
            }
            else if (param.Type == EnvironmentType.FileStd)
            {
                param.ProtectionMode = EnvironmentProtection.STANDARD_PASSWORD;
                param.Type = EnvironmentType.File;
            }
            else if (param.Type == EnvironmentType.FilePwd)
            {
                param.ProtectionMode = EnvironmentProtection.USER_PASSWORD;
                param.Type = EnvironmentType.File;
            }
            else if (param.Type == EnvironmentType.File)
            {
                param.ProtectionMode = EnvironmentProtection.WINDOWS_SID;
            }
            return param;
        }

		/// <summary>
		/// Clears the configuration table, then parses the given file; a missing or malformed file
		/// throws from Load after the table has already been cleared.
		/// </summary>
		public static void LoadConfigurationFromXml(string filename)
		{
			m_config = new Hashtable();			
			XmlDataDocument xmldoc = new XmlDataDocument();
			xmldoc.Load(filename);
		}
      
		/// <summary>
		/// Zeigt an ob Anwendung als Remotedesktop läuft
		/// </summary>
		public static bool RemoteDesktop
		{
			get {return m_RemoteDesktop;}
			set	{m_RemoteDesktop = value;}
		}

		public static bool FileMode
		{
			get {return m_FileMode;}
			set {m_FileMode = value;}
		}

        public static bool OfflineMode
        {
            get { return m_Offline; }
            set { m_Offline = value; }
        }

        public static bool ShowTreeNodeInfo 
        {
            get { return m_ShowTreeNodeInfo; }
            set { m_ShowTreeNodeInfo = value; }
        }
        
        public static string HelpFile
        {
            get 
            {
                // Read from resources on first use and cached; an empty resource value is fetched
                // again on every read.
                if (string.IsNullOrEmpty(m_HelpFile))
                    m_HelpFile = GetResources.Res("MainHelpFile");
                return m_HelpFile; 
            }
        }
	}
}
