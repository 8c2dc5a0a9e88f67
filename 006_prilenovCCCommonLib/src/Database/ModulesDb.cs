/*
 * Reads and writes module records through stored procedures on a database provider, and keeps a
 * process-wide cache of custom and deactivated modules. GetCustomModules fills both cached lists
 * from one query, and GetDeactivatedModules reuses that same load. Each write that changes module
 * rows (insert, delete, user assignment, status) clears both lists afterwards, so the next read
 * queries the database again. The installer methods read and save per-module scheme versions. They
 * use the default provider, one built from a connection string, or one passed in, and do not touch
 * the cache.
 */
using System;
using System.Data;
using System.Collections.Generic;

using prileno.CommonLib.Helper;
using prileno.CommonLib.Provider.Database;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.Configuration;

namespace prileno.vCCCommonLib.Database
{
    public class ModulesDb
    {
        #region Global Variables

        /// <summary>
        /// Both lists are static and shared by all callers, and null means not loaded. They are
        /// assigned together in GetCustomModules and cleared together in ResetCache.
        /// </summary>
        static List<ListOfValues> m_CustomModules;
        static List<ListOfValues> m_DeactivatedModules;        

        #endregion
        #region Private Methods
        /// <summary>
        /// Clears each list before dropping it, so a caller still holding a list returned from the
        /// cache sees it emptied.
        /// </summary>
        static void ResetCache()
        {
            if (m_CustomModules != null)
            {
                m_CustomModules.Clear();
                m_CustomModules = null;
            }
            if (m_DeactivatedModules != null)
            {
                m_DeactivatedModules.Clear();
                m_DeactivatedModules = null;
            }
        }
        #endregion

        #region Public Methods for customer modules
        /// <summary>
        /// Registers a module by DLL name (up to 100 characters) and user name (up to 255), then
        /// drops the cache.
        /// </summary>
        public static void InsertCustomModule(string dllName, string userName)
        {
            IDbProvider myDbProvider = GetDbProvider.GetProvider();

            myDbProvider.SetCommand("vCCInsertCustomModule");
            myDbProvider.AddParameter("@Dllname", DbType.String, 100, dllName);
            myDbProvider.AddParameter("@Username", DbType.String, 255, userName);
            myDbProvider.ExecuteNonQuery();

            myDbProvider.CloseConnection();

            ResetCache();
        }

        public static void DeleteCustomModule(int id)
        {
            IDbProvider myDbProvider = GetDbProvider.GetProvider();

            myDbProvider.SetCommand("vCCDeleteCustomModule");
            myDbProvider.AddParameter("@Id", DbType.Int32, 4, id);
            myDbProvider.ExecuteNonQuery();

            myDbProvider.CloseConnection();

            ResetCache();
        }

        /// <summary>
        /// Sets the OnlyForUser value of the module row whose Id is the one read by
        /// GetCustomModules.
        /// </summary>
        public static void UpdateCustomModule(int id, string onlyForUser)
        {
            IDbProvider myDbProvider = GetDbProvider.GetProvider();

            myDbProvider.SetCommand("vCCSetModuleUser");
            myDbProvider.AddParameter("@Id", DbType.Int32, 4, id);
            myDbProvider.AddParameter("@OnlyForUser", DbType.String, 255, onlyForUser);
            myDbProvider.ExecuteNonQuery();

            myDbProvider.CloseConnection();

            ResetCache();
        }

        /// <summary>
        /// Once loaded, returns the cached list itself rather than a copy, so a caller that changes
        /// it changes what every later caller sees until the next reset.
        /// </summary>
        public static List<ListOfValues> GetCustomModules()
        {
            // use caching
            if (m_CustomModules != null)
            {
                return m_CustomModules;
            }

            // One pass over vCCGetCustomModules fills both lists. A row can land in both: an
            // inactive custom module appears in the deactivated list and in the custom list.
            ListOfValues tmpValues = null;
            List<ListOfValues> customModules = new List<ListOfValues>();
            List<ListOfValues> deactivatedModules = new List<ListOfValues>();
            IDbProvider myDbProvider = GetDbProvider.GetProvider();

            myDbProvider.SetCommand("vCCGetCustomModules");

            myDbProvider.ExecuteReader();
            while (myDbProvider.ReadNextRow())
            {
                if (!myDbProvider.GetBooleanFromReader("Active")) // store inactive modules in separate list
                {
                    if (deactivatedModules == null)
                    {
                        deactivatedModules = new List<ListOfValues>();
                    }
                    // Deactivated entries carry only Id and DllName.
                    tmpValues = new ListOfValues(myDbProvider.GetInt32FromReader("Id"), myDbProvider.GetStringFromReader("DllName"));
                    deactivatedModules.Add(tmpValues);
                }
                if (myDbProvider.GetBooleanFromReader("Custom"))
                {
                    // Custom entries store Active as text via bool.ToString, so it reads "True" or
                    // "False", and carry OnlyForUser in ExtensionObject.
                    tmpValues = new ListOfValues(myDbProvider.GetInt32FromReader("Id"), myDbProvider.GetStringFromReader("DllName"), myDbProvider.GetBooleanFromReader("Active").ToString());
                    tmpValues.ExtensionObject = myDbProvider.GetStringFromReader("OnlyForUser");
                    customModules.Add(tmpValues);
                }
            }

            myDbProvider.CloseReader();
            myDbProvider.CloseConnection();

            // Assigned only after the reader and connection are closed, so an exception while
            // reading leaves the cache unloaded.
            m_DeactivatedModules = deactivatedModules;
            m_CustomModules = customModules;

            return customModules;
        }

