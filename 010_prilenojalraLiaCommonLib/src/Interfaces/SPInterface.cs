using System;
using System.Collections.Generic;
using prileno.vCCAPI;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Providers;

namespace prileno.jalraLiaCommonLib.Interfaces
{
    /// <summary>
    /// Outcome codes for store operations; only Ok means success, the rest cover failure,
    /// cancellation or no support.
    /// </summary>
    public enum SPResult
    { Ok, Fail, Fail_WrongPassword, Fail_FileFormat, Cancelled, NotSupported, Fail_WrongVersion,
      // Other names used by callers.
      Success = Ok, Error = Fail, WrongPassword = Fail_WrongPassword, InvalidFormat = Fail_FileFormat, InvalidVersion = Fail_WrongVersion }
;

    /// <summary>
    /// declares methods used to access database
    /// </summary>
    public interface IStoreProvider
    {
        /// <summary>
        /// Returns an SPResult status instead of throwing for expected failures such as a wrong
        /// password or file format.
        /// </summary>
        SPResult OpenConnection();
        SPResult CloseConnection();
        /// <summary>
        /// Takes separate roots for the connection, credential and application trees, one for each
        /// FolderTypes value.
        /// </summary>
        void Initialize(FolderParams rootFolderParams, FolderParams rootCredFolderParams, FolderParams rootAppFolderParams);

        CacheProvider CacheProvider { get; }

        /// <summary>
        /// The Add methods return the new item id, which later Set, Get and Delete calls take.
        /// </summary>
        int AddNewCredential(int parentItemId, CredentialsParams credsParams);
        int AddNewFolder(int parentItemId, FolderParams folderParams);
        int AddNewConnection(int parentItemId, ConnectionParams connParams);
        int AddNewExternalApplication(int parentItemId, ExternalAppParams connParams);

        /// <summary>
        /// The Set methods overwrite the item that has the given id with the passed parameters.
        /// </summary>
        void SetCredentials(int itemId, CredentialsParams credsParams);
        void SetFolder(int itemId, FolderParams folderParams);
        void SetConnection(int itemId, ConnectionParams connParams);
        /// <summary>
        /// Dummy connection is used to store properties for big Add Connection dialog window (for quick-connect bar). So, main idea is to reuse this
        /// dialog window (and all code) to avoid duplications. But Property Dialog (toolbar|properties needs some custom properties to be saved
        /// (visible, position etc), while AddConnection dialog doesn't need to save them (implicitly setted to be false)
        /// </summary>
        /// <returns>Dummy connection id</returns>
        int SetDefaultConnection(ConnectionParams connParams);
        void SetExternalApplication(int itemId, ExternalAppParams connParams);

        void DeleteCredentials(int itemId);
        void DeleteFolder(int itemId);
        void DeleteConnection(int itemId);
        void DeleteExternalApplication(int itemId);

        CredentialsParams GetCredentials(int itemId);
        /// <summary>
        /// Returns the same item as GetCredentials; the name says it does so silently.
        /// </summary>
        CredentialsParams GetCredentialsSilent(int itemId);
        List<CredentialsParams> GetSubCredentials(int parentItemId);

        FolderParams GetFolder(int itemId);
        /// <summary>
        /// With loadStructureDataOnly set, only the data needed for the tree structure is expected.
        /// </summary>
        FolderParams GetFolder(int itemId, bool loadStructureDataOnly);
        List<FolderParams> GetSubFolders(int parentItemId, FolderTypes folderType);

        /// <summary>
        /// Tells whether the folder holds private credentials that belong to another user.
        /// </summary>
        bool HasFolderPrivateCredsFromOtherUser(int folderId);

        ConnectionParams GetConnection(int itemId);
        List<ConnectionParams> GetSubConnections(int parentItemId);
        List<ConnectionParams> GetSubConnections(int parentItemId, bool loadStructureDataOnly);

        ExternalAppParams GetExternalApplication(int itemId);
        List<ExternalAppParams> GetSubExternalApps(int parentItemId);

        int GetParentItemId(int itemId);

        /// <summary>
        /// Records one connect or disconnect event, chosen by disconnect, with its date and client
        /// name.
        /// </summary>
        void AddNewHistoryItem(ConnectionParams connParams, bool disconnect, DateTime connDate, string clientName);
        List<HistoryParams> GetHistory();
        /// <summary>
        /// Trims history by count and by age together.
        /// </summary>
        void ClearHistory(int maxItems, DateTime olderThanDate);

        /// <summary>
        /// Reparents an item; itemType tells which table or tree the id belongs to.
        /// </summary>
        void MoveItem(int itemId, int parentItemId, ObjectTypes itemType);
        /// <summary>
        /// Order numbers set the sibling order within a parent; GetItemOrderNum reads the value
        /// back.
        /// </summary>
        void ChangeItemOrderNum(int itemId, int orderNum, ObjectTypes itemType);
        int GetItemOrderNum(int itemId, ObjectTypes itemType);

        /// <summary>
        /// Returns the ids of connections that use this credentials item, for example to check
        /// before deleting it.
        /// </summary>
        List<int> GetConnectionsOfCredentials(int credentialsId);

        /// <summary>
        /// Lists connections below the parent that inherit their credentials.
        /// </summary>
        List<int> GetInheritedSubConnections(int parentItemId);

        /// <summary>
        /// Reads back the dummy connection that SetDefaultConnection stores.
        /// </summary>
        ConnectionParams GetDefaultConnection();
       
        /// <returns>-1 if not used, 0 - Personal, 1 - Inherit, 2 - Default</returns>
        int GetCredentialsUsedByHost(ConnectionParams p);
        /// <summary>
        /// Same -1 to 2 codes as the ConnectionParams overload, but for folders.
        /// </summary>
        int GetCredentialsUsedByHost(FolderParams p);
        /// <summary>
        /// Looks the item up by id; isConnection selects connection or folder.
        /// </summary>
        int GetCredentialsUsedByHost(int itemId, bool isConnection);

        void ClearAll();

        /// <summary>
        /// Counts stored objects of the kind named by type.
        /// </summary>
        int GetNumberOfObjects(string type);

        List<IconParams> GetIcons();
        void SetIcons(List<IconParams> icons);
        void ClearCache();
        /// <summary>
        /// Marks whether the children of a parent are kept sorted in the cache.
        /// </summary>
        void SetSortingInCache(ObjectTypes parentType, int parentId, bool sorted);
        /// <summary>
        /// Applies tabColor down the folder tree of the given type from parentId.
        /// </summary>
        void InheritTabColor(int parentId, FolderTypes type, string tabColor);
        void SetAllCredentials(List<CredentialsParams> creds);
        /// <summary>
        /// Write-only switch read by the store when it loads credentials for a password change.
        /// </summary>
        bool GetAllCredentialsForPwdChange { set; }
    }
}
