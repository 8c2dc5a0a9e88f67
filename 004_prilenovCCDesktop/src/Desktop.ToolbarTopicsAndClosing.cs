/*
 * Keeps the Desktop form's toolbar buttons and their matching menu items in step, and sends Save,
 * Lock and New actions to the tree view control on the selected navigation panel. It also switches
 * topics, handles language changes, restarts and the close sequence. A topic switch goes through
 * SetMenuSelect, which must get consent from the current topic (LeaveActiveTopicPossible) and then
 * from the modules before it leaves the old tree node and stores the new selection. Closing runs
 * through _Close for prompts, dialogs, layout saving and module consent, then Desktop_Closing.
 * Desktop_Closing and the restart path both end in the static BeforeDesktopClosing. The
 * m_CloseAlreadyConfirmed and m_Exiting flags stop the close checks from running twice.
 */
#region Using-Directives
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using System.Threading;

using DevComponents.DotNetBar;
using prileno.CommonLib.Helper;
using prileno.vCCCommonLib.Factory;
using prileno.vCCDesktopFrontend.Controls;
using prileno.vCCAPI;
using prileno.vCCAPI.Common;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.User;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using Configuration = prileno.vCCCommonLib.Configuration;
using Preferences = prileno.vCCCommonLib.Factory.Preferences;
#endregion

