/*
 * Tests the command-line parser, the loading of environments from a per-test jalraLia.config, the
 * encryption of the password inside database connection strings, and a security role's round trip.
 * The tests work through static state of GetXmlConfiguration, ProfileData and GetDbProvider. The
 * constructor gives each test a new temporary folder, points the configuration folder at it and
 * empties the profile; Dispose resets the folder setting and file mode and deletes the folder.
 * Environment tests write a config with WriteUserConfig and then call StartWithInstance, which
 * parses /instance:, loads that environment and sets file mode from the loaded connection value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.Helper;
using Xunit;

namespace vCCTests
{
    /// <summary>
    /// Part 006 (vCCCommonLib): the command line, the environments of jalraLia.config and the
    /// encrypted password of a database connection string.
    /// </summary>
    public class CommonLibTests : IDisposable
    {
        /// <summary>
        /// A new folder per test instance, named with a GUID in "N" format (32 hex digits, no
        /// dashes), so no two tests share configuration or settings files.
        /// </summary>
        private readonly string m_Folder;

        public CommonLibTests()
        {
            m_Folder = Path.Combine(Path.GetTempPath(), "vCCTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Folder);
            // The configuration is read from the test's folder; the profile is an empty one in
            // memory, as on a first start (nothing is written to the user's own profile).
            GetXmlConfiguration.CustomizedConfigurationFolder = m_Folder;
            // Cleared because this static value may still hold a file path set earlier;
            // DesktopFrontendTests sets one and clears it again in its own Dispose.
            GetXmlConfiguration.CustomizedConfigurationFile = string.Empty;
            ProfileData.UserProfileData = new Hashtable();
        }

        public void Dispose()
        {
            // Put the static configuration state back so that a later test does not read this
            // folder or stay in file mode.
            GetXmlConfiguration.CustomizedConfigurationFolder = string.Empty;
            GetXmlConfiguration.FileMode = false;
            // A recursive delete, because tests create subfolders such as Team under the folder.
            Directory.Delete(m_Folder, true);
        }

        /// <summary>
        /// Writes a config with a single connectionStrings entry whose name is prefixed with
        /// "vCC:". The arguments are pasted into the XML without escaping, so they must not hold
        /// quotes, '&lt;' or '&amp;'.
        /// </summary>
        private void WriteUserConfig(string name, string connectionString, string providerName)
        {
            File.WriteAllText(Path.Combine(m_Folder, "jalraLia.config"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<configuration><connectionStrings>" +
                "<add name=\"vCC:" + name + "\" connectionString=\"" + connectionString + "\" providerName=\"" + providerName + "\" />" +
                "</connectionStrings></configuration>");
        }

        /// <summary>
        /// What Main does: load the environment chosen by /instance: and decide the mode.
        /// </summary>
        private static void StartWithInstance(string instance)
        {
            CmdLineArguments cmdLine = new CmdLineArguments();
            cmdLine.ReadArguments(new string[] { "/instance:" + instance });
            // StartInstance holds the value after "/instance:", so this loads the environment with
            // that name.
            GetXmlConfiguration.LoadConfiguration(cmdLine.StartInstance);
            // File mode is on only when the loaded connection value is exactly "Offline"; any
            // other value, such as a real connection string, leaves it off.
            GetXmlConfiguration.FileMode = GetXmlConfiguration.GetValueAsString("vCCDbConnection") == "Offline";
        }

        [Fact]
        public void CmdLineArguments_ReadsTheProgramsSwitches()
        {
            CmdLineArguments cmdLine = new CmdLineArguments();

            // Value switches take the form "/name:value", and the value may itself hold ':' or
            // '\\'. Flag switches such as /loginsubmit and /noenv take no value.
            bool start = cmdLine.ReadArguments(new string[] {
                "/instance:Main", "/profilefile:C:\\Profiles\\Profile.xml", "/configfile:C:\\Config\\jalraLia.config",
                "/settingsfile:D:\\Data\\Settings.xml", "/dcs:Server=db1;Database=vCC", "/TRACE:C:\\Logs\\Trace.LOG",
                "/loginusername:alice", "/loginsubmit", "/noenv" });

            Assert.True(start);
            Assert.Equal("Main", cmdLine.StartInstance);
            Assert.Equal("C:\\Profiles\\Profile.xml", cmdLine.ProfileFile);
            Assert.Equal("C:\\Config\\jalraLia.config", cmdLine.ConfigFile);
            Assert.Equal("D:\\Data\\Settings.xml", cmdLine.SettingsFile);
            Assert.Equal("Server=db1;Database=vCC", cmdLine.DCS);
            // The trace path alone is taken lower-cased.
            Assert.Equal("c:\\logs\\trace.log", cmdLine.TraceFile);
            Assert.Equal("alice", cmdLine.LoginUsername);
            Assert.True(cmdLine.LoginSubmit);
            Assert.True(cmdLine.NoEnvironmentSwitch);
            // A flag that is not passed stays false.
            Assert.False(cmdLine.NoVideoRecording);
        }

        [Fact]
        public void CmdLineArguments_IgnoresAnUnknownSwitch()
        {
            CmdLineArguments cmdLine = new CmdLineArguments();

            // An unknown switch does not make ReadArguments return false, and it sets nothing.
            bool start = cmdLine.ReadArguments(new string[] { "/colour:blue" });

            Assert.True(start);
            // Unset string properties read as the empty string, not null.
            Assert.Equal(string.Empty, cmdLine.StartInstance);
            Assert.Equal(string.Empty, cmdLine.SettingsFile);
            Assert.Equal(string.Empty, cmdLine.DCS);
            Assert.False(cmdLine.NoEnvironmentSwitch);
            Assert.False(cmdLine.TreeNodeInfo);
        }

        [Fact]
        public void GetXmlConfiguration_AFileEnvironmentTurnsOnFileMode()
        {
            // The Team subfolder does not exist yet; the assertion after the start shows that
            // loading the environment creates it.
            string settingsFile = Path.Combine(Path.Combine(m_Folder, "Team"), "settings.xml");
            WriteUserConfig("Team", settingsFile, "FileWin");

            // Lower-case "team" still selects the entry named "Team", and ActiveConnectionName
            // keeps the case that was passed.
            StartWithInstance("team");

            Assert.True(GetXmlConfiguration.FileMode);
            Assert.Equal("Offline", GetXmlConfiguration.GetValueAsString("vCCDbConnection"));
            Assert.Equal("team", GetXmlConfiguration.ActiveConnectionName);
            // The path of the environment becomes the settings file, and its folder is created.
            Assert.Equal(settingsFile, GetXmlConfiguration.SettingsFilePath);
            Assert.True(Directory.Exists(Path.GetDirectoryName(settingsFile)));
        }

        [Fact]
        public void GetXmlConfiguration_ADatabaseEnvironmentKeepsDatabaseMode()
        {
            // The "Database" provider makes a database environment, so the loaded value is the
            // connection string itself, not "Offline".
            WriteUserConfig("Central", "Server=db1;Database=vCC;Integrated Security=SSPI", "Database");

            StartWithInstance("Central");

            Assert.False(GetXmlConfiguration.FileMode);
            Assert.Equal("Server=db1;Database=vCC;Integrated Security=SSPI", GetXmlConfiguration.GetValueAsString("vCCDbConnection"));
        }

        [Fact]
        public void GetXmlConfiguration_ReadsTheSignInOfADatabaseEnvironmentWrittenWithSpaces()
        {
            // Encrypts the password with the program's own routine, then strips the "PWD=" prefix
            // so only the encrypted text is left for the config.
            string password = GetDbProvider.TransformPwdInConnection("PWD=Secret#1", false).Substring("PWD=".Length);
            // Spaces after each ';' and after "PWD=" check that both parsers trim keys and values
            // before matching them.
            WriteUserConfig("Central", "Server=db1; Database=vCC; User ID=sa; PWD= " + password + "; Integrated Security=false", "Database");
            StartWithInstance("Central");
            // Reset before the reading and again in finally, so that this static flag does not
            // carry over into other tests.
            GetDbProvider.PwdStillDecrypted = false;
            try
            {
                // As the environment manager's edit and the database update read it.
                EnvironmentParams parsed = new EnvironmentParams();
                parsed.GetPropertiesFromConnectionString(GetDbProvider.GetConnectionString());

                // The properties from GetDbProvider and those parsed from the connection string
                // must agree, including the decrypted password.
                foreach (EnvironmentParams environment in new[] { GetDbProvider.GetConnectionProperties(), parsed })
                {
                    Assert.Equal("vCC", environment.Database);
                    Assert.Equal("sa", environment.User);
                    Assert.Equal("Secret#1", environment.Password);
                    Assert.False(environment.Integrated);
                }
            }
            finally
            {
                GetDbProvider.PwdStillDecrypted = false;
            }
        }

        [Fact]
        public void GetXmlConfiguration_ListsAProtectedFileAsFileEnvironmentWithItsProtection()
        {
            WriteUserConfig("Private", Path.Combine(m_Folder, "private.xml"), "FilePwd");

            // Reads the folder's config directly, without starting an instance. Single fails if
            // "Private" is missing or listed twice.
            EnvironmentParams environment = GetXmlConfiguration.LoadConnectionsToList().Single(e => e.EnvironmentName == "Private");

            Assert.Equal(EnvironmentType.File, environment.Type);
            // The "FilePwd" provider gives a file environment protected by a user password.
            Assert.Equal(EnvironmentProtection.USER_PASSWORD, environment.ProtectionMode);
            Assert.False(environment.UseForAll);
        }

        [Fact]
        public void DialogDBConnReset_ReplaceConfigWithAnEmptyOldConnectionKeepsTheConfigFile()
        {
            // ReplaceConfig rewrites the test host's own configuration file: back it up (or create one).
            string configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            // A null value records that there was no config file, so finally deletes the file
            // rather than restoring it.
            byte[] saved = File.Exists(configFile) ? File.ReadAllBytes(configFile) : null;
            string content = "<configuration>" + Environment.NewLine +
                "<add name=\"vCC\" connectionString=\"Server=db1;Database=vCC\" />" + Environment.NewLine +
                "</configuration>" + Environment.NewLine;
            try
            {
                File.WriteAllText(configFile, content);

                // With an empty old connection string the call must leave the file as it was; the
                // assertion compares the whole text.
                prileno.vCCCommonLib.Dialogs.DialogDBConnReset.ReplaceConfig(string.Empty, "Server=db2;Database=vCC");

                Assert.Equal(content, File.ReadAllText(configFile));
            }
            finally
            {
                if (saved == null) File.Delete(configFile); else File.WriteAllBytes(configFile, saved);
            }
        }

        [Fact]
        public void TransformPwdInConnection_EncryptsAndDecryptsOnlyThePassword()
        {
            string connection = "Server=db1;Database=vCC;UID=sa;PWD=Secret#1";

            // Encrypts the password value and then decrypts it; the expected text shows that the
            // keys and the other pairs stay unchanged.
            string encrypted = GetDbProvider.TransformPwdInConnection(connection, false);
            string decrypted = GetDbProvider.TransformPwdInConnection(encrypted, true);

            Assert.StartsWith("Server=db1;Database=vCC;UID=sa;PWD=", encrypted);
            Assert.DoesNotContain("Secret#1", encrypted);
            Assert.Equal(connection, decrypted);
        }

        [Fact]
        public void ReplacePassword_ReplacesOnlyThePasswordValue()
        {
            // The password's text also stands in the key, and an empty password.
            Assert.Equal("Server=db1;UID=sa;Password=*****", prileno.CommonLib.Helper.Helper.ReplacePassword("Server=db1;UID=sa;Password=Pass", "*****", true));
            // An empty password value is replaced as well, and the pair that follows it is left
            // alone.
            Assert.Equal("Server=db1;PWD=*****;Database=vCC", prileno.CommonLib.Helper.Helper.ReplacePassword("Server=db1;PWD=;Database=vCC", "*****", true));
        }

        [Fact]
        public void TransformPwdInConnection_RefusesAPasswordThatWasNotEncrypted()
        {
            // Decrypting a value that was never encrypted throws vCCException instead of returning
            // text.
            Assert.Throws<vCCException>(() => GetDbProvider.TransformPwdInConnection("Server=db1;PWD=plain", true));
        }

        [Fact]
        public void SecurityRole_TheCopyThatTheRoleDialogEditsKeepsTheExternalIdentifiersOfItsDataItems()
        {
            // As SecurityDb reads a stored role: type 1040 (vCC_TimeFrame) is allowed for the item {12,srv-01} only.
            SecurityRoleXML stored = new SecurityRoleXML();
            stored.m_SecurityForObjectTypes.Add("1040;0;{{12,srv-01}}");
            SecurityRole role = new SecurityRole(3, "Operators", string.Empty, new ArrayList(), new ArrayList(), stored.GetSecurityForObjectTypes(), new ArrayList());

            // As DialogSecurity opens the role, and SecurityDb writes it back on OK.
            SecurityRole copy = (SecurityRole)role.Clone();
            SecurityRoleXML written = new SecurityRoleXML();
            written.InitializeSecurityRoleXML(copy);

            // Both the clone and the XML written from it must still allow the single data item
            // {12,srv-01}, in the same string form as stored.
            Assert.True(copy.GetSecurityForObjectType(prileno.vCCAPI.ObjectTypes.vCC_TimeFrame).IsDataItemAllowed(12, "srv-01"));
            Assert.Equal(new[] { "1040;0;{{12,srv-01}}" }, written.m_SecurityForObjectTypes.Cast<string>().ToArray());
        }
    }
}
