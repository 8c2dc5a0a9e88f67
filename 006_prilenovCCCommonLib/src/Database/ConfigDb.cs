using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Collections;
using System.Xml.Serialization;
using prileno.CommonLib.Provider.Database;
using prileno.CommonLib.License;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.ModuleAccess;

namespace prileno.vCCCommonLib.Database
{
    /// <summary>
    /// This class is used for accessing the configuration data stored in vCCConfiguration
    /// </summary>
    public class ConfigDb
    {
        public enum SqlLoginMode
        {
            Unknown = 0,
            Mixed = 1,
            WindowsAuth = 2
        }

        #region members
        public static string CurrentUserName = string.Empty;
        public static string CurrentVersion = string.Empty;
        private static bool VersionOlder7 = false;
        public static bool StoreLicenseUnderLocalMachine = false;
        #endregion
        #region public methods

        /// <summary>
        /// Determines the Login Mode
        /// </summary>
        /// <returns>A ConfigDb.SqlLoginMode enum</returns>
        public SqlLoginMode GetDatabaseLoginMode(IDbProvider prov)
        {
            string mode = "";
            try
            {
                // xp_loginconfig returns rows of configuration names and values. Only the first
                // row's config_value is read.
                prov.SetCommand("xp_loginconfig");
                prov.ExecuteReader();
                if (prov.ReadNextRow())
                {
                    mode = prov.GetStringFromReader("config_value");
                }
                // Exceptions are swallowed here, and the connection is not closed if the reader
                // throws. Any failure leaves mode empty, which maps to Unknown.
                prov.CloseConnection();
            }
            catch (Exception)
            {
            }

            if (string.IsNullOrEmpty(mode))
            {
                return SqlLoginMode.Unknown;
            }
            // Matching ignores case; any other text maps to Unknown.
            if (mode.ToLower() == "mixed")
            {
                return SqlLoginMode.Mixed;
            }
            if (mode.ToLower() == "windows authentication")
            {
                return SqlLoginMode.WindowsAuth;
            }
            return SqlLoginMode.Unknown;
        }

        /// <summary>
        /// This method reads the required version from the scheme info and returns it.
        /// </summary>
        public static string GetSchemeInfo()
        {
            var dbConn = GetDbProvider.GetProvider();
            return GetSchemeInfo(dbConn);
        }

        public static string GetSchemeInfo(string connectionString)
        {
            var dbConn = GetDbProvider.GetProvider(connectionString);
            return GetSchemeInfo(dbConn);
        }

        public static string GetSchemeInfo(IDbProvider prov)
        {
            // Returns an empty string when there is no row or any exception occurs. Callers cannot
            // tell a failure from a missing version.
            string version = "";
            try
            {
                prov.SetCommand("vCCSelectSchemeInfo");
                prov.ExecuteReader();
                if (prov.ReadNextRow())
                {
                    version = prov.GetStringFromReader("RequiredVersion");
                }
                prov.CloseConnection();
            }
            catch (Exception)
            {
            }
            return version;
        }

        /// <summary>
        /// This method saves a particular config entry with the specified value. If the entry exists
        /// it gets updated, otherwise it will get inserted.
        /// </summary>
        public static void SaveConfigurationValue(string connectionString, PreferencesTypes configKey, string configValue)
        {
            SaveConfigurationValue(GetDbProvider.GetProvider(connectionString), configKey, configValue,
                                   PreferencesPageTypes.Global);
        }
        /// <summary>
        /// This method saves a particular config entry with the specified value. If the entry exists
        /// it gets updated, otherwise it will get inserted.
        /// </summary>
        public static void SaveConfigurationValue(IDbProvider prov, PreferencesTypes configKey, string configValue, PreferencesPageTypes type)
        {
            // In offline-mode saving of preferences is disabled!
            if (GetXmlConfiguration.OfflineMode)
                return;

            try
            {
                prov.SetCommand("vCCUpdateConfigValue");

                prov.AddParameter("@ConfigKey", DbType.String, 150, configKey.ToString());

                prov.AddParameterLargeText("@ConfigValue", configValue);
                prov.AddParameter("@Username", DbType.String, 255,
                                   type == PreferencesPageTypes.Global ? String.Empty : CurrentUserName);
                prov.AddParamLastUpdateBy();
                prov.ExecuteNonQuery();
            }
            finally
            {
                prov.CloseConnection();
            }
        }