namespace prileno.vCCDesktop
{
	internal partial class Desktop : Form, IDesktop
	{
        #region CustomizeToolbar
        /// <summary>
        /// Sets the state of one logical toolbar action, changing the toolbar button and its menu
        /// twin together where both exist. The meaning of extraTag depends on item: New expects a
        /// non-null List&lt;ListOfValues&gt;, Lock and Unlock expect a LockInfoData, and the other
        /// cases ignore it. An item with no case here changes nothing.
        /// </summary>
        public void CustomizeToolbar(ToolbarItems item, bool enable, object extraTag)
        {
            switch (item)
            {
                case ToolbarItems.New:
                    {                     
                        // Set when an entry flagged through Extension supplies the main button's
                        // icon and tooltip; if several entries are flagged, the last one wins.
                        bool customIconAdded = false;
                        toolbarNew.SubItems.Clear();
                        var subItems = (List<ListOfValues>)extraTag;
                        foreach (var t in subItems)
                        {
                            if (!String.IsNullOrEmpty(t.Text))
                            {
                                // Ampersands are removed for the toolbar drop-down, so "&Folder"
                                // shows as "Folder"; ContextMenuNew_Clicked strips them again, so
                                // both lists pass the same name on.
                                var buttonItem = new DevComponents.DotNetBar.ButtonItem(t.Text.Replace("&", string.Empty));
                                buttonItem.Text = (t.Text.Replace("&", string.Empty));
                                buttonItem.Image = (Image)t.ExtensionObject;
                                buttonItem.Click += new System.EventHandler(this.ContextMenuNew_Clicked);

                                toolbarNew.SubItems.Add(buttonItem);
                                // Extension is a string flag compared with true.ToString(), which
                                // is "True", so the comparison is case sensitive.
                                if (t.Extension == true.ToString())
                                {
                                    toolbarNew.Image = buttonItem.Image;
                                    toolbarNew.Tooltip = t.Text.Replace("&", string.Empty);
                                    customIconAdded = true;
                                }
                            }
                        }
                        // With no flagged entry, the button falls back to the standard New icon
                        // and the resource tooltip, so a previously set custom icon does not
                        // remain.
                        if (!customIconAdded)
                        {
                            toolbarNew.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.New);    
                            toolbarNew.Tooltip = Configuration.GetResources.Res("Toolbar.New.ToolTipText");
                        }
                        toolbarNew.Enabled = enable;

                        // The menu copy keeps the ampersands as mnemonics; empty-text entries are
                        // skipped here just as in the toolbar list.
                        this.buttonItemNew.SubItems.Clear();
                        foreach (var t in subItems)
                        {
                            if (!String.IsNullOrEmpty(t.Text))
                            {
                                var buttonItem = new DevComponents.DotNetBar.ButtonItem(t.Text);
                                buttonItem.Text = (t.Text);
                                buttonItem.Image =(Image)t.ExtensionObject;
                                buttonItem.Click += new System.EventHandler(this.ContextMenuNew_Clicked);

                                this.buttonItemNew.SubItems.Add(buttonItem);
                            }
                        }
                        this.buttonItemNew.Enabled = enable;
                        // Re-measures the bar after its sub-items and image have changed so the
                        // drop-down is laid out again.
                        barToolbar.RecalcLayout();
                    }
                    break;

                case ToolbarItems.Save: 
                    this.buttonItemSave.Enabled = enable; 
                    toolbarSave.Enabled = enable; 
                    break;

                case ToolbarItems.Delete: 
                    toolbarDelete.Enabled = enable; 
                    buttonItemDelete.Enabled = enable; 
                    break;

                case ToolbarItems.Print: 
                    this.buttonItemPrint.Enabled = enable; 
                    toolbarPrint.Enabled = enable; 
                    break;

                case ToolbarItems.RefreshObject:
                    {
                        this.buttonItemRefresh.Enabled = enable;
                        this.toolbarRefreshObject.Enabled = enable;
                    }
                    break;

                case ToolbarItems.RefreshView:
                    {
                        this.buttonItemRefreshView.Enabled = enable;
                        this.toolbarRefreshView.Enabled = enable;
                    }
                    break;

                case ToolbarItems.Export: 
                    toolbarExport.Enabled = enable; 
                    buttonItemExport.Enabled = enable; 
                    break;

                case ToolbarItems.Lock:
                    {
                        var lockInfo = (LockInfoData)extraTag;
                        // The lock button works as a toggle: Checked means it currently shows the
                        // unlock state. Lock switches it back to the lock image and texts, but
                        // only when it is checked.
                        if (toolbarLock.Checked)
                        {
                            toolbarLock.Checked = false;
                            toolbarLock.Image = lockImage;
                            buttonItemLock.Checked = false;
                            buttonItemLock.Image = lockImage;
                            toolbarLock.Tooltip = Configuration.GetResources.Res("Toolbar.Lock.ToolTipText");
                            buttonItemLock.Text = Configuration.GetResources.Res("Toolbar.Lock.ToolTipText");
                        }

						// The enable argument is replaced by lockInfo.ButtonEnabled, and an Error
						// display type always disables both lock controls.
						enable = lockInfo.ButtonEnabled;
						if (lockInfo.DisplayType == LockDisplayType.Error)
							enable = false;

                        // The status bar detail text follows every lock update, whatever enabled
                        // state results.
                        this.labelItemStatusDetails.Text = lockInfo.TextToDisplay;
						
						this.toolbarLock.Enabled = enable;
                        this.buttonItemLock.Enabled = enable;

                    }
                    break;

                case ToolbarItems.Unlock:
                    {
                        var lockInfo = (LockInfoData)extraTag;
                        // Puts the toggle into the unlock state; the menu item takes its text from
                        // the Menu.Unlock resource while the toolbar tooltip uses the
                        // Toolbar.Unlock resource.
                        if (!toolbarLock.Checked)
                        {
                            toolbarLock.Checked = true;
                            toolbarLock.Image = unlockImage;
                            buttonItemLock.Checked = true;
                            buttonItemLock.Image = unlockImage;
                            toolbarLock.Tooltip = Configuration.GetResources.Res("Toolbar.Unlock.ToolTipText");
                            this.buttonItemLock.Text = Configuration.GetResources.Res("Menu.Unlock.Text");
                        }
                        // get lockitem of current lock
                        // set display
                        if (lockInfo.LockItem != null && lockInfo.LockItem.LockedByCurrentUser)
                            enable = lockInfo.ButtonEnabled;
                        else
                            enable = false;

                        this.labelItemStatusDetails.Text = lockInfo.TextToDisplay;

                        // For example, an item locked by another user, or a LockInfoData with no
                        // LockItem, leaves both controls disabled even when ButtonEnabled is true.
                        this.toolbarLock.Enabled = enable;
                        this.buttonItemLock.Enabled = enable;

                    }
                    break;

                case ToolbarItems.Import: 
                    toolbarImport.Enabled = enable; 
                    buttonItemImport.Enabled = enable; 
                    break;

                // History, Rename, Copy, Paste and Cut exist only as menu items, so just one
                // control is switched for each.
                case ToolbarItems.History: 
                    this.buttonItemHistory.Enabled = enable; 
                    break;

                case ToolbarItems.Rename:
                    this.buttonItemRename.Enabled = enable;
                    break;
                case ToolbarItems.Copy:
                    this.buttonItemCopy.Enabled = enable;
                    break;

                case ToolbarItems.Paste:
                    this.buttonItemPaste.Enabled = enable;
                    break;

                case ToolbarItems.Cut:
                    this.buttonItemCut.Enabled = enable;
                    break;
            }
        }

