/*
 * Drives the desktop program end to end on a new file environment and checks its sessions against
 * TCP listeners on the loopback address. Each test hands its body to RunProgram, which starts the
 * program, passes the licence check, sets profile switches and gives the body the module's tree,
 * while every modal window goes through m_Answer. Bodies first add folders, credentials and
 * connections to the store with the settings helpers. They then act through tree context menus,
 * session toolbars and tab menus, and check the ConnectionManager's open documents, the messages
 * window and the LoopbackServer's counts of accepted and ended connections.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaControls.DockControls;
using prileno.jalraLiaControls.TabPages;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCDesktop;
using prileno.vCCDesktopFrontend.Controls;
using TD.SandDock;
using Xunit;

namespace vCCTests
{
    /// <summary>
    /// Jobs 30-45 (connecting, sessions, remote server administration) in file mode, through the
    /// menus and buttons of the running program. The remote computers are TCP listeners on this
    /// machine; the protocol clients are the stand-ins, which open a real TCP connection.
    /// </summary>
    public class SessionJobsTests
    {
        [Fact]
        public void ConnectWithProtocolPlaceAndCredential_OverridesTheStoredSettings()
        {
            // The listener outlives the whole program run, and its Dispose stops it and closes
            // every client it still holds once the body and program are done.
            using (LoopbackServer server = new LoopbackServer())
            {
                RunProgram(tree =>
                {
                    // AddCredential returns the store's id; because it is positive, AddConnection
                    // marks the connection's credentials usage as Personal.
                    int credId = AddCredential("Admin", "administrator", "secret");
                    // Folder id 0 puts the connection at the root; both the RDP and the VNC port
                    // point to the listener, so either protocol reaches it.
                    int connId = AddConnection(0, "Terminal server", server.Port, credId);

                    // The submenu picks VNC although the stored default protocol is RDP; the empty
                    // message list shows that the start reported nothing.
                    ClickContextMenu(tree, connId, "Connect with protocol", "VNC");
                    Assert.Equal(new string[0], Messages());
                    // Assert.Single requires exactly one open document for this connection at this
                    // point.
                    IConnectionDocument vnc = Assert.Single(MenuHandler.ConnectionManager.GetOpenedConnections(connId));
                    Assert.Equal(ConnectionProtocol.VNC, vnc.ConnectionParams.ConnProtocol);
                    Assert.Equal("administrator", vnc.ConnectionParams.Credentials.UserName);
                    // The listener's count of accepted clients only grows, so it is 1 here and
                    // must reach 3 after the two further starts below.
                    Assert.True(server.WaitForClients(1));

                    // Two more sessions of the same connection; the indexes checked below take the
                    // list in the order the sessions were opened.
                    ClickContextMenu(tree, connId, "Connect as", "Without credentials");
                    ClickContextMenu(tree, connId, "Connect options", "Connect in a separate window");
                    List<IConnectionDocument> docs = MenuHandler.ConnectionManager.GetOpenedConnections(connId);
                    Assert.Equal(3, docs.Count);
                    // Without credentials the session has none, and it falls back to RDP, the
                    // stored default protocol, not the VNC of the first session.
                    Assert.Null(docs[1].ConnectionParams.Credentials);
                    Assert.Equal(ConnectionProtocol.RDP, docs[1].ConnectionParams.ConnProtocol);
                    Assert.Equal(DockSituation.Floating, docs[2].DockControl.DockSituation);
                    Assert.Equal(new Size(1024, 768), docs[2].DockControl.GetFloatingForm().ClientSize);
                    Assert.True(server.WaitForClients(3));
                    // Closes all three sessions before RunProgram shuts the program down.
                    MenuHandler.ConnectionManager.DisconnectAll();
                });
            }
        }

        [Fact]
        public void ConnectAllAndDisconnectAll_ActOnEveryConnectionOfTheFolder()
        {
            using (LoopbackServer server = new LoopbackServer())
            {
                RunProgram(tree =>
                {
                    // The folder is a connections folder at the root; its id becomes the parent of
                    // the next two connections.
                    int folderId = AddFolder("Datacenter");
                    int first = AddConnection(folderId, "Web", server.Port, 0);
                    int second = AddConnection(folderId, "Mail", server.Port, 0);
                    // A root connection outside the folder: Connect all on the folder must leave
                    // it closed.
                    int outside = AddConnection(0, "Other", server.Port, 0);
                    // Written into the running program's profile, unlike the switches passed to
                    // RunProgram, which are set before the licence check.
                    ProfileData.UserProfileData["ActivateOldConnMethodForOpenAll"] = "True";

                    // Any question that Connect all asks is answered Yes; with the default
                    // m_Answer the window would be closed and the test would fail.
                    m_Answer = AnswerYes;
                    ClickContextMenu(tree, folderId, "Connect all");
                    Assert.True(MenuHandler.ConnectionManager.IsConnectionOpened(first));
                    Assert.True(MenuHandler.ConnectionManager.IsConnectionOpened(second));
                    Assert.False(MenuHandler.ConnectionManager.IsConnectionOpened(outside));
                    // One accepted client for each of the two connections in the folder.
                    Assert.True(server.WaitForClients(2));

                    ClickContextMenu(tree, folderId, "Disconnect all");
                    // No session is left anywhere, since the root connection was never opened.
                    Assert.False(MenuHandler.ConnectionManager.HasOpenedConnection(false));
                    // The closed count grows when a client's stream ends, so both folder sessions
                    // must have closed their sockets, not only their tabs.
                    Assert.True(server.WaitForClosed(2));
                });
            }
        }

        [Fact]
        public void ReconnectAndDisconnect_FromTheSessionToolbar_EndTheSessionAtTheServer()
        {
            using (LoopbackServer server = new LoopbackServer())
            {
                RunProgram(tree =>
                {
                    int connId = AddConnection(0, "Terminal server", server.Port, 0);
                    // A plain Connect uses the stored default protocol, RDP, on the listener's
                    // port.
                    ClickContextMenu(tree, connId, "Connect");
                    Assert.True(server.WaitForClients(1));

                    ConnectionControl session = (ConnectionControl)Assert.Single(MenuHandler.ConnectionManager.GetOpenedConnections(connId));
                    // Reconnect replaces the document: the new one is a different object, the
                    // listener sees a second accept and the end of the first socket.
                    ToolbarButton(session, "btnReconnect").PerformClick();
                    ConnectionControl reconnected = (ConnectionControl)Assert.Single(MenuHandler.ConnectionManager.GetOpenedConnections(connId));
                    Assert.NotSame(session, reconnected);
                    Assert.True(server.WaitForClients(2));
                    Assert.True(server.WaitForClosed(1));

                    // With a second session of the connection open, closing one leaves Disconnect in its tree menu.
                    ClickContextMenu(tree, connId, "Connect as", "Without credentials");
                    // The third accept belongs to the session opened without credentials.
                    Assert.True(server.WaitForClients(3));
                    // Closing one of the two sessions leaves exactly one document for the
                    // connection, as Assert.Single on the next line requires.
                    ToolbarButton(reconnected, "btnDisconnect").PerformClick();
                    ConnectionControl second = (ConnectionControl)Assert.Single(MenuHandler.ConnectionManager.GetOpenedConnections(connId));
                    // TreeMenuItem shows the menu again for the current selection, so Enabled
                    // reflects the session still open.
                    Assert.True(TreeMenuItem(tree, "Disconnect").Enabled);
                    ToolbarButton(second, "btnDisconnect").PerformClick();
                    // The last session's end is awaited by pumping messages, with a limit of 10,
                    // before the menu is read again.
                    Assert.True(TestProgram.PumpUntil(() => !MenuHandler.ConnectionManager.IsConnectionOpened(connId), 10));
                    Assert.False(TreeMenuItem(tree, "Disconnect").Enabled);
                    // Three ends: the session replaced by Reconnect and the two closed from their
                    // toolbars.
                    Assert.True(server.WaitForClosed(3));
                });
            }
        }

        [Fact]
        public void OpenWebUrl_OfAConnectionWithoutUrl_ReportsThatTheUrlIsNotValid()
        {
            RunProgram(tree =>
            {
                // No listener is needed: the connection never gets a web URL, and only the message
                // is checked.
                int connId = AddConnection(0, "Terminal server", 3389, 0);
                ClickContextMenu(tree, connId, "Connect options", "Open web URL");
                // Assert.Single also proves that no other message came with it.
                Assert.Equal("The web URL of this connection is not valid.", Assert.Single(Messages()));
            });
        }

        [Fact]
        public void QuickConnect_OpensAnUnsavedSessionThatCanBeAddedToTheConnections()
        {
            using (LoopbackServer server = new LoopbackServer())
            {
                RunProgram(tree =>
                {
                    // The user has a stored connection selected in the tree.
                    int stored = AddConnection(0, "Terminal server", 3389, 0);
                    // The tree is refreshed first so that the new connection has a node that can
                    // be selected.
                    tree.RefreshTree();
                    tree.SelectTreeNodeItem(stored);
                    // Quick connect is opened from the main window's Administration menu while the
                    // stored connection is selected.
                    TestProgram.ClickAdministration(tree.FindForm(), "&Quick connect");
                    // The quick connect control is searched for inside the connection user
                    // control, where it is shown.
                    QuickConnectControl quickConnect = TestProgram.FindFirst<QuickConnectControl>(MenuHandler.ConnectionUserControl);
                    // Without a server name the start is refused and leaves no tab.
                    TestProgram.Find<Button>(quickConnect, "buttonXConnect").PerformClick();
                    // With an empty server name the click opens no document at all.
                    Assert.Empty(MenuHandler.ConnectionManager.ConnectionDocuments);
                    // Server and port are typed together as host:port; the saved connection below
                    // splits them into ServerName and RDP port.
                    TestProgram.Find<ComboBox>(quickConnect, "comboBoxServerName").Text = "127.0.0.1:" + server.Port;
                    TestProgram.Find<Button>(quickConnect, "buttonXConnect").PerformClick();

                    // Assert.Single: the quick session is the only document, the refused first
                    // click added none.
                    ConnectionControl session = (ConnectionControl)Assert.Single(MenuHandler.ConnectionManager.ConnectionDocuments);
                    // The quick session has a negative Id, not one taken from the store like those
                    // of AddConnection.
                    Assert.True(session.ConnectionParams.Id < 0);
                    Assert.Equal(ConnectionProtocol.RDP, session.ConnectionParams.ConnProtocol);
                    Assert.True(server.WaitForClients(1));

                    // Add to connections, into the connections folder selected for it.
                    tree.SelectTreeNodeItem(0);
                    // The properties button of an unsaved session adds it to the store; Single
                    // requires exactly one root connection named after the host.
                    ToolbarButton(session, "btnProperties").PerformClick();
                    ConnectionParams saved = StoreManager.GetSubConnectionsSorted(0).Single(c => c.GeneralParams.ConnectionName == "127.0.0.1");
                    Assert.Equal("127.0.0.1", saved.GeneralParams.ServerName);
                    Assert.Equal(server.Port.ToString(), saved.RDPParams.Port);
                    // Messages lists the newest first, so First is the report of this addition.
                    Assert.Equal("The quick connection was added to the connections.", Messages().First());
                    // Closes the quick session so the program can end with nothing open.
                    MenuHandler.ConnectionManager.DisconnectAll();
                });
            }
        }

        [Fact]
        public void SessionsOpenAtExit_AreRestoredAtTheNextStart()
        {
            using (LoopbackServer server = new LoopbackServer())
            {
                // The folder is made here, not by RunProgram, so both program runs share one file
                // environment; RunProgram deletes only folders it made itself.
                string folder = TestProgram.NewFolder();
                TestProgram.WriteFileEnvironment(folder);
                try
                {
                    // Declared outside the first body so that the second run can select the same
                    // stored connection.
                    int connId = 0;
                    RunProgram(tree =>
                    {
                        connId = AddConnection(0, "Terminal server", server.Port, 0);
                        // The session that the exit has to note down and the next start has to
                        // restore.
                        ClickContextMenu(tree, connId, "Connect");
                        Assert.True(server.WaitForClients(1));
                        // The module's part of the exit: the open sessions are written down and closed.
                        Assert.True(prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.ExitModules());
                        Assert.True(server.WaitForClosed(1));
                    }, folder, "SaveConnectionStates", "DoNotShowExitMessage");
                    // Any question of the second start, such as whether to restore, is answered
                    // Yes.
                    m_Answer = AnswerYes;
                    // The crash check switches make the second start look for sessions to restore;
                    // RunProgram sets m_DoCrashCheck so the check is due again in this process.
                    RunProgram(tree =>
                    {
                        tree.SelectTreeNodeItem(connId);
                        // Selecting the connection is not enough by itself; its session must
                        // reopen while messages are pumped, within a limit of 20.
                        Assert.True(TestProgram.PumpUntil(() => MenuHandler.ConnectionManager.IsConnectionOpened(connId), 20));
                        // The second accept shows that the restored session reached the listener
                        // again.
                        Assert.True(server.WaitForClients(2));
                        MenuHandler.ConnectionManager.DisconnectAll();
                    }, folder, "CrashCheckRestore", "CrashCheckRestoreFullSpeed");
                }
                finally
                {
                    // Runs after both program runs, also when one of them fails.
                    Directory.Delete(folder, true);
                }
            }
        }

        [Fact]
        public void SessionWindow_FloatsDocksAndGoesFullScreen()
        {
            using (LoopbackServer server = new LoopbackServer())
            {
                RunProgram(tree =>
                {
                    int connId = AddConnection(0, "Terminal server", server.Port, 0);
                    ClickContextMenu(tree, connId, "Connect");
                    ConnectionControl session = (ConnectionControl)Assert.Single(MenuHandler.ConnectionManager.ConnectionDocuments);

                    // A double-click on the toolbar floats the document, another docks it again.
                    ToolStrip toolbar = TestProgram.Find<ToolStrip>(session, "toolStripMain");
                    // OnDoubleClick is protected, so reflection raises the toolbar's double-click
                    // as a user's would; each call toggles between floating and docked.
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(toolbar, new object[] { EventArgs.Empty });
                    Assert.Equal(DockSituation.Floating, session.DockControl.DockSituation);
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(toolbar, new object[] { EventArgs.Empty });
                    Assert.Equal(DockSituation.Document, session.DockControl.DockSituation);

                    ToolbarButton(session, "btnFullscreen").PerformClick();
                    // Full screen is awaited by pumping, since it need not be set before
                    // PerformClick returns.
                    Assert.True(TestProgram.PumpUntil(() => session.IsFullScreen, 5));
                    // Full screen shows the session in a floating form whose bounds must cover its
                    // whole screen.
                    Form window = session.DockControl.GetFloatingForm();
                    Assert.Equal(Screen.FromControl(window).Bounds, window.Bounds);

                    ToolbarButton(session, "btnFullscreen").PerformClick();
                    // The second click leaves full screen, and the window no longer covers the
                    // screen.
                    Assert.False(session.IsFullScreen);
                    Assert.NotEqual(Screen.FromControl(window).Bounds, window.Bounds);
                    // The window is left to DisconnectAll, which closes the session with it.
                    MenuHandler.ConnectionManager.DisconnectAll();
                });
            }
        }

        [Fact]
        public void VncCommands_ViewOnlyIsSetAndCtrlAltDelWithoutTheViewerIsReported()
        {
            using (LoopbackServer server = new LoopbackServer())
            {
                RunProgram(tree =>
                {
                    int connId = AddConnection(0, "Terminal server", server.Port, 0);
                    // VNC is picked through the submenu, so the session's toolbar offers the VNC
                    // buttons used below.
                    ClickContextMenu(tree, connId, "Connect with protocol", "VNC");
                    ConnectionControl session = (ConnectionControl)Assert.Single(MenuHandler.ConnectionManager.ConnectionDocuments);
                    Assert.True(server.WaitForClients(1));

                    ToolbarButton(session, "btnVncViewOnly").PerformClick();
                    // View only is checked on the VNC client control itself, not on the button.
                    Assert.True(session.getVNCClientControl().ViewOnly);

                    ToolbarButton(session, "btnVncSendCtrlAltDel").PerformClick();
                    // Assert.Single: Ctrl+Alt+Del gives exactly one message, and the next line
                    // shows that the session stays open.
                    Assert.StartsWith("SendCAD needs the VNC viewer ActiveX", Assert.Single(Messages()));
                    Assert.True(MenuHandler.ConnectionManager.IsConnectionOpened(connId));
                    MenuHandler.ConnectionManager.DisconnectAll();
                });
            }
        }

        [Fact]
        public void ScreenshotAndRecording_WriteAPictureAndAVideoOfTheSession()
        {
            using (LoopbackServer server = new LoopbackServer())
            {
                RunProgram(tree =>
                {
                    int connId = AddConnection(0, "Terminal server", server.Port, 0);
                    ClickContextMenu(tree, connId, "Connect");
                    ConnectionControl session = (ConnectionControl)Assert.Single(MenuHandler.ConnectionManager.ConnectionDocuments);
                    // The client is cast to Control so that its Size can be compared with the
                    // screenshot's.
                    Control client = (Control)session.ClientControl;
                    // The user sees the session (connected and drawn) before taking pictures of it.
                    Assert.True(server.WaitForClients(1));
                    // A predicate that is never true makes PumpUntil pump messages for the whole
                    // limit, here 1, so the session is drawn before any picture.
                    TestProgram.PumpUntil(() => false, 1);
                    // With the two default location switches set at the end of this body, pictures
                    // and videos go below the settings file's folder.
                    string settingsFolder = Path.GetDirectoryName(GetXmlConfiguration.SettingsFilePath);

                    // Each file is confirmed in the program's save dialog.
                    List<string> saved = new List<string>();
                    // Takes only the save dialog: while the recorder is still rendering it returns
                    // true and leaves the dialog open, afterwards it notes the path and closes it;
                    // any other window returns false and fails the test.
                    m_Answer = form =>
                    {
                        prileno.jalraLiaControls.Dialogs.ScreenshotVideoSaveDialog dialog = form as prileno.jalraLiaControls.Dialogs.ScreenshotVideoSaveDialog;
                        if (dialog == null || prileno.jalraLiaCommonLib.Helper.ScreenRecorder.IsRendering)
                            return dialog != null;
                        // Each closed dialog adds one path, so saved.Count counts the files the
                        // program has finished.
                        saved.Add(dialog.ScreenshotVideoPath);
                        dialog.Close();
                        return true;
                    };
                    // The screenshot gives one path, the recording started next gives a second one
                    // only once it is stopped.
                    ToolbarButton(session, "btnScreenshot").PerformClick();
                    ToolbarButton(session, "btnRecord").PerformClick();
                    Assert.Equal("Stop recording", ToolbarButton(session, "btnRecord").Text);
                    // Pumps for a while so that the recording gets frames before it is stopped.
                    TestProgram.PumpUntil(() => false, 1);
                    ToolbarButton(session, "btnRecord").PerformClick();
                    // Two paths: index 0 is the screenshot, index 1 the video.
                    Assert.True(TestProgram.PumpUntil(() => saved.Count == 2, 20));

                    Assert.Equal(Path.Combine(settingsFolder, "screens"), Path.GetDirectoryName(saved[0]));
                    // The file name starts with the connection's name, here "Terminal server".
                    Assert.StartsWith("screen_Terminal server_", Path.GetFileName(saved[0]));
                    // The bitmap is disposed so that the file is released before it is read again
                    // below.
                    using (Bitmap image = new Bitmap(saved[0]))
                    {
                        // The screenshot has exactly the client control's size.
                        Assert.Equal(client.Size, image.Size);
                        // The session's content is in it (the client's panel text): not one flat colour.
                        Assert.Contains(Enumerable.Range(0, image.Width * image.Height), i => image.GetPixel(i % image.Width, i / image.Width) != image.GetPixel(0, 0));
                    }
                    Assert.Equal(Path.Combine(settingsFolder, "videos"), Path.GetDirectoryName(saved[1]));
                    byte[] header = File.ReadAllBytes(saved[1]).Take(12).ToArray();
                    // A RIFF file starts with the four characters RIFF and a 32-bit size; the form
                    // type at offset 8 names an AVI file.
                    Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(header, 0, 4));
                    Assert.Equal("AVI ", System.Text.Encoding.ASCII.GetString(header, 8, 4));

                    // Right-click on its tab behind another session ▸ Screenshot, in front ▸ Screenshot, behind
                    // ▸ Start recording: the session comes to the front, and the pictures and the first frame
                    // are the ones its toolbar took (the session as shown, no menu on them).
                    ClickContextMenu(tree, connId, "Connect with protocol", "VNC");
                    // Each pair gives the document to bring to the front and the tab menu item to
                    // click: the VNC session (index 1) in front for the first screenshot, the RDP
                    // session (index 0) for the second, the VNC session again before the recording
                    // starts.
                    foreach (Tuple<int, string> click in new[] { Tuple.Create(1, "screenshotToolStripMenuItem"), Tuple.Create(0, "screenshotToolStripMenuItem"), Tuple.Create(1, "startRecordingToolStripMenuItem") })
                    {
                        // Activate brings the chosen document to the front before the right-click
                        // on the other session's tab.
                        MenuHandler.ConnectionManager.ConnectionDocuments[click.Item1].DockControl.Activate();
                        TestProgram.PumpUntil(() => false, 1);
                        // RightClickTab always acts on the first session tab, the one of the RDP
                        // session, whichever document is in front.
                        ContextMenuStrip menu = RightClickTab(session);
                        TestProgram.PumpUntil(() => false, 1);
                        FindItem(menu.Items, click.Item2).PerformClick();
                        // After every click the RDP session is shown, whichever session was in
                        // front before.
                        Assert.True(session.DockControl.Visible);
                    }
                    // Stops the recording started from the tab menu, which gives the fifth path.
                    ToolbarButton(session, "btnRecord").PerformClick();
                    // Five paths: the two toolbar files, the two tab menu screenshots and the tab
                    // menu video.
                    Assert.True(TestProgram.PumpUntil(() => saved.Count == 5, 20));
                    // GetRange(2, 2) is the two tab menu screenshots; both must be byte for byte
                    // the toolbar's screenshot.
                    Assert.All(saved.GetRange(2, 2), shot => Assert.Equal(File.ReadAllBytes(saved[0]), File.ReadAllBytes(shot)));
                    // Finds the first chunk id "00dc"; ASCII decoding turns each byte into one
                    // character, so the index is the byte offset. The little-endian 32-bit size
                    // follows the four-byte id, and the frame data follows the size. With the id
                    // at offset 2000, the size is read from 2004 to 2007 and the data starts at
                    // 2008.
                    Func<string, byte[]> firstFrame = path =>
                    {
                        byte[] video = File.ReadAllBytes(path);
                        int chunk = System.Text.Encoding.ASCII.GetString(video).IndexOf("00dc");
                        return video.Skip(chunk + 8).Take(BitConverter.ToInt32(video, chunk + 4)).ToArray();
                    };
                    // The first frame of the tab menu video equals that of the toolbar video.
                    Assert.Equal(firstFrame(saved[1]), firstFrame(saved[4]));

                    // A video that cannot be written (its folder removed while recording): the dialog
                    // then shows OK and closes.
                    ToolbarButton(session, "btnRecord").PerformClick();
                    // The folder is removed after the recording has started, so only the writing
                    // at the stop can fail.
                    Directory.Delete(Path.Combine(settingsFolder, "videos"), true);
                    ToolbarButton(session, "btnRecord").PerformClick();
                    // Six paths and no save dialog left open: the failed save still shows the
                    // dialog once.
                    Assert.True(TestProgram.PumpUntil(() => saved.Count == 6 && !Application.OpenForms.OfType<prileno.jalraLiaControls.Dialogs.ScreenshotVideoSaveDialog>().Any(), 20));
                    // The sixth path names no file, since its folder was gone.
                    Assert.False(File.Exists(saved[5]));
                    MenuHandler.ConnectionManager.DisconnectAll();
                }, null, "ScreenshotUseDefaultLocation", "VideoRecordingUseDefaultLocation");
            }
        }

        [Fact]
        public void SessionTabMenuConsoleAndSmartSizing_ReachTheSessionAndItsClient()
        {
            using (LoopbackServer server = new LoopbackServer())
            {
                RunProgram(tree =>
                {
                    int connId = AddConnection(0, "Terminal server", server.Port, 0);
                    // Connect to console starts an RDP session whose client connects to the server
                    // console.
                    ClickContextMenu(tree, connId, "Connect options", "Connect to console");
                    ConnectionControl session = (ConnectionControl)Assert.Single(MenuHandler.ConnectionManager.ConnectionDocuments);
                    // The private field of the client control holds the RDP ActiveX control; its
                    // settings are read once and checked again after the toolbar click.
                    MSTSCLib.IMsRdpClientAdvancedSettings settings = ((AxMSTSCLib.AxMsRdpClient)TestProgram.Field(session.ClientControl, "axMsRdpClient")).AdvancedSettings2;
                    Assert.True(settings.ConnectToServerConsole);
                    Assert.True(settings.SmartSizing);
                    // Smart sizing starts on, as asserted, and the toolbar button switches it off.
                    ToolbarButton(session, "btnRdpSmartSizing").PerformClick();
                    Assert.False(settings.SmartSizing);
                    Assert.True(server.WaitForClients(1));

                    // With Web in front, Terminal server behind it is disconnected through a right-click on its tab
                    // (the overview's tab comes first) ▸ Disconnect, and Mail through the tree's Disconnect: Web
                    // stays in front; disconnecting Web brings another session (Files) to the front.
                    int webId = AddConnection(0, "Web", server.Port, 0), mailId = AddConnection(0, "Mail", server.Port, 0);
                    // Four sessions are opened in this order: Terminal server, Web, Mail and
                    // Files.
                    ClickContextMenu(tree, webId, "Connect");
                    ClickContextMenu(tree, mailId, "Connect");
                    ClickContextMenu(tree, AddConnection(0, "Files", server.Port, 0), "Connect");
                    IConnectionDocument web = Assert.Single(MenuHandler.ConnectionManager.GetOpenedConnections(webId));
                    // Web is brought to the front before the right-click on the Terminal server
                    // tab.
                    web.DockControl.Activate();
                    ContextMenuStrip menu = RightClickTab(session);
                    Assert.True(menu.Visible);
                    // The tab menu's Disconnect ends the session whose tab was clicked, not the
                    // one in front.
                    FindItem(menu.Items, "disconnectToolStripMenuItem").PerformClick();
                    Assert.True(TestProgram.PumpUntil(() => !MenuHandler.ConnectionManager.IsConnectionOpened(connId), 10));
                    Assert.True(server.WaitForClosed(1));
                    // Disconnecting a session behind Web leaves Web in front.
                    Assert.True(web.DockControl.Visible);
                    ClickContextMenu(tree, mailId, "Disconnect");
                    Assert.True(TestProgram.PumpUntil(() => !MenuHandler.ConnectionManager.IsConnectionOpened(mailId), 10));
                    // Disconnecting Mail from the tree also leaves Web in front.
                    Assert.True(web.DockControl.Visible);
                    ClickContextMenu(tree, webId, "Disconnect");
                    Assert.True(TestProgram.PumpUntil(() => !MenuHandler.ConnectionManager.IsConnectionOpened(webId), 10));
                    // Only Files remains once Web is disconnected, and it is now shown.
                    Assert.True(Assert.Single(MenuHandler.ConnectionManager.ConnectionDocuments).DockControl.Visible);
                    MenuHandler.ConnectionManager.DisconnectAll();
                });
            }
        }

        [Fact]
        public void Overview_ShowsTheSessionsAndReconnectsAndDisconnectsThemAll()
        {
            using (LoopbackServer server = new LoopbackServer())
            {
                RunProgram(tree =>
                {
                    ClickContextMenu(tree, AddConnection(0, "Web", server.Port, 0), "Connect");
                    ClickContextMenu(tree, AddConnection(0, "Mail", server.Port, 0), "Connect");
                    Assert.True(server.WaitForClients(2));

                    // The overview is opened from the main window's Administration menu and found
                    // inside the connection user control.
                    TestProgram.ClickAdministration(tree.FindForm(), "&Overview");
                    OverviewControl overview = TestProgram.FindFirst<OverviewControl>(MenuHandler.ConnectionUserControl);
                    ToolStrip toolbar = TestProgram.Find<ToolStrip>(overview, "toolStripMain");
                    // The user sees the overview (drawn over the sessions) before refreshing its tiles.
                    TestProgram.PumpUntil(() => false, 1);
                    // The refresh builds one tile for each open session.
                    FindItem(toolbar.Items, "btnRefreshThumbnails").PerformClick();
                    ListView thumbnails = TestProgram.Find<ListView>(overview, "lvThumbnails");
                    // The names are sorted, so the order of the list view does not matter.
                    Assert.Equal(new[] { "Mail", "Web" }, thumbnails.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
                    // A right-click on the tab of a session behind the overview, its menu closed with Escape,
                    // leaves the overview in front, so no tile is taken with the menu over it.
                    ConnectionControl web = (ConnectionControl)MenuHandler.ConnectionManager.ConnectionDocuments[0];
                    // The right-click goes to the Web tab while the overview is in front.
                    ContextMenuStrip webMenu = RightClickTab(web);
                    TestProgram.PumpUntil(() => false, 1);
                    // The menu is closed as Escape would close it, with the keyboard as the
                    // reason.
                    webMenu.Close(ToolStripDropDownCloseReason.Keyboard);
                    // Each tile shows its session (the client's background, also where the menu was), not
                    // the overview in front of it.
                    ImageList tiles = (ImageList)TestProgram.Field(overview, "imageList1");
                    // Each tile is sampled in the middle of its width, a quarter and three
                    // quarters down; for a 120 by 90 tile that is (60, 22) and (60, 67), and both
                    // pixels must have the AppWorkspace colour.
                    Assert.All(tiles.Images.Cast<Bitmap>(), tile => Assert.Equal(new[] { SystemColors.AppWorkspace.ToArgb(), SystemColors.AppWorkspace.ToArgb() }, new[] { tile.GetPixel(tile.Width / 2, tile.Height / 4).ToArgb(), tile.GetPixel(tile.Width / 2, tile.Height * 3 / 4).ToArgb() }));
                    Assert.True(overview.Visible);
                    // Its tab ▸ Screenshot, the saved box closed after more than the tile's 100 ms, back to the
                    // overview: the session's tile shows it without the box.
                    Func<Bitmap> webTile = () => (Bitmap)tiles.Images[thumbnails.Items.Cast<ListViewItem>().Single(i => i.Tag == web).ImageKey];
                    // A copy of the Web tile before the screenshot, for the comparison below.
                    Bitmap before = new Bitmap(webTile());
                    int seen = 0;
                    // Counts the calls for the save dialog and clicks OK at the second one; both
                    // return true so that neither fails the test, while any other window returns
                    // false.
                    m_Answer = form =>
                    {
                        if (!(form is prileno.jalraLiaControls.Dialogs.ScreenshotVideoSaveDialog))
                            return false;
                        if (++seen == 2)
                            ((Button)TestProgram.Field(form, "buttonXOk")).PerformClick();
                        return true;
                    };
                    // The menu object is the session's own field, so webMenu from the first
                    // right-click is the menu shown again here.
                    RightClickTab(web);
                    TestProgram.PumpUntil(() => false, 1);
                    FindItem(webMenu.Items, "screenshotToolStripMenuItem").PerformClick();
                    // The save dialog came to m_Answer exactly twice before the click returned.
                    Assert.Equal(2, seen);
                    // The overview is opened again and given time to draw its tiles.
                    TestProgram.ClickAdministration(tree.FindForm(), "&Overview");
                    TestProgram.PumpUntil(() => false, 1);
                    Bitmap after = webTile();
                    // (Inside its edge, whose half transparent pixels vary by a shade from one tile to the next.)
                    Assert.DoesNotContain(Enumerable.Range(1, after.Width - 2).SelectMany(x => Enumerable.Range(1, after.Height - 2).Select(y => new Point(x, y))), p => after.GetPixel(p.X, p.Y) != before.GetPixel(p.X, p.Y));

                    // Reconnect all makes two new connections, four accepts in all, and keeps two
                    // documents.
                    FindItem(toolbar.Items, "btnReconnectAllActiveSessions").PerformClick();
                    Assert.True(server.WaitForClients(4));
                    Assert.Equal(2, MenuHandler.ConnectionManager.ConnectionDocuments.Count);

                    // Disconnect all ends both sessions; with the two ended by the reconnect that
                    // makes four ends.
                    FindItem(toolbar.Items, "btnDisconnectAllActiveSessions").PerformClick();
                    Assert.True(TestProgram.PumpUntil(() => !MenuHandler.ConnectionManager.HasOpenedConnection(false), 10));
                    Assert.True(server.WaitForClosed(4));
                });
            }
        }

        [Fact]
        public void RestartServer_ClosesTheSessionAndReportsThatTheServerCouldNotBeReached()
        {
            using (LoopbackServer server = new LoopbackServer())
            {
                RunProgram(tree =>
                {
                    int credId = AddCredential("Admin", "administrator", "secret");
                    // Only this connection has credentials; the Printer connection below has none.
                    int connId = AddConnection(0, "Terminal server", server.Port, credId);
                    int withoutCredentials = AddConnection(0, "Printer", server.Port, 0);
                    ClickContextMenu(tree, connId, "Connect");
                    Assert.True(server.WaitForClients(1));

                    // The restart's confirmation is answered Yes.
                    m_Answer = AnswerYes;
                    ClickContextMenu(tree, connId, "Server", "Restart");
                    // The restart first closes the session's socket.
                    Assert.True(server.WaitForClosed(1));
                    // The report is awaited by pumping, with a limit of 20.
                    Assert.True(TestProgram.PumpUntil(() => Messages().Count > 0, 20));
                    Assert.StartsWith("'Terminal server' could not be restarted.", Messages().First());

                    // Shutting down a connection without credentials is refused, and the message
                    // is checked without pumping.
                    ClickContextMenu(tree, withoutCredentials, "Server", "Shut down");
                    Assert.StartsWith("No credentials are assigned to 'Printer'.", Messages().First());
                });
            }
        }

        [Fact]
        public void WakeOnLan_SendsTheMagicPacketToTheServerOfTheConnection()
        {
            // The extended sender sends to port 7 of the connection's computer, here this machine.
            using (UdpClient receiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, 7)))
            {
                // Receive gives up after 5000 ms with a SocketException, so the test cannot wait
                // for ever.
                receiver.Client.ReceiveTimeout = 5000;
                RunProgram(tree =>
                {
                    // Both values are written to the global configuration while the program runs,
                    // before the Wake on LAN entry is clicked.
                    ConfigDb.SaveConfigurationValue(PreferencesTypes.jalraLia_WOL_Method, "1", PreferencesPageTypes.Global);
                    ConfigDb.SaveConfigurationValue(PreferencesTypes.WOLExtSendCount, "1", PreferencesPageTypes.Global);
                    // The callback sets the MAC address after the defaults of AddConnection and
                    // before the connection is stored.
                    int connId = AddConnection(0, "Terminal server", 3389, 0, conn => conn.GeneralParams.MACAddress = "0011223344AB");
                    ClickContextMenu(tree, connId, "Server", "Wake on LAN");
                });

                IPEndPoint sender = null;
                // Read after the program run has ended; the datagram waits in the socket's receive
                // buffer until then.
                byte[] packet = receiver.Receive(ref sender);
                // A magic packet is six bytes of 0xFF followed by the MAC address sixteen times, 6
                // + 16 × 6 = 102 bytes.
                Assert.Equal(Enumerable.Repeat((byte)0xFF, 6), packet.Take(6));
                for (int i = 0; i < 16; i++)
                    Assert.Equal(new byte[] { 0x00, 0x11, 0x22, 0x33, 0x44, 0xAB }, packet.Skip(6 + i * 6).Take(6));
            }
        }

        [Fact]
        public void RefreshSessions_ReadsTheServerWithTheConnectionsAccountAndShowsNoSessionItCouldNotRead()
        {
            RunProgram(tree =>
            {
                int credId = AddCredential("Admin", "administrator", "secret", "CORP");
                int connId = AddConnection(0, "Terminal server", 3389, credId);
                ClickContextMenu(tree, connId, "Refresh sessions");

                // The watcher keeps one item for each connection id, with the server and account
                // it reads.
                SessionWatcher.ConnectionItem watched = SessionWatcher.Instance.ConnectionItems[connId];
                Assert.Equal("127.0.0.1", watched.ServerName);
                Assert.Equal("CORP\\administrator", watched.UserName);
                // Pumps for the whole limit so that the watcher's read of the server can end.
                TestProgram.PumpUntil(() => false, 2);
                Assert.Empty(SessionWatcher.Instance.GetSessions(connId));
                tree.RefreshTree();
                // The tree shows no session nodes under the connection, as none could be read.
                Assert.Empty(((prileno.vCCCommonLib.Factory.TreeNodeItem)tree.GetTreeNodeItem(connId)).TreeNode.Nodes);
            });
        }

        [Fact]
        public void LogOffAll_ReportsThatTheSessionsOfTheServerCouldNotBeRead()
        {
            RunProgram(tree =>
            {
                int credId = AddCredential("Admin", "administrator", "secret");
                int connId = AddConnection(0, "Terminal server", 3389, credId);
                // Log off all needs credentials, so the connection has them; the report is awaited
                // by pumping.
                ClickContextMenu(tree, connId, "Server", "Log off all");
                Assert.True(TestProgram.PumpUntil(() => Messages().Count > 0, 20));
                Assert.StartsWith("The sessions on 'Terminal server' could not be logged off.", Messages().First());
            });
        }

        #region program and remote computers

        /// <summary>
        /// Answers the modal windows the test expects (see RunProgram); false closes the window and fails the test.
        /// </summary>
        private Func<Form, bool> m_Answer = form => false;

        /// <summary>
        /// The program started on a new file environment (or the given one) and its main window
        /// loaded; the test gets the module's tree. Messages go to the messages window; a modal
        /// window that m_Answer does not take is closed and fails the test.
        /// </summary>
        private void RunProgram(Action<TopicTreeViewControl> test, string folder = null, params string[] profileSwitches)
        {
            // Only a folder made here is deleted at the end; a folder passed in stays for the next
            // call.
            bool newFolder = folder == null;
            if (newFolder)
            {
                folder = TestProgram.NewFolder();
                TestProgram.WriteFileEnvironment(folder);
            }
            try
            {
                // The profile switches are written between the start and the licence check;
                // UseMessagesWindow is always added so that Messages can read the reports.
                TestProgram.StartBeforeTheLicenceCheck(folder);
                foreach (string profileSwitch in profileSwitches.Concat(new[] { "UseMessagesWindow" }))
                    ProfileData.UserProfileData[profileSwitch] = "True";
                TestProgram.PassTheLicenceCheck();
                // As at a start, the crash check (once a process) is due.
                typeof(Connection).GetField("m_DoCrashCheck", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
                // A window passes when m_Answer takes it or when it is not modal; the returned
                // list must be empty, and the body gets the first module tree in the desktop.
                TestProgram.RunDesktop(desktop => Assert.Empty(TestProgram.RunWithModalWindows(form => m_Answer(form) || !form.Modal, desktop,
                    () => test(TestProgram.FindFirst<TopicTreeViewControl>(desktop)))));
            }
            finally
            {
                // Deleted even when the body fails.
                if (newFolder)
                    Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A computer on this machine: accepts TCP connections and notes when they end.
        /// </summary>
        private sealed class LoopbackServer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system choose a free port, which Port reads once the listener has
            /// started.
            /// </summary>
            private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Locked on every use, since Accept adds clients on pool threads while WaitForClients
            /// and Dispose read the list on the test's thread.
            /// </summary>
            private readonly List<TcpClient> m_Clients = new List<TcpClient>();
            /// <summary>
            /// Counts ended client streams; it only grows and is incremented with Interlocked.
            /// </summary>
            private int m_Closed;

            public LoopbackServer()
            {
                // Started before Accept, whose first await needs a listening socket; Accept is
                // async void and returns at that first await.
                m_Listener.Start();
                Accept();
            }

            public int Port
            {
                get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; }
            }

            private async void Accept()
            {
                // Stop in Dispose makes the pending accept throw, which ends the loop; the
                // exception is swallowed.
                try
                {
                    while (true)
                    {
                        // ConfigureAwait(false) runs the rest on a pool thread, not on the UI
                        // thread that PumpUntil keeps busy.
                        TcpClient client = await m_Listener.AcceptTcpClientAsync().ConfigureAwait(false);
                        lock (m_Clients)
                            m_Clients.Add(client);
                        // Not awaited, so the next accept can start while this client is still
                        // being read.
                        WaitForEnd(client);
                    }
                }
                catch (Exception)
                {
                }
            }

            private async void WaitForEnd(TcpClient client)
            {
                try
                {
                    // Reads until the other side ends the stream (0 bytes) or the socket fails;
                    // both count as an end.
                    while (await client.GetStream().ReadAsync(new byte[64], 0, 64).ConfigureAwait(false) > 0)
                    {
                    }
                }
                catch (Exception)
                {
                }
                // Also counts the clients that Dispose closes.
                System.Threading.Interlocked.Increment(ref m_Closed);
            }

            public bool WaitForClients(int count)
            {
                // Cumulative: clients stay in the list after they end, so the count covers every
                // accept since the start.
                return TestProgram.PumpUntil(() => { lock (m_Clients) return m_Clients.Count >= count; }, 10);
            }

            public bool WaitForClosed(int count)
            {
                // An int is read atomically, so no lock is needed here.
                return TestProgram.PumpUntil(() => m_Closed >= count, 10);
            }

            public void Dispose()
            {
                m_Listener.Stop();
                // Closing the clients ends their pending reads, so WaitForEnd returns.
                lock (m_Clients)
                    m_Clients.ForEach(c => c.Close());
            }
        }

        #endregion

        #region settings

        private static int AddConnection(int folderId, string name, int port, int credId, Action<ConnectionParams> configure = null)
        {
            ConnectionParams conn = new ConnectionParams();
            conn.GeneralParams.ConnectionName = name;
            conn.GeneralParams.ServerName = "127.0.0.1";
            conn.GeneralParams.DefaultProtocol = ConnectionProtocol.RDP;
            conn.GeneralParams.ConnectionPlace = ConnectionPlace.TabView;
            conn.RDPParams.Port = port.ToString();
            conn.VNCParams.Port = port.ToString();
            // A credential id of 0 or less means no credentials at all.
            conn.SecurityParams.CredentialsUsage = credId > 0 ? CredentialsUsage.Personal : CredentialsUsage.None;
            conn.SecurityParams.CredentialsId = credId;
            if (configure != null)
                configure(conn);
            // TestProgram.Store returns the new connection's id from the store.
            return TestProgram.Store(store => store.AddNewConnection(folderId, conn));
        }

        private static int AddFolder(string name)
        {
            FolderParams folder = new FolderParams();
            folder.Name = name;
            folder.FolderType = FolderTypes.Connections;
            // The folder is a connections folder directly under the root.
            return TestProgram.Store(store => store.AddNewFolder(0, folder));
        }

        private static int AddCredential(string name, string userName, string password, string domain = "")
        {
            CredentialsParams cred = new CredentialsParams();
            cred.Domain = domain;
            cred.Name = name;
            cred.UserName = userName;
            // The password is not stored as given but in the form SetClearTextPassword returns.
            cred.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(password);
            return TestProgram.Store(store => store.AddNewCredential(-1, cred));
        }

        #endregion

        #region user actions

        /// <summary>
        /// Right-click on the item in the tree and the menu entry (a path through the submenus).
        /// </summary>
        private static void ClickContextMenu(TopicTreeViewControl tree, int itemId, params string[] path)
        {
            // Refreshed first so that items just added to the store have nodes.
            tree.RefreshTree();
            tree.SelectTreeNodeItem(itemId);
            // Checks that the selection really reached the wanted item before its menu is used.
            Assert.Equal(itemId, ((prileno.vCCAPI.ITreeNodeItem)tree.GetSelectedTreeNode().Tag).Id);
            ContextMenuStrip menu = (ContextMenuStrip)TestProgram.Field(tree, "contextMenuStrip1");
            // As a right-click does (Mono's Show leaves the menu's source control to the click).
            typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { tree.TreeViewDataItems });
            // The menu is shown at a fixed point of the tree view so that its entries stand as for
            // the selected item before they are searched.
            menu.Show(tree.TreeViewDataItems, new Point(10, 10));
            ToolStripItemCollection items = menu.Items;
            ToolStripMenuItem item = null;
            foreach (string text in path)
            {
                // Single throws when no entry or more than one entry has the text, so every step
                // of the path must be unique at its level.
                item = items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
                if (text != path.Last())
                {
                    // Only entries before the last one are opened, so that their submenus are
                    // there for the next step.
                    item.ShowDropDown();
                    items = item.DropDownItems;
                }
            }
            // The path needs at least one entry; a disabled last entry fails with its text in the
            // message.
            Assert.True(item.Enabled, path.Last() + " is disabled");
            item.PerformClick();
            // Closed after the click so that the next action starts with no menu open.
            menu.Close();
        }

        /// <summary>
        /// An entry of the tree's menu as the selected item's menu stands, shown again without a new selection.
        /// </summary>
        private static ToolStripMenuItem TreeMenuItem(TopicTreeViewControl tree, string text)
        {
            ContextMenuStrip menu = (ContextMenuStrip)TestProgram.Field(tree, "contextMenuStrip1");
            // Showing and closing the menu again makes its entries stand as for the current state,
            // without selecting anything.
            menu.Show(tree.TreeViewDataItems, new Point(10, 10));
            menu.Close();
            return menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
        }

        /// <summary>
        /// A right-click on the first session tab (the overview's tab comes first) of the session's document area; the session's tab menu.
        /// </summary>
        private static ContextMenuStrip RightClickTab(IConnectionDocument session)
        {
            // OnMouseUp is protected; the right button is sent to the DockControl's parent, the
            // area that holds the tabs.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(session.DockControl.Parent, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 170, 10, 0) });
            // The session's own menu field is returned whether or not it opened; the callers check
            // that it is visible.
            return (ContextMenuStrip)TestProgram.Field(session, "contextMenuStrip1");
        }

        /// <summary>
        /// A button of the session's toolbar, also inside its drop-down menus.
        /// </summary>
        private static ToolStripItem ToolbarButton(ConnectionControl session, string name)
        {
            // The search goes through the whole toolbar, its drop-down menus included.
            return FindItem(TestProgram.Find<ToolStrip>(session, "toolStripMain").Items, name);
        }

        /// <summary>
        /// Depth first: each item is checked before its drop-down items; null when no item has the
        /// name.
        /// </summary>
        private static ToolStripItem FindItem(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Name == name)
                    return item;
                ToolStripItem found = item is ToolStripDropDownItem ? FindItem(((ToolStripDropDownItem)item).DropDownItems, name) : null;
                if (found != null)
                    return found;
            }
            return null;
        }

        private static bool AnswerYes(Form form)
        {
            // Mono's message box buttons close it with their result on Click.
            Button yes = form.Controls.OfType<Button>().SingleOrDefault(b => b.Text.Replace("&", "") == "Yes");
            if (yes == null)
                return false;
            yes.PerformClick();
            return true;
        }

        /// <summary>
        /// The texts of the messages window, newest first.
        /// </summary>
        private static List<string> Messages()
        {
            // The window is made with the first message.
            ListView list = (ListView)MenuHandler.ConnectionUserControl.Controls.Find("listViewMessages", true).SingleOrDefault();
            // The message text is in the second column; before the first message the list is
            // missing and the result is empty.
            return list == null ? new List<string>() : list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToList();
        }

        #endregion
    }
}
