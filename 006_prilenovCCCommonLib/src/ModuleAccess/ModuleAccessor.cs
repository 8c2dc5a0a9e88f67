/*
 * Loads the licensed and custom module assemblies into two static lists, then answers later
 * questions about modules from the XML structure documents embedded in them. LoadModules reads and
 * verifies the license, loads each listed DLL, creates every IModule type inside it and takes
 * module metadata from the first accepted ModuleInfo document; active modules go to m_Modules and
 * all accepted ones to m_AllModules. The lookups for topics, object types, tab pages, permissions,
 * roles, security functions, preference pages and admin menu items scan the documents of the
 * active modules, cache their result in static fields and hand out shallow clones until ClearCache
 * drops those caches. The remaining methods pass events such as initialization, exit, license,
 * login, topic and offline changes to the module instances that implement the matching optional
 * interface. LoadModules must run first, because most members iterate m_Modules, which is null
 * until then and makes a foreach throw NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.Text;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using prileno.CommonLib.ExceptionHandler;
using prileno.CommonLib.License;
using prileno.CommonLib.Helper;
using prileno.WinCommonLibC.Helper;
using prileno.vCCAPI;
using static prileno.vCCAPI.Helper.TraceLogAccessor;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.NewDialog;
using prileno.vCCAPI.Resources;
using static prileno.vCCAPI.Resources.ResourcesAccessor;
using prileno.vCCAPI.TabPage;
using prileno.vCCAPI.User;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.ExceptionHandler;

namespace prileno.vCCCommonLib.ModuleAccess
{
    /// <summary>
    /// Holds only static members, so the loaded modules and all lookup caches are shared by every
    /// caller in the process.
    /// </summary>
    public class ModuleAccessor
    {

        #region Private member
        /// <summary>
        /// Active modules, meaning licensed or custom modules that are not deactivated in the
        /// database. It is null until LoadModules(bool) replaces it, and InitializeModules can
        /// later remove entries whose initialization fails.
        /// </summary>
        private static List<IModuleComplete> m_Modules = null;
        /// <summary>
        /// Every module whose ModuleInfo was accepted, active or not. IsModuleLoaded and
        /// GetModuleFromRegistered search this list, so a deactivated module still counts as
        /// loaded.
        /// </summary>
        private static List<IModuleComplete> m_AllModules = null;
        /// <summary>
        /// Cache keyed by the object type cast to int. Each value is an object array whose element
        /// 0 is the sorted ArrayList of TabPageType built by GetTabPages.
        /// </summary>
        private static Hashtable m_TabPages = new Hashtable();
        /// <summary>
        /// Maps the object type as int to its NodeObjectType. It is filled only as a side effect of
        /// GetNodeObjectTypes, so the per-type lookups below return null for types whose topic has
        /// not been requested yet.
        /// </summary>
        private static Hashtable m_ObjectTypes = new Hashtable();
        /// <summary>
        /// Cache keyed by TopicTypes. Each value is an object array holding the ArrayList of
        /// NodeObjectType at index 0 and the NodeObjectTypeCollection with their images at index 1.
        /// </summary>
        private static Hashtable m_TopicObjects = new Hashtable();
        /// <summary>
        /// Cache keyed by the object type as int. Each value is an object array whose element 0 is
        /// the ArrayList of ItemSecurityType from GetSecurityTypes.
        /// </summary>
        private static Hashtable m_ItemSecurity = new Hashtable();
        /// <summary>
        /// Sorted topic list built once by GetTopics; null means it has not been built since the
        /// last ClearCache.
        /// </summary>
        private static ArrayList m_Topics = null;
        /// <summary>
        /// Sorted preference tab pages cached by GetPreferencesTabPages; null means not built yet.
        /// </summary>
        private static ArrayList m_PreferencesList = null;
        /// <summary>
        /// Security functions cached by GetSecurityFunctions; null means not built yet.
        /// </summary>
        private static ArrayList m_SecurityFunctions = null;
        /// <summary>
        /// Predefined roles cached by GetAllRoles; null means not built yet.
        /// </summary>
        private static ArrayList m_Roles = null;
        /// <summary>
        /// Admin menu items cached per TopicTypes key by GetAdministrationMenuItems.
        /// </summary>
        private static Hashtable m_AdminMenueList = new Hashtable();
        /// <summary>
        /// The collection passed to the GetTopics call that built m_Topics; later callers receive
        /// its Images so the image indexes stored in the cached topics stay valid.
        /// </summary>
        private static TopicCollection m_TopicCollection = null;
        /// <summary>
        /// Set through the ref parameter of LoadModules, so it keeps the parsed license even when
        /// the following verification throws.
        /// </summary>
        private static prileno.CommonLib.License.LicenseClass m_License;
        /// <summary>
        /// Backing field of CPULimitReached; nothing in this class reads it except that property.
        /// </summary>
        private static bool m_CPULimitReached = false;
        #endregion

        #region Public data members
        /// <summary>
        /// Exact version strings a licensed module may carry, checked by CheckLicenseVersion;
        /// element 0 is also the version given to every custom module entry.
        /// </summary>
        public static string[] VCCVERSIONS = new string[] {"6.2", "7.0"};

        /// <summary>
        /// When true, CheckLicenseVersion accepts any version string.
        /// </summary>
        public static bool DoNotCheckLicenseVersion = false;
        #endregion

        #region Loading modules
        /// <summary>
        /// Load modules
        /// </summary>
        public static bool LoadModules()
        {
            // On a remote desktop session custom modules are skipped, and the same flag also skips
            // the deactivated-module lookup for licensed modules.
            if (GetXmlConfiguration.RemoteDesktop)
            {
                return LoadModules(true);
            }
            else
            {
                return LoadModules(false);
            }
        }

        /// <summary>
        /// Load modules
        /// </summary>
        public static bool LoadModules(bool ignoreCustomModules)
        {
            // Fresh lists replace whatever an earlier call loaded, so a second call rebuilds both
            // lists from scratch rather than appending.
            m_Modules =
                new List<IModuleComplete>();
            m_AllModules =
                new List<IModuleComplete>();
            // ignoreCustomModules is passed on as ignoreDeactivatedModules, so true means licensed
            // modules are all treated as active.
            bool loadSucceeded =
                LoadModules(ref m_License, string.Empty, m_Modules, m_AllModules, ignoreCustomModules);

            // Custom modules are loaded only after the licensed ones succeeded, and they go into
            // the same two static lists.
            if (loadSucceeded && !ignoreCustomModules)
            {
                loadSucceeded =
                    LoadCustomModules();
            }


            return loadSucceeded;
        }

        /// <summary>
        /// Lade Module anhand einer Modulelist aus der DB 
        /// </summary>
        /// <param name="licenseClass"></param>
        /// <param name="licenseText"></param>
        /// <param name="modules"></param>
        /// <param name="allModules"></param>
        /// <param name="ignoreDeactivatedModules"></param>
        /// <returns></returns>
        public static bool LoadModules(ref LicenseClass licenseClass, string licenseText, List<IModuleComplete> modules, List<IModuleComplete> allModules, bool ignoreDeactivatedModules)
        {
            // Holds either the caller's license text or the text stored in preferences when none
            // is given.
            string licenseClearText;

            #region Get license
            try
            {
                licenseClearText = licenseText;
                // An empty or null licenseText means the stored core license is used;
                // LoadModules(bool) passes string.Empty and so always takes this branch.
                if (String.IsNullOrEmpty(licenseClearText))
                {
                    licenseClearText =
                        GetPreferences.GetValueAsString(PreferencesTypes.CoreLicense);
                }

                // The license is parsed before it is verified, so the ref parameter already
                // carries the parsed object when verification then fails.
                licenseClass =
                    LicenseHandler.readLicense(licenseClearText);

                // A failed verification raises a FatalError vCCException, which the first catch
                // below passes on unchanged.
                if (!LicenseHandler.verifyLicense(licenseClearText))
                {
                    throw new
                        vCCException(CustomExceptionType.FatalError, vCCExceptionSource.vCC, "Error to verify Licensefile", "Make sure that you have not modified the original license file!");
                }
            }
            catch (vCCException ev)
            {
                // vCCException instances pass through unchanged; any other failure while reading
                // the license is wrapped below as a FatalError.
                throw ev;
            }
            catch (Exception ex)
            {
                throw new
                    vCCException(CustomExceptionType.FatalError, ex, vCCExceptionSource.vCC, "Error reading license file", "");
            }
            #endregion

            #region Iterate loaded module infos
            
            // The license modules are copied into an ArrayList because LoadModulesByList takes
            // that shape for both licensed and custom entries.
            ArrayList loadModules =
                new ArrayList();

                foreach (LicenseModule module in licenseClass.Modules)
                {
                    loadModules.Add(module);
                }

            // LoadModulesByList returns false only when a DLL could not be loaded from disk.
            if (!LoadModulesByList(loadModules, ignoreDeactivatedModules, modules, allModules))
                return false;

            // The core module is looked up in allModules, so a core module marked deactivated
            // still satisfies this check; without it loading reports failure.
            if (!IsModuleLoaded(vCCAPI.Modules.ModuleTypes.vCC, allModules))
            {
                vCCException.LogError(vCCExceptionType.Error, vCCExceptionSource.vCC, "Could not load core module. Please verify license!", String.Empty);
                return false;
            }


            return true;


            #endregion
        }


        /// <summary>
        /// Load Customs 
        /// </summary>
        /// <returns></returns>
        public static bool LoadCustomModules()
        {

            // Stays empty when the database returns no custom modules, and LoadModulesByList then
            // returns true without loading anything.
            ArrayList loadCustoms =
                new ArrayList();
            List<ListOfValues> customs =
                ModulesDb.GetCustomModules();

            if (customs != null)
            {
                string userFilter =
                        String.Empty;

                if (typeof(IvCCIdentity).IsInstanceOfType(System.Threading.Thread.CurrentPrincipal.Identity))
                {
                    userFilter =
                        (vCCUser.GetUserIdentity()).FullName;
                }

                foreach (ListOfValues custom in customs)
                {
                    // Each database entry becomes a LicenseModule built from its text, the marker
                    // "Custom", the first accepted version and Int32.MaxValue limits;
                    // LoadModulesByList treats entries whose UniqueName is "Custom" specially.
                    loadCustoms.Add(
                        new LicenseModule(custom.Text, "Custom", VCCVERSIONS[0], String.Empty, null, Int32.MaxValue, Int32.MaxValue, false, ProductType.FeaturePlant));

                }
            }
            // Custom modules always consult the deactivated list and are added to the static
            // lists, not to parameters.
            if (!LoadModulesByList(loadCustoms, false, m_Modules, m_AllModules))
                return false;

            return true;
           

        }

        /// <summary>
        /// Loads each listed DLL and turns every IModule type inside it into a ModuleComplete. A
        /// module is accepted when one of its structure documents carries a ModuleInfo whose
        /// UniqueName matches the license entry with a supported version, or when the entry is
        /// custom. Accepted modules go into allModules, and into modules too when not deactivated;
        /// duplicates are skipped by module name.
        /// </summary>
        private static bool LoadModulesByList(ArrayList loadModules, bool ignoreDeactivatedModules, List<IModuleComplete> modules, List<IModuleComplete> allModules)
        {
            Stream schemaStream = null;

            try{
                // The schema is an embedded resource of this assembly and is read into the DataSet
                // of every structure document before the document is loaded.
                schemaStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("prileno.vCCCommonLib.ModuleAccess.ModuleStructure.xsd");

                List<ListOfValues> deactivatedModules;
                // A null list means no module is ever marked inactive by the database.
                if (ignoreDeactivatedModules)
                    deactivatedModules = null;
                else 
                    deactivatedModules = ModulesDb.GetDeactivatedModules();

                foreach (LicenseModule licModule in loadModules)
                {
                    Assembly dllModule = null;
                    try
                    {
                        // A file that cannot be loaded ends the whole method with false below, so
                        // later entries in the list are not loaded at all.
                        dllModule =
                            Assembly.LoadFrom(licModule.DllName);
                    }
                    catch (Exception)
                    {
                        // Custom modules report the problem to the user in a warning dialog;
                        // licensed ones are logged as an error.
                        if (licModule.UniqueName == "Custom")
                        {
                            MessageBox.Show(null
                                , String.Format(GetResources.ResError("DialogCustomModules.Message.DllAccessException.Text"), licModule.DllName)
                                , StandardStrings.GetString(StandardStringTypes.MessageBoxWarningTitle), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            vCCException.LogError(vCCExceptionType.Error, vCCExceptionSource.Login, "Error loading module file '" + licModule.DllName +".", "License includes one or more unknown modules", true);
                        }
                        // Modules added before this entry stay in the lists even though the caller
                        // sees failure.
                        return false;
                    }

                    try
                    {
                        // A custom entry whose assembly has the same public key as this assembly
                        // is skipped and does not become a custom module.
                        if (licModule.UniqueName.Equals("Custom") &&
                            CollectionFunctions.CompareByteArrays(dllModule.GetName().GetPublicKey(), Assembly.GetExecutingAssembly().GetName().GetPublicKey()))
                        {
                            continue;
                        }

                        // Errors from here on, such as a type that cannot be loaded, are caught
                        // per DLL at the bottom and logging continues with the next entry.
                        Type[] modTypes = dllModule.GetTypes();
                        Type moduleType = null;
                        foreach (Type mt in modTypes)
                        {
                            // Matches the interface by its full name string; every matching type
                            // in the DLL becomes its own ModuleComplete.
                            if (mt.GetInterface(typeof(IModule).ToString(), false) != null)
                            {
                                moduleType = mt;
                                // Assembly.CreateInstance with only a type name needs a public
                                // parameterless constructor.
                                IModule module = (IModule)dllModule.CreateInstance(moduleType.ToString());
                                ModuleComplete modComplete = new ModuleComplete();
                                modComplete.ModuleDescription = module.ModuleDescription;
                                modComplete.ModuleName = module.ModuleName;
                                modComplete.ModuleStructXmlName = module.ModuleStructXmlName;
                                modComplete.ResourceManager = module.ResourceManager;
                                // Modules without their own change log resources use their normal
                                // ResourceManager for change logs.
                                if (typeof(IModuleChangeLogs).IsInstanceOfType(module))
                                {
                                    modComplete.ChangeLogResources = ((IModuleChangeLogs)module).ChangeLogResources;
                                }
                                else
                                {
                                    modComplete.ChangeLogResources = module.ResourceManager;
                                }

                                modComplete.ResourceManager = module.ResourceManager;
                                modComplete.ModuleData = new ModuleData();

                                // Only the first accepted ModuleInfo document fills the module
                                // metadata and adds it to the lists; later ones only add their
                                // structure data.
                                bool loadedSecurityModule = false;
                                foreach (string moduleResourceName in module.ModuleStructXmlName)
                                {
                                    XmlDataDocument structure = new XmlDataDocument();
                                    // The schema stream is rewound before each read because the
                                    // previous ReadXmlSchema left it at its end.
                                    schemaStream.Seek(0, SeekOrigin.Begin);
                                    structure.DataSet.ReadXmlSchema(schemaStream);
                                    structure.Load(dllModule.GetManifestResourceStream(moduleResourceName));
                                    // Documents without a ModuleInfo element go to the else branch
                                    // and are appended as additional structure data of the module.
                                    XmlNode moduleInfo = structure.SelectSingleNode("descendant::ModuleInfo");
                                    if (moduleInfo != null && moduleInfo.HasChildNodes)
                                    {
                                        // The name match ignores case and the version must be
                                        // accepted by CheckLicenseVersion; for example a license
                                        // entry "vbm" with version "7.0" matches a document
                                        // UniqueName "VBM". Custom entries skip both checks, and a
                                        // ModuleInfo document failing the check is not stored at
                                        // all.
                                        if ((licModule.UniqueName.ToLower().Equals(XmlHelper.GetStringFromXmlChild(moduleInfo, "UniqueName").ToLower()) && CheckLicenseVersion(licModule.Version)) ||
                                            licModule.UniqueName.Equals("Custom"))
                                        {
                                           try
                                           {
                                                // The document is stored before the metadata is
                                                // parsed, so it stays attached even if Enum.Parse
                                                // below throws.
                                                modComplete.ModuleData.ModuleStructData.Add(structure);
                                                if (!loadedSecurityModule)
                                                {
                                                    if (licModule.UniqueName == "Custom")
                                                    {
                                                        // Custom modules start as ModuleTypes.Custom and
                                                        // keep it unless the document declares an id above
                                                        // 1000.
                                                        modComplete.ModuleData.ModuleEnum = ModuleTypes.Custom;
                                                        modComplete.ModuleData.IsCustomModule = true;
                                                        int customModuleId =
                                                            XmlHelper.GetInt32FromXmlChild(moduleInfo, "CustomModuleId");

                                                        // A CustomModuleId of 1005 becomes
                                                        // (ModuleTypes)1005; an id of 1000 or lower leaves
                                                        // ModuleTypes.Custom, so several such custom modules
                                                        // share that value.
                                                        if (customModuleId > 1000)
                                                        {
                                                            modComplete.ModuleData.ModuleEnum =
                                                                (ModuleTypes)customModuleId;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Parses the license UniqueName into ModuleTypes
                                                        // ignoring case; an unknown name throws, is logged
                                                        // as a warning below, and the flag stays false so a
                                                        // later ModuleInfo document of the same module can
                                                        // still succeed.
                                                        modComplete.ModuleData.ModuleEnum =
                                                            (ModuleTypes)Enum.Parse(typeof(ModuleTypes), licModule.UniqueName, true);
                                                    }

                                                    modComplete.ModuleData.ImagePath = XmlHelper.GetStringFromXmlChild(moduleInfo, "ImagePath");
                                                    modComplete.ModuleData.IsAlwaysActive = XmlHelper.GetBoolFromXmlChild(moduleInfo, "IsAlwaysActive");
                                                    modComplete.ModuleData.IsSubModule = XmlHelper.GetBoolFromXmlChild(moduleInfo, "IsSubModule");
                                                    modComplete.ModuleData.ModuleVersion = XmlHelper.GetStringFromXmlChild(moduleInfo, "Version");
                                                    modComplete.ModuleData.LicenseModule = licModule;
                                                    modComplete.ModuleData.ModuleOriginal = module;
                                                    loadedSecurityModule = true;

                                                    // Custom modules are matched against the deactivated
                                                    // list by DLL name and licensed modules by
                                                    // UniqueName, both with case-sensitive comparison.
                                                    if (deactivatedModules != null)
                                                    {
                                                        foreach (ListOfValues dactModule in deactivatedModules)
                                                        {
                                                            if (modComplete.ModuleData.IsCustomModule)
                                                            {
                                                                if (modComplete.ModuleData.LicenseModule.DllName == dactModule.Text)
                                                                {
                                                                    modComplete.ModuleData.IsActive = false;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (modComplete.ModuleData.LicenseModule.UniqueName == dactModule.Text)
                                                                {
                                                                    modComplete.ModuleData.IsActive = false;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // Only active modules enter the modules list, and a
                                                    // trace line records the status either way when
                                                    // tracing is on.
                                                    if (modComplete.ModuleData.IsActive)
                                                    {
                                                        if (!ExistModuleInList(modules, modComplete))
                                                        {
                                                            modules.Add(modComplete);
                                                            if (TraceLog.TraceActivated)
                                                            {
                                                                TraceLog.LogTrace("Module " + modComplete.ModuleData.ModuleEnum + " (" + modComplete.ModuleName + ") loaded - Status: Activated");
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (TraceLog.TraceActivated)
                                                        {
                                                            TraceLog.LogTrace("Module " + modComplete.ModuleData.ModuleEnum + " (" + modComplete.ModuleName + ") loaded - Status: Not activated");
                                                        }
                                                    }
                                                    // Inactive modules still enter allModules, which is
                                                    // why IsModuleLoaded and GetModuleFromRegistered can
                                                    // find them.
                                                    if (!ExistModuleInList(allModules, modComplete))
                                                    {
                                                        allModules.Add(modComplete);
                                                    }
                                                }
                                           }
                                           catch (Exception exEnum)
                                           {
                                               // The warning names the UniqueName and Version read
                                               // from the ModuleInfo document that could not be
                                               // turned into a module.
                                               vCCException.LogError(vCCExceptionType.Warning, exEnum, vCCExceptionSource.vCC, "No valid enum found for module", "The module with incorrect unique name is: " + XmlHelper.GetStringFromXmlChild(moduleInfo, "UniqueName") + " (Version " + XmlHelper.GetStringFromXmlChild(moduleInfo, "Version") + ")");
                                           }
                                        }
                                    }
                                    else
                                    {
                                        // Documents without a ModuleInfo element extend the
                                        // structure data of the current module whether or not it
                                        // has been accepted yet.
                                        modComplete.ModuleData.ModuleStructData.Add(structure);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure in one DLL is logged with its file name and does not stop the
                        // remaining entries.
                        vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.vCC, "Error loading Modules", "On Module:" + licModule.DllName);
                    }
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // The schema stream is closed once for all DLLs, so it must stay open throughout
                // the loop above.
                if (schemaStream != null) 
                    schemaStream.Close();
            }

            // Reached for all paths except a DLL that cannot be loaded.
            return true;
        }



        /// <summary>
        /// Equality is by ModuleName only, so two modules from different DLLs with the same name
        /// keep only the first.
        /// </summary>
        private static bool ExistModuleInList(List<IModuleComplete> list, IModuleComplete mod)
        {
            foreach (IModuleComplete cMod in list)
            {
                if (cMod.ModuleName == mod.ModuleName)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Load all License Module objects
        /// </summary>
        /// <returns></returns>
        public static ArrayList GetModuleInfos()
        {
            // Collects the license entries of active modules only; deactivated and removed modules
            // are left out.
            ArrayList modules =
                new ArrayList();

            foreach (IModuleComplete mod in m_Modules)
            {
                modules.Add(mod.ModuleData.LicenseModule);
            }

            return modules;
        }

        /// <summary>
        /// active loaded modules
        /// </summary>
        public static List<IModuleComplete> Modules
        {
            // Null before LoadModules; the list object itself is returned, so callers see later
            // changes such as removals by InitializeModules.
            get { return m_Modules; }
        }

        /// <summary>
        /// all loaded modules
        /// </summary>
        public static List<IModuleComplete> AllModules
        {
            // Null before LoadModules; includes deactivated modules.
            get { return m_AllModules; }
        }

        public static LicenseClass License
        {
            // Null until LoadModules ran its license step.
            get { return m_License; }
        }

        /// <summary>
        /// Checks if the given module was loaded
        /// </summary>
        /// <param name="module">module</param>
        public static bool IsModuleLoaded(ModuleTypes module)
        {

            // Searches all loaded modules, deactivated ones included.
            return IsModuleLoaded(module, m_AllModules);
        }
        /// <summary>
        /// Checks if the given module was loaded
        /// </summary>
        /// <param name="module"></param>
        /// <param name="allModules"></param>
        /// <returns></returns>
        public static bool IsModuleLoaded(ModuleTypes module, List<IModuleComplete> allModules)
        {
            // Compares ModuleEnum, so a custom module without an id above 1000 is found by
            // ModuleTypes.Custom.
            foreach (IModuleComplete mod in allModules)
            {
                if (mod.ModuleData.ModuleEnum == module)
                    return true;
            }
            return false;

        }

        /// <summary>
        /// Checks if the given module is just activated
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        public static IModuleComplete GetModuleFromRegistered(ModuleTypes module)
        {
            // Unlike GetModule this searches m_AllModules, so deactivated modules are returned
            // too; null when none matches.
            foreach (IModuleComplete mod in m_AllModules)
            {
                if (mod.ModuleData.ModuleEnum == module)
                    return mod;
            }
            return null;
        }

        /// <summary>
        /// Checks if the given module is just activated
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        public static IModuleComplete GetModule(ModuleTypes module)
        {
            // Searches active modules only; returns null otherwise, which makes the image helpers
            // below throw NullReferenceException.
            foreach (IModuleComplete mod in m_Modules)
            {
                if (mod.ModuleData.ModuleEnum == module)
                    return mod;
            }
            return null;
        }

        /// <summary>
        /// Checks if the given custom module is just activated
        /// </summary>
        /// <param name="dllName"></param>
        /// <returns></returns>
        public static IModuleComplete GetCustomModule(string dllName)
        {
            // Matches custom and licensed active modules alike by exact DLL name; null when no
            // active module uses that file.
            foreach (IModuleComplete cMod in m_Modules)
            {
                if (cMod.ModuleData.LicenseModule.DllName == dllName)
                    return cMod;
            }
            return null;
        }

        /// <summary>
        /// Get icon from module
        /// </summary>
        /// <param name="module">module</param>
        /// <param name="iconPath">icon</param>
        public static System.Drawing.Icon GetIconFromModule(ModuleTypes module, string iconPath)
        {
            // An empty or null path gives null without touching any assembly.
            if (iconPath == null || iconPath == "")
                return null;

            try
            {
                // Loads the module DLL again by path and reads the icon resource from it; the
                // module must be active because GetModule searches m_Modules.
                return (new System.Drawing.Icon(Assembly.LoadFrom(GetModule(module).ModuleData.LicenseModule.DllName).GetManifestResourceStream(iconPath)));
            }
            catch (Exception)
            {
                // Any exception, for example GetModule returning null for an inactive module,
                // yields the error icon from vCCResources.dll instead.
                return (new System.Drawing.Icon(Assembly.LoadFrom("vCCResources.dll").GetManifestResourceStream("prileno.vCCResources.Icons.error.ico")));
            }
        }

        /// <summary>
        /// Get icon from module
        /// </summary>
        /// <param name="module"></param>
        /// <param name="iconPath"></param>
        /// <param name="defaultIcon"></param>
        /// <returns></returns>
        public static System.Drawing.Icon GetIconFromModule(ModuleTypes module, string iconPath, System.Drawing.Icon defaultIcon)
        {
            // An empty path gives null, not defaultIcon.
            if (iconPath == null || iconPath == "")
                return null;

            try
            {
                return (new System.Drawing.Icon(Assembly.LoadFrom(GetModule(module).ModuleData.LicenseModule.DllName).GetManifestResourceStream(iconPath)));
            }
            catch (Exception)
            {
                // Any failure while finding the module or reading the icon returns the caller's
                // default icon.
                return defaultIcon;
            }
        }

        /// <summary>
        /// Icons are converted to a bitmap at the requested size through an ImageList; other
        /// formats are decoded as stored and size is ignored. The module must be active, otherwise
        /// GetModule returns null and this throws.
        /// </summary>
        private static Image GetImageFromModule(ModuleTypes module, string imagePath, int size)
        {
            if (string.IsNullOrEmpty(imagePath))
                return null;

            // Only the .ico suffix, compared case-sensitively, takes the icon path.
            if (imagePath.EndsWith(".ico"))
            {
                ImageList imageList = new ImageList();
                // Sizes 16, 24, 32 and 48 get a matching ImageList size; any other value, such as
                // 128 or 256, gives a 16 by 16 ImageList size.
                switch (size)
                {
                    case 16:
                        imageList.ImageSize = new Size(16, 16);
                        break;
                    case 24:
                        imageList.ImageSize = new Size(24, 24);
                        break;
                    case 32:
                        imageList.ImageSize = new Size(32, 32);
                        break;
                    case 48:
                        imageList.ImageSize = new Size(48, 48);
                        break;
                    default:
                        imageList.ImageSize = new Size(16, 16);
                        break;
                }
                // The colour depth comes from the current system setting so icons render as the
                // display allows.
                imageList.ColorDepth = SystemColorHelper.GetColorDepth();
                Assembly assembly = Assembly.LoadFrom(GetModule(module).ModuleData.LicenseModule.DllName);
                Stream icoStream = assembly.GetManifestResourceStream(imagePath);
                if (icoStream != null)
                {
                    // Requests the icon image closest to size by size from the resource; the
                    // stream can be closed once the Icon is built.
                    Icon icon = new Icon(icoStream, size, size);
                    icoStream.Close();
                    imageList.Images.Add(icon.ToBitmap());
                    // The bitmap is returned through the ImageList, which hands it back at the
                    // list's ImageSize.
                    return imageList.Images[0];
                    
                }
                // A missing icon resource gives null instead of throwing.
                return null;
            }
            // For non-icon resources a missing stream makes Image.FromStream throw.
            return Image.FromStream(Assembly.LoadFrom(GetModule(module).ModuleData.LicenseModule.DllName).GetManifestResourceStream(imagePath));
        }

        /// <summary>
        /// Get image from module
        /// </summary>
        /// <param name="module"></param>
        /// <param name="imagePath"></param>
        /// <returns></returns>
        public static Image GetImage16FromModule(ModuleTypes module, string imagePath)
        {
            // Thin wrapper fixing the size at 16; the same applies to the other sized variants
            // below.
            return GetImageFromModule(module, imagePath, 16);
        }

        /// <summary>
        /// Get image from module
        /// </summary>
        /// <param name="module"></param>
        /// <param name="imagePath"></param>
        /// <returns></returns>
        public static Image GetImage24FromModule(ModuleTypes module, string imagePath)
        {
            return GetImageFromModule(module, imagePath, 24);
        }

        /// <summary>
        /// Get image from module
        /// </summary>
        /// <param name="module"></param>
        /// <param name="imagePath"></param>
        /// <returns></returns>
        public static Image GetImage32FromModule(ModuleTypes module, string imagePath)
        {
            return GetImageFromModule(module, imagePath, 32);
        }

        /// <summary>
        /// Gets the image32 from module ALL.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="imagePath">The image path.</param>
        /// <returns></returns>
        public static Image GetImage32FromModuleALL(ModuleTypes module, string imagePath)
        {
            // Same icon handling as GetImageFromModule at 32 by 32, kept as its own method.
            if (imagePath == null || imagePath == "")
                return null;

            if (imagePath.EndsWith(".ico"))
            {
                ImageList imageList = new ImageList();
                imageList.ImageSize = new Size(32, 32);
                imageList.ColorDepth = SystemColorHelper.GetColorDepth();
                // The icon branch looks up the DLL among active modules.
                Assembly assembly = Assembly.LoadFrom(GetModule(module).ModuleData.LicenseModule.DllName);
                Stream icoStream = assembly.GetManifestResourceStream(imagePath);
                if (icoStream != null)
                {

                    // Unlike the shared helper this leaves the icon stream open after building the
                    // icon.
                    Icon icon = new Icon(icoStream, 32, 32);
                    imageList.Images.Add(icon.ToBitmap());
                    return imageList.Images[0];
                    
                }
                return null;
            }
            // The non-icon branch resolves the DLL through GetModuleFromRegistered, so it also
            // finds modules that are loaded but deactivated.
            return Image.FromStream(Assembly.LoadFrom(GetModuleFromRegistered(module).ModuleData.LicenseModule.DllName).GetManifestResourceStream(imagePath));


        }

        /// <summary>
        /// Gets the image48 from module.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="imagePath">The image path.</param>
        /// <returns></returns>
        public static Image GetImage48FromModule(ModuleTypes module, string imagePath)
        {
            // Passes 48, one of the sizes the helper maps to a matching ImageList size.
            return GetImageFromModule(module, imagePath, 48);
        }

        /// <summary>
        /// Gets the image128 from module.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="imagePath">The image path.</param>
        /// <returns></returns>
        public static Image GetImage128FromModule(ModuleTypes module, string imagePath)
        {
            // 128 has no case in the helper's switch, so icon resources come back at the 16 by 16
            // ImageList size; other formats keep their stored size.
            return GetImageFromModule(module, imagePath, 128);
        }

        /// <summary>
        /// Gets the image256 from module.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="imagePath">The image path.</param>
        /// <returns></returns>
        public static Image GetImage256FromModule(ModuleTypes module, string imagePath)
        {
            // 256 has no case in the helper's switch either, with the same 16 by 16 result for
            // icons.
            return GetImageFromModule(module, imagePath, 256);
        }

        /// <summary>
        /// Gets the image from module.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="imagePath">The image path.</param>
        /// <returns></returns>
        public static Image GetImageFromModule(ModuleTypes module, string imagePath)
        {
            // No empty-path or suffix check; the resource is always decoded with Image.FromStream
            // from an active module's DLL.
            return Image.FromStream(Assembly.LoadFrom(GetModule(module).ModuleData.LicenseModule.DllName).GetManifestResourceStream(imagePath));
        }
        #endregion

        #region Topics
        /// <summary>
        /// Get topics from modules
        /// </summary>
        public static ArrayList GetTopics(TopicCollection topicCollection)
        {
            // Once built, the topic list is served from cache and the caller's collection receives
            // the cached images, so the cached ImageIndex values point into it.
            if (m_Topics != null)
            {
                topicCollection.Images = m_TopicCollection.Images;
                return (ArrayList)m_Topics.Clone();
            }

            Topic topic;

            ArrayList topics = new ArrayList();
            // Topics come only from active modules, in module order and then document order.
            foreach (IModuleComplete module in m_Modules)
            {
                foreach (XmlDataDocument doc in module.ModuleData.ModuleStructData)
                {
                    XmlNode topicNodes = doc.SelectSingleNode("descendant::Topics");
                    if (topicNodes != null && topicNodes.HasChildNodes)
                    {
                        XmlNodeList topicList = topicNodes.SelectNodes("Topic");
                        foreach (XmlNode topicNode in topicList)
                        {
                            topic = new Topic();
                            topic.FromModule = module.ModuleData.ModuleEnum;
                            // The numeric Id element is cast straight to TopicTypes.
                            topic.TopicType = (TopicTypes)XmlHelper.GetInt32FromXmlChild(topicNode, "Id");
                            topic.ImagePath = XmlHelper.GetStringFromXmlChild(topicNode, "ImagePath");
                            topic.OrderNum = XmlHelper.GetInt32FromXmlChild(topicNode, "OrderNum");
                            Image image = null;
                            // Duplicates are skipped by the Topic's Equals, so the first module
                            // defining a topic wins.
                            if (!topics.Contains(topic))
                            {
                                string resText = null;
                                string text = XmlHelper.GetStringFromXmlChild(topicNode, "Name");
                                // The Name element is used as a resource key; if the module has no
                                // resource manager or the key is missing, the raw text is shown.
                                if (module.ResourceManager != null)
                                {
                                    resText =
                                        module.ResourceManager.GetString(text);
                                }
                                if (resText != null)
                                {
                                    text = resText;
                                }
                                topic.Name = text;
                                // Topic images are loaded at 24 pixels from the owning module;
                                // without an image the topic uses index 0 of the collection.
                                image = GetImage24FromModule(module.ModuleData.ModuleEnum, topic.ImagePath);
                                if (image != null)
                                {
                                    topic.ImageIndex = topicCollection.AddImage(image);
                                }
                                else
                                {
                                    topic.ImageIndex = 0;
                                }
                                topics.Add(topic);
                            }
                        }
                    }
                }
            }
            // Sortiere Topics nach Rang
            topics.Sort();
            // The caller's collection is remembered with the list so later callers share the same
            // images.
            m_Topics =
                topics;
            m_TopicCollection = topicCollection;
            // Callers get a shallow clone, so reordering their list does not touch the cache but
            // changing a Topic object does.
            return (ArrayList)m_Topics.Clone();
        }

        public static Topic GetTopicObjectFromTopicTypes(TopicTypes topicType)
        {
            // Returns null until GetTopics has built the list since the last ClearCache.
            if (m_Topics == null)
                return null;

            foreach (Topic topic in m_Topics)
            {
                if (topic.TopicType == topicType)
                    return topic;
            }
            return null;
        }
        #endregion

        #region NodeObjectTypes
        /// <summary>
        /// Builds, once per topic, the object types all active modules declare for it, with their
        /// images and allowed children. The first call for a topic caches the list and the caller's
        /// collection in m_TopicObjects and registers each type in m_ObjectTypes.
        /// </summary>
        public static ArrayList GetNodeObjectTypes(TopicTypes topicType, NodeObjectTypeCollection nodeCollection)
        {
            object[] items =
                (object[])m_TopicObjects[topicType];

            // On a cache hit the caller's collection receives both image lists of the cached
            // collection so stored image indexes match.
            if (items != null)
            {
                nodeCollection.Images = ((NodeObjectTypeCollection)items[1]).Images;
                nodeCollection.Images24 = ((NodeObjectTypeCollection)items[1]).Images24;
                return (ArrayList)((ArrayList)items[0]).Clone();
            }

            NodeObjectType objectType;

            ArrayList objectTypes =
                new ArrayList();

            foreach (IModuleComplete module in m_Modules)
            {
                foreach (XmlDataDocument doc in module.ModuleData.ModuleStructData)
                {
                    XmlNode objectNodes = doc.SelectSingleNode("descendant::ObjectTypes");
                    if (objectNodes != null && objectNodes.HasChildNodes)
                    {								
                        // Selects ObjectType elements whose TopicType attribute equals the numeric
                        // topic, for example TopicType=3 for a topic value of 3.
                        XmlNodeList objectList = objectNodes.SelectNodes("ObjectType[@TopicType=" + ((int)topicType).ToString() + "]");
                        foreach (XmlNode objectNode in objectList)
                        {
                            objectType =
                                new NodeObjectType();
                            objectType.ModuleType =
                                module.ModuleData.ModuleEnum;
                            objectType.ObjectType = (ObjectTypes)XmlHelper.GetInt32FromXmlChild(objectNode, "ObjectType");
                            // Duplicates are detected by NodeObjectType's Equals after only
                            // ModuleType and ObjectType are set, so the first module declaring an
                            // object type wins.
                            if (!objectTypes.Contains(objectType))
                            {
                                string resCatText = null;
                                string resText = null;
                                objectType.Category = XmlHelper.GetBoolFromXmlChild(objectNode, "Category");
                                string categoryName = XmlHelper.GetStringFromXmlChild(objectNode, "CategoryName");
                                string textForNewItem = XmlHelper.GetStringFromXmlChild(objectNode, "TextForNewItem");
									
                                // Both the category name and the new-item text are resource keys;
                                // missing translations fall back to the raw XML text.
                                if (module.ResourceManager != null)
                                {
                                    resCatText = module.ResourceManager.GetString(categoryName);
                                }

                                if (resCatText != null)
                                {
                                    categoryName = resCatText;
                                }

                                if (module.ResourceManager != null)
                                {
                                    resText = module.ResourceManager.GetString(textForNewItem);
                                }

                                if (resText != null)
                                {
                                    textForNewItem = resText;
                                }

                                objectType.CategoryName = categoryName;
                                objectType.MenuTextForNewItem = textForNewItem;
                                objectType.CustomNewDialogClass = XmlHelper.GetStringFromXmlChild(objectNode, "CustomNewDialogClass");
                                objectType.CustomNewDialogAssembly = XmlHelper.GetStringFromXmlChild(objectNode, "CustomNewDialogAss");
                                objectType.CanMove = XmlHelper.GetBoolFromXmlChild(objectNode, "CanMove");
                                objectType.CanCopy = XmlHelper.GetBoolFromXmlChild(objectNode, "CanCopy");
                                objectType.MoveOnlyInsideObjectType = (ObjectTypes)XmlHelper.GetInt32FromXmlChild(objectNode, "MoveOnlyInsideObjectType");
                                objectType.CopyOnlyInsideObjectType = (ObjectTypes)XmlHelper.GetInt32FromXmlChild(objectNode, "CopyOnlyInsideObjectType");
                                objectType.SinglePermission = XmlHelper.GetBoolFromXmlChild(objectNode, "SinglePermission");
                                objectType.SinglePermissionByParentObject = (ObjectTypes)XmlHelper.GetInt32FromXmlChild(objectNode, "SinglePermissionByParentObject");
                                objectType.LockObjectType = (ObjectTypes)XmlHelper.GetInt32FromXmlChild(objectNode, "LockObjectType");
                                objectType.UniqueNameAdditionalObjectType = (ObjectTypes)XmlHelper.GetInt32FromXmlChild(objectNode, "UniqueNameAdditionalObjectType");
                                objectType.GroupWithObjectType = (ObjectTypes)XmlHelper.GetInt32FromXmlChild(objectNode, "GroupWithObjectType");
                                objectType.LockWithoutChilds = XmlHelper.GetBoolFromXmlChild(objectNode, "LockWithoutChilds");
                                objectType.OnlyEnterprise = XmlHelper.GetBoolFromXmlChild(objectNode, "OnlyEnterprise");
                                objectType.DynamicDataItems = XmlHelper.GetBoolFromXmlChild(objectNode, "DynamicDataItems");
                                objectType.LoadChildsOnSelect = XmlHelper.GetBoolFromXmlChild(objectNode, "LoadChildsOnSelect");
                                objectType.LoadOnDoubleClick = XmlHelper.GetBoolFromXmlChild(objectNode, "LoadOnDoubleClick");
                                objectType.ImagePath = XmlHelper.GetStringFromXmlChild(objectNode, "ImagePath");
                                objectType.ImageDll = XmlHelper.GetStringFromXmlChild(objectNode, "ImageDll");
                                objectType.DeleteWithoutChilds = XmlHelper.GetBoolFromXmlChild(objectNode, "DeleteWithoutChilds");
                                objectType.DoNotFocusAfterSelect = XmlHelper.GetBoolFromXmlChild(objectNode, "DoNotFocusAfterSelect");
                                objectType.RootItem = XmlHelper.GetBoolFromXmlChild(objectNode, "RootItem");
                                objectType.TopicType =
                                    topicType;
                                // Each character of the ForbiddenChars text becomes one forbidden
                                // character.
                                objectType.ForbiddenChars =
                                    XmlHelper.GetStringFromXmlChild(objectNode, "ForbiddenChars").ToCharArray();
                                // Required characters are upper-cased so comparisons elsewhere can
                                // use upper-case input.
                                objectType.RequiredChars =
                                    XmlHelper.GetStringFromXmlChild(objectNode, "RequiredChars").ToUpper().ToCharArray();
                                string namingRules =
                                    XmlHelper.GetStringFromXmlChild(objectNode, "NamingRules");
                                // NamingRules has the form min|max|uniqueType[|uniqueType2]; for
                                // example "3|50|12" gives MinSize 3, MaxSize 50 and
                                // UniqueObjectType 12. Fewer than three fields throw
                                // IndexOutOfRangeException and non-numbers throw FormatException.
                                if (namingRules.Length > 0)
                                {
                                    string[] rules;
                                    rules = namingRules.Split('|');
                                    objectType.MinSize =
                                        Convert.ToInt32(rules[0]);
                                    objectType.MaxSize =
                                        Convert.ToInt32(rules[1]);
                                    objectType.UniqueObjectType =
                                        (ObjectTypes)Convert.ToInt32(rules[2]);
                                    if (rules.Length > 3)
                                    {
                                        objectType.UniqueObjectType2 =
                                            (ObjectTypes)Convert.ToInt32(rules[3]);
                                    }
                                }
                                string viewType =
                                    XmlHelper.GetStringFromXmlChild(objectNode, "ViewType");
                                // Only the value DOCUMENT, in any case, selects the document view;
                                // every other value, empty included, gives the tab view.
                                if (viewType.ToUpper() == "DOCUMENT")
                                {
                                    objectType.ViewType =
                                        DetailFormViewTypes.DocumentView;
                                }
                                else
                                {
                                    objectType.ViewType =
                                        DetailFormViewTypes.TabView;
                                }

                                objectType.UseDetailFormFromObject =
                                    (ObjectTypes)XmlHelper.GetInt32FromXmlChild(objectNode, "UseDetailFormFromObject");
                                objectType.MultiSelectParent =
                                    (ObjectTypes)XmlHelper.GetInt32FromXmlChild(objectNode, "MultiSelectParent");

                                ExtendAndAddNodeObjectTypeToList(objectType, objectTypes, module, nodeCollection);
                            }
                        }
                    }
                }
            }
            // Caches the list together with the caller's collection, which from now on owns the
            // images for this topic.
            m_TopicObjects.Add(topicType, new object[] { objectTypes, nodeCollection });
            return (ArrayList)objectTypes.Clone();
        }

        /// <summary>
        /// Adds images, license limit and child object types to a freshly parsed object type, then
        /// appends it to the topic list and registers it in m_ObjectTypes.
        /// </summary>
        private static void ExtendAndAddNodeObjectTypeToList(NodeObjectType nodeType, ArrayList arr, IModuleComplete mod, NodeObjectTypeCollection nodeCollection)
        {
            nodeType.AllowedDataItems =
                                    new List<ChildNodeObjectType>();
            nodeType.RequiredCategories =
                                    new List<ChildNodeObjectType>();

            // Extension id 0 marks the main image, stored in ImageIndex rather than in
            // ExtendedImageIndex.
            AddImageToNodeObjectType(nodeType, nodeCollection, mod, nodeType.ImagePath, 0);

            // add extened images 
            AddExtendedImagesToNodeObjectType(nodeType, nodeCollection, mod);

            // The license entry of the declaring module caps how many items of this object type
            // may exist.
            nodeType.MaxAmount = mod.ModuleData.LicenseModule.GetMaxAmountForObjectType((int)nodeType.ObjectType);
            
            // Children are gathered before sorting so both lists are ordered by
            // ChildNodeObjectType's comparison.
            AddChildObjectsForNodeType(nodeType);
            nodeType.RequiredCategories.Sort();
            nodeType.AllowedDataItems.Sort();
            arr.Add(nodeType);
            m_ObjectTypes.Add((int)nodeType.ObjectType, nodeType);
        }

        /// <summary>
        /// Extra icons for an object type may come from any active module, not only the declaring
        /// one, and are loaded from that module's DLL.
        /// </summary>
        private static void AddExtendedImagesToNodeObjectType(NodeObjectType nodeType, NodeObjectTypeCollection nodeCollection, IModuleComplete module)
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                foreach (XmlDataDocument doc in mod.ModuleData.ModuleStructData)
                {
                    XmlNode objectNodes = doc.SelectSingleNode("descendant::ObjectIcons");
                    if (objectNodes != null && objectNodes.HasChildNodes)
                    {
                        // Selects ObjectIcon elements whose ObjectType attribute equals the
                        // numeric object type; each Id becomes the extension key.
                        XmlNodeList objectList = objectNodes.SelectNodes("ObjectIcon[@ObjectType=" + ((int)nodeType.ObjectType).ToString() + "]");

                        foreach (XmlNode objectNode in objectList)
                        {
                            int extensionId = XmlHelper.GetInt32FromXmlChild(objectNode, "Id");
                            string imagePath = XmlHelper.GetStringFromXmlChild(objectNode, "ImagePath");

                            AddImageToNodeObjectType(nodeType, nodeCollection, mod, imagePath, extensionId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves an image path to an index in nodeCollection, reusing an existing entry with the
        /// same path and otherwise loading the icon. Extension id 0 sets ImageIndex; any other id
        /// adds an entry keyed by its text to ExtendedImageIndex.
        /// </summary>
        private static void AddImageToNodeObjectType(NodeObjectType nodeType, NodeObjectTypeCollection nodeCollection, IModuleComplete mod, string imagePath, int extensionId)
        {
            Image img16 =
                        null;
            Image img24 =
                        null;
            bool useDefault16 = false;
            bool addTonodeCollection = true;
            // A blank path falls back to the preferences icon of the core module instead of
            // reading a resource.
            if (imagePath.Trim().Equals(string.Empty))
            {
                useDefault16 = true;
            }
            // Images are keyed by path in the collection, so two object types with the same icon
            // share one index.
            int imageIndex = nodeCollection.IndexOfImage(imagePath);
            if (imageIndex >= 0)
            {
                if (extensionId == 0)
                {
                    nodeType.ImageIndex = imageIndex;
                }
                else
                {
                    if (nodeType.ExtendedImageIndex == null)
                    {
                        nodeType.ExtendedImageIndex =
                            new Dictionary<string, int>();
                    }
                    // Dictionary.Add throws if the same extension id is added twice to one object
                    // type.
                    nodeType.ExtendedImageIndex.Add(extensionId.ToString(), imageIndex);
                }
                addTonodeCollection =
                    false;
            }
            else
            {
                if (!useDefault16)
                {

                    Assembly assembly;
                    // ImageDll, when set, names a separate assembly that holds the image instead
                    // of the module DLL.
                    if (string.IsNullOrEmpty(nodeType.ImageDll))
                    {
                        assembly =
                            Assembly.LoadFrom(mod.ModuleData.LicenseModule.DllName);
                    }
                    else
                    {
                        assembly =
                            Assembly.LoadFrom(nodeType.ImageDll);
                    }
                    Stream icoStream =
                        assembly.GetManifestResourceStream(imagePath);
                    if (icoStream != null)
                    {
                        // The icon is read once at its stored size and then rescaled to 24 and 16
                        // pixels for the two image lists.
                        Icon icon =
                            new Icon(icoStream);
                        icoStream.Close();
                        Icon icon24 =
                            new Icon(icon, 24, 24);
                        Icon icon16 =
                            new Icon(icon, 16, 16);
                        img16 =
                            icon16.ToBitmap();
                        img24 =
                            icon24.ToBitmap();
                    }
                }
                else
                {
                    // The default icon comes from the core module through GetModule, so the core
                    // module must be active.
                    img16 =
                        GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.preferences.ico");
                    img24 =
                        GetImage24FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.preferences.ico");
                }
            }

            // A missing resource leaves img16 null and nothing is added, so the object type keeps
            // its previous ImageIndex.
            if (img16 != null)
            {
                if (addTonodeCollection)
                {
                    // When only a 16 pixel image exists it is used for the 24 pixel list too,
                    // keeping both lists the same length.
                    if (img24 == null)
                    {
                        img24 = img16;
                    }

                    if (extensionId == 0)
                    {
                        // The default icon is stored under the blank path, so the next object type
                        // with the same blank path reuses it.
                        nodeType.ImageIndex = nodeCollection.AddImage(img16, img24, imagePath);
                    }
                    else
                    {
                        if (nodeType.ExtendedImageIndex == null)
                        {
                            nodeType.ExtendedImageIndex =
                                new Dictionary<string, int>();
                        }

                        nodeType.ExtendedImageIndex.Add(extensionId.ToString(), nodeCollection.AddImage(img16, img24, imagePath));
                    }
                }
            }
        }

        /// <summary>
        /// Attaches an image identified by a Guid to an object type, reusing an existing collection
        /// entry with the same identifier. With overwriteExisting an entry already known to the
        /// object type has its images replaced in place, which changes them for every object type
        /// sharing that index.
        /// </summary>
        public static void AddImageToNodeObjectType(NodeObjectType nodeType, NodeObjectTypeCollection nodeCollection, Guid imageIdent, Image image16, Image image24, bool overwriteExisting)
        {
            // Nothing happens without a 16 pixel image; a missing 24 pixel image is replaced by
            // the 16 pixel one.
            if (image16 != null)
            {
                if (image24 == null)
                {
                    image24 = image16;
                }

                if (nodeType.ExtendedImageIndex == null)
                {
                    nodeType.ExtendedImageIndex =
                        new Dictionary<string, int>();
                }

                // The Guid's string form is the key both in ExtendedImageIndex and in the
                // collection.
                if (!nodeType.ExtendedImageIndex.ContainsKey(imageIdent.ToString()))
                {
                    int key = nodeCollection.IndexOfImage(imageIdent.ToString());
                    if (key < 0)
                    {
                        nodeType.ExtendedImageIndex.Add(imageIdent.ToString(), nodeCollection.AddImage(image16, image24, imageIdent.ToString()));
                    }
                    else
                    {
                        nodeType.ExtendedImageIndex.Add(imageIdent.ToString(), key);						
                    }
                }
                else if (overwriteExisting)
                {
                    // Replaces the images at the same index in both lists, so existing ImageIndex
                    // values stay valid.
                    int imageIndex = nodeCollection.IndexOfImage(imageIdent.ToString());

                    nodeCollection.Images.Images[imageIndex] = image16;
                    nodeCollection.Images24.Images[imageIndex] = image24;
                }
            }
        }

        /// <summary>
        /// Collects the children declared for an object type across all active modules and sorts
        /// each into categories or data items depending on the child's own ObjectType definition.
        /// </summary>
        private static void AddChildObjectsForNodeType(NodeObjectType nodeType)
        {
            ChildNodeObjectType childObject;
            foreach (IModuleComplete mod in m_Modules)
            {
                foreach (XmlDataDocument doc in mod.ModuleData.ModuleStructData)
                {
                    XmlNode childNodesColl =
                        doc.SelectSingleNode("descendant::ChildObjectTypes");
                    if (childNodesColl != null && childNodesColl.HasChildNodes)
                    {
                    // Selects ChildObjectType elements whose ObjectType attribute equals the
                    // parent's numeric type.
                    XmlNodeList childNodes =
                            childNodesColl.SelectNodes("ChildObjectType[@ObjectType=" + ((int)nodeType.ObjectType).ToString() + "]");
                    foreach (XmlNode childNode in childNodes)
                    {
                        childObject =
                            new ChildNodeObjectType();

                        childObject.ChildObjectType =
                           (ObjectTypes)XmlHelper.GetInt32FromXmlChild(childNode, "ChildObjectType");
                        childObject.OrderNum =
                            XmlHelper.GetInt32FromXmlChild(childNode, "OrderNum");
                        childObject.ShowItemsOnly =
                            XmlHelper.GetBoolFromXmlChild(childNode, "ShowItemsOnly");
                        childObject.DynamicHide =
                            XmlHelper.GetBoolFromXmlChild(childNode, "DynamicHide");
                        childObject.Default =
                            XmlHelper.GetBoolFromXmlChild(childNode, "Default");
                        childObject.ObjectType = nodeType.ObjectType;

                        // The child's definition is looked up in every active module, since a
                        // child type may be declared by another module.
                        foreach (IModuleComplete mod2 in m_Modules)
                        {
                            foreach (XmlDataDocument doc2 in mod2.ModuleData.ModuleStructData)
                            {
                                XmlNode objectNodes = doc2.SelectSingleNode("descendant::ObjectTypes");
                                if (objectNodes != null && objectNodes.HasChildNodes)
                                {
                                    // Here the filter is on the ObjectType child element, not an
                                    // attribute, matching how ObjectType entries store their id.
                                    XmlNodeList objectList = objectNodes.SelectNodes("ObjectType[ObjectType=" + ((int)childObject.ChildObjectType).ToString() + "]");
                                    foreach (XmlNode objectNode in objectList)
                                    {
                                        if (objectNode != null && objectNode.HasChildNodes)
                                        {
                                            bool isCategory =
                                                XmlHelper.GetBoolFromXmlChild(objectNode, "Category");
                                            // Called once per matching definition; the Contains
                                            // check in the callee keeps repeats out.
                                            ExtendAndAddChildNodeObjectType(nodeType, childObject, isCategory);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    }
                }
            }
        }

        /// <summary>
        /// A child whose definition has Category set goes to RequiredCategories, any other to
        /// AllowedDataItems; duplicates are skipped by ChildNodeObjectType's Equals.
        /// </summary>
        private static void ExtendAndAddChildNodeObjectType(NodeObjectType parent, ChildNodeObjectType child, bool isChildCategory)
        {
            if (isChildCategory)
            {
                if (!parent.RequiredCategories.Contains(child))
                {
                    if (parent.RequiredCategories == null)
                    {
                        parent.RequiredCategories = new List<ChildNodeObjectType>();
                    }
                    
                    parent.RequiredCategories.Add(child);
                }
            }
            else
            {
                if (!parent.AllowedDataItems.Contains(child))
                {
                    if (parent.AllowedDataItems == null)
                    {
                        parent.AllowedDataItems = new List<ChildNodeObjectType>();
                    }
                    parent.AllowedDataItems.Add(child);
                }
            }
        }

        /// <summary>
        /// A cache miss returns a new, uncached collection, so images added to it are not seen by
        /// GetNodeObjectTypes.
        /// </summary>
        public static NodeObjectTypeCollection GetNodeObjectTypeCollection(TopicTypes topicType)
        {
            object[] items =
                (object[])m_TopicObjects[topicType];

            if (items != null)
            {
                return (NodeObjectTypeCollection)items[1];
            }

            return new NodeObjectTypeCollection(topicType);

        }

        /// <summary>
        /// Returns the 16 pixel image.
        /// </summary>
        public static Image GetImageForObjectType(ObjectTypes objType)
        {
            return GetImageForObjectType(objType, false);
        }

        public static Image GetImageForObjectType(ObjectTypes objType, bool size24)
        {
            // Returns null for object types not yet registered by GetNodeObjectTypes for their
            // topic.
            NodeObjectType nType =
                (NodeObjectType)m_ObjectTypes[(int)objType];

            if (nType == null)
                return null;

            // The image lives in the collection cached with the object type's topic.
            object[] items =
                (object[])m_TopicObjects[nType.TopicType];

            if (items == null)
                return null;

            if (size24)
            {
                // The stored ImageIndex is used for both sizes because both lists are filled in
                // step.
                return ((NodeObjectTypeCollection)items[1]).Images24.Images[nType.ImageIndex];
            }
            else
            {
                return ((NodeObjectTypeCollection)items[1]).Images.Images[nType.ImageIndex];
            }
        }


        /// <summary>
        /// Returns null for object types not yet registered.
        /// </summary>
        public static string GetCategoryNameForObjectType(ObjectTypes objType)
        {
            NodeObjectType nType =
                (NodeObjectType)m_ObjectTypes[(int)objType];

            if (nType == null)
                return null;

            return nType.CategoryName;
        }

        /// <summary>
        /// Returns null for object types not yet registered.
        /// </summary>
        public static string GetTextForNewItemForObjectType(ObjectTypes objType)
        {
            NodeObjectType nType =
                (NodeObjectType)m_ObjectTypes[(int)objType];

            if (nType == null)
                return null;

            return nType.TextForNewItem;
        }
        #endregion

        #region Security
        /// <summary>
        /// Liest alle verfgbaren Rollen aus den Modulen
        /// </summary>
        /// <returns></returns>
        public static ArrayList GetAllRoles()
        {
            // Built once from the PredefinedSecurityRoles sections of the active modules; later
            // calls return clones of the cached list.
            if (m_Roles != null)
            {
                return (ArrayList)m_Roles.Clone();
            }

            ArrayList roles = 
                new ArrayList();
            foreach (IModuleComplete mod in m_Modules)
            {
                foreach (XmlDataDocument doc in mod.ModuleData.ModuleStructData)
                {
                    XmlNode roleNodes =
                        doc.SelectSingleNode("descendant::PredefinedSecurityRoles");
                    if (roleNodes != null && roleNodes.HasChildNodes)
                    {
                        XmlNodeList roleList =
                            roleNodes.SelectNodes("PredefinedSecurityRole");

                        foreach(XmlNode roleNode in roleList)
                        {
                            // Each ObjectSecurityType child gives the object type id and its tab
                            // page restriction.
                            XmlNodeList objectTypeList =
                                roleNode.SelectNodes("ObjectSecurityType");
                            ArrayList objectTypes =
                                new ArrayList(objectTypeList.Count);

                            foreach(XmlNode objectTypeNode in objectTypeList)
                            {
                                // A missing TabpageRestriction attribute means FULL; otherwise the
                                // value is parsed into TabPageSecurityTypes ignoring case, and a
                                // missing TypeId attribute throws.
                                objectTypes.Add(
                                        new SecurityObjectType(Convert.ToInt32(objectTypeNode.Attributes["TypeId"].Value),
                                        objectTypeNode.Attributes["TabpageRestriction"] == null ? TabPageSecurityTypes.FULL : (TabPageSecurityTypes)Enum.Parse(typeof(TabPageSecurityTypes), objectTypeNode.Attributes["TabpageRestriction"].Value, true)));
                            }

                            ArrayList functions =
                                new ArrayList();

                            // The admin flags add the matching security function objects, which
                            // builds the security function cache if needed.
                            if (roleNode.Attributes["IsSecurityAdmin"] != null && Convert.ToBoolean(roleNode.Attributes["IsSecurityAdmin"].Value))
                            {
                                functions.Add(GetSecurityFunction(SecurityFunctionTypes.SecurityAdmin.ToString()));
                            }

                            if (roleNode.Attributes["IsLogAdmin"] != null && Convert.ToBoolean(roleNode.Attributes["IsLogAdmin"].Value))
                            {
                                functions.Add(GetSecurityFunction(SecurityFunctionTypes.LogAdmin.ToString()));
                            }

                            // The role id is cast to PredefinedRoles and the name and description
                            // are resource keys of the declaring module.
                            SecurityRole role =
                                new SecurityRolePredefined(
                                    mod.ModuleData.ModuleEnum, 
                                    (PredefinedRoles)Convert.ToInt32(roleNode.Attributes["RoleId"].Value), 
                                    mod.ResourceManager.GetString(roleNode.Attributes["RoleName"].Value), 
                                    mod.ResourceManager.GetString(roleNode.Attributes["RoleDescription"].Value), 
                                    new ArrayList(), 
                                    new ArrayList(), 
                                    objectTypes,
                                    functions);

                            roles.Add(role);
                        }
                    }
                }
            }
            m_Roles =
                roles;
            return (ArrayList)roles.Clone();
        }

        /// <summary>
        /// Gibt eine vorherdefinierte Rolle zurck
        /// </summary>
        /// <param name="whichRole"></param>
        /// <returns></returns>
        public static SecurityRolePredefined GetRole(PredefinedRoles whichRole)
        {
            // Each call walks a fresh clone of the cached role list and returns the first role
            // with the requested id, or null.
            foreach (SecurityRolePredefined role in GetAllRoles())
            {
                if (role.Role == whichRole)
                    return role;
            }
            return null;
        }

        /// <summary>
        /// Linear search by tab page id; null when absent.
        /// </summary>
        public static TabPageType GetTabPageTypeFromArrayList(ArrayList tabpages, TabPageTypes id)
        {
            foreach (TabPageType tabPage in tabpages)
            {
                if (tabPage.Id == id)
                    return tabPage;
            }
            return null;
        }

        /// <summary>
        /// Matches on tab page id, role, template and version together; a page differing in any of
        /// them is skipped.
        /// </summary>
        public static TabPageType GetTabPageTypeFromArrayList(ArrayList tabpages, ExtendedTabPageParameter param)
        {
            foreach (TabPageType tabPage in tabpages)
            {
                if ((tabPage.Id == param.TabPageType) && (tabPage.RoleId == param.RoleId) && (tabPage.TemplateId == param.TemplateId) && (tabPage.VersionId == param.VersionId))
                    return tabPage;
            }
            return null;
        }
  

        #endregion

        #region TabPages
        /// <summary>
        /// A tab page counts as managed when its ExtendedType is not None; the result keeps the
        /// order of the object type's tab page list.
        /// </summary>
        public static List<TabPageTypes> GetManagedServerTabPages(ObjectTypes objectType)
        {

            ArrayList tabPages = 
                ModuleAccessor.GetObjectTypeTabPages(objectType);

            List<TabPageTypes> managedTabPages =
                new List<TabPageTypes>();
            foreach (TabPageType tab in tabPages)
            {
                if (tab.ExtendedType != TabPageExtendedTypes.None)
                {
                    managedTabPages.Add(tab.Id);
                }
            }

            return managedTabPages;
        }

        /// <summary>
        /// Gets the farm managed amount.
        /// </summary>
        /// <param name="farmId">The farm id.</param>
        /// <returns></returns>
        public static bool IsFarmManagedServerFarm(int farmId, ObjectTypes objectType)
        {
            // The managed page ids are compared with the pages actually assigned to this farm in
            // the database.
            List<TabPageTypes> tabpages =
                ModuleAccessor.GetManagedServerTabPages(objectType);
            ArrayList allFarmTabPages =
                ModuleAccessor.GetObjectTypeTabPages(objectType);
            // SelectDataItemTabPages narrows the full list to the pages the farm item has.
            allFarmTabPages = DataItemsDb.SelectDataItemTabPages(allFarmTabPages, farmId);

            // True as soon as one managed page is assigned to the farm.
            foreach (TabPageTypes tp in tabpages)
            {
                foreach (prileno.vCCCommonLib.Factory.TabPageType allFarmTp in allFarmTabPages)
                {
                    if (allFarmTp.Id == tp)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the managed amount.
        /// </summary>
        /// <returns></returns>
        public static int GetManagedServerAmount()
        {
            // Counts distinct server data items that have at least one managed tab page.
            List<TabPageTypes> managedTabpages =
                ModuleAccessor.GetManagedServerTabPages(ObjectTypes.vBM_DataItemsServer);
            List<int> allItems =
                new List<int>();

            foreach (TabPageTypes type in managedTabpages)
            {
                List<ITreeNodeItem> items =
                    DataItemsDb.GetDataItemsByType(ObjectTypes.vBM_DataItemsServer, type);

                // An item found under several managed pages is counted once; for example pages
                // with items {1,2} and {2,3} give 3.
                foreach (ITreeNodeItem item in items)
                {
                    if (!allItems.Contains(item.Id))
                        allItems.Add(item.Id);
                }
            }

            // The count is taken before both lists are cleared.
            int returnValue =
                allItems.Count;
            managedTabpages.Clear();
            allItems.Clear();

            return returnValue;
        }

        /// <summary>
        /// Gets the managed amount.
        /// </summary>
        /// <returns></returns>
        public static int GetManagedClientAmount()
        {
            // Same counting as for servers, for client data items, using the same managed-page
            // helper.
            List<TabPageTypes> managedTabpages =
                ModuleAccessor.GetManagedServerTabPages(ObjectTypes.vCM_DataItemsClient);
            List<int> allItems =
                new List<int>();

            foreach (TabPageTypes type in managedTabpages)
            {
                List<ITreeNodeItem> items =
                    DataItemsDb.GetDataItemsByType(ObjectTypes.vCM_DataItemsClient, type);

                foreach (ITreeNodeItem item in items)
                {
                    if (!allItems.Contains(item.Id))
                        allItems.Add(item.Id);
                }
            }

            int returnValue =
                allItems.Count;
            managedTabpages.Clear();
            allItems.Clear();

            return returnValue;
        }

        /// <summary>
        /// The first call for an object type builds and caches its tab pages; every call returns a
        /// shallow clone.
        /// </summary>
        public static ArrayList GetObjectTypeTabPages(ObjectTypes objectType)
        {
            object[] tabPages =
                (object[])m_TabPages[(int)objectType];

            if (tabPages != null)
            {
                return (ArrayList)((ArrayList)tabPages[0]).Clone();
            }
            else
            {
                object[] items =
                    GetTabPages(objectType);
                return (ArrayList)((ArrayList)items[0]).Clone();
            }
        }

        /// <summary>
        /// The first call for an object type builds and caches its permissions; every call returns
        /// a shallow clone.
        /// </summary>
        public static ArrayList GetObjectTypeSecurity(ObjectTypes objectType)
        {
            object[] itemSecurity =
                (object[])m_ItemSecurity[(int)objectType];

            if (itemSecurity != null)
            {
                return (ArrayList)((ArrayList)itemSecurity[0]).Clone();
            }
            else
            {
                object[] items =
                    GetSecurityTypes(objectType);
                return (ArrayList)((ArrayList)items[0]).Clone();
            }
        }

        /// <summary>
        /// Load all TabPages from ObjectType
        /// </summary>
        /// <param name="objectType"></param>
        /// <returns></returns>
        private static object[] GetSecurityTypes(ObjectTypes objectType)
        {
            // Builds the permission list of an object type from the Permissions sections of all
            // active modules and caches it. The four built-in rights are placed in front of the
            // module-defined ones.
            ArrayList itemSecurities =
                new ArrayList();
            foreach (IModuleComplete mod in m_Modules)
            {
                foreach (XmlDataDocument doc in mod.ModuleData.ModuleStructData)
                {
                    XmlNode permissionNodes =
                        doc.SelectSingleNode("descendant::Permissions");
                    if (permissionNodes != null && permissionNodes.HasChildNodes)
                    {
                        // Selects ItemSecurity entries whose ObjectType attribute equals the
                        // numeric object type.
                        XmlNodeList permissionList =
                            permissionNodes.SelectNodes("ItemSecurity[@ObjectType=" + ((int)objectType).ToString() + "]");

                        foreach (XmlNode permissionNode in permissionList)
                        {
                            ItemSecurityType itemSec =
                                new ItemSecurityType();
                            itemSec.ObjectType =
                                objectType;
                            itemSec.SecurityIdent =
                                permissionNode.Attributes["Ident"].Value;
                            // Duplicates are detected by ItemSecurityType's Equals after only
                            // object type and Ident are set, so the first module wins.
                            if (!itemSecurities.Contains(itemSec))
                            {
                                string resText = null;
                                string text = permissionNode.Attributes["ResText"].Value;
                                if (mod.ResourceManager != null)
                                {
                                    resText =
                                        mod.ResourceManager.GetString(text);
                                }
                                if (resText != null)
                                {
                                    text = resText;
                                }
                                itemSec.ResourceText = text;
                                itemSecurities.Add(itemSec);
                            }
                        }
                    }
                }
            }
            // The built-in rights take positions 0 to 3 and shift module permissions behind them.
            itemSecurities.Insert(0, new ItemSecurityType(objectType, "_FullControl_", "Full Control", true));
            itemSecurities.Insert(1, new ItemSecurityType(objectType, "_Read_", "Read", true));
            itemSecurities.Insert(2, new ItemSecurityType(objectType, "_Edit_", "Edit", true));
            itemSecurities.Insert(3, new ItemSecurityType(objectType, "_Delete_", "Delete", true));

            object[] items =
                new object[] { itemSecurities };
            // Hashtable.Add is used, so this runs only on a cache miss, as GetObjectTypeSecurity
            // ensures.
            m_ItemSecurity.Add((int)objectType, items);
            return items;
        }

        /// <summary>
        /// Load all TabPages from ObjectType
        /// </summary>
        /// <param name="objectType"></param>
        /// <returns></returns>
        private static object[] GetTabPages(ObjectTypes objectType)
        {
            // Builds the sorted tab page list of an object type from the TabPages sections of all
            // active modules and caches it in m_TabPages.
            ArrayList tabPages =
                new ArrayList();
            foreach (IModuleComplete mod in m_Modules)
            {
                foreach (XmlDataDocument doc in mod.ModuleData.ModuleStructData)
                {
                    XmlNode tabPageNodes =
                        doc.SelectSingleNode("descendant::TabPages");
                    if (tabPageNodes != null && tabPageNodes.HasChildNodes)
                    {
                        XmlNodeList tabPageList =
                            tabPageNodes.SelectNodes("TabPage[@ObjectType=" + ((int)objectType).ToString() + "]");

                        foreach (XmlNode tabPageNode in tabPageList)
                        {
                            TabPageType tabPage =
                                new TabPageType(objectType);
                            tabPage.Id =
                                (TabPageTypes)XmlHelper.GetInt32FromXmlChild(tabPageNode, "Id");
                            tabPage.AssemblyName =
                                XmlHelper.GetStringFromXmlChild(tabPageNode, "AssemblyName");
                            tabPage.ControlFullName =
                                XmlHelper.GetStringFromXmlChild(tabPageNode, "ControlFullName");
                            tabPage.ImagePath =
                                XmlHelper.GetStringFromXmlChild(tabPageNode, "ImagePath");
                            tabPage.ImageDll =
                                XmlHelper.GetStringFromXmlChild(tabPageNode, "ImageDll");
                            tabPage.OrderNum =
                                XmlHelper.GetInt32FromXmlChild(tabPageNode, "OrderNum");
                            tabPage.IsDynamic =
                                XmlHelper.GetBoolFromXmlChild(tabPageNode, "IsDynamic");
                            tabPage.GroupId = 
                                XmlHelper.GetInt32FromXmlChild(tabPageNode, "GroupId");
                            tabPage.AssignedGroupId =
                                XmlHelper.GetInt32FromXmlChild(tabPageNode, "AssignedGroupId");
                            tabPage.DynamicParents =
                                new ArrayList();
                            string dynParents =
                                XmlHelper.GetStringFromXmlChild(tabPageNode, "DynamicParents");
                            // DynamicParents may be separated by |, comma or semicolon; "5,7"
                            // gives tab page types 5 and 7, and a non-number throws
                            // FormatException.
                            if (dynParents != "")
                            {
                                string[] dynArray = 
                                    dynParents.Split('|', ',', ';');
                                foreach (string dyn in dynArray)
                                {
                                    tabPage.DynamicParents.Add((TabPageTypes)Convert.ToInt32(dyn));
                                }
                            }

                            tabPage.DependentExtendedTypes =
                                new ArrayList();
                            string dependentTypes =
                                XmlHelper.GetStringFromXmlChild(tabPageNode, "DependentExtendedTypes");
                            // Dependent extended types use the same separators and numeric format
                            // as DynamicParents.
                            if (dependentTypes != "")
                            {
                                string[] dynArray =
                                    dependentTypes.Split('|', ',', ';');
                                foreach (string dyn in dynArray)
                                {
                                    tabPage.DependentExtendedTypes.Add((TabPageExtendedTypes)Convert.ToInt32(dyn));
                                }
                            }

                            tabPage.ShowAlwaysOnDependency =
                                XmlHelper.GetBoolFromXmlChild(tabPageNode, "ShowAlwaysOnDependency");
                            tabPage.IsHidden =
                                XmlHelper.GetBoolFromXmlChild(tabPageNode, "IsHidden");
                            tabPage.ExtendedType =
                                (TabPageExtendedTypes)XmlHelper.GetInt32FromXmlChild(tabPageNode, "ExtendedType");
                            tabPage.ExtraTag =
                                XmlHelper.GetStringFromXmlChild(tabPageNode, "ExtraTag");
                            // Duplicates are detected by TabPageType's Equals; only the first
                            // definition gets title, description and image.
                            if (!tabPages.Contains(tabPage))
                            {
                                string resText = null;
                                string text = XmlHelper.GetStringFromXmlChild(tabPageNode, "Title");
                                if (mod.ResourceManager != null)
                                {
                                    resText =
                                        mod.ResourceManager.GetString(text);
                                }
                                if (resText != null)
                                {
                                    text = resText;
                                }
                                tabPage.Title = text;
                                string desc = null;
                                // A missing description resource, or no resource manager, gives an
                                // empty string.
                                if (mod.ResourceManager != null)
                                {
                                    desc = mod.ResourceManager.GetString(XmlHelper.GetStringFromXmlChild(tabPageNode, "Description"));
                                }
                                if (string.IsNullOrEmpty(desc))
                                {
                                    desc = string.Empty;
                                }
                                tabPage.Description = desc;

                                // Image loading can throw for a broken resource, which ends the
                                // whole build for this object type.
                                AddImageToTabPage(tabPage, mod);
                                tabPages.Add(tabPage);
                            }
                        }
                    }
                }
            }
            // Sorted by TabPageType's comparison before caching.
            tabPages.Sort();

            object[] items =
                new object[] { tabPages };
            m_TabPages.Add((int)objectType, items);
            return items;
        }

        /// <summary>
        /// Loads the image of a tab page from ImageDll when set, otherwise from the module DLL;
        /// .ico resources become 16 pixel bitmaps. A blank path leaves the page without an image.
        /// </summary>
        private static void AddImageToTabPage(TabPageType tabPage, IModuleComplete mod)
        {
            Image img =
                        null;

            if (string.IsNullOrEmpty(tabPage.ImagePath))
                return;

            Assembly assembly;
            if (string.IsNullOrEmpty(tabPage.ImageDll))
            {
                assembly =
                   Assembly.LoadFrom(mod.ModuleData.LicenseModule.DllName);
            }
            else
            {
                assembly =
                    Assembly.LoadFrom(tabPage.ImageDll);
            }
            if (tabPage.ImagePath.EndsWith(".ico"))
            {
                Stream icoStream =
                    assembly.GetManifestResourceStream(tabPage.ImagePath);
                if (icoStream != null)
                {
                    Icon icon =
                        new Icon(icoStream, 16, 16);
                    icoStream.Close();
                    img = icon.ToBitmap();
                }
            }
            else
            {
                // Non-icon resources are decoded directly; a missing resource makes
                // Image.FromStream throw.
                img =
                    Image.FromStream(assembly.GetManifestResourceStream(tabPage.ImagePath));
            }

            if (img != null)
            {
                tabPage.Image = img;
            }

        }

        /// <summary>
        /// Not cached: each call rescans the module's documents and returns only dynamic tab pages,
        /// built with object type 0 and without title or image.
        /// </summary>
        public static ArrayList GetDynamicModulTabPages(ModuleTypes modType)
        {
            ArrayList tabPages =
                new ArrayList();

            foreach (IModuleComplete mod in m_Modules)
            {
                if (mod.ModuleData.ModuleEnum == modType)
                {
                    foreach (XmlDataDocument doc in mod.ModuleData.ModuleStructData)
                    {
                        XmlNode tabPageNodes =
                            doc.SelectSingleNode("descendant::TabPages");
                        if (tabPageNodes != null && tabPageNodes.HasChildNodes)
                        {
                            XmlNodeList tabPageList =
                                tabPageNodes.SelectNodes("TabPage");
                            foreach (XmlNode tabPageNode in tabPageList)
                            {
                                if (XmlHelper.GetBoolFromXmlChild(tabPageNode, "IsDynamic"))
                                {
                                    TabPageType tabPage =
                                        new TabPageType(0);
                                    tabPage.Id =
                                        (TabPageTypes)XmlHelper.GetInt32FromXmlChild(tabPageNode, "Id");
                                    tabPage.AssemblyName =
                                        XmlHelper.GetStringFromXmlChild(tabPageNode, "AssemblyName");
                                    tabPage.ControlFullName =
                                        XmlHelper.GetStringFromXmlChild(tabPageNode, "ControlFullName");
                                    tabPage.ImagePath =
                                        XmlHelper.GetStringFromXmlChild(tabPageNode, "ImagePath");
                                    tabPage.OrderNum =
                                        XmlHelper.GetInt32FromXmlChild(tabPageNode, "OrderNum");
                                    tabPage.IsDynamic =
                                        XmlHelper.GetBoolFromXmlChild(tabPageNode, "IsDynamic");
                                    tabPages.Add(tabPage);
                                }
                            }
                        }
                    }
                }
            }

            tabPages.Sort();
            return tabPages;
        }


        /// <summary>
        /// Prft, ob fr ein DataItem ein Tabpage existiert
        /// </summary>
        /// <param name="dataItemId"></param>
        /// <param name="tabPageType"></param>
        /// <returns></returns>
        public static bool ExistTabPageForDataItem(int dataItemId, TabPageTypes tabPageType)
        {
            // Fetches the data item to learn its object type, then checks whether the requested
            // page is among the pages assigned to it.
            TreeNodeItem treeNodeItem =
                DataItemsDb.GetDataItemById(dataItemId);

            ArrayList tabPages =
                ModuleAccessor.GetObjectTypeTabPages(treeNodeItem.ObjectType);

            tabPages =
                DataItemsDb.SelectDataItemTabPages(tabPages, treeNodeItem.Id);

            foreach (TabPageType type in tabPages)
            {
                if (type.Id == tabPageType)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the image for object type tab page.
        /// </summary>
        /// <param name="tabPage">The tab page.</param>
        /// <returns></returns>
        public static Image GetImageForObjectTypeTabPage(TabPageTypes tabPage)
        {
            // Searches only tab pages already cached by GetObjectTypeTabPages and returns the
            // image of the first page with that id in any object type.
            foreach (object[] items in m_TabPages.Values)
            {
                ArrayList arr =
                    (ArrayList)items[0];

                foreach (TabPageType type in arr)
                {
                    if (type.Id == tabPage)
                        return type.Image;
                }
            }
            return null;
        }
        #endregion

        #region SecurityFunctions
        /// <summary>
        /// Holt den Namen des SecurityFunction anhand der Enumeration
        /// </summary>
        /// <param name="secEnum"></param>
        /// <returns></returns>
        public static SecurityFunction GetSecurityFunction(string secEnum)
        {
            // Walks a clone of the security function cache, building it first if needed.
            foreach (SecurityFunction secFunction in GetSecurityFunctions())
            {
                if (secFunction.SecFunctionUniqueId == secEnum)
                    return secFunction;
            }
            return null;
        }
        #endregion

        #region PreferencesTabPages
        /// <summary>
        /// Built once from the PreferencesTabPages sections of active modules and cached; on any
        /// error the problem is logged and null is returned.
        /// </summary>
        public static ArrayList GetPreferencesTabPages()
        {
            try
            {
                if (m_PreferencesList != null)
                {
                    return (ArrayList)m_PreferencesList.Clone();
                }

                PreferencesTabPage pref;

                ArrayList tabPages = new ArrayList();
                foreach (IModuleComplete mod in m_Modules)
                {
                    foreach (XmlDataDocument doc in mod.ModuleData.ModuleStructData)
                    {
                        XmlNode tabPagesNode =
                            doc.SelectSingleNode("descendant::PreferencesTabPages");
                        if (tabPagesNode != null && tabPagesNode.HasChildNodes)
                        {
                            XmlNodeList tabPageList = tabPagesNode.SelectNodes("PreferencesTabPage");
                            foreach (XmlNode tabPageNode in tabPageList)
                            {
                                pref =
                                    new PreferencesTabPage();
                                pref.FromModule =
                                    mod.ModuleData.ModuleEnum;

                                try
                                {
                                    // An unknown or missing PageType value falls back to User
                                    // instead of failing.
                                    pref.PageType =
                                        (PreferencesPageTypes)Enum.Parse(typeof(PreferencesPageTypes), XmlHelper.GetStringFromXmlChild(tabPageNode, "PageType"), true);
                                }
                                catch (Exception)
                                {
                                    pref.PageType =
                                        PreferencesPageTypes.User;
                                }
                                                             
                                pref.OrderNum =
                                    XmlHelper.GetInt32FromXmlChild(tabPageNode, "OrderNum");
                                pref.AssemblyName =
                                    XmlHelper.GetStringFromXmlChild(tabPageNode, "AssemblyName");
                                pref.ControlFullName =
                                    XmlHelper.GetStringFromXmlChild(tabPageNode, "ControlFullName");
                                pref.IconPath =
                                    XmlHelper.GetStringFromXmlChild(tabPageNode, "IconPath");
                                pref.OnlySysAdmin =
                                    XmlHelper.GetBoolFromXmlChild(tabPageNode, "OnlySysAdmin");
                                // Duplicates are detected by PreferencesTabPage's Equals, keeping
                                // the first module's entry.
                                if (!tabPages.Contains(pref))
                                {
                                    tabPages.Add(pref);
                                }
                            }
                        }
                    }
                }
                // Sorted by PreferencesTabPage's comparison before caching.
                tabPages.Sort();
                m_PreferencesList =
                    tabPages;
                return (ArrayList)tabPages.Clone();

            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.vCC, GetResources.ResError("Dialog.Error.Title"), GetResources.ResError("ModuleAccessor.GetPreferencesTabPages.Error"));
                return null;
            }
        }
        #endregion

        #region SecurityFUnctions
        /// <summary>
        /// Built once from the SecurityFunctions sections of active modules and cached; any error
        /// is logged and null returned, leaving the cache empty for a retry.
        /// </summary>
        public static ArrayList GetSecurityFunctions()
        {
            try
            {
                if (m_SecurityFunctions != null)
                {
                    return (ArrayList)m_SecurityFunctions.Clone();
                }


                SecurityFunction securityFunction;

                ArrayList securityFunctions =
                    new ArrayList();
                foreach (IModuleComplete mod in m_Modules)
                {
                    foreach (XmlDataDocument doc in mod.ModuleData.ModuleStructData)
                    {
                        XmlNode securityFunctionsNode =
                            doc.SelectSingleNode("descendant::SecurityFunctions");
                        if (securityFunctionsNode != null && securityFunctionsNode.HasChildNodes)
                        {
                            XmlNodeList securityFunctionList = securityFunctionsNode.SelectNodes("SecurityFunction");
                            foreach (XmlNode securityFunctionNode in securityFunctionList)
                            {
                                string resText = null;
                                // ResDisplayText and ResCategoryName are resource keys; missing
                                // translations fall back to the raw attribute text.
                                string text = securityFunctionNode.Attributes["ResDisplayText"].Value;
                                if (mod.ResourceManager != null)
                                {
                                    resText =
                                        mod.ResourceManager.GetString(text);
                                }
                                if (resText != null)
                                {
                                    text = resText;
                                }

                                securityFunction =
                                    new SecurityFunction(securityFunctionNode.Attributes["FunctionType"].Value, text);

                                string resCatText = null;
                                string catText = securityFunctionNode.Attributes["ResCategoryName"].Value;
                                if (mod.ResourceManager != null)
                                {
                                    resCatText =
                                        mod.ResourceManager.GetString(catText);
                                }
                                if (resCatText != null)
                                {
                                    catText = resCatText;
                                }
                                
                                securityFunction.CategoryName =
                                    catText;

                                // Sub-functions become child functions of the entry.
                                XmlNode subFctNodes =
                                    securityFunctionNode.SelectSingleNode("SecuritySubFunctions");
                                if (subFctNodes != null && subFctNodes.HasChildNodes)
                                {
                                    XmlNodeList subFctList = subFctNodes.SelectNodes("SecuritySubFunction");
                                    ArrayList childFunctions =
                                        new ArrayList();
                                    foreach (XmlNode subFctNode in subFctList)
                                    {
                                        childFunctions.Add(new SecurityFunction(subFctNode.Attributes["FunctionType"].Value, mod.ResourceManager.GetString(subFctNode.Attributes["ResDisplayText"].Value)));
                                    }
                                    securityFunction.ChildFunctions = childFunctions;
                                }

                                // Duplicates are detected by SecurityFunction's Equals; the first
                                // definition keeps its child functions.
                                if (!securityFunctions.Contains(securityFunction))
                                {
                                    securityFunctions.Add(securityFunction);
                                }
                            }
                        }
                    }
                }
                m_SecurityFunctions =
                    securityFunctions;
                return (ArrayList)securityFunctions.Clone();
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.vCC, "ModuleAccessor", "Error to enumerate Securityfunctions");
                return null;
            }
        }
        #endregion

        #region Administration Menu Items
        /// <summary>
        /// Lade AdministrationMenuItem anhand Modulnamen und Administrationcollection
        /// </summary>
        /// <param name="mod">Modulname</param>
        /// <param name="arr">Arraylist,wo ADMItems eingef?t werden</param>
        /// <param name="node"></param>
        /// <param name="forTopic"></param>
        private static void GetAdministratioMenuItemFromNode(ArrayList arr, IModuleComplete mod, XmlNode node, int forTopic)
        {
            // Builds one admin menu item from its XML node, translating menu, parent and tooltip
            // texts through the module's resources, and appends it unless an equal item is already
            // in arr. The icon is loaded only for items that are appended.
            AdministrationMenuItem adminMenuItem =
                new AdministrationMenuItem();

            string resText = null;
            string resParentText = null;
            string resTooltipText = null;

            string menuText = XmlHelper.GetStringFromXmlChild(node, "MenuText");
            string parentMenuText =
                XmlHelper.GetStringFromXmlChild(node, "ParentMenuText");
            string tooltipText =
                XmlHelper.GetStringFromXmlChild(node, "TooltipText");

            // Without a resource manager all three texts stay as written in the XML.
            if (mod.ResourceManager != null)
            {
                resText = mod.ResourceManager.GetString(menuText);
                if (!String.IsNullOrEmpty(parentMenuText))
                {
                    resParentText =
                        mod.ResourceManager.GetString(parentMenuText);
                    if (resParentText != null)
                    {
                        parentMenuText = resParentText;
                    }
                }
                resTooltipText =
                    mod.ResourceManager.GetString(tooltipText);
                if (resTooltipText != null)
                {
                    tooltipText = resTooltipText;
                }
            }
            if (resText != null)
            {
                menuText = resText;
            }

            adminMenuItem.ShowForTopicType =
                forTopic;
            adminMenuItem.FromModule =
                mod.ModuleData.ModuleEnum;
            adminMenuItem.OrderNum =
                XmlHelper.GetInt32FromXmlChild(node, "OrderNum");
            adminMenuItem.AssemblyName =
                XmlHelper.GetStringFromXmlChild(node, "AssemblyName");
            adminMenuItem.ClassFullName =
                XmlHelper.GetStringFromXmlChild(node, "ClassFullName");
            adminMenuItem.StartFunction =
                XmlHelper.GetStringFromXmlChild(node, "StartFunction");
            adminMenuItem.IconPath =
                XmlHelper.GetStringFromXmlChild(node, "IconPath");
            adminMenuItem.ShowInToolbar =
                XmlHelper.GetInt32FromXmlChild(node, "ShowInToolbar");
            adminMenuItem.ToolbarPosition =
                XmlHelper.GetInt32FromXmlChild(node, "ToolbarPosition");
            // ButtonType is parsed ignoring case only when present; an unknown value throws.
            if (!string.IsNullOrEmpty(XmlHelper.GetStringFromXmlChild(node, "ButtonType")))
            {
                adminMenuItem.ButtonType =
                    (ToolbarButtonType)Enum.Parse(typeof(ToolbarButtonType), XmlHelper.GetStringFromXmlChild(node, "ButtonType"), true);
            }
            adminMenuItem.TooltipText =
                tooltipText;
            adminMenuItem.SaveSetting =
                XmlHelper.GetStringFromXmlChild(node, "SaveSetting");
            adminMenuItem.SaveSettingDefault =
                XmlHelper.GetStringFromXmlChild(node, "SaveSettingDefault");
            adminMenuItem.Shortcut =
                XmlHelper.GetStringFromXmlChild(node, "Shortcut");
            adminMenuItem.BeginGroup =
                XmlHelper.GetBoolFromXmlChild(node, "BeginGroup");
            adminMenuItem.DisableOffline =
                XmlHelper.GetBoolFromXmlChild(node, "DisableOffline");
            adminMenuItem.ShowAlways =
                XmlHelper.GetBoolFromXmlChild(node, "ShowAlways");

            adminMenuItem.MenuText =
                menuText;
            adminMenuItem.ParentMenuItemText =
                parentMenuText;
            Icon icon = null;
            // Equality is decided by AdministrationMenuItem's Equals, so a repeated item is
            // dropped before its icon is loaded.
            if (!arr.Contains(adminMenuItem))
            {
                if (!adminMenuItem.IconPath.Trim().Equals(string.Empty))
                {
                    Assembly assembly =
                        Assembly.LoadFrom(mod.ModuleData.LicenseModule.DllName);
                    Stream ico =
                        assembly.GetManifestResourceStream(adminMenuItem.IconPath);
                    if (ico != null)
                    {
                        icon = new Icon(ico);
                    }
                }
                adminMenuItem.Icon =
                    icon;
                arr.Add(adminMenuItem);
            }
        }

        /// <summary>
        /// Alle ADMItems anhand Modulanmen und Administrationcollection einladen
        /// </summary>
        /// <param name="topicType"></param>
        /// <returns></returns>
        public static ArrayList GetAdministrationMenuItems(TopicTypes topicType)
        {
            // Cached per topic; repeated calls return clones of the first result.
            ArrayList arr =
                (ArrayList)m_AdminMenueList[topicType];
            if (arr != null)
            {
                return (ArrayList)arr.Clone();
            }

            arr =
                new ArrayList();
            foreach (IModuleComplete mod in m_Modules)
            {
                foreach (XmlDataDocument doc in mod.ModuleData.ModuleStructData)
                {
                    XmlNode menuNodes =
                        doc.SelectSingleNode("descendant::AdministrationMenuItems");
                    if (menuNodes != null && menuNodes.HasChildNodes)
                    {
                        XmlNodeList menuList =
                            menuNodes.SelectNodes("AdministrationMenuItem[@TopicType=" + ((int)topicType).ToString() + "]");
                        foreach (XmlNode menuNode in menuList)
                        {
                            GetAdministratioMenuItemFromNode(arr, mod, menuNode, (int)topicType);
                        }
                        // Items with TopicType -1 are added to every topic's list and keep -1 as
                        // their topic.
                        menuList = menuNodes.SelectNodes("AdministrationMenuItem[@TopicType=-1]");
                        foreach (XmlNode menuNode in menuList)
                        {
                            GetAdministratioMenuItemFromNode(arr, mod, menuNode, -1);
                        }
                    }
                }
            }
            // Sorted by AdministrationMenuItem's comparison before caching.
            arr.Sort();
            m_AdminMenueList.Add(topicType, arr);
            return (ArrayList)arr.Clone();
        }
        #endregion

        #region Common
        /// <summary>
        /// Clears the module cached data
        /// </summary>
        public static void ClearCache()
        {
            // Drops the lookup caches so the next request rebuilds them from the loaded modules;
            // the module lists and license stay as they are.
            m_Topics =
                    null;
            m_TopicObjects =
                new Hashtable();
            m_ObjectTypes =
                new Hashtable();
            m_Roles =
                    null;
            m_TabPages =
                new Hashtable();
            m_PreferencesList =
                    null;
            m_AdminMenueList =
                new Hashtable();
            m_SecurityFunctions =
                    null;
        }

        /// <summary>
        /// Decides if a module has entries in the administration menu
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool HasAdminMenuEntry(ModuleTypes type)
        {
            // The throwaway collection receives the cached topic images; on an empty cache this
            // call builds the topics and keeps this collection as the cached one.
            foreach (Topic topic in GetTopics(new TopicCollection()))
            {
                // Builds and caches the admin menu of each topic as a side effect.
                foreach (AdministrationMenuItem item in GetAdministrationMenuItems(topic.TopicType))
                {
                    if (item.FromModule == type)
                        return true;
                }
            }
            return false;
        }
        #endregion

        #region New LicenseFunctions
        /// <summary>
        /// Informiert alle Module bei ?derung der Lizenz
        /// </summary>
        /// <returns></returns>
        public static bool NotifyModulesNewLicense(LicenseClass oldLicense)
        {
            // Starts true and turns false when any module rejects the change or throws, while the
            // other modules are still notified.
            bool retError = true;

            try
            {
                // Reading the stored license first ensures it can be parsed; if reading fails no
                // module is notified.
                LicenseClass newLicense =
                    LicenseHandler.readLicense(GetPreferences.GetValueAsString(PreferencesTypes.CoreLicense) as string);
            }
            catch (Exception)
            {
                return false;
            }

            foreach (IModuleComplete mod in m_Modules)
            {
                if (typeof(IModuleLicenseChange).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                {
                    try
                    {
                        if (!((IModuleLicenseChange)mod.ModuleData.ModuleOriginal).LicenseChanged())
                        {
                            retError = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged with the module's name and the loop continues
                        // with the next module.
                        vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.vCC, "Error while notify module for new license", "Module: " + mod.ModuleName);
                        retError = false;
                    }
                }
            }
            return retError;
        }
        #endregion

        #region TopicSelect
        /// <summary>
        /// Informiert alle Module bei Topic?derung
        /// </summary>
        /// <param name="topic"></param>
        /// <returns></returns>
        public static bool NotifyModulesTopicSelect(Topic topic)
        {
            // Only the module that owns the topic is asked; its refusal stops the topic change,
            // and topics of modules without the interface are always allowed.
            foreach (IModuleComplete mod in m_Modules)
            {
                if (topic.FromModule == mod.ModuleData.ModuleEnum)
                {
                    if (typeof(IModuleTopicSelect).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                    {
                        if (!((IModuleTopicSelect)mod.ModuleData.ModuleOriginal).CanChangeToTopic(topic.TopicType))
                            return false;
                    }
                }
            }
            return true;
        }
        #endregion
        #region ResetUserSettings
        /// <summary>
        /// Informiert alle Module, dass die Einstellungen zurckgesetzt werden
        /// </summary>
        public static void NotifyModulesUserSettingsReset()
        {
            // Every active module implementing the interface resets its settings; an exception
            // from one stops the remaining ones.
            foreach (IModuleComplete mod in m_Modules)
            {
                if (typeof(IModuleResetUserSettings).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                {
                    ((IModuleResetUserSettings)mod.ModuleData.ModuleOriginal).ResetUserSettings();
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether [CPU limit reached].
        /// </summary>
        /// <value><c>true</c> if [CPU limit reached]; otherwise, <c>false</c>.</value>
        public static bool CPULimitReached
        {
            // Plain flag with no logic in this class.
            get { return m_CPULimitReached; }
            set { m_CPULimitReached = value; }
        }

        /// <summary>
        /// Initialisiere die Module
        /// </summary>
        public static void InitializeModules()
        {
            // Failing modules are collected first and removed after the loop, because removing
            // from m_Modules inside the foreach would throw InvalidOperationException.
            List<IModuleComplete> unloadModules = null;
            foreach (IModuleComplete mod in m_Modules)
            {
                if (typeof(IModuleInit).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                {
                    if (!((IModuleInit)mod.ModuleData.ModuleOriginal).InitializeModule())
                    {
                        if (unloadModules == null)
                        {
                            unloadModules =
                                new List<IModuleComplete>();
                        }
                        unloadModules.Add(mod);
                    }
                }
            }

            // Failed modules leave only m_Modules; they stay in m_AllModules and still count as
            // loaded.
            if (unloadModules != null)
            {
                foreach (IModuleComplete mod in unloadModules)
                {
                    m_Modules.Remove(mod);
                }
            }
        }

        /// <summary>
        /// Informiert alle Module bei Exit
        /// </summary>
        /// <returns></returns>
        public static bool ExitModules()
        {
            // Stops at the first module refusing to exit; later modules are not asked.
            foreach (IModuleComplete mod in m_Modules)
            {
                if (typeof(IModuleExit).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                {
                    if (!((IModuleExit)mod.ModuleData.ModuleOriginal).ExitModule())
                    {
                        return false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Prft, ob die Version eines Moduls mit der Lizenz bereinstimmt
        /// </summary>
        /// <param name="versionToCheck"></param>
        /// <returns></returns>
        public static bool CheckLicenseVersion(string versionToCheck)
        {
            // The comparison is exact string equality; "7.0" passes, while "7" or "7.1" fail.
            if (DoNotCheckLicenseVersion)
                return true;

            foreach (string ver in VCCVERSIONS)
            {
                if (versionToCheck.Equals(ver))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Prft, ob die Lizenz abgelaufen ist
        /// </summary>
        /// <param name="bomb"></param>
        /// <param name="currDate"></param>
        /// <param name="license"></param>
        /// <returns></returns>
        public static bool CheckForExpiredLicense(TimeBomb bomb, DateTime currDate, LicenseClass license, DateTime configTableDate)
        {
            // Reports the license as expired when the clock went back before the last logon, the
            // recorded install date differs from the configuration date, the whole days since
            // install exceed ExpireDays, or a set ExpireDate has passed. For example 31 days after
            // install with ExpireDays 30 gives 31 > 30 and true, while 30 days and 23 hours gives
            // 30 and not expired by that rule.
            DateTime lastLogon =
                    bomb.LastLogonDate;

            // detect if system time been modified since last logon
            if (lastLogon.Ticks > currDate.Ticks ||
                bomb.InstallDate.Ticks != configTableDate.Ticks || // detect remove of file 
                currDate.Subtract(bomb.InstallDate).Days > license.ExpireDays || // return values if license expire days not reached
                (license.ExpireDate != DateTime.MaxValue && currDate > license.ExpireDate) // return values if license expire date not reached
                )
            {
                return true;
            }

            return false;
        }

        public static bool CheckForExpiredLicense(TimeBomb bomb, DateTime currDate, LicenseClass license)
        {
            // In file mode the install date is compared with itself, so only the clock, day count
            // and expiry date rules can trigger.
            if (GetXmlConfiguration.FileMode)
                return CheckForExpiredLicense(bomb, currDate, license, bomb.InstallDate);

            return CheckForExpiredLicense(bomb, currDate, license, ConfigDb.GetConfigTableDate());
        }

        #region General Module Functions
        /// <summary>
        /// Asks the module owning the object type for its dynamic children; a matching module
        /// without the interface is logged and the search goes on, ending with null when nothing
        /// answers.
        /// </summary>
        public static List<ITreeNodeItem> GetDynamicDataItems(NodeObjectType childNodeObjectType, ITreeNodeItem parentItem)
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (mod.ModuleData.ModuleEnum == childNodeObjectType.ModuleType)
                {
                    if (typeof(IModuleDynamicDataItems).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                    {
                        return ((IModuleDynamicDataItems)mod.ModuleData.ModuleOriginal).GetDynamicDataItems(childNodeObjectType.ObjectType, parentItem);
                    }
                    else
                    {
                        vCCException.LogError(vCCExceptionType.Error, vCCExceptionSource.vCC, "No interface for dynamic dataitems implemented", "The requested dataitems could not be loaded because there is no interface implementation", true);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Dispatches to the owning module; false when no module handles it.
        /// </summary>
        public static bool UpdateDynamicDataItem(NodeObjectType nodeObjectType, ITreeNodeItem treeNodeItem)
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (mod.ModuleData.ModuleEnum == nodeObjectType.ModuleType)
                {
                    if (typeof(IModuleDynamicDataItems).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                    {
                        return ((IModuleDynamicDataItems)mod.ModuleData.ModuleOriginal).UpdateDynamicDataItem(treeNodeItem); 
                    }
                    else
                    {
                        vCCException.LogError(vCCExceptionType.Error, vCCExceptionSource.vCC, "No interface for dynamic dataitems implemented", "The requested delete operation was terminated because there is no interface implementation", true);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Dispatches to the owning module; false when no module handles it.
        /// </summary>
        public static bool DeleteDynamicDataItem(NodeObjectType childNodeObjectType, int dataItemId, string externalId)
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (mod.ModuleData.ModuleEnum == childNodeObjectType.ModuleType)
                {
                    if (typeof(IModuleDynamicDataItems).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                    {
                        return ((IModuleDynamicDataItems)mod.ModuleData.ModuleOriginal).DeleteDynamicDataItem(childNodeObjectType.ObjectType, dataItemId, externalId);
                    }
                    else
                    {
                        vCCException.LogError(vCCExceptionType.Error, vCCExceptionSource.vCC, "No interface for dynamic dataitems implemented", "The requested delete operation was terminated because there is no interface implementation", true);
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// The new id and extension id come back through the ref parameters set by the module.
        /// </summary>
        public static bool InsertDynamicDataItem(NodeObjectType type, ITreeNodeItem newItem, object extensionObject, ref int newItemId, ref string newExtensionId)
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (mod.ModuleData.ModuleEnum == type.ModuleType)
                {
                    if (typeof(IModuleDynamicDataItems).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                    {
                        return ((IModuleDynamicDataItems)mod.ModuleData.ModuleOriginal).InsertDynamicDataItem(newItem, extensionObject, ref newItemId, ref newExtensionId);
                    }
                    else
                    {
                        vCCException.LogError(vCCExceptionType.Error, vCCExceptionSource.vCC, "No interface for dynamic dataitems implemented", "The requested insert operation was terminated because there is no interface implementation");
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// Returns the module's count of items of this object type, or 0 when no module answers.
        /// </summary>
        public static int GetDynamicDataItemAmount(NodeObjectType type)
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (mod.ModuleData.ModuleEnum == type.ModuleType)
                {
                    if (typeof(IModuleDynamicDataItems).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                    {
                        return ((IModuleDynamicDataItems)mod.ModuleData.ModuleOriginal).GetObjectTypeAmount(type.ObjectType);
                    }
                    else
                    {
                        vCCException.LogError(vCCExceptionType.Error, vCCExceptionSource.vCC, "No interface for dynamic dataitems implemented", "The requested license validation was terminated because there is no interface implementation", true);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Uses the extension interface; when no module answers, an empty list rather than null is
        /// returned.
        /// </summary>
        public static List<ITreeNodeItem> GetDynamicDataItemsOfType(NodeObjectType type)
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (mod.ModuleData.ModuleEnum == type.ModuleType)
                {
                    if (typeof(IModuleDynamicDataItemsExtensions).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                    {
                        return ((IModuleDynamicDataItemsExtensions)mod.ModuleData.ModuleOriginal).GetAllDataItemsOfType(type.ObjectType);
                    }
                    else
                    {
                        vCCException.LogError(vCCExceptionType.Error, vCCExceptionSource.vCC, "No interface for dynamic dataitems extension implemented", String.Format("Interface for ObjectType '{0}' is missing.", type.ObjectType.ToString()), true);
                    }
                }
            }
            return new List<ITreeNodeItem>();
        }

        /// <summary>
        /// Lets the owning module fill a tree node before its children are shown; false when no
        /// module handles it.
        /// </summary>
        public static bool InitializeTreeNodeItem(NodeObjectType type, ITreeNodeItem treeNodeItem)
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (mod.ModuleData.ModuleEnum == type.ModuleType)
                {
                    if (typeof(IModuleLoadChildsOnSelect).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                    {
                        return ((IModuleLoadChildsOnSelect)mod.ModuleData.ModuleOriginal).InitializeTreeNodeItem(treeNodeItem);
                    }
                    else
                    {
                        vCCException.LogError(vCCExceptionType.Error, vCCExceptionSource.vCC, "No interface for InitializeTreeNodeItem", "The selected dataitem could not be collapsed because there is no interface implementation", true);
                    }
                }
            }
            return false;
        }

        public static bool DeleteTreeNodeItemWithLockChilds(NodeObjectType type, ITreeNodeItem treeNodeItem)
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (mod.ModuleData.ModuleEnum == type.ModuleType)
                {
                    if (typeof(IModuleDeleteTreeNodeItem).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                    {
                        return ((IModuleDeleteTreeNodeItem)mod.ModuleData.ModuleOriginal).DeleteTreeNodeItemWithLockChilds(treeNodeItem);
                    }
                    else
                    {
                        // Unlike the other dispatchers, a matching module without the interface
                        // ends the search with false and nothing is logged.
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the install routine of every module with an empty access user and the module's
        /// version.
        /// </summary>
        public static void UpdateModuleVersions(string connectionString)
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (typeof(IModuleInstall).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                {
                    ((IModuleInstall)mod.ModuleData.ModuleOriginal).InstallModule(connectionString, String.Empty, mod.ModuleData.ModuleVersion, false);
                }
            }
        }

        /// <summary>
        /// Same as UpdateModuleVersions but passes the given access user.
        /// </summary>
        public static void CreateModuleVersions(string connectionString, string accessUser)
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (typeof(IModuleInstall).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                {
                    ((IModuleInstall)mod.ModuleData.ModuleOriginal).InstallModule(connectionString, accessUser, mod.ModuleData.ModuleVersion, false);
                }
            }
        }

        /// <summary>
        /// Every implementing module initializes the topic view, regardless of which module owns
        /// the topic.
        /// </summary>
        public static void TopicInitialize(TopicTypes topicType, ITopicTreeView currentTopic)
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (typeof(IModuleTopicInitialize).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                {
                    ((IModuleTopicInitialize)mod.ModuleData.ModuleOriginal).InitializeTopic(topicType, currentTopic);
                }
            }
        }

        /// <summary>
        /// Stops at the first module refusing the new user; modules notified before it have already
        /// applied the change.
        /// </summary>
        public static bool ChangeLoginUser(string userNew, IPrincipal princ, bool switchToStandalone)
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (typeof(IModuleChangeLoginUser).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                {
                    if (!((IModuleChangeLoginUser)mod.ModuleData.ModuleOriginal).ChangeUserData(userNew, princ, switchToStandalone))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Stops at the first module that cannot prepare its data for the password change.
        /// </summary>
        public static bool ChangeLoginPwdBefore()
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (typeof(IModuleChangeLoginPwd).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                {
                    if (!((IModuleChangeLoginPwd)mod.ModuleData.ModuleOriginal).LoadDataBefore())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Every implementing module saves its data after the password change.
        /// </summary>
        public static void ChangeLoginPwdAfter()
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (typeof(IModuleChangeLoginPwd).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                {
                    ((IModuleChangeLoginPwd)mod.ModuleData.ModuleOriginal).SaveDataAfter();
                }
            }
        }

        /// <summary>
        /// Only the first implementing module in m_Modules order is asked, and its answer is
        /// returned; without any implementation leaving is allowed.
        /// </summary>
        public static bool TopicLeave(TopicTypes topicType)
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (typeof(IModuleTopicLeave).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                {
                    return ((IModuleTopicLeave)mod.ModuleData.ModuleOriginal).LeaveTopic(topicType);
                }
            }

            return true;
        }

        #endregion

        #region Offline Methods
        /// <summary>
        /// Every implementing module switches to or from offline mode.
        /// </summary>
        public static void SwitchOfflineMode(bool offline)
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (typeof(IModuleOffline).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                {
                    ((IModuleOffline)mod.ModuleData.ModuleOriginal).SwitchOfflineMode(offline);
                }
            }
        }

        /// <summary>
        /// Every implementing module is told before the view of a topic is refreshed.
        /// </summary>
        public static void PreRefreshView(TopicTypes topicType)
        {
            foreach (IModuleComplete mod in m_Modules)
            {
                if (typeof(IModuleRefreshView).IsInstanceOfType(mod.ModuleData.ModuleOriginal))
                {
                    ((IModuleRefreshView)mod.ModuleData.ModuleOriginal).PreRefreshView(topicType);
                }
            }
        }
        #endregion
    }
}
