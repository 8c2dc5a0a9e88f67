using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using Microsoft.Win32;
using prileno.CommonLib.License;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Controls;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Providers;
using prileno.jalraLiaControls.TabPages;
using prileno.vCCAPI.Helper;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Dialogs;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.User;
using prileno.vCCDesktop;
using prileno.vCCDesktop.Dialogs;
using prileno.vCCDesktopFrontend.Controls;
using prileno.vCCDesktopFrontend.Dialogs;
using prileno.vSIT2;
using Xunit;

namespace vCCTests
{
    /// <summary>
    /// The host's own jobs (jobs.md sections A-D, L and M): logon, licence, environments,
    /// protection mode, portable copy, options, language, layout, help, web pages, About and exit,
    /// driven through the desktop's menu handlers and dialogs on the file environment Main starts.
    /// </summary>
    public class HostJobsTests
    {
        #region Helpers

        /// <summary>
        /// Main on a file environment behind the licence check (commandLine does what Main does
        /// with its command line), the desktop running on it; test gets the desktop and the
        /// test's folder.
        /// </summary>
        private static void OnTheDesktop(Action<Desktop, string> test, Action commandLine = null)
        {
            InAFolder(folder =>
            {
                TestProgram.WriteFileEnvironment(folder);
                TestProgram.StartBeforeTheLicenceCheck(folder);
                if (commandLine != null)
                    commandLine();
                TestProgram.PassTheLicenceCheck();
                TestProgram.RunDesktop(desktop => test(desktop, folder));
            });
        }

        /// <summary>
        /// Clicks a menu entry (a field of the desktop) as the user does.
        /// </summary>
        private static void Click(Desktop desktop, string buttonItem)
        {
            ((ToolStripItem)TestProgram.Field(TestProgram.Field(desktop, buttonItem), "m_View")).PerformClick();
        }

        /// <summary>
        /// The text of a message box, null for another window.
        /// </summary>
        private static string MessageText(Form form)
        {
            return form.GetType().Name == "MessageBoxForm" ? (string)TestProgram.Field(form, "msgbox_text") : null;
        }

        /// <summary>
        /// Runs action from the message loop once the window handler has returned, as a click of
        /// the user that opens further windows.
        /// </summary>
        private static void Later(Action action)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 1;
            timer.Tick += delegate
            {
                timer.Dispose();
                action();
            };
            timer.Start();
        }

        private static void Press(Form form, string button)
        {
            form.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        }

        /// <summary>
        /// Runs action, whose windows handle takes (or refuses, which fails the test).
        /// </summary>
        private static void Modal(Func<Form, bool> handle, Form keep, Action action)
        {
            Assert.Empty(TestProgram.RunWithModalWindows(handle, keep, action));
        }

