/*
 * Drives the module's tools in a running desktop window, each test following the same path. It
 * writes data straight into the store through TestProgram.Store, then calls a MenuHandler entry
 * point or clicks a menu, toolbar or dialog button. Each modal window the program opens on the way
 * is routed to Answer, which reads or fills it from this instance's shared state: m_Messages
 * collects texts in order, and m_Passwords, m_SaveAs and m_IconAnswer must be set before the
 * action that opens their dialog. RunModule has to come first so MenuHandler holds the tree; after
 * it returns, Read checks what reached the files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Dialogs;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Providers;
using prileno.jalraLiaControls;
using prileno.jalraLiaControls.DockControls;
using prileno.jalraLiaControls.SettingsTabs;
using prileno.jalraLiaControls.TabPages;
using prileno.vCCAPI;
using prileno.vCCAPI.Common;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCDesktop;
using prileno.vCCDesktopFrontend.Controls;
using prileno.vCCDesktopFrontend.Dialogs;
using Xunit;

namespace vCCTests
{
    /// <summary>
    /// The module's tools in file mode, driven through the handlers of the menus, context menus
    /// and windows of the running program: external applications, import, export, backup and
    /// restore, history, components check, messages, the settings pages and the icon library.
    /// </summary>
    public class ModuleToolsJobsTests : OnAFileEnvironment
    {
        /// <summary>
        /// The answer every password dialog gets once m_Passwords is empty; backup and restore both
        /// receive it, so a restore opens the file the backup wrote.
        /// </summary>
        private const string Password = "B4ckup!";

        /// <summary>
        /// The texts of the message boxes the program showed, in order.
        /// </summary>
        private readonly List<string> m_Messages = new List<string>();
        /// <summary>
        /// The passwords the password dialogs are answered with before Password.
        /// </summary>
        private readonly Queue<string> m_Passwords = new Queue<string>();
        /// <summary>
        /// The file a save dialog is answered with.
        /// </summary>
        private string m_SaveAs;
        /// <summary>
        /// Name and text the next icon dialog is answered with.
        /// </summary>
        private string[] m_IconAnswer;

        #region Program

        /// <summary>
        /// The main window with the module's tree; selecting an item shows the module's tab, which
        /// hands the tree to MenuHandler.
        /// </summary>
        private static void RunModule(Action<Desktop, TopicTreeViewControl> test)
        {
            // Everything the test does runs inside this callback, in the running desktop.
            TestProgram.RunDesktop(desktop =>
            {
                // The pane and the tree are reached by the field name and by position: the tree is
                // the first control of the pane's only panel, and Single throws if the pane has no
                // panel or several.
                NavigationPane navigationPane = (NavigationPane)TestProgram.Field(desktop, "navigationPane1");
                TopicTreeViewControl tree = (TopicTreeViewControl)navigationPane.Controls.OfType<NavigationPanePanel>().Single().Controls[0];
                // The first root is already selected at the start; choosing it again would do nothing.
                Select(tree, "External Applications");
                // Switching away from the first root and back to Connections makes the selection
                // really change.
                Select(tree, "Connections");
                // The test body only starts once MenuHandler holds this very tree; if PumpUntil
                // gives up first it returns false and the assertion fails.
                Assert.True(TestProgram.PumpUntil(() => MenuHandler.TopicTreeViewControl == tree));
                test(desktop, tree);
            });
        }

        /// <summary>
        /// Returns the id the store gives the new folder; a parent id of 0 puts it at the top of
        /// the connections.
        /// </summary>
        private static int AddFolder(int parentId, string name)
        {
            FolderParams folder = new FolderParams();
            folder.Name = name;
            return TestProgram.Store(store => store.AddNewFolder(parentId, folder));
        }

        /// <summary>
        /// Every connection made here is RDP with the port as text, which is why the CSV row and
        /// the tab titles later show RDP.
        /// </summary>
        private static int AddConnection(int folderId, string name, string serverName, string port)
        {
            ConnectionParams conn = new ConnectionParams();
            conn.GeneralParams.ConnectionName = name;
            conn.GeneralParams.ServerName = serverName;
            conn.GeneralParams.DefaultProtocol = ConnectionProtocol.RDP;
            conn.RDPParams.Port = port;
            return TestProgram.Store(store => store.AddNewConnection(folderId, conn));
        }

        /// <summary>
        /// Applications always go into folder 0, which the later checks read with
        /// GetSubExternalApps(0).
        /// </summary>
        private static int AddExternalApplication(string name, string fileName, string arguments)
        {
            ExternalAppParams app = new ExternalAppParams();
            app.DisplayName = name;
            app.FileName = fileName;
            app.Arguments = arguments;
            return TestProgram.Store(store => store.AddNewExternalApplication(0, app));
        }

        /// <summary>
        /// The tree node at the path of item texts, the folders on the way opened.
        /// </summary>
        private static TreeNode Node(TopicTreeViewControl tree, params string[] path)
        {
            // Walks the path from the roots down. Each step matches exactly one child by its text,
            // so a missing or duplicated text throws. Each node is expanded before its children
            // are searched. An empty path returns null.
            TreeNodeCollection nodes = tree.TreeViewDataItems.Nodes;
            TreeNode node = null;
            foreach (string text in path)
            {
                node = nodes.Cast<TreeNode>().Single(n => n.Text == text);
                node.Expand();
                nodes = node.Nodes;
            }
            return node;
        }

        private static ITreeNodeItem Select(TopicTreeViewControl tree, params string[] path)
        {
            // The tree node's Tag carries the item, and the item is selected through the control
            // itself rather than by setting the node as selected.
            ITreeNodeItem item = (ITreeNodeItem)Node(tree, path).Tag;
            tree.SelectTreeNodeItem(item);
            return item;
        }

        /// <summary>
        /// A user's click on a menu or toolbar item.
        /// </summary>
        private static void Click(BaseItem item)
        {
            ((EventHandler)TestProgram.Field(item, "Click"))(item, EventArgs.Empty);
        }

        /// <summary>
        /// Answers the program's windows as a user does: a message box is read and confirmed (Yes
        /// where it asks), the password dialog gets the password, a save dialog the file and the
        /// icon dialog the name and text.
        /// </summary>
        private bool Answer(Form form)
        {
            // Message boxes are recognised by the class name alone, and their text is read from a
            // private field.
            if (form.GetType().Name == "MessageBoxForm")
            {
                m_Messages.Add((string)TestProgram.Field(form, "msgbox_text"));
                // Yes is preferred where the box asks a question; otherwise there must be exactly
                // one OK button, or Single throws.
                Button[] buttons = form.Controls.OfType<Button>().ToArray();
                (buttons.FirstOrDefault(b => b.Text == "Yes") ?? buttons.Single(b => b.Text == "OK")).PerformClick();
                // True tells RunWithModalWindows that the window was handled; false leaves it to
                // be reported as unexpected.
                return true;
            }
            if (form is PasswordDialog)
            {
                // Queued passwords go first: the restore test queues "Wrong", so the first dialog
                // gets it, the program says so, and the dialog that opens again gets Password. The
                // same text goes into both boxes, so the repeat check passes.
                string password = m_Passwords.Count > 0 ? m_Passwords.Dequeue() : Password;
                ((TextBox)TestProgram.Field(form, "m_tbPassword")).Text = password;
                ((TextBox)TestProgram.Field(form, "m_tbRepPassword")).Text = password;
                ((Button)TestProgram.Field(form, "m_bOK")).PerformClick();
                return true;
            }
            // A save dialog is only answered while m_SaveAs is set; the field is not reset, so
            // later save dialogs get the same file.
            if (form.GetType().Name == "DialogForm" && TestProgram.Field(form, "owner") is SaveFileDialog && m_SaveAs != null)
            {
                // Mono's dialog opens in the folder it used last (kept in ~/.mono) and refuses to save while
                // that folder does not exist: it is shown the file's folder first.
                object fileView = TestProgram.Field(TestProgram.Field(form, "owner"), "mwfFileView");
                // ChangeDirectory is looked up by its (object, string) signature and called with a
                // null sender.
                fileView.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(fileView, new object[] { null, Path.GetDirectoryName(m_SaveAs) });
                // The file name goes into the one combo box that is exactly of type ComboBox with
                // the editable DropDown style.
                form.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = m_SaveAs;
                form.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                return true;
            }
            // The icon dialog is answered with the custom-icon option, using name then text from
            // m_IconAnswer.
            if (form is CustomIconDialog && m_IconAnswer != null)
            {
                ((TextBox)TestProgram.Field(form, "m_tbName")).Text = m_IconAnswer[0];
                ((RadioButton)TestProgram.Field(form, "m_rbCustomIcon")).Checked = true;
                ((TextBox)TestProgram.Field(form, "m_tbText")).Text = m_IconAnswer[1];
                // Cleared before OK, so a second icon dialog opened by the same step is not
                // answered and counts as unexpected.
                m_IconAnswer = null;
                ((Button)TestProgram.Field(form, "m_bOK")).PerformClick();
                return true;
            }
            // Any other window, or a save or icon dialog without a prepared answer, is left
            // unanswered.
            return false;
        }

        /// <summary>
        /// RunWithModalWindows returns the windows that Answer did not take; a non-empty list fails
        /// the test and names them.
        /// </summary>
        private void Answering(Desktop desktop, Action action)
        {
            Assert.Empty(TestProgram.RunWithModalWindows(Answer, desktop, action));
        }

        /// <summary>
        /// Tools ▸ Options: each step runs on the open dialog once the one before it and the windows
        /// it opened are done; the last step closes the dialog.
        /// </summary>
        private void InOptions(Desktop desktop, params Action<DialogPreferences>[] steps)
        {
            // Steps run in the order given, one each time the handler sees the open Options dialog
            // while no step is running.
            Queue<Action<DialogPreferences>> queue = new Queue<Action<DialogPreferences>>(steps);
            // Set while a step is posted or running, so the windows a step opens are routed but
            // start no further step.
            bool running = false;
            Exception failed = null;
            List<string> unexpected = TestProgram.RunWithModalWindows(form =>
            {
                // Windows other than the Options dialog, such as message boxes or icon dialogs
                // opened by a step, go to Answer.
                DialogPreferences options = form as DialogPreferences;
                if (options == null)
                    return Answer(form);
                if (!running && queue.Count > 0)
                {
                    running = true;
                    Action<DialogPreferences> step = queue.Dequeue();
                    // BeginInvoke posts the step to the dialog's message loop, so the handler
                    // returns first and the step runs inside the modal loop. Windows the step
                    // opens then come back through this same handler.
                    options.BeginInvoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            step(options);
                        }
                        catch (Exception ex)
                        {
                            // The failure is kept and the dialog closed, so the modal loop ends
                            // instead of waiting for steps that will never finish.
                            failed = ex;
                            options.Close();
                        }
                        // Reset after a failure too, which lets the next appearance of the dialog
                        // start the next step.
                        running = false;
                    }));
                }
                // The Options dialog itself always counts as handled, even once no step is left.
                return true;
            }, desktop, () => Click((ButtonItem)TestProgram.Field(desktop, "buttonItemOptions")));
            // Rethrown with the step's exception as the inner one, so the test reports where the
            // step failed.
            if (failed != null)
                throw new Exception("A step in the options failed", failed);
            Assert.Empty(unexpected);
            // A non-empty queue means the dialog closed before every step had run.
            Assert.Empty(queue);
        }

        /// <summary>
        /// Finds the one control of type T across all tab pages; each settings page is a single
        /// control placed on its tab.
        /// </summary>
        private static T Page<T>(DialogPreferences options) where T : Control
        {
            TabControl tabs = (TabControl)TestProgram.Field(options, "tabControlPreferences");
            // Single throws if no tab or several tabs hold a T.
            return tabs.TabPages.Cast<TabPage>().SelectMany(p => p.Controls.OfType<T>()).Single();
        }

        /// <summary>
        /// Selects the one list item with this text; a missing or duplicated text throws.
        /// </summary>
        private static void Select(ListView list, string text)
        {
            list.Items.Cast<ListViewItem>().Single(item => item.Text == text).Selected = true;
        }

        /// <summary>
        /// Loads the whole file and returns its root element, so callers index its child elements
        /// by name.
        /// </summary>
        private static XmlElement ReadXml(string file)
        {
            XmlDocument document = new XmlDocument();
            document.Load(file);
            return document.DocumentElement;
        }

        /// <summary>
        /// Reads a private field of the page by name and casts it, throwing if the field has
        /// another type.
        /// </summary>
        private static T Control<T>(Control page, string name)
        {
            return (T)TestProgram.Field(page, name);
        }

        /// <summary>
        /// Id of the connection folder with this name directly under parentId; Single throws unless
        /// exactly one matches.
        /// </summary>
        private static int SubFolder(IStoreProvider store, int parentId, string name)
        {
            return store.GetSubFolders(parentId, FolderTypes.ConnectionFolder).Single(f => f.Name == name).Id;
        }

        #endregion

        /// <summary>
        /// Checks that the placeholders in an application's arguments are replaced by the selected
        /// connection's values.
        /// </summary>
        [Fact]
        public void ExternalApplication_StartedOnAConnection_GetsTheConnectionsValuesAsArguments()
        {
            // The program is a script writing the arguments it was started with, one a line.
            string script = Path.Combine(m_Folder, "args.sh");
            string output = Path.Combine(m_Folder, "args.txt");
            // printf repeats its format for each argument, so every argument lands on its own
            // line, spaces kept.
            File.WriteAllText(script, "printf '%s\\n' \"$@\" > \"" + output + "\"\n");

            RunModule((desktop, tree) =>
            {
                AddConnection(0, "Web server", "web01.corp.local", "3390");
                // The quotes keep the script path and the name "Web server" each as one argument;
                // %ComputerName%, %Port% and %Name% are replaced by the connection's server, RDP
                // port and name.
                int appId = AddExternalApplication("Port check", "/bin/sh", "\"" + script + "\" %ComputerName% %Port% \"%Name%\"");
                // The items were added behind the tree's back; without the refresh Select would
                // find no node.
                tree.RefreshTree();
                ITreeNodeItem connection = Select(tree, "Connections", "Web server");

                // Connection ▸ External applications ▸ Port check.
                Answering(desktop, () => MenuHandler.OnStartExtApp(new List<ITreeNodeItem> { connection }, appId, false));

                // The script runs in its own process, so the file can exist before all three lines
                // are written; the wait ends once there are three lines, and gives up at the limit
                // of 10.
                Assert.True(TestProgram.PumpUntil(() => File.Exists(output) && File.ReadAllLines(output).Length == 3, 10));
                // The order and values prove the replacement: server, then port, then the quoted
                // name.
                Assert.Equal(new[] { "web01.corp.local", "3390", "Web server" }, File.ReadAllLines(output));
                // A started application shows no message box.
                Assert.Empty(m_Messages);
            });
        }

        /// <summary>
        /// Exports connections to XML and CSV and applications to their own file, then imports the
        /// XML into another folder and the applications after deleting the original.
        /// </summary>
        [Fact]
        public void Export_ConnectionsAsVreAndCsv_ExternalApplicationsAsVra_AndImportBack()
        {
            string vre = Path.Combine(m_Folder, "connections.vre");
            string csv = Path.Combine(m_Folder, "connections.csv");
            string vra = Path.Combine(m_Folder, "apps.vra");
            // Kept outside the callback, so the checks after the program ends can find the
            // credential and the connection.
            int credId = 0, webId = 0;

            RunModule((desktop, tree) =>
            {
                // The credential is attached to the connection, so the test can check the exports
                // and the rename leave that link in place.
                credId = TestProgram.Store(store => store.AddNewCredential(0, new CredentialsParams { Name = "Admin", PasswordPrompt = true }));
                webId = AddConnection(AddFolder(0, "Datacenter"), "Web server", "web01.corp.local", "3390");
                // Store takes a function with a result, hence the return 0 here and in the other
                // writes.
                TestProgram.Store(store => { ConnectionParams web = store.GetConnection(webId); web.SecurityParams.CredentialsId = credId; store.SetConnection(webId, web); return 0; });
                // The target folder for the XML import, made beforehand and empty.
                AddFolder(0, "From VRE");
                int appId = AddExternalApplication("Ping", "ping", "%ComputerName%");
                tree.RefreshTree();

                // OnExport is called for both files with the tree's selection deciding what it
                // writes: connections under the Connections root, applications under the External
                // Applications root.
                Select(tree, "Connections");
                Answering(desktop, () => MenuHandler.OnExport(vre));
                Answering(desktop, () => MenuHandler.OnCSVExport(csv));
                Select(tree, "External Applications");
                Answering(desktop, () => MenuHandler.OnExport(vra));
                // The exports change no live item: the application keeps its id, and a save of the connection (a rename) its credential.
                Assert.Equal(appId, TestProgram.Store(store => store.GetSubExternalApps(0).Single().Id));
                // An unchanged save of the connection, whose credential link is checked at the
                // end.
                TestProgram.Store(store => { store.SetConnection(webId, store.GetConnection(webId)); return 0; });

                // The XPath finds the Connection element by its ConnectionName child; ?. turns a
                // missing element into null, so the assertion fails instead of throwing.
                Assert.Equal("web01.corp.local", ReadXml(vre).SelectSingleNode("//Connection[ConnectionName='Web server']/ServerName")?.InnerText);
                // One quoted, semicolon-separated row per connection, with name, server, protocol
                // and port, and the folder name last.
                Assert.Equal(new[] { "\"Web server\";\"web01.corp.local\";\"\";\"\";\"RDP\";\"3390\";\"Datacenter\"" }, File.ReadAllLines(csv));

                // Back into another folder, and the application deleted and imported again. (The CSV
                // import reads through the Jet OLE DB text driver, which only Windows has.)
                Select(tree, "Connections", "From VRE");
                // The import recreates the Datacenter folder inside the selected From VRE folder,
                // as the nested lookup at the end shows.
                Answering(desktop, () => MenuHandler.OnImport(vre, false, true));
                // With the original deleted, Assert.Single at the end proves the import added the
                // application exactly once.
                TestProgram.Store(store => { store.DeleteExternalApplication(appId); return 0; });
                Select(tree, "External Applications");
                Answering(desktop, () => MenuHandler.OnImport(vra, true, true));
            });

            // The imports run last, so their two confirmations follow three earlier messages; the
            // comparison also requires that there are exactly five.
            Assert.Equal(new[] { "The connections were imported successfully.", "The external applications were imported successfully." }, m_Messages.Skip(3));
            Read(store =>
            {
                // The path From VRE ▸ Datacenter shows the imported folder structure was kept
                // below the chosen folder.
                ConnectionParams imported = Assert.Single(store.GetSubConnections(SubFolder(store, SubFolder(store, 0, "From VRE"), "Datacenter")));
                Assert.Equal("Web server", imported.GeneralParams.ConnectionName);
                Assert.Equal("web01.corp.local", imported.GeneralParams.ServerName);
                Assert.Equal("3390", imported.RDPParams.Port);
                ExternalAppParams app = Assert.Single(store.GetSubExternalApps(0));
                Assert.Equal("Ping", app.DisplayName);
                Assert.Equal("%ComputerName%", app.Arguments);
                Assert.Equal(credId, store.GetConnection(webId).SecurityParams.CredentialsId);
                return 0;
            });
        }

        /// <summary>
        /// Backs up the whole configuration, changes it, and restores the backup through the
        /// password dialog.
        /// </summary>
        [Fact]
        public void BackupAndRestore_TheWholeConfigurationThroughAPasswordProtectedFile()
        {
            string vrb = Path.Combine(m_Folder, "config.vrb");

            RunModule((desktop, tree) =>
            {
                AddConnection(AddFolder(0, "Datacenter"), "Web server", "web01.corp.local", "3390");
                AddExternalApplication("Ping", "ping", "%ComputerName%");
                // The password dialog during the backup gets Password, since m_Passwords is empty
                // here.
                Answering(desktop, () => MenuHandler.OnBackup(vrb, false));
                // The server name does not appear in the file's text, so the backup does not hold
                // it in plain form.
                Assert.DoesNotContain("web01", File.ReadAllText(vrb));

                // Changed after the backup, then restored (the warning answered Yes); a wrong password is asked again.
                AddConnection(0, "Mail server", "mail01.corp.local", "3389");
                // The first restore password dialog gets "Wrong"; the program says so and asks
                // again, and the second dialog gets Password.
                m_Passwords.Enqueue("Wrong");
                Answering(desktop, () => MenuHandler.OnRestore(vrb, false));

                // After the restore the tree shows only the backed-up folder; the Mail server
                // added after the backup is gone.
                Assert.Equal(new[] { "Datacenter" }, Node(tree, "Connections").Nodes.Cast<TreeNode>().Select(n => n.Text));
            });

            // The exact order shows the warning came before the password prompt and that a single
            // wrong try was allowed.
            Assert.Equal(new[] { "The backup was completed successfully.", "The restore replaces all current data. Do you want to continue?",
                "The password is wrong.", "The restore was completed successfully." }, m_Messages);
            Read(store =>
            {
                // No connection directly under the root is left, so the restore replaced data
                // rather than merging it.
                Assert.Empty(store.GetSubConnections(0));
                ConnectionParams restored = Assert.Single(store.GetSubConnections(SubFolder(store, 0, "Datacenter")));
                Assert.Equal("web01.corp.local", restored.GeneralParams.ServerName);
                Assert.Equal("Ping", Assert.Single(store.GetSubExternalApps(0)).DisplayName);
                return 0;
            });
        }

        /// <summary>
        /// Restores an XML backup that lacks the root folder, then a foreign XML connection list
        /// whose version reads 1.3, under a German culture.
        /// </summary>
        [Fact]
        public void Restore_ABackupWithoutTheConnectionRoot_AndAnMRemoteListOnACommaLocale()
        {
            string vrb = Path.Combine(m_Folder, "noroot.vrb");
            string mRemote = Path.Combine(m_Folder, "mRemote.xml");
            // One SSH2 connection on port 2222, which has to land in the SSH parameters.
            File.WriteAllText(mRemote, "<Connections Name=\"Connections\" ConfVersion=\"1.3\"><Node Name=\"Mail server\" Type=\"Connection\" Descr=\"\" Hostname=\"mail01.corp.local\" Protocol=\"SSH2\" PuttySession=\"Default Settings\" Port=\"2222\" Username=\"\" Domain=\"\" Password=\"\" /></Connections>");

            RunModule((desktop, tree) =>
            {
                // A backup file whose root folders are absent, as the restore allows for an XML source.
                Answering(desktop, () =>
                {
                    // A separate store written straight into the backup file; only the folder and
                    // connection added here are in it.
                    XMLStoreProvider backup = new XMLStoreProvider(vrb, true, true);
                    backup.OpenConnection();
                    ConnectionParams conn = new ConnectionParams();
                    conn.GeneralParams.ConnectionName = "Web server";
                    conn.GeneralParams.ServerName = "web01.corp.local";
                    // AddNewFolder returns the new folder's id, under which the connection goes.
                    backup.AddNewConnection(backup.AddNewFolder(0, new FolderParams { Name = "Datacenter" }), conn);
                    backup.CloseConnection();
                });
                // The restore reads the file without a root folder, and the tree then shows the
                // Datacenter folder.
                Answering(desktop, () => MenuHandler.OnRestore(vrb, false));
                Assert.Equal(new[] { "Datacenter" }, Node(tree, "Connections").Nodes.Cast<TreeNode>().Select(n => n.Text));

                // The version 1.3 of an mRemote list is read as 1.3, not 13, where the comma is the decimal separator.
                System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                // de-DE uses a comma as its decimal separator; finally puts the thread's culture
                // back, so the later code and tests run as before.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try
                {
                    Answering(desktop, () => MenuHandler.OnRestore(mRemote, false));
                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
                // The list replaced the restored backup entirely: only Mail server is left at the
                // top.
                Assert.Equal(new[] { "Mail server" }, Node(tree, "Connections").Nodes.Cast<TreeNode>().Select(n => n.Text));
            });

            Assert.Equal(new[] { "The restore replaces all current data. Do you want to continue?", "The restore was completed successfully.",
                "The restore replaces all current data. Do you want to continue?", "The restore was completed successfully." }, m_Messages);
            Read(store =>
            {
                // After restoring the list the root folder exists in the store.
                Assert.NotNull(store.GetFolder(0));
                ConnectionParams restored = Assert.Single(store.GetSubConnections(0));
                Assert.Equal("mail01.corp.local", restored.GeneralParams.ServerName);
                // The port went into SSHParams because the list's protocol is SSH2.
                Assert.Equal("2222", restored.SSHParams.Port);
                return 0;
            });
        }

        /// <summary>
        /// Fills the history, filters it in the History view, exports the filtered view to CSV and
        /// clears everything.
        /// </summary>
        [Fact]
        public void History_FiltersExportsAsCsvAndClears()
        {
            string csv = Path.Combine(m_Folder, "history.csv");

            RunModule((desktop, tree) =>
            {
                // AddNewHistoryItem takes the connection's parameters, so a copy is built with the
                // stored id and the same name and server.
                ConnectionParams web = new ConnectionParams();
                web.Id = AddConnection(0, "Web server", "web01.corp.local", "3390");
                web.GeneralParams.ConnectionName = "Web server";
                web.GeneralParams.ServerName = "web01.corp.local";
                ConnectionParams mail = new ConnectionParams();
                mail.Id = AddConnection(0, "Mail server", "mail01.corp.local", "3389");
                mail.GeneralParams.ConnectionName = "Mail server";
                mail.GeneralParams.ServerName = "mail01.corp.local";
                TestProgram.Store(store =>
                {
                    // One hour apart, the web entry being the older.
                    store.AddNewHistoryItem(web, false, DateTime.Now.AddHours(-1), "CLIENT07");
                    store.AddNewHistoryItem(mail, false, DateTime.Now, "CLIENT07");
                    return 0;
                });

                // The menu text includes its & mnemonic.
                TestProgram.ClickAdministration(desktop, "&History");
                HistoryControl history = (HistoryControl)TestProgram.Field(MenuHandler.ConnectionUserControl, "m_HistoryControl");
                // The view is shown asynchronously; PumpUntil waits for it with a limit of 5.
                Assert.True(TestProgram.PumpUntil(() => history.Visible, 5));
                DataGridView grid = Control<DataGridView>(history, "dataGridViewX1");
                Assert.Equal(2, grid.Rows.Count);

                // Typing the filter text alone updates the grid, leaving only the mail server's
                // row.
                Control<TextBox>(history, "m_tbConnNameFilter").Text = "mail";
                Assert.Equal("Mail server", ((HistoryParams)Assert.Single(grid.Rows.Cast<DataGridViewRow>()).DataBoundItem).ConnectionName);

                // Must be set before the export, whose save dialog Answer fills with this path.
                m_SaveAs = csv;
                Answering(desktop, () => Click(Control<ButtonItem>(history, "buttonItemExport")));
                // Clearing asks for confirmation, which Answer confirms with Yes.
                Answering(desktop, () => Click(Control<ButtonItem>(history, "buttonItemDelete")));
                Assert.Empty(grid.Rows);
            });

            // The export showed no message box, so the clear question is the only one.
            Assert.Equal("Do you really want to clear the connection history?", Assert.Single(m_Messages));
            Assert.Empty(Read(store => store.GetHistory()));
            string[] exported = File.ReadAllLines(csv);
            Assert.Equal(2, exported.Length);
            // Fields are separated by semicolons; the row ends with the action, the protocol and
            // the client name given to AddNewHistoryItem.
            Assert.EndsWith(";Mail server;mail01.corp.local;Connect;;RDP;CLIENT07", exported[1]);
        }

        [Fact]
        public void ComponentsCheck_ReportsTheMissingClientsAndTheFixesThatNeedWindows()
        {
            // SSH through PuTTY, which is not installed here.
            ProfileData.SetValue(ProfileKeys.UsePuttyForSSH_Telnet, true);

            RunModule((desktop, tree) =>
            {
                // Opening the check is wrapped, as it may open message boxes.
                Answering(desktop, () => TestProgram.ClickAdministration(desktop, "&Components check"));
                ComponentCheckControl check = (ComponentCheckControl)TestProgram.Field(MenuHandler.ConnectionUserControl, "m_ComponentsCheckControl");
                Assert.True(TestProgram.PumpUntil(() => check.Visible, 5));
                // The client controls here are stand-ins of version 1.0.0.0; PuTTY is missing.
                Assert.Equal("The RDP client version 1.0.0.0 is installed, but a newer version is recommended.", Control<Control>(check, "labelXRDPDetails").Text);
                Assert.Equal("The installed ICA client version 1.0.0.0 is not supported.", Control<Control>(check, "labelXICADetails").Text);
                Assert.Equal("PuTTY was not found. SSH and Telnet connections are not available.", Control<Control>(check, "labelXSSHDetails").Text);
                // The settings file line holds the environment's own settings file path.
                Assert.Contains("Settings file: " + m_SettingsFile, Control<Control>(check, "labelXvRDDetails").Text);
                // The VNC fix button is hidden, so its handler is called directly by reflection
                // further down.
                Assert.False(Control<Control>(check, "buttonXFixVNC").Visible);

                // Fixing SSH needs the installer assembly, registering the VNC control needs Windows: both report.
                Answering(desktop, () => Control<Button>(check, "buttonXFixSSH").PerformClick());
                // The handler is private and takes sender and event arguments; the null sender is
                // not used by this check.
                Answering(desktop, () => typeof(ComponentCheckControl).GetMethod("buttonXFixVNC_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(check, new object[] { null, EventArgs.Empty }));
            });

            // Both fix attempts report, and each report begins with the same sentence.
            Assert.Equal(2, m_Messages.Count);
            Assert.All(m_Messages, message => Assert.StartsWith("The problem could not be fixed.", message));
        }

        /// <summary>
        /// A failed application start shows a message box and also adds an error entry to the
        /// Messages view.
        /// </summary>
        [Fact]
        public void Messages_ShowsWhatTheModuleReported()
        {
            RunModule((desktop, tree) =>
            {
                AddConnection(0, "Web server", "web01.corp.local", "3390");
                // The file does not exist in the test folder, so the start fails.
                int appId = AddExternalApplication("Inventory", Path.Combine(m_Folder, "missing-tool"), "%ComputerName%");
                tree.RefreshTree();
                ITreeNodeItem connection = Select(tree, "Connections", "Web server");
                Answering(desktop, () => MenuHandler.OnStartExtApp(new List<ITreeNodeItem> { connection }, appId, false));
                // The text is kept to compare it with the entry in the list.
                string reported = Assert.Single(m_Messages);
                Assert.StartsWith("The external application could not be started.", reported);

                TestProgram.ClickAdministration(desktop, "&Messages");
                MessagesControl messages = (MessagesControl)TestProgram.Field(MenuHandler.ConnectionUserControl, "m_MessagesControl");
                Assert.True(TestProgram.PumpUntil(() => messages.Visible, 5));
                ListViewItem item = Assert.Single(Control<ListView>(messages, "listViewMessages").Items.Cast<ListViewItem>());
                // The second column of the entry holds the same text as the message box, and its
                // icon index equals the Error message type.
                Assert.Equal(reported, item.SubItems[1].Text);
                Assert.Equal((int)MessageTypes.Error, item.ImageIndex);
            });
        }

        /// <summary>
        /// Changes one value on each of five settings pages, saves, reloads from the files, and
        /// checks both the dialog and the files.
        /// </summary>
        [Fact]
        public void Options_TheModulesPagesSaveAChangedValueAndReadItBack()
        {
            // Taken before the program runs, so the same profile file can be loaded again and read
            // at the end.
            string profile = ProfileData.ProfileFilePath;
            RunModule((desktop, tree) =>
            {
                InOptions(desktop, options =>
                {
                    Control<CheckBox>(Page<jalraLiaSettingsPage>(options), "checkBoxLogUserInformation").Checked = true;
                    Control<ComboBox>(Page<ApplicationSettings>(options), "comboBoxDelimiter").SelectedValue = ",";
                    Control<CheckBox>(Page<prileno.jalraLiaControls.SettingsTabs.LayoutSettings>(options), "checkBoxAcquireExtAppNameForTabTitle").Checked = true;
                    Control<NumericUpDown>(Page<MediaSettings>(options), "numericUpDownVideoFPS").Value = 12;
                    Control<TextBox>(Page<NetworkSettings>(options), "textBoxWakeOnLANPort").Text = "9";
                    ((Button)TestProgram.Field(options, "buttonOK")).PerformClick();
                });

                // Read again from the files, as at the next start.
                TestProgram.UseProfile(profile);
                // Reloads the preferences from the settings file, as a new start does; false would
                // fail the assertion.
                Assert.True(GetPreferences.LoadConfigurationFromDatabase());
                // The step only reads the values into these locals, and the assertions run after
                // the dialog has closed.
                bool logUser = false, acquireExtAppName = false;
                object delimiter = null;
                decimal fps = 0;
                string wolPort = null;
                InOptions(desktop, options =>
                {
                    logUser = Control<CheckBox>(Page<jalraLiaSettingsPage>(options), "checkBoxLogUserInformation").Checked;
                    delimiter = Control<ComboBox>(Page<ApplicationSettings>(options), "comboBoxDelimiter").SelectedValue;
                    acquireExtAppName = Control<CheckBox>(Page<prileno.jalraLiaControls.SettingsTabs.LayoutSettings>(options), "checkBoxAcquireExtAppNameForTabTitle").Checked;
                    fps = Control<NumericUpDown>(Page<MediaSettings>(options), "numericUpDownVideoFPS").Value;
                    wolPort = Control<TextBox>(Page<NetworkSettings>(options), "textBoxWakeOnLANPort").Text;
                    // Closing without OK saves nothing more.
                    options.Close();
                });
                Assert.True(logUser);
                Assert.Equal(",", delimiter);
                Assert.True(acquireExtAppName);
                Assert.Equal(12, fps);
                Assert.Equal("9", wolPort);
            });

            Assert.Empty(m_Messages);
            // The values are split between two files: the history logging and the wake-on-LAN port
            // go to the settings file's Preferences element; the delimiter, tab title option and
            // video rate go to the profile's Data element.
            XmlElement preferences = ReadXml(m_SettingsFile)["Preferences"];
            Assert.Equal("True", preferences.GetAttribute(PreferencesTypes.jalraLia_LogConsoleUserInConnectionHistory.ToString()));
            Assert.Equal("9", preferences.GetAttribute(PreferencesTypes.jalraLia_WOL_Port.ToString()));
            XmlElement profileData = ReadXml(profile)["Data"];
            Assert.Equal(",", profileData.GetAttribute(ProfileKeys.ImportExportDelimiter.ToString()));
            Assert.Equal("True", profileData.GetAttribute(ProfileKeys.AcquireExtAppNameForTabTitle.ToString()));
            Assert.Equal("12", profileData.GetAttribute(ProfileKeys.VideoRecordingFPS.ToString()));
        }

        /// <summary>
        /// A connection limit of 0, and later one of "12a", must be rejected with a warning while
        /// the dialog stays open.
        /// </summary>
        [Fact]
        public void Options_AnInvalidConnectionLimitKeepsTheDialogOpenAndSavesNothing()
        {
            RunModule((desktop, tree) =>
            {
                bool stillOpen = false;
                InOptions(desktop, options =>
                {
                    jalraLiaSettingsPage page = Page<jalraLiaSettingsPage>(options);
                    Control<CheckBox>(page, "checkBoxLogUserInformation").Checked = true;
                    Control<TextBox>(page, "textBoxConnLimit").Text = "0";
                    ((Button)TestProgram.Field(options, "buttonOK")).PerformClick();
                    // Read right after OK: the dialog is still visible, so OK did not close it.
                    stillOpen = options.Visible;
                    options.Close();
                });
                Assert.True(stillOpen);
            });

            Assert.Equal("Please enter a valid number.", Assert.Single(m_Messages));
            // The checkbox changed in the same step was not written either, so the rejected OK
            // saved nothing.
            Assert.False(ReadXml(m_SettingsFile)["Preferences"].HasAttribute(PreferencesTypes.jalraLia_LogConsoleUserInConnectionHistory.ToString()));

            // Pasted text that is no number gets the same warning.
            m_Messages.Clear();
            // A fresh program start from the same folder is needed before the next RunModule.
            TestProgram.StartBeforeTheLicenceCheck(m_Folder);
            TestProgram.PassTheLicenceCheck();
            RunModule((desktop, tree) => InOptions(desktop, options =>
            {
                // The text has digits but is no number as a whole; it gets the same single
                // warning.
                Control<TextBox>(Page<jalraLiaSettingsPage>(options), "textBoxConnLimit").Text = "12a";
                ((Button)TestProgram.Field(options, "buttonOK")).PerformClick();
                Assert.True(options.Visible);
                options.Close();
            }));
            Assert.Equal("Please enter a valid number.", Assert.Single(m_Messages));
        }

        /// <summary>
        /// Sets tab titles, thumbnail size, history cleanup and a connection limit, then checks
        /// after a restart that they take effect.
        /// </summary>
        [Fact]
        public void Options_TheRemoteDesktopPagesSettingsActAfterTheNextStart()
        {
            // Port 0 lets the system pick a free port; the listener on loopback gives the RDP
            // connection something to reach.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int connId = 0;
            RunModule((desktop, tree) =>
            {
                connId = AddConnection(0, "Web server", "127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port.ToString());
                // An entry 40 days old, older than the 30-day limit set below.
                TestProgram.Store(store => { store.AddNewHistoryItem(store.GetConnection(connId), false, DateTime.Now.AddDays(-40), "CLIENT07"); return 0; });
                InOptions(desktop, options =>
                {
                    jalraLiaSettingsPage page = Page<jalraLiaSettingsPage>(options);
                    Control<CheckBox>(page, "checkBoxShowProtocolOnTab").Checked = true;
                    // The index is the Large value of ThumbnailSize.
                    Control<ComboBox>(page, "m_cbThumbnailSize").SelectedIndex = (int)ThumbnailSize.Large;
                    Control<CheckBox>(page, "checkBoxCHOlderThan").Checked = true;
                    Control<TextBox>(page, "textBoxCHOlder").Text = "30";
                    // With a limit of 2, the third of three connects further down is refused.
                    Control<TextBox>(page, "textBoxConnLimit").Text = "2";
                    ((Button)TestProgram.Field(options, "buttonOK")).PerformClick();
                });
            });

            // The next start, from the files.
            TestProgram.StartBeforeTheLicenceCheck(m_Folder);
            TestProgram.PassTheLicenceCheck();
            RunModule((desktop, tree) =>
            {
                // The 40-day entry was removed at the start, because it is older than 30 days.
                Assert.Empty(Read(store => store.GetHistory()));
                InOptions(desktop, options =>
                {
                    Assert.True(Control<CheckBox>(Page<jalraLiaSettingsPage>(options), "checkBoxShowProtocolOnTab").Checked);
                    // The same option appears on two pages, and both show it on after the restart.
                    Assert.True(Control<CheckBox>(Page<prileno.jalraLiaControls.SettingsTabs.LayoutSettings>(options), "checkBoxShowProtocolOnTab").Checked);
                    options.Close();
                });
                OverviewControl overview = (OverviewControl)TestProgram.Field(MenuHandler.ConnectionUserControl, "m_OverviewControl");
                // Large thumbnails are 256 pixels wide in the overview's image list.
                Assert.Equal(256, Control<ListView>(overview, "lvThumbnails").LargeImageList.ImageSize.Width);
                Assert.True(Control<ToolStrip>(overview, "toolStripMain").Enabled);

                // Three connects in a row with a limit of 2: two documents open and one message is
                // shown.
                Answering(desktop, () => { for (int i = 0; i < 3; i++) MenuHandler.ConnectionManager.Connect(connId); });
                // The tab title carries the protocol, because the protocol-on-tab option was
                // saved.
                Assert.Equal(new[] { "Web server (RDP)", "Web server (RDP)" }, MenuHandler.ConnectionManager.ConnectionDocuments.Select(doc => doc.Title));
                // The sessions are closed before the program ends and the listener stops.
                MenuHandler.ConnectionManager.DisconnectAll();
            });
            server.Stop();
            Assert.Equal("No more connections can be opened.", Assert.Single(m_Messages));
        }

        /// <summary>
        /// Deletes, edits and adds custom icons on the icon page of Options, then checks what the
        /// store holds.
        /// </summary>
        [Fact]
        public void IconAdministration_AddsEditsAndDeletesCustomIconsOfTheStore()
        {
            RunModule((desktop, tree) =>
            {
                IconParams old = new IconParams();
                old.Name = "Old";
                IconParams kept = new IconParams();
                kept.Name = "Test";
                // SetIcons gives the store exactly these two icons.
                TestProgram.Store(store => { store.SetIcons(new List<IconParams> { old, kept }); return 0; });

                // Each action is its own step, so a selection or click and the windows it opens
                // finish before the next one; the first step brings the icon tab forward.
                InOptions(desktop,
                    options => ((TabControl)TestProgram.Field(options, "tabControlPreferences")).SelectedTab = (TabPage)Page<IconAdministration>(options).Parent,
                    options => Select(Control<ListView>(Page<IconAdministration>(options), "listViewEx1"), "Old"),
                    options => Click(Control<ButtonItem>(Page<IconAdministration>(options), "buttonItemDelete")),
                    options =>
                    {
                        Select(Control<ListView>(Page<IconAdministration>(options), "listViewEx1"), "Test");
                        // Set before the click, because the icon dialog opens modally during Click
                        // and Answer uses this right away.
                        m_IconAnswer = new[] { "Staging", "STG" };
                        Click(Control<ButtonItem>(Page<IconAdministration>(options), "buttonItemEdit"));
                    },
                    options =>
                    {
                        m_IconAnswer = new[] { "Production", "PRD" };
                        Click(Control<ButtonItem>(Page<IconAdministration>(options), "buttonItemAdd"));
                    },
                    options => ((Button)TestProgram.Field(options, "buttonOK")).PerformClick());

                List<IconParams> icons = Read(store => store.GetIcons());
                // Sorted by name, since the order in which the store returns the icons is not
                // checked.
                Assert.Equal(new[] { "Production", "Staging" }, icons.Select(icon => icon.Name).OrderBy(name => name));
                IconParams edited = icons.Single(icon => icon.Name == "Staging");
                // The edited icon keeps the id of the icon that was selected, so the edit changed
                // it in place instead of adding a new one.
                Assert.Equal(kept.Id, edited.Id);
                Assert.Equal("STG", edited.Text);
                Assert.Equal("PRD", icons.Single(icon => icon.Name == "Production").Text);
            });
            Assert.Empty(m_Messages);
        }
    }
}