        /// <summary>
        /// This method saves a particular config entry with the specified value in the vCCSettings.xml
        /// </summary>
        private static void SaveConfigurationValueInFile(PreferencesTypes configKey, string configValue)
        {
            // The core licence never goes into the settings XML. It is routed to the profile
            // store.
            if (configKey == PreferencesTypes.CoreLicense)
            {
                ProfileData.SetValue(ProfileKeys.License, configValue);
                return;
            }

            try
            {
                var filePath = GetXmlConfiguration.SettingsFilePath;
                var doc = GetXmlConfiguration.SettingsFile;

                // Check document exists, if not return
                if (doc == null)
                    return;

                // The indexer returns only the first child element named "Preferences". It is
                // created when absent, and each key is kept as an attribute on it.
                XmlNode preferencesNode = doc.DocumentElement["Preferences"];
                if (preferencesNode == null)
                {
                    preferencesNode =
                        doc.DocumentElement.AppendChild(
                            doc.CreateElement("Preferences"));
                }

                if (preferencesNode.Attributes[configKey.ToString()] == null)
                {
                    var attr = doc.CreateAttribute(configKey.ToString());
                    attr.Value = configValue;
                    preferencesNode.Attributes.Append(attr);
                }
                else
                {
                    preferencesNode.Attributes[configKey.ToString()].Value = configValue;
                }

                // The whole document is written back each time a value is saved. Errors are logged
                // rather than thrown, so callers get no failure signal.
                doc.Save(filePath);
            }
            catch (Exception vCCExp)
            {
                vCCException.LogError(vCCExceptionType.Error, vCCExp, vCCExceptionSource.vCC, "Error saving configuration value '" + configKey.ToString() + "'", false);
            }
        }

        /// <summary>
        /// This method saves a particular config entry with the specified value. If the entry exists
        /// it gets updated, otherwise it will get inserted.
        /// </summary>
        public static void SaveConfigurationValue(PreferencesTypes configKey, string configValue, PreferencesPageTypes type)
        {
            // first update the config singleton
            GetPreferences.UpdateConfigValue(configKey.ToString(), configValue);

            // In offline-mode saving of preferences is disabled!
            if (GetXmlConfiguration.OfflineMode)
                return;

            // If file mode is enabled, save to file..
            if (GetXmlConfiguration.FileMode)
            {
                // Returns after the file write, so in file mode the database is never touched.
                SaveConfigurationValueInFile(configKey, configValue);
                return;
            }

            // If file mode is disabled, save to database..
            var dbConn = GetDbProvider.GetProvider();
            SaveConfigurationValue(dbConn, configKey, configValue, type);
        }

        #region SaveConfigurationValue Serializer overloads
        /// <summary>
        /// This method saves a particular config entry with the specified serialization object. If the entry exists
        /// it gets updated, otherwise it will get inserted.
        /// </summary>
        public static void SaveConfigurationValue(PreferencesTypes configKey, object configValue, Type typeOfObject, PreferencesPageTypes type)
        {
            var ms = new MemoryStream();
            var serializer = new XmlSerializer(typeOfObject);
            serializer.Serialize(ms, configValue);

            // The serialized XML is stored as Base64 text, so readers must decode Base64 before
            // deserializing with the same type.
            var out64 = Convert.ToBase64String(ms.ToArray());

            // first update the config singleton
            GetPreferences.UpdateConfigValue(configKey.ToString(), out64);

            // In offline-mode saving of preferences is disabled!
            if (GetXmlConfiguration.OfflineMode)
                return;

            // If file mode is enabled, save to file..
            if (GetXmlConfiguration.FileMode)
            {
                SaveConfigurationValueInFile(configKey, out64);
                return;
            }

            // If file mode is disabled, save to database..
            var dbConn = GetDbProvider.GetProvider();
            SaveConfigurationValue(dbConn, configKey, out64, type);
        }