        /// <summary>
        /// Runs action in a new folder of the test, which is deleted afterwards.
        /// </summary>
        private static void InAFolder(Action<string> action)
        {
            string folder = TestProgram.NewFolder();
            try
            {
                action(folder);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The tests run in an application domain without an entry assembly, where
        /// Application.Restart refuses with this message once the program has done all it does
        /// before a restart: it tells that the program restarts itself.
        /// </summary>
        private const string RESTART_REFUSED = "The method 'Restart' is not supported by this application type.";

        /// <summary>
        /// A credential with a stored password, encrypted with the key of the session.
        /// </summary>
        private static int AddCredential(string password)
        {
            CredentialsParams credential = new CredentialsParams();
            credential.Name = "Domain admin";
            credential.UserName = "administrator";
            credential.Password = vSecureIT2.SetClearTextPassword(password);
            return TestProgram.Store(store => store.AddNewCredential(-1, credential));
        }

        /// <summary>
        /// The stored password of a credential in the settings file, decrypted with the key of the session.
        /// </summary>
        private static string CredentialPassword(string settingsFile, int id)
        {
            XmlDocument settings = new XmlDocument();
            settings.Load(settingsFile);
            return vSecureIT2.GetClearTextPassword(Convert.FromBase64String(settings.SelectSingleNode("/jalraLiaConfig/Credentials/Credential[@Id='" + id + "']/Password").InnerText));
        }

        private static string SettingsValue(string settingsFile, PreferencesTypes key)
        {
            XmlDocument settings = new XmlDocument();
            settings.Load(settingsFile);
            return ((XmlElement)settings.SelectSingleNode("/jalraLiaConfig/Preferences")).GetAttribute(key.ToString());
        }

        private static string ProfileValue(string folder, ProfileKeys key)
        {
            XmlDocument profile = new XmlDocument();
            profile.Load(Path.Combine(folder, "profile.xml"));
            return ((XmlElement)profile.SelectSingleNode("/Profile/Data")).GetAttribute(key.ToString());
        }

        #endregion

        #region A. Start-up & command line

        [Fact]
        public void Diagnostics_TraceFileAndTreeNodeInfoFromTheCommandLine()
        {
            // The trace path is taken lower-cased (so it is in lower case here).
            string traceFile = Path.Combine(Path.GetTempPath(), "vcctrace-" + Guid.NewGuid().ToString("N") + ".log");
            FieldInfo traceLog = typeof(TraceLogAccessor).GetField("m_TraceLog", BindingFlags.NonPublic | BindingFlags.Static);
            object previous = traceLog.GetValue(null);
            try
            {
                OnTheDesktop((desktop, folder) =>
                {
                    // The tree's context menu offers the item's info: here of the root folder "Connections".
                    TopicTreeViewControl tree = TestProgram.FindFirst<TopicTreeViewControl>(desktop);
                    tree.FirstSelectedNode = tree.TreeViewDataItems.Nodes[0];
                    string info = null;
                    Modal(form =>
                    {
                        info = MessageText(form);
                        form.Close();
                        return true;
                    }, desktop, ((ToolStripItem)TestProgram.Field(tree, "treeNodeItemInfoToolStripMenuItem")).PerformClick);

                    Assert.StartsWith("Id:\t\t0" + Environment.NewLine + "ObjectType:", info);
                }, () =>
                {
                    // As Main takes them from its command line.
                    CmdLineArguments cmdLine = new CmdLineArguments();
                    cmdLine.ReadArguments(new[] { "/trace:" + traceFile, "/tni" });
                    // The trace log is set once in a process: none yet, as at a start.
                    traceLog.SetValue(null, null);
                    TraceLogAccessor.TraceLog = new TraceLogHelper(cmdLine.TraceFile);
                    GetXmlConfiguration.ShowTreeNodeInfo = cmdLine.TreeNodeInfo;
                });

                Assert.Contains("Modules initialized", File.ReadAllText(traceFile));
            }
            finally
            {
                traceLog.SetValue(null, previous);
                GetXmlConfiguration.ShowTreeNodeInfo = false;
                File.Delete(traceFile);
            }
        }

        #endregion

        #region B. Logon, licence, identity

        /// <summary>
        /// A file environment of the given protection with a stored credential, written with the
        /// key the session has (the environment's) as the program writes them, and Main on it
        /// before the licence check. Returns the credential.
        /// </summary>
        private static int StartOnAProtectedEnvironment(string folder, EnvironmentProtection protection)
        {
            string passwordCheck = protection == EnvironmentProtection.USER_PASSWORD
                ? " FileModePassword=\"" + Convert.ToBase64String(vSecureIT2.SetClearTextPassword("MyPwdCheck")) + "\"" : string.Empty;
            string settingsFile = TestProgram.WriteFileEnvironment(folder, "<?xml version=\"1.0\" encoding=\"utf-8\"?><jalraLiaConfig Version=\"4.1\">" +
                "<Preferences EnvironmentProtection=\"" + (int)protection + "\"" + passwordCheck + " />" +
                "<Credentials /><Connections /><Folders /><IndexTable /><History /><ExternalApps /></jalraLiaConfig>");
            TestProgram.StartBeforeTheLicenceCheck(folder);
            Thread.CurrentPrincipal = new vCCPrincipal(new vCCIdentity(true));
            StoreManager.StoreProvider = new XMLStoreProvider(settingsFile, false, false);
            int credential = AddCredential("Secret#1");
            StoreManager.StoreProvider = null;
            // As before a logon: no user, no key.
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(string.Empty), null);
            vSecureIT2.InitializeWithPwd(Guid.NewGuid().ToString());
            return credential;
        }

        /// <summary>
        /// A file environment protected by a password; Main on it up to the login dialog.
        /// </summary>
        private static int StartOnAPasswordEnvironment(string folder, string password)
        {
            vSecureIT2.InitializeWithPwd(password);
            int credential = StartOnAProtectedEnvironment(folder, EnvironmentProtection.USER_PASSWORD);
            TestProgram.LoadModulesBehindTheLicenceCheck(LicenseHandler.readLicense(GetPreferences.GetValueAsString(PreferencesTypes.CoreLicense)));
            return credential;
        }

        /// <summary>
        /// Gives the new password twice in the password dialog and confirms it.
        /// </summary>
        private static bool GiveNewPassword(Form dialog, string password)
        {
            TestProgram.Find<TextBox>(dialog, "textBoxNewPassword").Text = password;
            TestProgram.Find<TextBox>(dialog, "textBoxConfirmPassword").Text = password;
            TestProgram.Find<Button>(dialog, "buttonOk").PerformClick();
            return true;
        }

        /// <summary>
        /// The environment's password check (FileModePassword) and the credential's stored
        /// password open with the key of the password.
        /// </summary>
        private static void AssertTheEnvironmentOpensWith(string password, int credential)
        {
            string settingsFile = GetXmlConfiguration.SettingsFilePath;
            vSecureIT2.InitializeWithPwd(password);
            Assert.Equal("MyPwdCheck", vSecureIT2.GetClearTextPassword(Convert.FromBase64String(SettingsValue(settingsFile, PreferencesTypes.FileModePassword))));
            Assert.Equal("Secret#1", CredentialPassword(settingsFile, credential));
        }

        /// <summary>
        /// The login dialog as Main shows it: each password is typed in turn and OK pressed (a
        /// wrong one is refused in a message box, which is recorded and closed).
        /// </summary>
        private static DialogResult LogOn(bool changePassword, List<string> messages, Func<Form, bool> otherWindow, params string[] passwords)
        {
            DialogResult result = DialogResult.None;
            int typed = 0;
            bool answered = true;
            Modal(form =>
            {
                if (form is DialogLogin)
                {
                    if (answered && typed < passwords.Length)
                    {
                        TestProgram.Find<TextBox>(form, "textBoxPassword").Text = passwords[typed++];
                        TestProgram.Find<CheckBox>(form, "checkBoxChangePassword").Checked = changePassword;
                        Later(TestProgram.Find<Button>(form, "buttonLogin").PerformClick);
                        answered = false;
                    }
                    return true;
                }
                if (MessageText(form) != null)
                {
                    messages.Add(MessageText(form));
                    answered = true;
                    form.Close();
                    return true;
                }
                return otherWindow(form);
            }, null, () =>
            {
                using (DialogLogin login = new DialogLogin(LoginState.NormalLogon))
                    result = login.ShowDialog();
            });
            return result;
        }

        [Fact]
        public void LogOn_APasswordEnvironmentOpensOnlyWithItsPassword()
        {
            InAFolder(folder =>
            {
                int credential = StartOnAPasswordEnvironment(folder, "Team#2");
                List<string> messages = new List<string>();

                Assert.Equal(DialogResult.OK, LogOn(false, messages, form => false, "team#2", "Team#2"));

                Assert.Equal(new[] { "The password is not correct." }, messages);
                Assert.IsType<vCCPrincipal>(Thread.CurrentPrincipal);
                // The session has the environment's key: its stored passwords open.
                Assert.Equal("Secret#1", CredentialPassword(GetXmlConfiguration.SettingsFilePath, credential));
            });
        }

        [Fact]
        public void LogOn_AStandardPasswordEnvironmentStartsWithoutAskingUnderTheStandardKey()
        {
            InAFolder(folder =>
            {
                vSecureIT2.InitializeWithStandardPwd();
                int credential = StartOnAProtectedEnvironment(folder, EnvironmentProtection.STANDARD_PASSWORD);

                // Main's pass-through logon.
                TestProgram.PassTheLicenceCheck();

                Assert.IsType<vCCPrincipal>(Thread.CurrentPrincipal);
                Assert.Equal("Secret#1", CredentialPassword(GetXmlConfiguration.SettingsFilePath, credential));
            });
        }

        [Fact]
        public void LogOn_ChangesThePasswordOfTheEnvironment()
        {
            InAFolder(folder =>
            {
                int credential = StartOnAPasswordEnvironment(folder, "Team#2");
                List<string> messages = new List<string>();
                bool asked = false;

                // With "change password" checked, the new password is given twice after the logon.
                DialogResult result = LogOn(true, messages, form =>
                {
                    asked = form is DialogChangePwd;
                    return asked && GiveNewPassword(form, "Crew#3");
                }, "Team#2");

                Assert.Equal(DialogResult.OK, result);
                Assert.True(asked);
                Assert.Empty(messages);
                // The password check of the logon and the stored password open with the new password.
                AssertTheEnvironmentOpensWith("Crew#3", credential);
            });
        }

        [Fact]
        public void LogOn_WithALicenceStateOnlyTheImportOfALicenceRemains()
        {
            InAFolder(folder =>
            {
                StartOnAPasswordEnvironment(folder, "Team#2");
                bool[] state = null;

                // Main's login dialog for an expired licence; the environment's password is typed.
                Modal(form =>
                {
                    TestProgram.Find<TextBox>(form, "textBoxPassword").Text = "Team#2";
                    Func<Control, bool> inView = shown => shown.Visible && form.ClientRectangle.Contains(shown.Bounds);
                    state = new[] { inView(TestProgram.Find<Label>(form, "labelLoginMessage")), inView(TestProgram.Find<Button>(form, "buttonImportLicense")),
                        TestProgram.Find<TextBox>(form, "textBoxPassword").Enabled, TestProgram.Find<Button>(form, "buttonLogin").Enabled };
                    form.Close();
                    return true;
                }, null, () =>
                {
                    using (DialogLogin login = new DialogLogin(LoginState.LicenseExpired))
                        login.ShowDialog();
                });

                // The licence's message and its import are in view; no password can be given.
                Assert.Equal(new[] { true, true, false, false }, state);
            });
        }

        [Fact]
        public void ImportLicence_RefusesALicenceFileNotSignedWithTheProductKey()
        {
            InAFolder(folder =>
            {
                TestProgram.WriteFileEnvironment(folder);
                TestProgram.StartBeforeTheLicenceCheck(folder);
                TestProgram.PassTheLicenceCheck();
                string licenceFile = Path.Combine(folder, "new.lic");
                File.WriteAllText(licenceFile, "<License><LicenseInfo><Company>Smith Ltd</Company><Version>7.0</Version>" +
                    "<CreateDate>01.02.2025</CreateDate><CreatedBy>sales</CreatedBy><ProductType>Enterprise</ProductType></LicenseInfo>" +
                    "<LicenseHash>" + Convert.ToBase64String(new byte[256]) + "</LicenseHash></License>");
                List<string> messages = new List<string>();
                bool imported = true;

                // As "Import licence" in the login dialog calls it.
                Modal(form =>
                {
                    messages.Add(MessageText(form));
                    form.Close();
                    return messages[messages.Count - 1] != null;
                }, null, () => imported = LicenseHelper.ImportNewLicenseFromFile(licenceFile, true));

                Assert.False(imported);
                Assert.StartsWith("The license file could not be imported.", Assert.Single(messages));
                // The licence in use stays.
                Assert.Equal(TestProgram.UNSIGNED_LICENSE, ProfileValue(folder, ProfileKeys.License));
            });
        }

        [Fact]
        public void ProtectionMode_RekeysTheStoredPasswordsAndWritesTheSettingsFile()
        {
            OnTheDesktop((desktop, folder) =>
            {
                // Stored under the key of the Windows account (the environment's mode 1).
                int credential = AddCredential("Secret#1");
                string settingsFile = GetXmlConfiguration.SettingsFilePath;
                List<string> messages = new List<string>();

                // File > Protection mode > Password: confirmed, the new password given twice.
                Modal(form =>
                {
                    if (form is DialogChangePwd)
                        return GiveNewPassword(form, "Team#2");
                    messages.Add(MessageText(form));
                    if (messages.Count == 1)
                        Press(form, "Yes");
                    else
                        form.Close();
                    return true;
                }, desktop, () => Click(desktop, "buttonItemPassword"));

                // The question, then the restart.
                Assert.Equal(2, messages.Count);
                Assert.Contains(RESTART_REFUSED, messages[1]);
                Assert.Equal(((int)EnvironmentProtection.USER_PASSWORD).ToString(), SettingsValue(settingsFile, PreferencesTypes.EnvironmentProtection));
                // The password check of the logon and the stored password open with the new password.
                AssertTheEnvironmentOpensWith("Team#2", credential);
            });
        }

        #endregion

        #region C. Environments

        /// <summary>
        /// A second file environment "Second" beside the test's own; returns its settings file.
        /// </summary>
        private static string AddSecondEnvironment(string folder)
        {
            string settingsFile = Path.Combine(folder, "second.xml");
            XmlDocument config = new XmlDocument();
            config.Load(Path.Combine(folder, "jalraLia.config"));
            XmlElement entry = config.CreateElement("add");
            entry.SetAttribute("name", "vCC:Second");
            entry.SetAttribute("connectionString", settingsFile);
            entry.SetAttribute("providerName", "FileStd");
            config.SelectSingleNode("/configuration/connectionStrings").AppendChild(entry);
            config.Save(Path.Combine(folder, "jalraLia.config"));
            return settingsFile;
        }

        /// <summary>
        /// Opens the environments (the database manager) from the desktop, selects "Second" in it
        /// and runs act on it; the message box it shows is answered with Yes, its question
        /// returned. The manager is then closed.
        /// </summary>
        private static string ManageSecondEnvironment(Desktop desktop, Action<Form> act)
        {
            string question = null;
            bool acted = false;
            Modal(form =>
            {
                if (MessageText(form) != null)
                {
                    question = MessageText(form);
                    Press(form, "Yes");
                }
                else if (form is DialogDatabaseManager && !acted)
                {
                    acted = true;
                    TestProgram.Find<ListView>(form, "listViewConnections").Items.Cast<ListViewItem>().Single(i => i.Text == "Second").Selected = true;
                    Later(() => act(form));
                }
                else if (form is DialogDatabaseManager && question != null)
                {
                    form.Close();
                }
                return form is DialogDatabaseManager || question != null;
            }, desktop, () => Click(desktop, "buttonItemEnvironments"));
            return question;
        }

        [Fact]
        public void Environments_CopiesTheConnectionStringAndRemovesAnEnvironment()
        {
            OnTheDesktop((desktop, folder) =>
            {
                string secondFile = AddSecondEnvironment(folder);
                string copied = null;
                string[] listed = null;

                string question = ManageSecondEnvironment(desktop, manager =>
                {
                    ((ToolStripItem)TestProgram.Field(manager, "copyToClibboardToolStripMenuItem")).PerformClick();
                    copied = Clipboard.GetText();
                    TestProgram.Find<Button>(manager, "buttonRemove").PerformClick();
                    listed = TestProgram.Find<ListView>(manager, "listViewConnections").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                });

                Assert.Equal(secondFile, copied);
                Assert.NotNull(question);
                Assert.Equal(new[] { "Test" }, listed);
                Assert.DoesNotContain("vCC:Second", File.ReadAllText(Path.Combine(folder, "jalraLia.config")));
            });
        }

        [Fact]
        public void Environments_SwitchesToAnotherEnvironmentAtTheRestart()
        {
            OnTheDesktop((desktop, folder) =>
            {
                string secondFile = AddSecondEnvironment(folder);
                try
                {
                    string question = ManageSecondEnvironment(desktop, manager => TestProgram.Find<Button>(manager, "buttonConnect").PerformClick());

                    Assert.Contains("Second", question);
                    // The restart is asked for without the command line of this start ...
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\prileno\jalraLia2011"))
                        Assert.True(Convert.ToBoolean(key.GetValue("IgnoreCommandLine")));
                    // ... so it opens the chosen environment.
                    Assert.Equal("Second", ProfileValue(folder, ProfileKeys.CurrentConnection));
                    GetXmlConfiguration.LoadConfiguration(string.Empty);
                    Assert.Equal(secondFile, GetXmlConfiguration.SettingsFilePath);
                }
                finally
                {
                    // As the next start does.
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\prileno\jalraLia2011", false);
                }
            });
        }

        #endregion

        #region D. Offline & portable

        [Fact]
        public void PortableCopy_CopiesTheProgramTheSettingsAndTheProfileToTheChosenFolder()
        {
            OnTheDesktop((desktop, folder) =>
            {
                string destination = Path.Combine(folder, "stick");
                string status = null;
                bool started = false;

                // File > USB wizard: the folder and "copy program files", then the copy.
                Modal(form =>
                {
                    DialogWizardTemplate wizard = form as DialogWizardTemplate;
                    if (wizard == null)
                        return false;
                    Control transfer = TestProgram.Find<Control>(wizard, "labelStatus");
                    if (!started)
                    {
                        started = true;
                        TestProgram.Find<TextBox>(wizard, "textBoxDestinationDir").Text = destination;
                        TestProgram.Find<CheckBox>(wizard, "checkBoxCopyProgramFiles").Checked = true;
                        Later(wizard.buttonNext.PerformClick);
                    }
                    else if (transfer.Visible && wizard.buttonNext.Enabled && status == null)
                    {
                        status = transfer.Text;
                        Later(wizard.buttonNext.PerformClick);
                    }
                    return true;
                }, desktop, () => Click(desktop, "buttonItemUSB"));

                Assert.Equal("The portable version was copied successfully.", status);
                // The program's folder, the settings file and the profile ...
                Assert.All(Directory.GetFiles(Application.StartupPath), file => Assert.True(File.Exists(Path.Combine(destination, Path.GetFileName(file)))));
                Assert.Equal(File.ReadAllText(GetXmlConfiguration.SettingsFilePath), File.ReadAllText(Path.Combine(destination, "settings.xml")));
                Assert.True(File.Exists(Path.Combine(destination, "profile.xml")));
                // ... and the portable file with which the copy starts on them.
                PortableData portable = new PortableData(true);
                portable.PortableFileDestinationPath = destination;
                Assert.Equal("settings.xml", portable.GetValueAsString("SettingsFile"));
                Assert.Equal("profile.xml", portable.GetValueAsString("ProfileFile"));
            });
        }

        #endregion

        #region L. Preferences & personalisation

        [Fact]
        public void Options_ShowsTheModulesPagesAndSavesAChangedHostPreference()
        {
            OnTheDesktop((desktop, folder) =>
            {
                string[] pages = null;
                Modal(form =>
                {
                    if (!(form is DialogPreferences))
                        return false;
                    pages = TestProgram.Find<TabControl>(form, "tabControlPreferences").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
                    // General: delete error log entries after 30 days.
                    TestProgram.Find<CheckBox>(form, "checkBoxDeleteErrorLogEntires").Checked = true;
                    TestProgram.Find<TextBox>(form, "textBoxDeleteErrorLogDays").Text = "30";
                    ((IButtonControl)TestProgram.Find<Control>(form, "buttonOK")).PerformClick();
                    return true;
                }, desktop, () => Click(desktop, "buttonItemOptions"));

                // The host's pages first, then the module's.
                Assert.Equal(new[] { "General", "User" }, pages.Take(2));
                Assert.Contains("Remote desktop", pages);
                string settingsFile = GetXmlConfiguration.SettingsFilePath;
                Assert.Equal("True", SettingsValue(settingsFile, PreferencesTypes.CoreDeleteErrorLogEntries));
                Assert.Equal("30", SettingsValue(settingsFile, PreferencesTypes.CoreDeleteErrorLogDays));
            });
        }

        [Fact]
        public void Language_StoresTheChosenLanguageForTheNextStart()
        {
            OnTheDesktop((desktop, folder) =>
            {
                CultureInfo previous = Thread.CurrentThread.CurrentUICulture;
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                try
                {
                    ButtonItem german = ((ButtonItem)TestProgram.Field(desktop, "buttonItemLanguage")).SubItems.Cast<ButtonItem>().ElementAt(1);
                    List<string> questions = new List<string>();

                    // The restart is declined: the language takes effect at the next start.
                    Modal(form =>
                    {
                        questions.Add(MessageText(form));
                        Press(form, "No");
                        return true;
                    }, desktop, () => ((ToolStripItem)TestProgram.Field(german, "m_View")).PerformClick());

                    Assert.Single(questions);
                    Assert.Equal(new CultureInfo("de-DE").LCID.ToString(), ProfileValue(folder, ProfileKeys.LanguageId));
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = previous;
                }
            });
        }

        [Fact]
        public void Layout_StoresTheIconSizeAndResetsTheSavedLayout()
        {
            OnTheDesktop((desktop, folder) =>
            {
                // Icon size 24x24; the restart is declined, the size takes effect at the next start.
                Modal(form =>
                {
                    Press(form, "No");
                    return true;
                }, desktop, () => Click(desktop, "buttonItem24x24"));

                Assert.Equal(((int)IconSize.Size24x24).ToString(), ProfileValue(folder, ProfileKeys.CommonIconSize));

                // Reset settings: the saved layout is cleared and the program restarts without saving it again.
                string settingsFile = GetXmlConfiguration.SettingsFilePath;
                Exception restart = null;
                Modal(form =>
                {
                    Press(form, "Yes");
                    return true;
                }, desktop, () => restart = Record.Exception(() => Click(desktop, "buttonItemResetSettings")));

                Assert.Equal(RESTART_REFUSED, restart.Message);
                Assert.Equal(string.Empty, SettingsValue(settingsFile, PreferencesTypes.LayoutDefinitionNavigationPane));
                Assert.Equal(string.Empty, SettingsValue(settingsFile, PreferencesTypes.LayoutDefinitionControlPanel));
            });
        }

        #endregion

        #region M. Help, web, exit

        [Fact]
        public void About_ShowsTheLicenceTheModulesWereLoadedWith()
        {
            OnTheDesktop((desktop, folder) =>
            {
                string licence = null;
                bool asWritten = false;
                Modal(form =>
                {
                    if (!(form is DialogInfoAbout))
                        return false;
                    licence = TestProgram.Find<Control>(form, "labelLicense").Text;
                    // The company's "&" is shown, not taken as an access key.
                    asWritten = !TestProgram.Find<Label>(form, "labelLicense").UseMnemonic;
                    form.Close();
                    return true;
                }, desktop, () => Click(desktop, "buttonItemInfoAbout"));

                Assert.Equal("Miller & Sons" + Environment.NewLine + "Enterprise", licence);
                Assert.True(asWritten);
            });
        }

        [Fact]
        public void Help_ReportsThatThereIsNoHelpFile()
        {
            OnTheDesktop((desktop, folder) =>
            {
                List<string> reported = new List<string>();
                Modal(form =>
                {
                    reported.Add(MessageText(form));
                    form.Close();
                    return true;
                }, desktop, () => Click(desktop, "buttonItemHelpHelp"));

                // Where the program looks for it: beside the program.
                Assert.Equal("The help file '" + Path.Combine(Application.StartupPath, "jalraLia.chm") + "' was not found.", Assert.Single(reported));
            });
        }

        [Fact]
        public void WebPage_OpensInATabOfTheProgram()
        {
            OnTheDesktop((desktop, folder) =>
            {
                // The connections shown (the module's window opens with them), then ? > Support.
                TopicTreeViewControl tree = TestProgram.FindFirst<TopicTreeViewControl>(desktop);
                tree.FirstSelectedNode = tree.TreeViewDataItems.Nodes[0];
                Modal(form => false, desktop, () => Click(desktop, "buttonItemSupport"));

                IConnectionDocument page = Assert.Single(MenuHandler.ConnectionManager.ConnectionDocuments);
                Assert.Equal("http://localhost/jalraLia/support", page.ConnectionParams.GeneralParams.MgmtBoardUrl);
                Assert.Equal(ConnectionProtocol.HTTP, page.ConnectionParams.ConnProtocol);
                Assert.Equal(ConnectionPlace.TabView, page.ConnectionParams.ConnPlace);
                Assert.IsType<HttpClientControl>(page.ClientControl);
                // The news check at start is off: it never ran.
                Assert.Equal(string.Empty, ProfileValue(folder, ProfileKeys.NewsUpdate_LastCheckTime));
                page.CloseDocument();
            });
        }

        [Fact]
        public void Exit_SavesTheLayoutAndTheWindowAndCloses()
        {
            OnTheDesktop((desktop, folder) =>
            {
                // An external application still runs in a tab: the exit asks once and closes it.
                MenuHandler.ConnectionManager.StartExtApp(new ExternalAppParams { DisplayName = "Editor", FileName = "/bin/sleep", Arguments = "5", MaximumWaitIntegrate = 0 }, false, 0);
                List<string> questions = new List<string>();
                Modal(form =>
                {
                    questions.Add(MessageText(form));
                    Press(form, "Yes");
                    return true;
                }, desktop, () => Click(desktop, "buttonItemExit"));

                Assert.Equal(new[] { "Do you really want to exit? All open connections will be closed." }, questions);
                Assert.True(desktop.IsDisposed);
                // The layout of the navigation pane and the bars is in the settings file, the window in the profile.
                Assert.Contains("NavigationBarHeight", SettingsValue(GetXmlConfiguration.SettingsFilePath, PreferencesTypes.LayoutDefinitionNavigationPane));
                Assert.Contains("<Bars>", SettingsValue(GetXmlConfiguration.SettingsFilePath, PreferencesTypes.LayoutDefinitionControlPanel));
                Assert.Equal(desktop.Width.ToString(), ProfileValue(folder, ProfileKeys.LastWidth));
            });
        }

        #endregion
    }
}
