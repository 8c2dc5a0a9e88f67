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
using prileno.CommonLib.License;
using prileno.jalraLiaCommonLib;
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
        /// <summary>
        /// A licence document without signature and without CloudShaper or CloudMaster users, so its
        /// modules are ComponentStructure's console (vCC) and admin (jalraLia) modules. LoadModules
        /// refuses it; the test takes it up behind that check.
        /// </summary>
        private const string UNSIGNED_LICENSE =
            "<License><LicenseInfo>" +
            "<Company>Miller &amp; Sons</Company>" +
            "<Version>7.0</Version>" +
            "<CreateDate>15.03.2024</CreateDate>" +
            "<CreatedBy>sales</CreatedBy>" +
            "<ProductType>Enterprise</ProductType>" +
            "</LicenseInfo></License>";

        [Fact]
        public void Desktop_ShowsTheModuleTopicItsRootFoldersAndTheMenus()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vCCDesktopTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string settingsFile = Path.Combine(folder, "settings.xml");
            WriteFileEnvironment(folder, settingsFile);

            // The module DLLs are loaded by relative names: the current directory is the install folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            // Main (Desktop.2.cs) before the licence check: resources, profile, configuration, file mode.
            TraceLogAccessor.TraceLog = new TraceLogHelper(null);
            ResourcesAccessor.StandardImages = new StandardImages();
            ResourcesAccessor.StandardStrings = new StandardResources();
            ChangeLogAccessor.ChangeLog = new ChangeLogHelper();
            ExtensionAccessor.Extensions = new ExtensionDb();
            GetResources.LoadResourceManager(new System.Resources.ResourceManager("prileno.vCCResources.vCCStrings", Assembly.Load("vCCResources")),
              new System.Resources.ResourceManager("prileno.vCCResources.vCCErrors", Assembly.Load("vCCResources")));
            UseProfile(Path.Combine(folder, "profile.xml"));
            GetXmlConfiguration.CustomizedConfigurationFile = Path.Combine(folder, "jalraLia.config");
            GetXmlConfiguration.LoadConfiguration("Test");
            GetXmlConfiguration.FileMode = GetXmlConfiguration.GetValueAsString("vCCDbConnection") == "Offline";
            GetXmlConfiguration.RemoteDesktop = true;
            Assert.True(GetXmlConfiguration.FileMode);
            Assert.Equal(settingsFile, GetXmlConfiguration.SettingsFilePath);
            Assert.True(GetPreferences.LoadConfigurationFromDatabase());

            // The licence check: LoadModules(true) reads the licence and refuses it. Behind it the
            // licence's modules are loaded by ModuleAccessor's own loader, with the licence-version check
            // skipped as DialogDatabaseManager skips it.
            LicenseClass license = LicenseHandler.readLicense(GetPreferences.GetValueAsString(PreferencesTypes.CoreLicense));
            LoadModulesBehindTheLicenceCheck(license);
            Assert.Equal(new[] { ModuleTypes.vCC, ModuleTypes.jalraLia }, ModuleAccessor.AllModules.Select(m => m.ModuleData.ModuleEnum).ToArray());

            // Main after its checks: pass-through logon, preferences read again, the main window.
            typeof(Desktop).GetMethod("InitPassThrough", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            GetPreferences.LoadConfigurationFromDatabase();
            // As at a start, the module has no store yet (another test may have left one).
            StoreManager.StoreProvider = null;

            List<Exception> uiErrors = new List<Exception>();
            ThreadExceptionEventHandler onUiError = (sender, e) => uiErrors.Add(e.Exception);
            Application.ThreadException += onUiError;
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                using (Desktop desktop = new Desktop(null))
                {
                    desktop.Show();
                    // Desktop_Load starts the worker that initialises the modules; its completion builds the desktop.
                    Assert.True(PumpUntil(() => (bool)Field(desktop, "m_DesktopLoaded")), "the desktop was not loaded");
                    Assert.Empty(uiErrors);

                    // The jalraLia module was initialised on the settings file of the environment.
                    Assert.IsType<XMLStoreProvider>(StoreManager.StoreProvider);

                    NavigationPane navigationPane = (NavigationPane)Field(desktop, "navigationPane1");
                    ButtonItem topicButton = Assert.Single(navigationPane.Items.Cast<ButtonItem>());
                    Assert.Equal("Remote Desktop", topicButton.Text);
                    Assert.Equal(TopicTypes.RemoteDesktop, topicButton.Tag);
                    Assert.True(topicButton.Checked);

                    NavigationPanePanel panel = navigationPane.Controls.OfType<NavigationPanePanel>().Single();
                    TopicTreeViewControl tree = Assert.IsType<TopicTreeViewControl>(panel.Controls[0]);
                    Assert.Equal(TopicTypes.RemoteDesktop, tree.TopicType);
                    Assert.Equal(new[] { "Connections", "Credentials", "External Applications" },
                        tree.TreeViewDataItems.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());

                    Assert.Equal("jalraLia", GetXmlConfiguration.ApplicationName);
                    Assert.Equal("Test - jalraLia", desktop.Text);
                    ButtonItem tools = (ButtonItem)Field(desktop, "buttonItemTools");
                    Assert.Equal("&Tools", tools.Text);
                    Assert.Contains("&Options...", tools.SubItems.Cast<BaseItem>().Select(i => i.Text));
                    // File mode keeps no logs and no user accounts.
                    Assert.False(((ButtonItem)Field(desktop, "buttonItemLogs")).Visible);
                    Assert.False(((ButtonItem)Field(desktop, "buttonItemUserAccounts")).Visible);

                    ButtonItem view = (ButtonItem)Field(desktop, "buttonItemView");
                    Assert.Equal("&View", view.Text);
                    // One entry per installed language of the resources.
                    ButtonItem language = (ButtonItem)Field(desktop, "buttonItemLanguage");
                    Assert.Equal(GetResources.GetAllInstalledLanguages().Length, language.SubItems.Count);
                    Assert.NotEmpty(language.SubItems);

                    ButtonItem help = (ButtonItem)Field(desktop, "buttonItemHelp");
                    Assert.Equal("&Help", help.Text);
                    Assert.Contains("&About", help.SubItems.Cast<BaseItem>().Select(i => i.Text));
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
                Application.ThreadException -= onUiError;
                StoreManager.StoreProvider = null;
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A file environment "Test" in the user's jalraLia.config, its empty settings file, and the
        /// profile as it stands once the licence is in it (no news check: it would go on line).
        /// </summary>
        private static void WriteFileEnvironment(string folder, string settingsFile)
        {
            File.WriteAllText(Path.Combine(folder, "jalraLia.config"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><connectionStrings>" +
                "<add name=\"vCC:Test\" connectionString=\"" + settingsFile + "\" providerName=\"File\" />" +
                "</connectionStrings></configuration>");
            File.WriteAllText(settingsFile,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><jalraLiaConfig Version=\"4.1\"><Preferences EnvironmentProtection=\"1\" />" +
                "<Credentials /><Connections /><Folders /><IndexTable /><History /><ExternalApps /></jalraLiaConfig>");

            XmlDocument profile = new XmlDocument();
            XmlElement data = (XmlElement)profile.AppendChild(profile.CreateElement("Profile")).AppendChild(profile.CreateElement("Data"));
            data.SetAttribute(ProfileKeys.License.ToString(), UNSIGNED_LICENSE);
            data.SetAttribute(ProfileKeys.CheckForNewsOnStartup.ToString(), "false");
            profile.Save(Path.Combine(folder, "profile.xml"));
        }

        /// <summary>
        /// Points ProfileData at the given file; the profile it read before (another test's or none) is dropped.
        /// </summary>
        private static void UseProfile(string profileFile)
        {
            ProfileData.ProfileFilePath = profileFile;
            typeof(ProfileData).GetField("ProfileXmlData", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ProfileData.UserProfileData = null;
        }

        /// <summary>
        /// What LoadModules(true) does once the licence is verified: the licence and fresh module
        /// lists, the licence's modules through LoadModulesByList (no list of deactivated modules).
        /// </summary>
        private static void LoadModulesBehindTheLicenceCheck(LicenseClass license)
        {
            List<IModuleComplete> modules = new List<IModuleComplete>();
            List<IModuleComplete> allModules = new List<IModuleComplete>();
            Type accessor = typeof(ModuleAccessor);
            accessor.GetField("m_License", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, license);
            accessor.GetField("m_Modules", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, modules);
            accessor.GetField("m_AllModules", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, allModules);
            ModuleAccessor.ClearCache();

            ModuleAccessor.DoNotCheckLicenseVersion = true;
            try
            {
                bool loaded = (bool)accessor.GetMethod("LoadModulesByList", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { new ArrayList(license.Modules), true, modules, allModules });
                Assert.True(loaded);
            }
            finally
            {
                ModuleAccessor.DoNotCheckLicenseVersion = false;
            }
            Assert.True(ModuleAccessor.IsModuleLoaded(ModuleTypes.vCC, allModules));
        }

        private static object Field(Desktop desktop, string name)
        {
            return typeof(Desktop).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(desktop);
        }

        private static bool PumpUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
