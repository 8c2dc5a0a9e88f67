/*
 * Starts the desktop host in file mode against a fresh folder and settings file, passes the
 * licence check and runs the main window through the TestProgram helpers. The first test checks
 * the loaded modules, the navigation pane and the menus; the second seeds the XML store, drives
 * the tree and the connection dialog with keys, clicks and posted messages, then reopens the store
 * to see what OK saved. Configuration, module list and store provider are static, so each test
 * builds its whole environment from its own folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using prileno.CommonLib.License;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Providers;
using prileno.vCCAPI;
using prileno.vCCAPI.Common;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCDesktop;
using prileno.vCCDesktopFrontend.Controls;
using Xunit;

namespace vCCTests
{
    /// <summary>
    /// Part 004 (vCCDesktop): the host as Main starts it in file mode, from behind the licence check
    /// on: the modules loaded, the main window shown and the module initialised.
    /// </summary>
    public class DesktopTests
    {
        [Fact]
        public void Desktop_ShowsTheModuleTopicItsRootFoldersAndTheMenus()
        {
            // Each test gets its own folder, deleted in the finally block even when an assertion
            // fails.
            string folder = TestProgram.NewFolder();
            string settingsFile = TestProgram.WriteFileEnvironment(folder);
            try
            {
                // Before the licence check the configuration is already in file mode and points at
                // the settings file written for this folder.
                TestProgram.StartBeforeTheLicenceCheck(folder);
                Assert.True(GetXmlConfiguration.FileMode);
                Assert.Equal(settingsFile, GetXmlConfiguration.SettingsFilePath);

                TestProgram.PassTheLicenceCheck();
                // Compared as an array, so both the count and the order of the modules (vCC first,
                // then jalraLia) must match.
                Assert.Equal(new[] { ModuleTypes.vCC, ModuleTypes.jalraLia }, ModuleAccessor.AllModules.Select(m => m.ModuleData.ModuleEnum).ToArray());

                TestProgram.RunDesktop(desktop =>
                {
                    // The jalraLia module was initialised on the settings file of the environment.
                    Assert.IsType<XMLStoreProvider>(StoreManager.StoreProvider);

                    // Field reads private fields by name, so renaming a field of the main window
                    // breaks these lookups at run time, not at compile time.
                    NavigationPane navigationPane = (NavigationPane)TestProgram.Field(desktop, "navigationPane1");
                    // Assert.Single fails unless the pane holds exactly one topic button; that
                    // button must be the checked Remote Desktop topic.
                    ButtonItem topicButton = Assert.Single(navigationPane.Items.Cast<ButtonItem>());
                    Assert.Equal("Remote Desktop", topicButton.Text);
                    Assert.Equal(TopicTypes.RemoteDesktop, topicButton.Tag);
                    Assert.True(topicButton.Checked);

                    NavigationPanePanel panel = navigationPane.Controls.OfType<NavigationPanePanel>().Single();
                    TopicTreeViewControl tree = Assert.IsType<TopicTreeViewControl>(panel.Controls[0]);
                    Assert.Equal(TopicTypes.RemoteDesktop, tree.TopicType);
                    // The root folders are compared in order, so a new or reordered root folder
                    // fails here.
                    Assert.Equal(new[] { "Connections", "Credentials", "External Applications" },
                        tree.TreeViewDataItems.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());

                    Assert.Equal("jalraLia", GetXmlConfiguration.ApplicationName);
                    Assert.Equal("Test - jalraLia", desktop.Text);
                    ButtonItem tools = (ButtonItem)TestProgram.Field(desktop, "buttonItemTools");
                    Assert.Equal("&Tools", tools.Text);
                    Assert.Contains("&Options...", tools.SubItems.Cast<BaseItem>().Select(i => i.Text));
                    // File mode keeps no logs and no user accounts.
                    Assert.False(((ButtonItem)TestProgram.Field(desktop, "buttonItemLogs")).Visible);
                    Assert.False(((ButtonItem)TestProgram.Field(desktop, "buttonItemUserAccounts")).Visible);

                    ButtonItem view = (ButtonItem)TestProgram.Field(desktop, "buttonItemView");
                    Assert.Equal("&View", view.Text);
                    // One entry per installed language of the resources.
                    ButtonItem language = (ButtonItem)TestProgram.Field(desktop, "buttonItemLanguage");
                    // The count must match the installed languages; NotEmpty keeps a case where
                    // both are zero from passing.
                    Assert.Equal(GetResources.GetAllInstalledLanguages().Length, language.SubItems.Count);
                    Assert.NotEmpty(language.SubItems);

                    ButtonItem help = (ButtonItem)TestProgram.Field(desktop, "buttonItemHelp");
                    Assert.Equal("&Help", help.Text);
                    Assert.Contains("&About", help.SubItems.Cast<BaseItem>().Select(i => i.Text));
                });
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Messages posted to the loop that pumps the control, as Mono's X11 driver hands them on: a left click at (x, y) and keys.
        /// </summary>
        private static void Post(Control control, int x, int y, params Keys[] keys)
        {
            // Msg and XplatUI are internal types of Mono's System.Windows.Forms, reached by
            // reflection; where they do not exist, GetType returns null and the lookup throws.
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo post = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            // The position is packed as y in the high 16 bits and x in the low 16 bits: (5, 5)
            // gives 0x50005, that is 327685. A wParam of 1 marks the left button as held.
            post.Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, 0x201 /* WM_LBUTTONDOWN */), (IntPtr)1, (IntPtr)(y << 16 | x) });
            post.Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, 0x202 /* WM_LBUTTONUP */), IntPtr.Zero, (IntPtr)(y << 16 | x) });
            // Only key-down messages are posted, one per key, after the click; nothing runs until
            // the loop of the control pumps them.
            foreach (Keys key in keys)
                post.Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, 0x100 /* WM_KEYDOWN */), (IntPtr)key, IntPtr.Zero });
        }

        /// <summary>
        /// F2 in the tree starts renaming the selected item; a credential chosen with the keyboard
        /// from the list of a connection's Credentials page is stored at OK, and so are an external
        /// application chosen with the mouse and the port then typed into the box below the list.
        /// </summary>
        [Fact]
        public void Desktop_F2StartsRenamingAndACredentialChosenFromTheListIsStored()
        {
            string folder = TestProgram.NewFolder();
            string settingsFile = TestProgram.WriteFileEnvironment(folder);
            try
            {
                TestProgram.StartBeforeTheLicenceCheck(folder);
                TestProgram.PassTheLicenceCheck();
                // The store is seeded and closed before the desktop starts, and the three ids are
                // kept to compare with what the dialog saves.
                XMLStoreProvider store = new XMLStoreProvider(settingsFile, false, false);
                store.OpenConnection();
                CredentialsParams credential = new CredentialsParams();
                credential.Name = "Domain admin";
                credential.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword("S3cret!");
                int credId = store.AddNewCredential(0, credential);
                ConnectionParams conn = new ConnectionParams();
                conn.GeneralParams.ConnectionName = "Web server";
                // The connection uses the external application protocol, so its External
                // application page carries the list and the Port box used below.
                conn.GeneralParams.DefaultProtocol = ConnectionProtocol.ExtApp;
                int connId = store.AddNewConnection(0, conn);
                int appId = store.AddNewExternalApplication(0, new ExternalAppParams { DisplayName = "Port check", FileName = "/bin/true" });
                store.CloseConnection();

                TestProgram.RunDesktop(desktop =>
                {
                    TopicTreeViewControl tree = TestProgram.FindFirst<TopicTreeViewControl>(desktop);
                    TreeNode node = tree.TreeViewDataItems.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Web server");
                    // The node is selected and the tree focused before F2, so the key reaches the
                    // tree; EndEdit(true) then cancels the edit and the name stays unchanged.
                    tree.FirstSelectedNode = node;
                    tree.TreeViewDataItems.Focus();
                    TestProgram.Press(tree.TreeViewDataItems, Keys.F2);
                    Assert.True(node.IsEditing);
                    node.EndEdit(true);

                    // Object ▸ Properties, Credentials page: personal, the list opened with F4, Down and Enter;
                    // External application page: the list clicked open, the application clicked, the Port box
                    // clicked and 2222 typed, each step through the dialog's message loop (a tick apart); then OK.
                    int step = 0;
                    // The callback counts its calls on the ConnectionDialog: the first (step 0)
                    // sets up the Credentials page and opens the application list, and each later
                    // call does one step.
                    Assert.Empty(TestProgram.RunWithModalWindows(form =>
                    {
                        if (!(form is prileno.jalraLiaControls.Dialogs.ConnectionDialog))
                            return false;
                        object pages = TestProgram.Field(form, "m_connectionPropertiesControl");
                        object page = TestProgram.Field(pages, "m_pageExtAppConnection");
                        ComboTree apps = (ComboTree)TestProgram.Field(page, "comboTreeExtApp");
                        // Traced: the second call makes step 2 and clicks the application, the
                        // third makes step 3 and types into the Port box, the fourth and any later
                        // ones press OK.
                        if (step++ > 0)
                        {
                            TreeView appTree = (TreeView)TestProgram.Field(apps, "m_Tree");
                            // The node bounds are read again on each later call, so "Port check"
                            // must be present in the opened list.
                            System.Drawing.Rectangle bounds = appTree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Port check").Bounds;
                            if (step == 2)
                                Post(appTree, bounds.X + 5, bounds.Y + bounds.Height / 2);
                            else if (step == 3)
                                Post((TextBox)TestProgram.Field(page, "txtPort"), 5, 5, Keys.D2, Keys.D2, Keys.D2, Keys.D2);
                            else
                                TestProgram.Find<Button>(form, "m_bOK").PerformClick();
                            return true;
                        }
                        ((DevComponents.AdvTree.AdvTree)TestProgram.Field(pages, "treeNav")).SelectedNode = (DevComponents.AdvTree.Node)TestProgram.Field(pages, "nodeCredsGeneral");
                        TestProgram.Find<RadioButton>(form, "rbPersonal").Checked = true;
                        // The New button beside the list shows its text across its middle row.
                        Button newButton = TestProgram.Find<Button>(form, "btnNew");
                        using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(newButton.Width, newButton.Height))
                        {
                            newButton.DrawToBitmap(picture, new System.Drawing.Rectangle(0, 0, picture.Width, picture.Height));
                            // Some pixel of the middle row, four pixels in from each side, must be
                            // darker than half brightness; a button narrower than 8 pixels makes
                            // Range throw.
                            Assert.Contains(Enumerable.Range(4, picture.Width - 8), x => picture.GetPixel(x, picture.Height / 2).GetBrightness() < 0.5f);
                        }
                        ComboTree list = TestProgram.Find<ComboTree>(form, "comboTreePersonalCreds");
                        list.Focus();
                        // F4 opens the list, Down moves to the credential and Enter picks it; with
                        // a single credential in the store, the stored id must be credId.
                        TestProgram.Press(list, Keys.F4);
                        Control listTree = (Control)TestProgram.Field(list, "m_Tree");
                        TestProgram.Press(listTree, Keys.Down);
                        TestProgram.Press(listTree, Keys.Enter);
                        ((DevComponents.AdvTree.AdvTree)TestProgram.Field(pages, "treeNav")).SelectedNode = (DevComponents.AdvTree.Node)TestProgram.Field(pages, "nodeExtAppConnection");
                        Post(apps, 5, 5);
                        return true;
                    }, desktop, () => ((ToolStripItem)TestProgram.Field(TestProgram.Field(desktop, "buttonItemProperties"), "m_View")).PerformClick()));
                });

                // The store is reopened after the desktop has closed, so the values read are the
                // ones the dialog wrote at OK.
                store = new XMLStoreProvider(settingsFile, false, false);
                store.OpenConnection();
                Assert.Equal(credId, store.GetConnection(connId).SecurityParams.CredentialsId);
                Assert.Equal(appId, store.GetConnection(connId).ExtAppParams.ExternalAppId);
                // 2222 is what the four posted D2 keys type into the Port box.
                Assert.Equal(2222, store.GetConnection(connId).ExtAppParams.Port);
                store.CloseConnection();
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
