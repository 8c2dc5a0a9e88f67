/*
 * Click handlers for the Desktop's menus and toolbars, plus its IDesktop members. Most handlers
 * act on the TopicTreeViewControl that is the first control of the navigation pane's selected
 * panel, or call one of Desktop's own Enter… and Execute… methods. Toolbar buttons reuse the menu
 * handlers by calling them with null sender and arguments, which works because those handlers
 * never read either one. Web links and the video status queries go through reflection into a
 * PublicCaller type in a separately loaded assembly. The IDesktop part refreshes tree views,
 * reloads the modules and rebuilds the desktop, and drives the status bar's progress bar and its
 * detail text.
 */
namespace prileno.vCCDesktop
{
    using System;
    using System.Windows.Forms;
    using prileno.vCCCommonLib.ExceptionHandler;
    using prileno.vCCCommonLib;
    using DevComponents.DotNetBar;
    using TD.SandDock;
    using prileno.vCCAPI;
    using prileno.vCCCommonLib.Factory;
    using prileno.vCCAPI.Resources;
    using prileno.vCCAPI.Common;
    using prileno.vCCCommonLib.Factory.Preferences;
    using prileno.vCCCommonLib.Factory.Security;
    using prileno.vCCCommonLib.Configuration;
    using prileno.vCCCommonLib.User;
    using prileno.vCCCommonLib.ModuleAccess;
    using prileno.vCCCommonLib.Database;


    ///<summary>
    ///Desktop.Designer
    ///</summary>
    internal partial class Desktop
	{
        #region CODE DEFINES

        #region Menu code defines

        #region File menu

        // ToolBar button: Environments
        private	void buttonItemEnvironments_Click(object sender, System.EventArgs e)
		{
            // The Environments button opens the database manager dialog.
            EnterDialogDatabaseManager(false);
		}
		// Menu item '&Exit'
		private	void buttonItemExit_Click(object sender, System.EventArgs e)
		{
			ExitApplication();
		}

		#endregion
		#region Administration menu

        // ToolBar button: Error Log
		private	void buttonItemErrorLog_Click(object sender, System.EventArgs e)
		{
            this.EnterDialogErrorLog();
		}

        // ToolBar button: Change Log
		private	void buttonItemChangeLog_Click(object sender, System.EventArgs e)
		{
            this.EnterDialogChangeLog();
		}

        // ToolBar button: Security Log
		private	void buttonItemSecurityLog_Click(object sender, System.EventArgs e)
		{
            this.EnterDialogSecurityLog();
		}

        // ToolBar button: Authorisation
		private	void buttonItemPermissions_Click(object sender, System.EventArgs e)
		{
            this.EnterDialogAuthorization();
		}

        // ToolBar button: Preferences
		private	void buttonItemOptions_Click(object sender, System.EventArgs e)
		{
            // After the preferences dialog, the Permissions and Security Log items are enabled or
            // disabled again from the preference values that CustomizeMenuOnPreferences reads.
            this.EnterDialogPreferences();
            this.CustomizeMenuOnPreferences();
		}

        // ToolBar button: CustomModules
        private void buttonItemCustomModules_Click(object sender, System.EventArgs e)
        {
            // ShowDialog is modal, so the handler returns only after the custom modules dialog is
            // closed.
            prileno.vCCDesktopFrontend.Dialogs.DialogCustomModules CMod = new prileno.vCCDesktopFrontend.Dialogs.DialogCustomModules();
            CMod.ShowDialog();
        }

        private void buttonItemOverviewLock_Click(object sender, System.EventArgs e)
        {
            // Shown modally, like the custom modules dialog.
            prileno.vCCDesktopFrontend.Dialogs.DialogLockAdministration lockAdmin = new prileno.vCCDesktopFrontend.Dialogs.DialogLockAdministration();
            lockAdmin.ShowDialog();
        }

