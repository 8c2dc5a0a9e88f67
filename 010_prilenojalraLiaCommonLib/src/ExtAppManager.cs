/*
 * Expands placeholder tokens in an external application's stored arguments and display name using
 * a connection's settings, its credentials and the local user, then launches the application.
 * Start checks the current role's permission for the application id, loads and clones the stored
 * definition, and runs each text through ParseArgs, which calls ReplaceEx once per token. The
 * result either goes to the connection manager for integrated hosting or becomes a
 * ProcessStartInfo, optionally with run-as credentials. The started process is kept in a field and
 * may be waited on. Every store read has its own open and close of the store connection around it.
 */
using System;
using System.Diagnostics;
using prileno.vCCAPI.User;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.User;
using prileno.jalraLiaCommonLib.Helper;
using prileno.jalraLiaCommonLib.Params;
using prileno.vSIT2;
using prileno.jalraLiaCommonLib.Dialogs;
using prileno.vCCAPI;
using prileno.vCCCommonLib.Factory.Security;

namespace prileno.jalraLiaCommonLib
{
    public class ExtAppManager
    {
        /// <summary>
        /// Placeholder tokens recognised in argument and display-name text; ReplaceEx matches them
        /// regardless of letter case, so %name% and %NAME% also expand.
        /// </summary>
        private class Vars
        {
            public static string Name = "%Name%";
            public static string ComputerName = "%ComputerName%";
            public static string Protocol = "%Protocol%";
            public static string Port = "%Port%";
            public static string RdpPort = "%RdpPort%";
            public static string IcaPort = "%IcaPort%";
            public static string VncPort = "%VncPort%";
            public static string SshPort = "%SshPort%";
            public static string TelnetPort = "%TelnetPort%";
            public static string ExtAppPort = "%ExtAppPort%";
            public static string Username = "%Username%";
            public static string Password = "%Password%";
            public static string Domain = "%Domain%";
            public static string CredentialsDescription = "%CredentialsDescription%";
            public static string LocalUsername = "%LocalUsername%";
            public static string LocalDomain = "%LocalDomain%";
            public static string LocalComputerName = "%LocalComputerName%";
            public static string Description = "%Description%";
            public static string MacAddress = "%MacAddress%";
            public static string WebUrl = "%WebUrl%";
        }

        /// <summary>
        /// Most recently started process; each non-integrated Start call overwrites it.
        /// </summary>
        private Process m_ExtAppProcess;

        /// <summary>
        /// Passing -1 as the credential id means no run-as credentials, since only ids above zero
        /// are looked up.
        /// </summary>
        public bool Start(int extappId, int connId, bool noArgs)
        {
            return Start(extappId, connId, -1, noArgs);
        }