        /// <summary>
        /// This method saves a particular config entry with the specified value. If the entry exists
        /// it gets updated, otherwise it will get inserted.
        /// </summary>
        public static void SaveConfigurationValue(PreferencesTypes configKey, string configValue)
        {
            // This overload saves with PreferencesPageTypes.User, so the row is tied to
            // CurrentUserName.
            SaveConfigurationValue(configKey, configValue, PreferencesPageTypes.User);
        }

        #endregion

        /// <summary>
        /// Updates the license string in the config db/file. Afterwards all component are notified to update
        /// their license information. 
        /// </summary>
        /// <param name="newLicense">New license string</param>
        /// <param name="notifyModules">Indicates if modules and core should be notified to update their license information</param>
        /// <returns>Returns TRUE if new license valid otherwise false</returns>
        public static bool UpdateLicense(string newLicense, bool notifyModules)
        {
            // Stays true when notifyModules is false, so the method then reports success without
            // any validation.
            var validNewLicense = true;
            // save the old license
            var oldLicense = ModuleAccessor.License;
            // save the new one
            SaveConfigurationValue(PreferencesTypes.CoreLicense, newLicense, PreferencesPageTypes.Global);
            //  notify core and modules to update their license information
            if (notifyModules)
                validNewLicense = ModuleAccessor.NotifyModulesNewLicense(oldLicense);
            // The new licence has already been saved, even when validNewLicense is false. The old
            // one is not restored here.
            return validNewLicense;
        }

