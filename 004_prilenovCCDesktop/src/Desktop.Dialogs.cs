/*
 * Localizes the captions of the main Desktop form and opens its secondary windows. ReadResources
 * sets the window title from configuration and fills the menu, toolbar and status bar texts from
 * resource keys. It also shows either the login-method menu or the protection-mode menu, depending
 * on FileMode. The Enter methods open dialogs in one of two ways: authorization, preferences, info
 * and database manager are created new and shown modally on each call, while the find window and
 * the three log windows are kept in fields and reused until disposed. Most entries show a wait
 * cursor while a dialog is built, restore the default cursor in a finally block, and pass
 * exceptions to vCCException.LogError.
 */
using System;
using Microsoft.Win32; 
using System.Windows.Forms;
using System.IO;
using System.Threading;
using DevComponents.DotNetBar;

using prileno.vCCDesktopFrontend;
using prileno.vCCDesktopFrontend.Dialogs;
using prileno.vCCDesktopFrontend.Controls;
using prileno.vCCAPI;
using prileno.vCCAPI.Common;
using prileno.vCCAPI.User;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Helper;

namespace prileno.vCCDesktop
{
    internal partial class Desktop
    {
        /// <summary>
        /// Reads the resources.
        /// </summary>
        private void ReadResources()
        {
            #region Initializing resourcefiles

            // The title is built as "<connection name> - <application name>", so a connection
            // named Test in an application named App gives "Test - App".
            string appname = GetXmlConfiguration.ApplicationName;
            string connectionName = GetXmlConfiguration.GetValueAsString("vCCConnection");

            Text = connectionName + " - " + appname;

            // Each caption is a lookup by resource key, mostly following the Menu.<Item>.Text
            // pattern; changing a key here needs a matching entry in the resource files.
            buttonItemView.Text = GetResources.Res("Menu.View.Text");
            buttonItemFile.Text = GetResources.Res("Menu.File.Text");
            buttonItemExit.Text = GetResources.Res("Menu.Exit.Text");
            buttonItemObject.Text = GetResources.Res("Menu.Object.Text");
            buttonItemNew.Text = GetResources.Res("Menu.New.Text");
            buttonItemSave.Text = GetResources.Res("Menu.Save.Text");
            buttonItemRename.Text = GetResources.Res("Menu.Rename.Text");
            buttonItemDelete.Text = GetResources.Res("Menu.Delete.Text");
            buttonItemCut.Text = GetResources.Res("Menu.Cut.Text");
            buttonItemCopy.Text = GetResources.Res("Menu.Copy.Text");
            buttonItemPaste.Text = GetResources.Res("Menu.Paste.Text");
            buttonItemLock.Text = GetResources.Res("Menu.Lock.Text");
            buttonItemExport.Text = GetResources.Res("Menu.Export.Text");
            buttonItemImport.Text = GetResources.Res("Menu.Import.Text");
            buttonItemRefresh.Text = GetResources.Res("Menu.Refresh.Text");
            buttonItemPrint.Text = GetResources.Res("Menu.Print.Text");
            buttonItemFind.Text = GetResources.Res("Menu.Find.Text");
            buttonItemTopics.Text = GetResources.Res("Menu.Topics.Text");
            buttonItemTools.Text = GetResources.Res("Menu.Tools.Text");
            buttonItemPermissions.Text = GetResources.Res("Menu.Authorisation.Text");
            buttonItemLanguage.Text = GetResources.Res("Menu.Language.Text");

            // The log submenu and its three entries; each entry opens one of the reusable log
            // windows further down.
            buttonItemLogs.Text = GetResources.Res("Menu.Logs.Text");
            buttonItemErrorLog.Text = GetResources.Res("Menu.ErrorLogs.Text");
            buttonItemChangeLog.Text = GetResources.Res("Menu.ChangeLogs.Text");
            buttonItemSecurityLog.Text = GetResources.Res("Menu.SecurityLogs.Text");

            buttonItemOptions.Text = GetResources.Res("Menu.Preferences.Text");
            buttonItemCustomModules.Text = GetResources.Res("Menu.CustomModules.Text");
            // Shares the Menu.Refresh.Text key with buttonItemRefresh, so both items show the same
            // caption.
            buttonItemRefreshView.Text = GetResources.Res("Menu.Refresh.Text");
            buttonItemIconSize.Text = GetResources.Res("Menu.View.IconSize.Text");
            buttonItem24x24.Text = GetResources.Res("Menu.View.IconsBig.Text");
            buttonItem16x16.Text = GetResources.Res("Menu.View.IconsSmall.Text");
            buttonItemAdministration.Text = GetResources.Res("Menu.Administration.Text");
           
            buttonItemHelp.Text = GetResources.Res("Menu.Help.Text");
            buttonItemHelpHelp.Text = GetResources.Res("Menu.HelpHelp.Text");
            buttonItemIndex.Text = GetResources.Res("Menu.HelpIndex.Text");
            buttonItemContents.Text = GetResources.Res("Menu.HelpContent.Text");
            buttonItemSearch.Text = GetResources.Res("Menu.HelpSearch.Text");
            buttonItemInfoAbout.Text = GetResources.Res("Menu.About.Text");         
            buttonItemOverviewLock.Text = GetResources.Res("Menu.LockAdministration.Text");
            buttonItemExpertMode.Text = GetResources.Res("Menu.ExpertMode.Text");

            // The toolbar item and the menu item for news and updates read the same key and always
            // show identical text.
            toolbarNewsAndUpdates.Text = GetResources.Res("Menu.NewsAndUpdates.Text");
            buttonItemReleaseNotes.Text = GetResources.Res("Menu.ReleaseNotes.Text");
            buttonItemNewsAndUpdates.Text = GetResources.Res("Menu.NewsAndUpdates.Text");          
            buttonItemResetSettings.Text = GetResources.Res("Menu.ResetUserLayout.Text");

            buttonItemEnvironments.Text = GetResources.Res("Menu.EnvironmentManager.Text");
            buttonItemUSB.Text = GetResources.Res("Menu.USB.Text");
            // buttonItemOffline and buttonItemTakeOffline share one caption, and buttonItemOffline
            // also uses that caption as its tooltip.
            buttonItemOffline.Text = GetResources.Res("Menu.Offline.Text");
            buttonItemTakeOffline.Text = GetResources.Res("Menu.Offline.Text");
            buttonItemUserAccounts.Text = GetResources.Res("Menu.UserAccounts.Text");
            buttonItemOffline.Tooltip = GetResources.Res("Menu.Offline.Text");
            // Both the protection-mode and login-method captions are set before the FileMode
            // check, so whichever menu ends up visible already has its text.
            buttonItemProtectionMode.Text = GetResources.Res("Menu.ProtectionMode.Text");
            buttonItemWindowsSID.Text = GetResources.Res("Menu.ProtectionMode.SID.Text");
            buttonItemPassword.Text = GetResources.Res("Menu.ProtectionMode.Pwd.Text");
            buttonItemStandard.Text = GetResources.Res("Menu.ProtectionMode.Standard.Text");

            buttonItemLoginMethod.Text = GetResources.Res("Menu.LoginMethod.Text");
            buttonItemLoginUsernamePwd.Text = GetResources.Res("Menu.LoginMethod.UsernamePassword.Text");
            buttonItemLoginWindowsAccount.Text = GetResources.Res("Menu.LoginMethod.WindowsAccount.Text");

            // The two menus are mutually exclusive. Outside file mode the login-method menu is
            // shown and the protection-mode menu hidden; in file mode it is the reverse. Only the
            // visible menu's buttons are then prepared, by SetLoginMethodButtons or
            // SetProtectionModeButtons.
            if (!GetXmlConfiguration.FileMode)
            {
                buttonItemLoginMethod.Visible = true;
                buttonItemProtectionMode.Visible = false;
                SetLoginMethodButtons();
            }
            else
            {
                buttonItemLoginMethod.Visible = false;
                buttonItemProtectionMode.Visible = true;
                SetProtectionModeButtons();
            }

            buttonItemHistory.Text = GetResources.Res("Menu.History.Text");
            buttonItemTellAFriend.Text = GetResources.Res("Menu.TellAFriend.Text");

            //ToolBar.Button.ToolTipTexts
            toolbarNew.Text = GetResources.Res("Menu.New.Text");
            // For most toolbar buttons the text and the tooltip come from the same ToolTipText
            // key. toolbarNew is the exception: its text comes from the menu key Menu.New.Text.
            toolbarNew.Tooltip = GetResources.Res("Toolbar.New.ToolTipText");
            toolbarSave.Text = GetResources.Res("Toolbar.Save.ToolTipText");
            toolbarSave.Tooltip = GetResources.Res("Toolbar.Save.ToolTipText");
            toolbarFind.Text = GetResources.Res("Toolbar.Find.ToolTipText");
            toolbarFind.Tooltip = GetResources.Res("Toolbar.Find.ToolTipText");
            toolbarDelete.Text = GetResources.Res("Toolbar.Delete.ToolTipText");
            toolbarDelete.Tooltip = GetResources.Res("Toolbar.Delete.ToolTipText");

            // The lock button's caption follows its checked state at the moment this method runs:
            // unchecked shows the Lock text, checked shows the Unlock text. A later change of the
            // checked state does not update the caption here.
            if (!toolbarLock.Checked)
            {
                toolbarLock.Tooltip = GetResources.Res("Toolbar.Lock.ToolTipText");
                toolbarLock.Text = GetResources.Res("Toolbar.Lock.ToolTipText");
            }
            else 
            {
                toolbarLock.Tooltip = GetResources.Res("Toolbar.Unlock.ToolTipText");
                toolbarLock.Text = GetResources.Res("Toolbar.Unlock.ToolTipText");
            }
           
            toolbarPrint.Text = GetResources.Res("Toolbar.Print.ToolTipText");
            toolbarPrint.Tooltip = GetResources.Res("Toolbar.Print.ToolTipText");
            toolbarHelp.Text = GetResources.Res("Toolbar.Help.ToolTipText");
            toolbarHelp.Tooltip = GetResources.Res("Toolbar.Help.ToolTipText");
            toolbarRefreshView.Text = GetResources.Res("Toolbar.View.Refresh.ToolTipText");
            toolbarRefreshView.Tooltip = GetResources.Res("Toolbar.View.Refresh.ToolTipText");
            toolbarRefreshObject.Text = GetResources.Res("Toolbar.Object.Refresh.ToolTipText");
            toolbarRefreshObject.Tooltip = GetResources.Res("Toolbar.Object.Refresh.ToolTipText");
            toolbarExport.Tooltip = GetResources.Res("Toolbar.Export.ToolTipText");
            toolbarExport.Text = GetResources.Res("Toolbar.Export.ToolTipText");
            toolbarImport.Tooltip = GetResources.Res("Toolbar.Import.ToolTipText");
            toolbarImport.Text = GetResources.Res("Toolbar.Import.ToolTipText");
            toolbarExpertMode.Text = GetResources.Res("Toolbar.ExpertMode.ToolTipText");
            toolbarExpertMode.Tooltip = GetResources.Res("Toolbar.ExpertMode.ToolTipText");

            //Toolstrip status text
            labelItemLanguage.Text = GetResources.Res("StatusBar.Culture.Text") + System.Threading.Thread.CurrentThread.CurrentUICulture.Parent.NativeName;
            // Appends the full name of the identity returned by vCCUser.GetUserIdentity() to the
            // status bar's user label.
            labelItemUser.Text = GetResources.Res("StatusBar.UserLogin.Text") + vCCUser.GetUserIdentity().FullName;

            buttonItemProperties.Text = GetResources.Res("Menu.Properties.Text");
          
            // order licence
            buttonItemOrderLicense.Text = GetResources.Res("Menu.OrderLicense.Text");
            // The order-license item is made visible unconditionally each time resources are read.
            buttonItemOrderLicense.Visible = true;

            #endregion

            #region Initializing resources for toolbars

            // The customize items of the standard and admin toolbars use the same text and tooltip
            // keys.
            customizeItemToolbar.Text = GetResources.Res("cust_mnu_addremove");
            customizeItemToolbar.Tooltip = GetResources.Res("cust_mnu_tooltip");

            customizeItemAdminToolbar.Text = GetResources.Res("cust_mnu_addremove");
            customizeItemAdminToolbar.Tooltip = GetResources.Res("cust_mnu_tooltip");

            barAdminToolbar.Text = GetResources.Res("AdminToolbar.Text");
            barToolbar.Text = GetResources.Res("StandardToolbar.Text");

            #endregion
        }      

