using System;
using System.Collections.Generic;
using System.Text;
using System.Resources;
using System.Reflection;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Helper;
using prileno.vCCAPI.Modules;
using prileno.CommonLib.License;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory;
using API = prileno.vCCAPI;

namespace prileno.vCCResources
{
    /// <summary>
    /// Provides access to resources for the implemented module and also contains the information for the add/remove software information.
    /// </summary>
    public class ModuleStructure : IModule, IModuleChangeLogs, IModuleInstall, IDisposable
    {
        #region ** Local Members **

        /// <value>
        /// ResourceManager for handling main resource file
        /// </value>
        private ResourceManager m_ResourceManager;
        /// <value>
        /// ResourceManager for handling the resource file for the ChangeLogs
        /// </value>
        private ResourceManager m_ChangeLogs;
        #endregion //End *** Local Members ***

        #region ** Constructors & Destructors **

        /// <summary>
        /// Constructor. Initializes the resourcemanager.
        /// </summary>
        public ModuleStructure()
        {
            m_ResourceManager = GetResources.Resource;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            if (m_ResourceManager != null)
            {
                m_ResourceManager.ReleaseAllResources();
                // After Dispose, ModuleName and ModuleDescription throw, because they dereference
                // this field.
                m_ResourceManager = null;
            }
        }
        #endregion End ** Constructors & Destructors **

        #region ** Properties **

        /// <summary>
        /// The Managed name for the module structure xml file. If more than one file is needed for the XmlFileStructures, they are all listed in this array.
        /// </summary>
        public string[] ModuleStructXmlName
        {
            get
            {
                // This holds a single entry. To add more structure files, enlarge the array.
                string[] res = new string[1];
                res[0] = "prileno.vCCResources.ModuleStructure_jalraLia.xml";
                return res;
            }
        }
        /// <summary>
        /// Accessor to the included resourcemanager
        /// </summary>
        public ResourceManager ResourceManager
        {
            get { return m_ResourceManager; }
        }
        /// <summary>
        /// Accessor to retrieve name of the module
        /// </summary>
        public string ModuleName
        {
            get { return m_ResourceManager.GetString("ModuleName"); }
        }
        /// <summary>
        /// Accessor to function to retrieve short description of the module
        /// </summary>
        public string ModuleDescription
        {
            get { return m_ResourceManager.GetString("ModuleDescription"); }
        }
        /// <summary>
        /// Returns a ResourceManager for the ChangeLogs resource file built into the module.
        /// </summary>
        /// <returns>ResourceManager</returns>
        public ResourceManager ChangeLogResources
        {
            get
            {
                if (m_ChangeLogs == null)
                {
                    // The manager is created on first use, with base name
                    // "prileno.vCCResources.ChangeLogs" in this assembly. Later calls return the
                    // same instance.
                    m_ChangeLogs = new ResourceManager("prileno.vCCResources.ChangeLogs", Assembly.GetExecutingAssembly());
                }

                return m_ChangeLogs;
            }
        }

        #endregion End ** Properties **

        #region ** IModuleStructure Methods **

        /// <summary>
        /// Check the existing version of the module in the database. If not existing in the database, the installation is
        /// a 'Create' operation, otherwise the module is loaded and this function is called to retrieve if the installation
        /// should be a full install, upgrade, fix or if the module is a newer version than the installer.
        /// </summary>
        /// <param name="installedVersion"></param>
        /// <returns>Validation</returns>
        public InstallValidation CheckModuleVersion(string installedVersion)
        {
            string moduleVersion = System.Reflection.Assembly.LoadFrom("vCCInstall.dll").GetName().Version.ToString(4);

            // Only the empty string counts as "not installed" here. InstallModule also treats null
            // that way.
            if ((installedVersion == string.Empty))
            {
                return InstallValidation.Create;
            }
            else if ( (installedVersion == moduleVersion) ||  
                (installedVersion == DatabaseVersions.jalraLia_Version_2011) || 
                (installedVersion == DatabaseVersions.jalraLia_Version_2011_Patch1))
            {
                // The current version and these two 2011 versions are all handled as a fix rather
                // than an upgrade.
                return InstallValidation.UpToDate;
            }
            else if ((installedVersion == DatabaseVersions.jalraLia_Version_2009) || (installedVersion == DatabaseVersions.jalraLia_Version_2010_Pre) || (installedVersion == DatabaseVersions.jalraLia_Version_2010) || (installedVersion == DatabaseVersions.jalraLia_Version_2010_R2) || (installedVersion == DatabaseVersions.jalraLia_Version_2010_R2_Patch1) || (installedVersion == DatabaseVersions.jalraLia_Version_2010_R2_Patch2) || (installedVersion == DatabaseVersions.jalraLia_Version_2010_R2_Patch3))
            {
                return InstallValidation.UpdateSupported;
            }
            return InstallValidation.UpdateNotSupported;
        }

