using System.Security.Principal;
using System.Resources;

namespace prileno.vCCAPI.Modules
{
    /// <summary>
    /// Available module types
    /// </summary>
    public enum ModuleTypes
    {
        /// <summary>
        /// Explicit values with gaps (8, 9, 11, 14–16). Numbers of obsolete modules stay reserved.
        /// </summary>
        vCC = 0,
        vICM = 1,
        vBM = 2,
        vIR = 3,
        vAC = 4,
        vMF = 5,
        vADS = 6,
        /// <summary>
        /// Obsolete, but it still holds 7, so that number must not be reused.
        /// </summary>
        vNI = 7, // obsolete
        vIP = 10,
        vINV = 12,
        vQM = 13,
        vPD = 17,
        vWDS = 18,
        jalraLia = 19,
        vSL = 20,
        vITIL = 21,
        vCM = 22,
        vCPS = 23,
        vOSDeploy = 24,
        vVE = 25,
        /// <summary>
        /// Obsolete, but it still holds 26.
        /// </summary>
        vVM = 26, // obsolete
        vCXS = 27,
        vMSH = 28,
        /// <summary>
        /// The four control modules use a separate 201–204 block.
        /// </summary>
        GuardControl = 201,
        PerformaControl = 202,
        VirtuaControl = 203,
        ProfileControl = 204,
        /// <summary>
        /// Kept far above the product modules so it never collides with them.
        /// </summary>
        Custom = 99999,
        /// <summary>
        /// The web frontend module (vWM), far above the product modules like Custom.
        /// </summary>
        WebFrontendModuleEnum = 99998
    }

    /// <summary>
    /// Generic module interface
    /// </summary>
    public interface IModule
    {
        /// <summary>
        /// A list of structure XML files, needed for the module to run
        /// </summary>
        string[] ModuleStructXmlName { get; }

        /// <summary>
        /// The module ResourceManager
        /// </summary>
        ResourceManager ResourceManager { get; }
        /// <summary>
        /// The module name
        /// </summary>
        string ModuleName { get; }
        /// <summary>
        /// The module description
        /// </summary>
        string ModuleDescription { get; }
    }

    /// <summary>
    /// The enum defines the result of the check if an installation needs to be done
    /// </summary>
    public enum InstallValidation
    {
        /// <summary>Module needs to be installed</summary>
        Create,
        /// <summary>Module is up to dated</summary>
        UpToDate,
        /// <summary>Module needs to be updated</summary>
        UpdateSupported,
        /// <summary>Module cannot be updated</summary>
        UpdateNotSupported
    }

    /// <summary>
    /// Interface defining a module that supports install/uninstall procedures
    /// </summary>
    public interface IModuleInstall
    {
        /// <summary>
        /// installedVersion is the stored version string. The result chooses between Create,
        /// UpToDate, UpdateSupported and UpdateNotSupported.
        /// </summary>
        InstallValidation CheckModuleVersion(string installedVersion);

        /// <summary>
        /// Instructs the module to perform the installation/update procedures
        /// </summary>
        /// <param name="accessUser">User that has administrative rights on the current host</param>
        /// <param name="installedVersion">Current installed module version (null if not installed)</param>
        /// <returns>Indicates whether the installation/update was successfull</returns>
        bool InstallModule(string connectionString, string accessUser, string installedVersion, bool silent);
    }

    /// <summary>
    /// Interface defining a module that supports system wide initializations
    /// </summary>
    public interface IModuleInit
    {
        /// <summary>
        /// Invokes system wide initialization of a module
        /// </summary>
        bool InitializeModule();
    }

    /// <summary>
    /// Interface defining a module that supports system wide uninitializations
    /// </summary>
    public interface IModuleExit
    {
        /// <summary>
        /// Invokes system wide deinitialization of a module
        /// </summary>
        bool ExitModule();
    }

    /// <summary>
    /// Interface defining a module that supports dynamic changes of the database connection
    /// </summary>
    public interface IModuleChangeLoginUser
    {
        /// <summary>
        /// Invokes setting a changed login data of a module.
        /// If switchToStandalone is true an automatic transition was started by the system.
        /// </summary>
        /// <param name="userNew">New user to use for database operations</param>
        bool ChangeUserData(string userNew, IPrincipal princ, bool switchToStandalone);
    }

    /// <summary>
    /// Interface defining a module that supports dynamic changes of the database connection
    /// </summary>
    public interface IModuleChangeLoginPwd
    {
        /// <summary>
        /// Saves changes before change in db
        /// </summary>
        bool LoadDataBefore();

