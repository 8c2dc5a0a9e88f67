/*
 * Keeps one process-wide store provider and wraps its reads, so each call opens the provider
 * connection, reads, and closes it again. It also copies trees of folders, connections,
 * credentials and external applications between two providers. Export uses this to write the
 * active store into an XML provider, and Import to read an XML provider back in, either wholesale
 * after clearing the target or merged under one parent. During a copy, Hashtables map source ids
 * to target ids so later items can have their credential and application references rewritten.
 * Per-parent name lists decide whether a clashing name is overwritten or given a numbered suffix.
 */
namespace prileno.jalraLiaCommonLib
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using vCCAPI;
    using vCCCommonLib;
    using vCCCommonLib.Database;
    using vCCCommonLib.Factory;
    using vCCCommonLib.Factory.Preferences;
    using vCCCommonLib.ModuleAccess;
    using prileno.jalraLiaCommonLib.Interfaces;
    using prileno.jalraLiaCommonLib.Params;
    using prileno.jalraLiaCommonLib.Providers;
    using prileno.vSIT2;

    /// <summary>
    /// All state lives in static fields and is shared process-wide. Every method below depends on
    /// m_StoreProvider having been set through Initialize or the StoreProvider property.
    /// </summary>
    public static class StoreManager
    {
        /// <summary>
        /// The provider that every public read and Export/Import go through; null until Initialize
        /// or the StoreProvider setter assigns it.
        /// </summary>
        private static IStoreProvider m_StoreProvider = null;
        /// <summary>
        /// Maps an item id to its extended image id, stored as boxed ints and read back with a cast
        /// in GetExtendedImageId.
        /// </summary>
        private static Hashtable m_ExtendedImageIds = new Hashtable();
        /// <summary>
        /// Created lazily by the ConnStates getter.
        /// </summary>
        private static List<ConnStateParams> m_ConnStates = null;
        /// <summary>
        /// m_CurrTable, m_CurrRow and m_CurrRowId are overwritten by each copy loop before it
        /// handles an item. When Export catches an exception, its message therefore names the
        /// table, the zero-based row and the source id being copied at that moment.
        /// </summary>
        private static string m_CurrTable = "";
        private static int m_CurrRow = 0;
        private static int m_CurrRowId = -1;

        static StoreManager()
        {
        }

        /// <summary>
        /// Stores the provider first, then hands it three new root folder descriptions:
        /// connections, credentials and external applications, in that order. Only the connection
        /// root gets Personal credentials usage; all three are stamped with the current time and
        /// ConfigDb.CurrentUserName.
        /// </summary>
        public static void Initialize(IStoreProvider storeProvider, string rootFolderName, string rootCredFolderName, string rootAppFolderName)
        {
            m_StoreProvider = storeProvider;

            FolderParams rootConnFolderParams = new FolderParams();
            rootConnFolderParams.Name = rootFolderName;
            rootConnFolderParams.CredentialsUsage = CredentialsUsage.Personal;
            rootConnFolderParams.LastUpdate = DateTime.Now;
            rootConnFolderParams.LastUpdateBy = ConfigDb.CurrentUserName;
            FolderParams rootCredFolderParams = new FolderParams();
            rootCredFolderParams.Name = rootCredFolderName;
            rootCredFolderParams.LastUpdate = DateTime.Now;
            rootCredFolderParams.LastUpdateBy = ConfigDb.CurrentUserName;
            FolderParams rootAppFolderParams = new FolderParams();
            rootAppFolderParams.Name = rootAppFolderName;
            rootAppFolderParams.LastUpdate = DateTime.Now;
            rootAppFolderParams.LastUpdateBy = ConfigDb.CurrentUserName;

            m_StoreProvider.Initialize(rootConnFolderParams, rootCredFolderParams, rootAppFolderParams);
        }

        /// <summary>
        /// Never returns null: a null list, including one assigned through the setter, is replaced
        /// by a new empty list on the next get.
        /// </summary>
        public static List<ConnStateParams> ConnStates
        {
            get
            {
                if (m_ConnStates == null)
                {
                    m_ConnStates = new List<ConnStateParams>();
                }
                return m_ConnStates;
            }
            set
            {
                m_ConnStates = value;
            }
        }

        /// <summary>
        /// Uses two separate open/close rounds, one to find which credential id the connection uses
        /// and another to load it. An id of 0 means none and yields null without calling
        /// GetCredentials, though the second open and close still happen.
        /// </summary>
        public static CredentialsParams GetCredentialsFromHost(ConnectionParams p)
        {
            m_StoreProvider.OpenConnection();
            int credId = m_StoreProvider.GetCredentialsUsedByHost(p);
            m_StoreProvider.CloseConnection();
            m_StoreProvider.OpenConnection();
            CredentialsParams credParams = (credId != 0 ? m_StoreProvider.GetCredentials(credId) : null);
            m_StoreProvider.CloseConnection();
            return credParams;
        }

        /// <summary>
        /// Same two-step lookup as the ConnectionParams overload, starting from a folder instead.
        /// </summary>
        public static CredentialsParams GetCredentialsFromHost(FolderParams p)
        {
            m_StoreProvider.OpenConnection();
            int credId = m_StoreProvider.GetCredentialsUsedByHost(p);
            m_StoreProvider.CloseConnection();
            m_StoreProvider.OpenConnection();
            CredentialsParams credParams = (credId != 0 ? m_StoreProvider.GetCredentials(credId) : null);
            m_StoreProvider.CloseConnection();
            return credParams;
        }

        /// <summary>
        /// Here the test is credId &gt; 0, so a negative id is treated like 0 and gives null; the
        /// two overloads above only reject 0.
        /// </summary>
        public static CredentialsParams GetCredentialsFromHost(int itemId, bool isConnection)
        {
            m_StoreProvider.OpenConnection();
            int credId = m_StoreProvider.GetCredentialsUsedByHost(itemId, isConnection);
            m_StoreProvider.CloseConnection();
            m_StoreProvider.OpenConnection();
            CredentialsParams credParams = (credId > 0 ? m_StoreProvider.GetCredentials(credId) : null);
            m_StoreProvider.CloseConnection();
            return credParams;
        }

        /// <summary>
        /// Reads the children of one credentials parent and sorts the returned list in place with
        /// List.Sort, that is with the default comparison of CredentialsParams, before handing it
        /// back.
        /// </summary>
        public static List<CredentialsParams> GetSubCredentialsSorted(int parentItemId)
        {
            m_StoreProvider.OpenConnection();
            List<CredentialsParams> p = m_StoreProvider.GetSubCredentials(parentItemId);
            m_StoreProvider.CloseConnection();
            p.Sort();
            return p;
        }

        /// <summary>
        /// Same read-then-sort pattern for external applications under one parent.
        /// </summary>
        public static List<ExternalAppParams> GetSubExternalAppsSorted(int parentItemId)
        {
            m_StoreProvider.OpenConnection();
            List<ExternalAppParams> p = m_StoreProvider.GetSubExternalApps(parentItemId);
            m_StoreProvider.CloseConnection();
            p.Sort();
            return p;
        }

        /// <summary>
        /// Only sub-folders of the given folderType are read, then sorted by FolderParams' default
        /// comparison.
        /// </summary>
        public static List<FolderParams> GetSubFoldersSorted(int parentItemId, FolderTypes folderType)
        {
            m_StoreProvider.OpenConnection();
            List<FolderParams> p = m_StoreProvider.GetSubFolders(parentItemId, folderType);
            m_StoreProvider.CloseConnection();
            p.Sort();
            return p;
        }

        /// <summary>
        /// Loads full connection data rather than structure data only.
        /// </summary>
        public static List<ConnectionParams> GetSubConnectionsSorted(int parentItemId)
        {
            return GetSubConnectionsSorted(parentItemId, false);
        }

        /// <summary>
        /// Reads the parent folder before the connections so its Sorted flag can be copied onto
        /// each connection as SortAlpha before p.Sort(), which uses ConnectionParams' default
        /// comparison. A parent the provider cannot find gives false. Example: folder 12 with
        /// Sorted true makes every one of its connections carry SortAlpha true into the sort.
        /// </summary>
        public static List<ConnectionParams> GetSubConnectionsSorted(int parentItemId, bool loadStructureDataOnly)
        {
            m_StoreProvider.OpenConnection();
            FolderParams folder = m_StoreProvider.GetFolder(parentItemId, loadStructureDataOnly);
            m_StoreProvider.CloseConnection();
            bool sortAlpha = (folder != null ? folder.Sorted : false);
            m_StoreProvider.OpenConnection();
            List<ConnectionParams> p = m_StoreProvider.GetSubConnections(parentItemId, loadStructureDataOnly);
            m_StoreProvider.CloseConnection();
            foreach (ConnectionParams connection in p)
            {
                connection.SortAlpha = sortAlpha;
            }
            p.Sort();
            return p;
        }

        /// <summary>
        /// Trims connection history only if at least one of the two preferences is non-zero. The
        /// entry limit is passed as is, 0 included, and the cut-off time stays DateTime.MinValue
        /// when the day limit is 0. Example: DeleteDays 30 and DeleteEntries 0 give ClearHistory(0,
        /// now minus 30 days).
        /// </summary>
        public static void AdjustConnectionHistorySize()
        {
            if (GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteDays) != 0 || GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteEntries) != 0)
            {
                int noEntries = GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteEntries);
                DateTime startTime = DateTime.MinValue;
                if (GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteDays) != 0)
                {
                    // TimeSpan(days, 0, 0, 0) is a whole number of days, counted back from the
                    // local DateTime.Now.
                    startTime = DateTime.Now - new TimeSpan(GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_ConnectionHistoryDeleteDays), 0, 0, 0);
                }

                m_StoreProvider.OpenConnection();
                m_StoreProvider.ClearHistory(noEntries, startTime);
                m_StoreProvider.CloseConnection();
            }
        }

        /// <summary>
        /// Copies one credential from the source to a target parent, resolving a name clash against
        /// the names already known for that parent in credNames. Every path records the source id
        /// in credIDs so later references can be remapped. Hashtable.Add throws if that source id
        /// was already recorded, so each source credential may pass through here only once.
        /// </summary>
        private static void CopyOneCredentials(IStoreProvider fromProvider, int fromCredId, IStoreProvider toProvider, int toParentId, Hashtable credIDs, Hashtable credNames, bool overwriteData)
        {
            fromProvider.OpenConnection();
            CredentialsParams p = fromProvider.GetCredentials(fromCredId);
            fromProvider.CloseConnection();
            // -1 means there is no existing target credential to overwrite; any other value after
            // the loop is the id of a same-named one.
            int credId = -1;
            if (credNames.ContainsKey(toParentId))
            {
                List<CredentialsParams> creds = (List<CredentialsParams>) credNames[toParentId];
                string fullName = p.Name;
                int nameNumber = 0;
                bool isDone;
                // Rescans the sibling list after every rename until no sibling has the candidate
                // name. Suffixes are always built from the original name. With siblings 'Admin'
                // and 'Admin (1)', the first pass gives 'Admin (1)', the second 'Admin (2)', and
                // the third finds no match and ends.
                do
                {
                    isDone = false;
                    foreach (CredentialsParams credential in creds)
                    {
                        if (credential.Name == p.Name)
                        {
                            // With overwriteData, this break leaves isDone false, so the do-loop
                            // ends and the existing credential's id is kept for SetCredentials
                            // below.
                            if (overwriteData)
                            {
                                credId = credential.Id;
                                break;
                            }
                            // Without overwriting, a same-named credential is reused if it has
                            // equal user name, domain and prompt flag, and either both sides lack
                            // a password or their clear text from vSecureIT2.GetClearTextPassword
                            // is equal. In that case the source id maps to it and nothing is
                            // written.
                            if (((credential.UserName == p.UserName) && (credential.Domain == p.Domain)) && (credential.PasswordPrompt == p.PasswordPrompt))
                            {
                                if (((credential.Password == null) && (p.Password == null)) || (((credential.Password != null) && (p.Password != null)) && (vSecureIT2.GetClearTextPassword(credential.Password) == vSecureIT2.GetClearTextPassword(p.Password))))
                                {
                                    credIDs.Add(p.Id, credential.Id);
                                    return;
                                }
                            }
                            nameNumber++;
                            p.Name = fullName + " (" + nameNumber + ")";
                            isDone = true;
                            break;
                        }
                    }
                }
                while (isDone);
            }
            else
            {
                // This is the first credential for this target parent. An empty list is created so
                // the new one can be appended below, and no clash check is needed.
                credNames.Add(toParentId, new List<CredentialsParams>());
            }

            // Adding stores the new id on p and appends p to the parent's list, so later
            // credentials copied into the same parent are compared with its name.
            if (credId == -1)
            {
                toProvider.OpenConnection();
                int newId = toProvider.AddNewCredential(toParentId, p);
                toProvider.CloseConnection();
                credIDs.Add(p.Id, newId);
                p.Id = newId;
                ((List<CredentialsParams>) credNames[toParentId]).Add(p);
            }
            else
            {
                // Overwrite path: the existing target credential gets the source's data under its
                // own id.
                toProvider.OpenConnection();
                toProvider.SetCredentials(credId, p);
                toProvider.CloseConnection();
                credIDs.Add(p.Id, credId);
            }
        }

        /// <summary>
        /// Adds every credential directly under fromParentId to the target parent, with no name
        /// clash check. A source id already in credIDs is skipped, so a credential reached twice is
        /// added once. Otherwise the clone is added and the source id maps to the new id, which
        /// connections and folders later use to rewrite their credential references.
        /// </summary>
        private static void CopySubCredentials(IStoreProvider fromProvider, int fromParentId, IStoreProvider toProvider, int toParentId, Hashtable credIDs)
        {
            m_CurrTable = "Credentials";
            fromProvider.OpenConnection();
            List<CredentialsParams> subCreds = fromProvider.GetSubCredentials(fromParentId);
            fromProvider.CloseConnection();
            int row = 0;
            foreach (CredentialsParams credentialParams in subCreds)
            {
                // row counts from 0 within this parent only and is kept for the error message in
                // Export.
                m_CurrRow = row++;
                m_CurrRowId = credentialParams.Id;

                toProvider.OpenConnection();
                if (!credIDs.ContainsKey(credentialParams.Id))
                {
                    // A clone is handed to the target, so the object in the source list keeps its
                    // values.
                    credIDs.Add(credentialParams.Id, toProvider.AddNewCredential(toParentId, (CredentialsParams) credentialParams.Clone()));
                }
                toProvider.CloseConnection();
            }
        }

        /// <summary>
        /// Copies each external application under one source parent into a target parent. Items are
        /// cloned first, so id and display name can change without touching the source's objects.
        /// Name clashes against appNames work as for folders: either the same-named target app is
        /// overwritten or the new one gets a numbered suffix. Only newly added apps are recorded in
        /// appIDs.
        /// </summary>
        private static void CopySubExtApps(IStoreProvider fromProvider, int fromParentId, IStoreProvider toProvider, int toParentId, Hashtable appIDs, Hashtable appNames, bool overwriteData)
        {
            m_CurrTable = "ExternalApps";
            fromProvider.OpenConnection();
            List<ExternalAppParams> subApps = fromProvider.GetSubExternalApps(fromParentId).ConvertAll(delegate(ExternalAppParams a) { return (ExternalAppParams)a.Clone(); });
            fromProvider.CloseConnection();
            int row = 0;
            foreach (ExternalAppParams externalAppParams in subApps)
            {
                m_CurrRow = row++;
                m_CurrRowId = externalAppParams.Id;

                // oldId keeps the source id because Id is rewritten next, and the mapping below
                // needs the original.
                int oldId = externalAppParams.Id;
                if (externalAppParams.Id != 0)
                {
                    // If this source id was already mapped, the clone takes the mapped target id;
                    // otherwise its Id is set to 0 before it is added.
                    externalAppParams.Id = appIDs.ContainsKey(externalAppParams.Id) ? (int)appIDs[externalAppParams.Id] : 0;
                }
                int appId = -1;
                if (appNames.ContainsKey(toParentId))
                {
                    List<NameWithID> apps = (List<NameWithID>)appNames[toParentId];
                    string fullName = externalAppParams.DisplayName;
                    int nameNumber = 0;
                    bool isDone;
                    // Same rename loop as for credentials, applied to DisplayName; each pass
                    // compares against the same sibling list.
                    do
                    {
                        isDone = false;
                        foreach (NameWithID app in apps)
                        {
                            if (app.Name == externalAppParams.DisplayName)
                            {
                                if (overwriteData)
                                {
                                    appId = app.Id;
                                    break;
                                }
                                nameNumber++;
                                externalAppParams.DisplayName = fullName + " (" + nameNumber + ")";
                                isDone = true;
                                break;
                            }
                        }
                    }
                    while (isDone);
                }
                else
                {
                    appNames.Add(toParentId, new List<NameWithID>());
                }

                if (appId == -1)
                {
                    toProvider.OpenConnection();
                    int newId = toProvider.AddNewExternalApplication(toParentId, (ExternalAppParams)externalAppParams.Clone());
                    // The check avoids Hashtable.Add throwing when the source id is already
                    // mapped.
                    if (!appIDs.ContainsKey(oldId))
                    {
                        appIDs.Add(oldId, newId);
                    }
                    toProvider.CloseConnection();
                    ((List<NameWithID>) appNames[toParentId]).Add(new NameWithID(externalAppParams.DisplayName, newId));
                }
                else
                {
                    // The overwrite path writes onto the existing target app and leaves appIDs
                    // unchanged.
                    toProvider.OpenConnection();
                    toProvider.SetExternalApplication(appId, externalAppParams);
                    toProvider.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Copies connection folders depth-first. For each source sub-folder it remaps the folder's
        /// credential id through credIDs, resolves a name clash against folderNames for the target
        /// parent, and adds or overwrites the folder. It then recurses into that folder's
        /// sub-folders and copies its connections into the new or reused target folder. Names are
        /// keyed by target parent id, so folders under different parents never clash.
        /// </summary>
        private static void CopySubFolders(IStoreProvider fromProvider, int fromParentId, IStoreProvider toProvider, int toParentId, Hashtable credIDs, Hashtable appIDs, Hashtable credNames, Hashtable folderNames, Hashtable connNames, bool overwriteData, bool makePublic)
        {
            m_CurrTable = "Folders";
            fromProvider.OpenConnection();
            List<FolderParams> subFolders = fromProvider.GetSubFolders(fromParentId, FolderTypes.ConnectionFolder).ConvertAll(delegate(FolderParams f) { return (FolderParams)f.Clone(); });
            fromProvider.CloseConnection();
            // Adds this level's folder count to the running total that partial CopyAll resets.
            m_CopyFolders += subFolders.Count;
            int row = 0;
            foreach (FolderParams folderParams in subFolders)
            {
                m_CurrRow = row++;
                m_CurrRowId = folderParams.Id;

                // A credential id not found in credIDs becomes 0, so a copied folder keeps no id
                // from the source store.
                if (folderParams.CredentialsId != 0)
                {
                    folderParams.CredentialsId = credIDs.ContainsKey(folderParams.CredentialsId) ? (int)credIDs[folderParams.CredentialsId] : 0;
                }
                // -1 means a new folder is added; otherwise this holds the id of a same-named
                // target folder to overwrite.
                int folderId = -1;
                if (folderNames.ContainsKey(toParentId))
                {
                    List<NameWithID> folders = (List<NameWithID>)folderNames[toParentId];
                    string fullName = folderParams.Name;
                    int nameNumber = 0;
                    bool isDone;
                    // Same rename loop as for credentials: 'Servers' with siblings 'Servers' and
                    // 'Servers (1)' ends as 'Servers (2)'.
                    do
                    {
                        isDone = false;
                        foreach (NameWithID folder in folders)
                        {
                            if (folder.Name == folderParams.Name)
                            {
                                if (overwriteData)
                                {
                                    folderId = folder.Id;
                                    break;
                                }
                                nameNumber++;
                                folderParams.Name = fullName + " (" + nameNumber + ")";
                                isDone = true;
                                break;
                            }
                        }
                    }
                    while (isDone);
                }
                else
                {
                    folderNames.Add(toParentId, new List<NameWithID>());
                }

                int newParentId;
                if (folderId == -1)
                {
                    toProvider.OpenConnection();
                    // A clone is added so the target holds its own object. folderParams.Id still
                    // holds the source id, which the recursive reads below need.
                    newParentId = toProvider.AddNewFolder(toParentId, (FolderParams)folderParams.Clone());
                    toProvider.CloseConnection();
                    ((List<NameWithID>) folderNames[toParentId]).Add(new NameWithID(folderParams.Name, newParentId));
                }
                else
                {
                    toProvider.OpenConnection();
                    toProvider.SetFolder(folderId, folderParams);
                    toProvider.CloseConnection();
                    newParentId = folderId;
                }

                // The recursion reads children by the source id and writes them under newParentId.
                // The same name tables are passed down, keyed by target parent id.
                CopySubFolders(fromProvider, folderParams.Id, toProvider, newParentId, credIDs, appIDs, credNames, folderNames, connNames, overwriteData, makePublic);
                CopySubConnections(fromProvider, folderParams.Id, toProvider, newParentId, credIDs, appIDs, credNames, connNames, overwriteData, makePublic);
            }
        }

        /// <summary>
        /// Does the same walk as CopySubFolders for credential folders, followed at each level by
        /// CopySubCredentials. credNames and connNames are only passed down the recursion;
        /// CopySubCredentials does not receive them.
        /// </summary>
        private static void CopySubCredFolders(IStoreProvider fromProvider, int fromParentId, IStoreProvider toProvider, int toParentId, Hashtable credIDs, Hashtable credNames, Hashtable folderNames, Hashtable connNames, bool overwriteData, bool makePublic)
        {
            m_CurrTable = "CredFolders";
            fromProvider.OpenConnection();
            List<FolderParams> subFolders = fromProvider.GetSubFolders(fromParentId, FolderTypes.CredFolder).ConvertAll(delegate(FolderParams f) { return (FolderParams)f.Clone(); });
            fromProvider.CloseConnection();
            int row = 0;
            foreach (FolderParams folderParams in subFolders)
            {
                m_CurrRow = row++;
                m_CurrRowId = folderParams.Id;

                int folderId = -1;
                if (folderNames.ContainsKey(toParentId))
                {
                    List<NameWithID> folders = (List<NameWithID>)folderNames[toParentId];
                    string fullName = folderParams.Name;
                    int nameNumber = 0;
                    bool isDone;
                    do
                    {
                        isDone = false;
                        foreach (NameWithID folder in folders)
                        {
                            if (folder.Name == folderParams.Name)
                            {
                                if (overwriteData)
                                {
                                    folderId = folder.Id;
                                    break;
                                }
                                nameNumber++;
                                folderParams.Name = fullName + " (" + nameNumber + ")";
                                isDone = true;
                                break;
                            }
                        }
                    }
                    while (isDone);
                }
                else
                {
                    folderNames.Add(toParentId, new List<NameWithID>());
                }

                int newParentId;
                if (folderId == -1)
                {
                    toProvider.OpenConnection();
                    // The type is set before the clone is taken, so the new target folder is
                    // created as a credential folder; overwritten folders keep the type the source
                    // gave.
                    folderParams.FolderType = FolderTypes.CredFolder;
                    newParentId = toProvider.AddNewFolder(toParentId, (FolderParams)folderParams.Clone());
                    toProvider.CloseConnection();
                    ((List<NameWithID>) folderNames[toParentId]).Add(new NameWithID(folderParams.Name, newParentId));
                }
                else
                {
                    toProvider.OpenConnection();
                    toProvider.SetFolder(folderId, folderParams);
                    toProvider.CloseConnection();
                    newParentId = folderId;
                }

                CopySubCredFolders(fromProvider, folderParams.Id, toProvider, newParentId, credIDs, credNames, folderNames, connNames, overwriteData, makePublic);

                // Credentials of this folder are copied after its sub-folders, all into the
                // folder's target id.
                CopySubCredentials(fromProvider, folderParams.Id, toProvider, newParentId, credIDs);
            }
        }

        /// <summary>
        /// Does the same walk for external application folders. Each folder's apps are copied after
        /// its sub-folders, and appIDs and appNames are shared across the whole tree.
        /// </summary>
        private static void CopySubAppFolders(IStoreProvider fromProvider, int fromParentId, IStoreProvider toProvider, int toParentId, Hashtable appIDs, Hashtable appNames, Hashtable folderNames, bool overwriteData)
        {
            m_CurrTable = "AppFolders";
            fromProvider.OpenConnection();
            List<FolderParams> subFolders = fromProvider.GetSubFolders(fromParentId, FolderTypes.AppFolder).ConvertAll(delegate(FolderParams f) { return (FolderParams)f.Clone(); });
            fromProvider.CloseConnection();
            int row = 0;
            foreach (FolderParams folderParams in subFolders)
            {
                m_CurrRow = row++;
                m_CurrRowId = folderParams.Id;

                int folderId = -1;
                if (folderNames.ContainsKey(toParentId))
                {
                    List<NameWithID> folders = (List<NameWithID>)folderNames[toParentId];
                    string fullName = folderParams.Name;
                    int nameNumber = 0;
                    bool isDone;
                    do
                    {
                        isDone = false;
                        foreach (NameWithID folder in folders)
                        {
                            if (folder.Name == folderParams.Name)
                            {
                                if (overwriteData)
                                {
                                    folderId = folder.Id;
                                    break;
                                }
                                nameNumber++;
                                folderParams.Name = fullName + " (" + nameNumber + ")";
                                isDone = true;
                                break;
                            }
                        }
                    }
                    while (isDone);
                }
                else
                {
                    folderNames.Add(toParentId, new List<NameWithID>());
                }

                int newParentId;
                if (folderId == -1)
                {
                    toProvider.OpenConnection();
                    // The type is set on the add path only, as with credential folders.
                    folderParams.FolderType = FolderTypes.AppFolder;
                    newParentId = toProvider.AddNewFolder(toParentId, (FolderParams)folderParams.Clone());
                    toProvider.CloseConnection();
                    ((List<NameWithID>) folderNames[toParentId]).Add(new NameWithID(folderParams.Name, newParentId));
                }
                else
                {
                    toProvider.OpenConnection();
                    toProvider.SetFolder(folderId, folderParams);
                    toProvider.CloseConnection();
                    newParentId = folderId;
                }

                CopySubAppFolders(fromProvider, folderParams.Id, toProvider, newParentId, appIDs, appNames, folderNames, overwriteData);
                CopySubExtApps(fromProvider, folderParams.Id, toProvider, newParentId, appIDs, appNames, overwriteData);
            }
        }

        /// <summary>
        /// Copies each connection under one source parent. Before writing, it rewrites every
        /// credential and external application id the connection carries through credIDs and
        /// appIDs, with unknown ids becoming 0. It then resolves a name clash against connNames and
        /// applies makePublic. Finally it either adds a new connection or overwrites the same-named
        /// target one.
        /// </summary>
        private static void CopySubConnections(IStoreProvider fromProvider, int fromParentId, IStoreProvider toProvider, int toParentId, Hashtable credIDs, Hashtable appIDs, Hashtable credNames, Hashtable connNames, bool overwriteData, bool makePublic)
        {
            m_CurrTable = "Connections";
            fromProvider.OpenConnection();
            // The store hands out its cached objects; ids and names are changed on copies, so the
            // live items keep theirs.
            List<ConnectionParams> subConns = fromProvider.GetSubConnections(fromParentId).ConvertAll(delegate(ConnectionParams c) { return (ConnectionParams)c.Clone(); });
            // This running total is reset by partial CopyAll, and the count is taken before any of
            // these connections is written.
            m_CopyConnections += subConns.Count;
            fromProvider.CloseConnection();
            int row = 0;
            foreach (ConnectionParams connectionParams in subConns)
            {
                m_CurrRow = row++;
                m_CurrRowId = connectionParams.Id;

                // A connection without its own credential is set to inherit credentials. One with
                // a credential keeps its usage and gets the mapped id, or 0 if that credential was
                // not copied.
                if (connectionParams.SecurityParams.CredentialsId != 0)
                {
                    connectionParams.SecurityParams.CredentialsId = credIDs.ContainsKey(connectionParams.SecurityParams.CredentialsId) ? (int)credIDs[connectionParams.SecurityParams.CredentialsId] : 0;
                }
                else
                {
                    connectionParams.SecurityParams.CredentialsUsage = CredentialsUsage.Inherit;
                }
                // TSGCredentialsId and the VNC ProxyCredentialsId are remapped the same way, but a
                // 0 there changes nothing else.
                if (connectionParams.RDPAdvancedParams.TSGCredentialsId != 0)
                {
                    connectionParams.RDPAdvancedParams.TSGCredentialsId = credIDs.ContainsKey(connectionParams.RDPAdvancedParams.TSGCredentialsId) ? (int)credIDs[connectionParams.RDPAdvancedParams.TSGCredentialsId] : 0;
                }
                if (connectionParams.VNCParams.ProxyCredentialsId != 0)
                {
                    connectionParams.VNCParams.ProxyCredentialsId = credIDs.ContainsKey(connectionParams.VNCParams.ProxyCredentialsId) ? (int)credIDs[connectionParams.VNCParams.ProxyCredentialsId] : 0;
                }

                // The pre- and post-connection app ids and the external app id are remapped
                // through appIDs the same way. Apps must be copied before connections for these
                // links to survive.
                if (connectionParams.GeneralParams.PreExtAppId != 0)
                {
                    connectionParams.GeneralParams.PreExtAppId = appIDs.ContainsKey(connectionParams.GeneralParams.PreExtAppId) ? (int)appIDs[connectionParams.GeneralParams.PreExtAppId] : 0;
                }
                if (connectionParams.GeneralParams.PostExtAppId != 0)
                {
                    connectionParams.GeneralParams.PostExtAppId = appIDs.ContainsKey(connectionParams.GeneralParams.PostExtAppId) ? (int)appIDs[connectionParams.GeneralParams.PostExtAppId] : 0;
                }
                if (connectionParams.ExtAppParams.ExternalAppId != 0)
                {
                    connectionParams.ExtAppParams.ExternalAppId = appIDs.ContainsKey(connectionParams.ExtAppParams.ExternalAppId) ? (int)appIDs[connectionParams.ExtAppParams.ExternalAppId] : 0;
                }

                int connId = -1;
                if (connNames.ContainsKey(toParentId))
                {
                    List<NameWithID> conns = (List<NameWithID>)connNames[toParentId];
                    string fullName = connectionParams.GeneralParams.ConnectionName;
                    int nameNumber = 0;
                    bool isDone;
                    // Rename loop as above, applied to GeneralParams.ConnectionName.
                    do
                    {
                        isDone = false;
                        foreach (NameWithID conn in conns)
                        {
                            if (conn.Name == connectionParams.GeneralParams.ConnectionName)
                            {
                                if (overwriteData)
                                {
                                    connId = conn.Id;
                                    break;
                                }
                                nameNumber++;
                                connectionParams.GeneralParams.ConnectionName = fullName + " (" + nameNumber + ")";
                                isDone = true;
                                break;
                            }
                        }
                    }
                    while (isDone);
                }
                else
                {
                    connNames.Add(toParentId, new List<NameWithID>());
                }

                // makePublic clears the Private flag; with false, the source's flag is kept.
                if (makePublic)
                {
                    connectionParams.GeneralParams.Private = false;
                }

                if (connId == -1)
                {
                    toProvider.OpenConnection();
                    int newId = toProvider.AddNewConnection(toParentId, (ConnectionParams)connectionParams.Clone());
                    toProvider.CloseConnection();
                    // An add that returns -1 is left out of the name table, so later siblings are
                    // not compared with it.
                    if (newId != -1)
                    {
                        ((List<NameWithID>) connNames[toParentId]).Add(new NameWithID(connectionParams.GeneralParams.ConnectionName, newId));
                    }
                }
                else
                {
                    toProvider.OpenConnection();
                    toProvider.SetConnection(connId, connectionParams);
                    toProvider.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Full copy that replaces the whole target store with the source's content. It reads the
        /// three source root folders (ids 0, -1 and -2) and clears and reinitializes the target
        /// with them. It then copies credential folders and credentials, application folders and
        /// apps, and connection folders and connections, in that order, so credIDs and appIDs are
        /// filled before connections rewrite their references. Icons follow, and last of all the
        /// connection root's credential id is remapped and written back.
        /// </summary>
        private static void CopyAll(IStoreProvider fromProvider, IStoreProvider toProvider)
        {
            // For an XML source, root folder errors are ignored only while the three roots are
            // read, then switched back on.
            if (fromProvider is XMLStoreProvider) ((XMLStoreProvider) fromProvider).IgnoreErrorOnRootFolders = true;
            FolderParams rootFolder1 = null;
            fromProvider.OpenConnection();
            rootFolder1 = fromProvider.GetFolder(0);
            fromProvider.CloseConnection();
            // A missing connection root falls back to the target's current root folder, read
            // before the target is cleared.
            if (rootFolder1 == null)
            {
                toProvider.OpenConnection();
                rootFolder1 = toProvider.GetFolder(0);
                toProvider.CloseConnection();
                // If neither store has a connection root, a new empty one is used. In every
                // fallback case its credential link is dropped and it is restamped with the
                // current time and user.
                if (rootFolder1 == null) rootFolder1 = new FolderParams();
                rootFolder1.CredentialsId = 0;
                rootFolder1.LastUpdate = DateTime.Now;
                rootFolder1.LastUpdateBy = ConfigDb.CurrentUserName;
            }
            FolderParams rootFolder2 = null;
            fromProvider.OpenConnection();
            // Missing credential and application roots get a new folder named from the
            // jalraLiaResources assembly's resource strings.
            rootFolder2 = fromProvider.GetFolder(-1);
            if (rootFolder2 == null)
            {
                rootFolder2 = new FolderParams();
                ResourceManager resManager = new ResourceManager("prileno.jalraLiaResources.ModulResources", Assembly.Load("jalraLiaResources"));
                rootFolder2.Name = resManager.GetString("RemoteDesktop.Credentials.Text");
                rootFolder2.LastUpdate = DateTime.Now;
                rootFolder2.LastUpdateBy = ConfigDb.CurrentUserName;
            }
            fromProvider.CloseConnection();
            FolderParams rootFolder3 = null;
            fromProvider.OpenConnection();
            rootFolder3 = fromProvider.GetFolder(-2);
            if (rootFolder3 == null)
            {
                rootFolder3 = new FolderParams();
                ResourceManager resManager = new ResourceManager("prileno.jalraLiaResources.ModulResources", Assembly.Load("jalraLiaResources"));
                rootFolder3.Name = resManager.GetString("RemoteDesktop.ExternalApps.Text");
                rootFolder3.LastUpdate = DateTime.Now;
                rootFolder3.LastUpdateBy = ConfigDb.CurrentUserName;
            }
            fromProvider.CloseConnection();
            if (fromProvider is XMLStoreProvider) ((XMLStoreProvider) fromProvider).IgnoreErrorOnRootFolders = false;

            toProvider.OpenConnection();
            // The target is cleared only after every root has been read, since the fallback above
            // may read the target's current root.
            toProvider.ClearAll();
            toProvider.CloseConnection();
            toProvider.Initialize(rootFolder1, rootFolder2, rootFolder3);

            Hashtable credIDs = new Hashtable();
            Hashtable appIDs = new Hashtable();

            // overwriteData is true and every name table starts empty, so the only clashes seen
            // are among items written during this copy under the same target parent. Such a clash
            // writes the later item over the earlier one.
            CopySubCredFolders(fromProvider, 0, toProvider, 0, credIDs, new Hashtable(), new Hashtable(), new Hashtable(), true, false);
            CopySubCredentials(fromProvider, 0, toProvider, 0, credIDs);
            CopySubAppFolders(fromProvider, 0, toProvider, 0, appIDs, new Hashtable(), new Hashtable(), true);
            CopySubExtApps(fromProvider, 0, toProvider, 0, appIDs, new Hashtable(), true);
            CopySubFolders(fromProvider, 0, toProvider, 0, credIDs, appIDs, new Hashtable(), new Hashtable(), new Hashtable(), true, false);
            CopySubConnections(fromProvider, 0, toProvider, 0, credIDs, appIDs, new Hashtable(), new Hashtable(), true, false);

            CopyIcons(fromProvider, toProvider);

            // The root is cloned and its credential id remapped only at this point, because
            // credIDs is empty until the credentials are copied. A credential that was not copied
            // gives 0.
            rootFolder1 = (FolderParams)rootFolder1.Clone();
            rootFolder1.CredentialsId = credIDs.ContainsKey(rootFolder1.CredentialsId) ? (int)credIDs[rootFolder1.CredentialsId] : 0;
            toProvider.OpenConnection();
            toProvider.SetFolder(0, rootFolder1);
            toProvider.CloseConnection();
        }

        /// <summary>
        /// Copies the icon list as one unit: SetIcons receives the list object the source returned.
        /// </summary>
        private static void CopyIcons(IStoreProvider fromProvider, IStoreProvider toProvider)
        {
            fromProvider.OpenConnection();
            List<IconParams> icons = fromProvider.GetIcons();
            fromProvider.CloseConnection();
            toProvider.OpenConnection();
            toProvider.SetIcons(icons);
            toProvider.CloseConnection();
        }

        /// <summary>
        /// Partial copy that merges one subtree under toParentId without clearing anything. A
        /// connection root or folder copies folders and connections; an application root or folder
        /// copies app folders and apps; any other object type copies nothing. Name tables are first
        /// filled from the target, so clashes with items already there are found.
        /// </summary>
        private static void CopyAll(IStoreProvider fromProvider, int fromParentId, ObjectTypes fromObjectType, IStoreProvider toProvider, int toParentId, bool overwriteData, bool makePublic)
        {
            if (fromProvider is XMLStoreProvider) ((XMLStoreProvider) fromProvider).IgnoreErrorOnRootFolders = true;

            m_CopyConnections = 0;
            m_CopyFolders = 0;
            if (fromObjectType == ObjectTypes.jalraLia_Connections_Root || fromObjectType == ObjectTypes.jalraLia_Folder)
            {
                Hashtable credNames = new Hashtable();
                Hashtable folderNames = new Hashtable();
                Hashtable connNames = new Hashtable();

                // Credential names are read from parent -1 only.
                GetCredNames(toProvider, -1, credNames);
                // GetFolderNames walks the whole target subtree and also fills connNames for every
                // folder under it; GetConnNames then adds the parent's own connections.
                GetFolderNames(toProvider, toParentId, folderNames, connNames);
                GetConnNames(toProvider, toParentId, connNames);

                // credIDs and appIDs start empty and nothing in this branch fills them, so any
                // non-zero credential or application id on a copied folder or connection is set to
                // 0.
                Hashtable credIDs = new Hashtable();
                Hashtable appIDs = new Hashtable();
                CopySubFolders(fromProvider, fromParentId, toProvider, toParentId, credIDs, appIDs, credNames, folderNames, connNames, overwriteData, makePublic);
                CopySubConnections(fromProvider, fromParentId, toProvider, toParentId, credIDs, appIDs, credNames, connNames, overwriteData, makePublic);
            }

            else if (fromObjectType == ObjectTypes.jalraLia_ExternalApplications_Root || fromObjectType == ObjectTypes.jalraLia_ExternalApplicationsFolder)
            {
                Hashtable folderNames = new Hashtable();
                Hashtable appNames = new Hashtable();
                GetAppFolderNames(toProvider, toParentId, folderNames, appNames);
                GetExtAppNames(toProvider, toParentId, appNames);

                // Here appIDs is filled by CopySubExtApps as apps are added, so app folders copied
                // later can still see earlier mappings.
                Hashtable appIDs = new Hashtable();
                CopySubAppFolders(fromProvider, fromParentId, toProvider, toParentId, appIDs, appNames, folderNames, overwriteData);
                CopySubExtApps(fromProvider, fromParentId, toProvider, toParentId, appIDs, appNames, overwriteData);
            }

            if (fromProvider is XMLStoreProvider) ((XMLStoreProvider) fromProvider).IgnoreErrorOnRootFolders = false;
        }

        /// <summary>
        /// Registers the target's credentials for one parent. An empty or null result leaves no
        /// entry, which the copy methods treat as no names yet for that parent.
        /// </summary>
        private static void GetCredNames(IStoreProvider toProvider, int toParentId, Hashtable credNames)
        {
            toProvider.OpenConnection();
            List<CredentialsParams> creds = toProvider.GetSubCredentials(toParentId);
            toProvider.CloseConnection();
            if (creds != null && creds.Count > 0)
            {
                credNames.Add(toParentId, creds);
            }
        }

        /// <summary>
        /// Collects the names and ids of connection folders under toParentId, recursing into each
        /// one to record its sub-folders and connections. Only parents with at least one folder get
        /// an entry, and Hashtable.Add throws if the same parent id is added twice.
        /// </summary>
        private static void GetFolderNames(IStoreProvider toProvider, int toParentId, Hashtable folderNames, Hashtable connNames)
        {
            toProvider.OpenConnection();
            List<FolderParams> folders = toProvider.GetSubFolders(toParentId, FolderTypes.ConnectionFolder);
            toProvider.CloseConnection();
            List<NameWithID> newFolders = new List<NameWithID>();
            if (folders != null)
            {
                foreach (FolderParams folderParams in folders)
                {
                    newFolders.Add(new NameWithID(folderParams.Name, folderParams.Id));
                    GetFolderNames(toProvider, folderParams.Id, folderNames, connNames);
                    GetConnNames(toProvider, folderParams.Id, connNames);
                }
            }
            if (newFolders.Count > 0)
            {
                folderNames.Add(toParentId, newFolders);
            }
        }

        /// <summary>
        /// Same walk over application folders, filling appNames for every folder found.
        /// </summary>
        private static void GetAppFolderNames(IStoreProvider toProvider, int toParentId, Hashtable folderNames, Hashtable appNames)
        {
            toProvider.OpenConnection();
            List<FolderParams> folders = toProvider.GetSubFolders(toParentId, FolderTypes.AppFolder);
            toProvider.CloseConnection();
            List<NameWithID> newFolders = new List<NameWithID>();
            if (folders != null)
            {
                foreach (FolderParams folderParams in folders)
                {
                    newFolders.Add(new NameWithID(folderParams.Name, folderParams.Id));
                    GetAppFolderNames(toProvider, folderParams.Id, folderNames, appNames);
                    GetExtAppNames(toProvider, folderParams.Id, appNames);
                }
            }
            if (newFolders.Count > 0)
            {
                folderNames.Add(toParentId, newFolders);
            }
        }

        /// <summary>
        /// Records connection names and ids for one parent; parents without connections get no
        /// entry.
        /// </summary>
        private static void GetConnNames(IStoreProvider toProvider, int toParentId, Hashtable connNames)
        {
            toProvider.OpenConnection();
            List<ConnectionParams> conns = toProvider.GetSubConnections(toParentId);
            toProvider.CloseConnection();
            List<NameWithID> newConns = new List<NameWithID>();
            if (conns != null)
            {
                foreach (ConnectionParams connParams in conns)
                {
                    newConns.Add(new NameWithID(connParams.GeneralParams.ConnectionName, connParams.Id));
                }
            }
            if (newConns.Count > 0)
            {
                connNames.Add(toParentId, newConns);
            }
        }

        /// <summary>
        /// Records external application display names and ids for one parent; parents without apps
        /// get no entry.
        /// </summary>
        private static void GetExtAppNames(IStoreProvider toProvider, int toParentId, Hashtable appNames)
        {
            toProvider.OpenConnection();
            List<ExternalAppParams> apps = toProvider.GetSubExternalApps(toParentId);
            toProvider.CloseConnection();
            List<NameWithID> newApps = new List<NameWithID>();
            if (apps != null)
            {
                foreach (ExternalAppParams appParams in apps)
                {
                    newApps.Add(new NameWithID(appParams.DisplayName, appParams.Id));
                }
            }
            if (newApps.Count > 0)
            {
                appNames.Add(toParentId, newApps);
            }
        }

        /// <summary>
        /// Writes the active store to an XML file. fromParentId -1 means a full copy through
        /// CopyAll. Any other id copies that subtree into the XML store's root 0 with overwriteData
        /// true and makePublic false. Any exception is shown with the current table, row and id and
        /// is returned as SPResult.Fail.
        /// </summary>
        public static SPResult Export(int fromParentId, ObjectTypes fromObjectType, string fileName)
        {
            try
            {
                // Any existing file is removed first; File.Delete does nothing if the file does
                // not exist.
                File.Delete(fileName);
                XMLStoreProvider xmlProvider = new XMLStoreProvider(fileName, true, fromParentId == -1);
                SPResult result = xmlProvider.OpenConnection();
                // A failed open returns its result without copying anything.
                if (result != SPResult.Success) return result;
                if (fromParentId == -1)
                {
                    CopyAll(m_StoreProvider, xmlProvider);
                }
                else
                {
                    CopyAll(m_StoreProvider, fromParentId, fromObjectType, xmlProvider, 0, true, false);
                }
                // The result of closing the XML provider becomes the method's result.
                return xmlProvider.CloseConnection();
            }
            catch (Exception ex)
            {
                MessageHandler.ShowMessage(jalraLiaCommonLib.Properties.Resources.MessageBox_Backup_Error + "\r\nDetails: CurrTable: " + m_CurrTable + ", CurrRow: " + m_CurrRow + ", CurrID: " + m_CurrRowId, MessageTypes.Error, ex, true, true);
                return SPResult.Fail;
            }
        }

        /// <summary>
        /// Reads an XML file into the active store. toParentId -1 replaces the whole store;
        /// otherwise the file's content under its root 0 is merged below toParentId using
        /// overwriteData and makePublic. A wait cursor is shown throughout and reset in finally.
        /// </summary>
        public static SPResult Import(int toParentId, ObjectTypes parentObjectType, string fileName, bool overwriteData, bool makePublic)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                XMLStoreProvider xmlProvider = new XMLStoreProvider(fileName, true, toParentId == -1);

                // The active store's cache is cleared and switched off for the copy, then cleared
                // again and set back to its earlier setting afterwards. Reads during the copy
                // therefore bypass the cache, and no entries from before the import remain.
                bool enableCache = m_StoreProvider.CacheProvider.Caching;
                m_StoreProvider.ClearCache();
                m_StoreProvider.CacheProvider.Caching = false;

                SPResult result = xmlProvider.OpenConnection();
                // A plain open failure is reported as a file format problem; other non-success
                // results pass through unchanged.
                if (result == SPResult.Fail) result = SPResult.Fail_FileFormat;
                if (result != SPResult.Success) return result;
                if (toParentId == -1)
                {
                    CopyAll(xmlProvider, m_StoreProvider);
                }
                else
                {
                    CopyAll(xmlProvider, 0, parentObjectType, m_StoreProvider, toParentId, overwriteData, makePublic);
                }

                m_StoreProvider.ClearCache();
                m_StoreProvider.CacheProvider.Caching = enableCache;

                return xmlProvider.CloseConnection();
            }
            catch (Exception ex)
            {
                // Every exception during import is reported as Fail_FileFormat, whatever its
                // cause.
                MessageHandler.ShowMessage("Error on importing data", MessageTypes.Error, ex, true, true);
                return SPResult.Fail_FileFormat;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The indexer adds or replaces, so setting the same item twice keeps the last value.
        /// </summary>
        public static void SetExtendedImageId(int itemId, int extendedImageId)
        {
            m_ExtendedImageIds[itemId] = extendedImageId;
        }

        /// <summary>
        /// Items without an entry give 0.
        /// </summary>
        public static int GetExtendedImageId(int itemId)
        {
            if (!m_ExtendedImageIds.ContainsKey(itemId)) return 0;
            return (int)m_ExtendedImageIds[itemId];
        }

        /// <summary>
        /// Removes one item's entry; an item without an entry is left alone.
        /// </summary>
        public static void DeleteExtendedImageId(int itemId)
        {
            if (m_ExtendedImageIds.ContainsKey(itemId))
            {
                m_ExtendedImageIds.Remove(itemId);
            }
        }

        public static void DeleteAllExtendedImageIds()
        {
            m_ExtendedImageIds.Clear();
        }
        /// <summary>
        /// Setting this replaces the provider used by every method here, without the root folder
        /// setup that Initialize does.
        /// </summary>
        public static IStoreProvider StoreProvider
        {
            get
            {
                return m_StoreProvider;
            }
            set
            {
                m_StoreProvider = value;
            }
        }

        /// <summary>
        /// Registers each stored icon's images from GetImage16 and GetImage24 under the icon's id.
        /// They are added to five RemoteDesktop node types: connection, external application,
        /// connection folder, application folder and credential folder.
        /// </summary>
        public static void SetExtendedIconsForTreeview()
        {
            List<IconParams> icons = StoreProvider.GetIcons();
            NodeObjectTypeCollection nodes = ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop);
            NodeObjectType nodeType1 = nodes.GetItem(ObjectTypes.jalraLia_Connection);
            NodeObjectType nodeType5 = nodes.GetItem(ObjectTypes.jalraLia_ExternalApplications);
            NodeObjectType nodeType2 = nodes.GetItem(ObjectTypes.jalraLia_Folder);
            NodeObjectType nodeType3 = nodes.GetItem(ObjectTypes.jalraLia_ExternalApplicationsFolder);
            NodeObjectType nodeType4 = nodes.GetItem(ObjectTypes.jalraLia_CredentialsFolder);
            foreach (IconParams icon in icons)
            {
                Image img16 = icon.GetImage16();
                Image img24 = icon.GetImage24();
                ModuleAccessor.AddImageToNodeObjectType(nodeType1, nodes, icon.Id, img16, img24, true);
                ModuleAccessor.AddImageToNodeObjectType(nodeType2, nodes, icon.Id, img16, img24, true);
                ModuleAccessor.AddImageToNodeObjectType(nodeType3, nodes, icon.Id, img16, img24, true);
                ModuleAccessor.AddImageToNodeObjectType(nodeType4, nodes, icon.Id, img16, img24, true);
                ModuleAccessor.AddImageToNodeObjectType(nodeType5, nodes, icon.Id, img16, img24, true);
            }
        }

        /// <summary>
        /// Passes straight to the provider; Import clears the cache the same way around its copy.
        /// </summary>
        public static void ClearCache()
        {
            m_StoreProvider.ClearCache();
        }

        /// <summary>
        /// Running totals of connections and folders seen by the copy methods. They are reset at
        /// the start of each partial CopyAll but not by the full one.
        /// </summary>
        private static int m_CopyConnections = 0;
        private static int m_CopyFolders = 0;
    }
}
