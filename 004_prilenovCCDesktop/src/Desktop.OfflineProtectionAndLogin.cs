/*
 * Switches the Desktop form between offline and online mode and changes its file protection mode
 * and login method, each in response to ribbon button clicks. Going offline saves the enabled
 * state of four admin buttons in m_OfflineStates, and going online restores them from that saved
 * state. Protection and login changes follow one order: confirm, call
 * ModuleAccessor.ChangeLoginPwdBefore, reinitialize vSecureIT2, call
 * ModuleAccessor.ChangeLoginPwdAfter, save through ConfigDb, then restart the application.
 * SetProtectionModeButtons and SetLoginMethodButtons set the check marks again from the stored
 * preference or from the current identity.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using prileno.vCCAPI.Common;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.User;

using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Dialogs;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.User;

using prileno.vCCDesktopFrontend.Controls;
using prileno.vCCDesktopFrontend.Dialogs;

using DevComponents.DotNetBar;

using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Metro.ThemeAware;
using DevComponents.DotNetBar.Implementations.Ribbon.Controls;
using prileno.CommonLib.Helper;
using prileno.vSIT2;
using System.Security.Principal;
using prileno.Win32APICommonLib;


namespace prileno.vCCDesktop
{
	/// <summary>
	/// Summary description for Desktop.
	/// </summary>
	internal partial class Desktop : Form, IDesktop
	{
		/// <summary>
		/// The branch is chosen by buttonItemOffline.Checked, not by the offline argument, so
		/// callers set that button first. showMessage controls both the confirmation prompt and the
		/// failure notice. After either branch succeeds, the shared tail passes the mode to
		/// configuration, ModuleAccessor, the toolbar and the selected topic tree.
		/// </summary>
		private void CustomizeOfflineMode(bool offline, bool showMessage)
		{
			if (this.buttonItemOffline.Checked)
			{
				if (showMessage)
				{
					// Declining unchecks both offline buttons so the ribbon matches the unchanged
					// online mode, and returns before any state is touched.
					if (MessageBox.Show(this,
						prileno.vCCCommonLib.Configuration.GetResources.Res("Desktop.Offline.SwitchToOffline.Text"),
						prileno.vCCCommonLib.Configuration.GetResources.Res("Desktop.Offline.Caption"), 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No)
					{
						this.buttonItemOffline.Checked = false;
						this.buttonItemTakeOffline.Checked = false;
						return;
					}
				}
				
				try
				{
					// The saved-state object is created once and then reused; each offline switch
					// overwrites its four flags with the buttons' current enabled states.
					if (m_OfflineStates == null)
						m_OfflineStates = new prileno.vCCCommonLib.Helper.OfflineStates();

					m_OfflineStates.Permissions = this.buttonItemPermissions.Enabled;
					m_OfflineStates.UserAccounts = this.buttonItemUserAccounts.Enabled;
					m_OfflineStates.Export = this.buttonItemExport.Enabled;
					m_OfflineStates.Import = this.buttonItemImport.Enabled;

					if (m_ErrDialog != null)
						m_ErrDialog.Close();
					if (m_SecurityDialog != null)
						m_SecurityDialog.Close();
					if (m_ChangeDialog != null)
						m_ChangeDialog.Close();

					// These four buttons and the login method button stay disabled while offline;
					// the online branch restores the four from m_OfflineStates and always
					// re-enables the login method button.
					this.buttonItemUserAccounts.Enabled = false;
					this.buttonItemPermissions.Enabled = false;
					this.buttonItemExport.Enabled = false;
					this.buttonItemImport.Enabled = false;
					this.buttonItemTakeOffline.Checked = true;
					this.buttonItemLoginMethod.Enabled = false;

					// Reset User Setting so that customization which has been done will be done any way
					prileno.vCCCommonLib.Database.UserSettingsDb.ResetUserSetting(prileno.vCCAPI.User.vCCUser.GetUserIdentity().FullName, UserSettingTypes.CD_System_OfflineMode);

				}
				catch(Exception ex) 
				{
				}
			}
			else
			{
				if (showMessage)
				{
					// Declining keeps the form offline by checking both offline buttons again.
					if (MessageBox.Show(this,
						prileno.vCCCommonLib.Configuration.GetResources.Res("Desktop.Offline.SwitchToOnline.Text"),
						prileno.vCCCommonLib.Configuration.GetResources.Res("Desktop.Offline.Caption"), 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No)
					{
						this.buttonItemOffline.Checked = true;
						this.buttonItemTakeOffline.Checked = true;
						return;
					}
				}

				string role = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.RoleName;

				try
				{
					// OfflineMode is cleared before the buttons are restored and the setting is
					// saved. If any of these steps throws, the catch sets every control back to
					// offline, sets OfflineMode to true again and returns before the shared tail.
					prileno.vCCCommonLib.Configuration.GetXmlConfiguration.OfflineMode = false;

					this.buttonItemUserAccounts.Enabled = m_OfflineStates.UserAccounts;
					this.buttonItemPermissions.Enabled = m_OfflineStates.Permissions;
					this.buttonItemImport.Enabled = m_OfflineStates.Import;
					this.buttonItemExport.Enabled = m_OfflineStates.Export;
					this.buttonItemTakeOffline.Checked = false;
					this.buttonItemLoginMethod.Enabled = true;

					// The record stores the machine name in UserSetting4 and the current local
					// time in UserSetting5, under the user's offline-mode setting type.
					UserSetting us = new UserSetting();
					us.UserSetting4 = System.Environment.MachineName;
					us.UserSetting5 = DateTime.Now;
					prileno.vCCCommonLib.Database.UserSettingsDb.SaveUserSettings(prileno.vCCAPI.User.vCCUser.GetUserIdentity().FullName, UserSettingTypes.CD_System_OfflineMode, us);
				}
				catch(Exception ex) 
				{
					if (showMessage)
					{
						MessageBox.Show(this,
							prileno.vCCCommonLib.Configuration.GetResources.Res("Desktop.Offline.StillOffline.Text"),
							prileno.vCCCommonLib.Configuration.GetResources.Res("Desktop.Offline.Caption"), 
							MessageBoxButtons.OK, MessageBoxIcon.Information );
					}

					this.buttonItemOffline.Checked = true;
					this.buttonItemTakeOffline.Checked = true;
					this.buttonItemUserAccounts.Enabled = false;
					this.buttonItemPermissions.Enabled = false;
					this.buttonItemExport.Enabled = false;
					this.buttonItemImport.Enabled = false;
					this.buttonItemLoginMethod.Enabled = false;

					prileno.vCCCommonLib.Configuration.GetXmlConfiguration.OfflineMode = true;
					return;
				}
			}

			// Reached only after a successful switch in either direction; the button's checked
			// state, not the argument, is written to configuration and passed to ModuleAccessor
			// and the toolbar.
			prileno.vCCCommonLib.Configuration.GetXmlConfiguration.OfflineMode = this.buttonItemOffline.Checked;
			prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.SwitchOfflineMode(this.buttonItemOffline.Checked);

			CustomizeToolbarOfflineMode(this.buttonItemOffline.Checked);

			// Only the first control of the selected panel is tested; when it is a
			// TopicTreeViewControl, its toolbar is refreshed for the new mode.
			if (this.navigationPane1.SelectedPanel != null &&
				this.navigationPane1.SelectedPanel.Controls[0] is prileno.vCCDesktopFrontend.Controls.TopicTreeViewControl)
			{
				TopicTreeViewControl topicTree = this.navigationPane1.SelectedPanel.Controls[0] as TopicTreeViewControl;
				topicTree.CustomizeToolbar();
			}
		}

		/// <summary>
		/// The check state is copied from the menu item to the offline button first, because
		/// CustomizeOfflineMode reads only the offline button.
		/// </summary>
		private void buttonItemTakeOffline_Click(object sender, System.EventArgs e)
		{
			this.buttonItemOffline.Checked = this.buttonItemTakeOffline.Checked;
			this.CustomizeOfflineMode(this.buttonItemOffline.Checked, true);
		}

		/// <summary>
		/// The button's current Checked value is the target mode, and the switch runs with prompts.
		/// </summary>
		private void buttonItemOffline_Click(object sender, System.EventArgs e)
		{
			this.CustomizeOfflineMode(this.buttonItemOffline.Checked, true);
		}

		/// <summary>
		/// Builds a two-page wizard with settings at index 0 and transfer at index 1, which asks
		/// for confirmation if the user presses Cancel.
		/// </summary>
		private void buttonItemUSB_Click(object sender, System.EventArgs e)
		{
			prileno.vCCCommonLib.Dialogs.DialogWizardTemplate dialog = new prileno.vCCCommonLib.Dialogs.DialogWizardTemplate();
			dialog.AddDetailUserControl(new prileno.vCCDesktopFrontend.Controls.USB.UsbSettings(), 0);
			dialog.AddDetailUserControl(new prileno.vCCDesktopFrontend.Controls.USB.UsbTransfer(), 1);
			dialog.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage32FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.plug_usb.ico");
			dialog.Text = prileno.vCCCommonLib.Configuration.GetResources.Res("General.Wizard.USB.Title");
			dialog.HelpTopicId = (int)prileno.vCCCommonLib.Helper.HelpTopics.JALRALIA_DIALOG_PORTABLE_VERSION;
			dialog.AskWhenCancelPressed = true;
			dialog.ShowWizard();		
		}

		private void buttonItemUserAccounts_Click(object sender, System.EventArgs e)
		{
			DialogUserAccounts dialog = new DialogUserAccounts();
			dialog.ShowDialog(this);
		}

		private void buttonItemWindowsSID_Click(object sender, System.EventArgs e)
		{
			this.ChangeProtectionMode( EnvironmentProtection.WINDOWS_SID);
		}

		private void buttonItemPassword_Click(object sender, System.EventArgs e)
		{
			this.ChangeProtectionMode( EnvironmentProtection.USER_PASSWORD);
		}

		private void buttonItemStandard_Click(object sender, System.EventArgs e)
		{
			this.ChangeProtectionMode( EnvironmentProtection.STANDARD_PASSWORD);
		}

		/// <summary>
		/// The stored preference is the current mode, and WINDOWS_SID is the default when none is
		/// set. Choosing the current mode goes straight to SetProtectionModeButtons. After
		/// confirmation, vSecureIT2 is reinitialized for the chosen mode, the mode and a password
		/// value are saved, and the application restarts.
		/// </summary>
		void ChangeProtectionMode(EnvironmentProtection val)
		{
			EnvironmentProtection oldval = (EnvironmentProtection) GetPreferences.GetValueAsInt32( PreferencesTypes.EnvironmentProtection, (int) EnvironmentProtection.WINDOWS_SID);

			if (oldval != val)
			{
				if (System.Windows.Forms.MessageBox.Show(GetResources.Res("FileProtection.ChangeProtection"), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Question), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
				{
					try
					{
						// Stays empty for WINDOWS_SID and STANDARD_PASSWORD, so those modes save
						// an empty FileModePassword value.
						string savePwd = string.Empty;

						// A false result stops the change before vSecureIT2 is reinitialized or
						// anything is saved.
						if (!ModuleAccessor.ChangeLoginPwdBefore())
							return;

						if (val == EnvironmentProtection.WINDOWS_SID)
						{
							vSecureIT2.Initialize();
						}
						else if (val == EnvironmentProtection.STANDARD_PASSWORD)
						{
							vSecureIT2.InitializeWithStandardPwd();
						}
						else if (val == EnvironmentProtection.USER_PASSWORD)
						{
							DialogChangePwd dlg = new DialogChangePwd();
							// Setting AllowEmptyPwd to false makes the dialog require a non-empty
							// password for USER_PASSWORD mode.
							dlg.AllowEmptyPwd = false;
							if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
							{
								return;
							}
							
							vSecureIT2.InitializeWithPwd(dlg.NewPassword);

							// The bytes returned for the fixed check string are Base64-encoded and
							// saved as FileModePassword next to the mode value.
							savePwd = Convert.ToBase64String(vSecureIT2.SetClearTextPassword("MyPwdCheck"));
						}

						ModuleAccessor.ChangeLoginPwdAfter();

						// The enum is saved as its integer written in decimal text, the form that
						// GetValueAsInt32 reads back on the next run.
						ConfigDb.SaveConfigurationValue(PreferencesTypes.EnvironmentProtection, Convert.ToInt32( val).ToString());
						ConfigDb.SaveConfigurationValue(PreferencesTypes.FileModePassword, savePwd);

						this.RestartApplication();
					}
					catch(Exception ex)
					{
						// A failure is logged with the protection-change error text; no restart
						// happens on this path, and the check marks are set again below.
						vCCException.LogError( vCCExceptionType.UNHANDLED, ex, vCCExceptionSource.VMGR_INTERNAL, GetResources.Res("FileProtection.ChangeProtection.Error"), true);
					}
				}
					
			}

			SetProtectionModeButtons();
		}

		/// <summary>
		/// All three check marks are cleared, and then only the one that matches the stored
		/// preference is set; a stored value that matches none of the three leaves all unchecked.
		/// </summary>
		void SetProtectionModeButtons()
		{
			this.buttonItemWindowsSID.Checked = false;
			this.buttonItemPassword.Checked = false;
			this.buttonItemStandard.Checked = false;

			EnvironmentProtection prot = (EnvironmentProtection) GetPreferences.GetValueAsInt32( PreferencesTypes.EnvironmentProtection, (int) EnvironmentProtection.WINDOWS_SID);
			
			if (prot == EnvironmentProtection.WINDOWS_SID)
			{
				this.buttonItemWindowsSID.Checked = true;			
			}

			if (prot == EnvironmentProtection.USER_PASSWORD)
			{
				this.buttonItemPassword.Checked = true;			
			}

			if (prot == EnvironmentProtection.STANDARD_PASSWORD)
			{
				this.buttonItemStandard.Checked = true;			
			}
		}

		/// <summary>
		/// StandaloneUsernamePassword checks the username/password item; every other auth type,
		/// UNDEFINED included, checks the Windows account item.
		/// </summary>
		private void SetLoginMethodButtons()
		{
			this.buttonItemLoginWindowsAccount.Checked = false;
			this.buttonItemLoginUsernamePwd.Checked = false;


			if (((vCCIdentity)vCCUser.GetUserIdentity()).vCCAuthType == prileno.vCCCommonLib.User.vCCAuthType.StandaloneUsernamePassword)
				this.buttonItemLoginUsernamePwd.Checked = true;
			else
				this.buttonItemLoginWindowsAccount.Checked = true;
		}

		private void buttonItemLoginWindowsAccount_Click(object sender, System.EventArgs e)
		{
			this.ChangeLoginMethod( prileno.vCCCommonLib.User.vCCAuthType.DomainIntegrated);
		}

		private void buttonItemLoginUsernamePwd_Click(object sender, System.EventArgs e)
		{
			this.ChangeLoginMethod( prileno.vCCCommonLib.User.vCCAuthType.StandaloneUsernamePassword);
		}

		/// <summary>
		/// UNDEFINED is treated as DomainIntegrated, as in SetLoginMethodButtons, so choosing the
		/// Windows account item in that state only sets the buttons again. The success path and
		/// most failures end in a restart.
		/// </summary>
		private void ChangeLoginMethod(prileno.vCCCommonLib.User.vCCAuthType val)
		{
			prileno.vCCCommonLib.User.vCCAuthType oldval = ((vCCIdentity)vCCUser.GetUserIdentity()).vCCAuthType;
			
			if (oldval == prileno.vCCCommonLib.User.vCCAuthType.UNDEFINED)
				oldval = prileno.vCCCommonLib.User.vCCAuthType.DomainIntegrated;

			if (val != oldval)
			{
				if (System.Windows.Forms.MessageBox.Show(GetResources.Res("LoginMethod.ChangeMode"), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Question), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
				{
					try
					{
						string savePwd = string.Empty;

						if (!ModuleAccessor.ChangeLoginPwdBefore())
							return;

						// For domain login, the identity is either the current Windows login
						// (checkBoxIntegrated) or credentials typed into the dialog, which are
						// checked by impersonating that account.
						if (val == vCCAuthType.DomainIntegrated)
						{
							prileno.vCCDesktop.Dialogs.DialogChangeLoginUser dlg = new prileno.vCCDesktop.Dialogs.DialogChangeLoginUser(val);
							if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
							{
								return;
							}

							vCCIdentity ident = null;

							vCCPrincipal newPrincipal = null;
							if (dlg.checkBoxIntegrated.Checked)
							{
								// Integrated login builds the identity without typed credentials
								// and initializes vSecureIT2 without impersonation.
								ident = new vCCIdentity(true);
								prileno.vSIT2.vSecureIT2.Initialize();
								newPrincipal = new vCCPrincipal( ident);
							}
							else
							{
								ImpersonateUser imp = null;

								DsDomainTrust dd = (DsDomainTrust)dlg.comboBoxDomain.SelectedItem;

								try
								{
									// if the domain is not visible in front of the name then set the default domain
									string domain;
									string user;
									bool isDomain;
									if (dlg.textBoxUser.Text.IndexOf("@") >= 0 || dlg.textBoxUser.Text.IndexOf("\\") >= 0)
									{
										domain = prileno.CommonLib.Helper.HelperUser.GetDomainWithoutUser(dlg.textBoxUser.Text, out isDomain);
										user = dlg.textBoxUser.Text;

										if (!isDomain)
										{
											foreach (DsDomainTrust dt in dlg.comboBoxDomain.Items)
											{
												if (string.Compare(dt.NetbiosDomainName, domain, true) == 0)
												{
													domain = dt.DnsDomainName;
													user = prileno.CommonLib.Helper.HelperUser.GetUserWithoutDomain(user) + "@" + domain;
													break;
												}
											}
										}
										else
										{
											// When isDomain is true and the domain ends with
											// "domain.local", the machine name is used as the
											// domain and the user name loses its domain part.
											if (domain.ToLower().EndsWith("domain.local"))
											{
												domain = System.Environment.MachineName;
												user = prileno.CommonLib.Helper.HelperUser.GetUserWithoutDomain(user);
											}
										}

										imp = new ImpersonateUser( user, dlg.textBoxPassword.Text);
										// Impersonation gets the qualified name; after that, user
										// is cut down to the bare name stored in the new identity.
										user = prileno.CommonLib.Helper.HelperUser.GetUserWithoutDomain(user);
									}
									else
									{
										// When the name has no domain, the combo selection
										// decides. An entry whose DNS name ends with "(local)"
										// uses the machine name and the bare user name; any other
										// entry qualifies the user as user@DNS name.
										if (dd.DnsDomainName.EndsWith("(local)"))
										{
											domain = System.Environment.MachineName;
											imp = new ImpersonateUser( dlg.textBoxUser.Text, dlg.textBoxPassword.Text);
										}
										else
										{
											domain = dd.DnsDomainName;
											imp = new ImpersonateUser( dlg.textBoxUser.Text + "@" + dd.DnsDomainName, dlg.textBoxPassword.Text);
										}											

										user = dlg.textBoxUser.Text;
									}

									// vSecureIT2.Initialize runs between Impersonate and Undo, so
									// it runs under the typed account. The thread's principal is
									// replaced only after impersonation is undone.
									imp.Impersonate();

									ident = new vCCIdentity( prileno.vCCCommonLib.User.vCCAuthType.DomainIntegrated, true, user, domain, dlg.textBoxPassword.Text);
									newPrincipal = new vCCPrincipal( ident);

									prileno.vSIT2.vSecureIT2.Initialize();

									imp.Undo();

									System.Threading.Thread.CurrentPrincipal = newPrincipal;
								}
								catch(Exception ex)
								{
									// Any error in impersonation or identity setup is logged and
									// the application restarts without saving the new user.
									vCCException.LogError( vCCExceptionType.UNHANDLED, ex, vCCExceptionSource.VMGR_INTERNAL, GetResources.Res("LoginMethod.ChangeMode.Error"), true);
									this.RestartApplication();
									return;
								}
							}

							// If ChangeLoginUser returns false, the application restarts before
							// the user name is saved.
							if (!ModuleAccessor.ChangeLoginUser( ident.FullName, newPrincipal, false))
							{
								this.RestartApplication();
								return;
							}

							ConfigDb.CurrentUserName = ident.FullName;

							// Domain login saves an empty client user value, while the standalone
							// branch saves an encoded value there.
							ConfigDb.SaveConfigurationValue(PreferencesTypes.vCCClientUser, string.Empty, PreferencesPageTypes.User);
						}
						else if (val == vCCAuthType.StandaloneUsernamePassword)
						{
							prileno.vCCDesktop.Dialogs.DialogChangeLoginUser dlg = new prileno.vCCDesktop.Dialogs.DialogChangeLoginUser(val);
							if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
							{
								return;
							}

							// Standalone login passes a null principal and true as the last
							// argument, and calls ChangeLoginUser before vSecureIT2 is initialized
							// with the new credentials.
							if (!ModuleAccessor.ChangeLoginUser( dlg.Username, null, true))
							{
								this.RestartApplication();
								return;
							}

							ConfigDb.CurrentUserName = dlg.Username;

							vSecureIT2.InitializeWithUserPwd(dlg.Username, dlg.Password);

							// The bytes returned for the user name are Base64-encoded and saved as
							// the client user preference.
							savePwd = Convert.ToBase64String(vSecureIT2.SetClearTextPassword( dlg.Username));
							ConfigDb.SaveConfigurationValue(PreferencesTypes.vCCClientUser, savePwd, PreferencesPageTypes.User);
						}

						ModuleAccessor.ChangeLoginPwdAfter();
						
						this.RestartApplication();
					}
					catch(Exception ex)
					{
						// Failures outside the impersonation block are also logged and followed by
						// a restart; only a declined prompt, a false ChangeLoginPwdBefore or a
						// cancelled dialog avoid it.
						vCCException.LogError( vCCExceptionType.UNHANDLED, ex, vCCExceptionSource.VMGR_INTERNAL, GetResources.Res("LoginMethod.ChangeMode.Error"), true);
						this.RestartApplication();
					}
				}
					
			}
			else
			{
				// Runs only when the chosen method equals the current one; confirmed or declined
				// changes do not reach this call.
				SetLoginMethodButtons();
			}
		}

		/// <summary>
		/// The designer's component container is disposed only on explicit disposal; the base Form
		/// then disposes the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
