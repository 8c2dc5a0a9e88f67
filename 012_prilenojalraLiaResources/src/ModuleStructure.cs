/*
 * Plugs a module into the host application through the vCCAPI module interfaces. It names the
 * module and its structure XML, builds tree items for folders, credentials, connections, sessions
 * and external applications, and sends inserts, deletes and counts to the shared
 * StoreManager.StoreProvider. InitializeModule puts that provider in place. GetAllDataItemsOfType
 * calls it itself when there is no provider, but the tree, insert, delete and count methods expect
 * it to have run already. Database installs and upgrades run ordered SQL script sets through
 * jalraLiaInstall.dll and then register that assembly's version. A login password change is a
 * two-call sequence: LoadDataBefore decrypts selected passwords and keeps them in fields, and
 * SaveDataAfter encrypts them again and writes the whole list back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using System.Threading;

using prileno.CommonLib.Helper;

using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Providers;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Interfaces;

using prileno.jalraLiaControls;
using prileno.jalraLiaControls.TabPages;

using prileno.vSIT2;

using prileno.vCCAPI;
using prileno.vCCAPI.Common;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.User;
using prileno.vCCAPI.Resources;
using static prileno.vCCAPI.Resources.ResourcesAccessor;


using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.User;

namespace prileno.jalraLiaResources
{
	/// <summary>
	/// One instance serves every listed interface, so the password-change fields are shared between
	/// LoadDataBefore and SaveDataAfter on the same object.
	/// </summary>
	public class ModuleStructure : prileno.vCCAPI.Modules.IModule, prileno.vCCAPI.Modules.IModuleInstall, prileno.vCCAPI.Modules.IModuleChangeLogs, prileno.vCCAPI.Modules.IModuleDynamicDataItems, prileno.vCCAPI.Modules.IModuleDynamicDataItemsExtensions, prileno.vCCAPI.Modules.IModuleInit, prileno.vCCAPI.Modules.IModuleExit, prileno.vCCAPI.Modules.IModuleOffline, prileno.vCCAPI.Modules.IModuleResetUserSettings, prileno.vCCAPI.Modules.IModuleChangeLoginPwd, prileno.vCCAPI.Modules.IModuleChangeLoginUser, prileno.vCCAPI.Modules.IModuleRefreshView
	{
		/// <summary>
		/// Source of the module name, the tree root texts and every user-facing message string used
		/// below.
		/// </summary>
		private ResourceManager m_ResourceManager;
		/// <summary>
		/// Created on first read of ChangeLogResources and reused after that.
		/// </summary>
		private ResourceManager m_ChangeLogs;
		/// <summary>
		/// Maps a credential Id to its clear-text password between LoadDataBefore and
		/// SaveDataAfter. It is emptied at the start of each LoadDataBefore.
		/// </summary>
		private Dictionary<int, string> pwdClearText = new Dictionary<int, string>();
		/// <summary>
		/// Filled by LoadDataBefore. SaveDataAfter iterates it, so SaveDataAfter needs a prior
		/// LoadDataBefore on this instance.
		/// </summary>
		private List<CredentialsParams> pwdChangeCreds;
		/// <summary>
		/// Kept so that SaveDataAfter writes to the same store that LoadDataBefore read from.
		/// </summary>
		private IStoreProvider pwdChangeProvider;

		public ModuleStructure()
		{
			// Looks up the embedded resources with this base name in the assembly that contains
			// this class.
			m_ResourceManager = new ResourceManager("prileno.jalraLiaResources.ModulResources", Assembly.GetExecutingAssembly());
		}
		
		#region IModule
		
		/// <summary>
		/// File mode returns only the main structure XML. Database mode adds a second,
		/// database-only structure XML after it.
		/// </summary>
		public string[] ModuleStructXmlName {
			get
			{

				if(GetXmlConfiguration.FileMode == true) {
					return new string[] {"prileno.jalraLiaResources.ModuleStructure.xml"};
				} else {
					return new string[] {"prileno.jalraLiaResources.ModuleStructure.xml", "prileno.jalraLiaResources.ModuleStructure.DatabaseOnly.xml"};
				}

			}
		}
		
		public ResourceManager ResourceManager {
			get {return m_ResourceManager;}
		}
		
		public string ModuleName {
			get {return m_ResourceManager.GetString("ModuleName");}
		}
		
		public string ModuleDescription {
			get {return m_ResourceManager.GetString("ModuleDescription");}
		}
		
		#endregion
		
		#region IModuleDynamicDataItems
		
		/// <summary>
		/// Picks one branch per object type, fills one TreeNodeItem per stored child of
		/// parentItem.Id, and returns the list. An unmatched type gives an empty list. Any
		/// exception is shown to the user and the method returns null instead of a list.
		/// </summary>
		public List<ITreeNodeItem> GetDynamicDataItems(ObjectTypes objectType, ITreeNodeItem parentItem)
			{
			List<ITreeNodeItem> data = new List<ITreeNodeItem>();
			bool showMyCredentials  = false;
			
			try {
			
				// A request for public credentials is served like a private one when the current
				// role has no security entry for the private credential type.
				if(objectType == ObjectTypes.jalraLia_CredentialsPublic) {
					// The cast throws if the thread principal is not a vCCPrincipal; the catch
					// below handles that.
					vCCPrincipal userPrincipal = (vCCPrincipal) Thread.CurrentPrincipal;
					SecurityRole currentRole = userPrincipal.CurrentRole;
					SecurityObjectType secType = currentRole.GetSecurityForObjectType(ObjectTypes.jalraLia_CredentialsPrivate);
					
					if(secType == null) {
						showMyCredentials = true;
					}
				}
			
				if(objectType == ObjectTypes.jalraLia_CredentialsPrivate || showMyCredentials == true) {
					
					List<CredentialsParams> credentials = StoreManager.GetSubCredentialsSorted(parentItem.Id);
				
					foreach(CredentialsParams cred in credentials) {
						TreeNodeItem item = new TreeNodeItem();
						item.Text = cred.Name;
						item.Description = cred.Description;
						item.Id = cred.Id;
						item.ExternalIdentifier = String.Empty;
						item.LastUpdate = cred.LastUpdate;
						item.LastUpdateBy = cred.LastUpdateBy;
						// Each item is typed by its own Private flag, not by the requested type,
						// so one list can hold both kinds.
						item.ObjectType = cred.Private ? ObjectTypes.jalraLia_CredentialsPrivate : ObjectTypes.jalraLia_CredentialsPublic;
					
						// A credential that failed to decrypt still appears, but with the yellow
						// image and an error text in place of its description.
						if(cred.DecryptionError == true) {
							item.ExtendedImageId = (int) ModuleImageIds.Password_YELLOW;
							item.Description = m_ResourceManager.GetString("Credential_Decryption_Error");
						} else {
							item.ExtendedImageId = (int) ModuleImageIds.Password;
						}
						
						data.Add(item);
					}
				
				} else {
					if(objectType == ObjectTypes.jalraLia_Connection) {
					
						List<ConnectionParams> connections = StoreManager.GetSubConnectionsSorted(parentItem.Id, true);
						
						foreach(ConnectionParams conn in connections) {
							TreeNodeItem item = new TreeNodeItem();
							item.Text = conn.GeneralParams.ConnectionName;
							item.Tooltip = ConnectionParams.GetConnectionToolTip(conn.GeneralParams);
							item.Description = conn.GeneralParams.Description;
							item.Id = conn.Id;
							item.ExternalIdentifier = String.Empty;
							item.LastUpdate = conn.LastUpdate;
							item.LastUpdateBy = conn.LastUpdateBy;
							item.ObjectType = ObjectTypes.jalraLia_Connection;
							item.ExtendedImageId = StoreManager.GetExtendedImageId(conn.Id);
							
							if (!string.IsNullOrEmpty(conn.GeneralParams.IconId))
							{
							    item.ExtendedImageString = conn.GeneralParams.IconId;
							}
							
							data.Add(item);
							
							// Only when a session timeout above zero is configured is each listed
							// connection registered with SessionWatcher. The user string is
							// Domain\UserName, or UserName alone when Domain is empty. For
							// example, Domain "CORP" and UserName "admin" give "CORP\admin". With
							// no credentials found, the user is "" and the password is null.
							if(ProfileData.GetValueAsInt32(ProfileKeys.SessionTimeout) > 0) {
								CredentialsParams creds = StoreManager.GetCredentialsFromHost(conn);


								SessionWatcher.Instance.SetConnection(conn.Id, conn.GeneralParams.ServerName, creds != null ? creds.Domain + (creds.Domain != "" ? "\\" : "") + creds.UserName : "", creds != null ? creds.Password : null);
							}
						}
					} else {
						if(objectType == ObjectTypes.jalraLia_Session) {
							// Every session item reuses the parent connection's Id and is flagged
							// against delete and rename.
							List<SessionItem> sessions = SessionWatcher.Instance.GetSessions(parentItem.Id);
							
							foreach(SessionItem sess in sessions) {
								
								string protocol = "";
								
								// A protocol type other than ICA or RDP leaves protocol empty, so
								// no " via " part is added to the text.
								if(sess.ClientProtocolType == SessionItem.ProtocolType.ICA) {
									protocol = m_ResourceManager.GetString("RemoteDesktop.Session.ClientProtocolType.ICA");
								} else if (sess.ClientProtocolType == SessionItem.ProtocolType.RDP) {
									protocol = m_ResourceManager.GetString("RemoteDesktop.Session.ClientProtocolType.RDP");
								}
								
								TreeNodeItem item = new TreeNodeItem("NODELETE,NORENAME");
								// The format gets four values: user name, client name, " via "
								// plus the protocol text or an empty string, and the Active text.
								// Any state other than Active uses the Disconnected text.
								item.Text = String.Format(m_ResourceManager.GetString("RemoteDesktop.Session.Text"), sess.UserName, sess.ClientName, protocol != "" ? " via " + protocol : "", m_ResourceManager.GetString(sess.SessionState == SessionState.Active ? "RemoteDesktop.Session.Active" : "RemoteDesktop.Session.Disconnected"));
								item.Id = parentItem.Id;
								item.ExternalIdentifier = String.Empty;
								item.ObjectType = ObjectTypes.jalraLia_Session;
								// Sessions are live data, so the time stamp is the moment of
								// listing and the editor is the current user.
								item.LastUpdate = DateTime.Now;
								item.LastUpdateBy = ConfigDb.CurrentUserName;
								
								data.Add(item);
							}
						} else {
							if(objectType == ObjectTypes.jalraLia_ExternalApplications) {
						
								List<ExternalAppParams> apps = StoreManager.GetSubExternalAppsSorted(parentItem.Id);
								
								foreach(ExternalAppParams app in apps) {
									TreeNodeItem item = new TreeNodeItem();
									item.Text = app.DisplayName;
									item.Description = String.Empty;
									item.Id = app.Id;
									item.ParentId = app.FolderId;
									item.ExternalIdentifier = String.Empty;
									item.LastUpdate = app.LastUpdate;
									item.LastUpdateBy = app.LastUpdateBy;
									item.ObjectType = ObjectTypes.jalraLia_ExternalApplications;
									item.ExtendedImageString = app.ImageId;
									
									data.Add(item);
								}
							} else {
								// The three folder object types map to their FolderTypes. Each
								// item keeps the requested object type, so child folders keep the
								// parent's kind.
								if((objectType == ObjectTypes.jalraLia_Folder) || (objectType == ObjectTypes.jalraLia_CredentialsFolder) || (objectType == ObjectTypes.jalraLia_ExternalApplicationsFolder)) {
							
									FolderTypes ft = FolderTypes.Standard;
									if(objectType == ObjectTypes.jalraLia_CredentialsFolder) {
										ft = FolderTypes.Credentials;
									}
									if(objectType == ObjectTypes.jalraLia_ExternalApplicationsFolder) {
										ft = FolderTypes.ExternalApps;
									}
									
									
									List<FolderParams> folders = StoreManager.GetSubFoldersSorted(parentItem.Id, ft);

									foreach(FolderParams folder in folders) {
										TreeNodeItem item = new TreeNodeItem();
										item.Text = folder.Name;
										item.Description = folder.Description;
										item.Id = folder.Id;
										item.ExternalIdentifier = String.Empty;
										item.LastUpdate = folder.LastUpdate;
										item.LastUpdateBy = folder.LastUpdateBy;
										item.ObjectType = objectType;
										item.ExtendedImageString = folder.ImageId;
								
										data.Add(item);
									}
								}
							}
						}
					}
				}
				return data;
			} catch(Exception ex) {
				MessageHandler.ShowMessage("Error getting items (" + objectType.ToString() + " - ParentId: " + parentItem.Id.ToString() + ")", MessageTypes.Error, ex, true);
				return null;
			}
		}

		/// <summary>
		/// Reports success without writing anything to the store.
		/// </summary>
		public bool UpdateDynamicDataItem(ITreeNodeItem dataItem)
			{
			
			return true;
		}
		
		/// <summary>
		/// Opens the store connection once, deletes according to the type and closes it again. An
		/// unknown type deletes nothing and still returns true.
		/// </summary>
		public bool DeleteDynamicDataItem(ObjectTypes objectType, int dataItemId, string externalId) {
			
			bool success = true;
			
			StoreManager.StoreProvider.OpenConnection();
			
			if((objectType == ObjectTypes.jalraLia_CredentialsPublic) || (objectType == ObjectTypes.jalraLia_CredentialsPrivate)) {
				StoreManager.StoreProvider.DeleteCredentials(dataItemId);
				StoreManager.DeleteExtendedImageId(dataItemId);
				// The quick connect menu is rebuilt because it can list the deleted credential.
				MenuHandler.RefreshQuickConnect();
			} else {
				if((objectType == ObjectTypes.jalraLia_Folder) || (objectType == ObjectTypes.jalraLia_CredentialsFolder) || (objectType == ObjectTypes.jalraLia_ExternalApplicationsFolder)) {
					StoreManager.StoreProvider.DeleteFolder(dataItemId);
					StoreManager.DeleteExtendedImageId(dataItemId);
				} else {
					if(objectType == ObjectTypes.jalraLia_Connection) {
						// An open connection is not deleted. The error detail goes to
						// TreeNodeHelper and the method returns false, but the store connection is
						// still closed below.
						if(MenuHandler.IsConnectionOpened(dataItemId)) {
							TreeNodeHelper.DeleteErrorDetailString = m_ResourceManager.GetString("DeleteItem.OpenConnection");
							success = false;
						} else {
							StoreManager.StoreProvider.DeleteConnection(dataItemId);
							StoreManager.DeleteExtendedImageId(dataItemId);
							// Removes the connection from session tracking as well as from the
							// store.
							SessionWatcher.Instance.DeleteConnection(dataItemId);
						}
					} else {
						if(objectType == ObjectTypes.jalraLia_ExternalApplications) {
							StoreManager.StoreProvider.DeleteExternalApplication(dataItemId);
						}						
					}
				}
			}
			
			StoreManager.StoreProvider.CloseConnection();
			
			return success;
		}
		
		/// <summary>
		/// Fills default parameters when extensionObject is null, stamps the update time and user,
		/// and stores the item under newItem.ParentId. The new store id is returned through
		/// newItemId. newExtensionId is left untouched, and the result is true for every type.
		/// </summary>
		public bool InsertDynamicDataItem(ITreeNodeItem newItem, object extensionObject, ref int newItemId, ref string newExtensionId)
			{
			
			if((newItem.ObjectType == ObjectTypes.jalraLia_CredentialsPublic) || (newItem.ObjectType == ObjectTypes.jalraLia_CredentialsPrivate)) {
				CredentialsParams crd = (CredentialsParams) extensionObject;
				
				if(crd == null) {
					// A copy inserts it empty; it has no password until the copy writes the original's.
					crd = new CredentialsParams();
					// The new empty credential is set to prompt for its password, so it needs no
					// stored password.
					crd.PasswordPrompt = true;
				}
				
				crd.LastUpdate = DateTime.Now;
				crd.LastUpdateBy = vCCUser.GetUserIdentity().FullName;
				
				StoreManager.StoreProvider.OpenConnection();
				newItemId = StoreManager.StoreProvider.AddNewCredential(newItem.ParentId, crd);
				StoreManager.StoreProvider.CloseConnection();
				MenuHandler.RefreshQuickConnect();
			} else {
				if((newItem.ObjectType == ObjectTypes.jalraLia_Folder) || (newItem.ObjectType == ObjectTypes.jalraLia_CredentialsFolder) || (newItem.ObjectType == ObjectTypes.jalraLia_ExternalApplicationsFolder)) {
					FolderParams fpm = (FolderParams) extensionObject;
				
					if(fpm == null) {
						fpm = new FolderParams();
					}
					
					fpm.LastUpdate = DateTime.Now;
					fpm.LastUpdateBy = vCCUser.GetUserIdentity().FullName;
					
					// The folder kind is taken from the tree item type and overrides whatever the
					// passed FolderParams held.
					if(newItem.ObjectType == ObjectTypes.jalraLia_CredentialsFolder) {
						fpm.FolderType = FolderTypes.Credentials;
					} else {
						if(newItem.ObjectType == ObjectTypes.jalraLia_ExternalApplicationsFolder) {
							fpm.FolderType = FolderTypes.ExternalApps;
						} else if(newItem.ObjectType == ObjectTypes.jalraLia_Folder) {
							fpm.FolderType = FolderTypes.Standard;
						}
					}
					
					((TreeNodeItem) newItem).ExtendedImageString = fpm.ImageId;
					
					StoreManager.StoreProvider.OpenConnection();
					newItemId = StoreManager.StoreProvider.AddNewFolder(newItem.ParentId, fpm);
					StoreManager.StoreProvider.CloseConnection();
				} else {
					if(newItem.ObjectType == ObjectTypes.jalraLia_Connection) {
						ConnectionParams cpm = (ConnectionParams) extensionObject;
						
						if(cpm == null) {
							cpm = new ConnectionParams();
						}
						
						cpm.LastUpdate = DateTime.Now;
						cpm.LastUpdateBy = vCCUser.GetUserIdentity().FullName;
						
						((TreeNodeItem) newItem).ExtendedImageString = cpm.GeneralParams.IconId;
						
						StoreManager.StoreProvider.OpenConnection();
						newItemId = StoreManager.StoreProvider.AddNewConnection(newItem.ParentId, cpm);
						StoreManager.StoreProvider.CloseConnection();
						
						// SessionWatcher registration happens only when the caller supplied
						// connection parameters, regardless of the session timeout setting. The Id
						// is assigned first, so the credential lookup works on the stored
						// connection.
						if(extensionObject != null) {
							cpm.Id = newItemId;
							CredentialsParams creds = StoreManager.GetCredentialsFromHost(cpm);
							SessionWatcher.Instance.SetConnection(newItemId, cpm.GeneralParams.ServerName, creds != null ? creds.Domain + (creds.Domain != "" ? "\\" : "") + creds.UserName : "", creds != null ? creds.Password : null);
						}
					} else {
						if(newItem.ObjectType == ObjectTypes.jalraLia_ExternalApplications) {
						
							ExternalAppParams eapp = (ExternalAppParams) extensionObject;
				
							if(eapp == null) {
								eapp = new ExternalAppParams();
							}
							eapp.LastUpdate = DateTime.Now;
							eapp.LastUpdateBy = vCCUser.GetUserIdentity().FullName;
							// The application records its folder as the tree parent it is inserted
							// under.
							eapp.FolderId = newItem.ParentId;
							
							((TreeNodeItem) newItem).ExtendedImageString = eapp.ImageId;
							
							StoreManager.StoreProvider.OpenConnection();
							newItemId = StoreManager.StoreProvider.AddNewExternalApplication(newItem.ParentId, eapp);
							StoreManager.StoreProvider.CloseConnection();
						}
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// Maps the object type to the store's type key and asks the store for the count. Both
		/// credential types map to "Credential", so one count covers both. Unmapped types such as
		/// sessions pass an empty key.
		/// </summary>
		public int GetObjectTypeAmount(ObjectTypes objectType) {

			string dbObjectType = "";
			if((objectType == ObjectTypes.jalraLia_CredentialsPublic) || (objectType == ObjectTypes.jalraLia_CredentialsPrivate)) {
				dbObjectType = "Credential";
			} else {
				if(objectType == ObjectTypes.jalraLia_Connection) {
					dbObjectType = "Connection";
				} else {
					if(objectType == ObjectTypes.jalraLia_Folder) {
						dbObjectType = "Folder";
					} else {
						if(objectType == ObjectTypes.jalraLia_CredentialsFolder) {
							dbObjectType = "CredFolder";
						} else {
							if(objectType == ObjectTypes.jalraLia_ExternalApplicationsFolder) {
								dbObjectType = "AppFolder";
							} else {
								if(objectType == ObjectTypes.jalraLia_ExternalApplications) {
									dbObjectType = "ExternalApp";
								}
							}
						}
					}
				}
			}
			
			StoreManager.StoreProvider.OpenConnection();
			
			int amount = StoreManager.StoreProvider.GetNumberOfObjects(dbObjectType);
			
			StoreManager.StoreProvider.CloseConnection();
			
			return amount;
		}

		/// <summary>
		/// Direct casts throw if a column holds DBNull or another type. UseLocalComputer is read
		/// through the helper instead of a cast.
		/// </summary>
		private CredentialsParams GetOldCredentialParamsFromDataRow(DataRow dr) {
			CredentialsParams cp = new CredentialsParams();

			cp.Id = ((int) dr["Id"]);
			cp.LastUpdate = ((DateTime) dr["LastUpdate"]);
			cp.LastUpdateBy = ((string) dr["LastUpdateBy"]);
			cp.Name = ((string) dr["Name"]);
			cp.Description = ((string) dr["Description"]);
			cp.UserName = ((string) dr["UserName"]);
			cp.Domain = ((string) dr["Domain"]);
			cp.PasswordPrompt = ((bool) dr["PasswordPrompt"]);
			cp.UseLocalComputer = Helper.GetBooleanFromDataRow(dr, "UseLocalComputer");
			cp.Private = ((bool) dr["Private"]);
			
			//decrypt password
			if(cp.PasswordPrompt == false) {
                // The stored column is decrypted with vSIT and the clear text is wrapped again by
                // vSecureIT2. Credentials that prompt for a password keep no password.
                cp.Password = vSecureIT2.SetClearTextPassword(vCCCommonLib.Helper.vSIT.Decrypt((string)dr["Password"]));
            }

			// OrderNum is read only if the table has that column; otherwise it stays at its
			// default.
			if(dr.Table.Columns.Contains("OrderNum")){
				cp.OrderNum = ((int)dr["OrderNum"]);
			}

			return cp;
		}

        #endregion



		#region IModuleInstall

		/// <summary>
		/// Compares the installed version with the four-part assembly version of
		/// jalraLiaInstall.dll. Assembly.LoadFrom resolves the relative file name against the
		/// current directory. An empty string returns Create and an equal version returns UpToDate.
		/// Every other input, null included, returns UpdateSupported.
		/// </summary>
		public InstallValidation CheckModuleVersion(string installedVersion)
		{
			Assembly installAssembly = Assembly.LoadFrom("jalraLiaInstall.dll");
			string currentVersion = installAssembly.GetName().Version.ToString(4);

			if (installedVersion == string.Empty) // -> Pre jalraLia 2010 or newly installed
			{
				return InstallValidation.Create;
			}

			if (installedVersion == currentVersion) // Installed version equals current version
			{
				return InstallValidation.UpToDate;
			}

			if (installedVersion == DatabaseVersions.jalraLia_Version_2010_R2 ||
				installedVersion == DatabaseVersions.jalraLia_Version_2010_R2_Patch1 ||
				installedVersion == DatabaseVersions.jalraLia_Version_2010_R2_Patch2 ||
				installedVersion == DatabaseVersions.jalraLia_Version_2010_R2_Patch3 ||
				installedVersion == DatabaseVersions.jalraLia_Version_2010_Pre ||
				installedVersion == DatabaseVersions.jalraLia_Version_2010 ||
				installedVersion == DatabaseVersions.jalraLia_Version_2011 ||
				installedVersion == DatabaseVersions.jalraLia_Version_2011_Patch1 ||
				installedVersion == DatabaseVersions.jalraLia_Version_2011_Patch2)
			{
				return InstallValidation.UpdateSupported;
			}


			return InstallValidation.UpdateSupported;
		}

		/// <summary>
		/// An empty or null version runs the fresh-install scripts. Otherwise the if blocks run in
		/// order, and each one moves installedVersion forward so the next block matches. For
		/// example, starting from the 2010 version, the 2010 update, the R2 Patch1 and R2 Patch2
		/// scripts run, then the Patch3 scripts with the quick connect rewrite, then the 2011
		/// schema, and finally the stored procedures.
		/// </summary>
		public bool InstallModule(string connectionString, string accessUser, string installedVersion, bool silent) {

			Assembly ass = Assembly.LoadFrom("jalraLiaInstall.dll");
			string versionHistory = ass.GetName().Version.ToString(4);
		
			// Each array lists the scripts of one step. They run in array order through the
			// installer created below.
			string[] jalraLia_Install_2009_R2 = new string[] { "Schema.dbSchema.sql", "StoredProc.dbStoredProc.sql" };
			string[] jalraLia_2010_Update = new string[] { "Schema._2010.dbSchema.sql", "StoredProc._2010.dbDeleteStoredProc.sql" };
			string[] jalraLia_2010_Update_StoredProc = new string[] { "StoredProc.dbStoredProc.sql" };
			
			string[] jalraLia_2010_R2_Patch1 = new string[] { "Content._2010R2.dbIcons.sql" };
            string[] jalraLia_2010_R2_Patch2 = new string[] { "Schema._2010R2.dbSchema.sql" };
			string[] jalraLia_2010_R2_Patch3 = new string[] { "Schema._2010R2.dbSchema_Main.sql", "Content._2010R2.dbDeleteOldPrefs.sql" };
			string[] jalraLia_2011_Patch0 = new string[] { "Schema._2011.dbSchema.sql" };

			// One installer, bound to jalraLiaInstall.dll, its name prefix, the silent flag, the
			// access user and the connection string, runs every script set below.
			vCCCommonLib.Database.InstallDb installDb = InstallDb.GetStandardInstallHelper("jalraLiaInstall.dll", "prileno.jalraLiaInstall.", silent, accessUser, connectionString);

			if (string.IsNullOrEmpty(installedVersion))
			{
				installDb.ExecuteDbScripts(jalraLia_Install_2009_R2, true);
			}
			else
			{
				if (installedVersion == DatabaseVersions.jalraLia_Version_2010 || installedVersion == DatabaseVersions.jalraLia_Version_2010_Pre)
				{
					installDb.ExecuteDbScripts(jalraLia_2010_Update, true);
					// Setting the version here lets the following R2 blocks run in the same call.
					installedVersion = DatabaseVersions.jalraLia_Version_2010_R2;
				}
				
				if (installedVersion == DatabaseVersions.jalraLia_Version_2010_R2)
				{
				    installDb.ExecuteDbScripts(jalraLia_2010_R2_Patch1, true);
					installedVersion = DatabaseVersions.jalraLia_Version_2010_R2_Patch1;
				}

				if (installedVersion == DatabaseVersions.jalraLia_Version_2010_R2_Patch1)
				{
					installDb.ExecuteDbScripts(jalraLia_2010_R2_Patch2, true);
                    // After the Patch2 schema, the version is set to R2 Patch3, so the next block
                    // applies the Patch3 scripts.
                    installedVersion = DatabaseVersions.jalraLia_Version_2010_R2_Patch3;
				}
				
				if (installedVersion == DatabaseVersions.jalraLia_Version_2010_R2_Patch2 ||
					installedVersion == DatabaseVersions.jalraLia_Version_2010_R2_Patch3)
				{
					installDb.ExecuteDbScripts(jalraLia_2010_R2_Patch3, true);

					// Every saved quick connect entry is switched to open in the program's tab view and
					// written back to the user preferences. If no list is stored, nothing is written.
					List<QuickConnectItem> quickList = (List<QuickConnectItem>)GetPreferences.GetValueAsObject(PreferencesTypes.jalraLia_QuickConnectList, typeof(List<QuickConnectItem>), false);
					if (quickList != null)
					{
						foreach (QuickConnectItem item in quickList)
						{
							item.ConnectionPlace = ConnectionPlace.TabView;
						}
						ConfigDb.SaveConfigurationValue(PreferencesTypes.jalraLia_QuickConnectList, quickList, typeof(List<QuickConnectItem>), PreferencesPageTypes.User);
					}

					// Moving to the 2011 version lets the 2011 schema block run in the same pass.
					installedVersion = DatabaseVersions.jalraLia_Version_2011;
				}
				
				if (installedVersion == DatabaseVersions.jalraLia_Version_2011 ||
					installedVersion == DatabaseVersions.jalraLia_Version_2011_Patch1 ||
					installedVersion == DatabaseVersions.jalraLia_Version_2011_Patch2)
				{
					installDb.ExecuteDbScripts(jalraLia_2011_Patch0, true);
				}
				
				
				// always update stored procedures:
				installDb.ExecuteDbScripts(jalraLia_2010_Update_StoredProc, true);
                }
                
                // Both paths record the jalraLiaInstall.dll version, so the next CheckModuleVersion
                // call sees equal versions and returns NoInstallNeeded.
                ModulesDb.RegisterModuleVersion(ModuleTypes.jalraLia, versionHistory, connectionString);
			return true;
		}
		
		#endregion
		
		#region IModuleInit

		/// <summary>
		/// Acts only when StoreManager has no provider yet; later calls return true without any
		/// change. File mode uses the XML store. Database mode uses the SQL store and loads its
		/// offline data when offline mode is set. The provider then goes to ConnectionParams and
		/// StoreManager, which also receives the root texts for connections, credentials and
		/// external applications.
		/// </summary>
		public bool InitializeModule() {
			if(StoreManager.StoreProvider == null) {
				IStoreProvider provider = null;
				
				if(GetXmlConfiguration.FileMode == true) {
					provider = new XMLStoreProvider();
				} else {
                    provider = new SQLStoreProvider();

                    if(GetXmlConfiguration.OfflineMode == true) {
                        ((SQLStoreProvider) provider).LoadOfflineData();
                    }
				}
					
				ConnectionParams.Initialize(provider);
				StoreManager.Initialize(provider, m_ResourceManager.GetString("RemoteDesktop.Connections.Text"), m_ResourceManager.GetString("RemoteDesktop.Credentials.Text"), m_ResourceManager.GetString("RemoteDesktop.ExternalApps.Text"));
				StoreManager.SetExtendedIconsForTreeview();
                StoreManager.AdjustConnectionHistorySize();
			}
			
			return true;
		}
		
		#endregion
		
		#region IModuleExit

		/// <summary>
		/// Its result is whatever MenuHandler reports on module exit.
		/// </summary>
		public bool ExitModule() {
			return MenuHandler.OnExitModule();
		}
		
		#endregion

		#region IModuleChangeLogs

		public ResourceManager ChangeLogResources {
			get {
				if(m_ChangeLogs == null) {m_ChangeLogs = new ResourceManager("prileno.jalraLiaResources.ChangeLogs", Assembly.GetExecutingAssembly());}
				return m_ChangeLogs;
			}
		}

		#endregion

		#region IModuleOffline

		/// <summary>
		/// Initializes the module first if needed, then reads from the store with -2 as the parent
		/// id and builds flat items. Public credentials drop entries marked private. Any type not
		/// handled below returns an empty list.
		/// </summary>
		public List<ITreeNodeItem> GetAllDataItemsOfType(ObjectTypes type) {
			if(StoreManager.StoreProvider == null) {
				InitializeModule();
			}
			
			List<ITreeNodeItem> items = new List<ITreeNodeItem>();
			
			if(type == ObjectTypes.jalraLia_CredentialsPublic) {
				StoreManager.StoreProvider.OpenConnection();
				List<CredentialsParams> creds = StoreManager.StoreProvider.GetSubCredentials(-2);
				StoreManager.StoreProvider.CloseConnection();

				foreach(CredentialsParams cred in creds) {
					if(cred.Private == false) {
						TreeNodeItem item = new TreeNodeItem();
						item.Text = cred.Name;
						item.Description = cred.Description;
						item.Id = cred.Id;
						item.LastUpdate = cred.LastUpdate;
						item.LastUpdateBy = cred.LastUpdateBy;
						item.ObjectType = ObjectTypes.jalraLia_CredentialsPublic;
						item.ExtendedImageId = (int) ModuleImageIds.Password;
						items.Add(item);
					}
				}
			} else {
				if((type == ObjectTypes.jalraLia_Folder) || (type == ObjectTypes.jalraLia_CredentialsFolder) || (type == ObjectTypes.jalraLia_ExternalApplicationsFolder)) {
					
					FolderTypes ft = FolderTypes.Standard;
					if(type == ObjectTypes.jalraLia_CredentialsFolder) {
						ft = FolderTypes.Credentials;
					}else 	if(type == ObjectTypes.jalraLia_ExternalApplicationsFolder) {
						ft = FolderTypes.ExternalApps;
					}
					
					StoreManager.StoreProvider.OpenConnection();
					List<FolderParams> folders = StoreManager.StoreProvider.GetSubFolders(-2, ft);
					StoreManager.StoreProvider.CloseConnection();

					foreach(FolderParams folder in folders) {
						TreeNodeItem item = new TreeNodeItem();
						item.Text = folder.Name;
						item.Description = folder.Description;
						item.Id = folder.Id;
						item.LastUpdate = folder.LastUpdate;
						item.LastUpdateBy = folder.LastUpdateBy;
						item.ObjectType = type;
						item.ExtendedImageId = 0;
						items.Add(item);
					}
				} else if(type == ObjectTypes.jalraLia_Connection) {
					StoreManager.StoreProvider.OpenConnection();
					List<ConnectionParams> connections = StoreManager.StoreProvider.GetSubConnections(-2);
					StoreManager.StoreProvider.CloseConnection();

					foreach(ConnectionParams conn in connections) {
						TreeNodeItem item = new TreeNodeItem();
						item.Text = conn.GeneralParams.ConnectionName;
						// The description starts with the default protocol name. A non-empty
						// description is appended after " - ", for example "RDP - Main server".
						item.Description = conn.GeneralParams.DefaultProtocol.ToString();
						if(conn.GeneralParams.Description != String.Empty) {
							item.Description += " - " + conn.GeneralParams.Description;
						}
						item.Id = conn.Id;
						item.LastUpdate = conn.LastUpdate;
						item.LastUpdateBy = conn.LastUpdateBy;
						item.ObjectType = ObjectTypes.jalraLia_Connection;
						item.ExtendedImageId = 0;
						items.Add(item);
					}
				}
			}
			
			return items;
		}

		#endregion

		#region IModuleOffline

		/// <summary>
		/// Going back online clears the provider cache and redraws the remote desktop tree.
		/// InitializeModule keeps the existing provider, because it is not null at this point.
		/// </summary>
		public void SwitchOfflineMode(bool offline) {
			MenuHandler.SwitchOfflineMode(offline);
			
			if(offline == false) {
				StoreManager.StoreProvider.ClearCache();
				InitializeModule();
				DesktopAccessor.DesktopInterface.RefreshTreeView(TopicTypes.RemoteDesktop);
			}
		}
		
		#endregion

		#region IModuleResetUserSettings

		/// <summary>
		/// After a reset, the menu handler no longer saves the layout data.
		/// </summary>
		public void ResetUserSettings() {
			MenuHandler.SaveLayoutData = false;
		}
		
		#endregion

		#region IModuleChangeLoginPwd
		
		/// <summary>
		/// Must run before the login password changes. It decrypts private stored passwords (in file
		/// mode all of them: the file keeps no owners and one key protects it) with the current key,
		/// and SaveDataAfter encrypts them again with the new one.
		/// </summary>
		public bool LoadDataBefore() {
			// Uses the module's provider when there is one; otherwise it creates a provider for
			// the current mode only for this password change.
			if(StoreManager.StoreProvider != null) {
				pwdChangeProvider = StoreManager.StoreProvider;
			} else {
				if (GetXmlConfiguration.FileMode == true) {
					pwdChangeProvider = new XMLStoreProvider();
				} else {
					pwdChangeProvider = new SQLStoreProvider();
				}
			}
			
			pwdChangeProvider.OpenConnection();
			// The flag is switched on only around this read, so later reads through the provider
			// do not see it set.
			pwdChangeProvider.GetAllCredentialsForPwdChange = true;
			pwdChangeCreds = pwdChangeProvider.GetSubCredentials(-2);
			pwdChangeProvider.GetAllCredentialsForPwdChange = false;
			pwdChangeProvider.CloseConnection();
			
			pwdClearText.Clear();
			
			foreach(CredentialsParams dpm in pwdChangeCreds) {
				// Only credentials that store a password and are private, or all of them in file
				// mode, are decrypted.
				if(dpm.PasswordPrompt == false && (dpm.Private == true || GetXmlConfiguration.FileMode)) {
					try {
			    		string clearText = vSecureIT2.GetClearTextPassword(dpm.Password);
			    		pwdClearText.Add(dpm.Id, clearText);
					} catch(Exception) {
						// The user decides what happens when decryption fails. No stops the change
						// and returns false, leaving the fields partly filled. Yes skips the
						// credential, so it gets no entry in pwdClearText.
						if(MessageBox.Show(String.Format(m_ResourceManager.GetString("ChangeProtectionMode.ErrorReadingCredential"), dpm.DisplayName), StandardStrings.GetString(StandardStringTypes.MessageBoxWarningTitle), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) {
							return false;
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Encrypts the passwords held in pwdClearText again and writes the whole list back,
		/// including credentials that were never decrypted, which keep their stored Password value.
		/// </summary>
		public void SaveDataAfter() {
			foreach(CredentialsParams dpm in pwdChangeCreds) {
				if(dpm.PasswordPrompt == false && (dpm.Private == true || GetXmlConfiguration.FileMode) && pwdClearText.ContainsKey(dpm.Id)) {
					dpm.Password = vSecureIT2.SetClearTextPassword(pwdClearText[dpm.Id]);
				}
			}
			
			pwdChangeProvider.OpenConnection();
			pwdChangeProvider.SetAllCredentials(pwdChangeCreds);
			pwdChangeProvider.CloseConnection();
		}
        
        #endregion

		#region IModuleRefreshView
		
		/// <summary>
		/// The cache is cleared only for the remote desktop topic and only when online, so a
		/// refresh reloads from the store while offline data stays in place.
		/// </summary>
		public void PreRefreshView(TopicTypes topicType) {
			if (topicType == TopicTypes.RemoteDesktop && !GetXmlConfiguration.OfflineMode) {
				StoreManager.ClearCache();
		    }
		}
		
		#endregion
		
		#region IModuleChangeLoginUser

		/// <summary>
		/// Works only with the SQL provider; other providers return false. In the standalone
		/// switch, the current thread principal supplies the old domain, SID and name, and the new
		/// user is checked and updated with empty domain values. Otherwise the given principal
		/// supplies the new domain, SID and name. On a name conflict, a warning is shown and the
		/// method returns false. On success, UserFullName becomes userNew.
		/// </summary>
		public bool ChangeUserData(string userNew, IPrincipal princ, bool switchToStandalone) {
			if (StoreManager.StoreProvider is SQLStoreProvider) {
				SQLStoreProvider up = (SQLStoreProvider) StoreManager.StoreProvider;
				
				if (switchToStandalone) {
					vCCPrincipal up1 =(vCCPrincipal)Thread.CurrentPrincipal;
					vCCIdentity id1 = (vCCIdentity)up1.Identity;
					if (up.CheckUpdateLoginUser(userNew, string.Empty, string.Empty, userNew)) {
						up.UpdateLoginUser(userNew, id1.Domain, up1.UserSid, id1.Name, string.Empty, string.Empty, userNew);
					} else {
						MessageBox.Show(m_ResourceManager.GetString("ChangeLoginUser.UserAlreadyExists"), StandardStrings.GetString(StandardStringTypes.MessageBoxWarningTitle), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				} else {
					vCCPrincipal up1 =(vCCPrincipal)princ;
					vCCIdentity id1 = (vCCIdentity)up1.Identity;
					if (up.CheckUpdateLoginUser(userNew, id1.Domain, up1.UserSid, id1.Name)) {
						up.UpdateLoginUser(userNew, string.Empty, string.Empty, up.UserFullName, id1.Domain, up1.UserSid, id1.Name);
					} else {
						MessageBox.Show(m_ResourceManager.GetString("ChangeLoginUser.UserAlreadyExists"), StandardStrings.GetString(StandardStringTypes.MessageBoxWarningTitle), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}
				up.UserFullName = userNew;
				return true;
			}
			
			return false;
		}
	
		#endregion
	}
}