		// ToolBar button: Refresh Overview
		private	void buttonItemRefreshView_Click(object sender, System.EventArgs e)
		{
            // The wait cursor covers both PreRefreshView and the tree reload. It is set back to
            // the default at the end of the handler.
            this.Cursor = Cursors.WaitCursor;
            if (navigationPane1.SelectedPanel != null)
            {
                // PreRefreshView is given the topic type of the selected panel's tree before that
                // tree reloads itself.
                ModuleAccessor.PreRefreshView((((prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)((navigationPane1.SelectedPanel).Controls [0]))).TopicType);
                if (navigationPane1.SelectedPanel.Controls [0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)
                {
                    ((prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)((navigationPane1.SelectedPanel).Controls [0])).RefreshTree();
                }
            }
            this.Cursor = Cursors.Default;
		}

        private void buttonItemResetSettings_Click(object sender, System.EventArgs e)
        {
            // The layout reset runs only after the user answers Yes; any other answer leaves
            // everything unchanged.
            DialogResult res = MessageBox.Show(this, prileno.vCCCommonLib.Configuration.GetResources.Res("CommonPreferences.MessageBox.ResetUserLayout.Text"), prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.Yes)
            {
                // Stored empty values replace the saved layouts of both the navigation pane and
                // the control panel.
                ConfigDb.SaveConfigurationValue(PreferencesTypes.LayoutDefinitionNavigationPane, string.Empty);
                ConfigDb.SaveConfigurationValue(PreferencesTypes.LayoutDefinitionControlPanel, string.Empty);
                // The flag is cleared before RestartApplication runs, so any layout saving during
                // the restart that checks it is skipped and the emptied values remain.
                SaveLayoutData = false;
                RestartApplication();
            }
        }

		#endregion
		#region Options Menu

		/// <summary>
		/// The 16x16 and 24x24 items behave as a radio pair. Each one checks itself, unchecks the
		/// other, stores its size and then asks for a restart.
		/// </summary>
		private void buttonItem16x16_Click(object sender, System.EventArgs e)
		{
			this.buttonItem16x16.Checked = true;
			this.buttonItem24x24.Checked = false;
			// The profile stores the enum's numeric value, hence the cast to int.
			ProfileData.SetValue(ProfileKeys.CommonIconSize, (int)IconSize.Size16x16);
			this.AskForRestart();
		}

        private void buttonItem24x24_Click(object sender, System.EventArgs e)
		{
			this.buttonItem16x16.Checked = false;
			this.buttonItem24x24.Checked = true;
			ProfileData.SetValue(ProfileKeys.CommonIconSize, (int)IconSize.Size24x24);
			this.AskForRestart();
		}

		#endregion
		#region Help Menu

        // ToolBar button: About
		private	void buttonItemInfoAbout_Click(object sender, System.EventArgs e)
		{
            this.EnterDialogInfoAbout();
		}

		// Help button in menu or toolbar
		private void buttonItemHelpHelp_Click(object sender, System.EventArgs e)
		{
			// Help and Contents both open the help with an empty page name; Index and Search pass
			// named pages.
			prileno.vCCCommonLib.Helper.HelpFileCaller.OpenHelpPage(string.Empty);
		}

		private void buttonItemContents_Click(object sender, System.EventArgs e)
		{
			prileno.vCCCommonLib.Helper.HelpFileCaller.OpenHelpPage(string.Empty);
		}

		private void buttonItemIndex_Click(object sender, System.EventArgs e)
		{
			prileno.vCCCommonLib.Helper.HelpFileCaller.OpenHelpPage("indexpage");
		}

		private void buttonItemSearch_Click(object sender, System.EventArgs e)
		{
			prileno.vCCCommonLib.Helper.HelpFileCaller.OpenHelpPage("dhtml_search");
		}

		private void buttonItemNewsAndUpdates_Click(object sender, System.EventArgs e)
		{
			// The URL is the resource's base URL followed by module info, edition text and
			// language info, joined by '&'. With parts M, E and L, the URL ends in "M&E&L". The
			// language info comes from the LCID of the current UI culture.
			string url = string.Empty;
			url += prileno.vCCCommonLib.Configuration.GetResources.Res("Menu.CheckForUpdates.jalraLia.Url");
			url += prileno.vCCDesktop.EditionHelper.GetModuleInfo() + "&" + prileno.vCCDesktop.EditionHelper.GetvRDEditionText() + "&" + prileno.vCCDesktop.EditionHelper.GetLanguageInfo(System.Threading.Thread.CurrentThread.CurrentUICulture.LCID);
			// The button text with every '&' removed (the mnemonic marker) becomes the display
			// name of the link.
			this.StartAsConnection(url, this.buttonItemNewsAndUpdates.Text.Replace ("&", ""));
		}

		private void buttonItemOrderLicense_Click(object sender, System.EventArgs e)
		{
			string url = string.Empty;
			// Unlike News and Updates, this link is the resource URL alone, with no query parts
			// added.
			url += prileno.vCCCommonLib.Configuration.GetResources.Res("Menu.OrderLicense.jalraLia.Url");
			this.StartAsConnection(url, this.buttonItemOrderLicense.Text.Replace ("&", ""));
		}

		private void buttonItemTellAFriend_Click(object sender, System.EventArgs e)
		{
			string url = string.Empty;
			url += prileno.vCCCommonLib.Configuration.GetResources.Res("Menu.TellAFriend.jalraLia.Url");
			this.StartAsConnection(url, this.buttonItemTellAFriend.Text.Replace ("&", ""));
		}

		private void buttonItemSupport_Click(object sender, System.EventArgs e)
		{
			string url = string.Empty;
			url += prileno.vCCCommonLib.Configuration.GetResources.Res("Menu.Support.jalraLia.Url");
			this.StartAsConnection(url, this.buttonItemSupport.Text.Replace ("&", ""));
		}


		#endregion
		#region Edit Menu

		// Menu 'Save' and ToolBar button: Save
		private	void buttonItemSave_Click(object sender, System.EventArgs e)
		{
            this.ExecuteSave();
		}

        private void buttonItemRename_Click(object sender, System.EventArgs e)
        {
            // With no active control the rename is dropped.
            if (this.ActiveControl == null) return;

            bool handled = false;
            // If the focused DockContainer's active DockControl has this fixed Guid, the rename
            // edits the tree node in place. Otherwise the rename goes to the detail form.
            if (typeof(DockContainer).IsInstanceOfType(this.ActiveControl) && ((this.ActiveControl as DockContainer).ActiveControl as DockControl).Guid == new Guid("ceea246d-6c7f-4a12-ae3e-f44e3467bedf"))
            {
                handled = true;
                if (navigationPane1.SelectedPanel.Controls [0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)
                {
                    ((prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)((navigationPane1.SelectedPanel).Controls [0])).RenameTreeNode();
                }
            }
            // This covers every other focus, including a DockContainer whose active control has a
            // different Guid.
            if (!handled)
            {
                if (navigationPane1.SelectedPanel.Controls [0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)
                {
                    ((prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)((navigationPane1.SelectedPanel).Controls [0])).RenameOnDetailForm();
                }
            }
        }

        // Menu 'Delete'
        private void buttonItemDelete_Click(object sender, System.EventArgs e)
        {
            if (this.ActiveControl == null) return;

            // Delete acts only when the dock control with that same Guid is active. With any other
            // focus nothing is deleted.
            if (typeof(DockContainer).IsInstanceOfType(this.ActiveControl) && ((this.ActiveControl as DockContainer).ActiveControl as DockControl).Guid == new Guid("ceea246d-6c7f-4a12-ae3e-f44e3467bedf"))
            {
                if (navigationPane1.SelectedPanel.Controls [0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)
                {
                    ((prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)((navigationPane1.SelectedPanel).Controls [0])).DeleteSelectedTreeNode();
                }
            }
        }

        // Menu 'Cut'
        private void buttonItemCut_Click(object sender, System.EventArgs e)
        {
            // Cut, Copy and Paste call the tree control's own menu handlers with null sender and
            // arguments.
            if (navigationPane1.SelectedPanel.Controls [0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)
            {
                ((prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)((navigationPane1.SelectedPanel).Controls [0])).menuItemCut_Click(null, null);
            }
        }
        // Menu 'Copy'
        private void buttonItemCopy_Click(object sender, System.EventArgs e)
        {
            if (navigationPane1.SelectedPanel.Controls [0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)
            {
                ((prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)((navigationPane1.SelectedPanel).Controls [0])).menuItemCopy_Click(null, null);
            }
        }

        // Menu 'Paste'
        private void buttonItemPaste_Click(object sender, System.EventArgs e)
        {
            if (navigationPane1.SelectedPanel.Controls [0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)
            {
                ((prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)((navigationPane1.SelectedPanel).Controls [0])).menuItemPaste_Click(null, null);
            }
        }

		// Menu and ToolBar button: Lock
		private	void buttonItemLock_Click(object sender, System.EventArgs e)
		{
			this.ExecuteLock();
		}

        // Menu 'Import'
        private void buttonItemImport_Click(object sender, System.EventArgs e)
        {
            if (navigationPane1.SelectedPanel.Controls [0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)
            {
                ((prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)((navigationPane1.SelectedPanel).Controls [0])).ImportTreeNode();
            }
        }

		// Menu 'Export'
		private	void buttonItemExport_Click(object sender, System.EventArgs e)
		{
            if (navigationPane1.SelectedPanel.Controls [0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)
            {
                ((prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)((navigationPane1.SelectedPanel).Controls [0])).ExportTreeNode();
            }
		}

        // ToolBar button: Print
        private	void buttonItemPrint_Click(object sender, System.EventArgs e)
        {
			if (navigationPane1.SelectedPanel.Controls [0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)
			{
				((prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)((navigationPane1.SelectedPanel).Controls[0])).PrintTreeNode();
			}
        }

		// Menu 'History'
		private	void buttonItemHistory_Click(object sender, System.EventArgs e)
		{
			if (navigationPane1.SelectedPanel.Controls [0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)
			{
				((prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)((navigationPane1.SelectedPanel).Controls[0])).ShowHistoryOfDataItem();
			}
		}

		// Menu 'Refresh'
		private	void buttonItemRefresh_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			if (navigationPane1.SelectedPanel.Controls [0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)
			{
				((prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)((navigationPane1.SelectedPanel).Controls[0])).UpdateInstance();
			}
			this.Cursor = Cursors.Default;
		}

		// Menu 'Search'
		private	void buttonItemFind_Click(object sender, System.EventArgs e)
		{
			this.EnterDialogFind();
		}

        // Menu item 'Properties'
        private void buttonItemProperties_Click(object sender, System.EventArgs e)
        {
			if (navigationPane1.SelectedPanel.Controls [0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)
			{
				((prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)((navigationPane1.SelectedPanel).Controls[0])).OpenPropertiesDialog();
			}
        }
		// ToolBar button: New
		private	void toolbarNew_Click(object sender, System.EventArgs e)
		{
			// New acts only while the toolbar tooltip differs from the generic "New" tooltip
			// resource. The tooltip text itself is passed on to NewTreeNode.
			if (navigationPane1.SelectedPanel.Controls [0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl && this.toolbarNew.Tooltip != prileno.vCCCommonLib.Configuration.GetResources.Res("Toolbar.New.ToolTipText"))
			{
				((prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)((navigationPane1.SelectedPanel).Controls[0])).NewTreeNode(this.toolbarNew.Tooltip);
			}
		}

		private void toolbarSave_Click(object sender, System.EventArgs e)
		{
			// The toolbar handlers below forward to the matching menu handlers, passing null for
			// both arguments.
			this.buttonItemSave_Click (null, null);
		}

		private void toolbarDelete_Click(object sender, System.EventArgs e)
		{
			this.buttonItemDelete_Click (null, null);
		}

		private void toolbarLock_Click(object sender, System.EventArgs e)
		{
			this.ExecuteLock();
		}

		private void toolbarFind_Click(object sender, System.EventArgs e)
		{
			this.EnterDialogFind();
		}

		private void toolbarRefreshView_Click(object sender, System.EventArgs e)
		{
			this.buttonItemRefreshView_Click (null, null);
		}

		private void toolbarRefreshObject_Click(object sender, System.EventArgs e)
		{
			this.buttonItemRefresh_Click (null, null);
		}

		private void toolbarPrint_Click(object sender, System.EventArgs e)
		{
			this.buttonItemPrint_Click (null, null);
		}

        private void toolbarImport_Click(object sender, System.EventArgs e)
        {
            this.buttonItemImport_Click (null, null);
        }

		private void toolbarExport_Click(object sender, System.EventArgs e)
		{
			this.buttonItemExport_Click (null, null);
		}

		private void toolbarExpertMode_Click(object sender, System.EventArgs e)
		{
			// The toolbar button passes the opposite of its current Checked state. The Extras menu
			// item passes its own Checked state unchanged.
			ExpertModeChanged(!this.toolbarExpertMode.Checked);
		}

		private void toolbarHelp_Click(object sender, System.EventArgs e)
		{
			this.buttonItemHelpHelp_Click (null, null);
		}

		private void toolbarNewsAndUpdates_Click(object sender, System.EventArgs e)
		{
			this.buttonItemNewsAndUpdates_Click (null, null);
		}

		#endregion
		#region Extras menu

		// Expert mode radio/checkbox switch
		private void buttonItemExpertMode_Click(object sender, System.EventArgs e)
		{
			this.ExpertModeChanged(buttonItemExpertMode.Checked);
		}

		#endregion
		#region About menu

        private void buttonItemReleaseNotes_Click(object sender, System.EventArgs e)
		{
			string url = string.Empty;
			// The relative path from the resource is combined with the process's current
			// directory. If the resource value is already rooted, Path.Combine returns it
			// unchanged.
			url += System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), prileno.vCCCommonLib.Configuration.GetResources.Res("Menu.ReleaseNotes.jalraLia.Url"));
			this.StartAsConnection(url, this.buttonItemReleaseNotes.Text.Replace ("&", ""));
		}

		#endregion

		private void CustomizeMenuOnPreferences()
		{
			// Permissions is enabled only when ShowSettingsAndLogs is on and the current role is
			// allowed the SecurityAdmin function. In every other case it is disabled.
			if (GetPreferences.GetValueAsBoolean(PreferencesTypes.ShowSettingsAndLogs))
			{
				// Thread.CurrentPrincipal must be a vCCPrincipal here, otherwise the cast throws.
				if (!((vCCPrincipal)System.Threading.Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.SecurityAdmin.ToString()))
				{
					this.buttonItemPermissions.Enabled = false;
				}
				else
				{
					this.buttonItemPermissions.Enabled = true;
				}
			}
			else
			{
				this.buttonItemPermissions.Enabled = false;
			}

			// The Security Log item follows the same pattern. ShowErrorAndChangeLog defaults to
			// false when it is unset, and the role must allow LogReaderSecurity.
			if (GetPreferences.GetValueAsBoolean(PreferencesTypes.ShowErrorAndChangeLog, false))
			{
				if (((vCCPrincipal)System.Threading.Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.LogReaderSecurity.ToString()))
				{
					this.buttonItemSecurityLog.Enabled = true;
				}
				else
				{
					this.buttonItemSecurityLog.Enabled = false;
				}
			}
			else
			{
				this.buttonItemSecurityLog.Enabled = false;
			}
		}

		private void StartAsConnection(string url, string name)
		{
			try
			{
				// The assembly is loaded by file name and PublicCaller is created by reflection
				// with case ignored. GetType with true throws if the type is missing. Any failure,
				// including a missing method or an exception inside the call, is caught and logged
				// together with the URL.
				string pubCallTypename = "prileno.jalraLiaControls.TabPages.PublicCaller";
				System.Reflection.Assembly jalraliaDll = System.Reflection.Assembly.LoadFrom("jalraLiaControls.dll");
				object pub = jalraliaDll.CreateInstance(pubCallTypename, true);
				System.Type pubType = jalraliaDll.GetType(pubCallTypename, true);
				System.Reflection.MethodInfo method = pubType.GetMethod("CallWeblinkFromConsole");
				// The "..." is stripped so that a menu text such as "Support..." is shown without
				// the ellipsis.
				method.Invoke(pub, new object[]{url, name.Replace ("...", string.Empty)});
			}
			catch (Exception ex)
			{
				prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(vCCExceptionType.Technical, ex, vCCExceptionSource.GUI, "Error opening weblink '" + url + "'", true);
			}
		}

		private bool IsvRdRecordingVideo()
		{
			try
			{
				string pubCallTypename = "prileno.jalraLiaControls.TabPages.PublicCaller";
				System.Reflection.Assembly jalraliaDll = System.Reflection.Assembly.LoadFrom("jalraLiaControls.dll");
				object pub = jalraliaDll.CreateInstance(pubCallTypename, true);
				System.Type pubType = jalraliaDll.GetType(pubCallTypename, true);
				System.Reflection.MethodInfo method = pubType.GetMethod("IsRecordingVideo");
				object theValue = method.Invoke(pub, new object[]{});
				// Only an exact bool result is returned. A null result throws and is caught, and
				// any other type falls through, so both give false.
				if(theValue.GetType() == typeof(bool))
				{
					return (bool)theValue;
				}
			}
			catch(Exception ex)
			{
				// A failed query is logged and the result is reported as not recording.
				prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(vCCExceptionType.Technical, ex, vCCExceptionSource.GUI, "Error getting video recording status", false);
			}
			return false;
		}
		
		private bool IsvRdRenderingVideo()
		{
			try
			{
				string pubCallTypename = "prileno.jalraLiaControls.TabPages.PublicCaller";
				System.Reflection.Assembly jalraliaDll = System.Reflection.Assembly.LoadFrom("jalraLiaControls.dll");
				object pub = jalraliaDll.CreateInstance(pubCallTypename, true);
				System.Type pubType = jalraliaDll.GetType(pubCallTypename, true);
				System.Reflection.MethodInfo method = pubType.GetMethod("IsRenderingVideo");
				object theValue = method.Invoke(pub, new object[]{});
				// Same reflection pattern as the recording query; only the method name,
				// IsRenderingVideo, differs.
				if(theValue.GetType() == typeof(bool))
				{
					return (bool)theValue;
				}
			}
			catch(Exception ex)
			{
				prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(vCCExceptionType.Technical, ex, vCCExceptionSource.GUI, "Error getting video rendering status", false);
			}
			return false;
		}

		#endregion
		#region Operator Link from plugin manager
		public System.Windows.Forms.ToolStripItem GetAddOnToolStripItem(string name)
		{
			// Returns the first toolbar item whose Tag is the string "AddOnMenu" and whose Text
			// equals name exactly. Returns null when there is none.
			foreach (System.Windows.Forms.ToolStripItem item in this.barToolbar.Items)
			{
				if ((item.Tag is string) && (item.Tag.ToString() == "AddOnMenu") && (item.Text == name))
					return item;
			}
			return null;
		}
		#endregion

		#region Customize Offline mode
		private void CustomizeToolbarOfflineMode(bool on)
		{
			
			// Items tagged with an AdministrationMenuItem whose DisableOffline is set are disabled
			// in offline mode and enabled otherwise. Items without such a tag are left as they
			// are.
			foreach (BaseItem btnItem in this.buttonItemAdministration.SubItems)
			{
				if((btnItem.Tag is prileno.vCCCommonLib.Factory.AdministrationMenuItem) && ((prileno.vCCCommonLib.Factory.AdministrationMenuItem)btnItem.Tag).DisableOffline)							
				{
					btnItem.Enabled = !prileno.vCCCommonLib.Configuration.GetXmlConfiguration.OfflineMode;
				}
			}
			//toolbar
			foreach(BaseItem btnItem in this.barAdminToolbar.Items)
			{
				if((btnItem.Tag is prileno.vCCCommonLib.Factory.AdministrationMenuItem) && ((prileno.vCCCommonLib.Factory.AdministrationMenuItem)btnItem.Tag).DisableOffline)							
				{
					btnItem.Enabled = !prileno.vCCCommonLib.Configuration.GetXmlConfiguration.OfflineMode;
				}
			}

			// The Logs item follows offline mode whatever its tag.
			buttonItemLogs.Enabled = !prileno.vCCCommonLib.Configuration.GetXmlConfiguration.OfflineMode;
		}
		#endregion
		#region SANDDOCK

		/// <summary>
		/// Handles ThreadException event, logs exception and shows error message
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			// Both global handlers pass the exception on to GlobalExceptionHandler, so they are
			// logged the same way.
			GlobalExceptionHandler(e.Exception);
		}
		/// <summary>
		/// Handles UnhandledException event, logs exception and shows error message
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			GlobalExceptionHandler((Exception)e.ExceptionObject);
		}

		static private void GlobalExceptionHandler(Exception e)
		{
			// The exception is logged as a technical GUI error, with the resource text for unknown
			// exceptions as its message.
			vCCException.LogError(vCCExceptionType.Technical, 
				e,  
				vCCExceptionSource.GUI, 
				prileno.vCCCommonLib.Configuration.GetResources.ResError("Desktop.UnknownException.Error"), true);
		}

        #endregion

        #endregion CODE DEFINES

        #region IDesktop implementation

        public void RefreshTreeView(prileno.vCCAPI.TopicTypes topicType, bool withoutUIRefresh)
        {
            // Unless withoutUIRefresh is set, the one-argument overload runs first. In either case
            // the data of the matching tree is then reloaded.
            if (!withoutUIRefresh)
                this.RefreshTreeView(topicType);

            this.Cursor = Cursors.WaitCursor;

            foreach (Control control in ((Control)this.navigationPane1).Controls)
            {
                // Panels without child controls, or whose first control is not a topic tree, are
                // skipped.
                if ((control.Controls != null) && (control.Controls.Count > 0) && (control.Controls[0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl))
                {
                    prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl TreeView = (prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)control.Controls[0];
                    if (TreeView.TopicType == topicType)
                    {
                        TreeView.RefreshTreeViewData();
                        // Only the first tree with this topic type is reloaded.
                        break;
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }

        public void ReloadThemes()
        {
            if (this.navigationPane1.Items.Count > 0)
            {
                // The active topic must allow leaving it. If it does, the selected tree leaves its
                // node; if it does not, the reload is abandoned. With an empty pane the check is
                // skipped.
                bool success = this.LeaveActiveTopicPossible();
                if (success && navigationPane1.SelectedPanel.Controls[0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)
                {
                    prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl activeTopic = (prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)navigationPane1.SelectedPanel.Controls[0];
                    activeTopic.LeaveSelectedTreeNode(true);
                }

                if (!success)
                {
                    return;
                }
              
            }
            // The cache is cleared before LoadModules so the modules are read again;
            // CreateDesktop(true) then rebuilds the desktop from them.
            ModuleAccessor.ClearCache();
            ModuleAccessor.LoadModules();
            this.CreateDesktop(true);
        }

        public void SetProgressBarVisible(bool visible)
        {
            if (visible)
            {
                // Showing the bar resets it to 0 with empty detail text. Hiding it leaves both
                // values as they are.
                this.progressBarItem1.Value = 0;
                this.labelItemStatusDetails.Text = string.Empty;
            }
            
            this.progressBarItem1.Visible = visible;
        }

        public void SaveProgressBarText()
        {
            // Only one saved text is kept, so a second save overwrites the first before any
            // restore.
            this.m_StatusLabelDetails = this.labelItemStatusDetails.Text;
        }

        public void RestoreProgressBarText()
        {
            // Restores the text from the last SaveProgressBarText call.
            this.labelItemStatusDetails.Text = this.m_StatusLabelDetails;
        }

        public void SetProgressBarText(string text)
        {
            this.labelItemStatusDetails.Text = text;
        }

        public void SetProgressBarPercentage(int percentage)
        {
            this.progressBarItem1.Value = percentage;
        }

        #endregion IDesktop implementation
    }
}
