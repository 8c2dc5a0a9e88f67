/*
 * Parses program switches of the form /name:value or /flag into public fields, which stay empty
 * strings or false for switches that are not given. ReadArguments tests every switch against every
 * argument by case-insensitive substring, so one argument can set more than one field and a later
 * argument overwrites an earlier one. It returns false only after showing the /? help text.
 */
using System;
using System.Collections.Generic;

namespace prileno.vCCCommonLib.Helper
{
    public class CmdLineArguments
    {
        /// <summary>
        /// String options start empty rather than null, so a missing switch reads as an empty
        /// string.
        /// </summary>
        public string TraceFile = string.Empty;
        public string InstallFile = string.Empty;

        public string StartInstance = string.Empty;

        public string ConfigFile = string.Empty;
        public string ProfileFile = string.Empty;
        public string SettingsFile = string.Empty;
        public string PassThrough = string.Empty;
        public string LoginUsername = string.Empty;
        public string LoginPassword = string.Empty;
        public string LoginDomain = string.Empty;
        public string LoginIntegrated = string.Empty;
        public string DCS = string.Empty;
        /// <summary>
        /// Flags are set only by the presence of their switch and are never reset to false.
        /// </summary>
        public bool LoginSubmit;
        public bool TreeNodeInfo;
        public bool NoEnvironmentSwitch;
        public bool CheckVersion;
        public bool NoVideoRecording;

        /// <summary>
        /// A null array counts as success with nothing set.
        /// </summary>
        public bool ReadArguments(string[] args)
        {
            if (args == null) return true;

            foreach (string CurrentArgument in args)
            {
                // The whole trace value is lowercased and every occurrence of the prefix removed:
                // "/TRACE:C:\Log.txt" becomes "c:\log.txt".
                if (CurrentArgument.ToLower().IndexOf("/trace:") >= 0)
                    TraceFile = CurrentArgument.ToLower().Replace("/trace:", string.Empty);
                // The prefix is found in the lowercased text but removed from the original, so the
                // value keeps its case: "/Instance:Prod" gives IndexOf 0, Remove(0, 10) and
                // "Prod". Text before the prefix stays, so "x/instance:a" gives "xa".
                if (CurrentArgument.ToLower().IndexOf("/createdb:") >= 0)
                    InstallFile = CurrentArgument.Remove(CurrentArgument.ToLower().IndexOf("/createdb:"), "/createdb:".Length);
                if (CurrentArgument.ToLower().IndexOf("/instance:") >= 0)
                    StartInstance = CurrentArgument.Remove(CurrentArgument.ToLower().IndexOf("/instance:"), "/instance:".Length);
                if (CurrentArgument.ToLower().IndexOf("/passthrough:") >= 0)
                    PassThrough = CurrentArgument.Remove(CurrentArgument.ToLower().IndexOf("/passthrough:"), "/passthrough:".Length);
                if (CurrentArgument.ToLower().IndexOf("/loginusername:") >= 0)
                    LoginUsername = CurrentArgument.Remove(CurrentArgument.ToLower().IndexOf("/loginusername:"), "/loginusername:".Length);
                if (CurrentArgument.ToLower().IndexOf("/loginpassword:") >= 0)
                    LoginPassword = CurrentArgument.Remove(CurrentArgument.ToLower().IndexOf("/loginpassword:"), "/loginpassword:".Length);
                if (CurrentArgument.ToLower().IndexOf("/logindomain:") >= 0)
                    LoginDomain = CurrentArgument.Remove(CurrentArgument.ToLower().IndexOf("/logindomain:"), "/logindomain:".Length);
                if (CurrentArgument.ToLower().IndexOf("/loginintegrated:") >= 0)
                    LoginIntegrated = CurrentArgument.Remove(CurrentArgument.ToLower().IndexOf("/loginintegrated:"), "/loginintegrated:".Length);
                if (CurrentArgument.ToLower().IndexOf("/dcs:") >= 0)
                    DCS = CurrentArgument.Remove(CurrentArgument.ToLower().IndexOf("/dcs:"), "/dcs:".Length);
                // As a substring test, any argument containing "/loginsubmit" sets the flag.
                if (CurrentArgument.ToLower().IndexOf("/loginsubmit") >= 0)
                    LoginSubmit = true;
                if (CurrentArgument.ToLower().IndexOf("/configfile:") >= 0)
                    ConfigFile = CurrentArgument.Remove(CurrentArgument.ToLower().IndexOf("/configfile:"), "/configfile:".Length);
                if (CurrentArgument.ToLower().IndexOf("/profilefile:") >= 0)
                    ProfileFile = CurrentArgument.Remove(CurrentArgument.ToLower().IndexOf("/profilefile:"), "/profilefile:".Length);
                if (CurrentArgument.ToLower().IndexOf("/settingsfile:") >= 0)
                    SettingsFile = CurrentArgument.Remove(CurrentArgument.ToLower().IndexOf("/settingsfile:"), "/settingsfile:".Length);
                // "/noenv" also matches longer forms such as "/noenvironment"; the same holds for
                // "/novideo" and "/tni".
                if (CurrentArgument.ToLower().IndexOf("/noenv") >= 0)
                    NoEnvironmentSwitch = true;
                if (CurrentArgument.ToLower().IndexOf("/novideo") >= 0)
                    NoVideoRecording = true;
                if (CurrentArgument.ToLower().IndexOf("/tni") >= 0)
                    TreeNodeInfo = true;

                // Stops at the first argument containing "/?"; options from earlier arguments and
                // from this one are already applied.
                if (CurrentArgument.ToLower().IndexOf("/?") >= 0)
                {
                    System.Windows.Forms.MessageBox.Show(
                        "Command line options:" + Environment.NewLine + Environment.NewLine +
                        "/instance:<InstanceName>       Starts the program with the given environment" + Environment.NewLine +
                        "/profilefile:<Profilefile>     Open the specified 'profile file'" + Environment.NewLine +
                        "/configfile:<Configfile>       Open the specified 'environment configuration file'" + Environment.NewLine + 
                        "/settingsfile:<Settingsfile>   Open the specified 'application settings file'" + Environment.NewLine +
                        "/dcs:<connection string>       Open the specified database with the given database connection string" + Environment.NewLine +
                        "/noenv                         Prevents launch of environment wizard" + Environment.NewLine +
                        "/novideo                       Prevents recording of videos" + Environment.NewLine +
                        "/loginusername:<username>      Set 'username' in login dialog" + Environment.NewLine +
                        "/loginpassword:<password>      Set 'password' in login dialog" + Environment.NewLine +
                        "/logindomain:<domain>          Set 'domain' in login dialog" + Environment.NewLine +
                        "/loginintegrated:<true/false>  Set option 'Integrated' in login dialog" + Environment.NewLine +
                        "/loginsubmit                   Submit the login informations to automatically log in" + Environment.NewLine +
                        "/passthrough:<true/false>      Starts the application and overrides 'Pass-through' setting"

                        , System.Windows.Forms.Application.ProductName);

                    return false;
                }
            }

            return true;
        }

    }
}
