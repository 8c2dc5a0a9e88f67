/*
 * Tests the module's file-mode storage by writing folders, credentials, connections, icons and
 * history through an XMLStoreProvider into a settings file under a per-instance temp folder. Each
 * check then reads the data back, usually through a second provider on the same file. The
 * constructor replaces the thread principal, the cipher set-up and the preference table with test
 * values. Dispose restores the principal, the preferences and the shared settings document
 * captured in fields, then deletes the folder. OpenStore hands a new provider to
 * StoreManager.Initialize before every write or read. StoreConnection builds the folder,
 * credentials and connection that most tests read back directly or through ExtAppManager's
 * placeholder parser.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Principal;
using System.Threading;
using System.Xml;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Providers;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCAPI.User;
using prileno.vCCCommonLib.User;
using prileno.vSIT2;
using Xunit;

namespace vCCTests
{
    /// <summary>
    /// Part 010 (jalraLiaCommonLib): the module's data in file mode, kept by StoreManager and
    /// XMLStoreProvider in the user's settings file, and the placeholders ExtAppManager fills for
    /// an external application.
    /// </summary>
    public class jalraLiaCommonLibTests : IDisposable
    {
        private readonly string m_Folder;
        private readonly string m_SettingsFile;
        // Shared state the store sets, put back for the other tests.
        private readonly IPrincipal m_Principal = Thread.CurrentPrincipal;
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the preference table
        /// from before the constructor swaps in an empty one.
        /// </summary>
        private readonly Hashtable m_Preferences = GetPreferences.ConfigValues;
        /// <summary>
        /// Captured before any store is opened, because opening one may replace the shared settings
        /// document; Dispose puts this one back.
        /// </summary>
        private readonly XmlDocument m_SharedSettingsFile = GetXmlConfiguration.SettingsFile;

        public jalraLiaCommonLibTests()
        {
            // A new GUID in "N" form (32 hex digits, no dashes) gives each test instance its own
            // folder, so parallel tests or leftovers of an earlier run do not share a settings
            // file.
            m_Folder = Path.Combine(Path.GetTempPath(), "jalraLiaTests_" + Guid.NewGuid().ToString("N"));
            m_SettingsFile = Path.Combine(m_Folder, "jalraLia.xml");

            // The logged on user as the desktop sets it; the store records it as LastUpdateBy.
            Thread.CurrentPrincipal = new GenericPrincipal(new vCCIdentity(true), new string[0]);
            // The program's cipher, keyed to the Windows account.
            vSecureIT2.Initialize();
            // An empty table means no preference is set unless a test adds it; the export test
            // relies on adding one, and the test after it relies on its absence.
            GetPreferences.ConfigValues = new Hashtable();
        }

        public void Dispose()
        {
            Thread.CurrentPrincipal = m_Principal;
            GetPreferences.ConfigValues = m_Preferences;
            GetXmlConfiguration.SettingsFile = m_SharedSettingsFile;
            // Directory.Delete throws on a missing folder, so the check covers tests that never
            // wrote to disk; recursive true removes the settings file with it.
            if (Directory.Exists(m_Folder))
                Directory.Delete(m_Folder, true);
        }

        /// <summary>
        /// Opens the settings file as the module does in file mode: the XML provider behind
        /// StoreManager, with the three root folders.
        /// </summary>
        private XMLStoreProvider OpenStore()
        {
            XMLStoreProvider provider = new XMLStoreProvider(m_SettingsFile, false, false);
            // A new provider per call: a later OpenStore on the same path reads what an earlier
            // one saved rather than sharing its objects.
            StoreManager.Initialize(provider, "Connections", "Credentials", "External applications");
            return provider;
        }

        private static CredentialsParams NewCredentials(string name, string domain, string userName, string password)
        {
            CredentialsParams credentials = new CredentialsParams();
            credentials.Name = name;
            credentials.Description = "Credentials " + name;
            credentials.Domain = domain;
            credentials.UserName = userName;
            // The password goes in already in the cipher's form; tests get plain text back only
            // through GetClearTextPassword.
            credentials.Password = vSecureIT2.SetClearTextPassword(password);
            return credentials;
        }

        /// <summary>
        /// Stores a folder with a credential, and a connection in it that uses the credential
        /// (Personal) or the folder's (Inherit). Returns the connection id.
        /// </summary>
        private int StoreConnection(XMLStoreProvider store, CredentialsUsage usage, out int folderId, out int credId)
        {
            // All writes sit in one OpenConnection/CloseConnection pair; readers open their own
            // pair on a fresh provider.
            store.OpenConnection();

            // Parent id -1 places the credential in the credentials root, which the read-back test
            // checks as creds.ParentId.
            credId = store.AddNewCredential(-1, NewCredentials("Domain admin", "CORP", "administrator", "S3cret!"));

            FolderParams folder = new FolderParams();
            folder.Name = "Datacenter";
            folder.Description = "Rack 4";
            folder.Sorted = false;
            folder.TabColorStyle = TabColorStyle.Custom;
            folder.TabColor = "#FF8000";
            folder.CredentialsUsage = CredentialsUsage.Personal;
            // The folder gets a credential of its own, distinct from the connection's, so the
            // Inherit test can tell which was resolved: "Folder user" rather than "Domain admin".
            folder.CredentialsId = store.AddNewCredential(-1, NewCredentials("Folder user", "", "operator", "f0lder"));
            // Parent 0 is the connections root; the read-back test expects folder.ParentId to be
            // 0.
            folderId = store.AddNewFolder(0, folder);

            ConnectionParams conn = new ConnectionParams();
            conn.GeneralParams.ConnectionName = "Web server";
            conn.GeneralParams.ServerName = "web01.corp.local";
            conn.GeneralParams.Description = "IIS front end";
            conn.GeneralParams.MACAddress = "00-11-22-33-44-55";
            conn.GeneralParams.DefaultProtocol = ConnectionProtocol.RDP;
            conn.GeneralParams.ConnectionPlace = ConnectionPlace.SeparateWindow;
            conn.RDPParams.Port = "3390";
            conn.RDPParams.ColorDepth = RDPColorDepth.ColorDepth24bpp;
            conn.VNCParams.Port = "5901";
            conn.SSHParams.Port = "2222";
            conn.SecurityParams.CredentialsUsage = usage;
            // With Inherit the id stays 0, so the only credential the lookup can reach is the
            // folder's.
            conn.SecurityParams.CredentialsId = (usage == CredentialsUsage.Personal) ? credId : 0;
            // The returned id is what tests pass to GetConnection, GetCredentialsFromHost and
            // ParseArgs.
            int connId = store.AddNewConnection(folderId, conn);

            store.CloseConnection();
            return connId;
        }

        [Fact]
        public void ConnectionWithCredentialsAndFolder_SavedInFileMode_ReadsBackFieldByField()
        {
            int folderId, credId;
            // The first provider only writes; it is dropped once StoreConnection has closed it.
            int connId = StoreConnection(OpenStore(), CredentialsUsage.Personal, out folderId, out credId);

            // A second provider reads the file itself, not the first one's cache.
            XMLStoreProvider store = OpenStore();
            store.OpenConnection();
            FolderParams folder = store.GetFolder(folderId);
            ConnectionParams conn = store.GetConnection(connId);
            store.CloseConnection();
            CredentialsParams creds = StoreManager.GetCredentialsFromHost(conn);

            Assert.Equal("Datacenter", folder.Name);
            Assert.Equal("Rack 4", folder.Description);
            Assert.False(folder.Sorted);
            Assert.Equal(0, folder.ParentId);
            Assert.Equal(TabColorStyle.Custom, folder.TabColorStyle);
            Assert.Equal("#FF8000", folder.TabColor);
            Assert.Equal(CredentialsUsage.Personal, folder.CredentialsUsage);

            Assert.Equal(folderId, conn.ParentId);
            Assert.Equal("Web server", conn.GeneralParams.ConnectionName);
            Assert.Equal("web01.corp.local", conn.GeneralParams.ServerName);
            Assert.Equal("IIS front end", conn.GeneralParams.Description);
            Assert.Equal("00-11-22-33-44-55", conn.GeneralParams.MACAddress);
            Assert.Equal(ConnectionProtocol.RDP, conn.GeneralParams.DefaultProtocol);
            Assert.Equal(ConnectionPlace.SeparateWindow, conn.GeneralParams.ConnectionPlace);
            Assert.Equal("3390", conn.RDPParams.Port);
            Assert.Equal(RDPColorDepth.ColorDepth24bpp, conn.RDPParams.ColorDepth);
            Assert.Equal("5901", conn.VNCParams.Port);
            Assert.Equal("2222", conn.SSHParams.Port);
            // The folder's custom color is what the connection's tab inherits.
            Assert.Equal("#FF8000", conn.GeneralParams.InheritedTabColor);
            Assert.Equal(CredentialsUsage.Personal, conn.SecurityParams.CredentialsUsage);
            Assert.Equal(credId, conn.SecurityParams.CredentialsId);
            // Compared lower-cased with the full name of the identity the constructor put on the
            // thread.
            Assert.Equal(vCCUser.GetUserIdentity().FullName.ToLower(), conn.LastUpdateBy);

            Assert.Equal(credId, creds.Id);
            Assert.Equal(-1, creds.ParentId);
            Assert.Equal("Domain admin", creds.Name);
            Assert.Equal("Credentials Domain admin", creds.Description);
            Assert.Equal("CORP", creds.Domain);
            Assert.Equal("administrator", creds.UserName);
            Assert.False(creds.PasswordPrompt);
            Assert.Equal("S3cret!", vSecureIT2.GetClearTextPassword(creds.Password));
            // The file keeps the password only in the cipher's form.
            Assert.DoesNotContain("S3cret!", File.ReadAllText(m_SettingsFile));
        }

        [Fact]
        public void Connection_WithInheritedCredentials_UsesTheCredentialsOfItsFolder()
        {
            int folderId, credId;
            int connId = StoreConnection(OpenStore(), CredentialsUsage.Inherit, out folderId, out credId);

            // Looked up by id through StoreManager, which still holds the provider StoreConnection
            // used; with usage Inherit and id 0 on the connection, a correct result can only come
            // from the folder.
            CredentialsParams creds = StoreManager.GetCredentialsFromHost(connId, true);

            Assert.Equal("Folder user", creds.Name);
            Assert.Equal("operator", creds.UserName);
            Assert.Equal("f0lder", vSecureIT2.GetClearTextPassword(creds.Password));
        }

        [Fact]
        public void Credentials_WithPasswordPrompt_KeepNoPasswordInTheFile()
        {
            XMLStoreProvider store = OpenStore();
            CredentialsParams prompted = NewCredentials("Ask me", "CORP", "helpdesk", "never stored");
            // Set after a password was already assigned, so the check shows the store drops an
            // existing password rather than merely finding none.
            prompted.PasswordPrompt = true;
            store.OpenConnection();
            int credId = store.AddNewCredential(-1, prompted);
            store.CloseConnection();

            // A new provider, so the values come from the file and not from the object that wrote
            // them.
            store = OpenStore();
            store.OpenConnection();
            CredentialsParams creds = store.GetCredentials(credId);
            store.CloseConnection();

            Assert.True(creds.PasswordPrompt);
            Assert.Null(creds.Password);
            // Searches the whole file for the element tag, so not even an empty Password element
            // may be written.
            Assert.DoesNotContain("<Password>", File.ReadAllText(m_SettingsFile));
        }

        [Fact]
        public void ExtAppManager_FillsThePlaceholdersFromTheConnectionAndItsCredentials()
        {
            int folderId, credId;
            int connId = StoreConnection(OpenStore(), CredentialsUsage.Personal, out folderId, out credId);
            // Credentials of the settings file are shared ones; their password is only handed to
            // external applications when the preference allows it.
            GetPreferences.ConfigValues[PreferencesTypes.AllowExportOfGlobalCredentials.ToString()] = "true";

            // Traced: %ComputerName% gives web01.corp.local, %Port% gives 3390 (the RDP port, RDP
            // being the default protocol), %DOMAIN%\%Username% gives CORP\administrator,
            // %Password% the clear text, %Name% "Web server", then 5901, 2222 and the MAC address.
            string args = new ExtAppManager().ParseArgs("/v:%ComputerName%:%Port% /u:%DOMAIN%\\%Username% /p:%Password% \"%Name%\" %VncPort% %SshPort% %MacAddress%", connId);

            Assert.Equal("/v:web01.corp.local:3390 /u:CORP\\administrator /p:S3cret! \"Web server\" 5901 2222 00-11-22-33-44-55", args);
        }

        [Fact]
        public void ExtAppManager_LeavesThePasswordOfSharedCredentialsOut_WithoutTheExportPreference()
        {
            int folderId, credId;
            int connId = StoreConnection(OpenStore(), CredentialsUsage.Personal, out folderId, out credId);

            string args = new ExtAppManager().ParseArgs("%Username%:%Password%@%ComputerName%", connId);

            // Without the preference %Password% becomes an empty string rather than staying as the
            // placeholder, hence "administrator:@".
            Assert.Equal("administrator:@web01.corp.local", args);
        }

        [Fact]
        public void CustomIconsAndHistory_SavedInFileMode_ReadBack()
        {
            XMLStoreProvider store = OpenStore();
            IconParams icon = new IconParams();
            icon.Name = "Production";
            icon.Text = "PRD";
            icon.BgColor1 = "#FF0000";
            icon.FontColor = "#FFFFFF";
            // A 7-point italic font; the read-back checks only its size and italic flag.
            icon.SetFont16(new Font("Arial", 7f, FontStyle.Italic));
            ConnectionParams conn = new ConnectionParams();
            conn.GeneralParams.ServerName = "db01";
            conn.GeneralParams.ConnectionName = "Database";
            conn.ConnProtocol = ConnectionProtocol.SSH;
            // Whole seconds only, so an exact equality check after the trip through the file is
            // possible.
            DateTime connected = new DateTime(2024, 3, 5, 14, 7, 9);
            store.OpenConnection();
            store.SetIcons(new List<IconParams> { icon });
            // The true flag is read back as history.Disconnect and the last argument as
            // ClientName.
            store.AddNewHistoryItem(conn, true, connected, "CLIENT07");
            store.CloseConnection();

            store = OpenStore();
            store.OpenConnection();
            // Exactly one icon and one history item were written, so index 0 is the one saved
            // here.
            IconParams readIcon = store.GetIcons()[0];
            HistoryParams history = store.GetHistory()[0];
            store.CloseConnection();

            // Whatever id the icon holds after SetIcons must survive the round trip.
            Assert.Equal(icon.Id, readIcon.Id);
            Assert.Equal("Production", readIcon.Name);
            Assert.Equal("PRD", readIcon.Text);
            Assert.Equal("#FF0000", readIcon.BgColor1);
            Assert.Equal("#FFFFFF", readIcon.FontColor);
            Assert.Equal(7f, readIcon.GetFont16().Size);
            Assert.True(readIcon.GetFont16().Italic);
            // The icon read back can still produce a 16 by 16 image.
            Assert.Equal(new Size(16, 16), readIcon.GetImage16().Size);

            Assert.Equal("db01", history.ServerName);
            Assert.Equal("Database", history.ConnectionName);
            Assert.Equal(ConnectionProtocol.SSH, history.Protocol);
            Assert.True(history.Disconnect);
            Assert.Equal(connected, history.ConnectionDate);
            Assert.Equal("CLIENT07", history.ClientName);
        }
    }
}