        #region Dialog Find

        /// <summary>
        /// Eingang für Suchdialog
        /// </summary>
        private void EnterDialogFind()
        {
            // Keeps a single non-modal find window in m_FindDialog. A new one is built only when
            // none exists yet or the previous one was closed and disposed; otherwise the existing
            // window is shown again and brought to the front. Exceptions are caught without
            // logging, and the finally block still restores the cursor.
            try
            {
                if ((m_FindDialog == null) || (m_FindDialog.IsDisposed))
                {
                    // The wait cursor is set only on the creation path, because building the
                    // dialog is the slow part; reopening an existing window does not change the
                    // cursor.
                    Cursor = Cursors.WaitCursor;

                    m_FindDialog = new DialogFind();
                    // Setting Owner makes the find window stay above the desktop form and close or
                    // minimize together with it.
                    m_FindDialog.Owner = this;
                    m_FindDialog.Show();
                }
                else
                {
                    m_FindDialog.Show();
                    m_FindDialog.BringToFront();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Dialog Authorization

        /// <summary>
        /// Eingang Dialog Berechtigungen
        /// </summary>
        private void EnterDialogAuthorization()
        {
            try
            {
                // The authorization dialog is built anew on every call and shown modally.
                // ShowDialog blocks until the user closes it, so the wait cursor stays set until
                // then.
                Cursor = Cursors.WaitCursor;

                DialogAuthorization auth = new DialogAuthorization();
                auth.Owner = this;
                auth.ShowDialog();
            }
            catch (Exception ex)
            {
                // Logged with an empty message string, unlike the preferences and log dialogs,
                // which pass a resource title and message.
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Application, string.Empty);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Dialog Info about

        /// <summary>
        /// Eingang "Info über vCC"
        /// </summary>
        private void EnterDialogInfoAbout()
        {
            // A new modal info window with no owner and no try/catch; any exception from building
            // or showing it goes to the caller.
            DialogInfoAbout infoAbout = new DialogInfoAbout();
            infoAbout.ShowDialog();
        }

        #endregion

        #region DIALOG DATABASE MANAGER

        /// <summary>
        /// Enters the database manager dialog.
        /// </summary>
        /// <param name="showInTaskbar">if set to <c>true</c> [show in taskbar].</param>
        public static void EnterDialogDatabaseManager(bool showInTaskbar)
        {
            // Static, so it can be called without a Desktop instance; for the same reason it sets
            // the global Cursor.Current instead of the form's Cursor property.
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                DialogDatabaseManager DbManager = new DialogDatabaseManager(showInTaskbar);
                DbManager.ShowDialog();

                // A Retry result restarts the application through StaticRestartApplication(true);
                // any other result, such as OK or Cancel, just returns.
                if(DbManager.DialogResult == DialogResult.Retry)
                    StaticRestartApplication(true);
            }
            catch (Exception Ex)
            {
                // Log
                vCCException.LogError(vCCExceptionType.Error, Ex, vCCExceptionSource.Application, string.Empty);
            }
            finally
            {
                // Reset in finally, so the cursor is restored even if the dialog throws or the
                // restart call fails.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        #endregion DIALOG DATABASE MANAGER

        #region Hide Toolbar

        /// <summary>
        /// Hides the status bar.
        /// </summary>
        private void HideStatusBar()
        {
            // Status Bar
            if (ProfileData.GetValueAsBoolean(ProfileKeys.HideStatusBar, false))
            {
                // The profile value HideStatusBar defaults to false, so the status bar stays
                // visible when the setting has never been stored.
                barStatus.Visible = false;
            }
            else
            {
                barStatus.Visible = true;
            }            
        }

        #endregion

        #region Dialog Preferences

        /// <summary>
        /// Shows the preferences dialog and updates the status bar when it is confirmed.
        /// </summary>
        private void EnterDialogPreferences()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // The preferences dialog is built anew on each call and shown modally.
                DialogPreferences optionsdialog = new DialogPreferences();

                // The status bar is re-evaluated only when the user confirms with OK, since the
                // HideStatusBar preference may have changed; cancelling leaves it as it was.
                if (optionsdialog.ShowDialog() == DialogResult.OK)
                {
                    HideStatusBar();
                }
            }
            catch (Exception ex)
            {
                // Logs the failure with an error title and a preferences-specific message, both
                // taken from the error resources.
                vCCException.LogError(vCCExceptionType.Error,
                ex,
                vCCExceptionSource.Application,
                GetResources.ResError("Dialog.Error.Title"),
                GetResources.ResError("DialogPreferences.ShowDialog.Error"),
                true);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Enter Dialog Help

        /// <summary>
        /// For HelpNavigator.Topic, the help request goes to the topic tree shown in the navigation
        /// pane's selected panel. It does nothing when no panel is selected or when the panel's
        /// first control is not a TopicTreeViewControl. Every other navigator value opens the
        /// configured help file directly.
        /// </summary>
        private void EnterDialogHelp(HelpNavigator nav)
        {
            // When the user wants to see a topic, be sure one is selected, otherwise do nothing
            if (nav == HelpNavigator.Topic)
            {
                // Each of these checks guards the next: the pane, then its selected panel, then
                // that panel's first control.
                if (navigationPane1 != null && navigationPane1.SelectedPanel != null && navigationPane1.SelectedPanel.Controls[0] != null)
                {
                    if (navigationPane1.SelectedPanel.Controls[0] is TopicTreeViewControl)
                    {
                        ((TopicTreeViewControl)navigationPane1.SelectedPanel.Controls[0]).EnterHelp(nav);
                    }
                }
            }
            else
            {
                // GetXmlConfiguration.HelpFile supplies the help file path, and nav selects the
                // view, such as index, contents or search.
                HelpFileCaller.OpenHelpFile(nav, GetXmlConfiguration.HelpFile);
            }
        }

        #endregion

        #region ERROR LOG FORM

        /// <summary>
        /// Eingang Dialog-Fehler-Log
        /// </summary>
        private void EnterDialogErrorLog()
        {
            // Uses the same reuse pattern as the find window, but without setting Owner, so the
            // error log window is not tied to the desktop form. Failures are logged with the
            // ErrorLog.ShowDialog.Error message.
            try
            {
                if ((m_ErrDialog == null) || (m_ErrDialog.IsDisposed))
                {
                    Cursor = Cursors.WaitCursor;

                    m_ErrDialog = new DialogErrorLog();
                    m_ErrDialog.Show();
                }
                else
                {
                    m_ErrDialog.Show();
                    m_ErrDialog.BringToFront();
                }
            }
            catch (Exception ex)
            {
                // LogException
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Application,
                    GetResources.ResError("Dialog.Error.Title"),
                    GetResources.ResError("ErrorLog.ShowDialog.Error"),
                    true);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region CHANGE LOG FORM

        /// <summary>
        /// Eingang Dialog-ÄnderungsLog
        /// </summary>   
        private void EnterDialogChangeLog()
        {
            // The change log window is reused through m_ChangeDialog in the same way; it is
            // rebuilt only after it has been disposed.
            try
            {
                if ((m_ChangeDialog == null) || (m_ChangeDialog.IsDisposed))
                {
                    Cursor = Cursors.WaitCursor;
                    m_ChangeDialog = new DialogChangeLog();
                    m_ChangeDialog.Show();
                }
                else
                {
                    m_ChangeDialog.Show();
                    m_ChangeDialog.BringToFront();
                }
            }
            catch (Exception ex)
            {
                // Logged with the ChangeLog.ShowDialog.Error message under the common error dialog
                // title.
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Application,
                    GetResources.ResError("Dialog.Error.Title"),
                    GetResources.ResError("ChangeLog.ShowDialog.Error"),
                    true);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region SECURITY LOG FORM

        /// <summary>
        /// Eingang Dialog-Sicherheits-Log
        /// </summary>
        private void EnterDialogSecurityLog()
        {
            // The security log window is reused through m_SecurityDialog under the same
            // create-or-reactivate rule as the other log windows.
            try
            {
                if ((m_SecurityDialog == null) || (m_SecurityDialog.IsDisposed))
                {
                    Cursor = Cursors.WaitCursor;

                    m_SecurityDialog = new DialogSecurityLog();
                    m_SecurityDialog.Show();
                }
                else
                {
                    m_SecurityDialog.Show();
                    m_SecurityDialog.BringToFront();
                }
            }
            catch (Exception ex)
            {
                // Logged with the SecurityLog.ShowDialog.Error message under the common error
                // dialog title.
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Application,
                    GetResources.ResError("Dialog.Error.Title"),
                    GetResources.ResError("SecurityLog.ShowDialog.Error"),
                    true);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion
    }
}
