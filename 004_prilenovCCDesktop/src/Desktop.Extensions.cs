/*
 * Runs the main window's startup and builds its navigation and menus. Desktop_Load runs first on
 * the UI thread: it hides unneeded toolbar and menu items, applies the file-mode, offline and
 * remote-desktop switches, loads icons and starts backgroundWorkerInitModules with the UI culture.
 * The worker initializes modules and prunes old log entries off the UI thread. Its completion
 * handler closes the window on failure; otherwise it calls CreateDesktop, disables items the
 * current role may not use, may show the hints dialog and starts an optional news check on a
 * second worker. CreateDesktop can be called again with reloadOnly set to rebuild the tree and
 * menus.
 */
using System;
using System.IO;
using System.Data;

using System.Windows.Forms;
using System.Threading;
using System.Reflection;

using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.User;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.Factory.Preferences;


using prileno.vCCResources;
using prileno.vCCDesktop.Dialogs;

using DevComponents.DotNetBar;
using prileno.vCCAPI;
using prileno.vCCAPI.Common;
using prileno.vCCAPI.User;
using prileno.vCCDesktopFrontend.Dialogs;
using static prileno.vCCAPI.Helper.TraceLogAccessor;
using System.Globalization;
using prileno.vCCCommonLib;
using prileno.vCCDesktopFrontend.Controls;
using System.ComponentModel;
using System.Net;
using System.Xml.XPath;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;