        #endregion CustomizeToolbar

        #region Private Methods

        /// <summary>
        /// Saves only when the selected panel's first control is a TopicTreeViewControl; for other
        /// panels it does nothing. Exceptions are logged through vCCException and not thrown, and
        /// the finally block restores the cursor on every path.
        /// </summary>
        private void ExecuteSave()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (navigationPane1.SelectedPanel.Controls[0] is TopicTreeViewControl)
                    ((TopicTreeViewControl)navigationPane1.SelectedPanel.Controls[0]).SaveTreeNode();
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.ApplicationError, ex, vCCExceptionSource.vCC, "Error when saving the data", true);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Follows the same pattern as ExecuteSave but asks the tree control to lock the current
        /// item; the tree control decides what locking means.
        /// </summary>
        private void ExecuteLock()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (navigationPane1.SelectedPanel.Controls[0] is TopicTreeViewControl)
                    ((TopicTreeViewControl)navigationPane1.SelectedPanel.Controls[0]).LockItem_MenuClick(LockAction.Lock);
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.ApplicationError, ex, vCCExceptionSource.vCC, "Error when locking the item", true);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Starts an add-on from the administration menu by reflection. The clicked button's text
        /// selects the AdministrationMenuItem, whose assembly path, class name and start method
        /// name are loaded and resolved at run time. Any failure in loading, lookup or invocation
        /// is logged with the button text inserted into the error message.
        /// </summary>
        private void ContextMenuAddOnItem_Clicked(object sender, EventArgs e)
        {
            ButtonItem mItem = (ButtonItem)sender;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                AdministrationMenuItem admItem = m_AdministrationMenuItems.GetItem(mItem.Text);
                Assembly dll;
                object o;
                Type t;
                MethodInfo m;
                dll = System.Reflection.Assembly.LoadFrom(admItem.AssemblyName);
                // CreateInstance ignores case in the class name, while GetType with throwOnError
                // true raises an exception if the exact type is not found; both look in the
                // assembly loaded by LoadFrom.
                o = dll.CreateInstance(admItem.ClassFullName, true);
                t = dll.GetType(admItem.ClassFullName, true);
                // GetMethod looks up by name alone, so the start method's parameter list has to
                // match the argument array chosen below.
                m = t.GetMethod(admItem.StartFunction);
                // The arguments depend on two flags: no icon with WithTopId passes nothing, no
                // icon otherwise passes the button, an icon with WithTopId passes the icon, and an
                // icon otherwise passes the icon followed by the button.
                if (admItem.Icon == null)
                {
                    //invoke start method without icon
                    if (admItem.ButtonType == ToolbarButtonType.WithTopId)
                    {
                        m.Invoke(o, null);
                    }
                    else
                    {
                        m.Invoke(o, new object[] { sender });
                    }
                }
                else
                {
                    if (admItem.ButtonType == ToolbarButtonType.WithTopId)
                    {
                        //invoke start method with icon
                        m.Invoke(o, new object[] { admItem.Icon });
                    }
                    else
                    {
                        //invoke start method with icon and calling button
                        m.Invoke(o, new object[] { admItem.Icon, sender });
                    }
                }
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.ApplicationError, ex, vCCExceptionSource.vCC, Configuration.GetResources.ResError("Dialog.Error.Title"), string.Format(Configuration.GetResources.ResError("MenuAddOn.ShowDialog.Error"), mItem.Text), true);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Both the toolbar drop-down and the menu copy built in CustomizeToolbar route here;
        /// because ampersands are stripped, "&amp;Folder" and "Folder" both create a node of type
        /// "Folder".
        /// </summary>
        private void ContextMenuNew_Clicked(object sender, EventArgs e)
        {
            // only if currently an treeview with items is showed up
            if (navigationPane1.SelectedPanel.Controls[0] is TopicTreeViewControl)
                ((TopicTreeViewControl)navigationPane1.SelectedPanel.Controls[0]).NewTreeNode(((ButtonItem)sender).Text.Replace("&", string.Empty));
        }

        /// <summary>
        /// The administration menu is rebuilt only when SetMenuSelect accepts the switch; false
        /// tells the caller to stay on the current topic. Re-selecting the current topic still
        /// returns true and rebuilds the menu.
        /// </summary>
        public bool TopicItemClick(TopicTypes topicType)
        {
            if (SetMenuSelect(topicType))
            {
                CreateAdministrationMenu();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Makes three passes over the navigation panels so the old topic is not left until every
        /// check has passed. The first pass finds the control of the last topic and asks whether
        /// leaving is possible. The second asks the modules about the target topic. Only then is
        /// the old node left and the new selection stored. If no panel holds the target topic, the
        /// modules are not asked, m_LastSelectedTopic stays unchanged, and the result is still
        /// true.
        /// </summary>
        private bool SetMenuSelect(TopicTypes topicType)
        {
            // Selecting the topic that is already active succeeds at once, without vetoes or
            // saving.
            if (topicType == m_LastSelectedTopic)
                return true;

            TopicTreeViewControl uc = null;
            foreach (Control ctrl in this.navigationPane1.Controls)
            {
                if (ctrl.Controls != null && ctrl.Controls.Count > 0 && ctrl.Controls[0] is TopicTreeViewControl)
                {
                    TopicTreeViewControl topicCtrl = ctrl.Controls[0] as TopicTreeViewControl;
                    if (topicCtrl.TopicType == m_LastSelectedTopic)
                    {
                        uc = topicCtrl;

                        // The leave check is made against whichever panel is currently selected,
                        // and a refusal ends the method before anything changes.
                        if (!this.LeaveActiveTopicPossible())
                            return false;
                        break;
                    }
                }
            }


            foreach (Control ctrl in this.navigationPane1.Controls)
            {
                if (ctrl.Controls != null && ctrl.Controls.Count > 0 && ctrl.Controls[0] is TopicTreeViewControl)
                {
                    TopicTreeViewControl topicCtrl = ctrl.Controls[0] as TopicTreeViewControl;
                    if (topicCtrl.TopicType == topicType)
                    {
                        // Notify modules for selection of new menu, if one of them denies it, return false to stay on current topic
                        if (!ModuleAccessor.NotifyModulesTopicSelect(m_TopicCollection.GetTopic(topicCtrl.TopicType)))
                            return false;
                        break;
                    }
                }
            }

            // Leaving the old node happens only after both vetoes have passed, so a refused switch
            // leaves the old topic's state as it was.
            if (uc != null)
                uc.LeaveSelectedTreeNode(false);

            foreach (Control ctrl in this.navigationPane1.Controls)
            {
                if (ctrl.Controls != null && ctrl.Controls.Count > 0 && ctrl.Controls[0] is TopicTreeViewControl)
                {
                    TopicTreeViewControl topicCtrl = ctrl.Controls[0] as TopicTreeViewControl;
                    if (topicCtrl.TopicType == topicType)
                    {
                        // The last topic is recorded before the file-mode check, so in file mode
                        // the switch is tracked in memory although nothing is stored.
                        m_LastSelectedTopic = topicType;

                        // not for in file mode
                        if (GetXmlConfiguration.FileMode)
                        {
                            break;
                        }
                        
                        // select the new node
                        UserSettingsDb.SaveUserMenuSelection(vCCUser.GetUserIdentity().FullName, topicCtrl.TopicType);
                        // The selection is stored in the user settings first, then that user's
                        // saved tree state is loaded for the new topic.
                        topicCtrl.LoadTreeViewStateForUser(false);
                        // in case the tree is empty, do nothing, so that last breadcrumb part does not change
                        if (topicCtrl.TreeViewDataItems.SelectedNode == null)
                        {
                            break;
                        }
                         // avoid that tooltip in the last breadcrumb is shown
                        topicCtrl.ResetLastSelectedTreeNode();
                        break;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// If the user confirms and _Close passes its checks, the close is marked as confirmed so
        /// that the Closing event raised during restart does not ask again. If the user declines,
        /// the new language is already in the profile and is used from the next start.
        /// </summary>
        private void AskForRestart()
        {
            if (MessageBox.Show(string.Format(Configuration.GetResources.Res("Desktop.ChangeLanguage.Exit.Text"), prileno.vCCCommonLib.Configuration.GetXmlConfiguration.ApplicationName), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Question), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                if (_Close())
                {
                    m_CloseAlreadyConfirmed = true;
                    RestartApplication();
                }
            }
        }

        /// <summary>
        /// The button's Tag holds the index into GetAllInstalledLanguages that buildLanguageMenu
        /// assigned, so both rely on that array returning cultures in the same order. For example,
        /// Tag 1 selects allCultures[1]; if its LCID equals the current UI culture's LCID, nothing
        /// is stored and no restart is offered.
        /// </summary>
        private void menuItemLanguage_Click(object sender, EventArgs e)
        {
            CultureInfo[] allCultures = Configuration.GetResources.GetAllInstalledLanguages();
            int cultureIndex = Convert.ToInt32(((ButtonItem)sender).Tag);
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.LCID != allCultures[cultureIndex].LCID)
            {
                ProfileData.SetValue(ProfileKeys.LanguageId, allCultures[cultureIndex].LCID);
                AskForRestart();
            }
        }

        public static void StaticRestartApplication()
        {
            StaticRestartApplication(false);
        }

        /// <summary>
        /// When ignoreCommandLine is true, a flag is written under the current user's registry key
        /// before the restart; the finally block closes the key even if writing fails. Profile and
        /// window data are then saved through BeforeDesktopClosing, and Application.Restart starts
        /// a new instance.
        /// </summary>
        public static void StaticRestartApplication(bool ignoreCommandLine)
        {
            Microsoft.Win32.RegistryKey reg = null;
            try
            {
                if (ignoreCommandLine)
                {
                    reg = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\prileno\\jalraLia2011");
                    reg.SetValue("IgnoreCommandLine", true);
                }
            }
            finally
            {
                if (reg != null)
                {
                    reg.Close();
                }
            }
            // close log procedures
            BeforeDesktopClosing();
            // restart thread
            Application.Restart();
        }

        /// <summary>
        /// Instance entry point for a restart that keeps the command line, since it passes
        /// ignoreCommandLine as false.
        /// </summary>
        public void RestartApplication()
        {
            StaticRestartApplication();
        }

        /// <summary>
        /// Set once _Close has already succeeded in ExitApplication or AskForRestart, so
        /// Desktop_Closing skips its own _Close call and the user is not prompted a second time.
        /// </summary>
        private bool m_CloseAlreadyConfirmed;

        /// <summary>
        /// If any check in _Close refuses, the form stays open and Close is not called.
        /// </summary>
        public void ExitApplication()
        {
            // call form close without the possibility to cancel the closing procedure
            if (_Close())
            {
                m_CloseAlreadyConfirmed = true;
                Close();
            }
        }

        /// <summary>
        /// Adds one menu entry per installed culture, labelled with the parent culture's native
        /// name and an ampersand mnemonic; for "de-DE" the label is "&amp;Deutsch". Each entry's
        /// Tag is its position in allCultures, which menuItemLanguage_Click uses to index the same
        /// array.
        /// </summary>
        private void buildLanguageMenu(CultureInfo[] allCultures)
        {
            buttonItemLanguage.SubItems.Clear();

            ButtonItem item;
            int index = 0;

            foreach (CultureInfo currenCulture in allCultures)
            {
                if (index == 0)
                {
                    //Default Language
                    item = new ButtonItem(currenCulture.Parent.NativeName);
                    item.Text = "&" + currenCulture.Parent.NativeName;
                    item.Click += new System.EventHandler(this.menuItemLanguage_Click);
                    item.Tag = index;
                }
                else
                {
                    item = new ButtonItem(currenCulture.Parent.NativeName);
                    item.Text = "&" + currenCulture.Parent.NativeName;
                    item.Click += new System.EventHandler(this.menuItemLanguage_Click);
                    item.Tag = index;
                }
                index++;
                // The check mark compares the culture's own LCID with the current UI culture, not
                // the parent culture whose name is shown.
                if (currenCulture.LCID == System.Threading.Thread.CurrentThread.CurrentUICulture.LCID)
                {
                    item.Checked = true;
                }
                buttonItemLanguage.SubItems.Add(item);
            }
        }

        /// <summary>
        /// Write-only; the value is read by the static BeforeDesktopClosing, so the backing field
        /// is static and shared by every Desktop instance.
        /// </summary>
        public bool SaveCurrentConnection
        {
            set { m_SaveCurrentConnection = value; }
        }

        /// <summary>
        /// Static so that the static restart path can call it; it reaches the window through
        /// DesktopAccessor. It stores the active connection name when that is enabled and the name
        /// has changed. It then saves the window geometry and, outside file and offline mode,
        /// clears the user's last selected menu.
        /// </summary>
        private static void BeforeDesktopClosing()
        {
            if (DesktopAccessor.DesktopInterface == null || DesktopAccessor.DesktopInterface.DesktopWindow == null)
            {
                // vCC not fully loaded --> nothing to save
                return;
            }

            // Save the name of the current connection, to connect to it automatically during next start, if setting "save last connection" is enabled
            if (m_SaveCurrentConnection && ProfileData.GetValueAsString(ProfileKeys.CurrentConnection) != GetXmlConfiguration.ActiveConnectionName)
            {
                ProfileData.SetValue(ProfileKeys.CurrentConnection, GetXmlConfiguration.ActiveConnectionName);
            }
            
            WindowResizer.SetWindowPropertiesToProfile(DesktopAccessor.DesktopInterface.DesktopWindow);
            if (!GetXmlConfiguration.FileMode && !GetXmlConfiguration.OfflineMode)
                UserSettingsDb.ResetUserSetting(vCCUser.GetUserIdentity().FullName, UserSettingTypes.LastSelectedMenu);
        }

        /// <summary>
        /// The steps run in this order: return at once on re-entry; confirm the close through
        /// _Close unless that is already done; save profile data; close the trace writer; then
        /// exit. When _Close refuses, setting e.Cancel keeps the window open.
        /// </summary>
        private void Desktop_Closing(object sender, CancelEventArgs e)
        {
            // Application.Exit below raises Closing on this window once more (Mono has no guard
            // against that); the close is already done then.
            if (m_Exiting)
                return;

            // if vCC is unloaded --> close
            if (!m_CloseAlreadyConfirmed && !_Close())
            {
                e.Cancel = true;
                return;
            }

            // last things to do before vCC is shut down
            Desktop.BeforeDesktopClosing();

            try
            {
                if (m_traceWriter != null)
                {
                    // Flush runs before Close so that buffered trace output is written before the
                    // writer is released.
                    m_traceWriter.Flush();
                    m_traceWriter.Close();
                    m_traceWriter.Dispose();
                }

                // clear tray icon, to avoid problems when closed via Right Mouse Button --> close (right click into taskbar needed, to see)
                m_Exiting = true;
                // m_Exiting is set before Application.Exit so that the repeated Closing event
                // returns at the guard and skips the prompts and saving.
                Application.Exit();
            }
            catch (Exception)
            {
                // if anything goes wrong, just leave
            }
        }

        /// <summary>
        /// Returns true when no tree view is on the selected panel. Otherwise the tree control must
        /// accept first; only then is its view state saved and the module layer asked through
        /// TopicLeave. If the tree control refuses, neither the save nor the module call happens.
        /// </summary>
        private bool LeaveActiveTopicPossible()
        {
            bool returnValue = true;

            TopicTreeViewControl treeView = null;
            if (navigationPane1.SelectedPanel != null && navigationPane1.SelectedPanel.Controls[0] is TopicTreeViewControl)
            {
                treeView = (TopicTreeViewControl)navigationPane1.SelectedPanel.Controls[0];

                returnValue = treeView.LeaveActiveItemPossible();
                if (returnValue == true)
                    treeView.SaveTreeViewStateForUser(false);

                if (returnValue == true)
                    returnValue = ModuleAccessor.TopicLeave(treeView.TopicType);
            }

            return returnValue;
        }

        /// <summary>
        /// Returns true when closing may go ahead and false when something vetoes it; before the
        /// desktop has finished loading, there is nothing to check. If any step throws, the error
        /// is logged and the user's Yes or No answer decides the result.
        /// </summary>
        private bool _Close()
        {
            // the dialog must not be loaded completed to ask the question!
            if (!m_DesktopLoaded)
            {
                return true;
            }

            bool exitApp = true;
            try
            {
                // warn user if he closes vCC, but jalraLia is recording!
                if (IsvRdRecordingVideo())
                {
                    if (MessageBox.Show(Configuration.GetResources.ResError("MessageBox.Warning.jalraLiaVideoStillRecording.Text"), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Question),
                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return false;
                    }
                }
                if (IsvRdRenderingVideo())
                {
                    if (MessageBox.Show(Configuration.GetResources.ResError("MessageBox.Warning.jalraLiaVideoStillProcessing.Text"), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Question),
                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return false;
                    }
                }

                // The topic is left only when the navigation pane has items; LeaveSelectedTreeNode
                // is given true here, whereas a topic switch passes false.
                if (navigationPane1.Items.Count > 0)
                {
                    exitApp = LeaveActiveTopicPossible();
                    if (exitApp == true)
                    {
                        if (navigationPane1.SelectedPanel != null && navigationPane1.SelectedPanel.Controls[0] is TopicTreeViewControl)
                        {
                            ((TopicTreeViewControl)navigationPane1.SelectedPanel.Controls[0]).LeaveSelectedTreeNode(true);
                        }
                    }
                }


                // The open error, change and security dialogs are closed only once leaving the
                // topic has succeeded.
                if (exitApp == true && m_ErrDialog != null)
                {
                    m_ErrDialog.Close();
                }

                if (exitApp == true && m_ChangeDialog != null)
                {
                    m_ChangeDialog.Close();
                }

                if (exitApp == true && m_SecurityDialog != null)
                {
                    m_SecurityDialog.Close();
                }

                // By the time the modules are asked, the dialogs are closed and the layouts may
                // already be stored, so a module refusal leaves them that way.
                if (exitApp == true)
                {
                    // save navigationpane to DB
                    if (SaveLayoutData)
                    {
                        // The navigation pane and control panel layouts are stored as user
                        // preferences only when SaveLayoutData is set.
                        ConfigDb.SaveConfigurationValue(Preferences.PreferencesTypes.LayoutDefinitionNavigationPane, navigationPane1.LayoutDefinition, Preferences.PreferencesPageTypes.User);
                        ConfigDb.SaveConfigurationValue(Preferences.PreferencesTypes.LayoutDefinitionControlPanel, dotNetBarManager1.LayoutDefinition, Preferences.PreferencesPageTypes.User);
                    }

                    // ask the modules if exiting may be done
                    if (!ModuleAccessor.ExitModules())
                    {
                        return false;
                    }

                    // write security log entry if health check is active
                    if (!GetXmlConfiguration.FileMode && Preferences.GetPreferences.GetValueAsBoolean(Preferences.PreferencesTypes.HealthCheckActive, false))
                    {
                        LogsDb.InsertSecurityLog(vCCUser.GetUserIdentity().FullName, SecurityLogActions.Logout, true);
                    }
                }

            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.ApplicationError, ex, vCCExceptionSource.vCC, Configuration.GetResources.ResError("Desktop.Close.Text"), ex.Message, false);
                DialogResult quitResult = MessageBox.Show(this, Configuration.GetResources.Res("Desktop.CloseError.Text"), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
                if (quitResult == DialogResult.Yes)
                    exitApp = true;
                else
                    exitApp = false;
            }

            return exitApp;
        }

        /// <summary>
        /// Stores the mode in the profile and sets both toggles, because the ExpertMode property
        /// reads the toolbar toggle, and then tells the active tree view about the change.
        /// </summary>
        private void ExpertModeChanged(bool status)
        {
            ProfileData.SetValue(ProfileKeys.ExpertModeActive, status);
            toolbarExpertMode.Checked = status;
            this.buttonItemExpertMode.Checked = status;

            // only if actually an Tree-Control with items ir loaded
            if (navigationPane1.SelectedPanel.Controls[0] is TopicTreeViewControl)
                ((TopicTreeViewControl)navigationPane1.SelectedPanel.Controls[0]).ExpertModeChanged();

        }

        #endregion Private Methods

        #region IDesktop Members
        public Form DesktopWindow
        {
            get { return this; }
        }

        /// <summary>
        /// When openDocked is true, the navigation window is opened docked first; if it is still
        /// collapsed, it opens as a tabbed document. It is then selected, and a tree view on the
        /// current panel receives focus.
        /// </summary>
        public void ShowTreeviewControl(bool openDocked)
        {
            // Show Navigation pane
            if (openDocked) this.dockableWindowNavigation.OpenDocked();
            if (this.dockableWindowNavigation.Collapsed) this.dockableWindowNavigation.Open(TD.SandDock.WindowOpenMethod.TabbedDocument);

            this.dockableWindowNavigation.Select();

            // only select if actually an Tree-Control with items ir loaded
            if (navigationPane1.SelectedPanel.Controls[0] is TopicTreeViewControl)
            {
                // show 
                navigationPane1.SelectedPanel.Controls[0].Focus();
                navigationPane1.SelectedPanel.Controls[0].Select();
            }
        }

        /// <summary>
        /// Reads the toolbar toggle, which ExpertModeChanged keeps in step with the menu item and
        /// the profile value.
        /// </summary>
        public bool ExpertMode
        {
            get { return toolbarExpertMode.Checked; }
        }

        public void ChangeTopic(TopicTypes topicType)
        {
            // Callback from topics (with arrow keys up and down at last and first tree item)
            // Topic change via arrow keys is not supported in vCC (no requirement for it) --> just define empty member
        }

        public void RefreshObject()
        {
            // Call ToolbarRefreshObject.Click
            buttonItemRefresh_Click(null, null);
        }

        /// <summary>
        /// Refreshes only the first panel whose tree view has the given topic; if no panel matches,
        /// only the cursor changes.
        /// </summary>
        public void RefreshTreeView(TopicTypes topicType)
        {
            this.Cursor = Cursors.WaitCursor;

            // Perform refresh on specified tree view
            foreach (Control ctrl in navigationPane1.Controls)
            {
                if (ctrl.Controls != null && ctrl.Controls.Count > 0 && ctrl.Controls[0] is TopicTreeViewControl)
                {
                    TopicTreeViewControl treeView = ctrl.Controls[0] as TopicTreeViewControl;
                    if (treeView.TopicType == topicType)
                    {
                        treeView.RefreshTree();
                        break;
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }
        #endregion


	}
}
