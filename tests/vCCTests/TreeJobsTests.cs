/*
 * Drives jobs on the tree of the desktop that the program builds in file mode: creating, renaming,
 * deleting, copying, moving, sorting, refreshing, finding and editing items through the tree's
 * handlers, its context menu, its keys and the desktop's menus. Each test seeds the settings file
 * through Seed, then calls Run, which shows the desktop and hands the test the desktop and its
 * first TopicTreeViewControl. The tree loads what the file holds when the desktop loads, so
 * seeding has to come before Run. Modal dialogs are answered by callbacks passed to
 * TestProgram.RunWithModalWindows, which closes and records any window a callback does not take.
 * Once Run returns the desktop is disposed, and the outcome is read from the settings file through
 * a second XMLStoreProvider.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Providers;
using prileno.jalraLiaControls.DockControls;
using prileno.jalraLiaControls.TabPages;
using prileno.vCCAPI;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Dialogs;
using prileno.vCCCommonLib.Factory;
using prileno.vCCDesktop;
using prileno.vCCDesktopFrontend.Controls;
using prileno.vSIT2;
using Xunit;

namespace vCCTests
{
    /// <summary>
    /// Jobs on the tree and its items (jobs.md section E), driven through the handlers of the
    /// host tree, of the module's context menu and of the module's menu, on the desktop that Main
    /// builds in file mode; the outcome is read back from the settings file and the tree.
    /// </summary>
    public class TreeJobsTests : OnAFileEnvironment
    {
        #region Helpers

        /// <summary>
        /// Items already in the settings file when the program starts (all under the roots, id 0).
        /// </summary>
        private void Seed(Action<XMLStoreProvider> seed)
        {
            // Seed goes through Read, so it writes with its own XMLStoreProvider opened and closed
            // on the settings file. The lambda returns null only because Read needs a result type.
            Read<object>(store => { seed(store); return null; });
        }

        /// <summary>
        /// Only the name and the type are set; every other property keeps the value the
        /// FolderParams constructor gives it. The tests put ConnectionFolder folders under
        /// "Connections" and CredFolder folders under "Credentials".
        /// </summary>
        private static FolderParams Folder(string name, FolderTypes type)
        {
            FolderParams folder = new FolderParams();
            folder.Name = name;
            folder.FolderType = type;
            return folder;
        }

        /// <summary>
        /// GeneralParams is used right after construction, so the ConnectionParams constructor has
        /// to create it; the protocol parameters keep their defaults.
        /// </summary>
        private static ConnectionParams Connection(string name, string serverName)
        {
            ConnectionParams conn = new ConnectionParams();
            conn.GeneralParams.ConnectionName = name;
            conn.GeneralParams.ServerName = serverName;
            return conn;
        }

        /// <summary>
        /// Walks the path from the tree view's top-level nodes, one text per level. Node(tree,
        /// "Connections", "Datacenter") finds the root "Connections", then its child "Datacenter".
        /// Single throws if a text is missing or appears twice at a level, and an empty path
        /// returns null. The tests look nodes up again after each job instead of holding them,
        /// because jobs can rebuild branches.
        /// </summary>
        private static TreeNode Node(TopicTreeViewControl tree, params string[] path)
        {
            TreeNodeCollection nodes = tree.TreeViewDataItems.Nodes;
            TreeNode node = null;
            foreach (string text in path)
            {
                node = nodes.Cast<TreeNode>().Single(n => n.Text == text);
                nodes = node.Nodes;
            }
            return node;
        }

        /// <summary>
        /// Gives the texts of the direct children in tree order, so the equality checks on them
        /// also check order; MoveDown relies on this.
        /// </summary>
        private static string[] Children(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>
        /// Looks the handler up by name only, so an overloaded name throws AmbiguousMatchException
        /// and an unknown name throws NullReferenceException. An exception inside the handler
        /// reaches the test wrapped in TargetInvocationException.
        /// </summary>
        private static void Invoke(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// Selects the node and opens the tree's context menu on it, as a right click does.
        /// </summary>
        private static ContextMenuStrip ContextMenu(TopicTreeViewControl tree, TreeNode node)
        {
            // The popup handler below is called directly, not through a right click, so the
            // selection it works on has to be set first.
            tree.FirstSelectedNode = node;
            ContextMenuStrip menu = (ContextMenuStrip)TestProgram.Field(tree, "contextMenuStrip1");
            // The strip is passed as its own sender and is never shown. Its items stay reachable
            // through the returned strip, where the tests click them with PerformClick.
            Invoke(tree, "ContextMenu_Popup", menu, EventArgs.Empty);
            return menu;
        }

        /// <summary>
        /// Selects the node and presses the keys in the tree.
        /// </summary>
        private static void Press(TopicTreeViewControl tree, TreeNode node, Keys keys)
        {
            // Selection first, because the key goes to the tree's selection, as after a click.
            tree.FirstSelectedNode = node;
            // The key is sent to the inner TreeViewDataItems, not to the user control.
            // TestProgram.Press first offers it to that control's PreProcessControlMessage and
            // then to its WndProc.
            TestProgram.Press(tree.TreeViewDataItems, keys);
        }

        /// <summary>
        /// Matches the text as it stands, mnemonic '&amp;' included, e.g. "&amp;Copy". Single fails
        /// when no entry or several entries carry that text.
        /// </summary>
        private static ToolStripItem MenuItem(ToolStripItemCollection items, string text)
        {
            return items.Cast<ToolStripItem>().Single(i => i.Text == text);
        }

        /// <summary>
        /// Context menu ▸ New ▸ kind on the node; fill answers the module's dialog. Returns the
        /// windows nobody answered.
        /// </summary>
        private static List<string> New(Desktop desktop, TopicTreeViewControl tree, TreeNode parent, string kind, Func<Form, bool> fill)
        {
            // The context menu is prepared for the parent first; the kinds then offered under the
            // "newToolStripMenuItem" submenu (e.g. "Folder", "Connection") are the ones clicked.
            ContextMenu(tree, parent);
            ToolStripMenuItem newItem = (ToolStripMenuItem)TestProgram.Field(tree, "newToolStripMenuItem");
            // PerformClick on the entry does not return until the modal dialog closes. The click
            // therefore runs inside RunWithModalWindows, whose timer hands each open window except
            // the desktop to fill.
            List<string> unexpected = TestProgram.RunWithModalWindows(fill, desktop, () => MenuItem(newItem.DropDownItems, kind).PerformClick());
            // After the dialogs close, the tree may still be adding the new nodes while
            // m_CreateNodesActive is set. The wait, 60 seconds by default, lets the next Node
            // lookup see the new item; on timeout the assertion fails.
            Assert.True(TestProgram.PumpUntil(() => !(bool)TestProgram.Field(tree, "m_CreateNodesActive")));
            return unexpected;
        }

        /// <summary>
        /// Context menu ▸ Properties on the node; edit answers the module's dialog. Returns the
        /// windows nobody answered.
        /// </summary>
        private static List<string> Properties(Desktop desktop, TopicTreeViewControl tree, TreeNode node, Func<Form, bool> edit)
        {
            // The Properties entry is found by its Tag "PROPERTIES", not by its text.
            ToolStripItem properties = ContextMenu(tree, node).Items.Cast<ToolStripItem>().Single(i => "PROPERTIES".Equals(i.Tag));
            return TestProgram.RunWithModalWindows(edit, desktop, () => properties.PerformClick());
        }

        /// <summary>
        /// Types the text into the form's box of that name.
        /// </summary>
        private static void Type(Control form, string box, string text)
        {
            // Searches the form's nested controls and takes the first match; the cast throws if
            // that control is not a TextBox. Focusing the box first makes the later move of focus
            // to OK a real leave from this box.
            TextBox textBox = (TextBox)form.Controls.Find(box, true).First();
            textBox.Focus();
            textBox.Text = text;
        }

        /// <summary>
        /// A click on OK: the button takes the focus (the page last edited takes its values) and is pressed.
        /// </summary>
        private static bool PressOK(Form form)
        {
            // The OK button, found by its name m_bOK, takes the focus before the click so that the
            // page last edited takes its values. Returning true lets PressOK serve as a callback's
            // answer that the window was taken.
            Button ok = (Button)form.Controls.Find("m_bOK", true).Single();
            ok.Focus();
            ok.PerformClick();
            return true;
        }

        /// <summary>
        /// A click on a menu or toolbar entry of the desktop.
        /// </summary>
        private static void Click(object desktopOrItem, string buttonField = null)
        {
            // Without buttonField, desktopOrItem is the DotNetBar item itself; with it, the item
            // is read from that field of the desktop. The non-public "View" property gives the
            // ToolStripItem that carries the click.
            object button = buttonField == null ? desktopOrItem : TestProgram.Field(desktopOrItem, buttonField);
            ToolStripItem view = (ToolStripItem)button.GetType().GetProperty("View", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(button);
            view.PerformClick();
        }

        /// <summary>
        /// The program of the test's file environment, behind the licence check, with its tree.
        /// </summary>
        private void Run(Action<Desktop, TopicTreeViewControl> test)
        {
            // The tree is the first TopicTreeViewControl that a depth-first search of the
            // desktop's controls finds. RunDesktop makes an exception on the UI thread fail the
            // test, both before the test body runs and after it.
            TestProgram.RunDesktop(desktop => test(desktop, TestProgram.FindFirst<TopicTreeViewControl>(desktop)));
        }

        /// <summary>
        /// Context menu ▸ Rename on the node, the new name typed into the label and confirmed.
        /// </summary>
        private static void Rename(TopicTreeViewControl tree, TreeNode node, string newName)
        {
            // The popup runs for the node being renamed, so "&Rename" works on it.
            ContextMenuStrip menu = ContextMenu(tree, node);
            MenuItem(menu.Items, "&Rename").PerformClick();
            // The rename entry has to put the node into label editing; the rest of this method
            // depends on that.
            Assert.True(node.IsEditing);
            // The tree view's only TextBox child is taken as the label editor; Single fails if
            // there is none or more than one.
            TextBox edit = tree.TreeViewDataItems.Controls.OfType<TextBox>().Single();
            edit.Text = newName;
            // EndEdit(false) commits rather than cancels, so the text typed into the editor
            // becomes the node's new name.
            node.EndEdit(false);
        }

        /// <summary>
        /// Answers a message box with the button of that result.
        /// </summary>
        private static bool Answer(Form form, DialogResult answer)
        {
            // A button matches by its DialogResult or by its text with the '&' removed, compared
            // with the enum's name: DialogResult.Yes matches "&Yes" through "Yes". Without a match
            // it returns false, and RunWithModalWindows then closes and records the window.
            Button button = AllControls(form).OfType<Button>().FirstOrDefault(b => b.DialogResult == answer || b.Text.Replace("&", "") == answer.ToString());
            if (button == null)
                return false;
            button.PerformClick();
            return true;
        }

        /// <summary>
        /// The mouse pointer over the node.
        /// </summary>
        private static void PointAt(TopicTreeViewControl tree, TreeNode node)
        {
            // Places the real pointer 4 pixels inside the node's left edge, at half its height: a
            // node with Top 40 and Height 16 gets y = 48, and that client point is turned into
            // screen coordinates. The MouseDown and DragOver calls in the tests pass zero
            // coordinates, so the pointer's real position is what puts the node under them.
            Cursor.Position = tree.TreeViewDataItems.PointToScreen(new System.Drawing.Point(node.Bounds.Left + 4, node.Bounds.Top + node.Bounds.Height / 2));
            // Waits up to 5 seconds until a hit test at the pointer's position finds this node,
            // since the pointer moves asynchronously.
            Assert.True(TestProgram.PumpUntil(() => tree.TreeViewDataItems.GetNodeAt(tree.TreeViewDataItems.PointToClient(Control.MousePosition)) == node, 5));
        }

        /// <summary>
        /// Yields every nested control lazily, depth first, each control before its own children,
        /// and never the parent itself.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in AllControls(control))
                    yield return child;
            }
        }

        #endregion

        /// <summary>
        /// Creates one item of each of four kinds through Context menu ▸ New. Each Assert.Empty
        /// means every window that appeared was taken by its callback.
        /// </summary>
        [Fact]
        public void New_CreatesAFolderAConnectionACredentialAndAnExternalApplicationInTheSettingsFile()
        {
            Run((desktop, tree) =>
            {
                // The folder dialog: a name typed and OK pressed.
                Assert.Empty(New(desktop, tree, Node(tree, "Connections"), "Folder", form =>
                {
                    Type(form, "m_tbName", "Datacenter");
                    return PressOK(form);
                }));
                Assert.Empty(New(desktop, tree, Node(tree, "Connections", "Datacenter"), "Connection", form =>
                {
                    // The timer calls this callback on each tick while the wizard is open,
                    // possibly more than once per page. On the first page it chooses rbItem;
                    // otherwise it types the name and computer name. Each call presses Next once,
                    // and typing the same text again does no harm.
                    DialogWizardTemplate wizard = (DialogWizardTemplate)form;
                    Control page1 = form.Controls.Find("ConnectionWizardPage1", true).Single();
                    if (page1.Visible)
                        ((RadioButton)page1.Controls.Find("rbItem", true).Single()).Checked = true;
                    else
                    {
                        Type(form, "txtName", "Web server");
                        Type(form, "txtComputerName", "web01.corp.local");
                    }
                    wizard.buttonNext.PerformClick();
                    return true;
                }));
                // The password goes into both the password box and the confirmation box, so the
                // two agree.
                Assert.Empty(New(desktop, tree, Node(tree, "Credentials"), "Shared credential", form =>
                {
                    Type(form, "m_tbName", "Domain admin");
                    Type(form, "m_tbUserName", "administrator");
                    Type(form, "m_tbPassword", "S3cret!");
                    Type(form, "m_tbConfPassword", "S3cret!");
                    return PressOK(form);
                }));
                Assert.Empty(New(desktop, tree, Node(tree, "External Applications"), "External application", form =>
                {
                    Type(form, "m_tbName", "PuTTY");
                    Type(form, "m_tbFileName", "putty.exe");
                    return PressOK(form);
                }));

                // Each new item appears as the only child of the node it was created on.
                Assert.Equal(new[] { "Web server" }, Children(Node(tree, "Connections", "Datacenter")));
                Assert.Equal(new[] { "Domain admin" }, Children(Node(tree, "Credentials")));
                Assert.Equal(new[] { "PuTTY" }, Children(Node(tree, "External Applications")));
            });

            // Items at the top level have parent id 0. The connection is then looked for under the
            // stored folder's Id.
            FolderParams folder = Assert.Single(Read(store => store.GetSubFolders(0, FolderTypes.ConnectionFolder)));
            Assert.Equal("Datacenter", folder.Name);
            ConnectionParams conn = Assert.Single(Read(store => store.GetSubConnections(folder.Id)));
            Assert.Equal("Web server", conn.GeneralParams.ConnectionName);
            Assert.Equal("web01.corp.local", conn.GeneralParams.ServerName);
            CredentialsParams creds = Assert.Single(Read(store => store.GetSubCredentials(0)));
            Assert.Equal("Domain admin", creds.Name);
            Assert.Equal("administrator", creds.UserName);
            // The password is compared after GetClearTextPassword turns the stored value back;
            // Private is false because the kind chosen was "Shared credential".
            Assert.Equal("S3cret!", vSecureIT2.GetClearTextPassword(creds.Password));
            Assert.False(creds.Private);
            ExternalAppParams app = Assert.Single(Read(store => store.GetSubExternalApps(0)));
            Assert.Equal("PuTTY", app.DisplayName);
            Assert.Equal("putty.exe", app.FileName);
        }

        /// <summary>
        /// Checks that the folder dialog stays open after the message about an empty name, and that
        /// the corrected name is the one stored.
        /// </summary>
        [Fact]
        public void NewFolder_StaysOpenAfterItsMessageOnAnEmptyNameAndStoresTheCorrectedName()
        {
            Run((desktop, tree) =>
            {
                // seen records the steps in order, and its count drives the callback: 0 means the
                // first visit, 2 means the message has been answered.
                List<string> seen = new List<string>();
                Assert.Empty(New(desktop, tree, Node(tree, "Connections"), "Folder", form =>
                {
                    // MessageBoxForm is the type of the message box's window; its text is read
                    // from the non-public field msgbox_text.
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        seen.Add((string)TestProgram.Field(form, "msgbox_text"));
                        return Answer(form, DialogResult.OK);
                    }
                    if (seen.Count == 0)
                    {
                        // OK on an empty name, pressed after this turn so that the message can be answered.
                        Type(form, "m_tbName", "");
                        seen.Add("empty");
                        // OK is posted through BeginInvoke so this tick can finish first.
                        // RunWithModalWindows skips ticks while busy is set, so a message box
                        // opened modally inside this tick could never be answered.
                        form.BeginInvoke(new MethodInvoker(() => PressOK(form)));
                    }
                    else if (seen.Count == 2)
                    {
                        seen.Add("corrected");
                        Type(form, "m_tbName", "Datacenter");
                        PressOK(form);
                    }
                    return true;
                }));
                // The expected order: the empty name, the message's text, then the corrected name.
                Assert.Equal(new[] { "empty", "The name '' is too short. The minimum length is 1 characters.", "corrected" }, seen);
            });
            // Only the corrected folder reaches the file; the attempt with the empty name stored
            // nothing.
            Assert.Equal("Datacenter", Assert.Single(Read(store => store.GetSubFolders(0, FolderTypes.ConnectionFolder))).Name);
        }

        /// <summary>
        /// Renames one item of each kind seeded below, through the label editor, and reads the new
        /// names back from the file.
        /// </summary>
        [Fact]
        public void Rename_StoresTheNewNameOfEachKindOfItem()
        {
            Seed(store =>
            {
                int folderId = store.AddNewFolder(0, Folder("Datacenter", FolderTypes.ConnectionFolder));
                store.AddNewConnection(folderId, Connection("Web server", "web01.corp.local"));
                CredentialsParams creds = new CredentialsParams();
                creds.Name = "Domain admin";
                creds.Password = vSecureIT2.SetClearTextPassword("S3cret!");
                store.AddNewCredential(0, creds);
                ExternalAppParams app = new ExternalAppParams();
                app.DisplayName = "PuTTY";
                store.AddNewExternalApplication(0, app);
            });
            Run((desktop, tree) =>
            {
                Rename(tree, Node(tree, "Connections", "Datacenter"), "Rack 4");
                // The path already uses "Rack 4", so the folder's rename must have changed its
                // node's text in place.
                Rename(tree, Node(tree, "Connections", "Rack 4", "Web server"), "Web frontend");
                Rename(tree, Node(tree, "Credentials", "Domain admin"), "Administrator");
                Rename(tree, Node(tree, "External Applications", "PuTTY"), "SSH client");
                Assert.Equal(new[] { "Web frontend" }, Children(Node(tree, "Connections", "Rack 4")));
            });

            FolderParams folder = Assert.Single(Read(store => store.GetSubFolders(0, FolderTypes.ConnectionFolder)));
            Assert.Equal("Rack 4", folder.Name);
            Assert.Equal("Web frontend", Assert.Single(Read(store => store.GetSubConnections(folder.Id))).GeneralParams.ConnectionName);
            CredentialsParams creds = Assert.Single(Read(store => store.GetSubCredentials(0)));
            Assert.Equal("Administrator", creds.Name);
            // Renaming a credential keeps its password.
            Assert.Equal("S3cret!", vSecureIT2.GetClearTextPassword(creds.Password));
            Assert.Equal("SSH client", Assert.Single(Read(store => store.GetSubExternalApps(0))).DisplayName);
        }

        /// <summary>
        /// The module refuses to delete a credentials folder holding another user's private
        /// credentials; in file mode every credential is the user's own, so the folder goes.
        /// </summary>
        [Fact]
        public void Delete_RemovesACredentialsFolderWithItsCredentials()
        {
            // folderId is written inside the Seed lambda and read again when the file is checked.
            int folderId = 0;
            Seed(store =>
            {
                folderId = store.AddNewFolder(0, Folder("Admins", FolderTypes.CredFolder));
                CredentialsParams creds = new CredentialsParams();
                creds.Name = "Domain admin";
                // The credential is marked private, the case the summary above describes.
                creds.Private = true;
                creds.Password = vSecureIT2.SetClearTextPassword("S3cret!");
                store.AddNewCredential(folderId, creds);
                // An unrelated connection folder shows that the delete removes only the chosen
                // branch.
                store.AddNewFolder(0, Folder("Datacenter", FolderTypes.ConnectionFolder));
            });
            Run((desktop, tree) =>
            {
                Assert.Equal(new[] { "Domain admin" }, Children(Node(tree, "Credentials", "Admins")));
                ContextMenuStrip menu = ContextMenu(tree, Node(tree, "Credentials", "Admins"));
                List<string> questions = new List<string>();
                // Progress windows are left alone, since they close by themselves, and returning
                // true keeps them from being recorded. Any other window is taken to be a question,
                // recorded and answered Yes.
                List<string> unexpected = TestProgram.RunWithModalWindows(form =>
                {
                    if (form is DialogProgessInfo)
                        return true;
                    questions.Add(form.Text);
                    return Answer(form, DialogResult.Yes);
                }, desktop, () =>
                {
                    MenuItem(menu.Items, "&Delete").PerformClick();
                    // The wait sits inside the action, so the timer keeps answering windows while
                    // the delete runs. It ends once the tree's delete flag is cleared and the tree
                    // view is enabled again.
                    Assert.True(TestProgram.PumpUntil(() => !(bool)TestProgram.Field(tree, "m_DeleteNodesActive") && tree.TreeViewDataItems.Enabled));
                });
                Assert.Empty(unexpected);
                // Exactly one question is asked for the folder and its credential together.
                Assert.Single(questions);
                Assert.Empty(Children(Node(tree, "Credentials")));
            });

            // Neither the folder nor the credential it held is left in the file, while the
            // connection folder is.
            Assert.Empty(Read(store => store.GetSubFolders(0, FolderTypes.CredFolder)));
            Assert.Empty(Read(store => store.GetSubCredentials(folderId)));
            Assert.Equal("Datacenter", Assert.Single(Read(store => store.GetSubFolders(0, FolderTypes.ConnectionFolder))).Name);
        }

        /// <summary>
        /// An item that a module deletes through the tree leaves the tree; the node selected
        /// meanwhile stays.
        /// </summary>
        [Fact]
        public void Delete_OfAnItemByTheModuleRemovesThatItemAndKeepsTheSelectedNode()
        {
            // The connection folder gives the selection somewhere to rest away from the item being
            // deleted.
            Seed(store =>
            {
                store.AddNewFolder(0, Folder("Datacenter", FolderTypes.ConnectionFolder));
                ExternalAppParams app = new ExternalAppParams();
                app.DisplayName = "PuTTY";
                store.AddNewExternalApplication(0, app);
            });
            Run((desktop, tree) =>
            {
                tree.FirstSelectedNode = Node(tree, "Connections", "Datacenter");
                // The node's Tag holds the ITreeNodeItem that a module passes to
                // DeleteTreeNodeItem.
                ITreeNodeItem putty = (ITreeNodeItem)Node(tree, "External Applications", "PuTTY").Tag;
                // Only progress windows are accepted here. A question or any other window would be
                // closed and recorded, so Assert.Empty shows that this path asks nothing.
                Assert.Empty(TestProgram.RunWithModalWindows(form => form is DialogProgessInfo, desktop, () =>
                {
                    tree.DeleteTreeNodeItem(putty);
                    Assert.True(TestProgram.PumpUntil(() => !(bool)TestProgram.Field(tree, "m_DeleteNodesActive") && tree.TreeViewDataItems.Enabled));
                }));
                Assert.Empty(Children(Node(tree, "External Applications")));
                // The selected folder node is still in the tree after the other item is gone.
                Assert.Equal(new[] { "Datacenter" }, Children(Node(tree, "Connections")));
            });

            Assert.Empty(Read(store => store.GetSubExternalApps(0)));
            Assert.Equal("Datacenter", Assert.Single(Read(store => store.GetSubFolders(0, FolderTypes.ConnectionFolder))).Name);
        }

        [Fact]
        public void CopyPasteAndDragDrop_CopyAConnectionIntoAFolderAndMoveItOut()
        {
            // The ids are captured in the seed so that the file can be read per folder afterwards.
            int datacenterId = 0, archiveId = 0, adminsId = 0;
            Seed(store =>
            {
                datacenterId = store.AddNewFolder(0, Folder("Datacenter", FolderTypes.ConnectionFolder));
                archiveId = store.AddNewFolder(0, Folder("Archive", FolderTypes.ConnectionFolder));
                adminsId = store.AddNewFolder(0, Folder("Admins", FolderTypes.CredFolder));
                // UserName, Domain and the password are set so that the copies can be checked for
                // all three.
                store.AddNewCredential(0, new CredentialsParams { Name = "admin-cred", UserName = "administrator", Domain = "CORP", Password = vSecureIT2.SetClearTextPassword("S3cret!") });
                ConnectionParams conn = Connection("Web server", "web01.corp.local");
                // A non-default port shows that protocol parameters, not only the name, travel
                // with the copy and the move.
                conn.RDPParams.Port = "3390";
                store.AddNewConnection(datacenterId, conn);
            });
            Run((desktop, tree) =>
            {
                MenuItem(ContextMenu(tree, Node(tree, "Connections", "Datacenter", "Web server")).Items, "&Copy").PerformClick();
                MenuItem(ContextMenu(tree, Node(tree, "Connections", "Archive")).Items, "&Paste").PerformClick();
                // Pasting may finish after the click, so the wait ends once the target folder
                // holds one node and the tree view is enabled.
                Assert.True(TestProgram.PumpUntil(() => Node(tree, "Connections", "Archive").Nodes.Count == 1 && tree.TreeViewDataItems.Enabled));
                // A credential copied onto a credentials folder.
                Assert.Empty(TestProgram.RunWithModalWindows(form => form is DialogProgessInfo, desktop, () =>
                {
                    MenuItem(ContextMenu(tree, Node(tree, "Credentials", "admin-cred")).Items, "&Copy").PerformClick();
                    MenuItem(ContextMenu(tree, Node(tree, "Credentials", "Admins")).Items, "&Paste").PerformClick();
                    Assert.True(TestProgram.PumpUntil(() => Node(tree, "Credentials", "Admins").Nodes.Count == 1 && tree.TreeViewDataItems.Enabled));
                    // And once more with Ctrl+C and Ctrl+V.
                    Press(tree, Node(tree, "Credentials", "admin-cred"), Keys.Control | Keys.C);
                    // The same copy and paste through Ctrl+C and Ctrl+V, sent through the key
                    // path; the second copy in the same folder is renamed, as 845 expects.
                    Press(tree, Node(tree, "Credentials", "Admins"), Keys.Control | Keys.V);
                    Assert.True(TestProgram.PumpUntil(() => Node(tree, "Credentials", "Admins").Nodes.Count == 2 && tree.TreeViewDataItems.Enabled));
                }));
                // The pastes' checks leave the module's page on the detail form that is shown.
                Assert.Contains(MenuHandler.ConnectionUserControl, AllControls(desktop));

                // Drag the original from its folder and drop it on the root.
                tree.TreeViewDataItems.ExpandAll();
                PointAt(tree, Node(tree, "Connections", "Datacenter", "Web server"));
                // ExpandAll above gives the nested node bounds that can be hit; the press is made
                // with the real pointer over the original connection.
                Invoke(tree, "m_treeViewDataItems_MouseDown", tree.TreeViewDataItems, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                PointAt(tree, Node(tree, "Connections"));
                // The data carried is the dragged node itself. Move is allowed and the effect
                // starts at None, so the Move asserted below can only have come from DragOver.
                DragEventArgs drag = new DragEventArgs(new DataObject(Node(tree, "Connections", "Datacenter", "Web server")), 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);
                Invoke(tree, "m_treeViewDataItems_DragOver", tree.TreeViewDataItems, drag);
                Assert.Equal(DragDropEffects.Move, drag.Effect);
                Invoke(tree, "m_treeViewDataItems_DragDrop", tree.TreeViewDataItems, drag);
                Assert.Empty(Children(Node(tree, "Connections", "Datacenter")));
                // The original now sits directly under the root, after the two folders.
                Assert.Equal(new[] { "Archive", "Datacenter", "Web server" }, Children(Node(tree, "Connections")));

                // Ctrl+X and Ctrl+V move the copy into the emptied folder; Alt+Enter opens a connection's properties.
                Press(tree, Node(tree, "Connections", "Archive", "Web server"), Keys.Control | Keys.X);
                Press(tree, Node(tree, "Connections", "Datacenter"), Keys.Control | Keys.V);
                Assert.True(TestProgram.PumpUntil(() => Node(tree, "Connections", "Datacenter").Nodes.Count == 1 && tree.TreeViewDataItems.Enabled));
                Assert.Empty(Children(Node(tree, "Connections", "Archive")));
                // Alt in the key data makes Press send WM_SYSKEYDOWN. The callback returns false,
                // so the dialog is closed and recorded, and keeping only the part before ':'
                // leaves its type name, which proves Alt+Enter opened the connection's properties.
                Assert.Equal(new[] { "ConnectionDialog" }, TestProgram.RunWithModalWindows(form => false, desktop,
                    () => Press(tree, Node(tree, "Connections", "Web server"), Keys.Alt | Keys.Enter)).Select(w => w.Split(':')[0]));
            });

            // The cut copy left Archive and now sits in Datacenter; the dragged original sits at
            // the top level, id 0.
            Assert.Empty(Read(store => store.GetSubConnections(archiveId)));
            ConnectionParams copy = Assert.Single(Read(store => store.GetSubConnections(datacenterId)));
            ConnectionParams moved = Assert.Single(Read(store => store.GetSubConnections(0)));
            // Distinct ids show that the copy is a new item and not the original moved.
            Assert.NotEqual(moved.Id, copy.Id);
            foreach (ConnectionParams conn in new[] { copy, moved })
            {
                Assert.Equal("Web server", conn.GeneralParams.ConnectionName);
                Assert.Equal("web01.corp.local", conn.GeneralParams.ServerName);
                Assert.Equal("3390", conn.RDPParams.Port);
            }
            // The second copy in the folder is numbered.
            List<CredentialsParams> credsCopies = Read(store => store.GetSubCredentials(adminsId));
            // Sorted by name because the order in which the file returns them is not part of the
            // check.
            Assert.Equal(new[] { "admin-cred", "admin-cred2" }, credsCopies.Select(c => c.Name).OrderBy(n => n));
            foreach (CredentialsParams creds in credsCopies)
                Assert.Equal(new[] { "administrator", "CORP", "S3cret!" }, new[] { creds.UserName, creds.Domain, vSecureIT2.GetClearTextPassword(creds.Password) });
        }

        /// <summary>
        /// Shows that Move down changes the order both in the tree and in the file, and that
        /// sorting a folder blocks later manual moves.
        /// </summary>
        [Fact]
        public void MoveDownAndSortAlphabetically_ReorderTheConnectionsOfAFolder()
        {
            int folderId = 0;
            Seed(store =>
            {
                FolderParams folder = Folder("Datacenter", FolderTypes.ConnectionFolder);
                // Sorted is false so that the folder keeps the order the items were added in (Web,
                // Mail, Backup) instead of sorting them.
                folder.Sorted = false;
                folderId = store.AddNewFolder(0, folder);
                foreach (string name in new[] { "Web server", "Mail server", "Backup server" })
                    store.AddNewConnection(folderId, Connection(name, name.Split(' ')[0].ToLower()));
            });
            // The stored order is taken from OrderNum, because the file's own order need not
            // follow it.
            Func<string[]> storedOrder = () => Read(store => store.GetSubConnections(folderId))
                .OrderBy(c => c.OrderNum).Select(c => c.GeneralParams.ConnectionName).ToArray();
            Run((desktop, tree) =>
            {
                Assert.Equal(new[] { "Web server", "Mail server", "Backup server" }, Children(Node(tree, "Connections", "Datacenter")));
                // Web server moves below Mail server: Web, Mail, Backup becomes Mail, Web, Backup
                // in the tree and in the file.
                MenuItem(ContextMenu(tree, Node(tree, "Connections", "Datacenter", "Web server")).Items, "Move down").PerformClick();
                Assert.Equal(new[] { "Mail server", "Web server", "Backup server" }, Children(Node(tree, "Connections", "Datacenter")));
                Assert.Equal(new[] { "Mail server", "Web server", "Backup server" }, storedOrder());

                MenuItem(ContextMenu(tree, Node(tree, "Connections", "Datacenter")).Items, "Sort alphabetically").PerformClick();
                Assert.Equal(new[] { "Backup server", "Mail server", "Web server" }, Children(Node(tree, "Connections", "Datacenter")));
                // A sorted folder's items can no longer be moved by hand.
                Assert.False(MenuItem(ContextMenu(tree, Node(tree, "Connections", "Datacenter", "Mail server")).Items, "Move up").Enabled);
            });
            // Sort alphabetically is kept as the folder's Sorted flag in the file.
            Assert.True(Read(store => store.GetFolder(folderId)).Sorted);
        }

        [Fact]
        public void Refresh_ShowsWhatTheStoreHoldsAndKeepsTheSelection()
        {
            int folderId = 0;
            Control[] detailControls = null;
            // The seed lambda's assignment expression yields the folder's id.
            Seed(store => folderId = store.AddNewFolder(0, Folder("Datacenter", FolderTypes.ConnectionFolder)));
            Run((desktop, tree) =>
            {
                // The folder is selected so that the check after the refresh has a selection to
                // compare.
                tree.FirstSelectedNode = Node(tree, "Connections", "Datacenter");
                // A connection the tree was not told about, e.g. written by an import.
                StoreManager.StoreProvider.OpenConnection();
                StoreManager.StoreProvider.AddNewConnection(folderId, Connection("Web server", "web01"));
                StoreManager.StoreProvider.CloseConnection();
                // Until a refresh, the tree does not show an item written straight into the store.
                Assert.Empty(Children(Node(tree, "Connections", "Datacenter")));

                Click(desktop, "buttonItemRefreshView");
                Assert.Equal(new[] { "Web server" }, Children(Node(tree, "Connections", "Datacenter")));
                // Assert.Same: the refreshed tree keeps the same node object selected.
                Assert.Same(Node(tree, "Connections", "Datacenter"), tree.FirstSelectedNode);

                // The detail form of the selection, left without Dispose to the finalizer (its window gone, then
                // Dispose(false) as the finalizer calls it), leaves its controls alone; closing the program disposes them.
                DetailFormTemplate details = (DetailFormTemplate)((DetailFormObject)TestProgram.Field(tree, "m_DetailFormTemplate")).DetailUserControl;
                // The child controls are captured before the handle is destroyed and
                // Dispose(false) is called, so they can be checked now and again after the program
                // closes.
                detailControls = details.Controls.Cast<Control>().ToArray();
                // Both methods are non-public and reached by reflection; Dispose is chosen by its
                // bool parameter.
                typeof(Control).GetMethod("DestroyHandle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(details, null);
                typeof(DetailFormTemplate).GetMethod("Dispose", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(bool) }, null).Invoke(details, new object[] { false });
                Assert.DoesNotContain(detailControls, c => c.IsDisposed);
            });
            // Disposing the desktop at the end of Run disposes the controls that Dispose(false)
            // left alone.
            Assert.All(detailControls, c => Assert.True(c.IsDisposed));
        }

        [Fact]
        public void RefreshOfABranchAndDoubleClick_WorkWhileNoNodeIsSelected()
        {
            int folderId = 0;
            Seed(store => folderId = store.AddNewFolder(0, Folder("Datacenter", FolderTypes.ConnectionFolder)));
            Run((desktop, tree) =>
            {
                // Refreshing a branch and double clicking have to cope with a null selection.
                tree.FirstSelectedNode = null;
                // A double click on the empty area of the tree does nothing.
                Invoke(tree, "m_treeViewDataItems_DoubleClick", tree.TreeViewDataItems, EventArgs.Empty);

                // A connection written into the folder, e.g. by an import, which then refreshes the folder's branch.
                StoreManager.StoreProvider.OpenConnection();
                StoreManager.StoreProvider.AddNewConnection(folderId, Connection("Web server", "web01"));
                StoreManager.StoreProvider.CloseConnection();
                ((ITopicTreeView)tree).RefreshTree((ITreeNodeItem)Node(tree, "Connections", "Datacenter").Tag);
                Assert.Equal(new[] { "Web server" }, Children(Node(tree, "Connections", "Datacenter")));
                // The refresh does not select anything.
                Assert.Null(tree.FirstSelectedNode);
            });
        }

        [Fact]
        public void Find_ListsTheMatchingItemsAndGoesToTheChosenOne()
        {
            Seed(store =>
            {
                // Three candidates for "mail": Web server matches nowhere, Exchange only in its
                // description, the external application in its name.
                int folderId = store.AddNewFolder(0, Folder("Datacenter", FolderTypes.ConnectionFolder));
                store.AddNewConnection(folderId, Connection("Web server", "web01"));
                ConnectionParams mail = Connection("Exchange", "mail01");
                mail.GeneralParams.Description = "Mail server";
                store.AddNewConnection(folderId, mail);
                ExternalAppParams app = new ExternalAppParams();
                app.DisplayName = "Mail client";
                store.AddNewExternalApplication(0, app);
            });
            Run((desktop, tree) =>
            {
                // The user has clicked into the tree: the module's page is up.
                tree.FirstSelectedNode = Node(tree, "Connections");
                // The Find entry of the Administration menu, matched by its text with the
                // mnemonic, opens the find bar inside the desktop.
                TestProgram.ClickAdministration(desktop, "&Find");
                FindInTreeViewControl find = AllControls(desktop).OfType<FindInTreeViewControl>().Single();
                DataGridView grid = (DataGridView)TestProgram.Field(find, "dataGridViewX1");
                // The bar shows the box; the text is typed into it.
                TextBox findWhat = TestProgram.FindFirst<TextBox>(find);
                // A width above zero shows that the box is laid out on the bar.
                Assert.NotEqual(0, findWhat.Width);
                findWhat.Text = "mail";
                // Names only at first; then in names and descriptions.
                Assert.Equal(new[] { "Mail client" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ItemText"].Value).ToArray());
                ComboBoxItem fields = (ComboBoxItem)TestProgram.Field(find, "comboBoxItemAttribute");
                // The field list holds ListOfValues entries, chosen here by their Text.
                fields.SelectedItem = fields.Items.Cast<prileno.CommonLib.Helper.ListOfValues>().Single(i => i.Text == "Name and description");
                // In the connections and the external applications.
                Assert.Equal(new[] { "Exchange", "Mail client" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ItemText"].Value).OrderBy(t => t).ToArray());

                DataGridViewRow exchange = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["ItemText"].Value == "Exchange");
                // Exactly the Exchange row is selected, since Goto acts on the selected row.
                grid.ClearSelection();
                exchange.Selected = true;
                Click(TestProgram.Field(find, "buttonItemGoto"));
                // Goto selects that connection's node in the tree, under its folder.
                Assert.Same(Node(tree, "Connections", "Datacenter", "Exchange"), tree.FirstSelectedNode);
            });
        }

        [Fact]
        public void Topic_TheNavigationButtonShowsTheModulesTreeAndSelectingTheTopicBuildsItsMenu()
        {
            Run((desktop, tree) =>
            {
                NavigationPane navigationPane = (NavigationPane)TestProgram.Field(desktop, "navigationPane1");
                // Single: the pane holds exactly one button, the module's topic.
                ButtonItem topicButton = navigationPane.Items.Cast<ButtonItem>().Single();
                Click(topicButton);
                // The first node is selected and the module's page is shown in the desktop.
                Assert.Same(Node(tree, "Connections"), tree.FirstSelectedNode);
                Assert.Contains(MenuHandler.ConnectionUserControl, AllControls(desktop));

                // Changing to the topic's panel asks the module and builds the topic's administration menu.
                NavigationPanePanel panel = navigationPane.Controls.OfType<NavigationPanePanel>().Single();
                // PanelChangingEventArgs has a non-public constructor, reached through Activator
                // with the panel as its argument.
                PanelChangingEventArgs change = (PanelChangingEventArgs)Activator.CreateInstance(typeof(PanelChangingEventArgs),
                    BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { panel }, null);
                ((ButtonItem)TestProgram.Field(desktop, "buttonItemAdministration")).SubItems.Clear();
                Invoke(desktop, "navigationPane1_PanelChanging", navigationPane, change);
                // The handler does not cancel the change, and it records RemoteDesktop as the last
                // topic.
                Assert.False(change.Cancel);
                Assert.Equal(TopicTypes.RemoteDesktop, TestProgram.Field(desktop, "m_LastSelectedTopic"));
                Assert.Contains("&Find", ((ButtonItem)TestProgram.Field(desktop, "buttonItemAdministration")).SubItems.Cast<BaseItem>().Select(i => i.Text));
            });
        }

        [Fact]
        public void Properties_OfAFolderACredentialsFolderAndAnExternalApplication_AreStored()
        {
            int folderId = 0, credFolderId = 0, appId = 0;
            Seed(store =>
            {
                folderId = store.AddNewFolder(0, Folder("Datacenter", FolderTypes.ConnectionFolder));
                credFolderId = store.AddNewFolder(0, Folder("Admins", FolderTypes.CredFolder));
                ExternalAppParams app = new ExternalAppParams();
                app.DisplayName = "PuTTY";
                app.FileName = "putty.exe";
                appId = store.AddNewExternalApplication(0, app);
            });
            Run((desktop, tree) =>
            {
                // The folder's description is edited; the check on the node's ToolTipText shows it
                // in the tree.
                Assert.Empty(Properties(desktop, tree, Node(tree, "Connections", "Datacenter"), form =>
                {
                    Type(form, "m_tbDescription", "Rack 4");
                    return PressOK(form);
                }));
                // A credentials folder is renamed through its properties.
                Assert.Empty(Properties(desktop, tree, Node(tree, "Credentials", "Admins"), form =>
                {
                    Type(form, "m_tbName", "Domain admins");
                    return PressOK(form);
                }));
                Assert.Empty(Properties(desktop, tree, Node(tree, "External Applications", "PuTTY"), form =>
                {
                    // The arguments are typed literally, placeholder included; the file name
                    // seeded earlier must survive the edit.
                    Type(form, "m_tbArguments", "-ssh %ServerName%");
                    return PressOK(form);
                }));
                Assert.Equal("Rack 4", Node(tree, "Connections", "Datacenter").ToolTipText);
                Assert.Equal(new[] { "Domain admins" }, Children(Node(tree, "Credentials")));
            });

            FolderParams folder = Read(store => store.GetFolder(folderId));
            Assert.Equal("Datacenter", folder.Name);
            Assert.Equal("Rack 4", folder.Description);
            Assert.Equal("Domain admins", Assert.Single(Read(store => store.GetSubFolders(0, FolderTypes.CredFolder))).Name);
            ExternalAppParams stored = Read(store => store.GetExternalApplication(appId));
            Assert.Equal("putty.exe", stored.FileName);
            Assert.Equal("-ssh %ServerName%", stored.Arguments);
        }

        [Fact]
        public void Credentials_NewFromTheFolderDialogAndEditedByDoubleClick_AreStored()
        {
            int folderId = 0;
            Seed(store => folderId = store.AddNewFolder(0, Folder("Datacenter", FolderTypes.ConnectionFolder)));
            Run((desktop, tree) =>
            {
                // step follows the dialogs: 0 folder dialog, 1 credentials dialog, 2 back in the
                // folder dialog, 3 done. On ticks where a window is not at its step, the callback
                // does nothing and returns true.
                int step = 0;
                // Folder properties: its own credentials, a new one made with the dialog's New button.
                Assert.Empty(Properties(desktop, tree, Node(tree, "Connections", "Datacenter"), form =>
                {
                    if (step == 0 && form is prileno.jalraLiaControls.Dialogs.FolderDialog)
                    {
                        ((RadioButton)AllControls(form).Single(c => c.Name == "radioButtonPersonal")).Checked = true;
                        Button newButton = (Button)AllControls(form).Single(c => c.Name == "m_bNew");
                        // New is posted through BeginInvoke so this tick can end; the credentials
                        // dialog it opens modally is then answered on a later tick.
                        form.BeginInvoke(new MethodInvoker(newButton.PerformClick));
                        step = 1;
                    }
                    else if (step == 1 && form is prileno.jalraLiaControls.Dialogs.CredentialsDialog)
                    {
                        Type(form, "m_tbName", "Folder user");
                        Type(form, "m_tbUserName", "operator");
                        Type(form, "m_tbPassword", "f0lder!");
                        Type(form, "m_tbConfPassword", "f0lder!");
                        step = 2;
                        return PressOK(form);
                    }
                    else if (step == 2 && form is prileno.jalraLiaControls.Dialogs.FolderDialog)
                    {
                        step = 3;
                        return PressOK(form);
                    }
                    return true;
                }));
                // Reaching 3 shows that the whole sequence ran, not only its first step.
                Assert.Equal(3, step);

                // A double click on the credential opens it for editing.
                tree.FirstSelectedNode = Node(tree, "Credentials", "Folder user");
                // A double click on the selected credential opens its dialog; the new password
                // goes into both boxes.
                Assert.Empty(TestProgram.RunWithModalWindows(form =>
                {
                    Type(form, "m_tbPassword", "n3w!");
                    Type(form, "m_tbConfPassword", "n3w!");
                    return PressOK(form);
                }, desktop, () => Invoke(tree, "m_treeViewDataItems_DoubleClick", tree.TreeViewDataItems, EventArgs.Empty)));
            });

            // The credential made from the folder dialog sits at the top level, id 0; the folder
            // uses it as its personal credential.
            CredentialsParams creds = Assert.Single(Read(store => store.GetSubCredentials(0)));
            Assert.Equal("operator", creds.UserName);
            Assert.Equal("n3w!", vSecureIT2.GetClearTextPassword(creds.Password));
            FolderParams folder = Read(store => store.GetFolder(folderId));
            Assert.Equal(CredentialsUsage.Personal, folder.CredentialsUsage);
            Assert.Equal(creds.Id, folder.CredentialsId);
        }

        [Fact]
        public void Credentials_EditedFromTheFolderDialog_StayTheFoldersChoice()
        {
            // The folder starts out with "Old user"; the dialog switches it to "New user" and
            // edits that credential.
            int folderId = 0, oldCredId = 0, newCredId = 0;
            Seed(store =>
            {
                CredentialsParams oldCreds = new CredentialsParams();
                oldCreds.Name = "Old user";
                oldCreds.Password = vSecureIT2.SetClearTextPassword("0ld!");
                oldCredId = store.AddNewCredential(0, oldCreds);
                CredentialsParams newCreds = new CredentialsParams();
                newCreds.Name = "New user";
                newCreds.Password = vSecureIT2.SetClearTextPassword("n3w!");
                newCredId = store.AddNewCredential(0, newCreds);
                FolderParams datacenter = Folder("Datacenter", FolderTypes.ConnectionFolder);
                datacenter.CredentialsUsage = CredentialsUsage.Personal;
                datacenter.CredentialsId = oldCredId;
                folderId = store.AddNewFolder(0, datacenter);
            });
            Run((desktop, tree) =>
            {
                int step = 0;
                // Folder properties: another credential chosen, edited with the dialog's Edit button.
                Assert.Empty(Properties(desktop, tree, Node(tree, "Connections", "Datacenter"), form =>
                {
                    if (step == 0 && form is prileno.jalraLiaControls.Dialogs.FolderDialog)
                    {
                        // The personal credentials are a DotNetBar ComboTree, and the choice is
                        // made by setting its SelectedNode.
                        DevComponents.DotNetBar.Controls.ComboTree personal = (DevComponents.DotNetBar.Controls.ComboTree)AllControls(form).Single(c => c.Name == "comboTreePersonalCreds");
                        personal.SelectedNode = personal.Nodes.Cast<DevComponents.AdvTree.Node>().Single(n => n.Text == "New user");
                        Button editButton = (Button)AllControls(form).Single(c => c.Name == "m_bEdit");
                        // Edit is posted for the same reason as New above: the credentials dialog
                        // it opens is modal.
                        form.BeginInvoke(new MethodInvoker(editButton.PerformClick));
                        step = 1;
                    }
                    else if (step == 1 && form is prileno.jalraLiaControls.Dialogs.CredentialsDialog)
                    {
                        Type(form, "m_tbUserName", "operator");
                        step = 2;
                        return PressOK(form);
                    }
                    else if (step == 2 && form is prileno.jalraLiaControls.Dialogs.FolderDialog)
                    {
                        step = 3;
                        return PressOK(form);
                    }
                    return true;
                }));
                Assert.Equal(3, step);
            });

            // The edit went to the credential that was chosen, and the folder now points at that
            // one.
            Assert.Equal("operator", Read(store => store.GetCredentials(newCredId)).UserName);
            Assert.Equal(newCredId, Read(store => store.GetFolder(folderId)).CredentialsId);
        }

        [Fact]
        public void DefaultConnection_IsStoredAndUsedForNewConnections()
        {
            // The defaults live on in the process; the other tests get them back.
            FieldInfo defaults = typeof(ConnectionParams).GetField("defaultParams", BindingFlags.NonPublic | BindingFlags.Static);
            // The static defaultParams field is saved here and put back in finally, even when Run
            // fails.
            object previousDefaults = defaults.GetValue(null);
            try
            {
                Run((desktop, tree) =>
                {
                    // The user has clicked into the tree: the module's page is up.
                    tree.FirstSelectedNode = Node(tree, "Connections");
                    Assert.Empty(TestProgram.RunWithModalWindows(form =>
                    {
                        ComboBox protocol = (ComboBox)AllControls(form).Single(c => c.Name == "comboBoxExProtocol");
                        protocol.Focus();
                        // The index is set to the enum's value, so this relies on the combo's
                        // items being in ConnectionProtocol order.
                        protocol.SelectedIndex = (int)ConnectionProtocol.VNC;
                        return PressOK(form);
                    }, desktop, () => TestProgram.ClickAdministration(desktop, "&Default connection...")));
                    // A ConnectionParams made afterwards in this process already takes
                    // ConnectionProtocol.VNC as its default.
                    Assert.Equal(ConnectionProtocol.VNC, new ConnectionParams().GeneralParams.DefaultProtocol);
                });
            }
            finally
            {
                defaults.SetValue(null, previousDefaults);
            }
            // The default connection is also written to the settings file.
            Assert.Equal(ConnectionProtocol.VNC, Read(store => store.GetDefaultConnection()).GeneralParams.DefaultProtocol);
        }
    }
}