        private static void GetCurrentVersion()
        {
            try
            {
                if (string.IsNullOrEmpty(CurrentVersion))
                {
                    // Runs only once per process while CurrentVersion is still empty. An empty
                    // result is retried on the next call.
                    CurrentVersion = ModulesDb.GetRegisteredModuleVersion(ModuleTypes.vCC);
                    if (!string.IsNullOrEmpty(CurrentVersion))
                    {
                        // Only the text before the first '.' is read, for example "6.2.1" becomes
                        // 6, which makes VersionOlder7 true. A version with no '.' throws, the
                        // exception is swallowed, and VersionOlder7 keeps its previous value.
                        string version = CurrentVersion.Substring(0, CurrentVersion.IndexOf("."));
                        var versionNum = Convert.ToInt32(version);
                        if (versionNum < 7 )
                            VersionOlder7 = true;
                        else
                            VersionOlder7 = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// This method loads all configuration values from the datbase and returns them 
        /// in a System.Collections.Hashtable object, with the configKey as keys and the
        /// config values as the values.
        /// </summary>
        public static Hashtable LoadConfigurationValues()
        {
            GetCurrentVersion();
            var configHashtable = new Hashtable();
            var dbConn = GetDbProvider.GetProvider();
            try
            {
                dbConn.SetCommand("vCCSelectAllConfigValues");
                // Before version 7 the stored procedure is called without @Username. From version
                // 7 on it always gets the parameter, using an empty string when there is no
                // current user.
                if (!VersionOlder7)
                {
                    if (!string.IsNullOrEmpty(CurrentUserName))
                    {
                        dbConn.AddParameter("@Username", DbType.String, 255, CurrentUserName);
                    }
                    else
                    {
                        dbConn.AddParameter("@Username", DbType.String, 255, string.Empty);
                    }
                }

                dbConn.ExecuteReader();
                while (dbConn.ReadNextRow())
                {
                    // Only the first row for each ConfigKey is kept, so whichever duplicate the
                    // procedure returns first wins.
                    if (!configHashtable.ContainsKey(dbConn.GetStringFromReader("ConfigKey")))
                        configHashtable.Add(dbConn.GetStringFromReader("ConfigKey"),
                                        dbConn.GetStringFromReader("ConfigValue"));
                }
                return configHashtable;
            }
            finally
            {
                dbConn.CloseConnection();
            }
        }

        /// <summary>
        /// Load a single configurations value from the database <see cref="LoadConfigurationValues"/>
        /// </summary>
        /// <param name="configKey">The config value to load.</param>
        /// <param name="userName">The username of the user for which to return the configuration.</param>
        public static string LoadConfigurationValue(string configKey, string userName)
        {
            var configValue = string.Empty;

            var dbConn = GetDbProvider.GetProvider();
            try
            {
                dbConn.SetCommand("vCCSelectConfigValue");
                dbConn.AddParameter("@ConfigKey", DbType.String, 150, configKey);
                dbConn.AddParameter("@Username", DbType.String, 255, userName);

                dbConn.ExecuteReader();
                if (dbConn.ReadNextRow())
                {
                    configValue = dbConn.GetStringFromReader("ConfigValue");
                }

                return configValue;
            }
            finally
            {
                dbConn.CloseConnection();
            }
        }

        /// <summary>
        /// This method determines the creation date of the vCCConfiguration
        /// table and returns it.
        /// </summary>
        public static DateTime GetConfigTableDate(IDbProvider prov)
        {
            try
            {
                prov.SetSqlCommand("select crDate as myDate from sysobjects where name = 'vCCConfiguration'");
                prov.ExecuteReader();
                if (prov.ReadNextRow())
                {
                    return prov.GetDateTimeFromReader("myDate");
                }
                // Falls back to the local clock when the table is not found.
                return DateTime.Now;
            }
            finally
            {
                prov.CloseConnection();
            }
        }

        /// <summary>
        /// This method determines the creation date of the vCCConfiguration
        /// table and returns it.
        /// </summary>
        public static DateTime GetConfigTableDate()
        {
            var dbConn = GetDbProvider.GetProvider();
            return GetConfigTableDate(dbConn);
        }

        /// <summary>
        /// This method returns the current DB-DateTime
        /// </summary>
        public static DateTime GetCurrentDBDate(IDbProvider prov)
        {
            try
            {
                prov.SetSqlCommand("select getutcdate() as currentdate");
                prov.ExecuteReader();
                if (prov.ReadNextRow())
                {
                    // The ticks are rewrapped as a Utc DateTime because getutcdate returns UTC but
                    // the reader yields an Unspecified kind.
                    return new DateTime(prov.GetDateTimeFromReader("currentdate").Ticks, DateTimeKind.Utc);
                }

                return DateTime.UtcNow;
            }
            finally
            {
                prov.CloseConnection();
            }
        }

        /// <summary>
        /// This method returns the current DB-DateTime
        /// </summary>
        public static DateTime GetCurrentDBDate()
        {
            // File mode has no database, so the local UTC clock is used.
            if (GetXmlConfiguration.FileMode)
                return DateTime.UtcNow;

            var dbConn = GetDbProvider.GetProvider();
            return GetCurrentDBDate(dbConn);
        }

        public static bool IsRequiredVersion(string currentVersion)
        {
            var requiredVersion = "";

            var dbConn = GetDbProvider.GetProvider();
            // Unlike GetSchemeInfo, database errors here propagate, and the connection stays open
            // if the reader throws.
            dbConn.SetCommand("vCCSelectSchemeInfo");
            dbConn.ExecuteReader();
            if (dbConn.ReadNextRow())
            {
                requiredVersion = dbConn.GetStringFromReader("RequiredVersion");
            }
            dbConn.CloseConnection();

            // check if one of the both is empty
            if (requiredVersion == string.Empty || currentVersion == string.Empty)
                return false;

            // we need to check the scheme update matches the vCC-version (service requests!)
            var comparison = currentVersion.CompareTo(requiredVersion);
            // current version older than the required
            if (comparison < 0)
                return false;

            // the current version is higher but it could be a service request
            if (comparison > 0)
            {
                // remove the service request version, so that we can check if base version matches
                currentVersion = currentVersion.Remove(currentVersion.Length - 4, 4);

                // The comparison is ordinal string comparison, not numeric. The last 4 characters
                // are treated as the service-request suffix, so a higher version passes only if
                // the shortened string is a prefix of the required one. A version shorter than 4
                // characters throws.
                if (!requiredVersion.StartsWith(currentVersion))
                    return false;
            }

            return true;
        }

        #endregion
    }
}