namespace prileno.vCCDesktop
{
    /// <summary>
    /// Main desktop
    /// </summary>
    partial class Desktop : IDesktop
    {
        /// <summary>
        /// On Desktop_Load just do something
        /// </summary>
        /// <param name="sender">the Sender object calling</param>
        /// <param name="e">Standard Event Argument</param>
        private void Desktop_Load(object sender, EventArgs e)
        {
            // The wait cursor covers the synchronous setup below. It is not a guard for the module
            // loading, which only starts at the end of this method.
            Cursor.Current = Cursors.WaitCursor;

            if (TraceLog.TraceActivated)
            {
                TraceLog.LogTrace("Desktop started");
            }

            // disable and hide toolbar items
            // we dont need and display in the Toolbars

            toolbarFind.Enabled = false;
            // Each item is hidden and also made non-customizable, so the user cannot bring it back
            // through the toolbar customization menu.
            toolbarFind.Visible = false;
            toolbarFind.CanCustomize = false;

            // no subsequent search
            buttonItemFind.Visible = false;

            // With the find button hidden, the refresh-view item starts a new group so that a
            // separator still appears before it.
            buttonItemRefreshView.BeginGroup = true;
            buttonItemFind.Enabled = false;

            buttonItemCustomModules.Visible = false;

            buttonItemExpertMode.Visible = false;
            toolbarExpertMode.Visible = false;
            toolbarExpertMode.CanCustomize = false;

            toolbarLock.Visible = false;
            toolbarLock.CanCustomize = false;
            buttonItemLock.Visible = false;
            buttonItemOverviewLock.Visible = false;

            toolbarRefreshObject.Visible = false;
            toolbarRefreshObject.CanCustomize = false;
            buttonItemTopics.Visible = false;

            buttonItemRefresh.Visible = false;
            buttonItemHistory.Visible = false;
            buttonItemPrint.Visible = false;
            toolbarPrint.Visible = false;
            toolbarPrint.CanCustomize = false;

            toolbarSave.Visible = false;
            toolbarSave.CanCustomize = false;
            buttonItemSave.Visible = false;

            // In file mode the logs, permissions and user-account items are hidden. Otherwise the
            // logs item is shown and the permissions item is enabled by a preference. The
            // completion handler may disable permissions again for roles without SecurityAdmin, so
            // both conditions must hold for the item to stay enabled.
            if (GetXmlConfiguration.FileMode)
            {
                buttonItemLogs.Visible = false;
                buttonItemPermissions.Visible = false;
                buttonItemUserAccounts.Visible = false;
            }
            else
            {
                buttonItemLogs.Visible = true;
                if (GetPreferences.GetValueAsBoolean(PreferencesTypes.Security_AllowUsersManageLogs))
                {
                    buttonItemPermissions.Enabled = true;
                }
                else
                {
                    buttonItemPermissions.Enabled = false;
                }
            }

            // The offline items only exist outside file mode. The same flag also drives their
            // visibility and whether the user may customize them.
            buttonItemOffline.Visible = !GetXmlConfiguration.FileMode;
            buttonItemTakeOffline.Visible = !GetXmlConfiguration.FileMode;
            buttonItemOffline.CanCustomize = !GetXmlConfiguration.FileMode;

            // In a remote desktop session the offline items stay visible but are disabled, so
            // offline mode cannot be switched there.
            if (ProfileData.GetValueAsBoolean(ProfileKeys.RemoteDesktopActive))
            {
                buttonItemOffline.Enabled = false;
                buttonItemTakeOffline.Enabled = false;
            }

            dockableWindowNavigation.TabImage = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.earth.ico");
            
            // These three calls run before the toolbar is shown. Icons and menu texts are
            // therefore in place on first display, before any module has been initialized by the
            // worker started below.
            ReadResources();
            CreateToolbarIcons();
            CustomizeMenuOnPreferences();
            barToolbar.Visible = true;
            // Desktop_Closing is attached here, once per Load, rather than in CreateDesktop, which
            // can run repeatedly.
            Closing += new CancelEventHandler(Desktop_Closing);
            
            // The stored expert-mode flag is restored on both the toolbar item and the menu item,
            // even though both are hidden above. This keeps their checked states equal.
            toolbarExpertMode.Checked = ProfileData.GetValueAsBoolean(ProfileKeys.ExpertModeActive);
            buttonItemExpertMode.Checked = toolbarExpertMode.Checked;

            // Thread-pool threads do not take on the UI thread's culture. Passing CurrentUICulture
            // as the worker argument lets DoWork apply it, so resources loaded during module
            // initialization use the user's language.
            backgroundWorkerInitModules.RunWorkerAsync(Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Gets called when Backgroundworker is completed loading the modules
        /// </summary>
        /// <param name="sender">the Sender object calling</param>
        /// <param name="e">Standard Event Argument</param>
        private void backgroundWorkerInitModules_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in DoWork arrives here as e.Error. Initialization is then
            // treated as fatal: the error is logged, the cursor is restored, the window closes,
            // and none of the setup below runs.
            if (e.Error != null)
            {
                vCCException.LogError(vCCExceptionType.Error, e.Error, vCCExceptionSource.Module, "Module initialization failed", true);
                Cursor.Current = Cursors.Default;
                Close();
                return;
            }

            // The wait cursor is set again because the one set in Desktop_Load does not survive
            // the UI thread processing messages while the worker ran.
            Cursor.Current = Cursors.WaitCursor;

            string configUserDirectory = GetXmlConfiguration.ConfigurationFolderUser;
            // If the user configuration folder cannot be created, the failure is swallowed and the
            // local variable falls back to the TEMP environment variable.
            try { if (!Directory.Exists(configUserDirectory)) { Directory.CreateDirectory(configUserDirectory); } }
            catch (Exception) { configUserDirectory = Environment.GetEnvironmentVariable("temp"); }

            HideStatusBar();
            // The desktop is built only now, because the navigation tree depends on the modules
            // the worker has just initialized.
            CreateDesktop(false);

            // The current principal is cast to vCCPrincipal, so this handler requires the login to
            // have installed that principal type on the UI thread.
            vCCPrincipal vprincipal = (vCCPrincipal)Thread.CurrentPrincipal;

            // Each check below can only disable an item, never re-enable it. The state set by
            // Desktop_Load, CreateDesktop and the designer is therefore narrowed by the role's
            // allowed functions.
            if (!vprincipal.CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.DatabaseManagerAdmin.ToString()))
            {
                buttonItemEnvironments.Enabled = false;
            }

            // m_NoEnvironmentSwitch disables the environments item even for roles that hold
            // DatabaseManagerAdmin.
            if (m_NoEnvironmentSwitch)
                buttonItemEnvironments.Enabled = false;

            if (!vprincipal.CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.SecurityAdmin.ToString()))
            {
                buttonItemPermissions.Enabled = false;
            }