        /// <summary>
        /// m_CustomModules serves as the loaded flag because both lists are assigned together. When
        /// nothing is loaded, the full load runs and its deactivated list is returned.
        /// </summary>
        public static List<ListOfValues> GetDeactivatedModules()
        {
            // use caching
            if (m_CustomModules != null)
            {
                return m_DeactivatedModules;
            }

            // reuse from GetCustomModules
            GetCustomModules();

            return m_DeactivatedModules;
        }

        /// <summary>
        /// The three overloads differ only in where the provider comes from: an explicit connection
        /// string, the configured default, or a provider passed in.
        /// </summary>
        public static void SetModuleStatus(string connectionString, string dllName, bool custom, bool active)
        {
            SetModuleStatus(GetDbProvider.GetProvider(connectionString), dllName, custom, active);
        }

        public static void SetModuleStatus(string dllName, bool custom, bool active)
        {
            SetModuleStatus(GetDbProvider.GetProvider(), dllName, custom, active);
        }

        /// <summary>
        /// Sends custom and active as booleans to vCCSetModuleStatus keyed by DLL name. The
        /// connection is closed here, including that of a provider passed in, and the cache is
        /// dropped.
        /// </summary>
        public static void SetModuleStatus(IDbProvider myDb, string dllName, bool custom, bool active)
        {
            myDb.SetCommand("vCCSetModuleStatus");
            myDb.AddParameter("@DllName", DbType.String, 100, dllName);
            myDb.AddParameter("@Custom", DbType.Boolean, 1, custom);
            myDb.AddParameter("@Active", DbType.Boolean, 1, active);
            myDb.ExecuteNonQuery();

            myDb.CloseConnection();

            ResetCache();
        }

        #endregion

        #region Public Methods for installer

        public static List<ModuleVersion> GetModuleSchemeInfos()
        {
            IDbProvider myDb = GetDbProvider.GetProvider();
            return GetModuleSchemeInfos(myDb);
        }

        public static List<ModuleVersion> GetModuleSchemeInfos(string connectionString)
        {
            IDbProvider myDb = GetDbProvider.GetProvider(connectionString);
            return GetModuleSchemeInfos(myDb);
        }

        /// <summary>
        /// Each row's ModuleId is cast straight onto the ModuleTypes enum by numeric value, and
        /// ModuleVersion is kept as text. An empty result gives an empty list.
        /// </summary>
        public static List<ModuleVersion> GetModuleSchemeInfos(IDbProvider myDb)
        {
            List<ModuleVersion> schemeInfoList = new List<ModuleVersion>();

            myDb.SetCommand("vCCGetModuleSchemeInfos");
            myDb.ExecuteReader();
            while (myDb.ReadNextRow())
            {
                ModuleVersion schemeInfo = new ModuleVersion();
                schemeInfo.ModuleType = (ModuleTypes)myDb.GetInt32FromReader("ModuleId");
                schemeInfo.Version = myDb.GetStringFromReader("ModuleVersion");
                schemeInfoList.Add(schemeInfo);
            }

            myDb.CloseConnection();

            return schemeInfoList;
        }

        /// <summary>
        /// Returns the version from the first row only, or an empty string when the module has no
        /// stored row.
        /// </summary>
        public static string GetRegisteredModuleVersion(ModuleTypes moduleType)
        {
            string moduleVersion = string.Empty;
            IDbProvider myDb = GetDbProvider.GetProvider();

            myDb.SetCommand("vCCGetModuleSchemeInfo");
            myDb.AddParameter("@ModuleId", DbType.Int32, 4, (int)moduleType);
            myDb.ExecuteReader();
            if (myDb.ReadNextRow())
            {
                moduleVersion = myDb.GetStringFromReader("ModuleVersion");
            }
            myDb.CloseConnection();

            return moduleVersion;
        }

        /// <summary>
        /// Stores the version with an "Update:" prefix, so installed version 2.1 is saved as
        /// "Update:2.1", and GetRegisteredModuleVersion then returns that prefixed text.
        /// </summary>
        public static void RegisterModuleUpdate(ModuleTypes moduleType, string installedVersion, string connectionString)
        {
            RegisterModuleVersion(moduleType, "Update:" + installedVersion, connectionString);
        }

        /// <summary>
        /// Opens the connection explicitly with the same connection string before saving. Unlike
        /// the status methods, this does not reset the module cache.
        /// </summary>
        public static void RegisterModuleVersion(ModuleTypes moduleType, string moduleVersion, string connectionString)
        {
            IDbProvider myDb = GetDbProvider.GetProvider(connectionString);
            myDb.OpenConnection(connectionString);

            myDb.SetCommand("vCCSaveModuleSchemeInfo");
            myDb.AddParameter("@ModuleId", DbType.Int32, 4, (int)moduleType);
            myDb.AddParameter("@ModuleVersion", DbType.String, 50, moduleVersion);
            myDb.AddParamLastUpdateBy();
            myDb.ExecuteNonQuery();
            myDb.CloseConnection();
        }

        #endregion
    }
}