        /// <summary>
        /// This function will install the module based on the decision in the installation program or performed automated by 
        /// commandline parameters. The decision of the type of installation (create, fix, upgrade or newer version) is also decided in the
        /// installation program for the module. E.g. whether or not a module can be fixed or upgraded or wheter or not the update process
        /// should check the existing data in the database.
        /// The installation program checks the returned data from the CheckModuleVersion() function and asks the installer to proceed with a
        /// specific task N.B. The list of available tasks can be expanded to fit the module / modules needs.
        /// </summary>
        public bool InstallModule(string connectionString, string accessUser, string installedVersion, bool silent)
        {
            // This is the same assembly CheckModuleVersion reads. The registered version and the
            // embedded files both come from it.
            Assembly asssembly = System.Reflection.Assembly.LoadFrom("vCCInstall.dll");
            string moduleVersion = asssembly.GetName().Version.ToString(4);

            // DBSchema Files
            // Embedded DB scripts need 'true' as last param.
            string[] schemaFiles = new string[] { "Schema.dbSchema.sql" };
            string[] dbContentFiles = new string[] { "Content.dbContent.sql" };
            string[] schemaFilesvRD2009 = new string[] { "Schema.jalraLia2009.dbSchema.sql" };
            string[] schemaFilesvRD2010 = new string[] { "Schema.jalraLia2010.dbSchema.sql" };
            string[] schemaFilesvRD2010R2 = new string[] { "Schema.jalraLia2010R2.dbSchema.sql" };
            string[] dbStoredProcFiles = new string[] { "StoredProc.dbStoredProc.sql" };
            string[] schemaFilesEvalSpecial = new string[] { "Schema.dbEvalSpecial.sql" };

            // Create a new install helper
            InstallDb sqlInstall = InstallDb.GetStandardInstallHelper("vCCInstall.dll", "prileno.vCCInstall.", silent, accessUser, connectionString);

            #region Install Actions

            if (string.IsNullOrEmpty(installedVersion))
            {
                // Database version is empty, going for full install of database
                sqlInstall.ExecuteDbScripts(schemaFiles,true);  // The database schema 
                sqlInstall.ExecuteDbScripts(dbContentFiles, true);  // The database content 
                sqlInstall.ExecuteDbScripts(dbStoredProcFiles,true); // The updated/new stored procedures
                // No install or upgrade must be done without a valid license
                if (!string.IsNullOrEmpty(InstallDb.LicenseInstallString))
                {
                    // The evaluation-only scripts run only on a full install, never on an upgrade.
                    if (InstallDb.LicenseInstallEvalKey)
                    {
                        //Install Evaluation Special SPs
                        sqlInstall.ExecuteDbScripts(schemaFilesEvalSpecial, true);
                    }

                    //First create the license string
                    //Store the license in the db - and make sure that it is a new license if it is a timebombed one
                    string license = CreateLicenseString(InstallDb.LicenseInstallString, connectionString, false);

                    // The import result is not checked on the full install path. The upgrade path
                    // below stops with false when the import fails.
                    LicenseHelper.ImportNewLicense(license, false, connectionString, false);
                }
                // This runs only on a full install, after the licence step.
                ModulesDb.SetModuleStatus(connectionString, ModuleTypes.vICM.ToString(), false, false);
            }
            if (installedVersion == DatabaseVersions.jalraLia_Version_2009)
            {
                // Upgrade version - adding new columns and modifying existing columns
                sqlInstall.ExecuteDbScripts(schemaFilesvRD2009, true);
                // Reassigning the version makes the next block run as well. A 2009 database
                // therefore gets the 2009, 2010 and 2010 R2 scripts in that order, so these blocks
                // must stay in this sequence.
                installedVersion = DatabaseVersions.jalraLia_Version_2010; // Fall trough to convert (and clean up data) to jalraLia_Version_2010
            }
            if (installedVersion == DatabaseVersions.jalraLia_Version_2010 || installedVersion == DatabaseVersions.jalraLia_Version_2010_Pre)
            {
                // Upgrade version - adding new columns and modifying existing columns
                sqlInstall.ExecuteDbScripts(schemaFilesvRD2010, true);
                // This falls through to the 2010 R2 block below, which applies to 2010 and 2010
                // Pre databases as well as those upgraded from 2009.
                installedVersion = DatabaseVersions.jalraLia_Version_2010_R2; // Fall trough to convert (and clean up data) to jalraLia_Version_2010_R2
            }

            if (installedVersion == DatabaseVersions.jalraLia_Version_2010_R2 || installedVersion == DatabaseVersions.jalraLia_Version_2010_R2_Patch1 || installedVersion == DatabaseVersions.jalraLia_Version_2010_R2_Patch2 || installedVersion == DatabaseVersions.jalraLia_Version_2010_R2_Patch3)
            {
                sqlInstall.ExecuteDbScripts(schemaFilesvRD2010R2, true);    // Upgrade version - removing obsolete tables etc.
                sqlInstall.ExecuteDbScripts(dbStoredProcFiles, true);       // new/updated SPs

                // Update license (For new tables in 2010_R2)
                if (!string.IsNullOrEmpty(InstallDb.LicenseInstallString))
                {
                    //First create the license string
                    //Store the license in the db - and make sure that it is a new license if it is a timebombed one
                    string license = CreateLicenseString(InstallDb.LicenseInstallString, connectionString, false);

                    bool success = LicenseHelper.ImportNewLicense(license, false, connectionString, false);
                    if (!success)
                    {
                        // Returning here skips the stored procedures, default settings, files and
                        // version registration below. Schema scripts already run stay applied, and
                        // the database keeps its old version number.
                        return false;
                    }

                }
            }

            // Always install the stored procedures - it is possible to distribute the SP DLL between versions without increasing the version number
            sqlInstall.ExecuteDbScripts(dbStoredProcFiles, true);  

            #endregion

            //Set the default values for the vICM settings
            ConfigDb.SaveConfigurationValue(connectionString, vCCCommonLib.Factory.Preferences.PreferencesTypes.UseConfigTableLastmodValue, "false");
            // Convert and Install new files for ICM Supplement functionality
            FilesDb.SaveFile(GetDbProvider.GetProvider(connectionString), FileTypes.DefaultCss, "default.css", FilesDb.ReadEmbeddedResource(asssembly, "prileno.vCCInstall.Files.default.css"));
            FilesDb.SaveFile(GetDbProvider.GetProvider(connectionString), FileTypes.DefaultPrintCss, "defaultprint.css", FilesDb.ReadEmbeddedResource(asssembly, "prileno.vCCInstall.Files.defaultprint.css"));
            FilesDb.SaveFile(GetDbProvider.GetProvider(connectionString), FileTypes.DefaultXsl, "default.xsl", FilesDb.ReadEmbeddedResource(asssembly, "prileno.vCCInstall.Files.default.xsl"));
            FilesDb.SaveFile(GetDbProvider.GetProvider(connectionString), FileTypes.vSitDll, "vSIT.dll", FilesDb.ReadEmbeddedResource(asssembly, "prileno.vCCInstall.Files.vSIT.dll"));

            //Finally register the new version in the db
            ModulesDb.RegisterModuleVersion(ModuleTypes.jalraLia, moduleVersion, connectionString);

            return true;
        }

