/*
 * Routes the remote desktop module's tree and console menu commands to the connection,
 * external-application, session-watcher, shutdown and storage services, and reports each outcome
 * through MessageHandler and the change log. Nearly all members are static and share four
 * collaborators. These are assigned through the public properties, and any command that
 * dereferences one without a null check needs it set first. Stored items are read by opening the
 * store, making one call and closing it again, so no store connection stays open across a dialog
 * or a recursive step. Server shutdown, restart, log-off and send-message requests go through one
 * ShutdownManager, whose completion event is wired in the static constructor. Session commands are
 * asynchronous: SessionWatcher refreshes call back into the private Do* methods with
 * per-connection error text. The few instance members build the console's connection drop-down
 * menu from the tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Net.Sockets;
using System.Net;

using prileno.CommonLib.Helper;
using prileno.vCCAPI;
using static prileno.vCCAPI.Common.DesktopAccessor;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.NewDialog;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Dialogs;
using prileno.jalraLiaCommonLib.Helper;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Providers;
using prileno.jalraLiaControls.Dialogs;
using prileno.jalraLiaControls.Properties;
using prileno.WinCommonLib.Networking;

namespace prileno.jalraLiaControls.TabPages
{
    public class MenuHandler
    {
        /// <summary>
        /// Static collaborators shared by every command. They stay null until assigned through the
        /// matching properties below. Methods that use them without a guard throw
        /// NullReferenceException if called before that.
        /// </summary>
        private static ITopicTreeView m_TopicTreeViewControl;
        private static ConnectionManager m_ConnectionManager;
        private static ExtAppManager m_ExtAppManager;
        private static ConnectionTab m_ConnectionUserControl;

        /// <summary>
        /// Created at type initialisation, so the static constructor always has an instance to
        /// hook. Being a single shared object, it lets IsAlreadyRequested see requests made by any
        /// earlier command.
        /// </summary>
        private static ShutdownManager m_ShutdownManager = new ShutdownManager();

        /// <summary>
        /// Instance state for the console connection menu. ConnectionTreePopup fills the image list
        /// and the two node types before CreateButtonItemForNode reads them, so menu items must not
        /// be built before a popup has run.
        /// </summary>
        private Image m_FolderImage;
        private Image m_ConnectionImage;
        private ImageList m_TreeImages;
        private NodeObjectType nodeTypeFolder;
        private NodeObjectType nodeTypeConnection;

        /// <summary>
        /// Points at the credential tree item only while OnEdit_Credential's dialog is open. It is
        /// read by EditCredential_PreValidateNewData and cleared again when the dialog returns.
        /// </summary>
        private static ITreeNodeItem m_ItemToValidate = null;  // it's not nice, but it's simple and works ;-)
        /// <summary>
        /// Cleared at the start of each OnCSVExport. The recursive export can therefore show the
        /// lite-license warning at most once per export, however many folders hit the limit.
        /// </summary>
        private static bool m_Only15ConnShown = false;

        /// <summary>
        /// Subscribes OperationCompleted once per process, so every completion reported by the
        /// shared ShutdownManager, whichever command started it, is handled in one place.
        /// </summary>
        static MenuHandler()
        {
            m_ShutdownManager.OperationCompleted += new OperationCompletedDelegate(OperationCompleted);
        }

        #region variables
        /// <summary>
        /// When non-null, properties validation checks the new name against this item instead of
        /// the currently selected tree node.
        /// </summary>
        public static ITreeNodeItem ValidationItem = null;
        /// <summary>
        /// Read by OnExitModule. When false, the docking layout is not written to the user
        /// configuration at exit.
        /// </summary>
        public static bool SaveLayoutData = true;
        #endregion

        #region public members

        #region Static

        /// <summary>
        /// Opens an internal web link as an HTTP document inside the tab view, under the fixed
        /// internal-weblink id rather than a stored connection id. If no ConnectionManager is
        /// assigned yet, the call does nothing at all.
        /// </summary>
        public static void CallWeblinkFromConsoleStatic(string url, string displayName)
        {
            if (m_ConnectionManager != null)
            {
                ConnectionParams conParam = new ConnectionParams();
                conParam.Id = SettingManager.ID_FOR_INTERNAL_WEBLINKS;
                conParam.GeneralParams.IconId = "3";
                conParam.GeneralParams.ConnectionName = displayName;
                conParam.GeneralParams.MgmtBoardUrl = url;

                conParam.ConnProtocol = ConnectionProtocol.HTTP;
                conParam.ConnPlace = ConnectionPlace.TabView;

                m_ConnectionManager.Connect(conParam);
            }
        }

        /// <summary>
        /// Shows a help page inside the application when a ConnectionManager exists, and otherwise
        /// hands the URL to the system's default handler. An already-open help document with the
        /// same id is navigated to the new URL instead of opening a second one.
        /// </summary>
        public static void CallHelplinkFromConsoleStatic(ConnectionParams param)
        {
            if (m_ConnectionManager != null)
            {
                bool connNew = true;

                // is the help link already open? if yes then select it
                if (m_ConnectionManager.IsConnectionOpened(param.Id))
                {
                    // Every open document whose params carry this id and whose client is an
                    // HttpClientControl is redirected. If the id counts as opened but none
                    // matches, connNew stays true and a new window is opened below.
                    foreach(IConnectionDocument conDoc in m_ConnectionManager.ConnectionDocuments)
                    {
                        if(conDoc.ConnectionParams != null && conDoc.ConnectionParams.Id == param.Id && conDoc.ClientControl is prileno.jalraLiaCommonLib.Controls.HttpClientControl)
                        {
                            ((prileno.jalraLiaCommonLib.Controls.HttpClientControl)conDoc.ClientControl).GoTo(param.GeneralParams.MgmtBoardUrl);
                            connNew = false;
                        }
                    }
                }

                if (connNew)
                {
                    // New help connections always open as a separate window, whatever placement
                    // the passed params asked for.
                    param.GeneralParams.ConnectionPlace = ConnectionPlace.Window;
                    m_ConnectionManager.Connect(param);
                }
            }
            else
            {
                // Only the part before the first '?' is passed to the browser, the whole url when it
                // has none. For example, "host/help.htm?topic=7" becomes "host/help.htm".
                StartProcess.StartUrlProcess(param.GeneralParams.MgmtBoardUrl.Split('?')[0]);
            }
        }
        #endregion

        #region Topic TreeView Methods
        /// <summary>
        /// Static accessors for the shared collaborators. They are plain get/set with no
        /// validation, so assigning null simply turns the guarded commands into no-ops and makes
        /// the unguarded ones throw.
        /// </summary>
        public static ITopicTreeView TopicTreeViewControl
        {
            get { return m_TopicTreeViewControl; }
            set { m_TopicTreeViewControl = value; }
        }

        public static ConnectionManager ConnectionManager
        {
            get { return m_ConnectionManager; }
            set { m_ConnectionManager = value; }
        }

        public static ExtAppManager ExtAppManager
        {
            get { return m_ExtAppManager; }
            set { m_ExtAppManager = value; }
        }

        public static ConnectionTab ConnectionUserControl
        {
            get { return m_ConnectionUserControl; }
            set { m_ConnectionUserControl = value; }
        }

        /// <summary>
        /// Forwards to the connection tab. It is silently skipped while no tab has been assigned.
        /// </summary>
        public static void RefreshQuickConnect()
        {
            if (m_ConnectionUserControl != null)
            {
                m_ConnectionUserControl.RefreshQuickConnect();
            }
        }

        /// <summary>
        /// Opens the default-connection-settings dialog modally. Anything it changes is handled
        /// inside the dialog.
        /// </summary>
        public static void OnSetDefaultConnectionParams()
        {
            DefaultConnectionDialog dialog = new DefaultConnectionDialog();
            dialog.ShowDialog();
        }


        /// <summary>
        /// For each item, an already-open document for that id is brought to the front instead of
        /// opening a duplicate. Only the first of several open documents is selected. Items with
        /// nothing open are connected with default ConnectionOptions. An exception stops the
        /// remaining items and shows one error message.
        /// </summary>
        public static void OnConnectOrOpen(List<ITreeNodeItem> treeNodeItems)
        {
            try
            {
                List<IConnectionDocument> documents;

                foreach (ITreeNodeItem treeNodeItem in treeNodeItems)
                {
                    // console already opened? then select this; else connect
                    documents = m_ConnectionManager.GetOpenedConnections(treeNodeItem.Id);
                    // A null or empty result both mean "not open", so either leads to a fresh
                    // connect.
                    if (documents != null && documents.Count > 0)
                    {
                        documents[0].SelectDocument();
                    }
                    else
                    {
                        OnConnectToServer(new List<ITreeNodeItem>(new ITreeNodeItem[] { treeNodeItem }), new ConnectionOptions());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageHandler.ShowMessage(Resources.Message_ErrorOccurredOnConnect, MessageTypes.Error, ex, true);
            }
        }


        /// <summary>
        /// Loads each item's stored ConnectionParams and hands it to the single-connection overload
        /// with the same options. The store is opened and closed around each lookup, so nothing
        /// stays open while the connection starts. Any exception ends the loop and is shown once.
        /// </summary>
        public static void OnConnectToServer(List<ITreeNodeItem> treeNodeItems, ConnectionOptions options)
        {
            try
            {
                ConnectionParams connParams;

                foreach (ITreeNodeItem treeNodeItem in treeNodeItems)
                {
                    StoreManager.StoreProvider.OpenConnection();
                    connParams = StoreManager.StoreProvider.GetConnection(treeNodeItem.Id);
                    StoreManager.StoreProvider.CloseConnection();

                    OnConnectToServer(connParams, options);
                }
            }
            catch (Exception ex)
            {
                MessageHandler.ShowMessage(Resources.Message_ErrorOccurredOnConnect, MessageTypes.Error, ex, true);
            }
        }


        /// <summary>
        /// External-app connections are started through ExtAppManager with the connection id and
        /// no credential (-1). All other protocols go through ConnectionManager.
        /// </summary>
        public static void OnConnectToServer(ConnectionParams currConnParams, ConnectionOptions options)
        {
            // External-application connections are started through ExtAppManager with the
            // application id from the connection, the connection id and no credential (-1). Unlike
            // the list overload, this one has no try/catch, so failures reach the caller.
            if (currConnParams.ConnProtocol == ConnectionProtocol.ExtApp)
            {
                // connection has been opened by an ext app
                m_ExtAppManager.Start(currConnParams.ExtAppParams.ExternalAppId, currConnParams.Id, -1, false);
            }
            else
            {
                m_ConnectionManager.Connect(currConnParams, options);
            }
        }


        /// <summary>
        /// Disconnects each item by id. The first exception ends the loop and shows a single
        /// disconnect error.
        /// </summary>
        public static void OnDisconnectFromServer(List<ITreeNodeItem> treeNodeItems)
        {
            try
            {
                foreach (ITreeNodeItem treeNodeItem in treeNodeItems)
                {
                    OnDisconnectFromServer(treeNodeItem.Id);
                }
            }
            catch (Exception ex)
            {
                MessageHandler.ShowMessage(Resources.Message_ErrorOccurredOnDisconnect, MessageTypes.Error, ex, true);
            }
        }


        /// <summary>
        /// Reconnects each item by its stored id. The first exception ends the loop with one error
        /// message.
        /// </summary>
        public static void OnReconnect(List<ITreeNodeItem> treeNodeItems)
        {
            try
            {
                foreach (ITreeNodeItem treeNodeItem in treeNodeItems)
                {
                    m_ConnectionManager.Reconnect(treeNodeItem.Id);
                }
            }
            catch (Exception ex)
            {
                MessageHandler.ShowMessage(Resources.Message_ErrorOccurredOnReconnect, MessageTypes.Error, ex, true);
            }
        }


        /// <summary>
        /// A document backed by a stored connection (positive id) is reconnected by id when the
        /// profile says credentials come from the database. Documents with no stored id, or with
        /// that setting off, are reconnected through the document object itself.
        /// </summary>
        public static void OnReconnect(IConnectionDocument conn)
        {
            try
            {
                if (conn.ConnectionParams.Id > 0 && ProfileData.GetValueAsBoolean(ProfileKeys.DefConfTakeCredentialsFromDb))
                {
                    m_ConnectionManager.Reconnect(conn.ConnectionParams.Id);
                }
                else
                {
                    m_ConnectionManager.Reconnect(conn);
                }
            }
            catch (Exception ex)
            {
                MessageHandler.ShowMessage(Resources.Message_ErrorOccurredOnReconnect, MessageTypes.Error, ex, true);
            }
        }


        /// <summary>
        /// Passes straight to ConnectionManager with no null check or exception handling, so errors
        /// go to the caller.
        /// </summary>
        public static void OnDisconnectFromServer(IConnectionDocument conn)
        {
            m_ConnectionManager.Disconnect(conn);
        }


        /// <summary>
        /// Same as the document overload but by stored connection id. Here too there is no guard or
        /// catch.
        /// </summary>
        public static void OnDisconnectFromServer(int itemId)
        {
            m_ConnectionManager.Disconnect(itemId);
        }


        private static List<int> GetAllSubConnectionId(int parentId)
        {
            List<int> connIds = new List<int>();

            // get sub folders
            StoreManager.StoreProvider.OpenConnection();
            List<FolderParams> list = StoreManager.StoreProvider.GetSubFolders(parentId, FolderTypes.Connections);
            StoreManager.StoreProvider.CloseConnection();

            foreach (FolderParams param in list)
            {
                connIds.AddRange(GetAllSubConnectionId(param.Id));
            }

            // get sub connections
            StoreManager.StoreProvider.OpenConnection();
            List<ConnectionParams> conns = StoreManager.StoreProvider.GetSubConnections(parentId);
            StoreManager.StoreProvider.CloseConnection();

            foreach (ConnectionParams param in conns)
            {
                connIds.Add(param.Id);
            }

            return connIds;
        }


        /// <summary>
        /// Opens or closes every connection below the selected root or folder. Other node types do
        /// nothing. The descendant list comes from the tree nodes via TreeNodeHelper, not from the
        /// store. The user is asked only when that list is non-empty, and answering No cancels the
        /// whole operation.
        /// </summary>
        public static void OnConnectDisconnectAll(bool connect)
        {
            ITreeNodeItem menuTreeNode = (ITreeNodeItem)m_TopicTreeViewControl.GetSelectedTreeNode().Tag;

            if ((int)menuTreeNode.ObjectType == (int)ObjectTypes.jalraLia_Connections_Root || (int)menuTreeNode.ObjectType == (int)ObjectTypes.jalraLia_Folder)
            {
                List<ITreeNodeItem> connItems = TreeNodeHelper.GetTreeNodeChildsByType(null, ObjectTypes.jalraLia_Connection, (TreeNodeItem)menuTreeNode);

                if (connItems.Count > 0)
                {
                    if (connect)
                    {
                        if (MessageHandler.ShowMessage(Resources.MessageBox_ConnectAll_ReallyConnect, MessageTypes.Question, String.Empty, false, MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (MessageHandler.ShowMessage(Resources.MessageBox_DisconnectAll_ReallyDisconnect, MessageTypes.Question, String.Empty, false, MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return;
                        }
                    }
                }

                foreach (ITreeNodeItem item in connItems)
                {
                    if (connect)
                    {
                        // Already-open connections are skipped on connect. On disconnect every
                        // connection is asked to close, open or not.
                        if (!m_ConnectionManager.IsConnectionOpened(item.Id))
                        {
                            m_ConnectionManager.Connect(item.Id);
                        }
                    }
                    else
                    {
                        m_ConnectionManager.Disconnect(item.Id);
                    }

                    // we wait 3 seconds between each connect, because the later connection can cause a CPU overload on the earlier opened connections
                    if (connect && !ProfileData.GetValueAsBoolean(ProfileKeys.ActivateOldConnMethodForOpenAll))
                    {
                        // The pause is 30 steps of 100 ms with Application.DoEvents in between, so
                        // the UI keeps painting and handling input during it. It runs after every
                        // item, including skipped and last ones. Ten connections therefore take at
                        // least 30 seconds. Disconnects never wait.
                        for (int j = 0; j < 30; j++)
                        {
                            Thread.Sleep(100);
                            Application.DoEvents();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Stores the alphabetical-sort flag on the selected folder-like node and refreshes the
        /// tree. The flag is written to the store first and then to the store's cache, so both
        /// agree before the refresh. Non-folder nodes skip the update but the tree is still
        /// refreshed.
        /// </summary>
        public static void OnSortAlpha(bool sorted)
        {
            ITreeNodeItem menuTreeNode = (ITreeNodeItem)m_TopicTreeViewControl.GetSelectedTreeNode().Tag;

            if ((int)menuTreeNode.ObjectType == (int)ObjectTypes.jalraLia_Folder || (int)menuTreeNode.ObjectType == (int)ObjectTypes.jalraLia_Connections_Root || (int)menuTreeNode.ObjectType == (int)ObjectTypes.jalraLia_CredentialsFolder || (int)menuTreeNode.ObjectType == (int)ObjectTypes.jalraLia_Credentials_Root || (int)menuTreeNode.ObjectType == (int)ObjectTypes.jalraLia_ExternalApplications_Root || (int)menuTreeNode.ObjectType == (int)ObjectTypes.jalraLia_ExternalApplicationsFolder)
            {
                StoreManager.StoreProvider.OpenConnection();
                FolderParams param = StoreManager.StoreProvider.GetFolder(menuTreeNode.Id);
                StoreManager.StoreProvider.CloseConnection();

                // A folder missing from the store leaves both store and cache untouched. Only the
                // refresh below still runs.
                if (param != null)
                {
                    param.Sorted = sorted;
                    StoreManager.StoreProvider.OpenConnection();
                    StoreManager.StoreProvider.SetFolder(menuTreeNode.Id, param);
                    StoreManager.StoreProvider.CloseConnection();
                    StoreManager.StoreProvider.SetSortingInCache(menuTreeNode.ObjectType, menuTreeNode.Id, sorted);
                }
            }

            // Id 0 is used by the root nodes, which need the whole tree rebuilt. Any other id
            // refreshes just that subtree.
            if (menuTreeNode.Id == 0)
            {
                m_TopicTreeViewControl.RefreshTree();
            }
            else
            {
                m_TopicTreeViewControl.RefreshTree(menuTreeNode.Id);
            }
        }


        /// <summary>
        /// A database backup needs StoreManager.StoreProvider to be an SQLStoreProvider; the cast
        /// throws InvalidCastException otherwise. A file backup exports the whole configuration by
        /// starting at id -1 with ConfigurationRoot. Results other than Success and Error produce
        /// no message.
        /// </summary>
        public static void OnBackup(String filename, bool dbBackup)
        {
            SPResult result;

            if (dbBackup)
            {
                result = ((SQLStoreProvider)StoreManager.StoreProvider).SQLDatabaseBackup(filename);
            }
            else
            {
                result = StoreManager.Export(-1, ObjectTypes.ConfigurationRoot, filename);
            }

            if (result == SPResult.Success)
            {
                // The change-log entry carries the current time formatted with the "G" pattern,
                // that is, short date plus long time in the current culture.
                ChangeLogAccessor.ChangeLog.InsertChangeLog(TopicTypes.RemoteDesktop, ModuleTypes.jalraLia, ChangeLogActions.Backup, "ChangeLogActions_Backup", DateTime.Now.ToString("G"));
                MessageHandler.ShowMessage(Resources.MessageBox_Backup_BackupOK, MessageTypes.Information);
            }
            else if (result == SPResult.Error)
            {
                MessageHandler.ShowMessage(Resources.MessageBox_Backup_Error, MessageTypes.Error);
            }
        }


        /// <summary>
        /// Exports only the selected node and everything beneath it, using the node's own id and
        /// type. Messages are shared with the backup command.
        /// </summary>
        public static void OnExport(String filename)
        {
            SPResult result;
            ITreeNodeItem node = (ITreeNodeItem)m_TopicTreeViewControl.GetSelectedTreeNode().Tag;

            result = StoreManager.Export(node.Id, node.ObjectType, filename);

            if (result == SPResult.Success)
            {
                ChangeLogAccessor.ChangeLog.InsertChangeLog(TopicTypes.RemoteDesktop, ModuleTypes.jalraLia, ChangeLogActions.Export, "ChangeLogActions_Export", DateTime.Now.ToString("G"));
                MessageHandler.ShowMessage(Resources.MessageBox_Backup_BackupOK, MessageTypes.Information);
            }
            else if (result == SPResult.Error)
            {
                MessageHandler.ShowMessage(Resources.MessageBox_Backup_Error, MessageTypes.Error);
            }
        }


        /// <summary>
        /// Overwrites stored data from a backup file after a Yes/No warning; any answer other than
        /// Yes cancels. Open connections are closed before every attempt. WrongPassword is the only
        /// result that repeats the loop; success, error, bad format, wrong version and any other
        /// result end it.
        /// </summary>
        public static void OnRestore(string filename, bool databaseRestore)
        {
            if (MessageHandler.ShowMessage(Resources.MessageBox_Restore_Warning, MessageTypes.Warning, String.Empty, false, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            while (true)
            {
                ConnectionManager.DisconnectAll();

                SPResult result;
                if (databaseRestore)
                {
                    result = ((SQLStoreProvider)StoreManager.StoreProvider).SQLDatabaseRestore(filename);
                }
                else
                {
                    result = StoreManager.Import(-1, ObjectTypes.ConfigurationRoot, filename, true, false);
                }

                if (result == SPResult.Success)
                {
                    // After a successful restore, session watcher connections, store cache and
                    // extended tree icons are all dropped and rebuilt. Nothing held from before
                    // the restore survives alongside the restored data.
                    SessionWatcher.Instance.DeleteAllConnections();

                    StoreManager.ClearCache();
                    StoreManager.DeleteAllExtendedImageIds();
                    StoreManager.SetExtendedIconsForTreeview();

                    // read globals after successful restored backup
                    ConnectionParams.Initialize(StoreManager.StoreProvider);

                    // The tree is refreshed only after the caches and globals have been rebuilt,
                    // so it is drawn from the restored data.
                    DesktopInterface.RefreshTreeView(TopicTypes.RemoteDesktop);

                    ChangeLogAccessor.ChangeLog.InsertChangeLog(TopicTypes.RemoteDesktop, ModuleTypes.jalraLia, ChangeLogActions.Restore, "ChangeLogActions_Restore", DateTime.Now.ToString("G"));
                    MessageHandler.ShowMessage(Resources.MessageBox_Restore_RestoreOK, MessageTypes.Information);
                    break;
                }
                else if (result == SPResult.Error)
                {
                    MessageHandler.ShowMessage(Resources.MessageBox_Restore_Error, MessageTypes.Error);
                    break;
                }
                else if (result == SPResult.InvalidFormat)
                {
                    MessageHandler.ShowMessage(Resources.MessageBox_Restore_FileFormatError, MessageTypes.Error);
                    break;
                }
                else if (result == SPResult.InvalidVersion)
                {
                    MessageHandler.ShowMessage(Resources.MessageBox_Restore_FileWrongVersion, MessageTypes.Error);
                    break;
                }
                else if (result == SPResult.WrongPassword)
                {
                    MessageHandler.ShowMessage(Resources.MessageBox_Restore_PasswordError, MessageTypes.Error);
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Imports a file into the selected node, optionally overwriting existing entries and
        /// marking them public. The "connections" or "external applications" wording is chosen from
        /// the node type and inserted into the messages. As in OnRestore, WrongPassword repeats the
        /// attempt and every other result ends it.
        /// </summary>
        public static void OnImport(String filename, bool overwriteData, bool makePublic)
        {
            ITreeNodeItem node = (ITreeNodeItem)m_TopicTreeViewControl.GetSelectedTreeNode().Tag;

            string connapps = string.Empty;

            if ((int)node.ObjectType == (int)ObjectTypes.jalraLia_ExternalApplications_Root || (int)node.ObjectType == (int)ObjectTypes.jalraLia_ExternalApplicationsFolder)
            {
                connapps = Resources.ImportExport_ExtApps;
            }
            else
            {
                connapps = Resources.ImportExport_Connections;
            }

            while (true)
            {
                // The target is the selected node's own id and type, so imported items land under
                // that node rather than at the configuration root.
                SPResult result = StoreManager.Import(node.Id, node.ObjectType, filename, overwriteData, makePublic);

                if (result == SPResult.Success)
                {
                    // Only the target node's subtree is refreshed, not the whole tree.
                    m_TopicTreeViewControl.RefreshTree(node);
                    ChangeLogAccessor.ChangeLog.InsertChangeLog(TopicTypes.RemoteDesktop, ModuleTypes.jalraLia, ChangeLogActions.Import, "ChangeLogActions_Import", DateTime.Now.ToString("G"));
                    MessageHandler.ShowMessage(String.Format(Resources.MessageBox_Import_ImportOK, connapps), MessageTypes.Information);
                    break;
                }
                else if (result == SPResult.Error)
                {
                    MessageHandler.ShowMessage(String.Format(Resources.MessageBox_Import_Error, connapps), MessageTypes.Error);
                    break;
                }
                else if (result == SPResult.InvalidFormat)
                {
                    MessageHandler.ShowMessage(Resources.MessageBox_Restore_FileFormatError, MessageTypes.Error);
                    break;
                }
                else if (result == SPResult.WrongPassword)
                {
                    MessageHandler.ShowMessage(Resources.MessageBox_Restore_PasswordError, MessageTypes.Error);
                }
                else
                {
                    // Results not listed above, InvalidVersion among them, end the loop here
                    // without any message.
                    break;
                }
            }
        }

        /// <summary>
        /// Hands CSV import to the connection wizard, preset with the selected node as target, the
        /// file path and the CSV flag. StartDialog then runs the import.
        /// </summary>
        public static void OnCSVImport(String filename)
        {
            ConnectionWizard dialog = new ConnectionWizard();
            dialog.CurrentTreeNodeItem = (ITreeNodeItem)m_TopicTreeViewControl.GetSelectedTreeNode().Tag;
            dialog.SelectedMethod = 2;
            dialog.CSVFilePath = filename;
            dialog.CSVImp = true;

            dialog.StartDialog();
        }


        /// <summary>
        /// Writes one CSV row for each connection in a folder, then recurses into its sorted
        /// subfolders, so a folder's own rows come before those of its subfolders. expConnCount is
        /// shared by ref across the whole recursion.
        /// </summary>
        private static void DoCSVExport(int folderId, String folderName, TextWriter csvwriter, String delimiter, ref int expConnCount)
        {
            List<ConnectionParams> itemList = StoreManager.GetSubConnectionsSorted(folderId);

            foreach (ConnectionParams conParams in itemList)
            {
                // The lite product caps the export at 15 rows in total. Once the shared counter
                // reaches 15, every later folder returns on its first connection, so the file
                // never gets a sixteenth row. The warning appears at most once.
                if (ModuleAccessor.License.ProdLicType == prileno.CommonLib.License.ProductType.eToolsLite && expConnCount >= 15)
                {
                    if (!m_Only15ConnShown)
                    {
                        MessageHandler.ShowMessage(Resources.MessageBox_Warning_Only15Conn, MessageTypes.Warning);
                        m_Only15ConnShown = true;
                    }
                    return;
                }

                StringBuilder sb = new StringBuilder();
                sb.Append("\"" + conParams.GeneralParams.ConnectionName + "\"" + delimiter +
                          "\"" + conParams.GeneralParams.ServerName + "\"" + delimiter +
                          "\"" + conParams.GeneralParams.MACAddress + "\"" + delimiter +
                          "\"" + conParams.GeneralParams.MgmtBoardUrl + "\"" + delimiter +
                          "\"" + conParams.GeneralParams.DefaultProtocol.ToString() + "\"" + delimiter +
                          "\"");

                // The port comes from the parameter set of the default protocol. Any protocol not
                // listed falls back to the RDP port.
                switch (conParams.GeneralParams.DefaultProtocol)
                {
                    case ConnectionProtocol.RDP:
                        sb.Append(conParams.RDPParams.Port + "\"" + delimiter + "\"");
                        break;
                    case ConnectionProtocol.ICA:
                        sb.Append(conParams.ICAParams.Port + "\"" + delimiter + "\"");
                        break;
                    case ConnectionProtocol.VNC:
                        sb.Append(conParams.VNCParams.Port + "\"" + delimiter + "\"");
                        break;
                    case ConnectionProtocol.SSH:
                        sb.Append(conParams.SSHParams.Port + "\"" + delimiter + "\"");
                        break;
                    case ConnectionProtocol.Telnet:
                        sb.Append(conParams.TelnetParams.Port + "\"" + delimiter + "\"");
                        break;
                    default:
                        sb.Append(conParams.RDPParams.Port + "\"" + delimiter + "\"");
                        break;
                }

                // Closes the folder column. The exported node itself yields an empty name.
                sb.Append(folderName + "\"");

                csvwriter.WriteLine(sb.ToString());
                expConnCount++;
            }

            List<FolderParams> folderList = StoreManager.GetSubFoldersSorted(folderId, FolderTypes.Connections);
            foreach (FolderParams folderParams in folderList)
            {
                // Builds the relative folder path with backslashes. Starting from "", subfolder A
                // gives "A", and its child B gives "A\B".
                DoCSVExport(folderParams.Id, (folderName != "" ? folderName + "\\" : "") + folderParams.Name, csvwriter, delimiter, ref expConnCount);
            }
        }

        /// <summary>
        /// Single-connection form of the row writer. The columns are the same, but the folder field
        /// is always empty. A connection missing from the store writes nothing.
        /// </summary>
        private static void DoCSVExport(int connectionId, TextWriter csvwriter, String delimiter)
        {
            StoreManager.StoreProvider.OpenConnection();
            ConnectionParams conParams = StoreManager.StoreProvider.GetConnection(connectionId);
            StoreManager.StoreProvider.CloseConnection();

            if (conParams != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("\"" + conParams.GeneralParams.ConnectionName + "\"" + delimiter +
                          "\"" + conParams.GeneralParams.ServerName + "\"" + delimiter +
                          "\"" + conParams.GeneralParams.MACAddress + "\"" + delimiter +
                          "\"" + conParams.GeneralParams.MgmtBoardUrl + "\"" + delimiter +
                          "\"" + conParams.GeneralParams.DefaultProtocol.ToString() + "\"" + delimiter +
                          "\"");

                switch (conParams.GeneralParams.DefaultProtocol)
                {
                    case ConnectionProtocol.RDP:
                        sb.Append(conParams.RDPParams.Port + "\"" + delimiter + "\"");
                        break;
                    case ConnectionProtocol.ICA:
                        sb.Append(conParams.ICAParams.Port + "\"" + delimiter + "\"");
                        break;
                    case ConnectionProtocol.VNC:
                        sb.Append(conParams.VNCParams.Port + "\"" + delimiter + "\"");
                        break;
                    case ConnectionProtocol.SSH:
                        sb.Append(conParams.SSHParams.Port + "\"" + delimiter + "\"");
                        break;
                    case ConnectionProtocol.Telnet:
                        sb.Append(conParams.TelnetParams.Port + "\"" + delimiter + "\"");
                        break;
                    default:
                        sb.Append(conParams.RDPParams.Port + "\"" + delimiter + "\"");
                        break;
                }

                // Closes the folder column opened by the port step with no text in it, producing
                // an empty quoted field "".
                sb.Append("\"");
                csvwriter.WriteLine(sb.ToString());
            }
        }

        /// <summary>
        /// Exports either the selected connection or the selected folder tree as CSV. The delimiter
        /// comes from the profile, with ";" as default. The file is overwritten, not appended, and
        /// is written in Encoding.Default, the system code page.
        /// </summary>
        public static void OnCSVExport(String filename)
        {
            m_Only15ConnShown = false;
            ITreeNodeItem node = (ITreeNodeItem)m_TopicTreeViewControl.GetSelectedTreeNode().Tag;

            try
            {
                string delimiter = ProfileData.GetValueAsString(ProfileKeys.ImportExportDelimiter, ";");

                using (TextWriter csvwriter = new StreamWriter(filename, false, Encoding.Default))
                {
                    // A connection node uses the single-row writer. Every other node type is
                    // treated as a folder and exported recursively with a fresh counter of 0.
                    if (node.ObjectType == ObjectTypes.jalraLia_Connection)
                    {
                        DoCSVExport(node.Id, csvwriter, delimiter);
                    }
                    else
                    {
                        int expConnCount = 0;
                        DoCSVExport(node.Id, "", csvwriter, delimiter, ref expConnCount);
                    }
                }
                // Shown only after the using block has disposed, and so flushed, the writer. Any
                // exception, including an unwritable path, shows the failure message instead.
                MessageHandler.ShowMessage(Resources.MessageBox_CSVExport_OK, MessageTypes.Information);
            }
            catch (Exception ex)
            {
                MessageHandler.ShowMessage(Resources.MessageBox_CSVExport_Failed, MessageTypes.Error, ex, true);
            }
        }


        /// <summary>
        /// Callback run by SessionWatcher after OnLogOffOrSendMessageAll's refresh. errorMessages
        /// maps each connection id to "" when its refresh worked. Failed connections are reported
        /// one by one. The rest go to SessionLogOffOrSendMessage, which then reads the freshly
        /// refreshed session lists.
        /// </summary>
        private static void DoLogOffOrSendMessageAll(List<int> connIds, Hashtable errorMessages, object userParam)
        {
            SendMsgAllParams param = (SendMsgAllParams)userParam;
            bool sendMsg = param.SendMsg;
            Hashtable connTexts = param.ConnTexts;

            List<int> logOffIds = new List<int>();

            foreach (int currConnId in connIds)
            {
                // An id with no entry yields null, and null differs from "", so such an id is
                // reported as failed rather than processed.
                string message = (string)errorMessages[currConnId];

                if (message != "")
                {
                    MessageHandler.ShowMessage(String.Format(sendMsg ? Resources.MessageBox_SendMessageAll_Error : Resources.MessageBox_LogOffAll_Error, (string)(connTexts[currConnId])) + "\r\n" + message, MessageTypes.Error);
                }
                else
                {
                    logOffIds.Add(currConnId);
                }
            }

            SessionLogOffOrSendMessage(logOffIds, sendMsg);
        }


        /// <summary>
        /// Refreshes the sessions of the given tree items first, so that logging off or messaging
        /// works on current session lists. Item ids must be unique, because Hashtable.Add throws
        /// ArgumentException on a duplicate key.
        /// </summary>
        public static void OnLogOffOrSendMessageAll(List<ITreeNodeItem> treeNodeItems, bool sendMsg)
        {
            List<int> connIds = new List<int>();
            Hashtable connTexts = new Hashtable();

            foreach (ITreeNodeItem item in treeNodeItems)
            {
                connIds.Add(item.Id);
                connTexts.Add(item.Id, item.Text);
            }

            SessionWatcher.Instance.RefreshMultiple(connIds, DoLogOffOrSendMessageAll, false, new SendMsgAllParams(sendMsg, connTexts));
        }


        /// <summary>
        /// Document variant: only documents backed by a stored connection (id &gt; 0) take part.
        /// Two documents for the same stored connection would make Hashtable.Add throw on the
        /// repeated id.
        /// </summary>
        public static void OnLogOffOrSendMessageAll(bool sendMsg, List<IConnectionDocument> docs)
        {
            List<int> connIds = new List<int>();
            Hashtable connTexts = new Hashtable();

            foreach (IConnectionDocument doc in docs)
            {
                if (doc.ConnectionParams.Id > 0)
                {
                    connIds.Add(doc.ConnectionParams.Id);
                    connTexts.Add(doc.ConnectionParams.Id, doc.ConnectionParams.GeneralParams.ConnectionName);
                }
            }

            SessionWatcher.Instance.RefreshMultiple(connIds, DoLogOffOrSendMessageAll, false, new SendMsgAllParams(sendMsg, connTexts));
        }



        /// <summary>
        /// Validates a name entered in a properties dialog. The item is used both as the item being
        /// renamed and as the context for the name rules, with the ValidationItem override taking
        /// precedence over the selection.
        /// </summary>
        private static ValidateResults ShowProperties_PreValidateNewData(NewDialogData data, bool showWarningMessage, bool showCancelButton)
        {
            ITreeNodeItem item;

            if (ValidationItem != null)        // set on Paste
            {
                item = ValidationItem;
            }
            else
            {
                item = (ITreeNodeItem)m_TopicTreeViewControl.GetSelectedTreeNode().Tag;
            }

            return m_TopicTreeViewControl.CheckItemTextRules(item, data.NewText, item, showWarningMessage, true, showCancelButton);
        }



        /// <summary>
        /// Opens the matching properties dialog for a tree item, resolving it by id when no item is
        /// passed. Object types not listed open nothing. The wait cursor is shown while the dialog
        /// is built and reset afterwards.
        /// </summary>
        public static void OnShowProperties(ITreeNodeItem currTreeNodeItem, List<ITreeNodeItem> idList, int itemId)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (currTreeNodeItem == null)
            {
                currTreeNodeItem = m_TopicTreeViewControl.GetTreeNodeItem(itemId);
            }

            if ((int)currTreeNodeItem.ObjectType == (int)ObjectTypes.jalraLia_CredentialsPrivate || (int)currTreeNodeItem.ObjectType == (int)ObjectTypes.jalraLia_CredentialsPublic)
            {
                CredentialsDialog dialog = new CredentialsDialog(currTreeNodeItem, idList);
                dialog.ValidateNewData = new ValidateNewData(ShowProperties_PreValidateNewData);
                dialog.TopicTreeView = m_TopicTreeViewControl;

                dialog.StartDialog();
            }
            else if ((int)currTreeNodeItem.ObjectType == (int)ObjectTypes.jalraLia_Folder || (int)currTreeNodeItem.ObjectType == (int)ObjectTypes.jalraLia_Connections_Root)
            {
                // For the connections root the dialog gets the root flag and parent id -1.
                // Ordinary folders pass their real parent id.
                FolderDialog dialog = new FolderDialog((currTreeNodeItem.ObjectType == ObjectTypes.jalraLia_Connections_Root), ((currTreeNodeItem.ObjectType == ObjectTypes.jalraLia_Connections_Root) ? -1 : currTreeNodeItem.ParentId), currTreeNodeItem, idList);
                dialog.TopicTreeView = m_TopicTreeViewControl;
                dialog.ValidateNewData = new ValidateNewData(ShowProperties_PreValidateNewData);

                dialog.StartDialog();
            }
            else if ((int)currTreeNodeItem.ObjectType == (int)ObjectTypes.jalraLia_Connection)
            {
                ConnectionDialog dialog = new ConnectionDialog(currTreeNodeItem.ParentId, currTreeNodeItem, idList);
                dialog.TopicTreeView = m_TopicTreeViewControl;
                dialog.ValidateNewData = new ValidateNewData(ShowProperties_PreValidateNewData);

                dialog.StartDialog();
            }
            else if ((int)currTreeNodeItem.ObjectType == (int)ObjectTypes.jalraLia_CredentialsFolder || (int)currTreeNodeItem.ObjectType == (int)ObjectTypes.jalraLia_Credentials_Root || (int)currTreeNodeItem.ObjectType == (int)ObjectTypes.jalraLia_ExternalApplicationsFolder || (int)currTreeNodeItem.ObjectType == (int)ObjectTypes.jalraLia_ExternalApplications_Root)
            {
                // The root flag is set for both the credentials root and the external-applications
                // root. Their sub-folders get false.
                CredFolderDialog dialog = new CredFolderDialog(((currTreeNodeItem.ObjectType == ObjectTypes.jalraLia_Credentials_Root || currTreeNodeItem.ObjectType == ObjectTypes.jalraLia_ExternalApplications_Root)), currTreeNodeItem, idList);
                dialog.TopicTreeView = m_TopicTreeViewControl;
                dialog.ValidateNewData = new ValidateNewData(ShowProperties_PreValidateNewData);

                dialog.StartDialog();
            }
            else if ((int)currTreeNodeItem.ObjectType == (int)ObjectTypes.jalraLia_ExternalApplications)
            {
                ExternalAppsDialog dialog = new ExternalAppsDialog(currTreeNodeItem, idList);
                dialog.ValidateNewData = new ValidateNewData(ShowProperties_PreValidateNewData);
                dialog.TopicTreeView = m_TopicTreeViewControl;

                dialog.StartDialog();
            }

            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// Shutdown or restart of one open document. It is queued with session 0, the flag computed
        /// in the list overload is passed as true, and the document is attached, so
        /// ExecuteRestartShutdownByList disconnects the document itself. No credential checks are
        /// made here before the confirmation.
        /// </summary>
        public static void OnShutdownOrRestartServer(IConnectionDocument connDoc, bool restart)
        {
            List<SMConnectionItem> connItemList = new List<SMConnectionItem>();
            SMConnectionItem smConnectionItem = new SMConnectionItem(connDoc.ConnectionParams, 0, true, null, restart ? SMOperation.Restart : SMOperation.Shutdown);
            smConnectionItem.ConnectionDocument = connDoc;
            connItemList.Add(smConnectionItem);

            ExecuteRestartShutdownByList(connItemList, restart, false);
        }


        /// <summary>
        /// Builds the shutdown or restart list from tree items unless connIds is supplied. With
        /// allinFolders the ids are the connections StoreManager.GetSubConnectionsSorted returns
        /// for each selected folder; otherwise they are the selected items' own ids.
        /// </summary>
        public static void OnShutdownOrRestartServer(List<ITreeNodeItem> treeNodeItems, List<int> connIds, bool allinFolders, bool restart)
        {
            if (connIds == null)
            {
                if (allinFolders)
                {
                    connIds = new List<int>();

                    foreach (ITreeNodeItem treeNodeItem in treeNodeItems)
                    {
                        List<ConnectionParams> connList2 = StoreManager.GetSubConnectionsSorted(treeNodeItem.Id);

                        foreach (ConnectionParams connParams2 in connList2)
                        {
                            connIds.Add(connParams2.Id);
                        }
                    }
                }
                else
                {
                    connIds = new List<int>();
                    foreach (ITreeNodeItem treeNodeItem in treeNodeItems)
                    {
                        connIds.Add(treeNodeItem.Id);
                    }
                }
            }

            List<SMConnectionItem> connItemList = new List<SMConnectionItem>();

            foreach (int connId in connIds)
            {
                StoreManager.StoreProvider.OpenConnection();
                ConnectionParams connParams = StoreManager.StoreProvider.GetConnection(connId);
                StoreManager.StoreProvider.CloseConnection();

                if (connParams != null)
                {
                    // A connection is queued only if it has credentials, no request for it is
                    // already pending, and its credentials do not prompt for a password. Every
                    // rejected connection gets its own error message.
                    connParams.Credentials = StoreManager.GetCredentialsFromHost(connParams);

                    if (connParams.Credentials != null)
                    {
                        if (m_ShutdownManager.IsAlreadyRequested(connId))
                        {
                            MessageHandler.ShowMessage(String.Format(Resources.MessageBox_AlreadyShutdownOrRestartOrLogOff, connParams.GeneralParams.ConnectionName), MessageTypes.Error);
                        }
                        else if (connParams.Credentials.PasswordPrompt)
                        {
                            MessageHandler.ShowMessage(String.Format(Resources.MessageBox_NoPasswordForShutdownOrRestartOrLogOff, connParams.GeneralParams.ConnectionName), MessageTypes.Error);
                        }
                        else
                        {
                            // True only for a restart of a connection that is currently open. The
                            // value is passed to SMConnectionItem.
                            bool noConnOnDouble = restart && m_ConnectionManager.IsConnectionOpened(connId);
                            connItemList.Add(new SMConnectionItem(connParams, 0, noConnOnDouble, null, restart ? SMOperation.Restart : SMOperation.Shutdown));
                        }
                    }
                    else
                    {
                        MessageHandler.ShowMessage(String.Format(Resources.MessageBox_NoCredentialsForShutdownOrRestartOrLogOff, connParams.GeneralParams.ConnectionName), MessageTypes.Error);
                    }
                }
            }

            // An empty folder selection gets a warning. In every other case an empty list reaches
            // ExecuteRestartShutdownByList, which returns without asking.
            if (allinFolders && connIds.Count < 1)
            {
                MessageHandler.ShowMessage(Resources.MessageBox_RestartShutdown_Failed_Warning + "\r\n" + Resources.MessageBox_RestartShutdown_EmptyFolder_Warning, MessageTypes.Warning);
            }
            else
            {
                ExecuteRestartShutdownByList(connItemList, restart, allinFolders);
            }
        }


        /// <summary>
        /// Asks once for the whole list; one item names the server in the question, several use the
        /// wording for all or for the selected servers. On Yes, each item's client connection is
        /// closed and logged, and then the whole list is handed to ShutdownManager in a single
        /// call.
        /// </summary>
        private static void ExecuteRestartShutdownByList(List<SMConnectionItem> connItemList, bool restart, bool allinFolders)
        {
            if (connItemList.Count == 0) return;

            string question = "";

            if (connItemList.Count == 1)
            {
                question = String.Format(restart ? Resources.MessageBox_Restart_Warning : Resources.MessageBox_Shutdown_Warning, connItemList[0].ItemName);
            }
            else if (connItemList.Count > 1)
            {
                question = restart ? (allinFolders ? Resources.MessageBox_RestartAll_Warning : Resources.MessageBox_RestartAllSelected_Warning) :
                                     (allinFolders ? Resources.MessageBox_ShutdownAll_Warning : Resources.MessageBox_ShutdownAllSelected_Warning);
            }

            if (MessageHandler.ShowMessage(question, MessageTypes.Warning, String.Empty, false, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // all ok - we have all credentials, connect / disconnect all
                foreach (SMConnectionItem connItem in connItemList)
                {
                    // An attached document is closed directly. Otherwise the connection is closed
                    // by its params.
                    if (connItem.ConnectionDocument != null)
                    {
                        m_ConnectionManager.Disconnect(connItem.ConnectionDocument);
                    }
                    else
                    {
                        m_ConnectionManager.Disconnect(connItem.ConnectionParam);
                    }

                    // Restarts of stored connections show the reboot image (2) in the tree and in
                    // the store. OperationCompleted resets it to 0 when the operation ends.
                    if (restart && connItem.Id > 0)
                    {
                        // change image to reboot
                        m_TopicTreeViewControl.ChangeCurrentImageId(connItem.Id, 2);
                        StoreManager.SetExtendedImageId(connItem.Id, 2);
                    }

                    ChangeLogAccessor.ChangeLog.InsertChangeLog(connItem.ItemName, TopicTypes.RemoteDesktop, ModuleTypes.jalraLia, restart ? ChangeLogActions.Restart : ChangeLogActions.ShutDown, restart ? "ChangeLogActions_Reboot" : "ChangeLogActions_Shutdown", connItem.ItemName + "|" + DateTime.Now.ToString("G"));
                }

                // Items are queued only after all of them have been disconnected and logged.
                m_ShutdownManager.DoOperation(connItemList);
            }
        }


        /// <summary>
        /// Plain pass-through. It needs the ConnectionManager to be assigned.
        /// </summary>
        public static bool IsConnectionOpened(int itemId)
        {
            return m_ConnectionManager.IsConnectionOpened(itemId);
        }


        /// <summary>
        /// Handler for every ShutdownManager completion. It restores the tree icon after a restart
        /// or shutdown, reconnects a successfully restarted host when needConnect is set, and shows
        /// failure text per operation. Return codes without a case here pass silently, for example
        /// WaitTimeout on a shutdown.
        /// </summary>
        private static void OperationCompleted(int connId, String itemName, SMOperation operation, SMReturnCode retCode, String errorMessage, bool needConnect, bool lastItem)
        {
            if (operation == SMOperation.Restart || operation == SMOperation.Shutdown)
            {
                // change("restore") image after operation is finished
                m_TopicTreeViewControl.ChangeCurrentImageId(connId, 0);
                StoreManager.SetExtendedImageId(connId, 0);
            }

            if (operation == SMOperation.Restart)
            {
                switch (retCode)
                {
                    case SMReturnCode.Success:
                        if (needConnect)
                        {
                            if (IsDefaultProtocolICA(connId))
                            {
                                // ICA hosts get an extra 5-second wait before reconnecting.
                                // Thread.Sleep blocks whichever thread raised the event for that
                                // time.
                                Thread.Sleep(5000);
                            }

                            m_ConnectionManager.Connect(connId);
                        }
                        break;
                    case SMReturnCode.Failed:
                        MessageHandler.ShowMessage(String.Format(Resources.MessageBox_Restart_Error, itemName) + "\r\n" + errorMessage, MessageTypes.Error);
                        break;
                    case SMReturnCode.WaitTimeout:
                        MessageHandler.ShowMessage(String.Format(Resources.MessageBox_Restart_WaitTimeOut, itemName) + "\r\n" + errorMessage, MessageTypes.Error);
                        break;
                }
            }
            else if (operation == SMOperation.Shutdown)
            {
                switch (retCode)
                {
                    case SMReturnCode.Success:
                        break;
                    case SMReturnCode.Failed:
                        MessageHandler.ShowMessage(String.Format(Resources.MessageBox_Shutdown_Error, itemName) + "\r\n" + errorMessage, MessageTypes.Error);
                        break;
                }
            }
            else if (operation == SMOperation.LogOff)
            {
                switch (retCode)
                {
                    case SMReturnCode.Failed:
                        MessageHandler.ShowMessage(String.Format(Resources.MessageBox_LogOff_Error, itemName) + "\r\n" + errorMessage, MessageTypes.Error);
                        break;
                    case SMReturnCode.Success:
                        break;
                }

                // For log-offs, the connection's session list is refreshed once, when the last
                // item is reported, not after every single session.
                if (lastItem)
                {
                    SessionWatcher.Instance.RefreshOne(connId, null, false, null);
                }
            }
            else if (operation == SMOperation.SendMessage)
            {
                switch (retCode)
                {
                    case SMReturnCode.Success:
                        break;
                    case SMReturnCode.Failed:
                        MessageHandler.ShowMessage(String.Format(Resources.MessageBox_SendMessage_Error, itemName) + "\r\n" + errorMessage, MessageTypes.Error);
                        break;
                }
            }
        }


        /// <summary>
        /// Returns false both for non-ICA connections and for ids missing from the store.
        /// </summary>
        private static bool IsDefaultProtocolICA(int connId)
        {
            StoreManager.StoreProvider.OpenConnection();
            ConnectionParams connParam = StoreManager.StoreProvider.GetConnection(connId);
            StoreManager.StoreProvider.CloseConnection();

            if (connParam != null && connParam.GeneralParams.DefaultProtocol == ConnectionProtocol.ICA)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This forwarder and the following toolbar and tray forwarders are skipped while their
        /// target is unassigned. OnChangeSessionRefreshInterval has no such guard.
        /// </summary>
        public static void OnChangeThumbnailSize(ThumbnailSize thumbnailSize)
        {
            if (m_ConnectionManager != null)
            {
                m_ConnectionManager.ChangeThumbnailSize(thumbnailSize);
            }
        }


        public static void OnChangeHookManager(bool on)
        {
            if (m_ConnectionUserControl != null)
            {
                m_ConnectionUserControl.ChangeHookManager(on);
            }
        }


        public static void OnChangeSysTrayIcon(ShowSysTrayIconTypes sysTrayIcon)
        {
            if (m_ConnectionUserControl != null)
            {
                m_ConnectionUserControl.ChangeSysTrayIcon(sysTrayIcon);
            }
        }


        public static void OnChangeToolbarPositionTabView(ToolbarPosition toolbarPosition)
        {
            if (m_ConnectionManager != null)
            {
                m_ConnectionManager.ChangeToolbarPositionTabView(toolbarPosition);
            }
        }


        public static void OnChangeToolbarPositionFullscreen(ToolbarPosition toolbarPosition)
        {
            if (m_ConnectionManager != null)
            {
                m_ConnectionManager.ChangeToolbarPositionFullscreen(toolbarPosition);
            }
        }


        public static void OnChangeSessionRefreshInterval(int interval)
        {
            SessionWatcher.Instance.ChangeSessionRefreshInterval(interval);
        }


        public static void OnOpenUrlInDefaultBrowser(List<ITreeNodeItem> treeNodeItems)
        {
            foreach (ITreeNodeItem treeNodeItem in treeNodeItems)
            {
                StoreManager.StoreProvider.OpenConnection();
                ConnectionParams connParam = StoreManager.StoreProvider.GetConnection(treeNodeItem.Id);
                StoreManager.StoreProvider.CloseConnection();

                if (connParam != null && connParam.GeneralParams.MgmtBoardUrl != "")
                {
                    try
                    {
                        if (UrlmonWrapper.IsValidURL(connParam.GeneralParams.MgmtBoardUrl))
                        {
                            // Process.Start with a URL lets the shell pick the default browser.
                            // Exceptions from it are caught just below and shown as a connect
                            // error.
                            Process.Start(connParam.GeneralParams.MgmtBoardUrl);
                        }
                        // http?
                        else if (UrlmonWrapper.IsValidURL("http://" + connParam.GeneralParams.MgmtBoardUrl))
                        {
                            Process.Start("http://" + connParam.GeneralParams.MgmtBoardUrl);
                        }
                        // no valid url? HTTP?
                        else
                        { 
                            MessageHandler.ShowMessage(Resources.MessageBox_ConnectToMgmtBoard_NotValidUrl, MessageTypes.Error);
                        }
                    }
                    catch (Exception)
                    {
                        MessageHandler.ShowMessage(Resources.MessageBox_ConnectToMgmtBoard_Error, MessageTypes.Error);
                    }
                }
                else
                {
                    // A missing connection and an empty URL both get the same "not a valid URL"
                    // message.
                    MessageHandler.ShowMessage(Resources.MessageBox_ConnectToMgmtBoard_NotValidUrl, MessageTypes.Error);
                }
            }
        }


        private static void WakeOnLan(byte[] mac)
        {
            // WOL packet is sent over UDP 255.255.255.255:40000.
            UdpClient client = new UdpClient();
            client.Connect(IPAddress.Broadcast, 40000);

            // WOL packet contains a 6-bytes header and 16 times a 6-bytes sequence containing the MAC address.
            byte[] packet = new byte[17 * 6];

            // Header of 6 times 0xFF.
            for (int i = 0; i < 6; i++)
                packet[i] = 0xFF;

            // Body of magic packet contains 16 times the MAC address.
            for (int i = 1; i <= 16; i++)
                for (int j = 0; j < 6; j++)
                    packet[i * 6 + j] = mac[j];

            // Send WOL packet.
            client.Send(packet, packet.Length);
        }


        /// <summary>
        /// Wakes each selected connection's host. The MAC address must be exactly 12 characters, so
        /// forms with separators and empty values are skipped without a message. Preference value 0
        /// selects the library's basic sender; any other value uses the extended sender.
        /// </summary>
        public static void OnWakeOnLan(List<ITreeNodeItem> treeNodeItems)
        {
            foreach (ITreeNodeItem treeNodeItem in treeNodeItems)
            {
                StoreManager.StoreProvider.OpenConnection();
                ConnectionParams connParam = StoreManager.StoreProvider.GetConnection(treeNodeItem.Id);
                StoreManager.StoreProvider.CloseConnection();

                if (connParam != null && connParam.GeneralParams.MACAddress.Length == 12)
                {
                    if (GetPreferences.GetValueAsInt32(PreferencesTypes.jalraLia_WOL_Method) == 0)
                    {
                        if (prileno.WinCommonLibC.Networking.WakeOnLan.SendWakeOnLan(connParam.GeneralParams.MACAddress))
                        {
                            // In the basic path, only a successful send is written to the change
                            // log.
                            ChangeLogAccessor.ChangeLog.InsertChangeLog(connParam.GeneralParams.ConnectionName, TopicTypes.RemoteDesktop, ModuleTypes.jalraLia, ChangeLogActions.WakeOnLan, "ChangeLogActions_WakeOnLan", connParam.GeneralParams.ConnectionName + "|" + DateTime.Now.ToString("G"));
                        }
                        else
                        {
                            MessageHandler.ShowMessage(Resources.ProductName, MessageTypes.Warning);
                        }
                    }
                    else // extended params
                    {
                        // The extended sender takes the send count from preferences (default 7)
                        // and the IP address resolved from the server name. It is logged after
                        // WakeUp returns.
                        CWakeOnLan cWOL = new CWakeOnLan(
                                connParam.GeneralParams.MACAddress,
                                GetPreferences.GetValueAsInt32(PreferencesTypes.WOLExtSendCount, 7),
                                CNetwork.GetIpAddressFromComputerName(connParam.GeneralParams.ServerName)
                            );

                        cWOL.WakeUp();

                        ChangeLogAccessor.ChangeLog.InsertChangeLog(connParam.GeneralParams.ConnectionName, TopicTypes.RemoteDesktop, ModuleTypes.jalraLia, ChangeLogActions.WakeOnLan, "ChangeLogActions_WakeOnLan", connParam.GeneralParams.ConnectionName + "|" + DateTime.Now.ToString("G"));
                    }
                }
            }
        }


        /// <summary>
        /// Refreshes sessions for the given connections. When the configuration console is disabled
        /// (0), connections the watcher does not know yet are first registered with their server
        /// name and credentials. Every id is then refreshed in one call, with no completion
        /// callback.
        /// </summary>
        public static void OnRefreshSessions(List<ITreeNodeItem> treeNodeItems)
        {
            int ccEnabled = ProfileData.GetValueAsInt32(ProfileKeys.ConfigConsole_IsEnabled);

            List<int> connIds = new List<int>();
            foreach (ITreeNodeItem treeNodeItem in treeNodeItems)
            {
                connIds.Add(treeNodeItem.Id);

                if (ccEnabled == 0 && !SessionWatcher.Instance.ConnectionItems.ContainsKey(treeNodeItem.Id))
                {
                    StoreManager.StoreProvider.OpenConnection();
                    ConnectionParams conn = StoreManager.StoreProvider.GetConnection(treeNodeItem.Id);
                    StoreManager.StoreProvider.CloseConnection();

                    CredentialsParams credParams = StoreManager.GetCredentialsFromHost(conn);
                    SessionWatcher.Instance.SetConnection(conn.Id, conn.GeneralParams.ServerName, credParams != null ? credParams.Domain + (credParams.Domain != "" ? "\\" : "") + credParams.UserName : "", credParams != null ? credParams.Password : null);
                }
            }

            SessionWatcher.Instance.RefreshMultiple(connIds, null, false, null);
        }


        /// <summary>
        /// Same as OnRefreshSessions, but the ids are the connections of every selected node
        /// treated as a folder. Their params come straight from the folder listing, with no
        /// separate store lookup.
        /// </summary>
        public static void OnRefreshSessionsAll()
        {
            int ccEnabled = ProfileData.GetValueAsInt32(ProfileKeys.ConfigConsole_IsEnabled);

            List<int> connIds = new List<int>();
            foreach (TreeNode node in m_TopicTreeViewControl.GetSelectedTreeNodes())
            {
                ITreeNodeItem folder = (ITreeNodeItem)node.Tag;
                List<ConnectionParams> connList = StoreManager.GetSubConnectionsSorted(folder.Id);

                foreach (ConnectionParams conn in connList)
                {
                    connIds.Add(conn.Id);

                    if (ccEnabled == 0 && !SessionWatcher.Instance.ConnectionItems.ContainsKey(conn.Id))
                    {
                        CredentialsParams credParams = StoreManager.GetCredentialsFromHost(conn);
                        SessionWatcher.Instance.SetConnection(conn.Id, conn.GeneralParams.ServerName, credParams != null ? credParams.Domain + (credParams.Domain != "" ? "\\" : "") + credParams.UserName : "", credParams != null ? credParams.Password : null);
                    }
                }
            }

            SessionWatcher.Instance.RefreshMultiple(connIds, null, false, null);
        }


        /// <summary>
        /// Logs off or messages sessions. With connIds, every current session of each connection is
        /// targeted. With null, only the selected session nodes are. After per-connection
        /// credential checks, one SMConnectionItem is queued per session. The user then either
        /// supplies the message or confirms the log-off, each item is logged, and all are handed to
        /// ShutdownManager together.
        /// </summary>
        public static void SessionLogOffOrSendMessage(List<int> connIds, bool sendMsg)
        {
            Dictionary<int, List<SessionItem>> logOffSessionIds = new Dictionary<int, List<SessionItem>>();
            if (connIds != null)
            {
                foreach (int connId in connIds)
                {
                    List<SessionItem> sessions = SessionWatcher.Instance.GetSessions(connId);

                    // A repeated id keeps the session list it got first.
                    if (!logOffSessionIds.ContainsKey(connId))
                    {
                        logOffSessionIds.Add(connId, sessions);
                    }
                }
            }
            else
            {
                foreach (TreeNode node in m_TopicTreeViewControl.GetSelectedTreeNodes())
                {
                    ITreeNodeItem item = (ITreeNodeItem)node.Tag;
                    if ((int)item.ObjectType == (int)ObjectTypes.jalraLia_Session)
                    {
                        int connId = item.ParentId;
                        List<SessionItem> sessions = SessionWatcher.Instance.GetSessions(connId);

                        // A session node's position under its connection node is used as the index
                        // into the watcher's session list, so the two must be in the same order. A
                        // position past the end of the list is skipped.
                        int indexInSessions = node.Parent.Nodes.IndexOf(node);
                        if (indexInSessions < sessions.Count)
                        {
                            if (!logOffSessionIds.ContainsKey(connId))
                            {
                                logOffSessionIds.Add(connId, new List<SessionItem>());
                            }

                            logOffSessionIds[connId].Add(sessions[indexInSessions]);
                        }
                    }
                }
            }

            ResourceManager resManager;
            Assembly myAssembly;
            // The session texts live in a separate resource assembly, loaded by name here. If it
            // cannot be found, Assembly.Load throws before anything is queued.
            myAssembly = Assembly.Load("jalraLiaResources");
            resManager = new ResourceManager("prileno.jalraLiaResources.ModulResources", myAssembly);

            List<SMConnectionItem> connItemList = new List<SMConnectionItem>();
            foreach (int connId in logOffSessionIds.Keys)
            {
                StoreManager.StoreProvider.OpenConnection();
                ConnectionParams connParams = StoreManager.StoreProvider.GetConnection(connId);
                StoreManager.StoreProvider.CloseConnection();

                if (connParams != null)
                {
                    connParams.Credentials = StoreManager.GetCredentialsFromHost(connParams);

                    if (connParams.Credentials != null)
                    {
                        if (m_ShutdownManager.IsAlreadyRequested(connId))
                        {
                            MessageHandler.ShowMessage(String.Format(Resources.MessageBox_AlreadyShutdownOrRestartOrLogOff, connParams.GeneralParams.ConnectionName), MessageTypes.Error);
                        }
                        else if (connParams.Credentials.PasswordPrompt)
                        {
                            MessageHandler.ShowMessage(String.Format(Resources.MessageBox_NoPasswordForShutdownOrRestartOrLogOff, connParams.GeneralParams.ConnectionName), MessageTypes.Error);
                        }
                        else
                        {
                            foreach (SessionItem sessionItem in logOffSessionIds[connId])
                            {
                                string protocol = "";
                                if (sessionItem.ClientProtocolType == SessionItem.ProtocolType.ICA)
                                {
                                    protocol = resManager.GetString("RemoteDesktop.Session.ClientProtocolType.ICA");
                                }
                                else if (sessionItem.ClientProtocolType == SessionItem.ProtocolType.RDP)
                                {
                                    protocol = resManager.GetString("RemoteDesktop.Session.ClientProtocolType.RDP");
                                }

                                String.Format(resManager.GetString("RemoteDesktop.Session.Text"),
                                     sessionItem.UserName,   //user name
                                     sessionItem.ClientName,  //client name
                                     (protocol != "") ? " via " + protocol : "",    //client protocol type
                                     resManager.GetString(sessionItem.SessionState == SessionState.Active ? "RemoteDesktop.Session.Active" : "RemoteDesktop.Session.Disconnected")  //session state
                                     );

                                // One operation per session, using the session's id. Only the
                                // sendMsg flag decides between message and log-off.
                                connItemList.Add(new SMConnectionItem(connParams, sessionItem.SessionID, false, null, sendMsg ? SMOperation.SendMessage : SMOperation.LogOff));
                            }
                        }
                    }
                    else
                    {
                        MessageHandler.ShowMessage(String.Format(Resources.MessageBox_NoCredentialsForShutdownOrRestartOrLogOff, connParams.GeneralParams.ConnectionName), MessageTypes.Error);
                    }
                }
            }

            // Nothing to do when every connection was rejected or had no sessions. No dialog or
            // question is shown then.
            if (connItemList.Count == 0) return;

            String message = "";
            if (sendMsg)
            {
                SendMessageDialog dlg = new SendMessageDialog();
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // Index 0 is the title and index 1 the body. The same array instance is given to
                // every queued item.
                String[] messageTexts = new String[2];
                messageTexts[0] = dlg.MessageTitle;
                messageTexts[1] = dlg.Message;

                foreach (SMConnectionItem item in connItemList)
                {
                    item.MessageTexts = messageTexts;
                }
            }
            else
            {
                if (connItemList.Count == 1)
                {
                    message = Resources.MessageBox_LogOff_Warning;
                }
                else if (connItemList.Count > 1)
                {
                    // When called with explicit ids the "all" wording is used, and when working
                    // from the tree selection the "selected" wording is used.
                    message = connIds != null ? Resources.MessageBox_LogOffAll_Warning : Resources.MessageBox_LogOffAllSelected_Warning;
                }

                if (MessageHandler.ShowMessage(message, MessageTypes.Warning, string.Empty, false, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }

            foreach (SMConnectionItem connItem in connItemList)
            {
                if (sendMsg)
                {
                    ChangeLogAccessor.ChangeLog.InsertChangeLog(connItem.ItemName, TopicTypes.RemoteDesktop, ModuleTypes.jalraLia, ChangeLogActions.SendMsg, "ChangeLogActions_SendMsg2", connItem.UserName + "|" + connItem.ItemName);
                }
                else
                {
                    ChangeLogAccessor.ChangeLog.InsertChangeLog(connItem.ItemName, TopicTypes.RemoteDesktop, ModuleTypes.jalraLia, ChangeLogActions.Logoff, "ChangeLogActions_Logoff2", connItem.UserName + "|" + connItem.ItemName);
                }
            }

            m_ShutdownManager.DoOperation(connItemList);
        }

        /// <summary>
        /// Callback after RefreshOne. userParam is the boxed session id. The session is looked up
        /// by id in the refreshed list, not by position, so a list that changed during the refresh
        /// still finds it. If the session has gone, no dialog is shown.
        /// </summary>
        private static void DoSessionShowDetailedInfo(List<int> connIds, Hashtable errorMessages, object userParam)
        {
            int connId = connIds[0];
            int currSessionId = (int)userParam;

            List<SessionItem> newSessions = SessionWatcher.Instance.GetSessions(connId);

            SessionItem sessionItem = newSessions.Find(item => item.SessionID == currSessionId);
            if (sessionItem != null)
            {
                SessionInfoDialog dlg = new SessionInfoDialog(sessionItem);
                dlg.ShowDialog();
            }
        }


        /// <summary>
        /// Maps the selected session node to its session by sibling position, the same way as
        /// SessionLogOffOrSendMessage. It then refreshes that connection and shows the session's
        /// details in the callback. Other node types do nothing.
        /// </summary>
        public static void OnSessionShowDetailedInfo()
        {
            TreeNode node = m_TopicTreeViewControl.GetSelectedTreeNode();
            ITreeNodeItem item = (ITreeNodeItem)node.Tag;
            if ((int)item.ObjectType == (int)ObjectTypes.jalraLia_Session)
            {
                int connId = item.ParentId;
                List<SessionItem> sessions = SessionWatcher.Instance.GetSessions(connId);

                int indexInSessions = node.Parent.Nodes.IndexOf(node);
                if (indexInSessions < sessions.Count)
                {
                    SessionWatcher.Instance.RefreshOne(item.ParentId, new SessionWatcherRefreshCompletedDelegate(DoSessionShowDetailedInfo), true, sessions[indexInSessions].SessionID);
                }
            }
        }


        /// <summary>
        /// Decides whether the module may close and returns false when the user declines. The exit
        /// question is asked only while connections are open, unless the profile suppresses it. On
        /// success, connection states, docking layout and offline data are saved.
        /// </summary>
        public static bool OnExitModule()
        {
            bool success = true;

            if ((m_ConnectionManager != null) && (m_ConnectionManager.HasOpenedConnection(true)))
            {
                if (ProfileData.GetValueAsBoolean(ProfileKeys.DoNotShowExitMessage) || MessageHandler.ShowMessage(Resources.MessageBox_Exit_Warning, MessageTypes.Warning, string.Empty, false, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (ProfileData.GetValueAsBoolean(ProfileKeys.SaveConnectionStates))
                    {
                        // Connection states are saved before DisconnectAll, so they describe the
                        // connections as they were still open.
                        ConfigDb.SaveConfigurationValue(PreferencesTypes.ConnectionStates, StoreManager.ConnStates, typeof(List<ConnStateParams>), PreferencesPageTypes.User);
                    }

                    if (m_ConnectionManager != null)
                    {
                        m_ConnectionManager.DisconnectAll();
                    }
                }
                else
                {
                    success = false;
                }
            }

            if (success)
            {
                try
                {
                    if (m_ConnectionUserControl != null)
                    {
                        // The tray icon is hidden before the layout is read and saved. A failure
                        // in either step is shown but leaves success true.
                        m_ConnectionUserControl.notifyIconConnections.Visible = false;

                        if (SaveLayoutData)
                        {
                            String layoutString = m_ConnectionUserControl.GetDockingLayout();
                            ConfigDb.SaveConfigurationValue(PreferencesTypes.jalraLia_DockingLayout, layoutString, PreferencesPageTypes.User);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageHandler.ShowMessage("Error saving layout data.", MessageTypes.Error, ex, true, true);
                }
            }

            // Offline data is saved only when the exit goes ahead and the store is the SQL
            // provider. Afterwards the profile records that the offline step finished and which
            // offline action was last used.
            if (success && GetXmlConfiguration.OfflineMode && StoreManager.StoreProvider is SQLStoreProvider)
            {
                ((SQLStoreProvider)StoreManager.StoreProvider).SaveOfflineData();
                ProfileData.SetValue(ProfileKeys.OfflineImpSettingFinished, true);
                ProfileData.SetValue(ProfileKeys.OfflineImpLastAction, ProfileData.GetValueAsString(ProfileKeys.OfflArt));
            }

            return success;
        }

        #region Credentials methods
        /// <summary>
        /// Checks a new credential's name by building a temporary item of the chosen object type
        /// and testing it against the item with id 0 as parent.
        /// </summary>
        private static ValidateResults NewCredential_PreValidateNewData(NewDialogData data, bool showWarningMessage, bool showCancelButton)
        {
            TreeNodeItem item = new TreeNodeItem();
            item.ObjectType = data.ObjectType;
            ITreeNodeItem parent = m_TopicTreeViewControl.GetTreeNodeItem(0);

            return m_TopicTreeViewControl.CheckItemTextRules(item, data.NewText, parent, showWarningMessage, false, false);
        }

        /// <summary>
        /// Returns the new credential's id, or 0 when the dialog is cancelled. The credential is
        /// stamped with the current time and user and stored under parent 0.
        /// </summary>
        public static int OnNew_Credential(bool initPrivate)
        {
            int credentialId = 0;
            CredentialsDialog credDialog = new CredentialsDialog(initPrivate);
            credDialog.ValidateNewData = new ValidateNewData(NewCredential_PreValidateNewData);

            if (credDialog.StartDialog() == DialogResult.OK)
            {
                CredentialsParams credParams = (CredentialsParams)credDialog.NewData.NewExtensionObject;
                credParams.LastUpdate = System.DateTime.Now;
                credParams.LastUpdateBy = ConfigDb.CurrentUserName;

                StoreManager.StoreProvider.OpenConnection();
                credentialId = StoreManager.StoreProvider.AddNewCredential(0, credParams);
                StoreManager.StoreProvider.CloseConnection();

                // Id 0 is a root (all three roots have it), which needs a full refresh.
                m_TopicTreeViewControl.RefreshTree();
            }

            return credentialId;
        }

        /// <summary>
        /// Relies on m_ItemToValidate, so it may only run while OnEdit_Credential's dialog is open.
        /// The item serves both as the renamed item and as the rule context.
        /// </summary>
        private static ValidateResults EditCredential_PreValidateNewData(NewDialogData data, bool showWarningMessage, bool showCancelButton)
        {
            return m_TopicTreeViewControl.CheckItemTextRules(m_ItemToValidate, data.NewText, m_ItemToValidate, showWarningMessage, true, false);
        }

        /// <summary>
        /// Returns true only when the credential exists and the dialog is confirmed. After saving,
        /// the new user and password are pushed to the session watcher for every connection that
        /// uses this credential, but only in online mode.
        /// </summary>
        public static bool OnEdit_Credential(int credentialsId)
        {
            bool success = false;

            StoreManager.StoreProvider.OpenConnection();
            CredentialsParams oldCredentialsParams = StoreManager.StoreProvider.GetCredentials(credentialsId);
            StoreManager.StoreProvider.CloseConnection();

            if (oldCredentialsParams != null)
            {
                m_ItemToValidate = m_TopicTreeViewControl.GetTreeNodeItem(credentialsId);
                CredentialsDialog credDialog = new CredentialsDialog(m_ItemToValidate, null);
                credDialog.ValidateNewData = new ValidateNewData(EditCredential_PreValidateNewData);

                if (credDialog.StartDialog() == DialogResult.OK)
                {
                    CredentialsParams credParams = (CredentialsParams)credDialog.NewData.NewExtensionObject;
                    credParams.LastUpdate = System.DateTime.Now;
                    credParams.LastUpdateBy = ConfigDb.CurrentUserName;

                    StoreManager.StoreProvider.OpenConnection();
                    StoreManager.StoreProvider.SetCredentials(credentialsId, credParams);
                    StoreManager.StoreProvider.CloseConnection();

                    m_TopicTreeViewControl.RefreshTree();

                    // take them over to the watcher if online mode
                    if (!GetXmlConfiguration.OfflineMode)
                    {
                        // take over password to connection manager / session watcher
                        StoreManager.StoreProvider.OpenConnection();
                        List<int> connIds = StoreManager.StoreProvider.GetConnectionsOfCredentials(credParams.Id);
                        StoreManager.StoreProvider.CloseConnection();

                        foreach (int connId in connIds)
                        {
                            SessionWatcher.Instance.SetUserNamePassword(connId, credParams.Domain + (credParams.Domain != "" ? "\\" : "") + credParams.UserName, credParams.Password);
                        }
                    }

                    success = true;
                }

                // Cleared whether the dialog was confirmed or cancelled, so no later validation
                // sees a stale item.
                m_ItemToValidate = null;
            }

            return success;
        }

        #endregion

        /// <summary>
        /// Parent id 0 (a root) rebuilds the whole tree; any other id refreshes its subtree. An
        /// itemId of -1 means nothing is selected afterwards.
        /// </summary>
        public static void OnAfterNewItemCreated(int currTreeNodeItemId, int itemId)
        {
            if (currTreeNodeItemId == 0)
            {
                m_TopicTreeViewControl.RefreshTree();
            }
            else
            {
                m_TopicTreeViewControl.RefreshTree(currTreeNodeItemId);
            }

            if (itemId != -1)
            {
                m_TopicTreeViewControl.SelectTreeNodeItem(itemId);
            }
        }

        /// <summary>
        /// Returns true only when the name rules give OK. The overloads without a flag never show a
        /// warning.
        /// </summary>
        public static bool OnBeforeNewItemCreated(ObjectTypes objectType, String newText, ITreeNodeItem parentItem)
        {
            return OnBeforeNewItemCreated(objectType, newText, parentItem, false);
        }

        public static bool OnBeforeNewItemCreated(ObjectTypes objectType, String newText, ITreeNodeItem parentItem, bool showMessage)
        {
            TreeNodeItem newItem = new TreeNodeItem();
            newItem.ObjectType = objectType;

            return (m_TopicTreeViewControl.CheckItemTextRules(newItem, newText, parentItem, showMessage, false, false) == ValidateResults.OK);
        }

        public static bool OnBeforeNewItemCreated(ObjectTypes objectType, String newText, int parentItemId)
        {
            return OnBeforeNewItemCreated(objectType, newText, parentItemId, false);
        }

        /// <summary>
        /// Resolves the parent by id and then applies the same rules as the item-based overload.
        /// </summary>
        public static bool OnBeforeNewItemCreated(ObjectTypes objectType, String newText, int parentItemId, bool showMessage)
        {
            TreeNodeItem newItem = new TreeNodeItem();
            newItem.ObjectType = objectType;

            ITreeNodeItem parentItem = m_TopicTreeViewControl.GetTreeNodeItem(parentItemId);

            return (m_TopicTreeViewControl.CheckItemTextRules(newItem, newText, parentItem, showMessage, false, false) == ValidateResults.OK);
        }

        #endregion

        #region Console Methods

        /// <summary>
        /// Console commands that ignore the icon argument and forward to the connection tab. They
        /// need ConnectionUserControl to be assigned.
        /// </summary>
        public void QuickConnect(Icon icon)
        {
            m_ConnectionUserControl.ShowQuickConnect();
        }

        public void ShowHistory(Icon icon)
        {
            m_ConnectionUserControl.ShowConnectionHistory();
        }


        public void SetDefaultConnectionParams(Icon icon)
        {
            OnSetDefaultConnectionParams();
        }


        public void ServerLog(Icon icon)
        {
            m_ConnectionUserControl.ShowServerLogDocument();
        }


        public void FindItems(Icon icon)
        {
            m_ConnectionUserControl.ShowFindItems();
        }


        public void ShowMessages(Icon icon)
        {
            m_ConnectionUserControl.ShowMessages();
        }


        /// <summary>
        /// Refreshes every thumbnail and then, if asked, switches to the overview. Neither step has
        /// a null guard.
        /// </summary>
        public static void OnRefreshThumbnails(bool showOverviewWhenFinished)
        {
            m_ConnectionManager.RefreshThumbnailsAll();

            if (showOverviewWhenFinished)
            {
                OnGotoOverview();
            }
        }

        /// <summary>
        /// Picks a tree image index for an item. ExtendedImageId takes precedence over
        /// ExtendedImageString. For example, ExtendedImageId 2 looks up the key "2" in the type's
        /// extended index. When both are unset, or the key is not in the index, the type's base
        /// image is used.
        /// </summary>
        public static int GetIndexOfImage(TreeNodeItem item, NodeObjectType type)
        {
            if (item.ExtendedImageId == 0 && item.ExtendedImageString == string.Empty)
            {
                return type.ImageIndex;
            }
            else
            {
                String keyName = String.Empty;
                if (item.ExtendedImageId > 0)
                {
                    keyName = item.ExtendedImageId.ToString();
                }
                else
                {
                    keyName = item.ExtendedImageString;
                }

                if (type.ExtendedImageIndex != null && type.ExtendedImageIndex.ContainsKey(keyName))
                {
                    return type.ExtendedImageIndex[keyName];
                }
                else
                {
                    return type.ImageIndex;
                }
            }
        }


        /// <summary>
        /// Folders and the connections root become sub-menus filled recursively. Connections become
        /// clickable entries whose Tag carries the tree item for ConnectionTree_Clicked. Any other
        /// node type yields null.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem CreateButtonItemForNode(TreeNode node)
        {
            if ((int)((ITreeNodeItem)node.Tag).ObjectType == (int)ObjectTypes.jalraLia_Folder || (int)((ITreeNodeItem)node.Tag).ObjectType == (int)ObjectTypes.jalraLia_Connections_Root)
            {
                DevComponents.DotNetBar.ButtonItem buttonItem = new DevComponents.DotNetBar.ButtonItem(node.Text);
                buttonItem.Image = m_TreeImages.Images[GetIndexOfImage((TreeNodeItem)node.Tag, nodeTypeFolder)];
                buttonItem.Text = node.Text;

                AddConnectionsToMenu(buttonItem, node.Nodes);

                return buttonItem;
            }
            else if ((int)((ITreeNodeItem)node.Tag).ObjectType == (int)ObjectTypes.jalraLia_Connection)
            {
                DevComponents.DotNetBar.ButtonItem buttonItem = new DevComponents.DotNetBar.ButtonItem(node.Text);
                buttonItem.Image = m_TreeImages.Images[GetIndexOfImage((TreeNodeItem)node.Tag, nodeTypeConnection)];
                buttonItem.Click += new EventHandler(this.ConnectionTree_Clicked);
                buttonItem.Text = node.Text;
                buttonItem.Tag = node.Tag;

                return buttonItem;
            }

            return null;
        }

        /// <summary>
        /// Only folders and connections are added, so other children such as sessions stay out of
        /// the menu and null is never added here.
        /// </summary>
        private void AddConnectionsToMenu(DevComponents.DotNetBar.ButtonItem item, TreeNodeCollection nodes)
        {
            if (nodes == null)
            {
                return;
            }

            foreach (TreeNode node in nodes)
            {
                if ((int)((ITreeNodeItem)node.Tag).ObjectType == (int)ObjectTypes.jalraLia_Folder || (int)((ITreeNodeItem)node.Tag).ObjectType == (int)ObjectTypes.jalraLia_Connection)
                {
                    item.SubItems.Add(CreateButtonItemForNode(node));
                }
            }
        }

        public void ConnectionTree(Icon icon, object sender)
        {
            DesktopInterface.ShowTreeviewControl(true);
        }


        /// <summary>
        /// Rebuilds the connection drop-down each time it opens. Icons are loaded once and kept,
        /// while the image list and node types are fetched fresh. Children of the connections root
        /// become the top-level entries.
        /// </summary>
        public void ConnectionTreePopup(object sender)
        {
            DevComponents.DotNetBar.ButtonItem item = (DevComponents.DotNetBar.ButtonItem)sender;

            if (m_FolderImage == null)
            {
                m_FolderImage = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.folder.ico");
            }

            if (m_ConnectionImage == null)
            {
                m_ConnectionImage = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.server.ico");
            }

            //
            // create image list
            //
            if (m_TreeImages != null)
            {
                m_TreeImages.Images.Clear();
                m_TreeImages = new ImageList();
                m_TreeImages.ImageSize = new Size(16, 16);
                m_TreeImages.ColorDepth = ColorDepth.Depth24Bit;
            }

            NodeObjectTypeCollection nodeCol = ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop);
            m_TreeImages = nodeCol.Images;
            nodeTypeFolder = nodeCol.GetItem(ObjectTypes.jalraLia_Folder);
            nodeTypeConnection = nodeCol.GetItem(ObjectTypes.jalraLia_Connection);

            // Clean up the offline connection list (in case the TVW did not finish)
            item.SubItems.Clear();

            // first entry in QuickConnect are alwasys all connections, and is not visible in TVW
            foreach (TreeNode node in m_TopicTreeViewControl.RootItems)
            {
                if ((int)((ITreeNodeItem)node.Tag).ObjectType == (int)ObjectTypes.jalraLia_Connections_Root)
                {
                    foreach (TreeNode nodeChild in node.Nodes)
                    {
                        item.SubItems.Add(CreateButtonItemForNode(nodeChild));
                    }
                }
            }

            // empty menu
            if (item.SubItems.Count == 0)
            {
                // A single blank entry stands in for an empty menu.
                item.SubItems.Add(new DevComponents.DotNetBar.ButtonItem(" "));
            }

            // if there are too many sub items now, DotNetBar will show an overflow button, that additional space has to be 
            // taken into account afterwards
            try
            {
                // hack: cast to DotNetBar.Bar to use RecalcLayout. RecalcLayout is not supported by ContainerControl but is the only way to to calculate the Layout out of the normal paint process
                ((DevComponents.DotNetBar.Bar)item.Parent.ContainerControl).RecalcLayout();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Connects by the id of the tree item stored in the menu entry's Tag.
        /// </summary>
        public void ConnectionTree_Clicked(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.ButtonItem item = (DevComponents.DotNetBar.ButtonItem)sender;
            ITreeNodeItem itemNode = (ITreeNodeItem)item.Tag;

            m_ConnectionManager.Connect(itemNode.Id);
        }


        public void ComponentsCheck(Icon icon)
        {
            m_ConnectionUserControl.ShowComponentsCheck();
        }

        public void GotoOverview(Icon icon)
        {
            OnGotoOverview();
        }


        /// <summary>
        /// Needs ConnectionUserControl to be assigned; there is no null guard.
        /// </summary>
        public static void OnGotoOverview()
        {
            m_ConnectionUserControl.GotoOverview();
        }

        #endregion


        #region ext apps

        /// <summary>
        /// Starts each selected external-application node with no connection (0) and the given
        /// credential id. Other node types are skipped.
        /// </summary>
        public static void OnStartExtApp(List<ITreeNodeItem> treeNodeItems, bool noArgs, int credId)
        {
            foreach (ITreeNodeItem treeNodeItem in treeNodeItems)
            {
                if ((int)treeNodeItem.ObjectType == (int)ObjectTypes.jalraLia_ExternalApplications)
                {
                    m_ExtAppManager.Start(treeNodeItem.Id, 0, credId, noArgs);
                }
            }
        }


        /// <summary>
        /// Starts one external application against each selected connection, with no credential
        /// (-1). The first exception ends the loop and is shown once.
        /// </summary>
        public static void OnStartExtApp(List<ITreeNodeItem> treeNodeItems, int extAppId, bool noArgs)
        {
            try
            {
                foreach (ITreeNodeItem treeNodeItem in treeNodeItems)
                {
                    if ((int)treeNodeItem.ObjectType == (int)ObjectTypes.jalraLia_Connection)
                    {
                        m_ExtAppManager.Start(extAppId, treeNodeItem.Id, -1, noArgs);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageHandler.ShowMessage(Resources.Message_ErrorOccurred, MessageTypes.Error, ex, true);
            }
        }

        /// <summary>
        /// Starts, for each selected connection, the external application configured on that
        /// connection. Connections without one (id 0 or less) are skipped.
        /// </summary>
        public static void OnStartExtApp()
        {
            try
            {
                foreach (TreeNode node in m_TopicTreeViewControl.GetSelectedTreeNodes())
                {
                    ITreeNodeItem item = (ITreeNodeItem)node.Tag;
                    if ((int)item.ObjectType == (int)ObjectTypes.jalraLia_Connection)
                    {
                        StoreManager.StoreProvider.OpenConnection();
                        ConnectionParams connParams = StoreManager.StoreProvider.GetConnection(item.Id);
                        StoreManager.StoreProvider.CloseConnection();

                        if (connParams != null && connParams.ExtAppParams.ExternalAppId > 0)
                        {
                            m_ExtAppManager.Start(connParams.ExtAppParams.ExternalAppId, item.Id, -1, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageHandler.ShowMessage(Resources.Message_ErrorOccurred, MessageTypes.Error, ex, true);
            }
        }
        #endregion

        #region total methods
        /// <summary>
        /// Second stage of the total log-off, run after the post-disconnect refresh. userParam
        /// holds the session lists recorded before disconnecting. For each connection that
        /// refreshed without error, the first session that was Active before and is Disconnected
        /// now is queued for log-off, after the usual credential checks.
        /// </summary>
        private static void DoLogOffTotal2(List<int> connIds, Hashtable errorMessages, object userParam)
        {
            ResourceManager resManager;
            Assembly myAssembly;
            myAssembly = Assembly.Load("jalraLiaResources");
            resManager = new ResourceManager("prileno.jalraLiaResources.ModulResources", myAssembly);

            List<SMConnectionItem> connItemList = new List<SMConnectionItem>();
            Dictionary<int, List<SessionItem>> logOffSessionIds = (Dictionary<int, List<SessionItem>>)userParam;

            foreach (int connId in connIds)
            {
                string message = (string)errorMessages[connId];
                if (message == "")
                {
                    List<SessionItem> newSessions = SessionWatcher.Instance.GetSessions(connId);
                    foreach (SessionItem currItem in logOffSessionIds[connId])
                    {
                        if (currItem.SessionState == SessionState.Active)
                        {
                            // Matches by session id. If session 3 was Active and is now
                            // Disconnected, session 3 is logged off, while sessions already
                            // disconnected before are left alone.
                            SessionItem sessionItem = newSessions.Find(s => s.SessionID == currItem.SessionID);
                            if (sessionItem != null && sessionItem.SessionState == SessionState.Disconnected)
                            {
                                StoreManager.StoreProvider.OpenConnection();
                                ConnectionParams connParams = StoreManager.StoreProvider.GetConnection(connId);
                                StoreManager.StoreProvider.CloseConnection();

                                if (connParams != null)
                                {
                                    CredentialsParams credParams = StoreManager.GetCredentialsFromHost(connParams);

                                    if (credParams != null)
                                    {
                                        if (m_ShutdownManager.IsAlreadyRequested(connId))
                                        {
                                            MessageHandler.ShowMessage(String.Format(Resources.MessageBox_AlreadyShutdownOrRestartOrLogOff, connParams.GeneralParams.ConnectionName), MessageTypes.Error);
                                        }
                                        else if (credParams.PasswordPrompt)
                                        {
                                            MessageHandler.ShowMessage(String.Format(Resources.MessageBox_NoPasswordForShutdownOrRestartOrLogOff, connParams.GeneralParams.ConnectionName), MessageTypes.Error);
                                        }
                                        else
                                        {
                                            string protocol = "";
                                            if (sessionItem.ClientProtocolType == SessionItem.ProtocolType.ICA)
                                            {
                                                protocol = resManager.GetString("RemoteDesktop.Session.ClientProtocolType.ICA");
                                            }
                                            else if (sessionItem.ClientProtocolType == SessionItem.ProtocolType.RDP)
                                            {
                                                protocol = resManager.GetString("RemoteDesktop.Session.ClientProtocolType.RDP");
                                            }

                                            String.Format(resManager.GetString("RemoteDesktop.Session.Text"),
                                                 sessionItem.UserName,   //user name
                                                 sessionItem.ClientName,  //client name
                                                 (protocol != "") ? " via " + protocol : "",    //client protocol type
                                                 resManager.GetString(sessionItem.SessionState == SessionState.Active ? "RemoteDesktop.Session.Active" : "RemoteDesktop.Session.Disconnected")  //session state
                                                 );

                                            connItemList.Add(new SMConnectionItem(connParams, sessionItem.SessionID, false, null, SMOperation.LogOff));
                                        }
                                    }
                                    else
                                    {
                                        MessageHandler.ShowMessage(String.Format(Resources.MessageBox_NoCredentialsForShutdownOrRestartOrLogOff, connParams.GeneralParams.ConnectionName), MessageTypes.Error);
                                    }
                                }

                                // The break is reached even when the credential checks rejected
                                // the connection, so each connection gives at most one candidate.
                                break; //only one session is enough => on exit there is only one session that blocks
                            }
                        }
                    }
                }
            }

            if (connItemList.Count > 0)
            {
                m_ShutdownManager.DoOperation(connItemList);
            }
        }

        /// <summary>
        /// First stage of the total log-off. It records the session lists of connections that
        /// refreshed cleanly, closes all client connections, then starts a second refresh whose
        /// callback compares old and new states. Only connections without refresh errors are
        /// carried into the second stage.
        /// </summary>
        private static void DoLogOffTotal(List<int> connIds, Hashtable errorMessages, object userParam)
        {
            Dictionary<int, List<SessionItem>> oldLogOffSessionIds = new Dictionary<int, List<SessionItem>>();
            List<int> newConnIds = new List<int>();

            foreach (int connId in connIds)
            {
                string message = (string)errorMessages[connId];
                if (message == "")
                {
                    newConnIds.Add(connId);

                    List<SessionItem> sessions = SessionWatcher.Instance.GetSessions(connId);
                    oldLogOffSessionIds.Add(connId, sessions);
                }
            }

            // some disconnects need up to 2 seconds
            OnDisconnectTotal();
            // Thread.Sleep blocks the calling thread for the full 3 seconds before the second
            // refresh is requested.
            Thread.Sleep(3000);

            // log off sessions
            SessionWatcher.Instance.RefreshMultiple(newConnIds, new SessionWatcherRefreshCompletedDelegate(DoLogOffTotal2), false, oldLogOffSessionIds);
        }

        /// <summary>
        /// Entry point of the total log-off chain: refresh, then DoLogOffTotal (disconnect and
        /// wait), then refresh again, then DoLogOffTotal2 queues the log-offs. It needs
        /// ConnectionManager to be assigned and does nothing while no connection is open.
        /// </summary>
        public static void OnLogOffTotal()
        {
            if (m_ConnectionManager.HasOpenedConnection(false))
            {
                SessionWatcher.Instance.RefreshMultiple(m_ConnectionManager.GetOpenedConnIds(), new SessionWatcherRefreshCompletedDelegate(DoLogOffTotal), false, null);
            }
        }

        /// <summary>
        /// Used both as a menu command and as the first step inside DoLogOffTotal. It is skipped
        /// while no manager is assigned or nothing is open.
        /// </summary>
        public static void OnDisconnectTotal()
        {
            if ((m_ConnectionManager != null) && (m_ConnectionManager.HasOpenedConnection(false)))
            {
                m_ConnectionManager.DisconnectAll();
            }
        }

        public static void OnCloseExtAppsTotal()
        {
            if (m_ConnectionManager != null)
            {
                m_ConnectionManager.CloseAllExtApps();
            }
        }

        /// <summary>
        /// Reconnects all open connections. It is skipped while no manager is assigned or nothing
        /// is open.
        /// </summary>
        public static void OnReconnectTotal()
        {
            if ((m_ConnectionManager != null) && (m_ConnectionManager.HasOpenedConnection(false)))
            {
                m_ConnectionManager.ReconnectAll();
            }
        }

        #endregion


        #region OfflineMode
        /// <summary>
        /// Forwards the offline switch to the connection tab when one is assigned.
        /// </summary>
        public static void SwitchOfflineMode(bool offline)
        {
            if (m_ConnectionUserControl != null)
            {
                m_ConnectionUserControl.SwitchOfflineMode(offline);
            }
        }
        #endregion

        #endregion
    }
}
