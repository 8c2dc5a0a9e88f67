/*
 * Tests module loading through ModuleAccessor in the set-up the desktop uses: the current
 * directory points at the test output folder, and the resource managers, trace log, preferences
 * and principal are set. vCCResources.dll and jalraLiaResources.dll are then loaded by invoking
 * ModuleAccessor's private list loader through reflection. Tests check the topic and
 * administration menu read in file and database mode, and that each menu item's start functions
 * exist in its assembly. They also check that InitializeModules opens a hand-written settings file
 * through the XML provider, that an open provider is kept, and that change-log text is formatted
 * from module resources. Dispose clears the provider, file mode and custom settings path, restores
 * the directory and deletes the temp folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using prileno.CommonLib.License;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Providers;
using prileno.jalraLiaResources;
using prileno.vCCAPI;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.User;
using Xunit;

namespace vCCTests
{
    /// <summary>
    /// Part 012 (jalraLiaResources): the module's structure documents read by ModuleAccessor, the
    /// administration menu the desktop builds from them, and ModuleStructure.InitializeModule
    /// opening the module's store in file mode.
    /// </summary>
    public class jalraLiaResourcesTests : IDisposable
    {
        private readonly string m_Folder;
        private readonly string m_SettingsFile;
        private readonly string m_PreviousDirectory;

        public jalraLiaResourcesTests()
        {
            m_Folder = Path.Combine(Path.GetTempPath(), "jalraLiaResourcesTests_" + Guid.NewGuid().ToString("N"));
            m_SettingsFile = Path.Combine(m_Folder, "settings.xml");

            // The desktop runs from its own folder, which holds every part: the menu's AssemblyName is
            // loaded from there (the test output folder, not the runner's shadow copies).
            m_PreviousDirectory = Environment.CurrentDirectory;
            // Set before any loading, because Assembly.LoadFrom resolves a relative AssemblyName
            // against the current directory.
            Environment.CurrentDirectory = ProgramFolder;

            // The resource set-up of Desktop.Main and the logged on user.
            TraceLogAccessor.TraceLog = new TraceLogHelper(null);
            ResourcesAccessor.StandardStrings = new StandardResources();
            GetResources.LoadResourceManager(new System.Resources.ResourceManager("prileno.vCCResources.vCCStrings", typeof(prileno.vCCResources.ModuleStructure).Assembly),
              new System.Resources.ResourceManager("prileno.vCCResources.vCCErrors", typeof(prileno.vCCResources.ModuleStructure).Assembly));
            GetPreferences.ConfigValues = new Hashtable();
            Thread.CurrentPrincipal = new GenericPrincipal(new vCCIdentity(true), new string[0]);
            // Cleared so the initialize test starts with no open store; the test that keeps a
            // store sets its own afterwards.
            StoreManager.StoreProvider = null;
        }

        public void Dispose()
        {
            StoreManager.StoreProvider = null;
            GetXmlConfiguration.FileMode = false;
            // The custom path is reset on its private static field with string.Empty, so a later
            // test does not pick up this test's settings file.
            typeof(GetXmlConfiguration).GetField("m_CustomizedSettingsFilePath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, string.Empty);
            Environment.CurrentDirectory = m_PreviousDirectory;
            if (Directory.Exists(m_Folder))
                Directory.Delete(m_Folder, true);
        }

        private static string ProgramFolder
        {
            // CodeBase is the assembly's original location as a file URI; Uri.LocalPath turns it
            // into a path whose folder holds the built modules.
            get { return Path.GetDirectoryName(new Uri(typeof(ModuleStructure).Assembly.CodeBase).LocalPath); }
        }

        /// <summary>
        /// Loads the core module and this module through ModuleAccessor's own loader (LoadModulesByList),
        /// the step LoadModules takes once the licence is verified.
        /// </summary>
        private static void LoadModulesThroughModuleAccessor()
        {
            List<IModuleComplete> modules = new List<IModuleComplete>();
            List<IModuleComplete> allModules = new List<IModuleComplete>();
            Type accessor = typeof(ModuleAccessor);
            // Fresh empty lists replace both private static fields so modules from an earlier test
            // do not remain.
            accessor.GetField("m_Modules", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, modules);
            accessor.GetField("m_AllModules", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, allModules);
            ModuleAccessor.ClearCache();

            // Each entry is assembly path, module name and version; the module is expected back as
            // "jalraLia" with version "7.0".
            ArrayList licenceModules = new ArrayList {
                new LicenseModule(Path.Combine(ProgramFolder, "vCCResources.dll"), "vCC", "7.0"),
                new LicenseModule(Path.Combine(ProgramFolder, "jalraLiaResources.dll"), "jalraLia", "7.0") };
            // true: no list of deactivated modules is read from the database.
            bool loaded = (bool)accessor.GetMethod("LoadModulesByList", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { licenceModules, true, modules, allModules });
            // Invoke returns object, so the result is unboxed; false means the list did not load.
            Assert.True(loaded);
        }

        /// <summary>
        /// The start function the desktop calls for a menu item (Desktop.ToolbarTopicsAndClosing.cs ContextMenuAddOnItem_Clicked:
        /// the icon, plus the button unless the type is WithTopId), and for a drop-down button also the
        /// "Popup" function Desktop.NavigationPane.cs calls when it opens.
        /// </summary>
        private static void AssertStartFunctionsExist(AdministrationMenuItem item)
        {
            Assert.NotNull(item.Icon);
            // throwOnError true makes a wrong class name fail with an exception instead of
            // returning null.
            Type handler = Assembly.LoadFrom(item.AssemblyName).GetType(item.ClassFullName, true);
            // WithTopId items take only the Icon; every other button type takes an Icon and an
            // object.
            Type[] arguments = item.ButtonType == ToolbarButtonType.WithTopId ? new[] { typeof(Icon) } : new[] { typeof(Icon), typeof(object) };
            // The function name is the assertion message, so a failure shows which item lacks its
            // method.
            Assert.True(handler.GetMethod(item.StartFunction, arguments) != null, item.StartFunction);
            if (item.ButtonType == ToolbarButtonType.DropDownButton)
            {
                Assert.True(handler.GetMethod(item.StartFunction + "Popup", new[] { typeof(object) }) != null, item.StartFunction + "Popup");
            }
        }

        /// <summary>
        /// A settings file as the module keeps it (version 4.1): a folder in the connections root and
        /// a credential that asks for its password, in the credentials root.
        /// </summary>
        private void WriteSettingsFile()
        {
            Directory.CreateDirectory(m_Folder);
            // DateTime.ToBinary packs kind and ticks into a long; its decimal text is the
            // LastUpdate form the file uses.
            string lastUpdate = DateTime.Now.ToBinary().ToString();
            // In the IndexTable, folder 1 hangs under parent 0 and credential 2 under parent -1;
            // these are the parents the initialize test lists.
            File.WriteAllText(m_SettingsFile,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<jalraLiaConfig Version=\"4.1\">" +
                "<Credentials><Credential Id=\"2\"><LastUpdate>" + lastUpdate + "</LastUpdate><LastUpdateBy>admin</LastUpdateBy><Name>Domain admin</Name>" +
                "<Description>Asks every time</Description><UserName>administrator</UserName><Domain>CORP</Domain><PasswordPrompt>true</PasswordPrompt>" +
                "<UseLocalComputer>false</UseLocalComputer></Credential></Credentials>" +
                "<Connections />" +
                "<Folders><Folder Id=\"1\"><LastUpdate>" + lastUpdate + "</LastUpdate><LastUpdateBy>admin</LastUpdateBy><Name>Datacenter</Name>" +
                "<Description>Rack 4</Description><Sorted>false</Sorted><ImageId /><TabColorStyle>0</TabColorStyle><TabColor /></Folder></Folders>" +
                "<IndexTable><Item Id=\"1\" Type=\"Folder\" ParentItemId=\"0\" OrderNum=\"1\" /><Item Id=\"2\" Type=\"Credential\" ParentItemId=\"-1\" OrderNum=\"1\" /></IndexTable>" +
                "<History /><ExternalApps />" +
                "</jalraLiaConfig>");
        }

        private static ITreeNodeItem Parent(int id)
        {
            // Only the id is set: GetDynamicDataItems is given this node as the parent whose
            // children it lists.
            TreeNodeItem item = new TreeNodeItem();
            item.Id = id;
            return item;
        }

        [Fact]
        public void ModuleAccessor_ReadsTheTopicAndTheAdministrationMenuOfTheModule()
        {
            // Set before loading, because which structure is read depends on it.
            GetXmlConfiguration.FileMode = true;
            LoadModulesThroughModuleAccessor();

            Assert.True(ModuleAccessor.IsModuleLoaded(ModuleTypes.jalraLia));
            IModuleComplete module = ModuleAccessor.GetModule(ModuleTypes.jalraLia);
            Assert.Equal("jalraLia", module.ModuleName);
            Assert.Equal("7.0", module.ModuleData.ModuleVersion);

            Topic topic = ModuleAccessor.GetTopics(new TopicCollection()).Cast<Topic>().Single(t => t.TopicType == TopicTypes.RemoteDesktop);
            Assert.Equal("Remote Desktop", topic.Name);
            Assert.Equal(ModuleTypes.jalraLia, topic.FromModule);

            // The file-mode structure has no server log (a database-only function).
            List<AdministrationMenuItem> items = ModuleAccessor.GetAdministrationMenuItems(TopicTypes.RemoteDesktop).Cast<AdministrationMenuItem>().ToList();
            // Compared as arrays, so the order of the menu items matters as well as their names.
            Assert.Equal(new[] { "QuickConnect", "ConnectionTree", "GotoOverview", "ShowHistory", "FindItems", "ShowMessages", "SetDefaultConnectionParams", "ComponentsCheck" },
                items.Select(i => i.StartFunction).ToArray());
            Assert.Equal("&Quick connect", items[0].MenuText);
            Assert.Equal(ModuleTypes.jalraLia, items[0].FromModule);
            foreach (AdministrationMenuItem item in items)
            {
                AssertStartFunctionsExist(item);
            }
        }

        [Fact]
        public void ModuleAccessor_InDatabaseMode_AlsoReadsTheDatabaseOnlyStructure()
        {
            GetXmlConfiguration.FileMode = false;
            LoadModulesThroughModuleAccessor();

            // Two structure documents in database mode, against the file-mode set that lacks
            // ServerLog.
            Assert.Equal(2, ModuleAccessor.GetModule(ModuleTypes.jalraLia).ModuleData.ModuleStructData.Count);
            AdministrationMenuItem serverLog = ModuleAccessor.GetAdministrationMenuItems(TopicTypes.RemoteDesktop).Cast<AdministrationMenuItem>()
                .Single(i => i.StartFunction == "ServerLog");
            Assert.Equal("&Server log", serverLog.MenuText);
            Assert.True(serverLog.DisableOffline);
            AssertStartFunctionsExist(serverLog);
            // This security function is looked up only after the database-mode load above.
            Assert.Equal("Create server log entries", ModuleAccessor.GetSecurityFunction("jalraLiaLogbookCreateEntries").DisplayText);
        }

        [Fact]
        public void InitializeModule_InFileMode_OpensTheSettingsFileThroughTheXmlStoreProvider()
        {
            WriteSettingsFile();
            GetXmlConfiguration.FileMode = true;
            // Points the module at the file written above instead of the default settings path.
            GetXmlConfiguration.CustomizedSettingsFilePath = m_SettingsFile;
            LoadModulesThroughModuleAccessor();

            // The desktop's call after loading the modules.
            ModuleAccessor.InitializeModules();

            Assert.IsType<XMLStoreProvider>(StoreManager.StoreProvider);
            // The shared settings document is now the module's file, its root element being
            // jalraLiaConfig.
            Assert.Same(GetXmlConfiguration.SettingsFile.DocumentElement, GetXmlConfiguration.SettingsFile.SelectSingleNode("/jalraLiaConfig"));
            // The three root folders were added under the module's texts and saved into the file.
            string saved = File.ReadAllText(m_SettingsFile);
            // The written file had no root folders, so these names were added at start-up from the
            // module's texts.
            Assert.Contains("<Name>Connections</Name>", saved);
            Assert.Contains("<Name>External Applications</Name>", saved);

            // The module lists the file's items for the tree.
            ModuleStructure module = (ModuleStructure)ModuleAccessor.GetModule(ModuleTypes.jalraLia).ModuleData.ModuleOriginal;
            // Assert.Single also requires exactly one item under parent 0, the folder from the
            // file.
            ITreeNodeItem folder = Assert.Single(module.GetDynamicDataItems(ObjectTypes.jalraLia_Folder, Parent(0)));
            Assert.Equal("Datacenter", folder.Text);
            Assert.Equal(1, folder.Id);
            TreeNodeItem credential = (TreeNodeItem)Assert.Single(module.GetDynamicDataItems(ObjectTypes.jalraLia_CredentialsPrivate, Parent(-1)));
            Assert.Equal("Domain admin", credential.Text);
            // The credential asks for its password, and its item carries the Password image id.
            Assert.Equal((int)ModuleImageIds.Password, credential.ExtendedImageId);
        }

        [Fact]
        public void InitializeModule_KeepsAStoreThatIsAlreadyOpen()
        {
            GetXmlConfiguration.FileMode = true;
            Directory.CreateDirectory(m_Folder);
            // Only constructed, never opened or saved; the test later checks that no file appeared
            // at this path.
            XMLStoreProvider open = new XMLStoreProvider(Path.Combine(m_Folder, "other.xml"), false, false);
            StoreManager.StoreProvider = open;

            // Called on a new ModuleStructure directly, so no module loading is needed for this
            // test.
            Assert.True(new ModuleStructure().InitializeModule());

            Assert.Same(open, StoreManager.StoreProvider);
            // A missing file shows InitializeModule did not save anything through the existing
            // provider.
            Assert.False(File.Exists(Path.Combine(m_Folder, "other.xml")));
        }

        [Fact]
        public void ChangeLogItem_ReadsItsTextFromTheModuleChangeLogs()
        {
            GetXmlConfiguration.FileMode = true;
            LoadModulesThroughModuleAccessor();

            // As MenuHandler logs a user logged off from a server: user|server.
            ChangeLogItem item = new ChangeLogItem();
            item.ModuleType = (int)ModuleTypes.jalraLia;
            item.ResourceId = "ChangeLogActions_Logoff2";
            item.Parameter = "administrator|web01";

            // The parameter splits at '|' into the two values of the resource text, user
            // "administrator" and server "web01".
            Assert.Equal("The user 'administrator' was logged off from 'web01'.", item.ResourceText);
            Assert.False(item.ResourceTextError);
        }
    }
}
