/*
 * Each test gets a settings file in its own temporary folder and a private profile, and the module
 * is started in file mode on that file. The constructor sets this up step by step; the last steps
 * hand one XMLStoreProvider to both ConnectionParams and StoreManager, so whatever the screens
 * save goes to that file. Dialog tests queue their typing from the Shown event so it runs inside
 * StartDialog's message loop. Each result is then read back through a second provider, which sees
 * only what reached disk. Manager tests put a ConnectionTab in a shown form and use a loopback
 * TcpListener as the server. Dispose restores the working directory and the profile field and
 * deletes the folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using prileno.CommonLib.License;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Providers;
using prileno.jalraLiaControls.Dialogs;
using prileno.jalraLiaControls.TabPages;
using prileno.vCCAPI;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.NewDialog;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.User;
using prileno.vSIT2;
using Xunit;

namespace vCCTests
{
    /// <summary>
    /// Part 011 (jalraLiaControls): the module's screens in file mode. The connection dialog saves
    /// an edited connection into the settings file, and the connection manager opens a session in
    /// the connection tab and writes it into the history.
    /// </summary>
    public class jalraLiaControlsTests : IDisposable
    {
        /// <summary>
        /// The jalraLia topic with the object types the screens ask for; the images are icons of the
        /// core resources (the module's own art is not in the repository).
        /// </summary>
        private const string ModuleStructure =
            "<ModuleStructure><ObjectTypes>" +
            "<ObjectType TopicType='5'><ObjectType>8501</ObjectType><Category>true</Category><CategoryName>Connections</CategoryName><ImagePath>prileno.vCCResources.Icons.earth.ico</ImagePath><RootItem>true</RootItem></ObjectType>" +
            "<ObjectType TopicType='5'><ObjectType>8503</ObjectType><Category>true</Category><CategoryName>External applications</CategoryName><ImagePath>prileno.vCCResources.Icons.app.ico</ImagePath><RootItem>true</RootItem></ObjectType>" +
            "<ObjectType TopicType='5'><ObjectType>8602</ObjectType><ImagePath>prileno.vCCResources.Icons.document.ico</ImagePath></ObjectType>" +
            "</ObjectTypes><ObjectIcons>" +
            "<ObjectIcon ObjectType='8602'><Id>1</Id><ImagePath>prileno.vCCResources.Icons.check.ico</ImagePath></ObjectIcon>" +
            "<ObjectIcon ObjectType='8602'><Id>2</Id><ImagePath>prileno.vCCResources.Icons.error.ico</ImagePath></ObjectIcon>" +
            "</ObjectIcons></ModuleStructure>";

        /// <summary>
        /// A GUID makes the folder name unique. xUnit builds a new instance for every test, so no
        /// two tests share a settings file.
        /// </summary>
        private readonly string m_Folder;
        /// <summary>
        /// The shared provider and the read-back helpers all open this one path.
        /// </summary>
        private readonly string m_SettingsFile;
        /// <summary>
        /// Kept so Dispose can put back the working directory that the constructor changes.
        /// </summary>
        private readonly string m_PreviousDirectory;
        /// <summary>
        /// The raw value of ProfileData's private static field, read before UserProfileData is
        /// replaced, so Dispose can restore exactly what was there.
        /// </summary>
        private readonly object m_PreviousProfile;

        /// <summary>
        /// The working directory, profile and module are in place before the principal and the
        /// store are set up.
        /// </summary>
        public jalraLiaControlsTests()
        {
            // Format "N" writes the GUID as 32 hex digits with no hyphens.
            m_Folder = Path.Combine(Path.GetTempPath(), "jalraLiaControlsTests_" + Guid.NewGuid().ToString("N"));
            m_SettingsFile = Path.Combine(m_Folder, "jalraLia.xml");

            // The program reads its fallback icons from vCCResources.dll in its own folder.
            m_PreviousDirectory = Environment.CurrentDirectory;
            // The directory of the assembly that defines prileno.vCCResources.ModuleStructure
            // becomes the current directory.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(prileno.vCCResources.ModuleStructure).Assembly.Location);

            // A new user's profile, instead of the one of the account running the tests.
            m_PreviousProfile = ProfileField.GetValue(null);
            // An empty table replaces the account's profile. The tests add keys to it later, such
            // as UseMessagesWindow, and Dispose puts the old field value back.
            ProfileData.UserProfileData = new Hashtable();
            // Profile values are stored as strings, so the limit is the text "50".
            ProfileData.UserProfileData["MaxConnectedServers"] = "50";

            // The desktop's start in file mode: resources, logs, the module, the logged on user.
            GetXmlConfiguration.FileMode = true;
            // No preferences are configured, so every preference starts from an empty table.
            GetPreferences.ConfigValues = new Hashtable();
            TraceLogAccessor.TraceLog = new TraceLogHelper(null);
            ChangeLogAccessor.ChangeLog = new ChangeLogHelper();
            ResourcesAccessor.StandardStrings = new StandardResources();
            // Strings and error texts come from two resource sets in the same resources assembly.
            GetResources.LoadResourceManager(new System.Resources.ResourceManager("prileno.vCCResources.vCCStrings", typeof(prileno.vCCResources.ModuleStructure).Assembly),
              new System.Resources.ResourceManager("prileno.vCCResources.vCCErrors", typeof(prileno.vCCResources.ModuleStructure).Assembly));
            // The module is registered before any dialog or tab asks ModuleAccessor for object
            // types and icons.
            RegisterModule();
            vCCPrincipal principal = new vCCPrincipal(new vCCIdentity(true));
            // The principal is put on the current thread before its roles are set up. The UI code
            // runs on this same thread.
            Thread.CurrentPrincipal = principal;
            principal.InitSecurityRoles();
            vSecureIT2.Initialize();

            // The module's store in file mode (InitializeModule of jalraLiaResources).
            XMLStoreProvider provider = new XMLStoreProvider(m_SettingsFile, false, false);
            // ConnectionParams and StoreManager get the same provider instance, so writes from the
            // dialog and from the manager go to the one file.
            ConnectionParams.Initialize(provider);
            // The three names are passed to the store as given.
            StoreManager.Initialize(provider, "Connections", "Credentials", "External applications");
        }

        public void Dispose()
        {
            // The working directory goes back first, before the folder is deleted.
            Environment.CurrentDirectory = m_PreviousDirectory;
            // The saved value is written back through reflection, which undoes the new Hashtable
            // set in the constructor.
            ProfileField.SetValue(null, m_PreviousProfile);
            // A test that stores nothing may leave no folder behind. The check keeps Dispose from
            // throwing in that case.
            if (Directory.Exists(m_Folder))
                Directory.Delete(m_Folder, true);
        }

        private static FieldInfo ProfileField
        {
            // Private and static binding flags are needed because m_Data is not public.
            get { return typeof(ProfileData).GetField("m_Data", BindingFlags.NonPublic | BindingFlags.Static); }
        }

        /// <summary>
        /// The jalraLia module as ModuleAccessor keeps a loaded one: its licence entry and its
        /// structure document.
        /// </summary>
        private static void RegisterModule()
        {
            // The structure document is parsed from the constant above, with its object types and
            // the icons for type 8602.
            XmlDataDocument structure = new XmlDataDocument();
            structure.LoadXml(ModuleStructure);
            ModuleComplete module = new ModuleComplete();
            module.ModuleData.ModuleEnum = ModuleTypes.jalraLia;
            // The licence entry is built from the resources assembly's location under the name
            // "jalraLia".
            module.ModuleData.LicenseModule = new LicenseModule(typeof(prileno.vCCResources.ModuleStructure).Assembly.Location, "jalraLia");
            module.ModuleData.ModuleStructData = new List<XmlDataDocument> { structure };

            Type accessor = typeof(ModuleAccessor);
            // The test licence from TestProgram is parsed and written into the accessor's private
            // licence field.
            accessor.GetField("m_License", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, LicenseHandler.readLicense(TestProgram.UNSIGNED_LICENSE));
            // m_Modules and m_AllModules each get a list whose only item is this one module.
            accessor.GetField("m_Modules", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new List<IModuleComplete> { module });
            accessor.GetField("m_AllModules", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new List<IModuleComplete> { module });
            // The cache is cleared after the fields change, so lookups see the module set up here
            // and not results kept from earlier.
            ModuleAccessor.ClearCache();
        }

        /// <summary>
        /// This builds an RDP connection that opens in the tab view. The port is kept as text, for
        /// example "3389".
        /// </summary>
        private static int AddConnection(string name, string serverName, string port)
        {
            ConnectionParams conn = new ConnectionParams();
            conn.GeneralParams.ConnectionName = name;
            conn.GeneralParams.ServerName = serverName;
            conn.GeneralParams.DefaultProtocol = ConnectionProtocol.RDP;
            conn.GeneralParams.ConnectionPlace = ConnectionPlace.TabView;
            conn.RDPParams.Port = port;
            return AddConnection(conn);
        }

        /// <summary>
        /// The connection is added under parent 0 between OpenConnection and CloseConnection on the
        /// shared provider, and the id the store assigns is returned.
        /// </summary>
        private static int AddConnection(ConnectionParams conn)
        {
            StoreManager.StoreProvider.OpenConnection();
            int connId = StoreManager.StoreProvider.AddNewConnection(0, conn);
            StoreManager.StoreProvider.CloseConnection();
            return connId;
        }

        /// <summary>
        /// The tree item of a stored connection, as the connection tree hands it to the dialog.
        /// </summary>
        private static TreeNodeItem ConnectionItem(int connId, string text)
        {
            TreeNodeItem item = new TreeNodeItem();
            item.Id = connId;
            item.ObjectType = ObjectTypes.jalraLia_Connection;
            item.Text = text;
            // The node's Tag points back at the item, so node and item refer to each other. The
            // first test then reads this node's ToolTipText after saving.
            item.TreeNode = new TreeNode(item.Text) { Tag = item };
            return item;
        }

        /// <summary>
        /// What a second program reading the settings file finds, not the first provider's cache.
        /// </summary>
        private ConnectionParams ReadConnection(int connId)
        {
            // A new provider on the same file reads what was written to disk, not anything cached
            // by the shared provider.
            XMLStoreProvider store = new XMLStoreProvider(m_SettingsFile, false, false);
            store.OpenConnection();
            ConnectionParams conn = store.GetConnection(connId);
            store.CloseConnection();
            return conn;
        }

        private List<HistoryParams> ReadHistory()
        {
            XMLStoreProvider store = new XMLStoreProvider(m_SettingsFile, false, false);
            store.OpenConnection();
            // The closed-connection test relies on the order of this list: the connect entry comes
            // before the disconnect entry.
            List<HistoryParams> history = store.GetHistory();
            store.CloseConnection();
            return history;
        }

        private static Control FindControl(Control parent, string name)
        {
            // The search goes through all child controls. Single throws when the name matches no
            // control or more than one, so the test fails right there.
            return parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Shows the dialog, types a server name into its general page and presses OK; returns the
        /// data the dialog handed to validation.
        /// </summary>
        private static NewDialogData ChangeServerNameAndPressOK(ConnectionDialog dialog, string serverName)
        {
            NewDialogData validated = null;
            // The validation callback is replaced: it keeps the data it receives and always
            // answers OK.
            dialog.ValidateNewData = new ValidateNewData((data, showWarning, showCancel) => { validated = data; return ValidateResults.OK; });
            // BeginInvoke queues the typing, so it runs after Shown returns, from the modal loop
            // that StartDialog is running.
            dialog.Shown += (sender, e) => dialog.BeginInvoke(new MethodInvoker(() =>
            {
                TextBox serverNameBox = (TextBox)FindControl(dialog, "txtComputerName");
                // The box gets focus before its text is set, as it would when a user types into
                // it.
                serverNameBox.Focus();
                serverNameBox.Text = serverName;
                ((Button)FindControl(dialog, "m_bOK")).PerformClick();
            }));
            // Pressing OK must close the dialog with OK. If validation never ran, validated stays
            // null.
            Assert.Equal(DialogResult.OK, dialog.StartDialog());
            return validated;
        }

        [Fact]
        public void ConnectionDialog_ChangedServerName_IsSavedIntoTheSettingsFile()
        {
            int connId = AddConnection("Web server", "web01.corp.local", "3389");
            TreeNodeItem item = ConnectionItem(connId, "Web server");

            NewDialogData validated;
            using (ConnectionDialog dialog = new ConnectionDialog(0, item, null))
            {
                // The dialog is opened for the stored connection under parent 0, and only its
                // server name is changed.
                validated = ChangeServerNameAndPressOK(dialog, "web02.corp.local");
            }

            // The name was not changed, so the text handed to validation is still the connection's
            // name.
            Assert.Equal("Web server", validated.NewText);
            ConnectionParams saved = ReadConnection(connId);
            Assert.Equal("web02.corp.local", saved.GeneralParams.ServerName);
            Assert.Equal("Web server", saved.GeneralParams.ConnectionName);
            // Port "3389" was never edited, and it survives the save unchanged.
            Assert.Equal("3389", saved.RDPParams.Port);
            // The tree shows the saved connection.
            Assert.Equal("RDP", item.TreeNode.ToolTipText);
        }

        [Fact]
        public void ConnectionDialog_EmptiedVncProxyPort_KeepsTheStoredPortAndSaves()
        {
            ConnectionParams conn = new ConnectionParams();
            conn.GeneralParams.ConnectionName = "Vnc server";
            conn.GeneralParams.ServerName = "vnc01.corp.local";
            conn.GeneralParams.DefaultProtocol = ConnectionProtocol.VNC;
            // A stored proxy of type Socks5 with port 1080 gives the dialog a port to fall back
            // on.
            conn.VNCParams.ProxyType = VNCProxyType.Socks5;
            conn.VNCParams.ProxyPort = 1080;
            int connId = AddConnection(conn);
            TreeNodeItem item = ConnectionItem(connId, "Vnc server");

            // Exceptions of the dialog's event handlers fail the test.
            List<Exception> uiErrors = new List<Exception>();
            // Exceptions thrown in WinForms event handlers come to Application.ThreadException,
            // and this handler collects them.
            ThreadExceptionEventHandler onUiError = (sender, e) => uiErrors.Add(e.Exception);
            Application.ThreadException += onUiError;
            // The try/finally removes the handler even when an assertion fails, so it does not
            // outlive this test.
            try
            {
                using (ConnectionDialog dialog = new ConnectionDialog(0, item, null))
                {
                    dialog.ValidateNewData = new ValidateNewData((data, showWarning, showCancel) => ValidateResults.OK);
                    dialog.Shown += (sender, e) => dialog.BeginInvoke(new MethodInvoker(() =>
                    {
                        // On the VNC connection page the proxy port box is emptied and left.
                        Control properties = FindControl(dialog, "m_connectionPropertiesControl");
                        ((TreeView)FindControl(properties, "treeNav")).SelectedNode = (TreeNode)TestProgram.Field(properties, "nodeVncConnection");
                        TextBox proxyIp = (TextBox)FindControl(dialog, "txtProxyIp");
                        proxyIp.Focus();
                        proxyIp.Text = "proxy.corp.local";
                        Control proxyPort = FindControl(dialog, "txtProxyPort");
                        proxyPort.Focus();
                        // The port box is emptied while it has focus.
                        proxyPort.Text = "";
                        // Focus moves back to the IP box, so the port box is left while it is
                        // empty.
                        proxyIp.Focus();
                        ((Button)FindControl(dialog, "m_bOK")).PerformClick();
                    }));
                    Assert.Equal(DialogResult.OK, dialog.StartDialog());
                }
            }
            finally
            {
                Application.ThreadException -= onUiError;
            }

            // Any exception from the dialog's handlers fails the test here.
            Assert.Empty(uiErrors);
            ConnectionParams saved = ReadConnection(connId);
            Assert.Equal("proxy.corp.local", saved.VNCParams.ProxyIP);
            // The emptied box did not overwrite the stored port: 1080 is still saved.
            Assert.Equal(1080, saved.VNCParams.ProxyPort);
        }

        [Fact]
        public void ConnectionDialog_ForAQuickConnection_HandsTheChangesBackWithoutStoringThem()
        {
            ConnectionParams quick = new ConnectionParams();
            quick.GeneralParams.ConnectionName = "adhoc01";
            quick.GeneralParams.ServerName = "adhoc01";

            NewDialogData validated;
            // This constructor takes the connection itself rather than a tree item, so there is no
            // stored id to save to.
            using (ConnectionDialog dialog = new ConnectionDialog(quick, true))
            {
                validated = ChangeServerNameAndPressOK(dialog, "adhoc02.corp.local");
            }

            // The edited server name comes back as the extension object handed to validation.
            Assert.Equal("adhoc02.corp.local", ((ConnectionParams)validated.NewExtensionObject).GeneralParams.ServerName);
            // Nothing was added under parent 0 in the store.
            Assert.Empty(StoreManager.GetSubConnectionsSorted(0));

            // The server name is filled from the name, also when the name is typed into again
            // after its box was left.
            ConnectionParams filled = new ConnectionParams();
            // The server name starts out as only a suffix that begins with a dot.
            filled.GeneralParams.ServerName = ".corp.local";
            using (ConnectionDialog dialog = new ConnectionDialog(filled, true))
            {
                dialog.ValidateNewData = new ValidateNewData((data, showWarning, showCancel) => { validated = data; return ValidateResults.OK; });
                dialog.Shown += (sender, e) => dialog.BeginInvoke(new MethodInvoker(() =>
                {
                    TextBox nameBox = (TextBox)FindControl(dialog, "txtName");
                    nameBox.Focus();
                    nameBox.Text = "web";
                    // Moving focus to the web URL box leaves the name box while it holds "web".
                    FindControl(dialog, "txtWebUrl").Focus();
                    nameBox.Focus();
                    // The name is typed again after the box was left. The server name must follow
                    // this newer value.
                    nameBox.Text = "web01";
                    ((Button)FindControl(dialog, "m_bOK")).PerformClick();
                }));
                Assert.Equal(DialogResult.OK, dialog.StartDialog());
            }
            // The name "web01" joined to the dotted suffix gives the expected server name.
            Assert.Equal("web01.corp.local", ((ConnectionParams)validated.NewExtensionObject).GeneralParams.ServerName);
        }

        [Fact]
        public void ConnectionManager_OpensTheConnectionInTheTabAndRecordsItInTheHistory()
        {
            // Port 0 lets the operating system pick a free loopback port. That port becomes the
            // connection's RDP port.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            try
            {
                int connId = AddConnection("Terminal server", "127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port.ToString());

                RunInConnectionTab(manager =>
                {
                    // The accept is started before Connect, so the client's connection is taken
                    // when it arrives.
                    Task<TcpClient> accepted = server.AcceptTcpClientAsync();
                    manager.Connect(connId);

                    // Connect opens exactly one document for this id, and that document uses RDP.
                    IConnectionDocument connDoc = Assert.Single(manager.GetOpenedConnections(connId));
                    Assert.Equal(ConnectionProtocol.RDP, connDoc.ConnectionParams.ConnProtocol);
                    // Messages are pumped until the server has accepted the client, or until
                    // PumpUntil gives up, which fails the assertion.
                    Assert.True(TestProgram.PumpUntil(() => accepted.IsCompleted, 10));
                    using (TcpClient session = accepted.Result)
                    {
                        // At this point the history holds a single entry, for the connect, with
                        // Disconnect false.
                        HistoryParams opened = Assert.Single(ReadHistory());
                        Assert.Equal(connId, opened.Id);
                        Assert.False(opened.Disconnect);
                        Assert.Equal("Terminal server", opened.ConnectionName);
                        Assert.Equal(ConnectionProtocol.RDP, opened.Protocol);
                        // The client name recorded is this machine's name.
                        Assert.Equal(Environment.MachineName, opened.ClientName);

                        // Disconnecting closes the document and ends the session at the server.
                        manager.Disconnect(connId);
                        Assert.True(TestProgram.PumpUntil(() => !manager.IsConnectionOpened(connId), 10));
                        // A 5000 ms timeout makes a read that gets no answer throw instead of
                        // blocking the test.
                        session.ReceiveTimeout = 5000;
                        // A read that returns 0 bytes means the peer closed the stream, so the
                        // session has ended at the server.
                        Assert.Equal(0, session.GetStream().Read(new byte[16], 0, 16));
                    }
                    // Disconnecting adds a history entry for this id with Disconnect true.
                    Assert.Contains(ReadHistory(), h => h.Id == connId && h.Disconnect);
                });
            }
            finally
            {
                // The listener is stopped even when an assertion fails.
                server.Stop();
            }
        }

        [Fact]
        public void ConnectionManager_ClosesTheDocumentWhenTheServerRefusesTheConnection()
        {
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            // The listener is stopped after its port is read, so a connect to that port finds
            // nothing listening and is refused.
            closed.Stop();
            int connId = AddConnection("Offline server", "127.0.0.1", port.ToString());

            // Messages go to the messages window rather than into message boxes.
            ProfileData.UserProfileData["UseMessagesWindow"] = "True";

            RunInConnectionTab(manager =>
            {
                List<int> closing = new List<int>();
                // Every document that starts closing adds its connection's id to the list.
                manager.ConnectionClosing += connDoc => closing.Add(connDoc.ConnectionParams.Id);

                manager.Connect(connId);
                // The document is open as soon as Connect returns; it is closed later, after the
                // failure comes back through the message loop.
                Assert.True(manager.IsConnectionOpened(connId));
                Assert.True(TestProgram.PumpUntil(() => !manager.IsConnectionOpened(connId), 10));
                // The closing event fired once, and for this connection.
                Assert.Equal(connId, Assert.Single(closing));
                // StoreManager keeps no connection state after the failed connection is closed.
                Assert.Empty(StoreManager.ConnStates);

                // The client's report of the failed connection is in the messages window.
                ListView messages = (ListView)FindControl(MenuHandler.ConnectionUserControl, "listViewMessages");
                // Exactly one message is in the list, shown with image index 1.
                Assert.Equal(1, Assert.Single(messages.Items.Cast<ListViewItem>()).ImageIndex);
            });

            List<HistoryParams> history = ReadHistory();
            // The failed attempt still writes two entries: the connect, then the disconnect.
            Assert.Equal(2, history.Count);
            Assert.False(history[0].Disconnect);
            Assert.True(history[1].Disconnect);
        }

        [Fact]
        public void HelpLink_WithoutAConnectionTabAndWithoutAQuery_DoesNotThrow()
        {
            // Before the connection tab exists there is no manager: the url goes to the browser
            // (none opens here; StartUrlProcess swallows that).
            ConnectionManager previous = MenuHandler.ConnectionManager;
            // No manager is set, as before the connection tab exists. The real value is restored
            // in finally.
            MenuHandler.ConnectionManager = null;
            try
            {
                // Record.Exception returns null when the call throws nothing.
                Assert.Null(Record.Exception(() => new PublicCaller().CallHelplinkFromConsole("http://localhost/jalraLia/help.htm")));
            }
            finally
            {
                MenuHandler.ConnectionManager = previous;
            }
        }

        /// <summary>
        /// The connection tab in a shown window with the WinForms synchronization context, on which
        /// the RDP client raises its events; the manager is published as Connection does it.
        /// </summary>
        private static void RunInConnectionTab(Action<ConnectionManager> test)
        {
            // TestProgram sets up posting to this thread before the context is replaced.
            TestProgram.PostToThisThread();
            SynchronizationContext previous = SynchronizationContext.Current;
            // With this context, the client's events are posted back to this thread and run while
            // the test pumps messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                // Disposing the form also disposes the tab it contains.
                using (Form form = new Form())
                {
                    ConnectionTab tab = new ConnectionTab();
                    form.Controls.Add(tab);
                    form.Show();
                    ConnectionManager manager = new ConnectionManager();
                    // The manager is bound to the tab before it is published, so other code only
                    // ever finds a manager that is ready.
                    manager.Initialize(tab);
                    ConnectionManagerAccessor.ConnectionManager = manager;
                    MenuHandler.ConnectionManager = manager;
                    // The tab is published as well. The closed-connection test looks up its
                    // messages list through it.
                    MenuHandler.ConnectionUserControl = tab;
                    test(manager);
                }
            }
            finally
            {
                // The earlier context is put back whether the test passes or throws.
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }
    }
}
