/*
 * Drives two desktop front-end dialogs through their real WinForms controls: the database
 * manager's wizard for adding a file environment, and the error log dialog. The constructor
 * repeats the program's startup on static state: the command line pointing at a config and profile
 * in a per-test folder, the trace log, resources, an empty profile, the configuration and file
 * mode. Dispose puts that state and the thread principal back and deletes the folder. The wizard
 * tests pass TestProgram.RunWithModalWindows a callback that fills fields and clicks buttons on
 * the windows it accepts; windows it declines come back in the returned list, which the tests
 * expect to be empty. The error log tests first load the core module and install a principal.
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
using prileno.CommonLib.License;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Dialogs;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.User;
using prileno.vCCDesktopFrontend.Controls.DatabaseManager;
using prileno.vCCDesktopFrontend.Dialogs;
using Xunit;

namespace vCCTests
{
    /// <summary>
    /// Part 007 (vCCDesktopFrontend): the database manager's "add a file environment" wizard and
    /// the error log dialog, started the way Desktop.Main starts the program, with its
    /// configuration file and profile in the test's folder (/configfile:, /profilefile:).
    /// </summary>
    public class DesktopFrontendTests : IDisposable
    {
        private readonly string m_Folder;
        private readonly string m_ConfigFile;
        /// <summary>
        /// Captured here so Dispose can restore it, because the error log tests replace
        /// Thread.CurrentPrincipal.
        /// </summary>
        private readonly System.Security.Principal.IPrincipal m_Principal = Thread.CurrentPrincipal;

        public DesktopFrontendTests()
        {
            m_Folder = Path.Combine(Path.GetTempPath(), "vCCTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Folder);
            m_ConfigFile = Path.Combine(m_Folder, "jalraLia.config");

            // Desktop.Main (004 Desktop.Startup.cs), in its order, up to the database manager.
            CmdLineArguments cmdLine = new CmdLineArguments();
            // Only /configfile: and /profilefile: are passed, so StartInstance and TraceFile keep
            // their empty values and LoadConfiguration receives an empty instance name.
            cmdLine.ReadArguments(new string[] { "/configfile:" + m_ConfigFile, "/profilefile:" + Path.Combine(m_Folder, "profile.xml") });
            TraceLogAccessor.TraceLog = new TraceLogHelper(cmdLine.TraceFile);
            ResourcesAccessor.StandardImages = new StandardImages();
            ResourcesAccessor.StandardStrings = new StandardResources();
            // Both resource managers, the strings and the errors, are read from the vCCResources
            // assembly, which is loaded by name.
            GetResources.LoadResourceManager(new System.Resources.ResourceManager("prileno.vCCResources.vCCStrings", Assembly.Load("vCCResources")),
              new System.Resources.ResourceManager("prileno.vCCResources.vCCErrors", Assembly.Load("vCCResources")));
            ProfileData.ProfileFilePath = cmdLine.ProfileFile;
            // An empty profile in memory, as on a first start.
            ProfileData.UserProfileData = new Hashtable();
            // This file does not exist yet; the wizard tests later load it to check the entry the
            // dialog wrote.
            GetXmlConfiguration.CustomizedConfigurationFile = cmdLine.ConfigFile;
            GetXmlConfiguration.LoadConfiguration(cmdLine.StartInstance);
            GetXmlConfiguration.FileMode = GetXmlConfiguration.GetValueAsString("vCCDbConnection") == "Offline";
        }

        public void Dispose()
        {
            GetXmlConfiguration.CustomizedConfigurationFile = string.Empty;
            GetXmlConfiguration.FileMode = false;
            ProfileData.ProfileFilePath = string.Empty;
            ProfileData.UserProfileData = new Hashtable();
            Thread.CurrentPrincipal = m_Principal;
            Directory.Delete(m_Folder, true);
        }

        /// <summary>
        /// Loads the core module through ModuleAccessor's own loader, the step that follows a
        /// verified licence, so that its icons and roles are there.
        /// </summary>
        private static void LoadCoreModule()
        {
            // New, empty lists are put into ModuleAccessor's private static fields, and its cache
            // is cleared, so that modules loaded by an earlier test do not remain.
            List<IModuleComplete> modules = new List<IModuleComplete>();
            List<IModuleComplete> allModules = new List<IModuleComplete>();
            Type accessor = typeof(ModuleAccessor);
            accessor.GetField("m_Modules", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, modules);
            accessor.GetField("m_AllModules", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, allModules);
            ModuleAccessor.ClearCache();
            LicenseModule core = new LicenseModule(typeof(prileno.vCCResources.ModuleStructure).Assembly.Location, "vCC", "7.0");
            // Calls the private loader with a one-item list holding the core module, the flag true
            // and the two new lists; the test fails unless the loader reports success.
            Assert.True((bool)accessor.GetMethod("LoadModulesByList", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new ArrayList { core }, true, modules, allModules }));
        }

        [Theory]
        [InlineData(0, "FileWin", "1")]
        [InlineData(2, "FileStd", "3")]
        public void DialogDatabaseManager_AddsAFileEnvironmentToTheConfigurationFile(int protectionIndex, string providerName, string protectionMode)
        {
            string settingsFile = Path.Combine(m_Folder, "Team", "settings.xml");
            // The folder is made beforehand, so the wizard gets a file location inside an existing
            // folder.
            Directory.CreateDirectory(Path.GetDirectoryName(settingsFile));
            DialogDatabaseManager manager = new DialogDatabaseManager(false);
            // The "add file environment" item sits in the context menu of the split button; the
            // action passed to RunWithModalWindows clicks it to open the wizard.
            ToolStripItem addFile = TestProgram.Find<Control>(manager, "splitButtonAdd").ContextMenuStrip.Items["fileConnectionToolStripMenuItem"];
            // Counts the wizard pages already filled, so a later call of the callback for the same
            // wizard does not fill a page twice or skip ahead.
            int pagesDone = 0;

            // The user fills the two wizard pages: name and path of the file, then its protection.
            List<string> unexpected = TestProgram.RunWithModalWindows(form =>
            {
                DialogWizardTemplate wizard = form as DialogWizardTemplate;
                // Returning false declines the window, so it is reported in the returned list.
                if (wizard == null)
                    return false;
                FileConnection fileConnection = wizard.Controls.Find("FileConnection", true).OfType<FileConnection>().Single();
                FileProtection fileProtection = wizard.Controls.Find("FileProtection", true).OfType<FileProtection>().Single();
                // Checking the page's Visible flag makes sure each step acts on the page the
                // wizard is showing.
                if (pagesDone == 0 && fileConnection.Visible)
                {
                    TestProgram.Find<TextBox>(fileConnection, "textBoxConnectionName").Text = "Team";
                    TestProgram.Find<TextBox>(fileConnection, "textBoxFileLocation").Text = settingsFile;
                    pagesDone = 1;
                    wizard.buttonNext.PerformClick();
                }
                else if (pagesDone == 1 && fileProtection.Visible)
                {
                    // The theory pairs the index with the expected results: index 0 gives provider
                    // "FileWin" and mode "1", index 2 gives "FileStd" and "3".
                    TestProgram.Find<ComboBox>(fileProtection, "comboBoxProtectionMode").SelectedIndex = protectionIndex;
                    TestProgram.Find<CheckBox>(fileProtection, "checkBoxConnect").Checked = false;
                    pagesDone = 2;
                    wizard.buttonNext.PerformClick();
                }
                return true;
            }, manager, () => addFile.PerformClick());
            manager.Dispose();

            Assert.Empty(unexpected);
            // A value of 2 shows that both pages were reached and filled.
            Assert.Equal(2, pagesDone);
            // The environment is written to the configuration file given by /configfile:.
            XmlDocument config = new XmlDocument();
            config.Load(m_ConfigFile);
            XmlElement entry = (XmlElement)config.SelectSingleNode("/configuration/connectionStrings/add[@name='vCC:Team']");
            Assert.NotNull(entry);
            Assert.Equal(settingsFile, entry.GetAttribute("connectionString"));
            Assert.Equal(providerName, entry.GetAttribute("providerName"));
            // The new settings file records its protection mode.
            XmlDocument settings = new XmlDocument();
            settings.Load(settingsFile);
            // The protection chosen on the wizard's second page is written to the new settings
            // file as the EnvironmentProtection attribute of Preferences.
            Assert.Equal(protectionMode, ((XmlElement)settings.SelectSingleNode("/jalraLiaConfig/Preferences")).GetAttribute("EnvironmentProtection"));
            // The program lists it as a file environment of this user.
            EnvironmentParams environment = GetXmlConfiguration.LoadConnectionsToList().Single(e => e.EnvironmentName == "Team");
            Assert.Equal(EnvironmentType.File, environment.Type);
            // The mode text is cast to the enum, so "3" is compared with (EnvironmentProtection)3.
            Assert.Equal((EnvironmentProtection)int.Parse(protectionMode), environment.ProtectionMode);
            Assert.False(environment.UseForAll);
        }

        [Fact]
        public void DialogDatabaseManager_KeepsTheNewFileEnvironmentWhenItsSaveIsRetried()
        {
            string settingsFile = Path.Combine(m_Folder, "Team", "settings.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(settingsFile));
            DialogDatabaseManager manager = new DialogDatabaseManager(false);
            ToolStripItem addFile = TestProgram.Find<Control>(manager, "splitButtonAdd").ContextMenuStrip.Items["fileConnectionToolStripMenuItem"];
            int pagesDone = 0;
            // Holds the text of the first message box; while it is null, the next message box is
            // taken as the save error and answered.
            string failure = null;

            // The configuration file cannot be written at first (a folder stands in its place);
            // the user frees it and answers the error with Retry.
            List<string> unexpected = TestProgram.RunWithModalWindows(form =>
            {
                DialogWizardTemplate wizard = form as DialogWizardTemplate;
                if (form.GetType().Name == "MessageBoxForm" && failure == null)
                {
                    // The message text is read from a private field of the box through
                    // TestProgram.Field.
                    failure = (string)TestProgram.Field(form, "msgbox_text");
                    // The folder is empty, so a non-recursive delete removes it and frees the path
                    // for the retried save.
                    Directory.Delete(m_ConfigFile);
                    // The '&' mnemonic marker is removed from button captions before they are
                    // compared with "Retry".
                    form.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == "Retry").PerformClick();
                    return true;
                }
                if (wizard == null)
                    return false;
                FileConnection fileConnection = wizard.Controls.Find("FileConnection", true).OfType<FileConnection>().Single();
                FileProtection fileProtection = wizard.Controls.Find("FileProtection", true).OfType<FileProtection>().Single();
                if (pagesDone == 0 && fileConnection.Visible)
                {
                    TestProgram.Find<TextBox>(fileConnection, "textBoxConnectionName").Text = "Team";
                    TestProgram.Find<TextBox>(fileConnection, "textBoxFileLocation").Text = settingsFile;
                    pagesDone = 1;
                    wizard.buttonNext.PerformClick();
                }
                else if (pagesDone == 1 && fileProtection.Visible)
                {
                    TestProgram.Find<CheckBox>(fileProtection, "checkBoxConnect").Checked = false;
                    pagesDone = 2;
                    // The config file is replaced by a folder of the same name just before Next,
                    // so the dialog's first attempt to write it fails.
                    File.Delete(m_ConfigFile);
                    Directory.CreateDirectory(m_ConfigFile);
                    wizard.buttonNext.PerformClick();
                }
                return true;
            }, manager, () => addFile.PerformClick());
            manager.Dispose();

            Assert.Empty(unexpected);
            // A non-null value shows that the failed save did show a message box.
            Assert.NotNull(failure);
            // The retried save writes the new environment.
            XmlDocument config = new XmlDocument();
            config.Load(m_ConfigFile);
            XmlElement entry = (XmlElement)config.SelectSingleNode("/configuration/connectionStrings/add[@name='vCC:Team']");
            Assert.NotNull(entry);
            Assert.Equal(settingsFile, entry.GetAttribute("connectionString"));
            Assert.Equal(EnvironmentType.File, GetXmlConfiguration.LoadConnectionsToList().Single(e => e.EnvironmentName == "Team").Type);
        }

        [Fact]
        public void DialogDatabaseManager_PutsTheSettingsPathBackAfterReadingTheProtectionOfAnExistingFile()
        {
            string settingsFile = Path.Combine(m_Folder, "Team", "settings.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(settingsFile));
            // An existing settings file that already records protection mode 3.
            File.WriteAllText(settingsFile, "<jalraLiaConfig><Preferences EnvironmentProtection=\"3\" /></jalraLiaConfig>");
            // No custom settings path is set, as on a database environment; the profile holds the licence.
            ProfileData.UserProfileData[ProfileKeys.License.ToString()] = TestProgram.UNSIGNED_LICENSE;
            // The test checks this value again after the cancel.
            GetXmlConfiguration.CustomizedSettingsFilePath = string.Empty;
            DialogDatabaseManager manager = new DialogDatabaseManager(false);
            ToolStripItem addFile = TestProgram.Find<Control>(manager, "splitButtonAdd").ContextMenuStrip.Items["fileConnectionToolStripMenuItem"];
            int pagesDone = 0;

            // The user picks the existing file, keeps it (Yes), then cancels on the protection page
            // (Yes). The clicks that open a message box run after this tick.
            List<string> unexpected = TestProgram.RunWithModalWindows(form =>
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    // The Yes click is queued rather than made here, so the callback returns
                    // before the message box closes.
                    form.BeginInvoke(new MethodInvoker(form.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == "Yes").PerformClick));
                    return true;
                }
                DialogWizardTemplate wizard = form as DialogWizardTemplate;
                if (wizard == null)
                    return false;
                FileConnection fileConnection = wizard.Controls.Find("FileConnection", true).OfType<FileConnection>().Single();
                if (pagesDone == 0 && fileConnection.Visible)
                {
                    TestProgram.Find<TextBox>(fileConnection, "textBoxConnectionName").Text = "Team";
                    TestProgram.Find<TextBox>(fileConnection, "textBoxFileLocation").Text = settingsFile;
                    pagesDone = 1;
                    wizard.BeginInvoke(new MethodInvoker(wizard.buttonNext.PerformClick));
                }
                else if (pagesDone == 1 && !fileConnection.Visible)
                {
                    pagesDone = 2;
                    wizard.BeginInvoke(new MethodInvoker(wizard.buttonCancel.PerformClick));
                }
                return true;
            }, manager, () => addFile.PerformClick());
            manager.Dispose();

            Assert.Empty(unexpected);
            Assert.Equal(2, pagesDone);
            // After the wizard is cancelled, the custom settings path is empty again, as it was
            // before.
            Assert.Equal(string.Empty, GetXmlConfiguration.CustomizedSettingsFilePath);
        }

        /// <summary>
        /// Builds an item in which only the id and title vary; the details are derived from the
        /// title, so the expected detail text can be put together from the title.
        /// </summary>
        private static ErrorLogItem NewErrorLogItem(int id, string title)
        {
            ErrorLogItem item = new ErrorLogItem();
            item.ErrorId = id;
            item.ErrorTypeId = (int)ErrorLogTypes.Error;
            item.ErrorCategory = "GUI";
            item.Title = title;
            item.Details = "Details of " + title;
            item.ExceptionType = "System.IO.IOException";
            item.ExceptionMessage = "The disk is full.";
            item.ExceptionStack = "at Save()";
            item.UserName = "alice";
            item.Computer = "ws1";
            item.InsertDate = new DateTime(2011, 2, 9, 10, 30, 0);
            item.LastUpdateBy = "alice";
            return item;
        }

        /// <summary>
        /// Opens the error log without a database (its read failure is reported), then hands its
        /// grid two rows and selects the second.
        /// </summary>
        private DialogErrorLog OpenErrorLogWithRows(out List<string> reported)
        {
            // The core module and a principal with its security roles come before the dialog is
            // created.
            LoadCoreModule();
            vCCPrincipal principal = new vCCPrincipal(new vCCIdentity(true));
            principal.InitSecurityRoles();
            Thread.CurrentPrincipal = principal;

            DialogErrorLog dialog = null;
            // The dialog is created inside RunWithModalWindows with a callback that declines every
            // window, so the message box about the failed log read ends up in the returned list
            // instead of blocking.
            reported = TestProgram.RunWithModalWindows(form => false, null, () => dialog = new DialogErrorLog());
            // Shown without a modal loop, so the test can work on its controls directly.
            dialog.Show();
            DataGridView grid = TestProgram.Find<DataGridView>(dialog, "dataGridViewX1");
            // Replaces whatever the dialog loaded with two known rows, with ids 7 and 8.
            grid.DataSource = new SortableBindingList<ErrorLogItem>(new List<ErrorLogItem> { NewErrorLogItem(7, "Saving failed"), NewErrorLogItem(8, "Export failed") });
            grid.ClearSelection();
            // The selection is cleared first so that only the second row, id 8, is selected and
            // its details fill the text box.
            grid.Rows[1].Selected = true;
            return dialog;
        }

        [Fact]
        public void DialogErrorLog_ShowsTheRowsOfItsDataSourceAndTheDetailsOfTheSelectedOne()
        {
            List<string> reported;
            using (DialogErrorLog dialog = OpenErrorLogWithRows(out reported))
            {
                // Without a database the dialog reports in a message box that the log could not be read.
                Assert.Equal("MessageBoxForm: " + GetResources.Res("ProductName"), Assert.Single(reported));
                DataGridView grid = TestProgram.Find<DataGridView>(dialog, "dataGridViewX1");
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(8, grid.Rows[1].Cells["ErrorId"].Value);
                Assert.Equal("Export failed", grid.Rows[1].Cells["Title"].Value);
                Assert.Equal("ws1", grid.Rows[1].Cells["Computer"].Value);
                string nl = Environment.NewLine;
                // The expected layout is the title, the details, the exception type and the
                // message on separate lines, then a blank line, the separator, another blank line
                // and the stack.
                Assert.Equal("Export failed" + nl + "Details of Export failed" + nl + "System.IO.IOException" + nl + "The disk is full."
                    + nl + nl + "---------- Stacktrace ----------" + nl + nl + "at Save()", TestProgram.Find<TextBox>(dialog, "textBoxDetails").Text);
            }
        }

        [Fact]
        public void DialogErrorLog_LeavesTheStackTraceOutWhenTheProfileHidesIt()
        {
            // A profile in which the user switched the stack trace off (Log > Stack trace).
            ProfileData.UserProfileData = new Hashtable { { ProfileKeys.ErrorLogStackTraceVisibility.ToString(), false.ToString() } };
            List<string> reported;
            using (DialogErrorLog dialog = OpenErrorLogWithRows(out reported))
            {
                // The text ends after the exception message: neither the separator nor the stack
                // is added.
                Assert.Equal("Export failed" + Environment.NewLine + "Details of Export failed" + Environment.NewLine + "System.IO.IOException"
                    + Environment.NewLine + "The disk is full.", TestProgram.Find<TextBox>(dialog, "textBoxDetails").Text);
            }
        }
    }
}
