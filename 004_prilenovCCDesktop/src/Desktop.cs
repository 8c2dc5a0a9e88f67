/*
 * Main application window, shown as a partial class. The constructor restores window size and
 * state from the saved profile before the controls are built, applies the saved color style, and
 * later checks that the window is on a valid screen. It then registers itself as the desktop
 * interface, keeps the trace writer, and attaches the background module-initialization handlers.
 * The two LocalizeString handlers supply translated text for the toolbar customization menu and
 * the navigation pane buttons. When the Windows session ends, the application exits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Security.Principal;
using prileno.vCCAPI.Common;
using prileno.vCCAPI;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;

using prileno.vCCDesktopFrontend;
using prileno.vCCDesktopFrontend.Dialogs;
using prileno.WinCommonLibC.Helper;

using DevComponents.DotNetBar;
using TD.SandDock;


namespace prileno.vCCDesktop
{
  /// <summary>
  /// Main Window
  /// </summary>
  internal partial class Desktop : Form, IDesktop
  {
    /// <summary>
    /// Windows message identifier for device-change notifications.
    /// </summary>
    private const int WM_DEVICECHANGE = 0x219;
    private bool m_DesktopInitialized;
    // Factory Data
    private AdministrationMenuItemCollection m_AdministrationMenuItems;
    // Dialogs
    private DialogChangeLog m_ChangeDialog = null;
    private DialogErrorLog m_ErrDialog = null;
    private DialogSecurityLog m_SecurityDialog = null;
    private DialogFind m_FindDialog = null;
    // Common
    private IconSize m_IconSize = IconSize.Size16x16;
    private Image lockImage;
    private Image unlockImage;
    private TopicCollection m_TopicCollection = null;
    private StreamWriter m_traceWriter;
    private bool m_DesktopLoaded = false;
    private bool m_Exiting = false;
    /// <summary>
    /// Static, so one value is shared by every Desktop instance rather than held per window.
    /// </summary>
    private static bool m_NoEnvironmentSwitch = false;
    // current offline state
    private OfflineStates m_OfflineStates;
    /// <summary>
    /// Starts as String.Empty rather than null, so it can be read before any status detail has been
    /// set.
    /// </summary>
    private string m_StatusLabelDetails = String.Empty;
    /// <summary>
    /// None until a topic has been selected.
    /// </summary>
    private TopicTypes m_LastSelectedTopic = TopicTypes.None;
    /// <summary>
    /// Defaults to true, so layout data is saved unless something turns this off.
    /// </summary>
    private bool SaveLayoutData = true;
    private System.ComponentModel.IContainer components = null;
    private ContextMenu contextMenuToolbarNew;
    private System.ComponentModel.BackgroundWorker backgroundWorkerInitModules;
    private Panel panelAll;
    private DockContainer dockContainer1;
    private DockableWindow dockableWindowNavigation;
    private SandDockManager sandDockManager1;
    private NavigationPane navigationPane1;
    private Bar barStatus;
    private DevComponents.DotNetBar.LabelItem labelItemUser;
    private DevComponents.DotNetBar.ProgressBarItem progressBarItem1;
    private DevComponents.DotNetBar.LabelItem labelItemLanguage;
    private DevComponents.DotNetBar.LabelItem labelItemStatusDetails;
    private Panel panelDetails;
    private ButtonItem buttonItemFile;
    private ButtonItem buttonItemObject;
    private ButtonItem buttonItemTopics;
    private ButtonItem buttonItemAdministration;
    private ButtonItem buttonItemView;
    private ButtonItem buttonItemTools;
    private ButtonItem buttonItemHelp;
    private ButtonItem buttonItemEnvironments;
    private ButtonItem buttonItemExit;
    private ButtonItem buttonItemLogs;
    private ButtonItem buttonItemErrorLog;
    private ButtonItem buttonItemChangeLog;
    private ButtonItem buttonItemSecurityLog;
    private ButtonItem buttonItemPermissions;
    private ButtonItem buttonItemOptions;
    private ButtonItem buttonItemCustomModules;
    private ButtonItem buttonItemOverviewLock;
    private ButtonItem buttonItemLanguage;
    private ButtonItem buttonItemIconSize;
    private ButtonItem buttonItem16x16;
    private ButtonItem buttonItem24x24;
    private ButtonItem buttonItemExpertMode;
    private ButtonItem buttonItemResetSettings;
    private ButtonItem buttonItemRefreshView;
    private ButtonItem buttonItemHelpHelp;
    private ButtonItem buttonItemContents;
    private ButtonItem buttonItemIndex;
    private ButtonItem buttonItemSearch;
    private ButtonItem buttonItemNewsAndUpdates;
    private ButtonItem buttonItemOrderLicense;
    private ButtonItem buttonItemTellAFriend;
    private ButtonItem buttonItemSupport;
    private ButtonItem buttonItemInfoAbout;
    private ButtonItem buttonItemNew;
    private ButtonItem buttonItemSave;
    private ButtonItem buttonItemRename;
    private ButtonItem buttonItemDelete;
    private ButtonItem buttonItemCut;
    private ButtonItem buttonItemCopy;
    private ButtonItem buttonItemPaste;
    private ButtonItem buttonItemLock;
    private ButtonItem buttonItemImport;
    private ButtonItem buttonItemExport;
    private ButtonItem buttonItemPrint;
    private ButtonItem buttonItemHistory;
    private ButtonItem buttonItemRefresh;
    private ButtonItem buttonItemFind;
    private ButtonItem buttonItemProperties;
    private ButtonItem toolbarNew;
    private ButtonItem toolbarSave;
    private ButtonItem toolbarDelete;
    private ButtonItem toolbarLock;
    private ButtonItem toolbarFind;
    private ButtonItem toolbarRefreshView;
    private ButtonItem toolbarRefreshObject;
    private ButtonItem toolbarPrint;
    private ButtonItem toolbarImport;
    private ButtonItem toolbarExport;
    private ButtonItem toolbarExpertMode;
    private ButtonItem toolbarHelp;
    private ButtonItem toolbarNewsAndUpdates;
    private ButtonItem buttonItem1;
    private DockSite dockSite2;
    private DockSite dockSite1;
    private DockSite dockSite3;
    private DockSite dockSite4;
    private DockSite dockSite5;
    private DockSite dockSite6;
    private DockSite dockSite7;
    private Bar barMenu;
    private Bar barToolbar;
    private DockSite dockSite8;
    private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
    private CustomizeItem customizeItemToolbar;
    private Bar barAdminToolbar;
    private CustomizeItem customizeItemAdminToolbar;
    private ButtonItem buttonItemReleaseNotes;
    private DevComponents.DotNetBar.StyleManager styleManager1;
    private ButtonItem buttonItemOffline;
    private ButtonItem buttonItemUSB;
    private ButtonItem buttonItemUserAccounts;
    private ButtonItem buttonItemTakeOffline;
    private ButtonItem buttonItemProtectionMode;
    private ButtonItem buttonItemWindowsSID;
    private ButtonItem buttonItemPassword;
    private ButtonItem buttonItemStandard;
    private ButtonItem buttonItemLoginMethod;
    private ButtonItem buttonItemLoginWindowsAccount;
    private ButtonItem buttonItemLoginUsernamePwd;

    /// <summary>
    /// Order matters: the window is sized before its controls exist, the controls are built, and
    /// then the screen check reuses the same saved properties.
    /// </summary>
    public Desktop(StreamWriter traceWriter)
    {
      // The same windowProperties object is passed to CheckForValidScreen below, after the
      // controls and style are in place.
      WindowProperties windowProperties = WindowResizer.GetWindowPropertiesFromProfile();
      WindowResizer.AdjustSizeAndSetWindowState(this, windowProperties);

      // Creates navigationPane1, dotNetBarManager1 and backgroundWorkerInitModules. The event
      // subscriptions below would fail with a null reference if they ran before this call.
      InitializeComponent();

      // Subscribe to LocalizeString events
      navigationPane1.LocalizeString += new DevComponents.DotNetBar.DotNetBarManager.LocalizeStringEventHandler(navigationPane1_LocalizeString);
      // Both panes route their built-in strings through the resource lookup, so the text matches
      // the current resource language.
      dotNetBarManager1.LocalizeString += new DevComponents.DotNetBar.DotNetBarManager.LocalizeStringEventHandler(dotNetBarManager1_LocalizeString);

      // If the profile has no ColorStyle entry, Office2010Blue is used. If the stored text is not
      // an eStyle name, Enum.Parse throws and the empty catch leaves the current style unchanged.
      try {
        // set current style from profile
        eStyle style = (eStyle)Enum.Parse(typeof(eStyle), ProfileData.GetValueAsString(ProfileKeys.ColorStyle, eStyle.Office2010Blue.ToString()));
        DevComponents.DotNetBar.StyleManager.ChangeStyle(style, Color.Empty);
      } catch (Exception) {
      }
      
      // Runs after the style change, so the check uses the final window setup.
      WindowResizer.CheckForValidScreen(this, windowProperties);

      // Publishes this window through a static accessor; constructing a second Desktop would
      // replace the registered instance.
      DesktopAccessor.DesktopInterface = this;

      // The writer is only stored here; this constructor neither opens nor closes it.
      m_traceWriter = traceWriter;

      // Only the handlers are attached here; the worker is not started in the constructor. If the
      // worker is started from the UI thread, RunWorkerCompleted is raised back on that thread.
      backgroundWorkerInitModules.DoWork += new DoWorkEventHandler(backgroundWorkerInitModules_DoWork);
      backgroundWorkerInitModules.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerInitModules_RunWorkerCompleted);

      // On logoff or shutdown, the handler closes the application. e.Cancel is not set, so the
      // session end is not blocked.
      Microsoft.Win32.SystemEvents.SessionEnding += new Microsoft.Win32.SessionEndingEventHandler(SystemEvents_SessionEnding);
    }
    #region DotNetBarManager - LocalizeString
    /// <summary>
    /// Handles two customization-menu keys and uses each key directly as its resource name. Any
    /// other key is left unhandled, so DotNetBar shows its own default text.
    /// </summary>
    private void dotNetBarManager1_LocalizeString(object sender, LocalizeEventArgs e) {
      // The checks are separate ifs, not else-if; at most one can match because the key values
      // differ.
      if (e.Key == "cust_mnu_addremove") {
        e.LocalizedValue = GetResources.Res("cust_mnu_addremove");
        e.Handled = true;
      }
      if (e.Key == "cust_mnu_tooltip") {
        e.LocalizedValue = GetResources.Res("cust_mnu_tooltip");
        e.Handled = true;
      }
    }
    #endregion DotNetBarManager - LocalizeString
    #region NavigationPane - LocalizeString
    /// <summary>
    /// Unlike the toolbar handler, these keys map to differently named resources:
    /// navbar_showfewerbuttons uses TEXT_SHOW_FEWER_BUTTONS.
    /// </summary>
    private void navigationPane1_LocalizeString(object sender, LocalizeEventArgs e)
      {
          // Setting Handled tells the control to use LocalizedValue instead of its built-in
          // string.
          if (e.Key == "navbar_showfewerbuttons")
          {
              e.LocalizedValue = GetResources.Res("TEXT_SHOW_FEWER_BUTTONS");
              e.Handled = true;
          }
          if (e.Key == "navbar_showmorebuttons")
          {
              e.LocalizedValue = GetResources.Res("TEXT_SHOW_MORE_BUTTONS");
              e.Handled = true;
          }
      }
      #endregion NavigationPane - LocalizeString

      /// <summary>
      /// Raised by SystemEvents and not by the form itself.
      /// </summary>
      private void SystemEvents_SessionEnding(object sender, Microsoft.Win32.SessionEndingEventArgs e)
      {
          // Asks every message loop to stop and closes the open forms, so normal form-closing
          // handling runs before the session ends.
          Application.Exit();
      }

  }
}
