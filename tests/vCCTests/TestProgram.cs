using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using prileno.CommonLib.License;
using prileno.jalraLiaCommonLib;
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
using Xunit;

namespace vCCTests
{
    /// <summary>
    /// The program as Desktop.Main starts it in file mode, for the tests: Main's steps before the
    /// licence check, then, behind that check (which refuses every licence here), the licence's
    /// modules loaded by ModuleAccessor's own loader and the main window.
    /// </summary>
    internal static class TestProgram
    {
        /// <summary>
        /// A licence document without signature and without CloudShaper or CloudMaster users, so its
        /// modules are ComponentStructure's console (vCC) and admin (jalraLia) modules. LoadModules
        /// refuses it; the tests take it up behind that check.
        /// </summary>
        internal const string UNSIGNED_LICENSE =
            "<License><LicenseInfo>" +
            "<Company>Miller &amp; Sons</Company>" +
            "<Version>7.0</Version>" +
            "<CreateDate>15.03.2024</CreateDate>" +
            "<CreatedBy>sales</CreatedBy>" +
            "<ProductType>Enterprise</ProductType>" +
            "</LicenseInfo></License>";

        internal static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vCCTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A file environment "Test" in the folder's jalraLia.config, its settings file with the given
        /// content (empty stores when null), and the profile as it stands once the licence is in it
        /// (no news check: it would go on line). Returns the settings file.
        /// </summary>
        internal static string WriteFileEnvironment(string folder, string settingsXml = null)
        {
            string settingsFile = Path.Combine(folder, "settings.xml");
            File.WriteAllText(Path.Combine(folder, "jalraLia.config"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><connectionStrings>" +
                "<add name=\"vCC:Test\" connectionString=\"" + settingsFile + "\" providerName=\"File\" />" +
                "</connectionStrings></configuration>");
            File.WriteAllText(settingsFile, settingsXml ??
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><jalraLiaConfig Version=\"4.1\"><Preferences EnvironmentProtection=\"1\" />" +
                "<Credentials /><Connections /><Folders /><IndexTable /><History /><ExternalApps /></jalraLiaConfig>");

            XmlDocument profile = new XmlDocument();
            XmlElement data = (XmlElement)profile.AppendChild(profile.CreateElement("Profile")).AppendChild(profile.CreateElement("Data"));
            data.SetAttribute(ProfileKeys.License.ToString(), UNSIGNED_LICENSE);
            data.SetAttribute(ProfileKeys.CheckForNewsOnStartup.ToString(), "false");
            profile.Save(Path.Combine(folder, "profile.xml"));
            return settingsFile;
        }

        /// <summary>
        /// Main (Desktop.Startup.cs) before the licence check on the folder's file environment: resources,
        /// profile, configuration, file mode, preferences.
        /// </summary>
        internal static void StartBeforeTheLicenceCheck(string folder)
        {
            // The module DLLs are loaded by relative names: the current directory is the install folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // As in a new process: no settings document, desktop, module window or watched servers of another test's start.
            GetXmlConfiguration.SettingsFile = null;
            typeof(SessionWatcher).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(DesktopAccessor).GetField("m_Desktop", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(prileno.jalraLiaControls.TabPages.Connection).GetField("m_ConnectionUserControl", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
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
            Assert.True(GetPreferences.LoadConfigurationFromDatabase());
        }

        /// <summary>
        /// Main from the licence check on, without a verified licence: the licence's modules loaded,
        /// pass-through logon, the preferences read again, no store yet.
        /// </summary>
        internal static void PassTheLicenceCheck()
        {
            LicenseClass license = LicenseHandler.readLicense(GetPreferences.GetValueAsString(PreferencesTypes.CoreLicense));
            LoadModulesBehindTheLicenceCheck(license);
            typeof(Desktop).GetMethod("InitPassThrough", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            GetPreferences.LoadConfigurationFromDatabase();
            // As at a start, the module has no store yet (another test may have left one).
            StoreManager.StoreProvider = null;
        }

        /// <summary>
        /// Points ProfileData at the given file; the profile it read before (another test's or none) is dropped.
        /// </summary>
        internal static void UseProfile(string profileFile)
        {
            ProfileData.ProfileFilePath = profileFile;
            typeof(ProfileData).GetField("ProfileXmlData", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ProfileData.UserProfileData = null;
        }

        /// <summary>
        /// What LoadModules(true) does once the licence is verified: the licence and fresh module
        /// lists, the licence's modules through LoadModulesByList (no list of deactivated modules).
        /// </summary>
        internal static void LoadModulesBehindTheLicenceCheck(LicenseClass license)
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

        /// <summary>
        /// The main window shown with the WinForms synchronization context and pumped until loaded
        /// (modules initialised, desktop built); test runs on it, then it is closed. Exceptions of
        /// the UI thread fail the test.
        /// </summary>
        internal static void RunDesktop(Action<Desktop> test)
        {
            List<Exception> uiErrors = new List<Exception>();
            ThreadExceptionEventHandler onUiError = (sender, e) => uiErrors.Add(e.Exception);
            Application.ThreadException += onUiError;
            // Taken before PostToThisThread, whose new control installs a WinForms context on this thread
            // (Mono's AutoInstall) that would stay behind for the test runner's own awaits.
            SynchronizationContext previous = SynchronizationContext.Current;
            PostToThisThread();
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                using (Desktop desktop = new Desktop(null))
                {
                    desktop.Show();
                    // Desktop_Load starts the worker that initialises the modules; its completion builds the desktop.
                    Assert.True(PumpUntil(() => (bool)Field(desktop, "m_DesktopLoaded")), "the desktop was not loaded");
                    Assert.Empty(uiErrors);
                    test(desktop);
                    Assert.Empty(uiErrors);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
                Application.ThreadException -= onUiError;
                StoreManager.StoreProvider = null;
            }
        }

        /// <summary>
        /// A key pressed in the focused control, as the message loop hands it on: the control's
        /// PreProcessMessage (shortcut keys), then its window procedure (KeyPreview, KeyDown).
        /// The modifiers held are in the key data, as Mono hands them on.
        /// </summary>
        internal static void Press(Control focused, Keys key)
        {
            Message message = Message.Create(focused.Handle, (key & Keys.Alt) != 0 ? 0x104 /* WM_SYSKEYDOWN */ : 0x100 /* WM_KEYDOWN */, (IntPtr)key, IntPtr.Zero);
            if (focused.PreProcessControlMessage(ref message) != PreProcessControlState.MessageProcessed)
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(focused, new object[] { message });
        }

        /// <summary>
        /// Mono's WindowsFormsSynchronizationContext posts through one control, made on the thread
        /// that first used it; xunit may run this test on another thread, whose loop would never
        /// get the posts (the desktop's module loading would not complete).
        /// </summary>
        internal static void PostToThisThread()
        {
            FieldInfo invokeControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static);
            Control current = invokeControl == null ? null : (Control)invokeControl.GetValue(null);
            if (current != null && current.InvokeRequired)
            {
                Control control = new Control();
                control.CreateControl();
                invokeControl.SetValue(null, control);
            }
        }

        /// <summary>
        /// The first control of that type inside parent, at any depth.
        /// </summary>
        internal static T FindFirst<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? FindFirst<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// An entry of the Administration menu, which the desktop builds from the module structure, clicked.
        /// </summary>
        internal static void ClickAdministration(Form desktop, string text)
        {
            DevComponents.DotNetBar.ButtonItem menu = (DevComponents.DotNetBar.ButtonItem)Field(desktop, "buttonItemAdministration");
            object item = menu.SubItems.Cast<DevComponents.DotNetBar.BaseItem>().Single(i => i.Text == text);
            ((ToolStripItem)Field(item, "m_View")).PerformClick();
        }

        /// <summary>
        /// Adds to the module's open store; returns the new item's id.
        /// </summary>
        internal static int Store(Func<prileno.jalraLiaCommonLib.Interfaces.IStoreProvider, int> add)
        {
            StoreManager.StoreProvider.OpenConnection();
            int id = add(StoreManager.StoreProvider);
            StoreManager.StoreProvider.CloseConnection();
            return id;
        }

        internal static object Field(object owner, string name)
        {
            Type type = owner as Type ?? owner.GetType();
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (field != null)
                    return field.GetValue(owner is Type ? null : owner);
            }
            throw new MissingFieldException(name);
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        internal static bool PumpUntil(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Runs action (which opens modal windows) while a timer hands every open window but
        /// the one in keep to handle; a window it does not take is closed and its type and title recorded.
        /// </summary>
        internal static List<string> RunWithModalWindows(Func<Form, bool> handle, Form keep, Action action)
        {
            List<string> unexpected = new List<string>();
            bool busy = false;
            DateTime end = DateTime.Now.AddSeconds(60);
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    if (busy)
                        return;
                    busy = true;
                    try
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                        {
                            if (form == keep || !form.Visible)
                                continue;
                            if (DateTime.Now > end || !handle(form))
                            {
                                unexpected.Add(form.GetType().Name + ": " + form.Text);
                                form.Close();
                            }
                        }
                    }
                    finally
                    {
                        busy = false;
                    }
                };
                timer.Start();
                action();
                timer.Stop();
            }
            return unexpected;
        }
    }

    /// <summary>
    /// A test class whose tests each start the program (up to behind the licence check) on a new
    /// file environment; the folder goes with the test.
    /// </summary>
    public abstract class OnAFileEnvironment : IDisposable
    {
        protected readonly string m_Folder;
        protected readonly string m_SettingsFile;

        protected OnAFileEnvironment()
        {
            m_Folder = TestProgram.NewFolder();
            m_SettingsFile = TestProgram.WriteFileEnvironment(m_Folder);
            TestProgram.StartBeforeTheLicenceCheck(m_Folder);
            TestProgram.PassTheLicenceCheck();
        }

        public void Dispose()
        {
            Directory.Delete(m_Folder, true);
        }

        /// <summary>
        /// What a second program finds in the settings file.
        /// </summary>
        protected T Read<T>(Func<prileno.jalraLiaCommonLib.Providers.XMLStoreProvider, T> read)
        {
            prileno.jalraLiaCommonLib.Providers.XMLStoreProvider store = new prileno.jalraLiaCommonLib.Providers.XMLStoreProvider(m_SettingsFile, false, false);
            store.OpenConnection();
            T result = read(store);
            store.CloseConnection();
            return result;
        }
    }
}
