/*
 * Starts the desktop application and decides whether its main form runs. Main reads a one-time
 * registry flag, values from a portable data file and the command line, sets the global accessors
 * for tracing, resources and change logging, and loads the XML configuration chosen by a settings
 * file, a DCS value or the start instance. It then either takes the offline path, or repeats the
 * database manager dialog until configuration and modules load, checks the license time bomb and
 * host, and may show an evaluation or freeware splash. Pass-through or the login dialog then
 * decides if the Desktop form runs. The helpers create the event source, copy old-release files
 * once, warn about a recorded logon and set up the pass-through principal.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using Microsoft.Win32;
using TD.SandDock;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCAPI.Common;
using System.Security.Principal;
using prileno.vCCCommonLib.User;
using prileno.vCCAPI.User;
using System.Threading;
using prileno.vCCCommonLib.Database;
using System.Reflection;
using System.Diagnostics;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.CommonLib.License;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Factory.Preferences;
using System.IO;
using prileno.vCCDesktop.Dialogs;
using prileno.vCCDesktopFrontend.Dialogs;

namespace prileno.vCCDesktop
{
  ///	<summary>
  ///	Summary description for Desktop.
  ///	</summary>
  internal partial class Desktop : Form, IDesktop
  {
    #region public ctor/dtor    
	/// <summary>
	/// Windows Forms dialogs need a single-threaded apartment on the entry thread. Main returns 0
	/// on a normal end, on a cancel or restart, or after a start error. It returns 1 for a failed
	/// silent install, a failed connection or an error while the form runs, and -1 when the
	/// database is unavailable and switching is forbidden.
	/// </summary>
	[STAThread]
	private static int Main(string[] args)
	{
      // Registers the docking library's product key before any form that uses it is created.
      TD.SandDock.SandDockManager.ActivateProduct("<SANDDOCK_LICENSE_KEY>");
      // startApp becomes true only through pass-through or an OK from the login dialog at normal
      // logon. offlineMode is set only when the user agrees to continue after a restart. fileTrace
      // is passed unchanged to the Desktop constructor.
      bool startApp = false;
      bool offlineMode = false;
      StreamWriter fileTrace = null;
      try
      {
        Application.EnableVisualStyles();

        #region Remove old registry settings
        
        // IgnoreCommandLine is consumed once: it is read, deleted, and the key is removed when
        // empty, so only the next start skips the arguments. Any registry failure is swallowed and
        // keeps whatever value was already read.
        bool ignoreCommandLine = false;

        try
        {
          RegistryKey subKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\prileno\jalraLia2011", true);

          if (subKey != null)
          {
            ignoreCommandLine = System.Convert.ToBoolean(subKey.GetValue("IgnoreCommandLine", false));
            if (ignoreCommandLine)
            {
              subKey.DeleteValue("IgnoreCommandLine");
            }
            if (subKey.ValueCount == 0)
            {
              Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(@"Software\prileno\jalraLia2011");
            }
          }
        }
        catch (Exception) { }
        
        #endregion

        // Creating an event source can need administrative rights, and the helper swallows
        // failures, so startup goes on without it.
        CheckForEventSource();

        CmdLineArguments cmdLine = new CmdLineArguments();
        // Values from the portable file are put into cmdLine before the arguments are parsed. When
        // IgnoreCommandLine was set, they are the only values applied.
        PortableData pd = new PortableData(true);
        if (System.IO.File.Exists(pd.PortableFileName))
        {
          cmdLine.ProfileFile = pd.GetValueAsString("ProfileFile");
          cmdLine.SettingsFile = pd.GetValueAsString("SettingsFile");
          cmdLine.DCS = pd.GetValueAsString("DCS");
        }

        if (!ignoreCommandLine)
        {
          // A false result from ReadArguments ends the program with exit code 0, before any
          // configuration or UI is created.
          if (!cmdLine.ReadArguments(args)) return 0;
        }

        GetXmlConfiguration.NoVideoRecording = cmdLine.NoVideoRecording;
        DialogDatabaseManager.CheckVersion = cmdLine.CheckVersion;
        // This static field is also read later. When it is set, a database failure ends with -1
        // instead of showing the manager dialog, and the login dialog is told not to allow
        // switching.
        m_NoEnvironmentSwitch = cmdLine.NoEnvironmentSwitch;

        // These accessors and the resource managers must exist before anything traces, logs or
        // calls GetResources. Later message boxes rely on them.
        TraceLogAccessor.TraceLog = new TraceLogHelper(cmdLine.TraceFile);
        ResourcesAccessor.StandardImages = new StandardImages();
        ResourcesAccessor.StandardStrings = new StandardResources();
        ChangeLogAccessor.ChangeLog = new prileno.vCCCommonLib.Helper.ChangeLogHelper();
        prileno.vCCAPI.Common.ExtensionAccessor.Extensions = new prileno.vCCCommonLib.Database.ExtensionDb();

        GetResources.LoadResourceManager(new System.Resources.ResourceManager("prileno.vCCResources.vCCStrings", Assembly.Load("vCCResources")),
          new System.Resources.ResourceManager("prileno.vCCResources.vCCErrors", Assembly.Load("vCCResources")));
        GetXmlConfiguration.ShowTreeNodeInfo = cmdLine.TreeNodeInfo;

        if (!String.IsNullOrEmpty(cmdLine.ProfileFile))
        {
          ProfileData.ProfileFilePath = cmdLine.ProfileFile;
        }

        if (!string.IsNullOrEmpty(cmdLine.ConfigFile))
        {
          GetXmlConfiguration.CustomizedConfigurationFile = cmdLine.ConfigFile;
        }

        // Needs the profile path set just above. LanguageId is used as a culture identifier, with
        // English (US) as the default, so message boxes from here on use the profile's language.
        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(ProfileData.GetValueAsInt32(ProfileKeys.LanguageId, (int)StandardCulture.EnglishUS));

        // Runs before LoadConfiguration so that files copied from the older release folder are
        // there to be read.
        UpgradeConfigFiles();

        // A restart flag in the profile asks whether to continue offline. The key is deleted
        // whatever the answer, so the question comes only once per restart.
        if (ProfileData.GetValueAsBoolean(ProfileKeys.RestartingApplication))
        {
          if (MessageBox.Show(GetResources.Res("OfflineStart_Continue"), GetXmlConfiguration.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
          {
            offlineMode = true;
          }
          ProfileData.DeleteKey(ProfileKeys.RestartingApplication);
        }

        // A settings file wins and is loaded as "Offline" by its file name only. Otherwise an
        // empty DCS loads the start instance, and a DCS value loads that database configuration.
        if (!String.IsNullOrEmpty(cmdLine.SettingsFile))
        {
          GetXmlConfiguration.CustomizedSettingsFilePath = cmdLine.SettingsFile;
          FileInfo settingsFile = new FileInfo(cmdLine.SettingsFile);
          GetXmlConfiguration.LoadConfiguration("Offline", settingsFile.Name);
        }
        else if (String.IsNullOrEmpty(cmdLine.DCS))
        {
          GetXmlConfiguration.LoadConfiguration(cmdLine.StartInstance);
        }
        else
        {
          GetXmlConfiguration.LoadConfiguration(cmdLine.DCS, "Database");
        }

        bool dbConError = false;

        // File mode holds only when vCCDbConnection equals "Offline" exactly. It can be switched
        // off again below when loading from the file fails.
        GetXmlConfiguration.FileMode = GetXmlConfiguration.GetValueAsString("vCCDbConnection") == "Offline";

        GetXmlConfiguration.RemoteDesktop = true;

        // An install file creates the database silently and exits at once, with 0 on success and 1
        // on failure, without login.
        if (!String.IsNullOrEmpty(cmdLine.InstallFile))
        {
          DialogDatabaseManager ddm = new DialogDatabaseManager(false);
          bool success = ddm.CreateDatabaseSilent(cmdLine.InstallFile);
          ddm.Dispose();
          if (success)
          {
            return 0;
          }
          else
          {
            return 1;
          }
        }

        LoginState dlgState = LoginState.NormalLogon;
        bool allModulesFound = false;

        if (!offlineMode)
        {
          bool cancelDMD = false;
          bool checkConnection = true;
          // In database mode the inner loop shows the manager dialog in three cases. One is after
          // a load error; dbConError is never reset, so every later pass shows it. Another is when
          // the connection string check fails. The third is on any pass after the first while
          // checkConnection is still true (&& binds before ||). Example: on pass one the string is
          // valid and the load succeeds, but the module versions mismatch, so checkConnection
          // becomes true and pass two shows the dialog.
          while (!cancelDMD)
          {
            if (!GetXmlConfiguration.FileMode)
            {
              bool firstConnectionTry = true;

              while (checkConnection)
              {
                DialogDatabaseManager ddm = new DialogDatabaseManager(true);
                if (dbConError || !GetDbProvider.CheckConnectionString() || !firstConnectionTry && checkConnection)
                {
                  if (m_NoEnvironmentSwitch)
                  {
                    MessageBox.Show(GetResources.Res("DatabaseNotAvailable.SwitchNotAllowed"), GetXmlConfiguration.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return -1;
                  }

                  // A Retry from the dialog restarts the application. Closing without a connection
                  // ends with 1. Otherwise the configuration is reloaded for the chosen
                  // connection.
                  ddm.ResetActiveConnection();
                  ddm.ShowDialog();

                  if (ddm.DialogResult == DialogResult.Retry)
                  {
                    StaticRestartApplication(true);
                    return 0;
                  }
                  if (!ddm.Connected)
                  {
                    return 1;
                  }
                  GetXmlConfiguration.LoadConfiguration(String.Empty);
                  checkConnection = false;
                }

                firstConnectionTry = false;

                try
                {
                  GetPreferences.LoadConfigurationFromDatabase();
                }
                catch (Exception ex)
                {
                  vCCException.LogError(vCCExceptionType.SystemException, ex, vCCExceptionSource.Technical, GetResources.ResError("Desktop.LoadConfigFromDatabase.Text"), true);
                  dbConError = true;
                  continue;
                }

                // When the module versions match, configuration and modules are loaded a second
                // time before the loop ends.
                allModulesFound = ModuleAccessor.LoadModules();

                // check Modules
                if (!ddm.CheckModuleVersions())
                {
                  checkConnection = true;
                }
                else
                {
                  checkConnection = false;
                  // reload ConfigDb, Modules
                  GetPreferences.LoadConfigurationFromDatabase();
                  allModulesFound = ModuleAccessor.LoadModules();
                }
              }

              cancelDMD = true;
            }
            else
            {
              // Filemode
              if (!GetPreferences.LoadConfigurationFromDatabase())
              {
                GetXmlConfiguration.FileMode = false;
                checkConnection = true;
              }
              else
              {
                cancelDMD = true;
                allModulesFound = ModuleAccessor.LoadModules(true);
              }
            }
          }

          if (TraceLogAccessor.TraceLog.TraceActivated)
          {
            TraceLogAccessor.TraceLog.LogTrace("Start loading module definitions...");
          }

          // License checks run only when all modules were found. The host check comes after the
          // time bomb check, so HostNotAllowed replaces any time-bomb state.
          if (!allModulesFound)
          {
            dlgState = LoginState.ErrorModulesNotFound;
          }
          else
          {
            if (ModuleAccessor.License.IsTimeBombed)
            {
               try
              {
                TimeBomb tb = LicenseHandler.GetTimeBombInfoFromLicense(GetPreferences.GetValueAsString(PreferencesTypes.CoreLicense));
                if (tb == null)
                {
                  throw new ApplicationException("Timebomb error!");
                }

                // Expiry is judged by the database server's date, not the local clock. For an
                // expired evaluation, a stored last logon later than that date gives
                // ErrorVerifyTimeBomb instead of EvalLicenseExpired.
                DateTime dbDateTime = ConfigDb.GetCurrentDBDate();

                if (ModuleAccessor.CheckForExpiredLicense(tb, dbDateTime, ModuleAccessor.License))
                {
                  if (ModuleAccessor.License.EvalLicense)
                  {
                    dlgState = LoginState.EvalLicenseExpired;
                    if (tb.LastLogonDate > dbDateTime)
                    {
                      dlgState = LoginState.ErrorVerifyTimeBomb;
                    }
                  }
                  else
                  {
                    dlgState = LoginState.LicenseExpired;
                  }
                }
                else
                {
                  // If the license is still valid, the database date is stored as the last logon
                  // and written back into the license. Preferences are then reloaded so the
                  // updated license is what later reads see.
                  tb.SetLastLogonDate(dbDateTime.Ticks);
                  ConfigDb.UpdateLicense(LicenseHandler.SetTimeBombInfoToLicense(GetPreferences.GetValueAsString(PreferencesTypes.CoreLicense), tb), false);
                  GetPreferences.LoadConfigurationFromDatabase();
                }
              }
              catch (Exception ex)
              {
                vCCException.LogError(vCCExceptionType.SystemException, ex, vCCExceptionSource.Technical, GetResources.ResError("Desktop.ErrorValidatingLicense.Text"));
                dlgState = LoginState.ErrorVerifyTimeBomb;
              }
            }

            if (!ModuleAccessor.License.IsAllowedForCurrentHost())
            {
              dlgState = LoginState.HostNotAllowed;
            }
          }

          TimeBomb timeBomb = LicenseHandler.GetTimeBombInfoFromLicense(GetPreferences.GetValueAsString(PreferencesTypes.CoreLicense));

          DateTime currentDatabaseDateTime = ConfigDb.GetCurrentDBDate();

          // The splash appears for freeware, or for an evaluation once 14 days have passed since
          // installation by the database date. For example, installed on the 1st, it first shows
          // on the 15th. Beta builds skip it.
          if ((ModuleAccessor.License.EvalLicense && timeBomb.InstallDate.AddDays(14) <= currentDatabaseDateTime) ||
            ModuleAccessor.License.ProdLicType == ProductType.Freeware)
          {
            if (!GetXmlConfiguration.BetaBuild)
            {
              try
              {
                string splash = string.Empty;
                if (ModuleAccessor.License.EvalLicense)
                {
                  splash = "prileno.jalraLiaControls.Dialogs.DialogSplashEval";
                }
                else
                {
                  splash = "prileno.jalraLiaControls.Dialogs.DialogSplashFreeware";
                }

                // The splash class is loaded by name through reflection, with the name matched
                // ignoring case and GetType throwing if absent. Cancel exits with 0, Retry
                // restarts, any other result continues, and a load failure lets the start go on
                // without a splash.
                Assembly ass = Assembly.LoadFrom("jalraLiaControls.dll");
                object dlg = ass.CreateInstance(splash, true);
                Type type = ass.GetType(splash, true);
                MethodInfo mi = type.GetMethod("StartDialog");
                object rdx = mi.Invoke(dlg, null);
                if ((DialogResult)rdx == DialogResult.Cancel)
                  return 0;
                if ((DialogResult)rdx == DialogResult.Retry)
                {
                  StaticRestartApplication();
                  return 0;
                }
              }
              catch (Exception)
              {
                // jalraLiaControls.dll not found
              }
            }
          }
        }
        else
        {
          // The offline path copies the profile's settings path into the preferences and into the
          // profile's ApplicationSettingPath. It loads modules as file mode does and runs no
          // license checks.
          string settingsPath = ProfileData.GetValueAsString(ProfileKeys.SettingsPath);
          GetPreferences.UpdateConfigValue(PreferencesTypes.ApplicationSettingPath.ToString(), settingsPath);
          ProfileData.SetValue(ProfileKeys.ApplicationSettingPath, settingsPath);
          // Offline Start

          GetXmlConfiguration.OfflineMode = true;

          allModulesFound = ModuleAccessor.LoadModules(true);
          if (!allModulesFound)
          {
            dlgState = LoginState.ErrorModulesNotFound;
          }
        }

        // Pass-through is taken from the profile. A command-line value overrides it only if it
        // parses as a boolean, and file mode overrides both from the environment's protection
        // mode: only a password-protected file asks at logon.
        bool passThrough = ProfileData.GetValueAsBoolean(ProfileKeys.PassThroughAuthentication);

        if (!String.IsNullOrEmpty(cmdLine.PassThrough))
        {
          try
          {
            // Convert.ToBoolean accepts only "true" or "false", ignoring case and surrounding
            // spaces. A value such as "1" or "yes" throws and keeps the profile value.
            passThrough = Convert.ToBoolean(cmdLine.PassThrough);
          }
          catch (Exception) { }
        }

        if (GetXmlConfiguration.FileMode)
        {
          if (GetPreferences.GetValueAsInt32(PreferencesTypes.EnvironmentProtection) == (int)EnvironmentProtection.USER_PASSWORD)
          {
            passThrough = false;
          }
          else
          {
            passThrough = true;
          }
        }

        // Pass-through needs the NormalLogon state. Any module or license state forces the login
        // dialog, which is built with that state.
        if (passThrough && dlgState == LoginState.NormalLogon)
        {
          InitPassThrough();
          startApp = true;
        }
        else
        {
          DialogLogin dlgLogin = new DialogLogin(dlgState);
          
          // Only non-empty command-line values replace the dialog's own field values.
          if (!String.IsNullOrEmpty(cmdLine.LoginIntegrated))
          {
            dlgLogin.Integrated = cmdLine.LoginIntegrated;
          }

          if (!String.IsNullOrEmpty(cmdLine.LoginDomain))
          {
            dlgLogin.Domain = cmdLine.LoginDomain;
          }

          if (!String.IsNullOrEmpty(cmdLine.LoginUsername))
          {
            dlgLogin.Username = cmdLine.LoginUsername;
          }
          
          if (!String.IsNullOrEmpty(cmdLine.LoginPassword))
          {
            dlgLogin.Password = cmdLine.LoginPassword;
          }

          if (cmdLine.LoginSubmit)
          {
            dlgLogin.SubmitInfo = cmdLine.LoginSubmit;
          }

          if (m_NoEnvironmentSwitch)
          {
            dlgLogin.NoEnvironmentSwitch = m_NoEnvironmentSwitch;
          }

          DialogResult dlgRes = dlgLogin.ShowDialog();

          // Retry from the login dialog opens the database manager, passing true, and ends with 0.
          if (dlgRes == DialogResult.Retry)
          {
            EnterDialogDatabaseManager(true);
            return 0;
          }

          // A license state leaves only the import of a license, which restarts the application;
          // an OK submitted from the command line does not start it.
          if (dlgRes == DialogResult.OK && dlgState == LoginState.NormalLogon)
          {
            startApp = true;
          }
        }
      }
      catch (vCCException vcex)
      {
        // After a start error, startApp is false, so the run block below does nothing and Main
        // returns 0.
        vCCException.LogError(vCCExceptionType.SystemException, vcex, vCCExceptionSource.Technical, vcex.Title, true);
        startApp = false;
      }
      catch (Exception ex)
      {
        vCCException.LogError(vCCExceptionType.SystemException, ex, vCCExceptionSource.Technical, GetResources.ResError("Dialog.Error.Title"), 
          GetResources.ResError("Desktop.Start.Error") + Environment.NewLine + Environment.NewLine + ex.Message, true);
        startApp = false;
      }

      try
      {
        if (startApp)
        {
          if (!GetXmlConfiguration.OfflineMode)
          {
            // Preferences are read from the database again after login, except in offline mode.
            GetPreferences.LoadConfigurationFromDatabase();
          }

          // File mode skips the access check. Otherwise the thread principal, set by
          // InitPassThrough or the login dialog, must be a vCCPrincipal for this cast.
          if (GetXmlConfiguration.FileMode || DialogLogin.VerifyUserAccess((vCCPrincipal)Thread.CurrentPrincipal))
          {
            if (!GetXmlConfiguration.RemoteDesktop)
            {
              if (IsUserAlreadyLoggedOn()) return 0;

              // The stored machine name and local time are what IsUserAlreadyLoggedOn shows at a
              // later start.
              UserSetting us = new UserSetting();
              us.UserSetting4 = System.Environment.MachineName;

              us.UserSetting5 = System.DateTime.Now;

              UserSettingsDb.SaveUserSettings(vCCUser.GetUserIdentity().FullName,
                UserSettingTypes.UserLoginData, us);
            }

            if (GetPreferences.GetValueAsBoolean(PreferencesTypes.LogApplicationStartStop, false))
            {
              LogsDb.InsertSecurityLog(vCCUser.GetUserIdentity().FullName, SecurityLogActions.ApplicationStart, true);
            }

            // The handler is attached before Run so exceptions on the UI thread reach it. Run
            // blocks until the Desktop form closes.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Application.Run(new Desktop(fileTrace));

          }
          else
          {
            // open DialogDatabaseManager to re-register the trusted connection user
            DialogDatabaseManager ddm = new DialogDatabaseManager(true);
            ddm.ResetActiveConnection();
            ddm.ShowDialog();
          }
        }
      }
      catch (System.Exception ex)
      {
        // Errors while starting or running the main form are handed to the global handler and end
        // with exit code 1.
        GlobalExceptionHandler(ex);
        return 1;
      }
      return 0;
    }

    /// <summary>Checks if the event source is existing in the current viewing computer</summary>
    public static void CheckForEventSource()
    {
      try
      {
        // SourceExists and CreateEventSource can throw without sufficient rights. Such failures
        // are ignored and the source stays missing.
        if (!EventLog.SourceExists("prileno"))
        {
          EventLog.CreateEventSource(new EventSourceCreationData("prileno", "Application"));
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>Upgrade old Config files from a previous release</summary>
    private static void UpgradeConfigFiles()
    {
      // Beta builds never copy and never set the flag, so a later non-beta start still performs
      // the copy once.
      if (GetXmlConfiguration.BetaBuild)
      {
        return;
      }

      if (ProfileData.GetValueAsBoolean(ProfileKeys.PreviousReleaseUpgraded, false))
      {
        return;
      }

      // The flag is set before copying, so a failed copy is not tried again at the next start.
      ProfileData.SetValue(ProfileKeys.PreviousReleaseUpgraded, true);

      try
      {
        string path = GetXmlConfiguration.ConfigurationFolderUser;
        string newpath = string.Empty;
        string newpath2 = string.Empty;

        // Config
        path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        path = System.IO.Path.Combine(path, "prileno");
        path = System.IO.Path.Combine(path, "jalraLia 2010 R2");
        path = System.IO.Path.Combine(path, "jalraLia.config");

        newpath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        newpath = System.IO.Path.Combine(newpath, "prileno");
        newpath = System.IO.Path.Combine(newpath, "jalraLia 2011");

        if (!System.IO.Directory.Exists(newpath))
        {
          System.IO.Directory.CreateDirectory(newpath);
        }
        
        newpath = System.IO.Path.Combine(newpath, "jalraLia.config");

        // Files go from the "jalraLia 2010 R2" folder under the roaming application data to
        // "jalraLia 2011". A copy happens only when the old file exists and the new one does not,
        // so existing files are never overwritten.
        if (System.IO.File.Exists(path))
        {
          if (!System.IO.File.Exists(newpath))
          {
            System.IO.File.Copy(path, newpath);
          }
        }

        // Settings
        string path2 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        path2 = System.IO.Path.Combine(path2, "prileno");
        path2 = System.IO.Path.Combine(path2, "jalraLia 2010 R2");
        path2 = System.IO.Path.Combine(path2, "settings.xml");

        newpath2 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        newpath2 = System.IO.Path.Combine(newpath2, "prileno");
        newpath2 = System.IO.Path.Combine(newpath2, "jalraLia 2011");

        if (!System.IO.Directory.Exists(newpath2))
        {
          System.IO.Directory.CreateDirectory(newpath2);
        }
        
        newpath2 = System.IO.Path.Combine(newpath2, "settings.xml");

        if (System.IO.File.Exists(path2))
        {
          if (!System.IO.File.Exists(newpath2))
          {
            System.IO.File.Copy(path2, newpath2);
          }
        }
      }
      catch (Exception)
      {
      }
    }


    /// <summary>
    /// Returns true only when a login record exists and the user answers No, which makes Main end
    /// with 0. With no record it returns false without asking.
    /// </summary>
    private static bool IsUserAlreadyLoggedOn()
    {
      UserSetting us = UserSettingsDb.GetUserSettings(vCCUser.GetUserIdentity().FullName,
        UserSettingTypes.UserLoginData);
      if (us.UserSettingExists == false) return false;

      DialogResult res = MessageBox.Show(null, string.Format(GetResources.Res("UserLogOn.AlreadyLoggedOn.Text"),
        us.UserSetting5.ToShortDateString(), us.UserSetting5.ToShortTimeString(), us.UserSetting4),
        ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.BetaBuildTitle),
        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

      if (res == DialogResult.No) return true;
      return false;
    }

    private static void InitPassThrough()
    {
      // The identity built with true becomes the thread principal, and its SID is kept in
      // DialogLogin.LastSid.
      vCCPrincipal p = new vCCPrincipal(new vCCIdentity(true));

      Thread.CurrentPrincipal = p;

      DialogLogin.LastSid = p.UserSid;

      if (GetXmlConfiguration.FileMode)
      {
        // In file mode the environment's protection mode chooses the Windows account's key, and
        // otherwise the standard password is used. With the database, full initialization is
        // always used.
        if (GetPreferences.GetValueAsInt32(PreferencesTypes.EnvironmentProtection, (int)EnvironmentProtection.WINDOWS_SID) == (int)EnvironmentProtection.WINDOWS_SID)
        {
          vSIT2.vSecureIT2.Initialize();
        }
        else
        {
          vSIT2.vSecureIT2.InitializeWithStandardPwd();
        }
      }
      else
      {
        vSIT2.vSecureIT2.Initialize();
      }

      // Security roles are set up only after the vSecureIT2 initialization above.
      p.InitSecurityRoles();

      // also for modules
      ConfigDb.CurrentUserName = vCCUser.GetUserIdentity().FullName;
    }

    protected override void WndProc(ref System.Windows.Forms.Message m)
    {
      // A device-change message is forwarded to the topic tree only when it is the first control
      // of the selected navigation panel. The base handler then processes every message as usual.
      if (m.Msg == WM_DEVICECHANGE)
      {
        if (navigationPane1.SelectedPanel != null && navigationPane1.SelectedPanel.Controls.Count > 0 &&
          navigationPane1.SelectedPanel.Controls[0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)
        {
          ((prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)navigationPane1.SelectedPanel.Controls[0])._WndProc(ref m);
        }
      }
      base.WndProc(ref m);
    }
    #endregion
  }
}