            if (!vprincipal.CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.LogReaderError.ToString()))
            {
                buttonItemErrorLog.Enabled = false;
            }

            if (!vprincipal.CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.LogReaderChange.ToString()))
            {
                buttonItemChangeLog.Enabled = false;
            }

            if (!vprincipal.CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.LogReaderSecurity.ToString()))
            {
                buttonItemSecurityLog.Enabled = false;
            }

            if (!vprincipal.CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.USBLog.ToString()))
            {
                buttonItemUSB.Enabled = false;
            }

            // When the configuration starts in offline mode, both offline items are checked.
            // CustomizeOfflineMode is then called with that checked state, so the rest of the UI
            // matches.
            if (GetXmlConfiguration.OfflineMode)
            {
                buttonItemTakeOffline.Checked = true;
                buttonItemOffline.Checked = true;
                CustomizeOfflineMode(buttonItemOffline.Checked, false);
            }

            // only start hints form if not in RemoteDesktopMode
            if (!GetXmlConfiguration.RemoteDesktop)
            {
            // The hints dialog is modal and blocks this handler until it closes. The news check
            // and m_DesktopLoaded wait for it. A stored setting value of 1 suppresses the dialog;
            // any other value shows it.
            if (UserSettingsDb.GetUserSettings(vCCUser.GetUserIdentity().FullName, UserSettingTypes.DontShowDialogHintsStart).UserSetting1 != 1)
            {
                DialogHints DialogHints = new DialogHints();
                DialogHints.ShowDialog(this);
            }
            }

            CheckForNewsUpdate();

            // m_DesktopLoaded is set last, after the desktop, permissions, offline state and hints
            // have all been handled.
            m_DesktopLoaded = true;
            Cursor.Current = Cursors.Default;
        }
        #region CheckForNewsUpdate

        private void CheckForNewsUpdate()
        {
            // The check only runs when the profile asks for it. The last news id seen is wrapped
            // in a NewsUpdateInfo and handed to the worker, so DoWork never reads profile data
            // itself.
            if (ProfileData.GetValueAsBoolean(ProfileKeys.CheckForNewsOnStartup))
            {
                BackgroundWorker updateCheckBgw = new BackgroundWorker();
                updateCheckBgw.DoWork += updateCheckBgw_DoWork;
                updateCheckBgw.RunWorkerCompleted += updateCheckBgw_RunWorkerCompleted;
                updateCheckBgw.RunWorkerAsync(new NewsUpdateInfo(ProfileData.GetValueAsInt32(ProfileKeys.NewsUpdate_LastNewsId)));
            }
        }

        /// <summary>
        /// This handler runs on the UI thread, because the worker was started there, so it can
        /// update profile data and show a message box. The check time is stored on every
        /// completion, including a failed check, which DoWork turns into a "no update" result.
        /// </summary>
        void updateCheckBgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            NewsUpdateInfo newsUpdateInfo = (NewsUpdateInfo)e.Result;
            ProfileData.SetValue(ProfileKeys.NewsUpdate_LastCheckTime, DateTime.Now.Ticks.ToString());
            if (newsUpdateInfo.UpdateAvailable)
            {
                // The new id is saved before the user is asked. For example, if the stored id was
                // 5 and the server returned 7, id 7 is stored whether the user answers Yes or No,
                // so the same news is not offered again on the next start.
                ProfileData.SetValue(ProfileKeys.NewsUpdate_LastNewsId, newsUpdateInfo.NewNewsId);
                var result = MessageBox.Show(GetResources.Res("MessageBox.Question.NewsAvailableOnNewsAndUpdatesPage"),
                    GetResources.Res("General.MessageBox.Information.Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // On Yes, the news page is opened by calling its click handler directly with null
                // arguments.
                if (result == DialogResult.Yes)
                    buttonItemNewsAndUpdates_Click(null, null);
            }
        }

        void updateCheckBgw_DoWork(object sender, DoWorkEventArgs e)
        {
            // The same NewsUpdateInfo instance that was passed in is filled and returned as the
            // result. This holds on success and on failure.
            NewsUpdateInfo newsUpdateInfo = (NewsUpdateInfo)e.Argument;
            try
            {
                int newUpdateId;
                // Network and parse errors from IsUpdateAvailable are caught below. In that case
                // NewNewsId is reset to OldNewsId and UpdateAvailable to false, so the completion
                // handler neither prompts nor changes the stored id.
                newsUpdateInfo.UpdateAvailable = IsUpdateAvailable(newsUpdateInfo.OldNewsId, out newUpdateId);
                newsUpdateInfo.NewNewsId = newUpdateId;
                e.Result = newsUpdateInfo;
            }
            catch (Exception exception)
            {
                vCCException.LogError(vCCExceptionType.Error, exception, vCCExceptionSource.Module, "Update check failed", false);
                newsUpdateInfo.UpdateAvailable = false;
                newsUpdateInfo.NewNewsId = newsUpdateInfo.OldNewsId;
                e.Result = newsUpdateInfo;
            }
        }

        /// <summary>
        /// The method downloads a string from the URL held in the resources and parses it as an
        /// integer id. It returns true only when that id is greater than lastUpdateId. For example,
        /// with lastUpdateId 5, a reply of "7" returns true with currentUpdateId 7, and a reply of
        /// "5" returns false.
        /// </summary>
        private bool IsUpdateAvailable(int lastUpdateId, out int currentUpdateId)
        {
            // The out parameter must be assigned before any exit. TryParse then overwrites it, and
            // sets it to 0 when parsing fails.
            currentUpdateId = lastUpdateId;

            WebClient wc = new WebClient();
            var versionInfo = wc.DownloadString(GetResources.Res("Menu.CheckForNewsUpdate.jalraLia.Url"));

            if (int.TryParse(versionInfo, out currentUpdateId))
            {
                if (currentUpdateId > lastUpdateId)
                    return true;
                else
                    return false;
            }

            // A reply that is not an integer, such as "abc" or a page with markup, raises an
            // exception that includes the raw reply. updateCheckBgw_DoWork catches it and logs it.
            throw new Exception("Bad Data returned from Server. Data returned: \"" + versionInfo + "\"");

        }

        #endregion

        /// <summary>
        /// Gets called when Backgroundworker is running and initialize all modules
        /// </summary>
        /// <param name="sender">the Sender object calling</param>
        /// <param name="e">Standard Event Argument</param>
        private void backgroundWorkerInitModules_DoWork(object sender, DoWorkEventArgs e)
        {
            // The UI culture captured in Desktop_Load is applied to this worker thread before any
            // module is touched.
            Thread.CurrentThread.CurrentUICulture = (CultureInfo)e.Argument;
            if (TraceLog.TraceActivated)
            {
                TraceLog.LogTrace("Start initializing modules...");
            }

            // Module initialization runs off the UI thread. If it throws, the exception ends
            // DoWork and reaches the completion handler as e.Error, which closes the window.
            ModuleAccessor.InitializeModules();
            
            if (TraceLog.TraceActivated)
            {
                TraceLog.LogTrace("Modules initialized");
            }

            // let's run the History Deletion from the preferences settings on desktop loading
            try
            {
                // Each log type is pruned only if its own preference flag is set; the flag
                // defaults to false when absent. The days value is stored as a string, so "30"
                // becomes 30. A null string converts to 0.
                if (GetPreferences.GetValueAsBoolean(PreferencesTypes.CoreDeleteErrorLogEntries, false))
                {
                    int deleteOlderThanDays = Convert.ToInt32(GetPreferences.GetValueAsString(PreferencesTypes.CoreDeleteErrorLogDays));
                    // All three deletions share one try block. A non-numeric days value or a
                    // database error stops the remaining deletions. The exception is caught, so
                    // the worker still completes without error and the desktop opens.
                    LogsDb.DeleteHistoryLogs(LogsDb.LogTypes.ErrorLog, deleteOlderThanDays, 0, string.Empty);
                }

                if (GetPreferences.GetValueAsBoolean(PreferencesTypes.CoreDeleteChangeLogEntries, false))
                {
                    int deleteOlderThanDays = Convert.ToInt32(GetPreferences.GetValueAsString(PreferencesTypes.CoreDeleteChangeLogDays));
                    LogsDb.DeleteHistoryLogs(LogsDb.LogTypes.ChangeLog, deleteOlderThanDays, 0, string.Empty);
                }

                if (GetPreferences.GetValueAsBoolean(PreferencesTypes.CoreDeleteSecurityLogEntries, false))
                {
                    int deleteOlderThanDays = Convert.ToInt32(GetPreferences.GetValueAsString(PreferencesTypes.CoreDeleteSecurityLogDays));
                    LogsDb.DeleteHistoryLogs(LogsDb.LogTypes.SecurityLog, deleteOlderThanDays, 0, string.Empty);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Creates Icons for Toolbar
        /// </summary>
        private void CreateToolbarIcons()
        {
            // Each toolbar button and its matching menu item are given the same standard 16-pixel
            // image, so both entry points for one action look alike.
            toolbarDelete.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Delete);
            buttonItemDelete.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Delete);

            toolbarNew.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.New);
            buttonItemNew.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.New);


            toolbarSave.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Save);
            buttonItemSave.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Save);

            toolbarPrint.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Print);
            buttonItemPrint.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Print);

            toolbarHelp.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Help);
            buttonItemHelpHelp.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Help);

            toolbarFind.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Find);
            buttonItemFind.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Find);

            // The lock and unlock images are kept in fields rather than only assigned. The lock
            // toolbar button and menu item start with the lock image.
            lockImage = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Lock);
            unlockImage = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Unlock);
            
            toolbarLock.Image = lockImage;
            buttonItemLock.Image = lockImage;

            toolbarRefreshObject.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Refresh);
            buttonItemExit.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Power);
            buttonItemRefresh.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Refresh);

            toolbarExport.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Export);
            toolbarImport.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Import);
            
            buttonItemExport.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Export);
            buttonItemImport.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Import);
            
            toolbarRefreshView.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Refresh);
            buttonItemRefreshView.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Refresh);

            toolbarExpertMode.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.ExpertMode);
            buttonItemExpertMode.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.ExpertMode);

            // Images that are not standard images are loaded by resource name from a module. Most
            // come from the vCC module, while the about and offline items use the jalraLia module.
            toolbarNewsAndUpdates.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.newspaper_view.ico");
            toolbarNewsAndUpdates.CanCustomize = false;
            
            buttonItemNewsAndUpdates.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.newspaper_view.ico");
            buttonItemCustomModules.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.components.ico");
            buttonItemOptions.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.preferences.ico");
            buttonItemPermissions.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.users2.ico");
            buttonItemChangeLog.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.scroll_information.ico");
            buttonItemErrorLog.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.scroll_error.ico");
            buttonItemSecurityLog.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.document_certificate.ico");
            buttonItemOverviewLock.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.document_lock.ico");
            buttonItemEnvironments.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.data_copy.ico");
            buttonItemHistory.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.scroll_information.ico");
            buttonItemInfoAbout.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.jalraLia.ico");
            buttonItemOffline.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.hard_drive_network_warning.ico");
            buttonItemTakeOffline.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.hard_drive_network_warning.ico");
            buttonItemUSB.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.plug_usb.ico");
            buttonItemProtectionMode.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.key.ico");
        }

        /// <summary>
        /// Property for returning the dock container control.
        /// </summary>
        public ContainerControl DockContainerControl
        {
            get
            {
                // Returns the designer-created control instance itself, so callers work on the
                // live dock container.
                return dockContainer1;
            }
        }

        /// <summary>
        /// Property for returning the sandockmanager Control.
        /// </summary>
        public Component SandDockManager
        {
            get
            {
                // Returns the live dock manager component held by this form.
                return sandDockManager1;
            }
        }

        /// <summary>
        /// Property for returning the dotnetbarmanager Control.
        /// </summary>
        public Component DotNetBarManager
        {
            get
            {
                // Returns the live bar manager component; it is used later in this file to apply
                // the control panel layout.
                return dotNetBarManager1;
            }
        }

        /// <summary>
        /// Creates dynamically the desktop and the tree on the left side.
        /// </summary>
        /// <param name="reloadOnly">Boolean flag for indicating whether the detail panel
        /// is cleared before the desktop is recreated.</param>
        public void CreateDesktop(bool reloadOnly)
        {
            // On a reload outside file mode, the detail panel's controls are cleared. In file
            // mode, and on the first build, they are kept.
            if (!(GetXmlConfiguration.FileMode))
            {
                if (reloadOnly)
                {
                    panelDetails.Controls.Clear();
                }
            }

                // The data item cache is switched off for initialization while the navigation pane
                // is built.
                DataItemsDb.UseCacheForInitialize = false;

                // cleanup the buttonItemTopics since we must recreate them (plugins could be added)
                buttonItemTopics.SubItems.Clear();
                // The detail panel stays hidden while the tree is rebuilt.
                panelDetails.Visible = false;

                // build the main navigation pane (tree)
                BuildNavigationPane();
                // The handlers are removed before they are added. Each call of CreateDesktop
                // therefore leaves exactly one subscription per event. Removing a handler that was
                // never attached does nothing, so the first call is also fine.
                navigationPane1.PanelChanging -= new DevComponents.DotNetBar.PanelChangingEventHandler(navigationPane1_PanelChanging);
                navigationPane1.ItemClick -= new System.EventHandler(this.navigationPane1_ItemClick);
                navigationPane1.PanelChanging += new DevComponents.DotNetBar.PanelChangingEventHandler(navigationPane1_PanelChanging);
                navigationPane1.ItemClick += new System.EventHandler(this.navigationPane1_ItemClick);

                // Build the Language Menu itm
                this.buildLanguageMenu(GetResources.GetAllInstalledLanguages());

                // With no navigation items, nothing can be selected, so the object and topics
                // menus and every toolbar popup item are disabled.
                if
                    ((navigationPane1.Items.Count == 0))
                {
                    buttonItemObject.Enabled = false;
                    buttonItemTopics.Enabled = false;

                    foreach (PopupItem ToolbarPopupItem in barToolbar.Items)
                    {
                        ToolbarPopupItem.Enabled = false;
                    }
                }
                else
                {
                    // Otherwise the navigation button tagged RemoteDesktop is checked. Its tree
                    // view is then given a selection and the focus. Every button's Tag is cast to
                    // TopicTypes, so each item added by BuildNavigationPane must carry that tag.
                    TopicTypes NavigationItemTagType;

                    m_DesktopInitialized = true;

                    NavigationItemTagType = TopicTypes.RemoteDesktop;

                    foreach (ButtonItem NavigationButtonItem in navigationPane1.Items)
                    {
                        if ((TopicTypes)NavigationButtonItem.Tag == NavigationItemTagType)
                        {
                            NavigationButtonItem.Checked = true;

                            // The search takes the first panel whose first child control is a
                            // TopicTreeViewControl. The break leaves only this inner loop over
                            // controls.
                            foreach (Control NavigationControl in navigationPane1.Controls)
                            {
                                if (NavigationControl is NavigationPanePanel)
                                {
                                    NavigationPanePanel NavigationPanePanel = (NavigationPanePanel)NavigationControl;

                                    if (NavigationPanePanel.Controls[0] is TopicTreeViewControl)
                                    {
                                        TopicTreeViewControl TopicTreeViewControl = (TopicTreeViewControl)NavigationPanePanel.Controls[0];

                                        // if the Topictree does not contain a selected node -> select root node node
                                        if (TopicTreeViewControl.TreeViewDataItems.SelectedNode == null)
                                        {
                                            // When nothing is selected, the root node is selected.
                                            // This assumes the tree has at least one node.
                                            TopicTreeViewControl.TreeViewDataItems.SelectedNode = TopicTreeViewControl.TreeViewDataItems.Nodes[0];
                                        }

                                        // force selection
                                        TreeNodeItem TreeNodeItem = (TreeNodeItem)TopicTreeViewControl.TreeViewDataItems.SelectedNode.Tag;
                                        // TreeViewItemSelected is called directly with the node's
                                        // TreeNodeItem. The detail view then loads even when the
                                        // selected node has not changed.
                                        TopicTreeViewControl.TreeViewItemSelected(TreeNodeItem);

                                        TopicTreeViewControl.Select();
                                        TopicTreeViewControl.Focus();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // m_DesktopInitialized ends up true in both branches above, even when the
                // navigation pane is empty.
                m_DesktopInitialized = true;
                DataItemsDb.UseCacheForInitialize = false;

                // Readout the explorer-iconsize value
                this.ReadIconSize();

                // create administration menu
                CreateAdministrationMenu();

                // The message-board lock item is enabled when the role may either add or remove
                // message-board items.
                vCCPrincipal Vprincipal = (vCCPrincipal)System.Threading.Thread.CurrentPrincipal;
                buttonItemOverviewLock.Enabled = Vprincipal.CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.AddItemToMessageBoard.ToString()) ||
                    Vprincipal.CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.RemoveItemFromMessageBoard.ToString());

                // Disable items if not superadmin
                buttonItemCustomModules.Enabled = Vprincipal.CurrentRole.IsSuperAdmin;
                // Custom modules and user accounts are enabled only for a super admin. This
                // happens on every build, independent of the file-mode hiding done in
                // Desktop_Load.
                buttonItemUserAccounts.Enabled = Vprincipal.CurrentRole.IsSuperAdmin;

                {
                    string colorLayoutFile = string.Empty;
                    try
                    {
                        // A stored navigation layout replaces the pane's layout. An empty value,
                        // or any failure while reading or applying it, falls back to a fixed bar
                        // height of 240 instead.
                        colorLayoutFile = GetPreferences.GetValueAsString(PreferencesTypes.LayoutDefinitionNavigationPane);
                        if (string.IsNullOrEmpty(colorLayoutFile))
                        {
                            navigationPane1.NavigationBarHeight = 240;
                        }
                        else
                        {
                            navigationPane1.LayoutDefinition = colorLayoutFile;
                        }
                    }
                    catch (Exception Exception)
                    {
                        navigationPane1.NavigationBarHeight = 240;
                        // Layout failures are logged and startup continues. A bad stored layout
                        // therefore never stops the desktop from opening.
                        vCCException.LogError(vCCExceptionType.Error, Exception, vCCExceptionSource.Preferences, GetResources.Res("ErrorRestoringLayoutData"), false);
                    }

                    try
                    {
                        // read color layout file settings
                        colorLayoutFile = GetPreferences.GetValueAsString(PreferencesTypes.LayoutDefinitionControlPanel);
                        // The control panel layout is applied only when one is stored. If none is
                        // stored, the bar manager keeps its current layout.
                        if (!string.IsNullOrEmpty(colorLayoutFile))
                        {
                            dotNetBarManager1.LayoutDefinition = colorLayoutFile;
                        }
                    }
                    catch (Exception Exception)
                    {
                        vCCException.LogError(vCCExceptionType.Error, Exception, vCCExceptionSource.Preferences, GetResources.Res("ErrorRestoringLayoutData"), false);
                    }
                }
        }
    }
}