        /// <summary>
        /// Returns false when the role has no rule for external applications, the id is not
        /// allowed, the application is missing or the process cannot start; otherwise true.
        /// </summary>
        public bool Start(int extappId, int connId, int credId, bool noArgs)
        {
            // Found rule that allow the desired ExtAppId
            SecurityObjectType type = 
                ((vCCPrincipal)System.Threading.Thread.CurrentPrincipal).CurrentRole.GetSecurityForObjectType(ObjectTypes.jalraLia_ExternalApplications_Root);

            if (type == null || type.IsDataItemAllowed(extappId, String.Empty) == false)
                return false;		

            StoreManager.StoreProvider.OpenConnection();
            ExternalAppParams appExternalParams = StoreManager.StoreProvider.GetExternalApplication(extappId);
            StoreManager.StoreProvider.CloseConnection();
            if (appExternalParams == null)
                return false;
            // Works on a clone so the placeholder expansion below does not alter the object the
            // store returned.
            ExternalAppParams connExternalParams = (ExternalAppParams)appExternalParams.Clone();

            // A connId of zero or less blanks every connection and credential token instead of
            // looking anything up.
            connExternalParams.Arguments = ParseArgs(connExternalParams.Arguments, connId);
            connExternalParams.DisplayName = ParseArgs(connExternalParams.DisplayName, connId);

            if (connExternalParams.TryToIntegrate)
            {
                // The integrated path passes noArgs and credId through unchanged, and Start then
                // returns true without checking any outcome.
                ConnectionManagerAccessor.ConnectionManager.StartExtApp(connExternalParams, noArgs, credId);
            }
            else
            {
                ProcessStartInfo processInfo = new ProcessStartInfo();
                processInfo.FileName = Environment.ExpandEnvironmentVariables(connExternalParams.FileName);
                processInfo.UseShellExecute = connExternalParams.UseShellExecute;
                // An empty WorkDir leaves the working directory at the ProcessStartInfo default.
                if (connExternalParams.WorkDir != String.Empty)
                    processInfo.WorkingDirectory = connExternalParams.WorkDir;
                if (credId > 0)
                {
                    StoreManager.StoreProvider.OpenConnection();
                    CredentialsParams creds = StoreManager.StoreProvider.GetCredentials(credId);
                    StoreManager.StoreProvider.CloseConnection();
                    if (creds != null)
                    {
                        processInfo.UserName = creds.UserName;
                        processInfo.Domain = creds.Domain;
                        string password = String.Empty;
                        // Stored passwords are decrypted; prompt-only credentials ask the user
                        // instead, and cancelling the dialog leaves the password empty, so the
                        // process is still started with an empty password.
                        if (!creds.PasswordPrompt)
                        {
                            password = vSecureIT2.GetClearTextPassword(creds.Password);
                        }
                        else
                        {
                            LoginDialog lDialog = new LoginDialog(creds.UserName, String.Empty, creds.Domain, LoginDialog.ActiveFields.Password);
                            if (lDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                password = lDialog.Password;
                            }
                        }
                        // use SecureString instead
                        processInfo.Password = new System.Security.SecureString();
                        // Copies the plain text character by character into the SecureString,
                        // since ProcessStartInfo.Password takes only that type.
                        for (int i = 0; i < password.Length; i++)
                            processInfo.Password.AppendChar(password[i]);
                    }
                }
                try
                {    
                    // Environment variables are expanded after the token substitution, so any
                    // %...% names left over are resolved here. If this throws, the error is shown
                    // but launching continues with the arguments left unset.
                    processInfo.Arguments = noArgs ? String.Empty : Environment.ExpandEnvironmentVariables(connExternalParams.Arguments);
                }
                catch (Exception ex)
                {
                    MessageHandler.ShowMessage(Properties.Resources.MessageBox_Error_ExtApp_ParsingArgs + "\r\n" + ex.Message, MessageTypes.Error);
                }

                try
                {
                    m_ExtAppProcess = Process.Start(processInfo);
                    m_ExtAppProcess.EnableRaisingEvents = true;
                    m_ExtAppProcess.Exited += ExtAppProcess_Exited;
                    // With WaitForExit set the call blocks; MaximumWaitExit is in seconds, so 30
                    // waits at most 30000 ms, while zero or less waits with no limit. A timeout is
                    // not treated as a failure.
                    if (connExternalParams.WaitForExit)
                    {
                        if (connExternalParams.MaximumWaitExit > 0)
                            m_ExtAppProcess.WaitForExit(connExternalParams.MaximumWaitExit * 1000); // seconds to milliseconds
                        else
                            m_ExtAppProcess.WaitForExit();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure to start the process, attach the handler or wait is reported and
                    // makes Start return false.
                    MessageHandler.ShowMessage(Properties.Resources.MessageBox_Error_ExtApp_CantStart + "\r\n" + ex.Message, MessageTypes.Error);
                    return false;
                }
            }

            return true;
        }

        void ExtAppProcess_Exited(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Replaces every token in args and returns the new string; text without tokens comes back
        /// as given. Connection tokens come first, then credential tokens, then the local user and
        /// machine, so text inserted by an earlier step is itself scanned by later replacements.
        /// </summary>
        public string ParseArgs(string args, int connId)
        {
            string ret = args;

            if (connId > 0)
            {
                StoreManager.StoreProvider.OpenConnection();
                ConnectionParams connParams = StoreManager.StoreProvider.GetConnection(connId);
                StoreManager.StoreProvider.CloseConnection();
                // Credential lookup errors are ignored; credParams then stays null and all
                // credential tokens become empty.
                CredentialsParams credParams = null;
                try
                {
                    credParams = StoreManager.GetCredentialsFromHost(connParams.Id, true);
                }
                catch (Exception)
                {
                }
                ret = ReplaceEx(ret, Vars.Name, connParams.GeneralParams.ConnectionName);
                ret = ReplaceEx(ret, Vars.ComputerName, connParams.GeneralParams.ServerName);
                ret = ReplaceEx(ret, Vars.Protocol, connParams.GeneralParams.DefaultProtocol.ToString());
                // %Port% takes the port of the connection's default protocol; Default uses the RDP
                // port, and any other protocol gets an empty string. The ExtApp port is not a
                // string, hence ToString.
                switch (connParams.GeneralParams.DefaultProtocol)
                {
                    case ConnectionProtocol.RDP:
                        ret = ReplaceEx(ret, Vars.Port, connParams.RDPParams.Port);
                        break;

                    case ConnectionProtocol.ICA:
                        ret = ReplaceEx(ret, Vars.Port, connParams.ICAParams.Port);
                        break;

                    case ConnectionProtocol.VNC:
                        ret = ReplaceEx(ret, Vars.Port, connParams.VNCParams.Port);
                        break;

                    case ConnectionProtocol.SSH:
                        ret = ReplaceEx(ret, Vars.Port, connParams.SSHParams.Port);
                        break;

                    case ConnectionProtocol.Telnet:
                        ret = ReplaceEx(ret, Vars.Port, connParams.TelnetParams.Port);
                        break;

                    case ConnectionProtocol.ExtApp:
                        ret = ReplaceEx(ret, Vars.Port, connParams.ExtAppParams.Port.ToString());
                        break;

                    case ConnectionProtocol.Default:
                        ret = ReplaceEx(ret, Vars.Port, connParams.RDPParams.Port);
                        break;

                    default:
                        ret = ReplaceEx(ret, Vars.Port, String.Empty);
                        break;
                }
                // The per-protocol port tokens are filled regardless of which protocol is the
                // default.
                ret = ReplaceEx(ret, Vars.RdpPort, connParams.RDPParams.Port);
                ret = ReplaceEx(ret, Vars.IcaPort, connParams.ICAParams.Port);
                ret = ReplaceEx(ret, Vars.VncPort, connParams.VNCParams.Port);
                ret = ReplaceEx(ret, Vars.SshPort, connParams.SSHParams.Port);
                ret = ReplaceEx(ret, Vars.TelnetPort, connParams.TelnetParams.Port);
                ret = ReplaceEx(ret, Vars.ExtAppPort, connParams.ExtAppParams.Port.ToString());
                if (credParams != null)
                {
                    ret = ReplaceEx(ret, Vars.Username, credParams.UserName);
                    // The password is written only if it is set and either the credentials are
                    // private or the preference allowing export of global credentials is on;
                    // otherwise the token becomes empty.
                    if (credParams.Password == null)
                        ret = ReplaceEx(ret, Vars.Password, String.Empty);
                    else if (credParams.Private)
                        ret = ReplaceEx(ret, Vars.Password, vSecureIT2.GetClearTextPassword(credParams.Password));
                    else if (GetPreferences.GetValueAsBoolean(PreferencesTypes.AllowExportOfGlobalCredentials) == true)
                        ret = ReplaceEx(ret, Vars.Password, vSecureIT2.GetClearTextPassword(credParams.Password));
                    else
                        ret = ReplaceEx(ret, Vars.Password, String.Empty);
                    ret = ReplaceEx(ret, Vars.Domain, credParams.Domain);
                    ret = ReplaceEx(ret, Vars.CredentialsDescription, credParams.Description);
                }
                else
                {
                    ret = ReplaceEx(ret, Vars.Username, String.Empty);
                    ret = ReplaceEx(ret, Vars.Password, String.Empty);
                    ret = ReplaceEx(ret, Vars.Domain, String.Empty);
                    ret = ReplaceEx(ret, Vars.CredentialsDescription, String.Empty);
                }
                ret = ReplaceEx(ret, Vars.Description, connParams.GeneralParams.Description);
                ret = ReplaceEx(ret, Vars.MacAddress, connParams.GeneralParams.MACAddress);
                ret = ReplaceEx(ret, Vars.WebUrl, connParams.GeneralParams.MgmtBoardUrl);
            }
            else
            {
                ret = ReplaceEx(ret, Vars.Name, String.Empty);
                ret = ReplaceEx(ret, Vars.ComputerName, String.Empty);
                ret = ReplaceEx(ret, Vars.Protocol, String.Empty);
                ret = ReplaceEx(ret, Vars.Port, String.Empty);
                ret = ReplaceEx(ret, Vars.RdpPort, String.Empty);
                ret = ReplaceEx(ret, Vars.IcaPort, String.Empty);
                ret = ReplaceEx(ret, Vars.VncPort, String.Empty);
                ret = ReplaceEx(ret, Vars.SshPort, String.Empty);
                ret = ReplaceEx(ret, Vars.TelnetPort, String.Empty);
                ret = ReplaceEx(ret, Vars.ExtAppPort, String.Empty);
                ret = ReplaceEx(ret, Vars.Username, String.Empty);
                ret = ReplaceEx(ret, Vars.Password, String.Empty);
                ret = ReplaceEx(ret, Vars.Domain, String.Empty);
                ret = ReplaceEx(ret, Vars.CredentialsDescription, String.Empty);
                ret = ReplaceEx(ret, Vars.Description, String.Empty);
                ret = ReplaceEx(ret, Vars.MacAddress, String.Empty);
                ret = ReplaceEx(ret, Vars.WebUrl, String.Empty);
            }

            // One exception here stops the remaining local tokens, so a failing identity lookup
            // leaves %LocalUsername%, %LocalDomain% and %LocalComputerName% in the text
            // unreplaced.
            try
            {
                ret = ReplaceEx(ret, Vars.LocalUsername, vCCUser.GetUserIdentity().Name);
                ret = ReplaceEx(ret, Vars.LocalDomain, vCCUser.GetUserIdentity().Domain);
                ret = ReplaceEx(ret, Vars.LocalComputerName, Environment.MachineName);
            }
            catch (Exception)
            {
            }

            return ret;
        }

        /// <summary>
        /// Case-insensitive replace of every occurrence of pattern, scanning left to right from
        /// just after the previous match, so matches never overlap and inserted text is not
        /// rescanned.
        /// </summary>
        private static String ReplaceEx(String original, String pattern, String replacement)
        {
                int count, position0, position1;
                count = position0 = position1 = 0;
                string upperString = original.ToUpper();
                string upperPattern = pattern.ToUpper();
                // Sizes the output buffer for the worst case of original.Length / pattern.Length
                // matches; a replacement shorter than the pattern can only shrink the text, so the
                // size never drops below original.Length. Example: original %Name%x (7), pattern
                // %Name% (6), replacement Server01 (8) gives inc 1*2 = 2 and a buffer of 9,
                // exactly Server01x.
                int inc = (original.Length / pattern.Length) *
                          (replacement.Length - pattern.Length);
                char[] chars = new char[original.Length + Math.Max(0, inc)];
                while ((position0 = upperString.IndexOf(upperPattern,
                                                  position1)) != -1)
                {
                    // Copies the untouched text between the previous match and this one, then the
                    // replacement.
                    for (int i = position1; i < position0; ++i)
                        chars[count++] = original[i];
                    for (int i = 0; i < replacement.Length; ++i)
                        chars[count++] = replacement[i];
                    position1 = position0 + pattern.Length;
                }
                // position1 stays 0 only when no match was found, so the original string is
                // returned as is.
                if (position1 == 0) return original;
                // Appends the tail after the last match.
                for (int i = position1; i < original.Length; ++i)
                    chars[count++] = original[i];
                return new string(chars, 0, count);
        }
    }
}