        private static TimeBomb GetBomb(string connectionString)
        {
            DateTime firstLogin = ConfigDb.GetConfigTableDate(GetDbProvider.GetProvider(connectionString));

            // Both times come from the database: the first-login date from the config table and
            // the current database date. The local clock is never used.
            return new TimeBomb(firstLogin.Ticks, ConfigDb.GetCurrentDBDate(GetDbProvider.GetProvider(connectionString)).Ticks);
        }

        public static string CreateLicenseString(string licenseString, string connectionString, bool express)
        {
            try
            {
                // Express licences and licences that are not time-bombed are returned unchanged.
                // Only time-bombed ones get the time bomb data written into them.
                if (!express && LicenseHandler.readLicense(licenseString).IsTimeBombed)
                {
                    licenseString = LicenseHandler.SetTimeBombInfoToLicense(licenseString, GetBomb(connectionString));
                }
                return licenseString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Specifies a collection of objecttypes to include additionally to the registered default objecttypes that is installed with the module
        /// to the treeview. The NodeObjectType-types are installed but the TreeTag items are not which gives the module a chance to create
        /// custom treeviews for the dynamic coded nodes and also give the module a more flexibility to control what should be displayed for each
        /// object.
        /// </summary>
        /// <returns>List of NodeObjectType</returns>
        /// <seealso cref="prileno.vCCCommonLib.Factory.NodeObjectType"/>
        public List<NodeObjectType> GetDynamicNodeObjectTypes(API.TopicTypes topicType)
        {
            if (topicType == API.TopicTypes.RemoteDesktop)
            {
                List<NodeObjectType> types = new List<NodeObjectType>();

                NodeObjectType type = new NodeObjectType();
                type.MenuTextForNewItem = "&TEST";
                type.ObjectType = API.ObjectTypes.vCCModuleExampleCategory;
                // This is the root category node, and the child type below is listed under it.
                type.RootItem = true;
                type.CategoryName = "TEST";
                type.TopicType = API.TopicTypes.RemoteDesktop;
                type.ImagePath = "prileno.vCCResources.Icons.vCC.gif";
                types.Add(type);

                type = new NodeObjectType();
                type.Category = false;
                type.MenuTextForNewItem = "&CHILD";
                type.ObjectType = API.ObjectTypes.vCCModuleExample;
                type.TopicType = API.TopicTypes.RemoteDesktop;
                type.ImagePath = "prileno.vCCResources.Icons.clock_run.ico";
                type.MinSize = 1;
                type.MaxSize = 100;
                types.Add(type);

                return types;
            }
            // Other topic types get null rather than an empty list, so callers must check for
            // null.
            return null;
        }
        /// <summary>
        /// Specifies a collection of 'child' object types that are registered in the database by default. These will be used along with the default
        /// installation of DefaultChildNodeObjectTypes.
        /// </summary>
        /// <returns>List of ChildNodeObjectType</returns>
        /// <seealso cref="prileno.vCCCommonLib.Factory.ChildNodeObjectType"/>
        public List<ChildNodeObjectType> GetDynamicChildNodeObjectTypes(API.ObjectTypes parentObjectType)
        {
            if (parentObjectType == API.ObjectTypes.vCCModuleExampleCategory)
            {
                List<ChildNodeObjectType> types = new List<ChildNodeObjectType>();

                // This pairs the example category as parent with the example item as child.
                // OrderNum 1 places it first.
                ChildNodeObjectType type = new ChildNodeObjectType();
                type.ObjectType = API.ObjectTypes.vCCModuleExampleCategory;
                type.ChildObjectType = API.ObjectTypes.vCCModuleExample;
                type.OrderNum = 1;

                types.Add(type);
                return types;
            }
            // Null is returned for every parent type except the example category.
            return null;
        }

        /// <summary>
        /// Each object in the tree can have one or more 'tabpages'. TabPages is equal to panels in the detail area and panels are what is responsible
        /// for creating the objects details and are located in a folder structure in the Control folder.
        /// </summary>
        /// <param name="objectType">Object type for the selected object in the tree</param>
        /// <returns>List of TabPageType</returns>
        public List<TabPageType> GetDynamicTabPageTypes(API.ObjectTypes objectType)
        {
            if (objectType == API.ObjectTypes.vCCModuleExample)
            {
                List<TabPageType> types = new List<TabPageType>();

                TabPageType type = new TabPageType(objectType);
                type.Id = API.TabPage.TabPageTypes.vCCModuleExample;
                // The control is loaded from this assembly by its full type name, so both strings
                // must match the deployed assembly exactly.
                type.AssemblyName = "vDeployCommonLib.dll"; // The name of the assembly where the control below is located
                type.ControlFullName = "prileno.vDeployCommonLib.UIClasses.clsFolder"; // The full name of the control
                type.Title = "TEST";
                type.ImagePath = "prileno.vICMResources.gears.ico";
                types.Add(type);

                return types;
            }

            // Object types other than vCCModuleExample get null, not an empty list.
            return null;
        }
        #endregion ** IModuleStructure Methods **
    }
}