        /// <summary>
        /// Saves changes after change in db
        /// </summary>
        void SaveDataAfter();
    }

    /// <summary>
    /// Interface defining a module that supports offline/online switching
    /// </summary>
    public interface IModuleOffline
    {
        /// <summary>
        /// When offline is true, the module switches to offline mode; when it is false, it switches
        /// back online.
        /// </summary>
        void SwitchOfflineMode(bool offline);
    }

    /// <summary>
    /// Interface defining a module that supports lazy loading of TreeNodeItems' child items
    /// </summary>
    public interface IModuleLoadChildsOnSelect
    {
        /// <summary>
        /// Called for a selected node so that its children can be loaded lazily. The bool reports
        /// the result.
        /// </summary>
        bool InitializeTreeNodeItem(ITreeNodeItem treeNodeItem);
    }

    /// <summary>
    /// Interface defining methods used for dynamic handling of objects
    /// </summary>
    public interface IModuleDynamicDataItems
    {
        /// <summary>
        /// Returns the items of objectType under parentItem as tree node items.
        /// </summary>
        System.Collections.Generic.List<ITreeNodeItem> GetDynamicDataItems(prileno.vCCAPI.ObjectTypes objectType, ITreeNodeItem parentItem);
        bool UpdateDynamicDataItem(ITreeNodeItem dataItem);
        bool DeleteDynamicDataItem(prileno.vCCAPI.ObjectTypes objectType, int dataItemId, string externalId);
        /// <summary>
        /// On success, the new item's id and external id are returned through the two ref
        /// parameters.
        /// </summary>
        bool InsertDynamicDataItem(ITreeNodeItem newItem, object extensionObject, ref int newItemId, ref string newExternalId);
        /// <summary>
        /// Counts the items of one object type.
        /// </summary>
        int GetObjectTypeAmount(prileno.vCCAPI.ObjectTypes objectType);
    }

    /// <summary>
    /// Interface defining methods used for extensions
    /// </summary>
    public interface IModuleDynamicDataItemsExtensions
    {
        /// <summary>
        /// Returns every item of the given type, without any parent.
        /// </summary>
        System.Collections.Generic.List<ITreeNodeItem> GetAllDataItemsOfType(prileno.vCCAPI.ObjectTypes type);
    }

    /// <summary>
    /// Interface defining methods used for preferences
    /// </summary>
    public interface IModuleResetUserSettings
    {
        /// <summary>
        /// Resets the module's user settings.
        /// </summary>
        void ResetUserSettings();
    }

    /// <summary>
    /// Interface defining methods used for change logging
    /// </summary>
    public interface IModuleChangeLogs
    {
        /// <summary>
        /// The resource manager used to resolve change log resource ids.
        /// </summary>
        ResourceManager ChangeLogResources { get; }
    }

    /// <summary>
    /// Interface defining methods for treenodeitem deletion
    /// </summary>
    public interface IModuleDeleteTreeNodeItem
    {
        /// <summary>
        /// Deletes the node. Going by its name, it also locks the children while deleting.
        /// </summary>
        bool DeleteTreeNodeItemWithLockChilds(ITreeNodeItem treeNodeItem);
    }

    /// <summary>
    /// Interface defining methods used for import/export
    /// </summary>
    public interface IModuleIsInUse
    {
        /// <summary>
        /// Reports whether the module is currently in use.
        /// </summary>
        bool IsInUse();
    }

    /// <summary>
    /// Defines a module that supports the license changed event
    /// Can be used for shared feature handling
    /// </summary>
    public interface IModuleLicenseChange
    {
        /// <summary>
        /// The module needs to handle the event of a changed license
        /// </summary>
        bool LicenseChanged();
    }

    /// <summary>
    /// A module can refuse a topic switch by returning false.
    /// </summary>
    public interface IModuleTopicSelect
    {
        bool CanChangeToTopic(TopicTypes topic);
    }

    public interface IModuleTopicInitialize
    {
        /// <summary>
        /// Receives the topic's tree view, so the module can set it up.
        /// </summary>
        void InitializeTopic(TopicTypes topicType, ITopicTreeView currentTopic);
    }

    public interface IModuleTopicLeave
    {
        /// <summary>
        /// Called when leaving a topic. The bool reports whether the module allows it.
        /// </summary>
        bool LeaveTopic(TopicTypes topic);
    }

    public interface IModuleRefreshView
    {
        /// <summary>
        /// Called before a view refresh of the given topic.
        /// </summary>
        void PreRefreshView(TopicTypes topicType);
    }
}
