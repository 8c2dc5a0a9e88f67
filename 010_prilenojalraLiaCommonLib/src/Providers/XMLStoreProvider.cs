/*
 * Keeps connections, folders, credentials, external applications, history and icon data in one
 * in-memory XmlDocument that is loaded from a settings file and written back to it. OpenConnection
 * and CloseConnection are reference counted: the first open loads, decrypts or imports the file
 * and runs the version upgrade chain, and the last close writes the file if m_bNeedSave is set.
 * Every other public method expects an open connection and a loaded m_XmlDoc. Each item exists
 * twice, as an element in its own section and as an Item in IndexTable carrying Id, Type,
 * ParentItemId and OrderNum, and the Add, Set, Delete and Move methods keep both copies in step.
 * Reads check the CacheProvider cp first and fill it on a miss, and writes update the cache after
 * changing the document.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using prileno.vCCAPI;
using prileno.vCCAPI.Common;
using prileno.vCCAPI.Resources;
using prileno.jalraLiaCommonLib.Params;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCAPI.User;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.CommonLib.Helper;
using prileno.CommonLib.License;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Helper;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Database;
using prileno.vSIT;
using prileno.vSIT2;
using System.Resources;
using System.Reflection;
using System.Xml.Serialization;

namespace prileno.jalraLiaCommonLib.Providers
{
	/// <summary>
	/// Store provide to retrive and save data to XML files.
	/// </summary>
	public class XMLStoreProvider : IStoreProvider
	{
		/// <summary>
		/// Bit masks of the PerformanceFlags number in 1.5 files. A set bit disables the feature,
		/// so RestoreConnections_v15 turns each mask into a boolean that is true when the bit is
		/// clear.
		/// </summary>
		private const int TS_PERF_DISABLE_WALLPAPER = 1;
		private const int TS_PERF_DISABLE_FULLWINDOWDRAG = 2;
		private const int TS_PERF_DISABLE_THEMING = 8;
		/// <summary>
		/// Version stamped on new documents and the final step of the upgrade chain in
		/// OpenConnection. A loaded file whose Version cannot reach this value makes OpenConnection
		/// fail.
		/// </summary>
		private const string CONFIGVER = "4.1";

		/// <summary>
		/// Directory of the settings file. CloseConnection creates it before every write, so a path
		/// into a folder that does not exist yet still saves.
		/// </summary>
		private string m_SettingFolder;
		private string m_SettingFilePath;
		private string m_UserFullName;
		/// <summary>
		/// True when the provider reads or writes an export/import file rather than the user's
		/// settings. It changes the password encoding, skips the .bak copy and the upgrade prompt,
		/// lets the licence check cap connections and applications at 15, and leaves the user name
		/// empty.
		/// </summary>
		private bool m_ExportImport;
		/// <summary>
		/// When true, the file is read and written through CryptoHelper's password encryption, or
		/// imported from an .xml file. When false, it is plain XML.
		/// </summary>
		private bool m_Encrypt;
		/// <summary>
		/// Holds the whole configuration. It is null until the first OpenConnection, and it is set
		/// back to null on load failures, after an encrypted save and after Backup, which forces
		/// the next open to read the file again.
		/// </summary>
		private XmlDocument m_XmlDoc;
		/// <summary>
		/// Nesting depth of OpenConnection calls. Only the call that raises it from 0 loads the
		/// file, and only a close that finds it at 1 or lower saves.
		/// </summary>
		private int m_ConnCount;
		/// <summary>
		/// Dirty flag set by every method that changes the document. CloseConnection writes the
		/// file only when it is true, and OpenConnection clears it whenever it runs past the
		/// nesting check.
		/// </summary>
		private bool m_bNeedSave;
		/// <summary>
		/// These flags make each 15-item licence warning appear once per provider instance, while
		/// later adds keep returning -1 silently.
		/// </summary>
		private bool m_Only15ConnShown;
		private bool m_Only15AppsShown;
		/// <summary>
		/// When true, GetFolder returns null without a message for ids below 1, which covers the
		/// root folders 0, -1 and -2.
		/// </summary>
		public bool IgnoreErrorOnRootFolders;

		/// <summary>
		/// Key text passed by reference to CryptoHelper.mRemoteAuthenticate and then to
		/// mRemoteDecrypt for each imported password. OpenConnection puts this starting value back
		/// after an import, so every import starts from the same text.
		/// </summary>
		private string m_mRemoteSecret = "mR3m";
		/// <summary>
		/// When set, GetSubCredentials always re-reads the XML and returns every credential
		/// whatever parent was asked for.
		/// </summary>
		private bool m_GetAllCredentialsForPwdChange;
		public bool GetAllCredentialsForPwdChange
		{
			set{m_GetAllCredentialsForPwdChange = value;}
		}

		/// <summary>
		/// Cache of parsed params shared by all Get methods. The Add, Set and Delete methods push
		/// their changes into it, so later reads do not have to parse the XML again.
		/// </summary>
		private CacheProvider cp = null;
		public CacheProvider CacheProvider
		{
			get { return cp; }
		}

		/// <summary>
		/// Constructor of XMLProvider.
		/// </summary>
		public XMLStoreProvider()
		{
			// Settings-file mode with no encryption, using the path from GetXmlConfiguration. The
			// lower-cased user name set here is stamped into every LastUpdateBy written by this
			// instance.
			m_SettingFilePath = GetXmlConfiguration.SettingsFilePath;
			m_SettingFolder = Files.GetDirectoryFromPath(m_SettingFilePath);
			m_ExportImport = false;
			m_Encrypt = false;
			m_UserFullName = vCCUser.GetUserIdentity().FullName.ToLower();
			cp = new CacheProvider();
		}

		/// <summary>
		/// Constructor of XMLProvider.
		/// </summary>
		public XMLStoreProvider(string settingFilePath, bool exportImport, bool encrypt)
		{
			// Used for explicit files such as exports, imports and encrypted settings. In
			// export/import mode the user name is empty, so items written here carry an empty
			// LastUpdateBy.
			m_SettingFolder = new FileInfo(settingFilePath).Directory.FullName;
			m_SettingFilePath = settingFilePath;
			m_ExportImport = exportImport;
			m_Encrypt = encrypt;
			m_UserFullName = exportImport ? "" : vCCUser.GetUserIdentity().FullName.ToLower();
			cp = new CacheProvider();
		}

		/// <summary>
		/// Clear the cache.
		/// </summary>
		public void ClearCache()
		{
			// Drops every cached entry, so the next Get call parses the XML again.
			cp.ClearCache();
		}

		/// <summary>
		/// Add new attribute to an item.
		/// </summary>
		/// <param name="parent">Parent xml node.</param>
		/// <param name="attribName">Attribute name.</param>
		/// <param name="value">Value.</param>
		private void AddNewAttribute(XmlNode parent, string attribName, string value)
		{
			// The attribute is created through m_XmlDoc, so this method and AddNewElement only
			// work on nodes that belong to the loaded document.
			XmlAttribute attrib = m_XmlDoc.CreateAttribute(attribName);
			attrib.Value = value;
			parent.Attributes.Append(attrib);
		}

		/// <summary>
		/// Add new element to an item.
		/// </summary>
		/// <param name="parent">Parent xml node.</param>
		/// <param name="elemName">Element name.</param>
		/// <param name="text">Text of element.</param>
		private void AddNewElement(XmlNode parent, string elemName, string text)
		{
			// Always appends a new child, even if one with the same name already exists. Calling
			// it twice for a field leaves two elements, and GetElementText reads the first one.
			XmlElement elem = m_XmlDoc.CreateElement(elemName);
			elem.AppendChild((XmlNode)m_XmlDoc.CreateTextNode(text));
			parent.AppendChild((XmlNode)elem);
		}

		/// <summary>
		/// Get text from an element of an item.
		/// </summary>
		/// <param name="parent">Parent xml node.</param>
		/// <param name="elemName">Name of element.</param>
		/// <returns>Text of element.</returns>
		private string GetElementText(XmlNode parent, string elemName)
		{
			// The text() step makes a missing element and an empty element both return "". Callers
			// treat that as absent, for example the IsNullOrEmpty checks in
			// GetConnectionFromXmlNode. A null parent throws.
			XmlNode elem = parent.SelectSingleNode(elemName + "/text()");
			if (elem == null)
				return "";
			else
				return elem.Value;
		}

		private bool ExistElement(XmlNode parent, string elemName)
		{
			// True only when the element exists and has a text node, so an empty element such as
			// <CredId/> counts as missing.
			XmlNode elem = parent.SelectSingleNode(elemName + "/text()");
			return (elem != null);
		}

		/// <summary>
		/// Set text of an existing element.
		/// </summary>
		/// <param name="parent">Parent xml node.</param>
		/// <param name="elemName">Name of xml node.</param>
		/// <param name="text">Text for the element.</param>
		private void SetElementText(XmlNode parent, string elemName, string text)
		{
			// Only existing elements are updated and a missing one is skipped silently, so the Set
			// methods cannot add fields that older nodes lack. An empty element gets a new text
			// node, because it has no text() child whose value could be changed.
			XmlNode elem = parent[elemName];
			if (elem != null)
			{
				XmlNode textNode = parent.SelectSingleNode(elemName + "/text()");
				if (textNode == null)
					elem.AppendChild((XmlNode)m_XmlDoc.CreateTextNode(text));
				else
					textNode.Value = text;
			}
		}

		/// <summary>
		/// Gets the next order num inside a parent node.
		/// </summary>
		/// <param name="parentItemId">Id of the parent item.</param>
		/// <param name="type">Type of item.</param>
		/// <returns>Next order num.</returns>
		private int GetNextOrderNum(int parentItemId, String type)
		{
			// Returns the highest OrderNum among siblings with the same parent and Type, plus one.
			// For example, siblings at 1, 4 and 2 give 5, and no siblings give 1. Items of other
			// types under the same parent are not counted.
			XmlNodeList itemList = m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@ParentItemId=\"" + XmlConvert.ToString(parentItemId) + "\" and @Type=\"" + type + "\"]");

			int iTemp = 0;
			int currOrderNum;
			foreach (XmlNode currItem in itemList)
			{
				currOrderNum = XmlConvert.ToInt32(currItem.Attributes["OrderNum"].Value);
				if (currOrderNum > iTemp)
					iTemp = currOrderNum;
			}

			return ++iTemp;
		}

		/// <summary>
		/// Gets the next item id from all items.
		/// </summary>
		/// <returns>Next id of item.</returns>
		private int GetNextItemID()
		{
			// Returns the highest Id in IndexTable plus one: ids 1, 7 and 3 give 8, and an empty
			// table gives 1. The root folders 0, -1 and -2 and the default connection -1 have no
			// IndexTable entries, so they never raise this value.
			XmlNodeList itemList = m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item");

			int iTemp = 0;
			int currItemId;
			foreach (XmlNode currItem in itemList)
			{
				currItemId = XmlConvert.ToInt32(currItem.Attributes["Id"].Value);
				if (currItemId > iTemp)
					iTemp = currItemId;
			}

			return ++iTemp;
		}

		/// <summary>
		/// Correct Credentials ids of folders and connections.
		/// </summary>
		/// <param name="credentialsId">Id of deleted Credentials entry.</param>
		private void CorrectCredentialsIds(int credentialsId)
		{
			// Every reference to the deleted credential is reset to 0: folder and connection
			// CredId, connection TSGCredId and connection VNCProxyCredId. Matching compares the
			// element text with the id written by XmlConvert.
			XmlNodeList itemList = m_XmlDoc.DocumentElement["Folders"].SelectNodes("Folder[CredId=\"" + XmlConvert.ToString(credentialsId) + "\"]");
			foreach (XmlNode item in itemList)
				SetElementText(item, "CredId", XmlConvert.ToString(0));

			itemList = m_XmlDoc.DocumentElement["Connections"].SelectNodes("Connection[CredId=\"" + XmlConvert.ToString(credentialsId) + "\"]");
			foreach (XmlNode item in itemList)
				SetElementText(item, "CredId", XmlConvert.ToString(0));
			
			itemList = m_XmlDoc.DocumentElement["Connections"].SelectNodes("Connection[TSGCredId=\"" + XmlConvert.ToString(credentialsId) + "\"]");
			foreach (XmlNode item in itemList)
				SetElementText(item, "TSGCredId", XmlConvert.ToString(0));

			itemList = m_XmlDoc.DocumentElement["Connections"].SelectNodes("Connection[VNCProxyCredId=\"" + XmlConvert.ToString(credentialsId) + "\"]");
			foreach (XmlNode item in itemList)
				SetElementText(item, "VNCProxyCredId", XmlConvert.ToString(0));
		}

		/// <summary>
		/// Correct connection history.
		/// </summary>
		/// <param name="connectionId">Id of deleted connection.</param>
		private void CorrectHistory(int connectionId)
		{
			// Removes every History entry carrying the deleted connection's id. Entries are
			// matched on the Id attribute only, so the copied server and connection names play no
			// part.
			XmlNodeList itemList = m_XmlDoc.DocumentElement["History"].SelectNodes("Item[@Id=\"" + XmlConvert.ToString(connectionId) + "\"]");
			foreach (XmlNode item in itemList)
			{
				m_XmlDoc.DocumentElement["History"].RemoveChild(item);
			}
		}

		/// <summary>
		/// Create the the root element in the XML Document.
		/// </summary>
		private void CreateRootElem()
		{
			// The declaration names utf-16, and XmlDocument.Save to a path takes its encoding from
			// this declaration.
			m_XmlDoc.AppendChild((XmlNode)m_XmlDoc.CreateXmlDeclaration("1.0", "utf-16", null));
			// Builds an empty jalraLiaConfig at the current version. Imported documents built on
			// it therefore pass the upgrade chain in OpenConnection without any step running.
			XmlElement rootElem = m_XmlDoc.CreateElement("jalraLiaConfig");
			AddNewAttribute(rootElem, "Version", CONFIGVER);

			// These are the sections that the Add, history and lookup code index directly with
			// DocumentElement[...]. That code throws a NullReferenceException if one of them is
			// absent.
			rootElem.AppendChild((XmlNode)m_XmlDoc.CreateElement("Credentials"));
			rootElem.AppendChild((XmlNode)m_XmlDoc.CreateElement("Connections"));
			rootElem.AppendChild((XmlNode)m_XmlDoc.CreateElement("Folders"));
			rootElem.AppendChild((XmlNode)m_XmlDoc.CreateElement("IndexTable"));
			rootElem.AppendChild((XmlNode)m_XmlDoc.CreateElement("History"));
			rootElem.AppendChild((XmlNode)m_XmlDoc.CreateElement("ExternalApps"));

			m_XmlDoc.AppendChild((XmlNode)rootElem);
		}

		private void MigrateSettingsFileWarning(ref bool showUpgradeWarning, bool exportImport)
		{
			// Asks once per open before upgrading the user's own settings file, while
			// export/import files are upgraded silently. Answering No clears the stored settings
			// path and asks the desktop to restart without saving the current connection.
			if (!exportImport && showUpgradeWarning)
			{
				if (MessageBox.Show(string.Format(Properties.Resources.UpgradeSettingsFile_Question, m_SettingFilePath),
					ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
				{
					ProfileData.SetValue(ProfileKeys.SettingsPath, string.Empty);
					DesktopAccessor.DesktopInterface.SaveCurrentConnection = false;
					DesktopAccessor.DesktopInterface.RestartApplication();
				}
				// Cleared after the first prompt, so a file several versions behind, such as 2.0,
				// is asked about only once while still running all five upgrade steps.
				showUpgradeWarning = false;
			}
		}

		/// <summary>
		/// Open a connection to the XML file.
		/// </summary>
		/// <returns>Result from opening.</returns>
		public SPResult OpenConnection()
		{
			// Nested open: the document is already loaded, so only the depth grows and the dirty
			// flag keeps its value.
			if (m_ConnCount > 0)
			{
				m_ConnCount++;
				return SPResult.Ok;
			}

			try
			{
				// Reset on each outermost open, so only changes made during this open period make
				// CloseConnection write.
				m_bNeedSave = false;

				// A document kept from an earlier plain-mode open is reused without reading the
				// file again. Encrypted mode sets m_XmlDoc to null on close, so it always reloads.
				if (m_XmlDoc == null)
				{
					m_XmlDoc = new XmlDocument();
					FileInfo settingFile = new FileInfo(m_SettingFilePath);

					if (settingFile.Exists)
					{
						// Encrypted mode has two inputs. A file whose extension is exactly ".xml"
						// is an import whose root must be Connections, and any other extension is
						// a password-encrypted native file.
						if (m_Encrypt)
						{
							XmlDocument encXmlDoc = new XmlDocument();
							if (settingFile.Extension == ".xml")
							{
								encXmlDoc.Load(m_SettingFilePath);

								// Only a Connections root is imported. For any other root m_XmlDoc
								// stays an empty document, so reading its Version below throws and
								// the outer catch returns Fail.
								if (encXmlDoc.DocumentElement.Name == "Connections")
								{
									double dConfVersion = 0;
									// ConfVersion is parsed with the invariant culture so that a
									// value like "2.6" reads the same under any locale. A missing
									// attribute counts as 0, which skips authentication.
									if (encXmlDoc.DocumentElement.HasAttribute("ConfVersion"))
										dConfVersion = Convert.ToDouble(encXmlDoc.DocumentElement.Attributes["ConfVersion"].Value, System.Globalization.CultureInfo.InvariantCulture);
									// Files above 1.3 carry a Protected attribute that
									// mRemoteAuthenticate checks, and it may update
									// m_mRemoteSecret through the ref parameter. A failure returns
									// its result and leaves no document.
									if (dConfVersion > 1.3)
									{
										SPResult res = CryptoHelper.mRemoteAuthenticate(encXmlDoc.DocumentElement.Attributes["Protected"].Value, ref m_mRemoteSecret);
										if (res != SPResult.Ok)
										{
											m_XmlDoc = null;
											return res;
										}
									}

									// The import is built into a fresh native document: first the
									// root elements, then root folders, folders, connections and
									// credentials copied from encXmlDoc.
									CreateRootElem();
									Restore_mRemote(encXmlDoc);
									// Restores the starting key text, so a later import in the
									// same process begins from the same value.
									m_mRemoteSecret = "mR3m";
								}
							}
							else
							{
								// A failed decryption, such as a wrong password, returns
								// CryptoHelper's result unchanged and leaves m_XmlDoc null, so the
								// next open tries again.
								SPResult result = CryptoHelper.DecryptWithPassword(m_SettingFilePath, encXmlDoc);

								if (result != SPResult.Ok)
								{
									m_XmlDoc = null;
									return result;
								}

								// Older configuration files have a different root name. They are
								// rebuilt into a fresh jalraLiaConfig document instead of being
								// upgraded in place.
								if (encXmlDoc.DocumentElement.Name == "jalraLiaConfigurationFile") // old configuration file
								{
									CreateRootElem();
									Restore_v15(encXmlDoc);
								}
								else if (encXmlDoc.DocumentElement.Name == "jalraLiaConfig")
								{
									// A decrypted native document replaces the empty one and goes
									// through the version chain below like a plain file.
									m_XmlDoc = encXmlDoc;
								}
								else
								{
									// Any other root is rejected with Fail and no message. The
									// caller decides what to report.
									m_XmlDoc = null;
									return SPResult.Fail;
								}
							}
						}
						else
						{
							// Plain mode loads the file as it is. After a successful load of the
							// user's settings, the file is copied to a .bak beside it, overwriting
							// the previous copy, so the .bak always holds the last file that
							// parsed.
							try
							{
								m_XmlDoc.Load(m_SettingFilePath);

								if (!m_ExportImport)
								{
									try
									{
										File.Copy(m_SettingFilePath, m_SettingFilePath + ".bak", true);
									}
									catch (Exception ex)
									{
										MessageHandler.ShowMessage("Backup file could not be created", MessageTypes.Error, ex, true, true);
									}
								}
							}
							catch (Exception ex)
							{
								// Export/import files that fail to parse return Fail_FileFormat
								// without a dialog.
								if (m_ExportImport)
									return SPResult.Fail_FileFormat;

								// For the user's settings, Yes restores from the .bak copy and
								// loads it; if that load also fails, the outer catch returns Fail.
								// No starts an empty document marked for save, which replaces the
								// unreadable file on close.
								if (MessageHandler.ShowMessage(Properties.Resources.MessageBox_BadSettingsFile_Warning, MessageTypes.Warning, "", ex, true, MessageBoxButtons.YesNo) == DialogResult.Yes)
								{
									File.Copy(m_SettingFilePath + ".bak", m_SettingFilePath, true);
									m_XmlDoc.Load(m_SettingFilePath);
								}
								else
								{
									m_XmlDoc = new XmlDocument();
									CreateRootElem();
									m_bNeedSave = true;
								}
							}
						}

						// A document without a Version attribute throws here, and the outer catch
						// returns Fail.
						string version = m_XmlDoc.DocumentElement.Attributes["Version"].Value;
						bool showUpgradeWarning = true;

						// Each step sets version to the next value, so the blocks run in sequence
						// from the file's version up to CONFIGVER. For example, "3.0" runs
						// Upgradev30to35, Upgradev35To40 and Upgradev40ToCurrent. Upgraded
						// settings files are marked for save, while export/import files are
						// upgraded only in memory.
						if (version == "2.0")
						{
							MigrateSettingsFileWarning(ref showUpgradeWarning, m_ExportImport);
							Upgradev20tov25();
							version = "2.5";
							if (!m_ExportImport)
								m_bNeedSave = true;
						}

						if (version == "2.5")
						{
							MigrateSettingsFileWarning(ref showUpgradeWarning, m_ExportImport);
							Upgradev25tov30();
							version = "3.0";
							if (!m_ExportImport)
								m_bNeedSave = true;
						}

						if (version == "3.0")
						{
							MigrateSettingsFileWarning(ref showUpgradeWarning, m_ExportImport);
							Upgradev30to35();
							version = "3.5";
							if (!m_ExportImport)
								m_bNeedSave = true;
						}

						if (version == "3.5")
						{
							MigrateSettingsFileWarning(ref showUpgradeWarning, m_ExportImport);
							Upgradev35To40();
							version = "4.0";
							if (!m_ExportImport)
								m_bNeedSave = true;
						}

						if (version == "4.0")
						{
							MigrateSettingsFileWarning(ref showUpgradeWarning, m_ExportImport);
							Upgradev40ToCurrent();
							version = CONFIGVER;
							if (!m_ExportImport)
								m_bNeedSave = true;
						}

						// Any version outside the chain, such as "1.0" or a newer "5.0", is
						// refused with Fail and no document.
						if (version != CONFIGVER)
						{
							m_XmlDoc = null;
							return SPResult.Fail;
						}
					}
					else
					{
						// There is no settings file yet, so an empty current-version document is
						// started and written on close.
						CreateRootElem();
						m_bNeedSave = true;
					}
				}
				// Incremented only on success, so a failed open leaves the depth at 0 and the next
				// call tries a full load again.
				m_ConnCount++;
			}
			catch (Exception ex)
			{
				// Any other error, including failures inside the upgrade steps or the import,
				// shows a message and fails with no document.
				MessageHandler.ShowMessage("Error open connection to xml file", MessageTypes.Error, ex, true, true);
				m_XmlDoc = null;
				return SPResult.Fail;
			}

			return SPResult.Ok;
		}

		/// <summary>
		/// Close the connection to the XML file.
		/// </summary>
		/// <returns>Result from closing.</returns>
		public SPResult CloseConnection()
		{
			// Inner close: only the depth drops, and nothing is saved until the outermost close.
			if (m_ConnCount > 1)
			{
				m_ConnCount--;
				return SPResult.Ok;
			}

			// Calls that find the depth at 0 or 1 both reach this point, so an extra close still
			// saves if the document is dirty.
			if (m_bNeedSave)
			{
				if (m_Encrypt)
				{
					// The folder is created first because the settings path may point into a
					// directory that does not exist yet.
					Directory.CreateDirectory(m_SettingFolder);
					SPResult result = CryptoHelper.EncryptWithPassword(m_XmlDoc, m_SettingFilePath);
					// On an encryption failure, the depth and document are left as they are and
					// CryptoHelper's result is returned.
					if (result != SPResult.Ok)
						return result;
					// Dropping the document forces the next OpenConnection to decrypt the file
					// again instead of reusing memory.
					m_XmlDoc = null;
				}
				else
				{
					Directory.CreateDirectory(m_SettingFolder);
					m_XmlDoc.Save(m_SettingFilePath);
				}
			}

			// m_bNeedSave is not cleared here. OpenConnection clears it on the next outermost
			// open.
			m_ConnCount = 0;
			return SPResult.Ok;
		}

		/// <summary>
		/// Backup settings to a file.
		/// </summary>
		/// <param name="fileName">File to write.</param>
		/// <returns>Result from writing the settings file.</returns>
		public SPResult Backup(string fileName)
		{
			try
			{
				OpenConnection();
				// In the settings file, passwords are Base64 of the vSecureIT2 byte form. The
				// backup rewrites each one into vSecureIT2.Encrypt text, the form that
				// export/import providers read back in GetCredentials.
				XmlNodeList credentialsNodes = m_XmlDoc.DocumentElement["Credentials"].SelectNodes("Credential[Password]");
				foreach (XmlNode credNode in credentialsNodes)
				{
					SetElementText(credNode, "Password", vSecureIT2.Encrypt(vSecureIT2.GetClearTextPassword(Convert.FromBase64String(GetElementText(credNode, "Password")))));
				}
				// Written with password encryption to fileName, whatever m_Encrypt says.
				SPResult result = CryptoHelper.EncryptWithPassword(m_XmlDoc, fileName);
				// The in-memory passwords are now in the backup format. Clearing the flag keeps
				// CloseConnection from writing them to the settings file, and dropping the
				// document makes the next open read the original file.
				m_bNeedSave = false;
				CloseConnection();
				m_XmlDoc = null;
				return result;
			}
			catch (Exception ex)
			{
				MessageHandler.ShowMessage(Properties.Resources.MessageBox_Backup_Error, MessageTypes.Error, ex, true, true);
				return SPResult.Fail;
			}
		}

		#region Migration Stuff
		/// <summary>
		/// Restore saved credentials from old 1.5 configuration file to the XML file.
		/// </summary>
		/// <param name="parentNode">XML node to restore from.</param>
		private void RestoreCredentials_v15(XmlNode parentNode, int parentId, Hashtable guids)
		{
			// Copies each 1.5 Credentials entry as a new private credential under parentId. It
			// records old Guid to new id in guids, which folder and connection restore use to
			// resolve credential references. A duplicate Guid makes Hashtable.Add throw, which
			// fails the whole open.
			XmlNodeList tempNodes = parentNode.SelectNodes("Credentials");
			CredentialsParams credParams;
			int currId;

			foreach (XmlNode oldCred in tempNodes)
			{
				credParams = new CredentialsParams();
				credParams.Name = oldCred.Attributes["Name"].Value;
				credParams.Description = GetElementText(oldCred, "Description");
				credParams.UserName = GetElementText(oldCred, "UserName");
				credParams.Domain = GetElementText(oldCred, "Domain");
				// PasswordPrompt must hold a value XmlConvert.ToBoolean accepts; an empty element
				// throws.
				credParams.PasswordPrompt = XmlConvert.ToBoolean(GetElementText(oldCred, "PasswordPrompt"));
				if (!credParams.PasswordPrompt)
				{
					// A Version attribute means the stored text is converted into the vSecureIT2
					// byte form. Without it, the text is already Base64 of that form and is only
					// decoded.
					if (oldCred.Attributes["Version"] != null) // Clear text Password
						credParams.Password = vSecureIT2.SetClearTextPassword(GetElementText(oldCred, "Password"));
					else // secIT <= 1.7 not supporting umlauts
						credParams.Password = Convert.FromBase64String(GetElementText(oldCred, "Password"));
				}
				credParams.Private = true;
				
				credParams.LastUpdate = DateTime.Now;
				credParams.LastUpdateBy = m_UserFullName;

				// AddNewCredential fills credParams.Id, ParentId and OrderNum and stores it in the
				// cache.
				currId = AddNewCredential(parentId, credParams);
				guids.Add(XmlConvert.ToGuid(oldCred.Attributes["Guid"].Value), currId);
			}
		}

		/// <summary>
		/// Restore saved xml folders from old 1.5 configuration file to the XML file from an XMLDocument
		/// </summary>
		/// <param name="parentNode">XML Document to restore.</param>
		private void RestoreFolders_v15(XmlNode parentNode, int parentId, Hashtable guids)
		{
			// Recursive. Each folder is added under parentId, then its own subfolders and
			// connections are restored under the new id, so ids are handed out depth-first in
			// document order.
			XmlNodeList tempNodes = parentNode.SelectNodes("Folder");
			FolderParams folderParams;
			Guid itemGuid;
			int currId;

			foreach (XmlNode oldFolder in tempNodes)
			{
				folderParams = new FolderParams();
				folderParams.Name = oldFolder.Attributes["Name"].Value;
				folderParams.Description = oldFolder.Attributes["Description"].Value;
				folderParams.CredentialsUsage = CredentialsUsage.Personal;
				// The Credentials attribute must parse as a Guid. A Guid not found in guids gives
				// CredentialsId 0.
				itemGuid = XmlConvert.ToGuid(oldFolder.Attributes["Credentials"].Value);
				folderParams.CredentialsId = guids.ContainsKey(itemGuid) ? (int)guids[itemGuid] : 0;
				folderParams.Sorted = oldFolder.Attributes["Sorted"] != null ?
					XmlConvert.ToBoolean(oldFolder.Attributes["Sorted"].Value) :
					false;
				folderParams.LastUpdate = DateTime.Now;
				folderParams.LastUpdateBy = m_UserFullName;

				currId = AddNewFolder(parentId, folderParams);
				RestoreFolders_v15(oldFolder, currId, guids);
				RestoreConnections_v15(oldFolder, currId, guids);
			}
		}

		/// <summary>
		/// Restore saved xml connections from old 1.5 configuration file to the XML file from an XMLDocument
		/// </summary>
		/// <param name="parentNode">XML Document to restore.</param>
		private void RestoreConnections_v15(XmlNode parentNode, int parentId, Hashtable guids)
		{
			// Turns each 1.5 connection into ConnectionParams with RDP as protocol and adds it
			// under parentId. Optional elements are read only when present; otherwise the
			// ConnectionParams defaults stay.
			XmlNodeList tempNodes = parentNode.SelectNodes("Connection");
			ConnectionParams connParams;
			Guid itemGuid;
			string strTemp;

			foreach (XmlNode oldConn in tempNodes)
			{
				connParams = new ConnectionParams();

				connParams.GeneralParams.ConnectionName = oldConn.Attributes["Name"].Value;
				connParams.GeneralParams.ServerName = oldConn.Attributes["ServerName"].Value;
				connParams.GeneralParams.Description = GetElementText(oldConn, "Description");
				connParams.GeneralParams.Private = false;

				if (oldConn.SelectSingleNode("Port") != null)
				{	// Port
					connParams.RDPParams.Port = GetElementText(oldConn, "Port");
				}
				connParams.RDPParams.Console = XmlConvert.ToBoolean(GetElementText(oldConn, "Console"));

				if (oldConn.SelectSingleNode("Clipboard") != null)
				{
					// Clipboard was stored as a number where 0 means enabled, so any other number
					// turns ClipBoard off.
					connParams.RDPParams.ClipBoard = (XmlConvert.ToInt32(GetElementText(oldConn, "Clipboard")) == 0);
				}
				connParams.RDPParams.Printer = XmlConvert.ToBoolean(GetElementText(oldConn, "Printer"));
				connParams.RDPParams.Serial = XmlConvert.ToBoolean(GetElementText(oldConn, "Serial"));
				connParams.RDPParams.LocalDrives = XmlConvert.ToBoolean(GetElementText(oldConn, "LocalDrives"));
				connParams.RDPParams.SmartCard = XmlConvert.ToBoolean(GetElementText(oldConn, "SmartCard"));
				// InheritCredentials true casts 1 and false casts 0 to CredentialsUsage.
				// Upgradev35To40 uses the same mapping for CredPlaces.
				connParams.SecurityParams.CredentialsUsage = (CredentialsUsage)(XmlConvert.ToBoolean(GetElementText(oldConn, "InheritCredentials")) ? 1 : 0);
				// The Credentials element must hold a Guid. Otherwise XmlConvert.ToGuid throws and
				// the whole import fails.
				itemGuid = XmlConvert.ToGuid(GetElementText(oldConn, "Credentials"));
				connParams.SecurityParams.CredentialsId = guids.ContainsKey(itemGuid) ? (int)guids[itemGuid] : 0;
				if (oldConn.SelectSingleNode("SeparateWindow") != null)
				{
					// When present, true gives FullScreen and false gives TabView; when absent,
					// the ConnectionParams default stays.
					connParams.GeneralParams.ConnectionPlace = (XmlConvert.ToBoolean(GetElementText(oldConn, "SeparateWindow")) ?
						ConnectionPlace.FullScreen :
						ConnectionPlace.TabView);
				}
				connParams.GeneralParams.AutoSize = XmlConvert.ToBoolean(GetElementText(oldConn, "AutoSize"));
				connParams.GeneralParams.ResolutionX = XmlConvert.ToInt32(GetElementText(oldConn, "ResolutionX"));
				connParams.GeneralParams.ResolutionY = XmlConvert.ToInt32(GetElementText(oldConn, "ResolutionY"));
				connParams.GeneralParams.DefaultProtocol = ConnectionProtocol.RDP;
				connParams.RDPParams.ColorDepth = (RDPColorDepth)XmlConvert.ToInt32(GetElementText(oldConn, "ColorDepth"));

				// Audio may hold the words true or false or a number. A number is cast straight to
				// RDPRemoteAudioPlayback.
				strTemp = GetElementText(oldConn, "Audio");
				if (strTemp == "true")
					connParams.RDPParams.RemoteAudioPlayback = RDPRemoteAudioPlayback.Redirect;
				else if (strTemp == "false")
					connParams.RDPParams.RemoteAudioPlayback = RDPRemoteAudioPlayback.Redirect;
				else
					connParams.RDPParams.RemoteAudioPlayback = (RDPRemoteAudioPlayback)XmlConvert.ToInt32(strTemp);

				// Recording has no 1.5 counterpart, so every restored connection gets DoNotRecord.
				connParams.RDPParams.RemoteAudioRecording = RDPRemoteAudioRecording.DoNotRecord;

				if (oldConn.SelectSingleNode("KeyboardMode") != null)
					connParams.RDPParams.KeyboardMode = (RDPKeyboardMode)XmlConvert.ToInt32(GetElementText(oldConn, "KeyboardMode"));
				
				if (oldConn.SelectSingleNode("PerformanceFlags") != null)
				{
					// Example: flags 9 have bits 1 and 8 set, so DesktopBackground and Themes are
					// false, and WindowDrag is true because bit 2 is clear.
					int performanceFlags = XmlConvert.ToInt32(GetElementText(oldConn, "PerformanceFlags"));
					connParams.RDPParams.DesktopBackground = ((performanceFlags & TS_PERF_DISABLE_WALLPAPER) == 0);
					connParams.RDPParams.WindowDrag = ((performanceFlags & TS_PERF_DISABLE_FULLWINDOWDRAG) == 0);
					connParams.RDPParams.Themes = ((performanceFlags & TS_PERF_DISABLE_THEMING) == 0);
				}

				if (oldConn.SelectSingleNode("BitmapCaching") != null)
					connParams.RDPParams.BitmapCaching = XmlConvert.ToBoolean(GetElementText(oldConn, "BitmapCaching"));

				connParams.LastUpdate = DateTime.Now;
				connParams.LastUpdateBy = m_UserFullName;

				// AddNewConnection assigns the id and parent. Under the licence cap in
				// export/import mode it returns -1 and the connection is not stored.
				AddNewConnection(parentId, connParams);
			}
		}

		/// <summary>
		/// Restore saved XML old 1.5 configuration file to the XML file from an XMLDocument
		/// </summary>
		/// <param name="restoredXmlDoc">XML Document to restore.</param>
		private void Restore_v15(XmlDocument restoredXmlDoc)
		{	
			// Maps each old credential Guid to its new item id. RestoreCredentials_v15 fills it,
			// and folder and connection restore read it, which is why credentials are restored
			// first.
			Hashtable guids = new Hashtable();
			// Root folder names come from resource strings in the jalraLiaResources assembly. If
			// Assembly.Load cannot find it, it throws and OpenConnection's catch turns that into
			// Fail.
			ResourceManager resManager = new ResourceManager("prileno.jalraLiaResources.ModulResources", Assembly.Load("jalraLiaResources"));

			FolderParams rootFolderParams = new FolderParams();
			rootFolderParams.Name = resManager.GetString("RemoteDesktop.Connections.Text");
			rootFolderParams.Description = restoredXmlDoc.DocumentElement["ConnectionsFolder"].Attributes["Description"].Value;

			XmlAttribute sortedAttribute = restoredXmlDoc.DocumentElement["ConnectionsFolder"].Attributes["Sorted"];
			rootFolderParams.Sorted = (sortedAttribute != null) ? XmlConvert.ToBoolean(sortedAttribute.Value) : false;
			rootFolderParams.CredentialsUsage = CredentialsUsage.Personal;
			rootFolderParams.LastUpdate = DateTime.Now;
			rootFolderParams.LastUpdateBy = m_UserFullName;
		
			FolderParams rootCredFolderParams = new FolderParams();
			rootCredFolderParams.Name = resManager.GetString("RemoteDesktop.Credentials.Text");

			XmlAttribute credFolderAttribute = restoredXmlDoc.DocumentElement["CredentialsFolder"].Attributes["Sorted"];
			rootCredFolderParams.Sorted = (credFolderAttribute != null) ? XmlConvert.ToBoolean(credFolderAttribute.Value) : false;
			rootCredFolderParams.LastUpdate = DateTime.Now;
			rootCredFolderParams.LastUpdateBy = m_UserFullName;

			FolderParams rootAppFolderParams = new FolderParams();
			rootAppFolderParams.Name = resManager.GetString("RemoteDesktop.ExternalApps.Text");
			rootAppFolderParams.LastUpdate = DateTime.Now;
			rootAppFolderParams.LastUpdateBy = m_UserFullName;

			// Root folders must exist before items are added, because SetFolder(0, …) below can
			// only update an existing Folder 0.
			CreateRootFolders(rootFolderParams, rootCredFolderParams, rootAppFolderParams);
		
			// Credentials, folders and connections from the old root all go under parent id 0.
			RestoreCredentials_v15(restoredXmlDoc.DocumentElement["CredentialsFolder"], 0, guids);
			RestoreFolders_v15(restoredXmlDoc.DocumentElement["ConnectionsFolder"], 0, guids);
			RestoreConnections_v15(restoredXmlDoc.DocumentElement["ConnectionsFolder"], 0, guids);

			// The root's credential Guid can only be resolved once guids is filled. The result is
			// written into Folder 0 through SetFolder, which also stamps the current time and
			// user.
			Guid rootCredGuid = XmlConvert.ToGuid(restoredXmlDoc.DocumentElement["ConnectionsFolder"].Attributes["Credentials"].Value);
			rootFolderParams.CredentialsId = guids.ContainsKey(rootCredGuid) ? (int)guids[rootCredGuid] : 0;
			SetFolder(0, rootFolderParams);
			// The imported document is left unmarked, so CloseConnection writes it only if later
			// changes set the flag.
			m_bNeedSave = false;
		
		}
		#endregion
		#region Upgrade

		/// <summary>
		/// Update the configuration to version 2.5.
		/// </summary>
		private void Upgradev20tov25()
		{
			// The attribute is changed first. OpenConnection tracks the chain in its own local
			// variable, so this value is only what gets saved.
			m_XmlDoc.DocumentElement.Attributes["Version"].Value = "2.5";

			// CredPlaces without InheritCred get false. Upgradev35To40 later reads that attribute
			// when turning CredPlaces into CredsUsage.
			XmlNodeList itemList = m_XmlDoc.DocumentElement["CredPlaces"].SelectNodes("CredPlace");
			foreach (XmlNode item in itemList)
			{
				if (item.Attributes["InheritCred"] == null)
					AddNewAttribute(item, "InheritCred", XmlConvert.ToString(false));
			}

			// A fresh ConnectionParams supplies the default for every field added to old
			// connections, so upgraded connections parse like new ones in
			// GetConnectionFromXmlNode.
			ConnectionParams defaultParams = new ConnectionParams();

			itemList = m_XmlDoc.DocumentElement["Connections"].SelectNodes("Connection");
			foreach (XmlNode item in itemList)
			{
				// jalraLia General
				AddNewElement(item, "Private", XmlConvert.ToString(false));
				// OwnerName and Private are added here and removed again by Upgradev35To40.
				AddNewElement(item, "OwnerName", m_UserFullName);
				AddNewElement(item, "DefaultProtocol", XmlConvert.ToString(0));

				// RDP Options
				AddNewElement(item, "SmartSizing", XmlConvert.ToString(defaultParams.RDPParams.SmartSizing));

				// RDP TSG
				AddNewElement(item, "TSGUsageMethod", XmlConvert.ToString((int)defaultParams.RDPAdvancedParams.TSGUsageMethod));
				AddNewElement(item, "TSGServerName", defaultParams.RDPAdvancedParams.TSGServerName);
				AddNewElement(item, "TSGBypass", XmlConvert.ToString(defaultParams.RDPAdvancedParams.TSGBypass));
				
				// RDP Advanced
				AddNewElement(item, "AuthenticationLevel", XmlConvert.ToString((int)defaultParams.RDPAdvancedParams.AuthenticationLevel));

				// ICA Options
				AddNewElement(item, "ICAPort", defaultParams.ICAParams.Port);
				AddNewElement(item, "ICAEncryption", XmlConvert.ToString((int)defaultParams.ICAParams.Encryption));
				AddNewElement(item, "ICALocalDrives", XmlConvert.ToString(defaultParams.ICAParams.LocalDrives));
				AddNewElement(item, "ICAPrinter", XmlConvert.ToString(defaultParams.ICAParams.Printer));
				AddNewElement(item, "ICALPTPort", XmlConvert.ToString(defaultParams.ICAParams.LPTPort));
				AddNewElement(item, "ICACOMPort", XmlConvert.ToString(defaultParams.ICAParams.COMPort));
				AddNewElement(item, "ICACompression", XmlConvert.ToString(defaultParams.ICAParams.Compression));
				AddNewElement(item, "ICABitmapCaching", XmlConvert.ToString(defaultParams.ICAParams.BitmapCaching));
				AddNewElement(item, "ICAQueue", XmlConvert.ToString(defaultParams.ICAParams.Queue));
				AddNewElement(item, "ICASessionReliability", XmlConvert.ToString(defaultParams.ICAParams.SessionReliability));
				AddNewElement(item, "ICARemoteAudio", XmlConvert.ToString((int)defaultParams.ICAParams.RemoteAudio));
				AddNewElement(item, "ICAColorDepth", XmlConvert.ToString((int)defaultParams.ICAParams.ColorDepth));

				// VNC Options
				AddNewElement(item, "VNCPort", defaultParams.VNCParams.Port);
				AddNewElement(item, "VNCAuthentication", XmlConvert.ToString((int)defaultParams.VNCParams.Authentication));
				AddNewElement(item, "VNCEncoding", XmlConvert.ToString((int)defaultParams.VNCParams.Encoding));
				AddNewElement(item, "VNCCopyRect", XmlConvert.ToString(defaultParams.VNCParams.CopyRect));
				AddNewElement(item, "VNCSharedConnection", XmlConvert.ToString(defaultParams.VNCParams.SharedConnection));
				AddNewElement(item, "VNCViewOnly", XmlConvert.ToString(defaultParams.VNCParams.ViewOnly));
				AddNewElement(item, "VNCCursor", XmlConvert.ToString((int)defaultParams.VNCParams.Cursor));
				AddNewElement(item, "VNCCursorShape", XmlConvert.ToString((int)defaultParams.VNCParams.CursorShape));
				AddNewElement(item, "VNCAutoSizeMode", XmlConvert.ToString((int)defaultParams.VNCParams.AutoSizeMode));
				AddNewElement(item, "VNCCustomCompression", XmlConvert.ToString(defaultParams.VNCParams.CustomCompression));
				AddNewElement(item, "VNCCustomCompressionValue", XmlConvert.ToString(defaultParams.VNCParams.CustomCompressionValue));
				AddNewElement(item, "VNCJPEGCompression", XmlConvert.ToString(defaultParams.VNCParams.JPEGCompression));
				AddNewElement(item, "VNCJPEGCompressionValue", XmlConvert.ToString(defaultParams.VNCParams.JPEGCompressionValue));
				AddNewElement(item, "VNCEnable8BitColor", XmlConvert.ToString(defaultParams.VNCParams.Enable8BitColor));
				AddNewElement(item, "VNCEmulate3Button", XmlConvert.ToString(defaultParams.VNCParams.Emulate3Button));
				AddNewElement(item, "VNCSwapButtons", XmlConvert.ToString(defaultParams.VNCParams.SwapButtons));
				AddNewElement(item, "VNCClipboard", XmlConvert.ToString(defaultParams.VNCParams.Clipboard));

				// SSH Options
				AddNewElement(item, "SSHPuTTYSession", defaultParams.SSHParams.PuTTYSession);
				AddNewElement(item, "SSHPort", defaultParams.SSHParams.Port);
				AddNewElement(item, "SSHCompression", XmlConvert.ToString(defaultParams.SSHParams.Compression));

				// Telnet Options
				AddNewElement(item, "TelnetPuTTYSession", defaultParams.TelnetParams.PuTTYSession);
				AddNewElement(item, "TelnetPort", defaultParams.TelnetParams.Port);
			}

			// History items get the attributes GetHistory reads. Protocol 0 is the same number
			// written above as the default DefaultProtocol.
			itemList = m_XmlDoc.DocumentElement["History"].SelectNodes("Item");
			foreach (XmlNode item in itemList)
			{
				AddNewAttribute(item, "Disconnect", XmlConvert.ToString(false));
				AddNewAttribute(item, "Protocol", XmlConvert.ToString(0));
				AddNewAttribute(item, "UserName", "");
				AddNewAttribute(item, "ConsoleUser", "");
			}

			// QCHistory is created empty here. Upgradev25tov30 reads its items and removes it.
			m_XmlDoc.DocumentElement.AppendChild((XmlNode)m_XmlDoc.CreateElement("QCHistory"));
		}

		/// <summary>
		/// Update the configuration to version 3.0.
		/// </summary>
		private void Upgradev25tov30()
		{
			m_XmlDoc.DocumentElement.Attributes["Version"].Value = "3.0";

			// A fresh CredentialsParams supplies the default for the new UseLocalComputer element
			// of every credential.
			CredentialsParams defaultCredParams = new CredentialsParams();
			XmlNodeList itemList = m_XmlDoc.DocumentElement["Credentials"].SelectNodes("Credential");

			foreach (XmlNode item in itemList)
			{
				AddNewElement(item, "UseLocalComputer", XmlConvert.ToString(defaultCredParams.UseLocalComputer));
			}

			ConnectionParams defaultParams = new ConnectionParams();

			itemList = m_XmlDoc.DocumentElement["Connections"].SelectNodes("Connection");
			foreach (XmlNode item in itemList)
			{
				// VNC Proxy
				AddNewElement(item, "VNCProxyType", XmlConvert.ToString((int)defaultParams.VNCParams.ProxyType));
				AddNewElement(item, "VNCProxyPort", XmlConvert.ToString(defaultParams.VNCParams.ProxyPort));
				AddNewElement(item, "VNCProxyIP", defaultParams.VNCParams.ProxyIP);
				// In id fields such as VNCProxyCredId, PreExtAppId, ExtAppId and TSGCredId, 0
				// stands for no reference. CorrectCredentialsIds and DeleteExternalApplication
				// reset references to the same value.
				AddNewElement(item, "VNCProxyCredId", XmlConvert.ToString(defaultParams.VNCParams.ProxyCredentialsId));
				AddNewElement(item, "VNCDSMKeyStorage", XmlConvert.ToString((int)defaultParams.VNCParams.DSMKeyStorage));
				AddNewElement(item, "VNCDSMKeyPath", defaultParams.VNCParams.DSMKeyPath);
				AddNewElement(item, "VNCDSMKeyHex", defaultParams.VNCParams.DSMKeyHex);

				// RDP Advanced
				AddNewElement(item, "FontSmoothing", XmlConvert.ToString(defaultParams.RDPParams.EnableFontSmoothing));

				// Icons
				AddNewElement(item, "IconId", string.Empty);

				// Pre/Post-Connection Options
				AddNewElement(item, "PreExtAppId", XmlConvert.ToString(0));
				AddNewElement(item, "PostExtAppId", XmlConvert.ToString(0));

				// Local Program Execution
				AddNewElement(item, "UseStartProgram", XmlConvert.ToString(false));
				AddNewElement(item, "StartProgram", string.Empty);
				AddNewElement(item, "WorkDir", string.Empty);

				// External Applications
				AddNewElement(item, "ExtAppId", XmlConvert.ToString(0));
				AddNewElement(item, "ExtAppPort", XmlConvert.ToString(0));

				// TSG
				AddNewElement(item, "TSGCredId", XmlConvert.ToString(0));
			}

			// The credentials root, CredFolder 0, gets the metadata fields that Upgradev30to35
			// reads from every CredFolder. A document without that entry skips this step.
			XmlNode currNode = m_XmlDoc.DocumentElement["CredFolders"].SelectSingleNode("CredFolder[@Id=\"" + XmlConvert.ToString(0) + "\"]");
			if (currNode != null)
			{
				ResourceManager resManager = new ResourceManager("prileno.jalraLiaResources.ModulResources", Assembly.Load("jalraLiaResources"));
				// Dates are stored as DateTime.ToBinary numbers, which keep the DateTimeKind, and
				// are read back with DateTime.FromBinary.
				AddNewElement(currNode, "LastUpdate", XmlConvert.ToString(DateTime.Now.ToBinary()));
				AddNewElement(currNode, "LastUpdateBy", m_UserFullName);
				AddNewElement(currNode, "Name", resManager.GetString("RemoteDesktop.Credentials.Text"));
				AddNewElement(currNode, "Description", "");
			}

			itemList = m_XmlDoc.DocumentElement["History"].SelectNodes("Item");
			int currId;
			XmlNode currConn;

			// Each History entry gets ServerName and ConnectionName copied from the connection
			// with the same Id, or empty strings when no such connection exists.
			foreach (XmlNode item in itemList)
			{
				currId = XmlConvert.ToInt32(item.Attributes["Id"].Value);
				currConn = m_XmlDoc.DocumentElement["Connections"].SelectSingleNode("Connection[@Id=\"" + XmlConvert.ToString(currId) + "\"]");
				if (currConn != null)
				{
					AddNewAttribute(item, "ServerName", GetElementText(currConn, "ServerName"));
					AddNewAttribute(item, "ConnectionName", GetElementText(currConn, "ConnectionName"));
				}
				else
				{
					AddNewAttribute(item, "ServerName", string.Empty);
					AddNewAttribute(item, "ConnectionName", string.Empty);
				}
			}

			// Quick-connect entries become regular History items with Id -1, with the server name
			// also used as the connection name. GetQCHistory must run while QCHistory still
			// exists.
			List<HistoryParams> qchistory = GetQCHistory();
			foreach (HistoryParams h in qchistory)
			{
				ConnectionParams newParams = new ConnectionParams();
				newParams.Id = -1;
				newParams.GeneralParams.ServerName = h.ServerName;
				newParams.GeneralParams.ConnectionName = h.ServerName;
				newParams.ConnProtocol = h.Protocol;
				newParams.Credentials = new CredentialsParams();
				newParams.Credentials.UserName = h.UserName;

				AddNewHistoryItemMigration(newParams, h.Disconnect, h.ConnectionDate, h.ConsoleUser);
			}

			// Sections used from 3.0 on. Upgradev30to35 reads AppFolders and removes it, and
			// Upgradev35To40 removes ConnStates.
			m_XmlDoc.DocumentElement.AppendChild((XmlNode)m_XmlDoc.CreateElement("AppFolders"));
			m_XmlDoc.DocumentElement.AppendChild((XmlNode)m_XmlDoc.CreateElement("ExternalApps"));
			m_XmlDoc.DocumentElement.AppendChild((XmlNode)m_XmlDoc.CreateElement("ConnStates"));
			m_XmlDoc.DocumentElement.AppendChild((XmlNode)m_XmlDoc.CreateElement("TreeViewSettings"));
		
			// QCHistory is emptied and removed once its items have been copied into History.
			m_XmlDoc.DocumentElement["QCHistory"].RemoveAll();
			m_XmlDoc.DocumentElement.RemoveChild((XmlNode)m_XmlDoc.DocumentElement["QCHistory"]);

		}

		/// <summary>
		/// Update the configuration to version 3.5.
		/// </summary>
		private void Upgradev30to35()
		{
			m_XmlDoc.DocumentElement.Attributes["Version"].Value = "3.5";

			// Every history item gets an empty ClientName, because GetHistory reads that attribute
			// without checking for it.
			XmlNodeList itemList = m_XmlDoc.DocumentElement["History"].SelectNodes("Item");
			foreach (XmlNode item in itemList)
			{
				AddNewAttribute(item, "ClientName", string.Empty);
			}

			itemList = m_XmlDoc.DocumentElement["Folders"].SelectNodes("Folder");
			foreach (XmlNode item in itemList)
			{
				// Fields that GetFolder reads with XmlConvert. FolderType 0 and TabColorStyle 0
				// parse as numbers, so upgraded folders stay readable.
				AddNewElement(item, "ImageId", string.Empty);
				AddNewElement(item, "FolderType", XmlConvert.ToString(0));
				AddNewElement(item, "TabColorStyle", XmlConvert.ToString(0));
				AddNewElement(item, "TabColor", string.Empty);

			}

			itemList = m_XmlDoc.DocumentElement["ExternalApps"].SelectNodes("ExternalApp");
			foreach (XmlNode item in itemList)
			{
				AddNewElement(item, "ImageId", string.Empty);
			}

			// AppFolders and CredFolders are folded into Folders. Each entry except the root (Id
			// 0) is rebuilt by MigrateFolder with the same id, its IndexTable Item is retyped, and
			// both old sections are removed afterwards.
			itemList = m_XmlDoc.DocumentElement["AppFolders"].SelectNodes("AppFolder");

			FolderParams tmpParams;
			int credId;
			foreach (XmlNode item in itemList)
			{
				tmpParams = new FolderParams();
				tmpParams.Id = XmlConvert.ToInt32(item.Attributes["Id"].Value);
				tmpParams.Name = GetElementText(item, "Name");
				tmpParams.Description = GetElementText(item, "Description");
				tmpParams.Sorted = XmlConvert.ToBoolean(GetElementText(item, "Sorted"));
				tmpParams.LastUpdate = DateTime.FromBinary(XmlConvert.ToInt64(GetElementText(item, "LastUpdate")));
				tmpParams.LastUpdateBy = GetElementText(item, "LastUpdateBy");
				tmpParams.FolderType = FolderTypes.AppFolder;
				if (tmpParams.Id != 0)
				{
					credId = tmpParams.CredentialsId;
					// A CredentialsId of 0 maps to -2, the id CreateRootFolders gives the external
					// applications root. The credential folders below use -1, the credentials
					// root.
					if (credId == 0)
						credId = -2;
					tmpParams.CredentialsId = 0;
					MigrateFolder(credId, tmpParams);
				}
			}

			itemList = m_XmlDoc.DocumentElement["CredFolders"].SelectNodes("CredFolder");
			foreach (XmlNode item in itemList)
			{
				tmpParams = new FolderParams();
				tmpParams.Id = XmlConvert.ToInt32(item.Attributes["Id"].Value);
				tmpParams.Name = GetElementText(item, "Name");
				tmpParams.Description = GetElementText(item, "Description");
				tmpParams.Sorted = XmlConvert.ToBoolean(GetElementText(item, "Sorted"));
				tmpParams.LastUpdate = DateTime.FromBinary(XmlConvert.ToInt64(GetElementText(item, "LastUpdate")));
				tmpParams.LastUpdateBy = GetElementText(item, "LastUpdateBy");
				tmpParams.FolderType = FolderTypes.CredFolder;
				if (tmpParams.Id != 0)
				{
					credId = tmpParams.CredentialsId;
					if (credId == 0)
						credId = -1;
					tmpParams.CredentialsId = 0;
					MigrateFolder(credId, tmpParams);
				}
			}
			m_XmlDoc.DocumentElement["AppFolders"].RemoveAll();
			m_XmlDoc.DocumentElement.RemoveChild((XmlNode)m_XmlDoc.DocumentElement["AppFolders"]);
			m_XmlDoc.DocumentElement["CredFolders"].RemoveAll();
			m_XmlDoc.DocumentElement.RemoveChild((XmlNode)m_XmlDoc.DocumentElement["CredFolders"]);

			itemList = m_XmlDoc.DocumentElement["Connections"].SelectNodes("Connection");
			foreach (XmlNode item in itemList)
			{
				// Conn Options
				AddNewElement(item, "DisplayConnBar", XmlConvert.ToString(true));
				AddNewElement(item, "ReconnectIfDropped", XmlConvert.ToString(true));

				// RDP Options
				AddNewElement(item, "DirectX", XmlConvert.ToString(false));
				AddNewElement(item, "DesktopComposition", XmlConvert.ToString(true));
				AddNewElement(item, "PlugAndPlayDevices", XmlConvert.ToString(false));
				AddNewElement(item, "RemoteAudioRecording", XmlConvert.ToString(1));

				// Display Options
				AddNewElement(item, "Monitor", XmlConvert.ToString(-1));

				// ICA Options
				AddNewElement(item, "ICASmartSizing", XmlConvert.ToString(true));

				AddNewElement(item, "TabColorStyle", XmlConvert.ToString(0));
				AddNewElement(item, "TabColor", string.Empty);

				// The old per-place resolutions collapse into one ResolutionX/Y pair. FullScreen
				// takes the separate-window size and forces AutoSize, TabView takes the tab size,
				// SeparateWindow takes the separate size, and any other place keeps 1024x768.
				// Example: a TabView connection with TabResolutionX 1280 gets ResolutionX 1280.
				ConnectionPlace place = (ConnectionPlace)XmlConvert.ToInt32(GetElementText(item, "ConnectionPlace"));
				bool autoSize = XmlConvert.ToBoolean(GetElementText(item, "AutoSize"));
				int resX = 1024;
				int resY = 768;

				if (place == ConnectionPlace.FullScreen)
				{
					autoSize = true;
					resX = XmlConvert.ToInt32(GetElementText(item, "SeparateResolutionX"));
					resY = XmlConvert.ToInt32(GetElementText(item, "SeparateResolutionY"));
				}
				else if (place == ConnectionPlace.TabView)
				{
					resX = XmlConvert.ToInt32(GetElementText(item, "TabResolutionX"));
					resY = XmlConvert.ToInt32(GetElementText(item, "TabResolutionY"));
				}
				else if (place == ConnectionPlace.SeparateWindow)
				{
					resX = XmlConvert.ToInt32(GetElementText(item, "SeparateResolutionX"));
					resY = XmlConvert.ToInt32(GetElementText(item, "SeparateResolutionY"));
				}

				AddNewElement(item, "ResolutionX", XmlConvert.ToString(resX));
				AddNewElement(item, "ResolutionY", XmlConvert.ToString(resY));
				// Written after the branch because FullScreen may have switched autoSize on.
				SetElementText(item, "AutoSize", XmlConvert.ToString(autoSize));

				// The four per-place elements are dropped once their values have been copied into
				// the shared pair.
				item.RemoveChild(item.SelectSingleNode("SeparateResolutionX"));
				item.RemoveChild(item.SelectSingleNode("SeparateResolutionY"));
				item.RemoveChild(item.SelectSingleNode("TabResolutionX"));
				item.RemoveChild(item.SelectSingleNode("TabResolutionY"));
			}
		}

		/// <summary>
		/// Turns the CredPlace entry for hostId into CredId and CredsUsage elements on a connection
		/// or folder node. With no entry, the host gets CredId 0 and CredsUsage -1. Otherwise
		/// InheritCred true gives usage 1 and false gives 0, the same cast used when importing 1.5
		/// files.
		/// </summary>
		private void MigrateCredPlaceToXmlNode(XmlNode target, int hostId)
		{
			XmlNode currCredPlace = m_XmlDoc.DocumentElement["CredPlaces"].SelectSingleNode("CredPlace[@HostId=\"" + XmlConvert.ToString(hostId) + "\"]");
			if (currCredPlace == null)
			{
				AddNewElement(target, "CredId", XmlConvert.ToString(0));
				AddNewElement(target, "CredsUsage", XmlConvert.ToString(-1));
				return;
			}
			AddNewElement(target, "CredId", currCredPlace.Attributes["CredId"].Value);
			CredentialsUsage credsUsage = (CredentialsUsage)(XmlConvert.ToBoolean(currCredPlace.Attributes["InheritCred"].Value) ? 1 : 0);
			AddNewElement(target, "CredsUsage", XmlConvert.ToString((int)credsUsage));
		}

		private void Upgradev35To40()
		{
			m_XmlDoc.DocumentElement.Attributes["Version"].Value = "4.0";

			// ConnStates is dropped if present; a document without it is left as it is.
			if (m_XmlDoc.DocumentElement["ConnStates"] != null)
			{
				m_XmlDoc.DocumentElement["ConnStates"].RemoveAll();
				m_XmlDoc.DocumentElement.RemoveChild((XmlNode)m_XmlDoc.DocumentElement["ConnStates"]);
			}

			// Every connection loses OwnerName and Private, gains TSGCredMode, and takes its
			// credential settings from the CredPlace keyed by its own Id.
			XmlNodeList connList = m_XmlDoc.DocumentElement["Connections"].SelectNodes("Connection");
			int currId;

			foreach (XmlNode curr in connList)
			{
				curr.RemoveChild(curr.SelectSingleNode("OwnerName"));
				curr.RemoveChild(curr.SelectSingleNode("Private"));
				AddNewElement(curr, "TSGCredMode", XmlConvert.ToString((int)TSGCredMode.UserNameAndPassword));

				currId = XmlConvert.ToInt32(curr.Attributes["Id"].Value);
				MigrateCredPlaceToXmlNode(curr, currId);
			}

			XmlNodeList appList = m_XmlDoc.DocumentElement["ExternalApps"].SelectNodes("ExternalApp");
			foreach (XmlNode curr in appList)
			{
				AddNewElement(curr, "WorkDir", string.Empty);
			}

			// Folders get the same CredPlace conversion, so CredPlaces can be removed once both
			// loops are done.
			XmlNodeList folderList = m_XmlDoc.DocumentElement["Folders"].SelectNodes("Folder");
			foreach (XmlNode curr in folderList)
			{
				currId = XmlConvert.ToInt32(curr.Attributes["Id"].Value);
				MigrateCredPlaceToXmlNode(curr, currId);
			}

			// Credentials

			XmlNodeList credList = m_XmlDoc.DocumentElement["Credentials"].SelectNodes("Credential");
			// Credentials lose the same two fields as connections, so none of the three item kinds
			// keeps ownership data.
			foreach (XmlNode curr in credList)
			{
				curr.RemoveChild(curr.SelectSingleNode("OwnerName"));
				curr.RemoveChild(curr.SelectSingleNode("Private"));
			}

			if (m_XmlDoc.DocumentElement["CredPlaces"] != null)
			{
				m_XmlDoc.DocumentElement["CredPlaces"].RemoveAll();
				m_XmlDoc.DocumentElement.RemoveChild((XmlNode)m_XmlDoc.DocumentElement["CredPlaces"]);
			}

			// The quick-connect list stored in user preferences is rewritten with every entry set
			// to TabView. This runs only when the chain passes 3.5, not on every open.
			List<QuickConnectItem> oldList = (List<QuickConnectItem>)GetPreferences.GetValueAsObject(PreferencesTypes.jalraLia_QuickConnectList, typeof(List<QuickConnectItem>), false);
			if (oldList != null)
			{
				foreach (QuickConnectItem currItem in oldList)
				{
					currItem.ConnectionPlace = ConnectionPlace.TabView;
				}
				ConfigDb.SaveConfigurationValue(PreferencesTypes.jalraLia_QuickConnectList, oldList, typeof(List<QuickConnectItem>), PreferencesPageTypes.User);
			}

			// Preferences

			List<string> removePrefs = new List<string>(
				new string[]{
					"CoreDelimiter", "CoreSaveTree", "CoreSaveLastSelected", "CoreSaveGrid", "CorePassThroughAuthentication",
					"jalraLia_DeleteDuplicateItemsAD", "jalraLia_DeactivateDockingConnections", "jalraLia_RestoreConnections", "jalraLia_AutoRestoreConnections",
					"jalraLia_ShowLogonInformationOnTabs", "jalraLia_ShowProtocolOnTabs", "jalraLia_ShowProtocolOnTabs", "jalraLia_ShowSysTrayIcon", "jalraLia_ImproveConnect",
					"jalraLia_SingleClickSelectsConnection", "jalraLia_SelectItemInTreeView", "jalraLia_ColoredTabs", "jalraLia_SessionRefreshInterval", "jalraLia_ThumbnailRefreshInterval",
					"jalraLia_ToolbarPositionTabView", "jalraLia_ToolbarPositionFullscreen", "jalraLia_ThumbnailSize", "jalraLia_HideStatusBar", "jalraLia_DisableMultipleConnections", "jalraLia_AutoDisconnect", 
					"jalraLia_UsePuttyForSSH_Telnet", "jalraLia_MaxConnectedServers", "jalraLia_StartFirstTime", "jalraLia_HideConnectAll", "jalraLia_PinConnectionBar", "jalraLia_ConfirmScreenshot", "jalraLia_CloseAfterConnect",
					"jalraLia_WindowSizes", "jalraLia_AcquireExtAppNameForTabTitle", "ExtendedShortcuts", "ColorStyle,DisableCaching", "VideoRecordingResolutionHeight", "VideoRecordingResolutionWidth",
					"VideoRecordingFPS", "UseMessagesWindow", "LastNewsUpdateId", "LastNewsUpdateDate", "CheckForNewsOnStartup"
				});

			// Each attribute on the Preferences element named in removePrefs is dropped if
			// present. Names not present are skipped, and a name listed twice is simply skipped
			// the second time.
			XmlNode preferences = m_XmlDoc.DocumentElement["Preferences"];
			if (preferences != null)
			{
				foreach (string removePref in removePrefs)
				{
					if (preferences.Attributes[removePref] != null)
						preferences.Attributes.Remove(preferences.Attributes[removePref]);
				}
			}
        }

		/// <summary>
		/// Final step: stamps CONFIGVER and gives each external application UseShellExecute false.
		/// GetExternalAppFromXmlNode parses that element with XmlConvert.ToBoolean.
		/// </summary>
		private void Upgradev40ToCurrent()
		{
			m_XmlDoc.DocumentElement.Attributes["Version"].Value = CONFIGVER;

			XmlNodeList appList = m_XmlDoc.DocumentElement["ExternalApps"].SelectNodes("ExternalApp");
			foreach (XmlNode curr in appList)
			{
				AddNewElement(curr, "UseShellExecute", XmlConvert.ToString(false));
			}
		}
		#endregion
		#region "Special methods for handling the QCHistory"

		/// <summary>
		/// Get the quick connect history.
		/// </summary>
		/// <returns>List of history entries.</returns>
		public List<HistoryParams> GetQCHistory()
		{
			// Needs the QCHistory element, which exists from Upgradev20tov25 until Upgradev25tov30
			// removes it. Upgradev25tov30 reads it through this method just before removing it.
			List<HistoryParams> historyList = new List<HistoryParams>();

			XmlNodeList itemList = m_XmlDoc.DocumentElement["QCHistory"].SelectNodes("Item");
			HistoryParams temp;

			foreach (XmlNode item in itemList)
			{
				temp = new HistoryParams();
				// Every attribute read here must be present, or the method throws and nothing is
				// returned.
				temp.ServerName = item.Attributes["ServerName"].Value;
				temp.Disconnect = XmlConvert.ToBoolean(item.Attributes["Disconnect"].Value);
				temp.ConnectionDate = DateTime.FromBinary(XmlConvert.ToInt64(item.Attributes["ConnectionDate"].Value));
				temp.ConsoleUser = item.Attributes["ConsoleUser"].Value;
				temp.Protocol = (ConnectionProtocol)XmlConvert.ToInt32(item.Attributes["Protocol"].Value);

				historyList.Add(temp);
			}

			return historyList;
		}
		#endregion
		#region mRemote import methods

		/// <summary>
		/// Recursive over Node elements typed Container. Each becomes a folder under parentId, then
		/// its own containers and connections are restored under the new id. newCredentials
		/// collects logins across the whole tree.
		/// </summary>
		private void RestoreFolders_mRemote(XmlNode parentNode, int parentId, List<CredentialsParams> newCredentials)
		{
			XmlNodeList tempNodes = parentNode.SelectNodes("Node[@Type=\"Container\"]");
			FolderParams folderParams;
			int currId;

			foreach (XmlNode oldFolder in tempNodes)
			{
				folderParams = new FolderParams();
				folderParams.Name = oldFolder.Attributes["Name"].Value;
				// Name and Descr must both be present, or reading Value throws and the import
				// fails.
				folderParams.Description = oldFolder.Attributes["Descr"].Value;
				folderParams.LastUpdate = DateTime.Now;
				folderParams.LastUpdateBy = m_UserFullName;

				currId = AddNewFolder(parentId, folderParams);
				RestoreFolders_mRemote(oldFolder, currId, newCredentials);
				RestoreConnections_mRemote(oldFolder, currId, newCredentials);
			}
		}

		/// <summary>
		/// Maps each Node typed Connection by its Protocol attribute, and unknown protocols are
		/// skipped before anything is added. After adding the connection, its user name, domain and
		/// decrypted password are compared with newCredentials so that identical logins share one
		/// credential.
		/// </summary>
		private void RestoreConnections_mRemote(XmlNode parentNode, int parentId, List<CredentialsParams> newCredentials)
		{
			XmlNodeList tempNodes = parentNode.SelectNodes("Node[@Type=\"Connection\"]");
			ConnectionParams connParams;
			string protocol, authlevel, colors, resolution, audio, characterSearchMode, vncAuthMode, vncProxyType, vncProxyIP;
            int iPort;

			foreach (XmlNode oldConn in tempNodes)
			{
				connParams = new ConnectionParams();

				// Protocol values are compared case-sensitively, so for example "rdp" counts as
				// unknown and the node is skipped.
				protocol = oldConn.Attributes["Protocol"].Value;
				// RDP
				if (protocol == "RDP")
				{
					connParams.GeneralParams.DefaultProtocol = ConnectionProtocol.RDP;
					connParams.RDPParams.Port = oldConn.Attributes["Port"].Value;
					// ToLower lets values like "True" parse, since XmlConvert.ToBoolean accepts
					// only true, false, 1 and 0.
					connParams.RDPParams.Console = XmlConvert.ToBoolean(oldConn.Attributes["ConnectToConsole"].Value.ToLower());
					authlevel = oldConn.Attributes["RDPAuthenticationLevel"].Value;
					// Values not listed leave the ConnectionParams default in place. The same
					// holds for each switch below.
					switch (authlevel)
					{
						case "NoAuth":
							connParams.RDPAdvancedParams.AuthenticationLevel = AuthenticationLevel.NoAuth;
							break;
						case "AuthRequired":
							connParams.RDPAdvancedParams.AuthenticationLevel = AuthenticationLevel.RequireAuth;
							break;
						case "WarnOnFailedAuth":
							connParams.RDPAdvancedParams.AuthenticationLevel = AuthenticationLevel.NoAuth;
							break;
					}
					colors = oldConn.Attributes["Colors"].Value;
					switch (colors)
					{
						case "Colors256":
							connParams.RDPParams.ColorDepth = RDPColorDepth.ColorDepth8bpp;
							break;
						case "Colors16Bit":
							connParams.RDPParams.ColorDepth = RDPColorDepth.ColorDepth16bpp;
							break;
						case "Colors24Bit":
							connParams.RDPParams.ColorDepth = RDPColorDepth.ColorDepth24bpp;
							break;
						case "Colors32Bit":
							connParams.RDPParams.ColorDepth = RDPColorDepth.ColorDepth32bpp;
							break;
					}
					connParams.RDPParams.EnableDesktopComposition = true;
					connParams.RDPParams.BitmapCaching = XmlConvert.ToBoolean(oldConn.Attributes["CacheBitmaps"].Value.ToLower());
					connParams.RDPParams.DesktopBackground = XmlConvert.ToBoolean(oldConn.Attributes["DisplayWallpaper"].Value.ToLower());
					connParams.RDPParams.Themes = XmlConvert.ToBoolean(oldConn.Attributes["DisplayThemes"].Value.ToLower());
					if (XmlConvert.ToBoolean(oldConn.Attributes["RedirectKeys"].Value.ToLower()))
						connParams.RDPParams.KeyboardMode = RDPKeyboardMode.ApplyRemote;
					else
						connParams.RDPParams.KeyboardMode = RDPKeyboardMode.OnlyInFullScreen;

					connParams.RDPParams.LocalDrives = XmlConvert.ToBoolean(oldConn.Attributes["RedirectDiskDrives"].Value.ToLower());
					connParams.RDPParams.Printer = XmlConvert.ToBoolean(oldConn.Attributes["RedirectPrinters"].Value.ToLower());
					connParams.RDPParams.Serial = XmlConvert.ToBoolean(oldConn.Attributes["RedirectPorts"].Value.ToLower());
					connParams.RDPParams.SmartCard = XmlConvert.ToBoolean(oldConn.Attributes["RedirectSmartCards"].Value.ToLower());
					audio = oldConn.Attributes["RedirectSound"].Value;
					switch (audio)
					{
						case "BringToThisComputer":
							connParams.RDPParams.RemoteAudioPlayback = RDPRemoteAudioPlayback.Redirect;
							break;
						case "LeaveAtRemoteComputer":
							connParams.RDPParams.RemoteAudioPlayback = RDPRemoteAudioPlayback.PlayOnServer;
							break;
						case "DoNotPlay":
							connParams.RDPParams.RemoteAudioPlayback = RDPRemoteAudioPlayback.None;
							break;
					}
				}
				// VNC
				else if (protocol == "VNC")
				{
					connParams.GeneralParams.DefaultProtocol = ConnectionProtocol.VNC;
					connParams.VNCParams.Port = oldConn.Attributes["Port"].Value;
					vncAuthMode = oldConn.Attributes["VNCAuthMode"].Value;
					switch (vncAuthMode)
					{
						case "AuthVNC":
							connParams.VNCParams.Authentication = VNCAuthentication.VNC;
							break;
						case "AuthWin":
							connParams.VNCParams.Authentication = VNCAuthentication.MSWIN;
							break;
					}
					// "CompNone" keeps CustomCompression off. Otherwise the number after "Comp" is
					// the level: "Comp5" gives 5.
					if (oldConn.Attributes["VNCCompression"].Value != "CompNone")
					{
						connParams.VNCParams.CustomCompression = true;
						connParams.VNCParams.CustomCompressionValue = XmlConvert.ToInt16(oldConn.Attributes["VNCCompression"].Value.Replace("Comp", ""));
					}
					string vncEncoding = oldConn.Attributes["VNCEncoding"].Value;
					switch (vncEncoding)
					{
						case "EncRaw":
							connParams.VNCParams.Encoding = VNCEncoding.RAW;
							break;
						case "EncRRE":
							connParams.VNCParams.Encoding = VNCEncoding.RRE;
							break;
						case "EncCorre":
							connParams.VNCParams.Encoding = VNCEncoding.CORRE;
							break;
						case "EncHextile":
							connParams.VNCParams.Encoding = VNCEncoding.HEXTILE;
							break;
						case "EncZlib":
							connParams.VNCParams.Encoding = VNCEncoding.ZLIB;
							break;
						case "EncTight":
							connParams.VNCParams.Encoding = VNCEncoding.TIGHT;
							break;
						case "EncZLibHex":
							connParams.VNCParams.Encoding = VNCEncoding.ZLIBHEX;
							break;
						case "EncZRLE":
							connParams.VNCParams.Encoding = VNCEncoding.ZRLE;
							break;
					}
					// Only "Col8Bit" enables 8-bit colour; any other value turns it off
					// explicitly.
					if (oldConn.Attributes["VNCColors"].Value == "Col8Bit")
					{
						connParams.VNCParams.Enable8BitColor = true;
					}
					else
					{
						connParams.VNCParams.Enable8BitColor = false;
					}
					string vncSmartSizeMode = oldConn.Attributes["VNCSmartSizeMode"].Value;
					switch (vncSmartSizeMode)
					{
						case "SmartSNo":
							connParams.VNCParams.AutoSizeMode = VNCAutoSizeMode.NoAutoSize;
							break;
						case "SmartSFree":
							connParams.VNCParams.AutoSizeMode = VNCAutoSizeMode.FreeAutoSize;
							break;
						case "SmartSAspect":
							connParams.VNCParams.AutoSizeMode = VNCAutoSizeMode.AspectAutoSize;
							break;
					}
					connParams.VNCParams.ViewOnly = XmlConvert.ToBoolean(oldConn.Attributes["VNCViewOnly"].Value.ToLower());
					vncProxyType = oldConn.Attributes["VNCProxyType"].Value;
					switch (vncProxyType)
					{
						case "ProxyNone":
							connParams.VNCParams.ProxyType = VNCProxyType.None;
							break;
						case "ProxyHTTP":
							connParams.VNCParams.ProxyType = VNCProxyType.HTTP;
							break;
						case "ProxySocks5":
							connParams.VNCParams.ProxyType = VNCProxyType.Socks5;
							break;
						case "ProxyUltra":
							connParams.VNCParams.ProxyType = VNCProxyType.UnltraVNCRepeater;
							break;
					}
					vncProxyIP = oldConn.Attributes["VNCProxyIP"].Value;
					connParams.VNCParams.ProxyIP = vncProxyIP;
                    // Parsed as an integer. A non-numeric value throws and OpenConnection fails
                    // the whole import.
                    iPort = XmlConvert.ToInt32(oldConn.Attributes["VNCProxyPort"].Value);
					connParams.VNCParams.ProxyPort = iPort;
				}
				// SSH
				else if ((protocol == "SSH1") || (protocol == "SSH2"))
				{
					connParams.GeneralParams.DefaultProtocol = ConnectionProtocol.SSH;
					connParams.SSHParams.PuTTYSession = oldConn.Attributes["PuttySession"].Value;
					connParams.SSHParams.Port = oldConn.Attributes["Port"].Value;
				}
				else
				// Telnet
				if (protocol == "Telnet")
				{
					connParams.GeneralParams.DefaultProtocol = ConnectionProtocol.Telnet;
					connParams.TelnetParams.PuTTYSession = oldConn.Attributes["PuttySession"].Value;
					connParams.TelnetParams.Port = oldConn.Attributes["Port"].Value;
				}
				else
				// ICA
				if (protocol == "ICA")
				{
					connParams.GeneralParams.DefaultProtocol = ConnectionProtocol.ICA;
					connParams.ICAParams.Port = oldConn.Attributes["Port"].Value;
					characterSearchMode = oldConn.Attributes["ICAEncryptionStrength"].Value;
					switch (characterSearchMode)
					{
						case "EncrBasic":
							connParams.ICAParams.Encryption = ICAEncryption.EncryptionBasic;
							break;
						case "Encr128BitLogonOnly":
							connParams.ICAParams.Encryption = ICAEncryption.Encryption128BitLogon;
							break;
						case "Encr40Bit":
							connParams.ICAParams.Encryption = ICAEncryption.Encryption40Bit;
							break;
						case "Encr56Bit":
							connParams.ICAParams.Encryption = ICAEncryption.Encryption56Bit;
							break;
						case "Encr128Bit":
							connParams.ICAParams.Encryption = ICAEncryption.Encryption128Bit;
							break;
					}
				}
				else
				// HTTP
				if ((protocol == "HTTP") || (protocol == "HTTPS"))
				{
					connParams.GeneralParams.DefaultProtocol = ConnectionProtocol.HTTP;
				}
				else
				{
					continue;
				}

				// Shared fields are set for every accepted protocol. TabView placement and
				// AutoSize are the baseline that the resolution handling below may override.
				connParams.GeneralParams.ConnectionName = oldConn.Attributes["Name"].Value;
				connParams.GeneralParams.ServerName = oldConn.Attributes["Hostname"].Value;
				connParams.GeneralParams.Description = oldConn.Attributes["Descr"].Value;
				connParams.GeneralParams.ConnectionPlace = ConnectionPlace.TabView;
				connParams.GeneralParams.AutoSize = true;
				connParams.RDPParams.SmartSizing = false;
				connParams.RDPParams.EnableFontSmoothing = false;

				// Resolution is read only for RDP and ICA. "Fullscreen" sets FullScreen placement,
				// "SmartSize" turns on RDP smart sizing, and a value like "Res1280x1024" sets a
				// fixed size with AutoSize off.
				if ((protocol == "RDP") || (protocol == "ICA"))
				{
					resolution = oldConn.Attributes["Resolution"].Value;
					if (resolution == "Fullscreen")
					{
						connParams.GeneralParams.ConnectionPlace = ConnectionPlace.FullScreen;
					}
					else
					{
						if (resolution == "SmartSize")
						{
							connParams.RDPParams.SmartSizing  = true;
						}
						else
						{
							if (resolution.Contains("Res"))
							{
								// Example: "Res1280x1024" becomes "1280x1024" and splits into 1280
								// and 1024. A value that does not split into two parts keeps
								// AutoSize on.
								string[] Resolutions = resolution.Replace("Res", "").Split('x');
								if (Resolutions.Length == 2)
								{
									connParams.GeneralParams.AutoSize = false;
									int currResolutionX = Convert.ToInt32(Resolutions[0]);
									int currResolutionY = Convert.ToInt32(Resolutions[1]);

									// These listed sizes are replaced by 1024x768, and any other
									// pair is copied as given.
									if (currResolutionX == 1600 && currResolutionY == 1024 ||
										currResolutionX == 1600 && currResolutionY == 1280 ||
										currResolutionX == 1900 && currResolutionY == 1200 ||
										currResolutionX == 2560 && currResolutionY == 2048 ||
										currResolutionX == 3200 && currResolutionY == 2400 ||
										currResolutionX == 3840 && currResolutionY == 2400)
									{
										connParams.GeneralParams.ResolutionX = 1024;
										connParams.GeneralParams.ResolutionY = 768;
									}
									else
									{
										connParams.GeneralParams.ResolutionX = currResolutionX;
										connParams.GeneralParams.ResolutionY = currResolutionY;
									}
								}
							}
						}
					}
				}

				connParams.LastUpdate = DateTime.Now;
				connParams.LastUpdateBy = m_UserFullName;

				// The connection is added first so that its new id can be recorded against the
				// credential it will use.
				int id = AddNewConnection(parentId, connParams);

				string strUserName = oldConn.Attributes["Username"].Value;
				string strDomain = oldConn.Attributes["Domain"].Value;
				// Decrypted with the current m_mRemoteSecret, as left by authentication in
				// OpenConnection.
				string strPassword = CryptoHelper.mRemoteDecrypt(oldConn.Attributes["Password"].Value, m_mRemoteSecret);
				bool bCredAdded = false;

				// Description serves as a scratch list of connection ids, each followed by ';',
				// and Restore_mRemote splits it after the import. Every collected credential with
				// the same user, domain and clear password gets this id appended.
				foreach (CredentialsParams currCreds in newCredentials)
				{
					if ((currCreds.UserName == strUserName) && (currCreds.Domain == strDomain) && (vSecureIT2.GetClearTextPassword(currCreds.Password) == strPassword))
					{
						currCreds.Description += id + ";";
						bCredAdded = true;
					}
				}

				if (!bCredAdded)
				{
					CredentialsParams connCreds = new CredentialsParams();
					connCreds.UserName = strUserName;
					connCreds.Domain = strDomain;
					// name holds the Name of a fresh CredentialsParams. When UserName is empty the
					// name stays unchanged, and a count suffix tells such entries apart; the third
					// collected one gets " 2" because two are already in the list.
					string name = connCreds.Name;

					if (connCreds.UserName != string.Empty)
					{
						connCreds.Name = connCreds.UserName;
						if (connCreds.Domain != string.Empty)
						{
							connCreds.Name += "@" + connCreds.Domain;
						}
					}

					if (connCreds.Name == name)
						connCreds.Name += " " + newCredentials.Count;

					connCreds.PasswordPrompt = false;
					connCreds.Password = vSecureIT2.SetClearTextPassword(strPassword);
					connCreds.Private = true;
					connCreds.Description += id + ";";

					// Logins with empty user, domain and password are not collected, so those
					// connections keep their default credential settings.
					if ((connCreds.UserName != string.Empty) || (connCreds.Domain != string.Empty) || (strPassword != string.Empty))
						newCredentials.Add(connCreds);
				}
			}
		}

		/// <summary>
		/// Creates the root folders, imports the container tree under root 0, then turns the
		/// collected logins into credentials and points each listed connection at its credential.
		/// </summary>
		private void Restore_mRemote(XmlDocument restoredXmlDoc)
		{
			ResourceManager resManager = new ResourceManager("prileno.jalraLiaResources.ModulResources", Assembly.Load("jalraLiaResources"));

			FolderParams rootFolderParams = new FolderParams();
			rootFolderParams.Name = resManager.GetString("RemoteDesktop.Connections.Text");
			rootFolderParams.CredentialsUsage = CredentialsUsage.Personal;
			rootFolderParams.LastUpdate = DateTime.Now;
			rootFolderParams.LastUpdateBy = m_UserFullName;

			FolderParams rootCredFolderParams = new FolderParams();
			rootCredFolderParams.Name = resManager.GetString("RemoteDesktop.Credentials.Text");
			rootCredFolderParams.LastUpdate = DateTime.Now;
			rootCredFolderParams.LastUpdateBy = m_UserFullName;

			FolderParams rootAppFolderParams = new FolderParams();
			rootAppFolderParams.Name = resManager.GetString("RemoteDesktop.ExternalApps.Text");
			rootAppFolderParams.LastUpdate = DateTime.Now;
			rootAppFolderParams.LastUpdateBy = m_UserFullName;

			CreateRootFolders(rootFolderParams, rootCredFolderParams, rootAppFolderParams);

			List<CredentialsParams> newCredentials = new List<CredentialsParams>();
			// Containers and connections directly under the import's root element go under folder
			// 0.
			RestoreFolders_mRemote(restoredXmlDoc.DocumentElement, 0, newCredentials);
			RestoreConnections_mRemote(restoredXmlDoc.DocumentElement, 0, newCredentials);

			char[] splitChar = new char[] {';'};

			foreach (CredentialsParams currCred in newCredentials)
			{
				currCred.LastUpdate = DateTime.Now;
				currCred.LastUpdateBy = m_UserFullName;

				// Each credential is stored with parent id 0, LastUpdate now and the current user.
				int credsId = AddNewCredential(0, currCred);

				// Example: Description "12;15;" yields ids 12 and 15, and RemoveEmptyEntries drops
				// the empty part after the final ';'.
				string[] currIds = currCred.Description.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
				foreach (string id in currIds)
				{
					ConnectionParams currParams = GetConnection(Convert.ToInt32(id));
					if (currParams != null)
					{
						// Each listed connection is switched to Personal with this credential
						// through SetConnection, which also refreshes the cache.
						currParams.SecurityParams.CredentialsUsage = CredentialsUsage.Personal;
						currParams.SecurityParams.CredentialsId = credsId;
						SetConnection(currParams.Id, currParams);
					}
				}

				// The scratch id list is cleared, and the credential is written again with the
				// empty Description.
				currCred.Description = string.Empty;
				SetCredentials(credsId, currCred);
			}
			
			// As after a 1.5 import, the result is not marked for save.
			m_bNeedSave = false;
		}
		#endregion

		public ConnectionParams GetDefaultConnection()
		{
			// The default connection is stored as Connection -1 with no IndexTable entry. This
			// returns null when none has been saved.
			return GetConnection(-1);
		}

		/// <summary>
		/// Create the root folders if they dont exist.
		/// </summary>
		/// <param name="rootFolderParams">Root folder params.</param>
		/// <param name="rootCredFolderParams">Root credentials folder params.</param>
		private void CreateRootFolders(FolderParams rootFolderParams, FolderParams rootCredFolderParams, FolderParams rootAppFolderParams)
		{
			// Creates the three fixed root folders where missing: 0 for connections, -1 for
			// credentials and -2 for external applications. They get Folder elements but no
			// IndexTable Items, so they have no parent and never affect GetNextItemID.
			XmlNode currnode;
			XmlElement elem;

			currnode = m_XmlDoc.DocumentElement["Folders"].SelectSingleNode("Folder[@Id=\"" + XmlConvert.ToString(0) + "\"]");
			if (currnode == null)
			{
				elem = m_XmlDoc.CreateElement("Folder");
				AddNewAttribute(elem, "Id", XmlConvert.ToString(0));
				AddNewElement(elem, "LastUpdate", XmlConvert.ToString(DateTime.Now.ToBinary()));
				AddNewElement(elem, "LastUpdateBy", m_UserFullName);
				AddNewElement(elem, "Name", rootFolderParams.Name);
				AddNewElement(elem, "Description", rootFolderParams.Description);
				AddNewElement(elem, "Sorted", XmlConvert.ToString(rootFolderParams.Sorted));
				AddNewElement(elem, "ImageId", string.Empty);
				AddNewElement(elem, "TabColorStyle", XmlConvert.ToString(0));
				AddNewElement(elem, "TabColor", string.Empty);
				// Only the connections root gets CredId and CredsUsage, defaulting to no
				// credential with Personal usage. The other roots lack them, so GetFolder leaves
				// their credential fields at the defaults.
				AddNewElement(elem, "CredId", XmlConvert.ToString(0));
				AddNewElement(elem, "CredsUsage", XmlConvert.ToString((int)CredentialsUsage.Personal));
				m_XmlDoc.DocumentElement["Folders"].AppendChild((XmlNode)elem);
				m_bNeedSave = true;
			}

			currnode = m_XmlDoc.DocumentElement["Folders"].SelectSingleNode("Folder[@Id=\"" + XmlConvert.ToString(-1) + "\"]");
			if (currnode == null)
			{
				elem = m_XmlDoc.CreateElement("Folder");
				AddNewAttribute(elem, "Id", XmlConvert.ToString(-1));
				AddNewElement(elem, "LastUpdate", XmlConvert.ToString(DateTime.Now.ToBinary()));
				AddNewElement(elem, "LastUpdateBy", m_UserFullName);
				AddNewElement(elem, "Name", rootCredFolderParams.Name);
				AddNewElement(elem, "Description", rootCredFolderParams.Description);
				AddNewElement(elem, "Sorted", XmlConvert.ToString(rootCredFolderParams.Sorted));
				AddNewElement(elem, "ImageId", string.Empty);
				AddNewElement(elem, "TabColorStyle", XmlConvert.ToString(0));
				AddNewElement(elem, "TabColor", string.Empty);
				m_XmlDoc.DocumentElement["Folders"].AppendChild((XmlNode)elem);
				m_bNeedSave = true;
			}

			currnode = m_XmlDoc.DocumentElement["Folders"].SelectSingleNode("Folder[@Id=\"" + XmlConvert.ToString(-2) + "\"]");
			if (currnode == null)
			{
				elem = m_XmlDoc.CreateElement("Folder");
				AddNewAttribute(elem, "Id", XmlConvert.ToString(-2));
				AddNewElement(elem, "LastUpdate", XmlConvert.ToString(DateTime.Now.ToBinary()));
				AddNewElement(elem, "LastUpdateBy", m_UserFullName);
				AddNewElement(elem, "Name", rootAppFolderParams.Name);
				AddNewElement(elem, "Description", rootAppFolderParams.Description);
				AddNewElement(elem, "Sorted", XmlConvert.ToString(rootAppFolderParams.Sorted));
				AddNewElement(elem, "ImageId", string.Empty);
				AddNewElement(elem, "TabColorStyle", XmlConvert.ToString(0));
				AddNewElement(elem, "TabColor", string.Empty);
				m_XmlDoc.DocumentElement["Folders"].AppendChild((XmlNode)elem);
				m_bNeedSave = true;
			}
		}

		/// <summary>
		/// Initialize the store provider.
		/// </summary>
		/// <param name="rootFolderParams">Root folder params.</param>
		/// <param name="rootCredFolderParams">Root credentials folder params.</param>
		public void Initialize(FolderParams rootFolderParams, FolderParams rootCredFolderParams, FolderParams rootAppFolderParams)
		{
			// The open loads or creates the document. In settings-file mode the same XmlDocument
			// instance is then handed to GetXmlConfiguration.SettingsFile.
			OpenConnection();

			if (!m_ExportImport)
			{
				GetXmlConfiguration.SettingsFile = m_XmlDoc;
			}

			// A null rootFolderParams skips root creation. The close then writes the file only if
			// the open or the root creation marked it dirty.
			if (rootFolderParams != null)
				CreateRootFolders(rootFolderParams, rootCredFolderParams, rootAppFolderParams);

			CloseConnection();
		}

		/// <summary>
		/// Add a new Credentials entry to the XML file.
		/// </summary>
		/// <param name="parentItemId">Id of the parent node.</param>
		/// <param name="credsParams">Credentials to add.</param>
		/// <returns>Id of new Credentials entry.</returns>
		public int AddNewCredential(int parentItemId, CredentialsParams credsParams)
		{
			// Id and order are computed before anything is appended, so the new Item is not
			// counted in its own values.
			int itemId = GetNextItemID();
			int orderNum = GetNextOrderNum(parentItemId, "Credential");

			// index

			XmlElement elemItem = m_XmlDoc.CreateElement("Item");
			AddNewAttribute(elemItem, "Id", XmlConvert.ToString(itemId));
			AddNewAttribute(elemItem, "Type", "Credential");
			AddNewAttribute(elemItem, "ParentItemId", XmlConvert.ToString(parentItemId));
			AddNewAttribute(elemItem, "OrderNum", XmlConvert.ToString(orderNum));

			m_XmlDoc.DocumentElement["IndexTable"].AppendChild((XmlNode)elemItem);

			// item

			XmlElement elem = m_XmlDoc.CreateElement("Credential");
			AddNewAttribute(elem, "Id", XmlConvert.ToString(itemId));
			AddNewElement(elem, "LastUpdate", XmlConvert.ToString(DateTime.Now.ToBinary()));
			AddNewElement(elem, "LastUpdateBy", m_UserFullName);
			AddNewElement(elem, "Name", credsParams.Name);
			AddNewElement(elem, "Description", credsParams.Description);
			AddNewElement(elem, "UserName", credsParams.UserName);
			AddNewElement(elem, "Domain", credsParams.Domain);
			AddNewElement(elem, "PasswordPrompt", XmlConvert.ToString(credsParams.PasswordPrompt));
			AddNewElement(elem, "UseLocalComputer", XmlConvert.ToString(credsParams.UseLocalComputer));
			if (!credsParams.PasswordPrompt)
			{
				// Settings files store Base64 of the vSecureIT2 byte form, and export/import files
				// store vSecureIT2.Encrypt text of the clear password. GetCredentials reverses
				// whichever form matches m_ExportImport. Credentials that prompt get no Password
				// element.
				AddNewElement(elem, "Password", m_ExportImport ? vSecureIT2.Encrypt(vSecureIT2.GetClearTextPassword(credsParams.Password)) : Convert.ToBase64String(credsParams.Password));
			}
			m_XmlDoc.DocumentElement["Credentials"].AppendChild((XmlNode)elem);
			m_bNeedSave = true;

			// The caller's object is updated with id, parent and order, then stored in the cache
			// as that same instance.
			credsParams.Id = itemId;
			credsParams.ParentId = parentItemId;
			credsParams.OrderNum = orderNum;
			cp.SetCredentialsInCache(credsParams);

			return itemId;
		}

		/// <summary>
		/// Rebuilds a folder from the removed AppFolders or CredFolders sections inside Folders,
		/// keeping its id. Its existing IndexTable Item is retyped to match FolderType. No
		/// CredsUsage or CredId elements are written, so GetFolder leaves those fields at their
		/// defaults.
		/// </summary>
		public void MigrateFolder(int parentItemId, FolderParams folderParams)
		{
			XmlNode currIndex = m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(folderParams.Id) + "\"]");
			string type = "Folder";
			if (folderParams.FolderType == FolderTypes.CredFolder)
				type = "CredFolder";
			if (folderParams.FolderType == FolderTypes.AppFolder)
				type = "AppFolder";
			currIndex.Attributes["Type"].Value = type;
			m_bNeedSave = true;

			XmlElement elem = m_XmlDoc.CreateElement("Folder");
			AddNewAttribute(elem, "Id", XmlConvert.ToString(folderParams.Id));
			AddNewElement(elem, "FolderType", XmlConvert.ToString((int)folderParams.FolderType));
			AddNewElement(elem, "LastUpdate", XmlConvert.ToString(DateTime.Now.ToBinary()));
			AddNewElement(elem, "LastUpdateBy", m_UserFullName);
			AddNewElement(elem, "Name", folderParams.Name);
			AddNewElement(elem, "Description", folderParams.Description);
			AddNewElement(elem, "Sorted", XmlConvert.ToString(folderParams.Sorted));
			AddNewElement(elem, "ImageId", folderParams.ImageId);
			AddNewElement(elem, "TabColorStyle", XmlConvert.ToString(0));
			AddNewElement(elem, "TabColor", string.Empty);
			m_XmlDoc.DocumentElement["Folders"].AppendChild((XmlNode)elem);
			m_bNeedSave = true;
		}

		/// <summary>
		/// Add a new folder to the XML file.
		/// </summary>
		/// <param name="parentItemId">Id of the parent node.</param>
		/// <param name="folderParams">Folder to add.</param>
		/// <returns>Id of new Folder entry.</returns>
		public int AddNewFolder(int parentItemId, FolderParams folderParams)
		{
			int itemId = GetNextItemID();
			int orderNum = GetNextOrderNum(parentItemId, "Folder");

			// index

			XmlElement elemItem = m_XmlDoc.CreateElement("Item");
			AddNewAttribute(elemItem, "Id", XmlConvert.ToString(itemId));
			// The index Type follows FolderType, and GetSubFolders selects by that Type.
			if (folderParams.FolderType == FolderTypes.ConnectionFolder)
				AddNewAttribute(elemItem, "Type", "Folder");
			else if (folderParams.FolderType == FolderTypes.CredFolder)
				AddNewAttribute(elemItem, "Type", "CredFolder");
			else if (folderParams.FolderType == FolderTypes.AppFolder)
				AddNewAttribute(elemItem, "Type", "AppFolder");
			AddNewAttribute(elemItem, "ParentItemId", XmlConvert.ToString(parentItemId));
			AddNewAttribute(elemItem, "OrderNum", XmlConvert.ToString(orderNum));

			m_XmlDoc.DocumentElement["IndexTable"].AppendChild((XmlNode)elemItem);

			// item

			XmlElement elem = m_XmlDoc.CreateElement("Folder");
			AddNewAttribute(elem, "Id", XmlConvert.ToString(itemId));
			AddNewElement(elem, "FolderType", XmlConvert.ToString((int)folderParams.FolderType));
			AddNewElement(elem, "LastUpdate", XmlConvert.ToString(DateTime.Now.ToBinary()));
			AddNewElement(elem, "LastUpdateBy", m_UserFullName);
			AddNewElement(elem, "Name", folderParams.Name);
			AddNewElement(elem, "Description", folderParams.Description);
			AddNewElement(elem, "Sorted", XmlConvert.ToString(folderParams.Sorted));
			AddNewElement(elem, "ImageId", folderParams.ImageId);
			AddNewElement(elem, "TabColorStyle", XmlConvert.ToString((int)folderParams.TabColorStyle));
			AddNewElement(elem, "TabColor", folderParams.TabColor);
			AddNewElement(elem, "CredsUsage", XmlConvert.ToString((int)folderParams.CredentialsUsage));
			AddNewElement(elem, "CredId", XmlConvert.ToString(folderParams.CredentialsId));
			m_XmlDoc.DocumentElement["Folders"].AppendChild((XmlNode)elem);
			m_bNeedSave = true;

			// As with credentials, the caller's object receives id, parent and order and is cached
			// as it is.
			folderParams.Id = itemId;
			folderParams.ParentId = parentItemId;
			folderParams.OrderNum = orderNum;
			cp.SetFolderInCache(folderParams);

			return itemId;
		}

		/// <summary>
		/// Builds the full Connection element from connParams, using connParams.Id as set by the
		/// caller. No IndexTable entry is made here: AddNewConnection adds one, and
		/// SetDefaultConnection uses this for id -1 without one. The field list must match what
		/// GetConnectionFromXmlNode parses and what SetConnection updates.
		/// </summary>
		private void AddNewConnectionCommonParams(ConnectionParams connParams)
		{
			XmlElement elem = m_XmlDoc.CreateElement("Connection");

			AddNewAttribute(elem, "Id", XmlConvert.ToString(connParams.Id));
			
			// jalraLia General
			AddNewElement(elem, "LastUpdate", XmlConvert.ToString(DateTime.Now.ToBinary()));
			AddNewElement(elem, "LastUpdateBy", m_UserFullName);
			AddNewElement(elem, "ConnectionName", connParams.GeneralParams.ConnectionName);
			AddNewElement(elem, "ServerName", connParams.GeneralParams.ServerName);
			AddNewElement(elem, "MACAddress", connParams.GeneralParams.MACAddress);
			AddNewElement(elem, "MgmtBoardUrl", connParams.GeneralParams.MgmtBoardUrl);
			AddNewElement(elem, "Description", connParams.GeneralParams.Description);
			AddNewElement(elem, "IconId", connParams.GeneralParams.IconId);
			AddNewElement(elem, "PreExtAppId", XmlConvert.ToString(connParams.GeneralParams.PreExtAppId));
			AddNewElement(elem, "PostExtAppId", XmlConvert.ToString(connParams.GeneralParams.PostExtAppId));
			// Private is always true in settings files; only in export/import mode does the
			// connection's own flag decide.
			AddNewElement(elem, "Private", XmlConvert.ToString(!m_ExportImport || connParams.GeneralParams.Private));
			AddNewElement(elem, "Monitor", XmlConvert.ToString(connParams.GeneralParams.Monitor));
			AddNewElement(elem, "TabColorStyle", XmlConvert.ToString((int)connParams.GeneralParams.TabColorStyle));
			AddNewElement(elem, "TabColor", connParams.GeneralParams.TabColor);
			AddNewElement(elem, "DefaultCredId", XmlConvert.ToString(connParams.SecurityParams.DefaultCredId));

			AddNewElement(elem, "ConnectionPlace", XmlConvert.ToString((int)connParams.GeneralParams.ConnectionPlace));
			AddNewElement(elem, "AutoSize", XmlConvert.ToString(connParams.GeneralParams.AutoSize));
			AddNewElement(elem, "ResolutionX", XmlConvert.ToString(connParams.GeneralParams.ResolutionX));
			AddNewElement(elem, "ResolutionY", XmlConvert.ToString(connParams.GeneralParams.ResolutionY));
			AddNewElement(elem, "DefaultProtocol", XmlConvert.ToString((int)connParams.GeneralParams.DefaultProtocol));

			// RDP Options
			AddNewElement(elem, "Port", connParams.RDPParams.Port);
			AddNewElement(elem, "Console", XmlConvert.ToString(connParams.RDPParams.Console));
			AddNewElement(elem, "ClipBoard", XmlConvert.ToString(connParams.RDPParams.ClipBoard));
			AddNewElement(elem, "Printer", XmlConvert.ToString(connParams.RDPParams.Printer));
			AddNewElement(elem, "Serial", XmlConvert.ToString(connParams.RDPParams.Serial));
			AddNewElement(elem, "LocalDrives", XmlConvert.ToString(connParams.RDPParams.LocalDrives));
			AddNewElement(elem, "PlugAndPlayDevices", XmlConvert.ToString(connParams.RDPParams.PlugAndPlayDevices));
			AddNewElement(elem, "SmartCard", XmlConvert.ToString(connParams.RDPParams.SmartCard));
			AddNewElement(elem, "DisplayConnBar", XmlConvert.ToString(connParams.RDPParams.DisplayConnectionBar));
			AddNewElement(elem, "DesktopBackground", XmlConvert.ToString(connParams.RDPParams.DesktopBackground));
			AddNewElement(elem, "WindowDrag", XmlConvert.ToString(connParams.RDPParams.WindowDrag));
			AddNewElement(elem, "Themes", XmlConvert.ToString(connParams.RDPParams.Themes));
			AddNewElement(elem, "BitmapCaching", XmlConvert.ToString(connParams.RDPParams.BitmapCaching));
			AddNewElement(elem, "ReconnectIfDropped", XmlConvert.ToString(connParams.RDPParams.ReconnectIfDropped));
			AddNewElement(elem, "DirectX", XmlConvert.ToString(connParams.RDPParams.DirectX));
			AddNewElement(elem, "DesktopComposition", XmlConvert.ToString(connParams.RDPParams.EnableDesktopComposition));
			AddNewElement(elem, "SmartSizing", XmlConvert.ToString(connParams.RDPParams.SmartSizing));
			AddNewElement(elem, "FontSmoothing", XmlConvert.ToString(connParams.RDPParams.EnableFontSmoothing));
			AddNewElement(elem, "RemoteAudio", XmlConvert.ToString((int)connParams.RDPParams.RemoteAudioPlayback));
			AddNewElement(elem, "RemoteAudioRecording", XmlConvert.ToString((int)connParams.RDPParams.RemoteAudioRecording));
			AddNewElement(elem, "KeyboardMode", XmlConvert.ToString((int)connParams.RDPParams.KeyboardMode));
			AddNewElement(elem, "RDPColorDepth", XmlConvert.ToString((int)connParams.RDPParams.ColorDepth));

			// RDP TSG
			AddNewElement(elem, "TSGUsageMethod", XmlConvert.ToString((int)connParams.RDPAdvancedParams.TSGUsageMethod));
			AddNewElement(elem, "TSGServerName", connParams.RDPAdvancedParams.TSGServerName);
			AddNewElement(elem, "TSGBypass", XmlConvert.ToString(connParams.RDPAdvancedParams.TSGBypass));
			AddNewElement(elem, "TSGCredId", XmlConvert.ToString(connParams.RDPAdvancedParams.TSGCredentialsId));
			AddNewElement(elem, "TSGCredMode", XmlConvert.ToString((int)connParams.RDPAdvancedParams.TSGCredMode));
			
			// RDP Advanced
			AddNewElement(elem, "AuthenticationLevel", XmlConvert.ToString((int)connParams.RDPAdvancedParams.AuthenticationLevel));

			// RDP Start Program
			AddNewElement(elem, "UseStartProgram", XmlConvert.ToString(connParams.RDPAdvancedParams.UseStartProgram));
			AddNewElement(elem, "StartProgram", connParams.RDPAdvancedParams.StartProgram);
			AddNewElement(elem, "WorkDir", connParams.RDPAdvancedParams.WorkDir);

			// ICA Options
			AddNewElement(elem, "ICAPort", connParams.ICAParams.Port);
			AddNewElement(elem, "ICAEncryption", XmlConvert.ToString((int)connParams.ICAParams.Encryption));
			AddNewElement(elem, "ICALocalDrives", XmlConvert.ToString(connParams.ICAParams.LocalDrives));
			AddNewElement(elem, "ICAPrinter", XmlConvert.ToString(connParams.ICAParams.Printer));
			AddNewElement(elem, "ICALPTPort", XmlConvert.ToString(connParams.ICAParams.LPTPort));
			AddNewElement(elem, "ICACOMPort", XmlConvert.ToString(connParams.ICAParams.COMPort));
			AddNewElement(elem, "ICASmartSizing", XmlConvert.ToString(connParams.ICAParams.SmartSizing));
			AddNewElement(elem, "ICACompression", XmlConvert.ToString(connParams.ICAParams.Compression));
			AddNewElement(elem, "ICABitmapCaching", XmlConvert.ToString(connParams.ICAParams.BitmapCaching));
			AddNewElement(elem, "ICAQueue", XmlConvert.ToString(connParams.ICAParams.Queue));
			AddNewElement(elem, "ICASessionReliability", XmlConvert.ToString(connParams.ICAParams.SessionReliability));
			AddNewElement(elem, "ICARemoteAudio", XmlConvert.ToString((int)connParams.ICAParams.RemoteAudio));
			AddNewElement(elem, "ICAColorDepth", XmlConvert.ToString((int)connParams.ICAParams.ColorDepth));

			// VNC Options
			AddNewElement(elem, "VNCPort", connParams.VNCParams.Port);
			AddNewElement(elem, "VNCAuthentication", XmlConvert.ToString((int)connParams.VNCParams.Authentication));
			AddNewElement(elem, "VNCEncoding", XmlConvert.ToString((int)connParams.VNCParams.Encoding));
			AddNewElement(elem, "VNCCopyRect", XmlConvert.ToString(connParams.VNCParams.CopyRect));
			AddNewElement(elem, "VNCSharedConnection", XmlConvert.ToString(connParams.VNCParams.SharedConnection));
			AddNewElement(elem, "VNCViewOnly", XmlConvert.ToString(connParams.VNCParams.ViewOnly));
			AddNewElement(elem, "VNCCursor", XmlConvert.ToString((int)connParams.VNCParams.Cursor));
			AddNewElement(elem, "VNCCursorShape", XmlConvert.ToString((int)connParams.VNCParams.CursorShape));
			AddNewElement(elem, "VNCAutoSizeMode", XmlConvert.ToString((int)connParams.VNCParams.AutoSizeMode));
			AddNewElement(elem, "VNCCustomCompression", XmlConvert.ToString(connParams.VNCParams.CustomCompression));
			AddNewElement(elem, "VNCCustomCompressionValue", XmlConvert.ToString(connParams.VNCParams.CustomCompressionValue));
			AddNewElement(elem, "VNCJPEGCompression", XmlConvert.ToString(connParams.VNCParams.JPEGCompression));
			AddNewElement(elem, "VNCJPEGCompressionValue", XmlConvert.ToString(connParams.VNCParams.JPEGCompressionValue));
			AddNewElement(elem, "VNCEnable8BitColor", XmlConvert.ToString(connParams.VNCParams.Enable8BitColor));
			AddNewElement(elem, "VNCEmulate3Button", XmlConvert.ToString(connParams.VNCParams.Emulate3Button));
			AddNewElement(elem, "VNCSwapButtons", XmlConvert.ToString(connParams.VNCParams.SwapButtons));
			AddNewElement(elem, "VNCClipboard", XmlConvert.ToString(connParams.VNCParams.Clipboard));
			AddNewElement(elem, "VNCProxyType", XmlConvert.ToString((int)connParams.VNCParams.ProxyType));
			AddNewElement(elem, "VNCProxyPort", XmlConvert.ToString(connParams.VNCParams.ProxyPort));
			AddNewElement(elem, "VNCProxyIP", connParams.VNCParams.ProxyIP);
			AddNewElement(elem, "VNCProxyCredId", XmlConvert.ToString(connParams.VNCParams.ProxyCredentialsId));
			AddNewElement(elem, "VNCDSMKeyStorage", XmlConvert.ToString((int)connParams.VNCParams.DSMKeyStorage));
			AddNewElement(elem, "VNCDSMKeyPath", connParams.VNCParams.DSMKeyPath);
			AddNewElement(elem, "VNCDSMKeyHex", connParams.VNCParams.DSMKeyHex);

			// SSH Options
			AddNewElement(elem, "SSHPuTTYSession", connParams.SSHParams.PuTTYSession);
			AddNewElement(elem, "SSHPort", connParams.SSHParams.Port);
			AddNewElement(elem, "SSHCompression", XmlConvert.ToString(connParams.SSHParams.Compression));

			// Telnet Options
			AddNewElement(elem, "TelnetPuTTYSession", connParams.TelnetParams.PuTTYSession);
			AddNewElement(elem, "TelnetPort", connParams.TelnetParams.Port);

			// External Applications
			AddNewElement(elem, "ExtAppId", XmlConvert.ToString(connParams.ExtAppParams.ExternalAppId));
			AddNewElement(elem, "ExtAppPort", XmlConvert.ToString(connParams.ExtAppParams.Port));

			// Security
			AddNewElement(elem, "CredsUsage", XmlConvert.ToString((int)connParams.SecurityParams.CredentialsUsage));
			AddNewElement(elem, "CredId", XmlConvert.ToString(connParams.SecurityParams.CredentialsId));
			
			m_XmlDoc.DocumentElement["Connections"].AppendChild((XmlNode)elem);
		}

		/// <summary>
		/// Add a new connection to the XML file.
		/// </summary>
		/// <param name="parentItemId">Id of the parent node.</param>
		/// <param name="connParams">Connection to add.</param>
		/// <returns>Id of new Connection entry.</returns>
		public int AddNewConnection(int parentItemId, ConnectionParams connParams)
		{
			// In export/import mode, freeware and evaluation licences stop at 15 indexed
			// connections. The sixteenth add returns -1 without changing the document, and the
			// warning appears once per instance.
			if (m_ExportImport)
			{
                if (ModuleAccessor.License.ProdLicType == ProductType.Freeware || ModuleAccessor.License.EvalLicense)
				{
					if (m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@Type=\"Connection\"]").Count >= 15)
					{
						if (!m_Only15ConnShown)
						{
							MessageHandler.ShowMessage(Properties.Resources.MessageBox_Warning_Only15Conn, MessageTypes.Warning);
							m_Only15ConnShown = true;
						}
						return -1;
					}
				}
			}

			int itemId = GetNextItemID();
			int orderNum = GetNextOrderNum(parentItemId, "Connection");

			// index

			XmlElement elemItem = m_XmlDoc.CreateElement("Item");
			AddNewAttribute(elemItem, "Id", XmlConvert.ToString(itemId));
			AddNewAttribute(elemItem, "Type", "Connection");
			AddNewAttribute(elemItem, "ParentItemId", XmlConvert.ToString(parentItemId));
			AddNewAttribute(elemItem, "OrderNum", XmlConvert.ToString(orderNum));

			m_XmlDoc.DocumentElement["IndexTable"].AppendChild((XmlNode)elemItem);

			// Id and parent are written into connParams before the element is built, because
			// AddNewConnectionCommonParams reads Id from it.
			connParams.Id = itemId;
			connParams.ParentId = parentItemId;
			AddNewConnectionCommonParams(connParams);
			m_bNeedSave = true;
			cp.SetConnectionInCache(connParams);

			return itemId;
		}

		public int SetDefaultConnection(ConnectionParams connParams)
		{
			// Replaces any existing default connection (Connection -1) with a new element built
			// from connParams. The cache entry is removed rather than set, so the next
			// GetConnection(-1) parses the new element and sets ParentId -1.
			XmlNode currNode = m_XmlDoc.DocumentElement["Connections"].SelectSingleNode("Connection[@Id=\"" + XmlConvert.ToString(-1) + "\"]");
			if (currNode != null)
				m_XmlDoc.DocumentElement["Connections"].RemoveChild(currNode);

			int itemId = -1;

			connParams.Id = itemId;
			AddNewConnectionCommonParams(connParams);
			m_bNeedSave = true;
			cp.RemoveConnectionFromCache(itemId);

			return itemId;
		}

		/// <summary>
		/// Set (Update) an existing Credentials entry.
		/// </summary>
		/// <param name="itemId">ID of Credentials to update.</param>
		/// <param name="credsParams">New values for this Credentials.</param>
		public void SetCredentials(int itemId, CredentialsParams credsParams)
		{
			// The node must exist. For an unknown id currNode is null, and the first
			// SetElementText call throws.
			XmlNode currNode = m_XmlDoc.DocumentElement["Credentials"].SelectSingleNode("Credential[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");

			SetElementText(currNode, "LastUpdate", XmlConvert.ToString(DateTime.Now.ToBinary()));
			SetElementText(currNode, "LastUpdateBy", m_UserFullName);
			SetElementText(currNode, "Name", credsParams.Name);
			SetElementText(currNode, "Description", credsParams.Description);
			SetElementText(currNode, "UserName", credsParams.UserName);
			SetElementText(currNode, "Domain", credsParams.Domain);
			SetElementText(currNode, "PasswordPrompt", XmlConvert.ToString(credsParams.PasswordPrompt));
			SetElementText(currNode, "UseLocalComputer", XmlConvert.ToString(credsParams.UseLocalComputer));
			// The password is removed and re-added because SetElementText cannot create a missing
			// element. This also drops a stored password when PasswordPrompt is now true.
			XmlNode passwordNode = currNode["Password"];
			if (passwordNode != null)
				currNode.RemoveChild(passwordNode);
			if (!credsParams.PasswordPrompt)
			{
				AddNewElement(currNode, "Password",  m_ExportImport ? vSecureIT2.Encrypt(vSecureIT2.GetClearTextPassword(credsParams.Password)) : Convert.ToBase64String(credsParams.Password));
			}
			m_bNeedSave = true;

			credsParams.Id = itemId;
			cp.SetCredentialsInCache(credsParams);
		}

		/// <summary>
		/// Set (Update) an existing Folder entry.
		/// </summary>
		/// <param name="itemId">ID of folder to update.</param>
		/// <param name="folderParams">New values for this folder.</param>
		public void SetFolder(int itemId, FolderParams folderParams)
		{
			XmlNode currNode = null;
			// The folder must exist. For an unknown id the SetElementText calls below throw on a
			// null parent.
			currNode = m_XmlDoc.DocumentElement["Folders"].SelectSingleNode("Folder[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");

			SetElementText(currNode, "LastUpdate", XmlConvert.ToString(DateTime.Now.ToBinary()));
			SetElementText(currNode, "LastUpdateBy", m_UserFullName);
			SetElementText(currNode, "Name", folderParams.Name);
			SetElementText(currNode, "Description", folderParams.Description);
			SetElementText(currNode, "Sorted", XmlConvert.ToString(folderParams.Sorted));
			SetElementText(currNode, "ImageId", folderParams.ImageId);
			SetElementText(currNode, "TabColorStyle", XmlConvert.ToString((int)folderParams.TabColorStyle));
			SetElementText(currNode, "TabColor", folderParams.TabColor);
			// Credential settings are written only for connection folders; other folder types keep
			// whatever elements they have.
			if (folderParams.FolderType == FolderTypes.ConnectionFolder)
			{
				SetElementText(currNode, "CredsUsage", XmlConvert.ToString((int)folderParams.CredentialsUsage));
				SetElementText(currNode, "CredId", XmlConvert.ToString(folderParams.CredentialsId));
			}

			m_bNeedSave = true;

			folderParams.Id = itemId;
			cp.SetFolderInCache(folderParams);
		}

		/// <summary>
		/// Set (Update) an existing connection.
		/// </summary>
		/// <param name="itemId">ID of connection to update.</param>
		/// <param name="connParams">New values for this connection.</param>
		public void SetConnection(int itemId, ConnectionParams connParams)
		{
			// Every field is overwritten in place through SetElementText, and a field missing from
			// the node is skipped. Private and DefaultCredId, written when the connection was
			// added, are not touched here.
			XmlNode currNode = m_XmlDoc.DocumentElement["Connections"].SelectSingleNode("Connection[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
			SetElementText(currNode, "LastUpdate", XmlConvert.ToString(DateTime.Now.ToBinary()));
			SetElementText(currNode, "LastUpdateBy", m_UserFullName);
			SetElementText(currNode, "ConnectionName", connParams.GeneralParams.ConnectionName);
			SetElementText(currNode, "ServerName", connParams.GeneralParams.ServerName);
			SetElementText(currNode, "MACAddress", connParams.GeneralParams.MACAddress);
			SetElementText(currNode, "MgmtBoardUrl", connParams.GeneralParams.MgmtBoardUrl);
			SetElementText(currNode, "Description", connParams.GeneralParams.Description);
			SetElementText(currNode, "IconId", connParams.GeneralParams.IconId);
			SetElementText(currNode, "PreExtAppId", XmlConvert.ToString(connParams.GeneralParams.PreExtAppId));
			SetElementText(currNode, "PostExtAppId", XmlConvert.ToString(connParams.GeneralParams.PostExtAppId));
			SetElementText(currNode, "Monitor", XmlConvert.ToString(connParams.GeneralParams.Monitor));
			SetElementText(currNode, "TabColorStyle", XmlConvert.ToString((int)connParams.GeneralParams.TabColorStyle));
			SetElementText(currNode, "TabColor", connParams.GeneralParams.TabColor);

			SetElementText(currNode, "ConnectionPlace", XmlConvert.ToString((int)connParams.GeneralParams.ConnectionPlace));
			SetElementText(currNode, "AutoSize", XmlConvert.ToString(connParams.GeneralParams.AutoSize));
			SetElementText(currNode, "ResolutionX", XmlConvert.ToString(connParams.GeneralParams.ResolutionX));
			SetElementText(currNode, "ResolutionY", XmlConvert.ToString(connParams.GeneralParams.ResolutionY));
			SetElementText(currNode, "DefaultProtocol", XmlConvert.ToString((int)connParams.GeneralParams.DefaultProtocol));

			// RDP Options
			SetElementText(currNode, "Port", connParams.RDPParams.Port);
			SetElementText(currNode, "Console", XmlConvert.ToString(connParams.RDPParams.Console));
			SetElementText(currNode, "ClipBoard", XmlConvert.ToString(connParams.RDPParams.ClipBoard));
			SetElementText(currNode, "Printer", XmlConvert.ToString(connParams.RDPParams.Printer));
			SetElementText(currNode, "Serial", XmlConvert.ToString(connParams.RDPParams.Serial));
			SetElementText(currNode, "LocalDrives", XmlConvert.ToString(connParams.RDPParams.LocalDrives));
			SetElementText(currNode, "PlugAndPlayDevices", XmlConvert.ToString(connParams.RDPParams.PlugAndPlayDevices));
			SetElementText(currNode, "SmartCard", XmlConvert.ToString(connParams.RDPParams.SmartCard));
			SetElementText(currNode, "DisplayConnBar", XmlConvert.ToString(connParams.RDPParams.DisplayConnectionBar));
			SetElementText(currNode, "DesktopBackground", XmlConvert.ToString(connParams.RDPParams.DesktopBackground));
			SetElementText(currNode, "WindowDrag", XmlConvert.ToString(connParams.RDPParams.WindowDrag));
			SetElementText(currNode, "Themes", XmlConvert.ToString(connParams.RDPParams.Themes));
			SetElementText(currNode, "BitmapCaching", XmlConvert.ToString(connParams.RDPParams.BitmapCaching));
			SetElementText(currNode, "ReconnectIfDropped", XmlConvert.ToString(connParams.RDPParams.ReconnectIfDropped));
			SetElementText(currNode, "DirectX", XmlConvert.ToString(connParams.RDPParams.DirectX));
			SetElementText(currNode, "DesktopComposition", XmlConvert.ToString(connParams.RDPParams.EnableDesktopComposition));
			SetElementText(currNode, "SmartSizing", XmlConvert.ToString(connParams.RDPParams.SmartSizing));
			SetElementText(currNode, "FontSmoothing", XmlConvert.ToString(connParams.RDPParams.EnableFontSmoothing));
			SetElementText(currNode, "RemoteAudio", XmlConvert.ToString((int)connParams.RDPParams.RemoteAudioPlayback));
			SetElementText(currNode, "RemoteAudioRecording", XmlConvert.ToString((int)connParams.RDPParams.RemoteAudioRecording));
			SetElementText(currNode, "KeyboardMode", XmlConvert.ToString((int)connParams.RDPParams.KeyboardMode));
			SetElementText(currNode, "RDPColorDepth", XmlConvert.ToString((int)connParams.RDPParams.ColorDepth));

			// RDP TSG
			SetElementText(currNode, "TSGUsageMethod", XmlConvert.ToString((int)connParams.RDPAdvancedParams.TSGUsageMethod));
			SetElementText(currNode, "TSGServerName", connParams.RDPAdvancedParams.TSGServerName);
			SetElementText(currNode, "TSGBypass", XmlConvert.ToString(connParams.RDPAdvancedParams.TSGBypass));
			SetElementText(currNode, "TSGCredId", XmlConvert.ToString(connParams.RDPAdvancedParams.TSGCredentialsId));
			SetElementText(currNode, "TSGCredMode", XmlConvert.ToString((int)connParams.RDPAdvancedParams.TSGCredMode));
			
			// RDP Advanced
			SetElementText(currNode, "AuthenticationLevel", XmlConvert.ToString((int)connParams.RDPAdvancedParams.AuthenticationLevel));

			// RDP Local Program Execution
			SetElementText(currNode, "UseStartProgram", XmlConvert.ToString(connParams.RDPAdvancedParams.UseStartProgram));
			SetElementText(currNode, "StartProgram", connParams.RDPAdvancedParams.StartProgram);
			SetElementText(currNode, "WorkDir", connParams.RDPAdvancedParams.WorkDir);

			// ICA Options
			SetElementText(currNode, "ICAPort", connParams.ICAParams.Port);
			SetElementText(currNode, "ICAEncryption", XmlConvert.ToString((int)connParams.ICAParams.Encryption));
			SetElementText(currNode, "ICALocalDrives", XmlConvert.ToString(connParams.ICAParams.LocalDrives));
			SetElementText(currNode, "ICAPrinter", XmlConvert.ToString(connParams.ICAParams.Printer));
			SetElementText(currNode, "ICALPTPort", XmlConvert.ToString(connParams.ICAParams.LPTPort));
			SetElementText(currNode, "ICACOMPort", XmlConvert.ToString(connParams.ICAParams.COMPort));
			SetElementText(currNode, "ICASmartSizing", XmlConvert.ToString(connParams.ICAParams.SmartSizing));
			SetElementText(currNode, "ICACompression", XmlConvert.ToString(connParams.ICAParams.Compression));
			SetElementText(currNode, "ICABitmapCaching", XmlConvert.ToString(connParams.ICAParams.BitmapCaching));
			SetElementText(currNode, "ICAQueue", XmlConvert.ToString(connParams.ICAParams.Queue));
			SetElementText(currNode, "ICASessionReliability", XmlConvert.ToString(connParams.ICAParams.SessionReliability));
			SetElementText(currNode, "ICARemoteAudio", XmlConvert.ToString((int)connParams.ICAParams.RemoteAudio));
			SetElementText(currNode, "ICAColorDepth", XmlConvert.ToString((int)connParams.ICAParams.ColorDepth));

			// VNC Options
			SetElementText(currNode, "VNCPort", connParams.VNCParams.Port);
			SetElementText(currNode, "VNCAuthentication", XmlConvert.ToString((int)connParams.VNCParams.Authentication));
			SetElementText(currNode, "VNCEncoding", XmlConvert.ToString((int)connParams.VNCParams.Encoding));
			SetElementText(currNode, "VNCCopyRect", XmlConvert.ToString(connParams.VNCParams.CopyRect));
			SetElementText(currNode, "VNCSharedConnection", XmlConvert.ToString(connParams.VNCParams.SharedConnection));
			SetElementText(currNode, "VNCViewOnly", XmlConvert.ToString(connParams.VNCParams.ViewOnly));
			SetElementText(currNode, "VNCCursor", XmlConvert.ToString((int)connParams.VNCParams.Cursor));
			SetElementText(currNode, "VNCCursorShape", XmlConvert.ToString((int)connParams.VNCParams.CursorShape));
			SetElementText(currNode, "VNCAutoSizeMode", XmlConvert.ToString((int)connParams.VNCParams.AutoSizeMode));
			SetElementText(currNode, "VNCCustomCompression", XmlConvert.ToString(connParams.VNCParams.CustomCompression));
			SetElementText(currNode, "VNCCustomCompressionValue", XmlConvert.ToString(connParams.VNCParams.CustomCompressionValue));
			SetElementText(currNode, "VNCJPEGCompression", XmlConvert.ToString(connParams.VNCParams.JPEGCompression));
			SetElementText(currNode, "VNCJPEGCompressionValue", XmlConvert.ToString(connParams.VNCParams.JPEGCompressionValue));
			SetElementText(currNode, "VNCEnable8BitColor", XmlConvert.ToString(connParams.VNCParams.Enable8BitColor));
			SetElementText(currNode, "VNCEmulate3Button", XmlConvert.ToString(connParams.VNCParams.Emulate3Button));
			SetElementText(currNode, "VNCSwapButtons", XmlConvert.ToString(connParams.VNCParams.SwapButtons));
			SetElementText(currNode, "VNCClipboard", XmlConvert.ToString(connParams.VNCParams.Clipboard));
			SetElementText(currNode, "VNCProxyType", XmlConvert.ToString((int)connParams.VNCParams.ProxyType));
			SetElementText(currNode, "VNCProxyPort", XmlConvert.ToString(connParams.VNCParams.ProxyPort));
			SetElementText(currNode, "VNCProxyIP", connParams.VNCParams.ProxyIP);
			SetElementText(currNode, "VNCProxyCredId", XmlConvert.ToString(connParams.VNCParams.ProxyCredentialsId));
			SetElementText(currNode, "VNCDSMKeyStorage", XmlConvert.ToString((int)connParams.VNCParams.DSMKeyStorage));
			SetElementText(currNode, "VNCDSMKeyPath", connParams.VNCParams.DSMKeyPath);
			SetElementText(currNode, "VNCDSMKeyHex", connParams.VNCParams.DSMKeyHex);

			// SSH Options
			SetElementText(currNode, "SSHPuTTYSession", connParams.SSHParams.PuTTYSession);
			SetElementText(currNode, "SSHPort", connParams.SSHParams.Port);
			SetElementText(currNode, "SSHCompression", XmlConvert.ToString(connParams.SSHParams.Compression));

			// Telnet Options
			SetElementText(currNode, "TelnetPuTTYSession", connParams.TelnetParams.PuTTYSession);
			SetElementText(currNode, "TelnetPort", connParams.TelnetParams.Port);

			// External Applications
			SetElementText(currNode, "ExtAppId", XmlConvert.ToString(connParams.ExtAppParams.ExternalAppId));
			SetElementText(currNode, "ExtAppPort", XmlConvert.ToString(connParams.ExtAppParams.Port));

			// Security
			SetElementText(currNode, "CredsUsage", XmlConvert.ToString((int)connParams.SecurityParams.CredentialsUsage));
			SetElementText(currNode, "CredId", XmlConvert.ToString(connParams.SecurityParams.CredentialsId));

			m_bNeedSave = true;
			connParams.Id = itemId;
			cp.SetConnectionInCache(connParams);
		}

		/// <summary>
		/// Delete an existing Credentials entry.
		/// </summary>
		/// <param name="itemId">ID of Credentials to delete.</param>
		public void DeleteCredentials(int itemId)
		{
			// Removes the Credential element and its IndexTable Item, then resets every folder and
			// connection reference to 0 before dropping the cache entry. Both nodes must exist.
			XmlNode currNode = m_XmlDoc.DocumentElement["Credentials"].SelectSingleNode("Credential[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
			m_XmlDoc.DocumentElement["Credentials"].RemoveChild(currNode);

			currNode = m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
			m_XmlDoc.DocumentElement["IndexTable"].RemoveChild(currNode);
			CorrectCredentialsIds(itemId);

			cp.RemoveCredentialsFromCache(itemId);
			m_bNeedSave = true;
		}

		/// <summary>
		/// Delete an existing Folder entry.
		/// </summary>
		/// <param name="itemId">ID of folder to delete.</param>
		public void DeleteFolder(int itemId)
		{
			// Removes the Folder element and its IndexTable Item and drops the cache entry.
			// Children of the folder are not touched here.
			XmlNode currNode = m_XmlDoc.DocumentElement["Folders"].SelectSingleNode("Folder[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
			m_XmlDoc.DocumentElement["Folders"].RemoveChild(currNode);

			currNode = m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
			m_XmlDoc.DocumentElement["IndexTable"].RemoveChild(currNode);

			cp.RemoveFolderFromCache(itemId);
			m_bNeedSave = true;
		}

		/// <summary>
		/// Delete an existing Connection entry.
		/// </summary>
		/// <param name="itemId">ID of connection to delete.</param>
		public void DeleteConnection(int itemId)
		{
			// Removes the Connection element, its IndexTable Item and every History entry with its
			// id, then drops the cache entry.
			XmlNode currNode = m_XmlDoc.DocumentElement["Connections"].SelectSingleNode("Connection[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
			m_XmlDoc.DocumentElement["Connections"].RemoveChild(currNode);

			currNode = m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
			m_XmlDoc.DocumentElement["IndexTable"].RemoveChild(currNode);
			CorrectHistory(itemId);

			cp.RemoveConnectionFromCache(itemId);
			m_bNeedSave = true;
		}

		/// <summary>
		/// Get Credentials properties.
		/// </summary>
		/// <param name="itemId">ID of Credentials to get.</param>
		/// <returns>Credentials properties.</returns>
		public CredentialsParams GetCredentials(int itemId)
		{
			try
			{
				// A cache hit is returned directly, as the same instance that was cached.
				CredentialsParams credsParams = cp.GetCredentialsFromCache(itemId);
				if (credsParams != null)
					return credsParams;

				credsParams = new CredentialsParams();
				// For an unknown id currNode is null. The exception that follows is caught below,
				// shown as a not-found message, and null is returned.
				XmlNode currNode = m_XmlDoc.DocumentElement["Credentials"].SelectSingleNode("Credential[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				credsParams.Id = XmlConvert.ToInt32(currNode.Attributes["Id"].Value);
				credsParams.Name = GetElementText(currNode, "Name");
				credsParams.Description = GetElementText(currNode, "Description");
				credsParams.UserName = GetElementText(currNode, "UserName");
				credsParams.Domain = GetElementText(currNode, "Domain");
				credsParams.PasswordPrompt = XmlConvert.ToBoolean(GetElementText(currNode, "PasswordPrompt"));
				credsParams.UseLocalComputer = XmlConvert.ToBoolean(GetElementText(currNode, "UseLocalComputer"));
				if (!credsParams.PasswordPrompt)
				{
					try
					{
						// Decryption first tries vSecureIT2 and falls back to vSecureIT on any
						// exception. Outside export/import mode both branches decode the same
						// Base64 text.
						credsParams.Password = m_ExportImport ? vSecureIT2.SetClearTextPassword(vSecureIT2.Decrypt(GetElementText(currNode, "Password"))) : Convert.FromBase64String(GetElementText(currNode, "Password"));
					}
					catch (Exception)
					{
						credsParams.Password = m_ExportImport ? vSecureIT2.SetClearTextPassword(vSecureIT.Decrypt(GetElementText(currNode, "Password"))) : Convert.FromBase64String(GetElementText(currNode, "Password"));
					}
				}
				
				credsParams.LastUpdate = DateTime.FromBinary(XmlConvert.ToInt64(GetElementText(currNode, "LastUpdate")));
				credsParams.LastUpdateBy = GetElementText(currNode, "LastUpdateBy");
				
				// ParentId and OrderNum come from IndexTable; without an Item they keep the
				// defaults.
				XmlNode currIndex = m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				if (currIndex != null)
				{
					credsParams.OrderNum = XmlConvert.ToInt32(currIndex.Attributes["OrderNum"].Value);
					credsParams.ParentId = XmlConvert.ToInt32(currIndex.Attributes["ParentItemId"].Value);
				}

				cp.SetCredentialsInCache(credsParams);

				return credsParams;
			}
			catch (Exception ex2)
			{
				MessageHandler.ShowMessage(string.Format(Properties.Resources.MessageBox_CredentialsNotFound_Error, itemId), MessageTypes.Error, ex2, true, true);
				return null;
			}
		}

		/// <summary>
		/// Delegates straight to GetCredentials, so a failure still shows the not-found message.
		/// </summary>
		public CredentialsParams GetCredentialsSilent(int itemId)
		{
			return GetCredentials(itemId);
		}

		/// <summary>
		/// Get list of Credentials.
		/// </summary>
		/// <param name="parentItemId">Parent Credentials entry.</param>
		/// <returns>List of Credentials.</returns>
		public List<CredentialsParams> GetSubCredentials(int parentItemId)
		{
			// parentItemId -2 means all credentials. With caching, the first call reads every
			// credential into the cache and sets ReadAllSubCredentials, and later calls are
			// answered from the cache. m_GetAllCredentialsForPwdChange forces a fresh read and
			// returns every credential. Errors show a message and return what was collected so
			// far.
			List<CredentialsParams> credsList = null;
			try
			{
				if (cp.Caching || m_GetAllCredentialsForPwdChange)
				{
					if (!cp.ReadAllSubCredentials || m_GetAllCredentialsForPwdChange)
					{
						cp.ReadAllSubCredentials = true;
						if (credsList == null)
							credsList = new List<CredentialsParams>();
						XmlNodeList itemList = m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@Type=\"Credential\"]");
						FolderParams currParams = null;
						if (parentItemId != -2)
						{
							// The parent folder is read only for its Sorted flag, which is copied
							// to each credential's SortAlpha.
							currParams = GetFolder(parentItemId, true);
						}
						foreach (XmlNode item in itemList)
						{
							CredentialsParams tmpParams = GetCredentials(XmlConvert.ToInt32(item.Attributes["Id"].Value));
							if (currParams != null)
								tmpParams.SortAlpha = currParams.Sorted;
							cp.SetCredentialsInCache(tmpParams);
							if (tmpParams.ParentId == parentItemId || m_GetAllCredentialsForPwdChange)
								credsList.Add(tmpParams);
						}
					}
					else
					{
						credsList = cp.GetCredentialListFromCache(parentItemId);
					}
				}
				else
				{
					if (credsList == null)
						credsList = new List<CredentialsParams>();
					XmlNodeList itemList = null;
					FolderParams currParams;

					if (parentItemId == -2)
					{
						currParams = null;
						itemList = m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@Type=\"Credential\"]");
					}
					else
					{
						currParams = GetFolder(parentItemId, true);
						itemList = m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@ParentItemId=\"" + XmlConvert.ToString(parentItemId) + "\" and @Type=\"Credential\"]");
					}
					foreach (XmlNode item in itemList)
					{
						CredentialsParams tmpParams = GetCredentials(XmlConvert.ToInt32(item.Attributes["Id"].Value));
						if (currParams != null)
							tmpParams.SortAlpha = currParams.Sorted;
						credsList.Add(tmpParams);
					}
				}
			}
			catch (Exception ex)
			{
				MessageHandler.ShowMessage("Error while getting sub credentials (id: " + parentItemId.ToString() + ")", MessageTypes.Error, ex, true, true);
			}

			return credsList;
		}

		public bool HasFolderPrivateCredsFromOtherUser(int parentItemId)
		{
			// This store has no per-user credential ownership, so the answer is always false.
			return false;
		}

		/// <summary>
		/// Get folder properties.
		/// </summary>
		/// <param name="itemId">ID of folder to get.</param>
		/// <returns>Folder properties.</returns>
		public FolderParams GetFolder(int itemId)
		{
			return GetFolder(itemId, false);
		}

		/// <summary>
		/// Get folder properties.
		/// </summary>
		/// <param name="itemId">ID of folder to get.</param>
		/// <returns>Folder properties.</returns>
		public FolderParams GetFolder(int itemId, bool loadStructureDataOnly)
		{
			try
			{
				// A cache hit returns immediately, whatever loadStructureDataOnly says.
				FolderParams tmpParams = cp.GetFolderFromCache(itemId);
				if (tmpParams != null)
					return tmpParams;

				XmlNode currNode = m_XmlDoc.DocumentElement["Folders"].SelectSingleNode("Folder[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				tmpParams = new FolderParams();
				tmpParams.Id = itemId;
				tmpParams.Name = GetElementText(currNode, "Name");
				tmpParams.Description = GetElementText(currNode, "Description");
				tmpParams.Sorted = XmlConvert.ToBoolean(GetElementText(currNode, "Sorted"));
				tmpParams.LastUpdate = DateTime.FromBinary(XmlConvert.ToInt64(GetElementText(currNode, "LastUpdate")));
				tmpParams.LastUpdateBy = GetElementText(currNode, "LastUpdateBy");
				tmpParams.ImageId = GetElementText(currNode, "ImageId");
				tmpParams.TabColorStyle = (TabColorStyle)XmlConvert.ToInt32(GetElementText(currNode, "TabColorStyle"));
				tmpParams.TabColor = GetElementText(currNode, "TabColor");
				// Only Items typed Folder supply OrderNum and ParentId. Root folders have no Item
				// and keep the defaults.
				XmlNode currIndex = m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\" and @Type=\"Folder\"]");
				if (currIndex != null)
				{
					tmpParams.OrderNum = XmlConvert.ToInt32(currIndex.Attributes["OrderNum"].Value);
					tmpParams.ParentId = XmlConvert.ToInt32(currIndex.Attributes["ParentItemId"].Value);
				}

				// Without caching, a structure-only read skips credential data, tab-colour
				// inheritance and the self-parent check, and its result is not cached. With
				// caching, the full object is always built and cached.
				if (loadStructureDataOnly && !cp.Caching)
				{
					return tmpParams;
				}

				if (ExistElement(currNode, "CredId"))
				{
					tmpParams.CredentialsId = XmlConvert.ToInt32(GetElementText(currNode, "CredId"));
					tmpParams.CredentialsUsage = (CredentialsUsage)XmlConvert.ToInt32(GetElementText(currNode, "CredsUsage"));
				}

				// A folder listed as its own parent is reported and moved under root 0 through
				// MoveItem, which also marks the document dirty. Otherwise its inherited tab
				// colour is worked out from its ancestors.
				if ((tmpParams.Id == tmpParams.ParentId) && (tmpParams.Id > 0))
				{
					MessageHandler.ShowMessage(string.Format(Properties.Resources.MessageBox_FolderPointToItself, tmpParams.Name, tmpParams.Id), MessageTypes.Error, string.Empty, true);
					tmpParams.ParentId = 0;
					MoveItem(tmpParams.Id, 0, ObjectTypes.jalraLia_Folder);
				}
				else
				{
					tmpParams.InheritedTabColor = GetTabColorFromParent(itemId);
				}

				cp.SetFolderInCache(tmpParams);

				return tmpParams;
			}
			catch (Exception ex2)
			{
				// Ids below 1 are the root folders, and IgnoreErrorOnRootFolders suppresses the
				// message only for them.
				if (IgnoreErrorOnRootFolders && (itemId < 1))
					return null;

				MessageHandler.ShowMessage(string.Format(Properties.Resources.MessageBox_FolderNotFound_Error, itemId), MessageTypes.Error, ex2, true, true);
				return null;
			}
		}

		/// <summary>
		/// Get list of Folders.
		/// </summary>
		/// <param name="parentItemId">Parent Folder item.</param>
		/// <returns>List of Folders.</returns>
		public List<FolderParams> GetSubFolders(int parentItemId, FolderTypes folderType)
		{
			// Maps the folder type to the IndexTable Type it is stored under.
			string currtype = "Folder";
			if (folderType == FolderTypes.CredFolder)
				currtype = "CredFolder";
			if (folderType == FolderTypes.AppFolder)
				currtype = "AppFolder";

			List<FolderParams> currList = null;

			if (cp.Caching)
			{
				// Each folder type has its own read-all flag. The first cached call for a type
				// loads every folder of that type into the cache, setting FolderType and SortAlpha
				// from its parent, and returns the children of parentItemId. Later calls read the
				// cache.
				if ((!cp.ReadAllSubFoldersApp && folderType == FolderTypes.AppFolder) ||
					(!cp.ReadAllSubFoldersConn && folderType == FolderTypes.ConnectionFolder) ||
					(!cp.ReadAllSubFoldersCred && folderType == FolderTypes.CredFolder))
				{
					if (folderType == FolderTypes.AppFolder)
						cp.ReadAllSubFoldersApp = true;
					if (folderType == FolderTypes.ConnectionFolder)
						cp.ReadAllSubFoldersConn = true;
					if (folderType == FolderTypes.CredFolder)
						cp.ReadAllSubFoldersCred = true;

					if (currList == null)
						currList = new List<FolderParams>();

					XmlNodeList itemList = m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@Type=\"" + currtype + "\"]");
					foreach (XmlNode item in itemList)
					{
						int id = XmlConvert.ToInt32(item.Attributes["Id"].Value);
						int tmpParentId = XmlConvert.ToInt32(item.Attributes["ParentItemId"].Value);
						FolderParams tmpParams0 = GetFolder(tmpParentId, true);
						FolderParams tmpParams = GetFolder(id, true);
						if (tmpParams != null)
						{
							if (tmpParams0 != null)
								tmpParams.SortAlpha = tmpParams0.Sorted;
							tmpParams.FolderType = folderType;
							cp.SetFolderInCache(tmpParams);
							if (tmpParams.ParentId == parentItemId)
								currList.Add(tmpParams);
						}
					}
				}
				else
				{
					currList = cp.GetFolderListFromCache(parentItemId, folderType);
				}
			}
			else
			{
				if (currList == null)
					currList = new List<FolderParams>();

				// Uncached path: only direct children of parentItemId are returned. A parent of -2
				// skips the parent lookup, so SortAlpha keeps its default.
				XmlNodeList itemList = m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@ParentItemId=\"" + XmlConvert.ToString(parentItemId) + "\" and @Type=\"" + currtype + "\"]");
				FolderParams tmpParams0;
				if (parentItemId == -2)
					tmpParams0 = null;
				else
					tmpParams0 = GetFolder(parentItemId, true);
				foreach (XmlNode item in itemList)
				{
					FolderParams tmpParams = GetFolder(XmlConvert.ToInt32(item.Attributes["Id"].Value), true);
					if (tmpParams != null)
					{
						if (tmpParams0 != null)
							tmpParams.SortAlpha = tmpParams0.Sorted;
						if (tmpParams != null)
							currList.Add(tmpParams);
					}
				}
			}

			return currList;
		}

		/// <summary>
		/// Get a connection.
		/// </summary>
		/// <param name="itemId">ID of connection to get.</param>
		/// <returns>Connection params.</returns>
		public ConnectionParams GetConnection(int itemId)
		{
			try
			{
				ConnectionParams connParams = cp.GetConnectionFromCache(itemId);
				if (connParams != null)
				{
					return connParams;
				}

				XmlNode currNode = m_XmlDoc.DocumentElement["Connections"].SelectSingleNode("Connection[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				// An unknown id returns null without a message. Errors while parsing are shown and
				// also return null.
				if (currNode == null)
					return null;

				connParams = GetConnectionFromXmlNode(currNode);
				connParams.GeneralParams.InheritedTabColor = GetTabColorFromParent(itemId);
				// The default connection has no IndexTable Item, so its ParentId is set to -1
				// explicitly.
				if (itemId == -1)
					connParams.ParentId = -1;
				cp.SetConnectionInCache(connParams);

				return connParams;
			}
			catch (Exception ex2)
			{
				MessageHandler.ShowMessage(string.Format(Properties.Resources.MessageBox_ConnectionNotFound_Error, itemId), MessageTypes.Error, ex2, true, true);
				return null;
			}
		}

		/// <summary>
		/// Walks up IndexTable. The first ancestor folder with TabColorStyle Custom gives its
		/// TabColor, Random gives "Random", and any other style recurses to that folder's parent.
		/// The walk returns an empty string at an item without an Item, such as a root folder, or
		/// at a parent without a Folder element. Example: connection 12 under folder 5, which is
		/// neither Custom nor Random, under folder 3 set to Custom, returns folder 3's TabColor.
		/// </summary>
		private string GetTabColorFromParent(int itemId)
		{
			XmlNode currNode = m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
			if (currNode == null)
				return string.Empty;
			int parentId = XmlConvert.ToInt32(currNode.Attributes["ParentItemId"].Value);
			XmlNode currParentNode = m_XmlDoc.DocumentElement["Folders"].SelectSingleNode("Folder[@Id=\"" + XmlConvert.ToString(parentId) + "\"]");
			if (currParentNode == null)
				return string.Empty;

			TabColorStyle parentStyle = (TabColorStyle)XmlConvert.ToInt32(GetElementText(currParentNode, "TabColorStyle"));
			string parentColor = GetElementText(currParentNode, "TabColor");

			if (parentStyle == TabColorStyle.Custom)
				return parentColor;

			if (parentStyle == TabColorStyle.Random)
				return "Random";

			return GetTabColorFromParent(parentId);
		}

		public ExternalAppParams GetExternalAppFromXmlNode(XmlNode currConn)
		{
			// The Id is read outside the try, so a null node or a node without Id throws to the
			// caller. Any other parsing error shows a message and returns null. Every boolean and
			// integer element must hold a valid XmlConvert value.
			int itemId = XmlConvert.ToInt32(currConn.Attributes["Id"].Value);
			try
			{
				ExternalAppParams connParams = new ExternalAppParams();

				connParams.Id = itemId;
				connParams.DisplayName = GetElementText(currConn, "DisplayName");
				connParams.FileName = GetElementText(currConn, "FileName");
				connParams.Arguments = GetElementText(currConn, "Arguments");
				connParams.WorkDir = GetElementText(currConn, "WorkDir");
				connParams.ImageId = GetElementText(currConn, "ImageId");
				connParams.WaitForExit = XmlConvert.ToBoolean(GetElementText(currConn, "WaitForExit"));
				connParams.UseShellExecute = XmlConvert.ToBoolean(GetElementText(currConn, "UseShellExecute"));
				connParams.TryToIntegrate = XmlConvert.ToBoolean(GetElementText(currConn, "TryToIntegrate"));
				connParams.MaximumWaitExit = XmlConvert.ToInt32(GetElementText(currConn, "MaximumWaitExit"));
				connParams.MinimumWaitIntegrate = XmlConvert.ToInt32(GetElementText(currConn, "MinimumWaitIntegrate"));
				connParams.MaximumWaitIntegrate = XmlConvert.ToInt32(GetElementText(currConn, "MaximumWaitIntegrate"));

				XmlNode currIndex = m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				if (currIndex != null)
				{
					connParams.OrderNum = XmlConvert.ToInt32(currIndex.Attributes["OrderNum"].Value);
					connParams.ParentId = XmlConvert.ToInt32(currIndex.Attributes["ParentItemId"].Value);
				}

				return connParams;
			}
			catch (Exception ex2)
			{
				MessageHandler.ShowMessage(string.Format(Properties.Resources.MessageBox_ExAppNotFound_Error, itemId), MessageTypes.Error, ex2, true, true);
				return null;
			}
		}


		public ConnectionParams GetConnectionFromXmlNode(XmlNode currConn)
		{
			// Inverse of AddNewConnectionCommonParams. Each XmlConvert call throws on a missing or
			// empty element, except for the fields given fallbacks below, and any exception
			// returns null after a message.
			int itemId = XmlConvert.ToInt32(currConn.Attributes["Id"].Value);
			try
			{
				ConnectionParams connParams = new ConnectionParams();

				connParams.Id = itemId;
				connParams.GeneralParams.ConnectionName = GetElementText(currConn, "ConnectionName");
				connParams.GeneralParams.ServerName = GetElementText(currConn, "ServerName");
				connParams.GeneralParams.MACAddress = GetElementText(currConn, "MACAddress");
				connParams.GeneralParams.MgmtBoardUrl = GetElementText(currConn, "MgmtBoardUrl");
				connParams.GeneralParams.Description = GetElementText(currConn, "Description");
				connParams.GeneralParams.IconId = GetElementText(currConn, "IconId");
				connParams.GeneralParams.PreExtAppId = XmlConvert.ToInt32(GetElementText(currConn, "PreExtAppId"));
				connParams.GeneralParams.PostExtAppId = XmlConvert.ToInt32(GetElementText(currConn, "PostExtAppId"));
				// Monitor may be missing in older nodes, and an empty value means -1.
				connParams.GeneralParams.Monitor = string.IsNullOrEmpty(GetElementText(currConn, "Monitor")) ? -1 : XmlConvert.ToInt32(GetElementText(currConn, "Monitor"));
				connParams.GeneralParams.TabColorStyle = (TabColorStyle)XmlConvert.ToInt32(GetElementText(currConn, "TabColorStyle"));
				connParams.GeneralParams.TabColor = GetElementText(currConn, "TabColor");

				connParams.GeneralParams.ConnectionPlace = (ConnectionPlace)XmlConvert.ToInt32(GetElementText(currConn, "ConnectionPlace"));
				connParams.GeneralParams.AutoSize = XmlConvert.ToBoolean(GetElementText(currConn, "AutoSize"));
				connParams.GeneralParams.ResolutionX = XmlConvert.ToInt32(GetElementText(currConn, "ResolutionX"));
				connParams.GeneralParams.ResolutionY = XmlConvert.ToInt32(GetElementText(currConn, "ResolutionY"));
				connParams.GeneralParams.DefaultProtocol = (ConnectionProtocol)XmlConvert.ToInt32(GetElementText(currConn, "DefaultProtocol"));

				// RDP Options
				connParams.RDPParams.Port = GetElementText(currConn, "Port");
				connParams.RDPParams.Console = XmlConvert.ToBoolean(GetElementText(currConn, "Console"));
				connParams.RDPParams.ClipBoard = XmlConvert.ToBoolean(GetElementText(currConn, "ClipBoard"));
				connParams.RDPParams.Printer = XmlConvert.ToBoolean(GetElementText(currConn, "Printer"));
				connParams.RDPParams.Serial = XmlConvert.ToBoolean(GetElementText(currConn, "Serial"));
				connParams.RDPParams.LocalDrives = XmlConvert.ToBoolean(GetElementText(currConn, "LocalDrives"));
				connParams.RDPParams.PlugAndPlayDevices = XmlConvert.ToBoolean(GetElementText(currConn, "PlugAndPlayDevices"));
				connParams.RDPParams.SmartCard = XmlConvert.ToBoolean(GetElementText(currConn, "SmartCard"));
				// A missing DisplayConnBar reads as true, while a missing FontSmoothing below
				// reads as false.
				connParams.RDPParams.DisplayConnectionBar = string.IsNullOrEmpty(GetElementText(currConn, "DisplayConnBar")) || XmlConvert.ToBoolean(GetElementText(currConn, "DisplayConnBar"));
				connParams.RDPParams.DesktopBackground = XmlConvert.ToBoolean(GetElementText(currConn, "DesktopBackground"));
				connParams.RDPParams.WindowDrag = XmlConvert.ToBoolean(GetElementText(currConn, "WindowDrag"));
				connParams.RDPParams.Themes = XmlConvert.ToBoolean(GetElementText(currConn, "Themes"));
				connParams.RDPParams.BitmapCaching = XmlConvert.ToBoolean(GetElementText(currConn, "BitmapCaching"));
				connParams.RDPParams.ReconnectIfDropped = XmlConvert.ToBoolean(GetElementText(currConn, "ReconnectIfDropped"));
				connParams.RDPParams.DirectX = XmlConvert.ToBoolean(GetElementText(currConn, "DirectX"));
				connParams.RDPParams.EnableDesktopComposition = XmlConvert.ToBoolean(GetElementText(currConn, "DesktopComposition"));
				connParams.RDPParams.SmartSizing = XmlConvert.ToBoolean(GetElementText(currConn, "SmartSizing"));
				connParams.RDPParams.EnableFontSmoothing = (!string.IsNullOrEmpty(GetElementText(currConn, "FontSmoothing")) && XmlConvert.ToBoolean(GetElementText(currConn, "FontSmoothing")));
				connParams.RDPParams.RemoteAudioPlayback = (RDPRemoteAudioPlayback)XmlConvert.ToInt32(GetElementText(currConn, "RemoteAudio"));
				connParams.RDPParams.RemoteAudioRecording = (RDPRemoteAudioRecording)XmlConvert.ToInt32(GetElementText(currConn, "RemoteAudioRecording"));
				connParams.RDPParams.KeyboardMode = (RDPKeyboardMode)XmlConvert.ToInt32(GetElementText(currConn, "KeyboardMode"));
				connParams.RDPParams.ColorDepth = (RDPColorDepth)XmlConvert.ToInt32(GetElementText(currConn, "RDPColorDepth"));

				// RDP TSG
				connParams.RDPAdvancedParams.TSGUsageMethod = (TSGUsageMethod)XmlConvert.ToInt32(GetElementText(currConn, "TSGUsageMethod"));
				connParams.RDPAdvancedParams.TSGServerName = GetElementText(currConn, "TSGServerName");
				connParams.RDPAdvancedParams.TSGBypass = XmlConvert.ToBoolean(GetElementText(currConn, "TSGBypass"));
				connParams.RDPAdvancedParams.TSGCredentialsId = XmlConvert.ToInt32(GetElementText(currConn, "TSGCredId"));
				connParams.RDPAdvancedParams.TSGCredMode = (TSGCredMode)XmlConvert.ToInt32(GetElementText(currConn, "TSGCredMode"));

				// RDP Advanced
				connParams.RDPAdvancedParams.AuthenticationLevel = (AuthenticationLevel)XmlConvert.ToInt32(GetElementText(currConn, "AuthenticationLevel"));
				
				// RDP Local Program Execution
				connParams.RDPAdvancedParams.UseStartProgram = XmlConvert.ToBoolean(GetElementText(currConn, "UseStartProgram"));
				connParams.RDPAdvancedParams.StartProgram = GetElementText(currConn, "StartProgram");
				connParams.RDPAdvancedParams.WorkDir = GetElementText(currConn, "WorkDir");

				// ICA Options
				connParams.ICAParams.Port = GetElementText(currConn, "ICAPort");
				connParams.ICAParams.Encryption = (ICAEncryption)XmlConvert.ToInt32(GetElementText(currConn, "ICAEncryption"));
				connParams.ICAParams.LocalDrives = XmlConvert.ToBoolean(GetElementText(currConn, "ICALocalDrives"));
				connParams.ICAParams.Printer = XmlConvert.ToBoolean(GetElementText(currConn, "ICAPrinter"));
				connParams.ICAParams.LPTPort = XmlConvert.ToBoolean(GetElementText(currConn, "ICALPTPort"));
				connParams.ICAParams.COMPort = XmlConvert.ToBoolean(GetElementText(currConn, "ICACOMPort"));
				connParams.ICAParams.SmartSizing = XmlConvert.ToBoolean(GetElementText(currConn, "ICASmartSizing"));
				connParams.ICAParams.Compression = XmlConvert.ToBoolean(GetElementText(currConn, "ICACompression"));
				connParams.ICAParams.BitmapCaching = XmlConvert.ToBoolean(GetElementText(currConn, "ICABitmapCaching"));
				connParams.ICAParams.Queue = XmlConvert.ToBoolean(GetElementText(currConn, "ICAQueue"));
				connParams.ICAParams.SessionReliability = XmlConvert.ToBoolean(GetElementText(currConn, "ICASessionReliability"));
				connParams.ICAParams.RemoteAudio = (ICARemoteAudio)XmlConvert.ToInt32(GetElementText(currConn, "ICARemoteAudio"));
				connParams.ICAParams.ColorDepth = (ICAColorDepth)XmlConvert.ToInt32(GetElementText(currConn, "ICAColorDepth"));

				// VNC Options
				connParams.VNCParams.Port = GetElementText(currConn, "VNCPort");
				connParams.VNCParams.Authentication = (VNCAuthentication)XmlConvert.ToInt32(GetElementText(currConn, "VNCAuthentication"));
				connParams.VNCParams.Encoding = (VNCEncoding)XmlConvert.ToInt32(GetElementText(currConn, "VNCEncoding"));
				connParams.VNCParams.CopyRect = XmlConvert.ToBoolean(GetElementText(currConn, "VNCCopyRect"));
				connParams.VNCParams.SharedConnection = XmlConvert.ToBoolean(GetElementText(currConn, "VNCSharedConnection"));
				connParams.VNCParams.ViewOnly = XmlConvert.ToBoolean(GetElementText(currConn, "VNCViewOnly"));
				connParams.VNCParams.Cursor = (VNCCursor)XmlConvert.ToInt32(GetElementText(currConn, "VNCCursor"));
				connParams.VNCParams.CursorShape = (VNCCursorShape)XmlConvert.ToInt32(GetElementText(currConn, "VNCCursorShape"));
				// An unreadable VNCAutoSizeMode keeps the ConnectionParams default instead of
				// failing the whole connection.
				try
				{
					connParams.VNCParams.AutoSizeMode = (VNCAutoSizeMode)XmlConvert.ToInt32(GetElementText(currConn, "VNCAutoSizeMode"));
				}
				catch (Exception)
				{
				}
				connParams.VNCParams.CustomCompression = XmlConvert.ToBoolean(GetElementText(currConn, "VNCCustomCompression"));
				connParams.VNCParams.CustomCompressionValue = XmlConvert.ToInt32(GetElementText(currConn, "VNCCustomCompressionValue"));
				connParams.VNCParams.JPEGCompression = XmlConvert.ToBoolean(GetElementText(currConn, "VNCJPEGCompression"));
				connParams.VNCParams.JPEGCompressionValue = XmlConvert.ToInt32(GetElementText(currConn, "VNCJPEGCompressionValue"));
				connParams.VNCParams.Enable8BitColor = XmlConvert.ToBoolean(GetElementText(currConn, "VNCEnable8BitColor"));
				connParams.VNCParams.Emulate3Button = XmlConvert.ToBoolean(GetElementText(currConn, "VNCEmulate3Button"));
				connParams.VNCParams.SwapButtons = XmlConvert.ToBoolean(GetElementText(currConn, "VNCSwapButtons"));
				connParams.VNCParams.Clipboard = XmlConvert.ToBoolean(GetElementText(currConn, "VNCClipboard"));
				connParams.VNCParams.ProxyType = (VNCProxyType)XmlConvert.ToInt32(GetElementText(currConn, "VNCProxyType"));
				connParams.VNCParams.ProxyPort = XmlConvert.ToInt32(GetElementText(currConn, "VNCProxyPort"));
				connParams.VNCParams.ProxyIP = GetElementText(currConn, "VNCProxyIP");
				connParams.VNCParams.ProxyCredentialsId = XmlConvert.ToInt32(GetElementText(currConn, "VNCProxyCredId"));
				connParams.VNCParams.DSMKeyStorage = (VNCDSMKeyStorage)XmlConvert.ToInt32(GetElementText(currConn, "VNCDSMKeyStorage"));
				connParams.VNCParams.DSMKeyPath = GetElementText(currConn, "VNCDSMKeyPath");
				connParams.VNCParams.DSMKeyHex = GetElementText(currConn, "VNCDSMKeyHex");

				// SSH Options
				connParams.SSHParams.PuTTYSession = GetElementText(currConn, "SSHPuTTYSession");
				connParams.SSHParams.Port = GetElementText(currConn, "SSHPort");
				connParams.SSHParams.Compression = XmlConvert.ToBoolean(GetElementText(currConn, "SSHCompression"));

				// Telnet Options
				connParams.TelnetParams.PuTTYSession = GetElementText(currConn, "TelnetPuTTYSession");
				connParams.TelnetParams.Port = GetElementText(currConn, "TelnetPort");

				// External Applications
				connParams.ExtAppParams.ExternalAppId = XmlConvert.ToInt32(GetElementText(currConn, "ExtAppId"));
				connParams.ExtAppParams.Port = XmlConvert.ToInt32(GetElementText(currConn, "ExtAppPort"));

				connParams.LastUpdate = DateTime.FromBinary(XmlConvert.ToInt64(GetElementText(currConn, "LastUpdate")));
				connParams.LastUpdateBy = GetElementText(currConn, "LastUpdateBy");

				XmlNode currIndex = m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				if (currIndex != null)
				{
					connParams.OrderNum = XmlConvert.ToInt32(currIndex.Attributes["OrderNum"].Value);
					connParams.ParentId = XmlConvert.ToInt32(currIndex.Attributes["ParentItemId"].Value);
				}

				// Security
				connParams.SecurityParams.CredentialsId = XmlConvert.ToInt32(GetElementText(currConn, "CredId"));
				connParams.SecurityParams.CredentialsUsage = (CredentialsUsage)XmlConvert.ToInt32(GetElementText(currConn, "CredsUsage"));

				return connParams;
			}
			catch (Exception ex2)
			{
				MessageHandler.ShowMessage("Error while getting connection (id: " + itemId.ToString() + ").", MessageTypes.Error, ex2, true, true);
				return null;
			}
		}

		/// <summary>
		/// Get order number of an item.
		/// </summary>
		/// <param name="itemId">Item to get order num.</param>
		/// <param name="itemType">Type of item.</param>
		/// <returns>Order number of item.</returns>
		public int GetItemOrderNum(int itemId, ObjectTypes itemType)
		{
			try
			{
				// Returns 0 for unknown ids as well as on errors. IndexTable ids are unique across
				// types because GetNextItemID counts every Item, so itemType is not needed for the
				// lookup.
				XmlNode itemIndex = m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				if (itemIndex != null)
					return XmlConvert.ToInt32(itemIndex.Attributes["OrderNum"].Value);
			}
			catch (Exception ex1)
			{
				MessageHandler.ShowMessage("Error while getting order num (id: " + itemId.ToString() + ").", MessageTypes.Error, ex1, true, true);
			}
			return 0;
		}

		/// <summary>
		/// Get a list of connections from a given item.
		/// </summary>
		/// <param name="parentItemId">Parent to get the list from.</param>
		/// <returns>List of Connections.</returns>
		public List<ConnectionParams> GetSubConnections(int parentItemId)
		{
			return GetSubConnections(parentItemId, false);
		}

		/// <summary>
		/// With caching, the first call loads every indexed connection into the cache, sets
		/// ReadAllSubConnections and returns the children of parentItemId; later calls read the
		/// cache. Uncached calls return only direct children and skip any that fail to load.
		/// </summary>
		public List<ConnectionParams> GetSubConnections(int parentItemId, bool loadStructureDataOnly)
		{
			List<ConnectionParams> connList = null;

			if (cp.Caching)
			{
				if (!cp.ReadAllSubConnections)
				{
					cp.ReadAllSubConnections = true;
					if (connList == null)
						connList = new List<ConnectionParams>();
					XmlNodeList itemList = m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@Type=\"Connection\"]");
					foreach (XmlNode item in itemList)
					{
						ConnectionParams tmpParams = GetConnection(XmlConvert.ToInt32(item.Attributes["Id"].Value));
						cp.SetConnectionInCache(tmpParams);
						if (tmpParams.ParentId == parentItemId)
							connList.Add(tmpParams);
					}
				}
				else
				{
					connList = cp.GetConnectionListFromCache(parentItemId);
				}
			}
			else
			{
				if (connList == null)
					connList = new List<ConnectionParams>();
				XmlNodeList itemList = m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@ParentItemId=\"" + XmlConvert.ToString(parentItemId) + "\" and @Type=\"Connection\"]");
				foreach (XmlNode item in itemList)
				{
					ConnectionParams tmpParams = GetConnection(XmlConvert.ToInt32(item.Attributes["Id"].Value));
					if (tmpParams != null)
						connList.Add(tmpParams);
				}
			}

			return connList;
		}

		/// <summary>
		/// Get the ID of the parent item.
		/// </summary>
		/// <param name="itemId">Id of item to get parent.</param>
		/// <returns>Id of parent item.</returns>
		public int GetParentItemId(int itemId)
		{
			try
			{
				// Returns -1 on any error, including an unknown id. The default connection also
				// reports -1 as its parent.
				XmlNode currNode = m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				return XmlConvert.ToInt32(currNode.Attributes["ParentItemId"].Value);
			}
			catch (Exception ex)
			{
				MessageHandler.ShowMessage("Error while getting parent item (id: " + itemId.ToString() + ")", MessageTypes.Error, ex, true, true);
				return -1;
			}
		}

		/// <summary>
		/// Add a new item to the connection history list.
		/// </summary>
		/// <param name="connParams">Connection that was used.</param>
		/// <param name="disconnect">True if disconnecting otherwise false.</param>
		/// <param name="connDate">Date of the connection.</param>
		/// <param name="clientName">Name of the client.</param>
		public void AddNewHistoryItem(ConnectionParams connParams, bool disconnect, DateTime connDate, string clientName)
		{
			string consoleUser;

			// The console user name is recorded only when the LogConsoleUserInConnectionHistory
			// preference is on; otherwise it is an empty string.
			if (!GetPreferences.GetValueAsBoolean(PreferencesTypes.jalraLia_LogConsoleUserInConnectionHistory))
				consoleUser = string.Empty;
			else
				consoleUser = vCCUser.GetUserIdentity().FullName;

			XmlElement elem = m_XmlDoc.CreateElement("Item");
			AddNewAttribute(elem, "Id", XmlConvert.ToString(connParams.Id));
			AddNewAttribute(elem, "ServerName", connParams.GeneralParams.ServerName);
			AddNewAttribute(elem, "ConnectionName", connParams.GeneralParams.ConnectionName);
			AddNewAttribute(elem, "Disconnect", XmlConvert.ToString(disconnect));
			AddNewAttribute(elem, "ConnectionDate", XmlConvert.ToString(connDate.ToBinary()));
			AddNewAttribute(elem, "Protocol", XmlConvert.ToString((int)connParams.ConnProtocol));
			// UserName holds the credentials' DisplayName, or an empty string for connections
			// without credentials.
			AddNewAttribute(elem, "UserName", (connParams.Credentials != null) ? connParams.Credentials.DisplayName : string.Empty);
			AddNewAttribute(elem, "ConsoleUser", consoleUser);
			AddNewAttribute(elem, "ClientName", clientName);
			m_XmlDoc.DocumentElement["History"].AppendChild((XmlNode)elem);
			m_bNeedSave = true;
		}

		/// <summary>
		/// Used by Upgradev25tov30. For HTTP the management board URL stands in for the server
		/// name, UserName is the raw user name, and no ClientName is written; Upgradev30to35 adds
		/// that attribute.
		/// </summary>
		public void AddNewHistoryItemMigration(ConnectionParams connParams, bool disconnect, DateTime connDate, string consoleUser)
		{
			XmlElement elem = m_XmlDoc.CreateElement("Item");
			AddNewAttribute(elem, "Id", XmlConvert.ToString(connParams.Id));
			if (connParams.ConnProtocol == ConnectionProtocol.HTTP)
				AddNewAttribute(elem, "ServerName", connParams.GeneralParams.MgmtBoardUrl);
			else
				AddNewAttribute(elem, "ServerName", connParams.GeneralParams.ServerName);
			AddNewAttribute(elem, "ConnectionName", connParams.GeneralParams.ConnectionName);
			AddNewAttribute(elem, "Disconnect", XmlConvert.ToString(disconnect));
			AddNewAttribute(elem, "ConnectionDate", XmlConvert.ToString(connDate.ToBinary()));
			AddNewAttribute(elem, "Protocol", XmlConvert.ToString((int)connParams.ConnProtocol));
			AddNewAttribute(elem, "UserName", (connParams.Credentials != null) ? connParams.Credentials.UserName : string.Empty);
			AddNewAttribute(elem, "ConsoleUser", consoleUser);
			m_XmlDoc.DocumentElement["History"].AppendChild((XmlNode)elem);
			m_bNeedSave = true;
		}

		/// <summary>
		/// Get the connection history.
		/// </summary>
		/// <returns>List of history entries.</returns>
		public List<HistoryParams> GetHistory()
		{
			List<HistoryParams> historyList = new List<HistoryParams>();

			// Items missing any attribute, such as ClientName, are reported one at a time and left
			// out. The rest stay in the order they were appended.
			XmlNodeList itemList = m_XmlDoc.DocumentElement["History"].SelectNodes("Item");
			HistoryParams temp;

			foreach (XmlNode item in itemList)
			{
				try
				{
					temp = new HistoryParams();
					temp.Id = XmlConvert.ToInt32(item.Attributes["Id"].Value);
					temp.Disconnect = XmlConvert.ToBoolean(item.Attributes["Disconnect"].Value);
					temp.ConnectionDate = DateTime.FromBinary(XmlConvert.ToInt64(item.Attributes["ConnectionDate"].Value));
					temp.Protocol = (ConnectionProtocol)XmlConvert.ToInt32(item.Attributes["Protocol"].Value);
					temp.UserName = item.Attributes["UserName"].Value;
					temp.ConsoleUser = item.Attributes["ConsoleUser"].Value;
					temp.ServerName = item.Attributes["ServerName"].Value;
					temp.ConnectionName = item.Attributes["ConnectionName"].Value;
					temp.ClientName = item.Attributes["ClientName"].Value;
					historyList.Add(temp);
				}
				catch (Exception ex)
				{
					MessageHandler.ShowMessage("Error reading history item.", MessageTypes.Error, ex, true, true);
				}
			}


			return historyList;
		}

		/// <summary>
		/// maxItems 0 together with DateTime.MinValue clears everything. Otherwise the date filter
		/// runs first, then the entries earliest in document order are removed until maxItems
		/// remain. Example: 10 items with maxItems 7 gives removeItems 3, and the loop removes
		/// three entries and stops when the counter reaches 0.
		/// </summary>
		private void DoClearHistory(XmlNode historyNode, int maxItems, DateTime olderThanDate)
		{
			if ((maxItems == 0) && (olderThanDate == DateTime.MinValue))
			{
				XmlNodeList tmpNodeList = historyNode.SelectNodes("Item");
				foreach (XmlNode tmpNode in tmpNodeList)
				{
					historyNode.RemoveChild(tmpNode);
				}
			}
			else
			{
				if (olderThanDate != DateTime.MinValue)
				{
					XmlNodeList tmpNodeList = historyNode.SelectNodes("Item");
					foreach (XmlNode tmpNode in tmpNodeList)
					{
						if (DateTime.FromBinary(XmlConvert.ToInt64(tmpNode.Attributes["ConnectionDate"].Value)) < olderThanDate)
							historyNode.RemoveChild(tmpNode);
					}
				}
				if (maxItems != 0)
				{
					XmlNodeList tmpNodeList = historyNode.SelectNodes("Item");
					if (tmpNodeList.Count > maxItems)
					{
						int removeItems = tmpNodeList.Count - maxItems;
						foreach (XmlNode tmpNode in tmpNodeList)
						{
							if (removeItems-- == 0)
								break;
							historyNode.RemoveChild(tmpNode);
						}
					}
				}
			}
			// Marked dirty even when nothing was removed.
			m_bNeedSave = true;
		}

		/// <summary>
		/// Clear the Connections history.
		/// </summary>
		public void ClearHistory(int maxItems, DateTime olderThanDate)
		{
			// Forwards to DoClearHistory on the History section with the caller's limits.
			DoClearHistory(m_XmlDoc.DocumentElement["History"], maxItems, olderThanDate);
		}

		/// <summary>
		/// Clear the quick connect history.
		/// </summary>
		public void ClearQCHistory(int maxItems, DateTime olderThanDate)
		{
			// Works only while a QCHistory element exists.
			DoClearHistory(m_XmlDoc.DocumentElement["QCHistory"], maxItems, olderThanDate);
		}

		/// <summary>
		/// Move an item to another parent item.
		/// </summary>
		/// <param name="itemId">Id of item to move.</param>
		/// <param name="parentItemId">Id of new parent item.</param>
		/// <param name="itemType">Type of item.</param>
		public void MoveItem(int itemId, int parentItemId, ObjectTypes itemType)
		{
			// The new order goes after the existing siblings of the same type under the new
			// parent, so siblings numbered up to 4 give 5. The cache is updated only when caching
			// is on.
			XmlNode currIndex = m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
			int orderNum = GetNextOrderNum(parentItemId, currIndex.Attributes["Type"].Value);
			currIndex.Attributes["ParentItemId"].Value = XmlConvert.ToString(parentItemId);
			currIndex.Attributes["OrderNum"].Value = XmlConvert.ToString(orderNum);

			if (cp.Caching)
				cp.MoveItem(itemId, parentItemId, orderNum, itemType);

			m_bNeedSave = true;
		}

		/// <summary>
		/// Change the order number of an item.
		/// </summary>
		/// <param name="itemId">Item to change order number.</param>
		/// <param name="orderNum">New order number of item.</param>
		/// <param name="itemType">Type of item.</param>
		public void ChangeItemOrderNum(int itemId, int orderNum, ObjectTypes itemType)
		{
			// Sets only this item's number. Siblings are not renumbered, so two items can end up
			// with the same value.
			XmlNode currIndex = m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
			currIndex.Attributes["OrderNum"].Value = XmlConvert.ToString(orderNum);

			if (cp.Caching)
				cp.ChangeItemOrderNum(itemId, orderNum, itemType);

			m_bNeedSave = true;
		}

		/// <summary>
		/// Get the connections of given credentials.
		/// </summary>
		/// <param name="credentialsId">Credentials to get connections from.</param>
		/// <returns>List of connections Ids.</returns>
		public List<int> GetConnectionsOfCredentials(int credentialsId)
		{
			// Collects the ids of connections that use credentialsId: connections that reference
			// it directly with Personal usage, plus, for each folder that references it with
			// Personal usage, the connections below it that inherit through
			// GetInheritedSubConnections.
			List<int> actHostCreds = new List<int>();

			{
				XmlNodeList xmlConnections = m_XmlDoc.DocumentElement["Connections"].SelectNodes("Connection[CredId=\"" + XmlConvert.ToString(credentialsId) + "\"]");
				foreach (XmlNode xmlCred in xmlConnections)
				{
					// currCredId holds the Id attribute of the matched connection or folder.
					CredentialsUsage credsUsage = (CredentialsUsage)XmlConvert.ToInt32(GetElementText(xmlCred, "CredsUsage"));
					int currCredId = XmlConvert.ToInt32(xmlCred.Attributes["Id"].Value);

					if (credsUsage == CredentialsUsage.Personal)
					{
						actHostCreds.Add(currCredId);
					}
				}
			}
			{
				XmlNodeList xmlFolders = m_XmlDoc.DocumentElement["Folders"].SelectNodes("Folder[CredId=\"" + XmlConvert.ToString(credentialsId) + "\"]");
				foreach (XmlNode xmlCred in xmlFolders)
				{
					CredentialsUsage credsUsage = (CredentialsUsage)XmlConvert.ToInt32(GetElementText(xmlCred, "CredsUsage"));
					int currCredId = XmlConvert.ToInt32(xmlCred.Attributes["Id"].Value);

					if (credsUsage == CredentialsUsage.Personal)
					{
						actHostCreds.AddRange(GetInheritedSubConnections(currCredId));
					}
				}

				return actHostCreds;
			}
		}

		/// <summary>
		/// Depth-first. It returns direct child connections with Inherit usage, and recurses into
		/// child connection folders that also inherit. A folder with any other usage stops the
		/// descent, so connections below it are not included.
		/// </summary>
		public List<int> GetInheritedSubConnections(int parentItemId)
		{
			List<int> result = new List<int>();
			List<ConnectionParams> conns = GetSubConnections(parentItemId);

			foreach (ConnectionParams conn in conns)
			{
				if (conn.SecurityParams.CredentialsUsage == CredentialsUsage.Inherit)
					result.Add(conn.Id);
			}

			List<FolderParams> folders = GetSubFolders(parentItemId, FolderTypes.ConnectionFolder);

			foreach (FolderParams folder in folders)
			{
				if (folder.CredentialsUsage == CredentialsUsage.Inherit)
					result.AddRange(GetInheritedSubConnections(folder.Id));
			}

			return result;
		}

		public int GetCredentialsUsedByHost(ConnectionParams p)
		{
			return GetCredentialsUsedByHost(p.Id, true);
		}

		public int GetCredentialsUsedByHost(FolderParams p)
		{
			return GetCredentialsUsedByHost(p.Id, false);
		}

		/// <summary>
		/// Walks up to find the credential id in effect. A Personal connection returns its CredId;
		/// otherwise the walk moves through parent folders via IndexTable until one is Personal.
		/// Example: connection 12 (Inherit) in folder 5 (Inherit) in root 0 (Personal, CredId 7):
		/// 12 leads to parent 5, folder 5 is not Personal, its parent is 0, and GetFolder(0)
		/// returns 7. If no ancestor is Personal, the root's missing Item ends the loop and 0 is
		/// returned.
		/// </summary>
		public int GetCredentialsUsedByHost(int itemId, bool isConnection)
		{
			bool credsInherit;
			int currItemId = itemId;
			do
			{
				credsInherit = false;
				ConnectionParams currConnParams = null;
				FolderParams currFolderParams = null;
				if (isConnection)
				{
					currConnParams = GetConnection(currItemId);
					if (currConnParams.SecurityParams.CredentialsUsage == CredentialsUsage.Personal)
					{
						return currConnParams.SecurityParams.CredentialsId;
					}
					else
					{
						// After the first step only folders are checked, because every parent in
						// IndexTable is a folder.
						isConnection = false;
					}
				}
				else
				{
					currFolderParams = GetFolder(currItemId);
					if ((currFolderParams != null) && (currFolderParams.CredentialsUsage == CredentialsUsage.Personal))
					{
						return currFolderParams.CredentialsId;
					}
				}
				XmlNode currIndex = m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(currItemId) + "\"]");
				if (currIndex != null)
				{
					currItemId = XmlConvert.ToInt32(currIndex.Attributes["ParentItemId"].Value);
					credsInherit = true;
				}
			} while (credsInherit);
			return 0;
		}

		/// <summary>
		/// Clear all connections, folders and credentials.
		/// </summary>
		public void ClearAll()
		{
			// Empties the listed sections but keeps their elements, so the Add methods still find
			// them. Root folders are removed too, while QCHistory, Preferences and IconSettings
			// are kept.
			if (m_XmlDoc.DocumentElement["Credentials"] != null)
				m_XmlDoc.DocumentElement["Credentials"].RemoveAll();
			if (m_XmlDoc.DocumentElement["Connections"] != null)
				m_XmlDoc.DocumentElement["Connections"].RemoveAll();
			if (m_XmlDoc.DocumentElement["Folders"] != null)
				m_XmlDoc.DocumentElement["Folders"].RemoveAll();
			if (m_XmlDoc.DocumentElement["CredPlaces"] != null)
				m_XmlDoc.DocumentElement["CredPlaces"].RemoveAll();
			if (m_XmlDoc.DocumentElement["IndexTable"] != null)
				m_XmlDoc.DocumentElement["IndexTable"].RemoveAll();
			if (m_XmlDoc.DocumentElement["History"] != null)
				m_XmlDoc.DocumentElement["History"].RemoveAll();
			if (m_XmlDoc.DocumentElement["ExternalApps"] != null)
				m_XmlDoc.DocumentElement["ExternalApps"].RemoveAll();
			if (m_XmlDoc.DocumentElement["ConnStates"] != null)
				m_XmlDoc.DocumentElement["ConnStates"].RemoveAll();
			if (m_XmlDoc.DocumentElement["TreeViewSettings"] != null)
				m_XmlDoc.DocumentElement["TreeViewSettings"].RemoveAll();
			m_bNeedSave = true;
		}

		public int GetNumberOfObjects(string type)
		{
			// Counts elements directly, so root folders and the default connection are included.
			// Any other type string gives 0.
			int n = 0;

			if (type == "Credential")
			{
				n = m_XmlDoc.DocumentElement["Credentials"].SelectNodes("Credential").Count;
			}

			if (type == "Connection")
			{
				n = m_XmlDoc.DocumentElement["Connections"].SelectNodes("Connection").Count;
			}

			if (type == "Folder")
			{
				n = m_XmlDoc.DocumentElement["Folders"].SelectNodes("Folder").Count;
			}


			return n;
		}

		/// <summary>
		/// These parameterless overloads do nothing; clearing goes through the overloads that take
		/// limits.
		/// </summary>
		public void ClearQCHistory()
		{
		}

		public void ClearHistory()
		{
		}

		#region "ExternalApplications"

		public int AddNewExternalApplication(int parentItemId, ExternalAppParams connParams)
		{
			// Same licence cap as connections: in export/import mode, freeware and evaluation
			// licences stop at 15 indexed applications and return -1, warning once per instance.
			if (m_ExportImport)
			{
                if (ModuleAccessor.License.ProdLicType == ProductType.Freeware || ModuleAccessor.License.EvalLicense)
				{
					if (m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@Type=\"ExternalApp\"]").Count >= 15)
					{
						if (!m_Only15AppsShown)
						{
							MessageHandler.ShowMessage(Properties.Resources.MessageBox_Warning_Only15Apps, MessageTypes.Warning);
							m_Only15AppsShown = true;
						}
						return -1;
					}
				}
			}
			
			int itemId = GetNextItemID();
			int orderNum = GetNextOrderNum(parentItemId, "ExternalApp");

			// index

			XmlElement elemItem = m_XmlDoc.CreateElement("Item");
			AddNewAttribute(elemItem, "Id", XmlConvert.ToString(itemId));
			AddNewAttribute(elemItem, "Type", "ExternalApp");
			AddNewAttribute(elemItem, "ParentItemId", XmlConvert.ToString(parentItemId));
			AddNewAttribute(elemItem, "OrderNum", XmlConvert.ToString(orderNum));

			m_XmlDoc.DocumentElement["IndexTable"].AppendChild((XmlNode)elemItem);

			// item

			XmlElement elem = m_XmlDoc.CreateElement("ExternalApp");
			// Fields are read back by element name in GetExternalAppFromXmlNode, so their order
			// here does not matter.
			AddNewAttribute(elem, "Id", XmlConvert.ToString(itemId));

			// jalraLia General
			AddNewElement(elem, "LastUpdate", XmlConvert.ToString(DateTime.Now.ToBinary()));
			AddNewElement(elem, "LastUpdateBy", m_UserFullName);
			AddNewElement(elem, "DisplayName", connParams.DisplayName);
			AddNewElement(elem, "FileName", connParams.FileName);
			AddNewElement(elem, "Arguments", connParams.Arguments);
			AddNewElement(elem, "ImageId", connParams.ImageId);
			AddNewElement(elem, "WaitForExit", XmlConvert.ToString(connParams.WaitForExit));
			AddNewElement(elem, "TryToIntegrate", XmlConvert.ToString(connParams.TryToIntegrate));
			AddNewElement(elem, "UseShellExecute", XmlConvert.ToString(connParams.UseShellExecute));
			AddNewElement(elem, "MaximumWaitExit", XmlConvert.ToString(connParams.MaximumWaitExit));
			AddNewElement(elem, "MaximumWaitIntegrate", XmlConvert.ToString(connParams.MaximumWaitIntegrate));
			AddNewElement(elem, "MinimumWaitIntegrate", XmlConvert.ToString(connParams.MinimumWaitIntegrate));
			AddNewElement(elem, "WorkDir", connParams.WorkDir);
			
			m_XmlDoc.DocumentElement["ExternalApps"].AppendChild((XmlNode)elem);
			m_bNeedSave = true;

			connParams.Id = itemId;
			connParams.ParentId = parentItemId;
			connParams.OrderNum = orderNum;
			cp.SetExternalAppInCache(connParams);

			return itemId;
		}

		public void SetExternalApplication(int itemId, ExternalAppParams data)
		{
			XmlNode currNode = m_XmlDoc.DocumentElement["ExternalApps"].SelectSingleNode("ExternalApp[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
			SetElementText(currNode, "LastUpdate", XmlConvert.ToString(DateTime.Now.ToBinary()));
			SetElementText(currNode, "LastUpdateBy", m_UserFullName);
			SetElementText(currNode, "DisplayName",  data.DisplayName);
			SetElementText(currNode, "FileName",  data.FileName);
			SetElementText(currNode, "Arguments",  data.Arguments);
			SetElementText(currNode, "WaitForExit",XmlConvert.ToString(data.WaitForExit));
			SetElementText(currNode, "ImageId",  data.ImageId);
			SetElementText(currNode, "UseShellExecute", XmlConvert.ToString(data.UseShellExecute));
			SetElementText(currNode, "TryToIntegrate", XmlConvert.ToString(data.TryToIntegrate));
			SetElementText(currNode, "MaximumWaitExit", XmlConvert.ToString(data.MaximumWaitExit));
			SetElementText(currNode, "MaximumWaitIntegrate", XmlConvert.ToString(data.MaximumWaitIntegrate));
			SetElementText(currNode, "MinimumWaitIntegrate", XmlConvert.ToString(data.MinimumWaitIntegrate));
			SetElementText(currNode, "WorkDir", data.WorkDir);

			m_bNeedSave = true;

			data.Id = itemId;
			cp.SetExternalAppInCache(data);
		}

		public void DeleteExternalApplication(int itemId)
		{
			XmlNode currNode = m_XmlDoc.DocumentElement["ExternalApps"].SelectSingleNode("ExternalApp[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
			m_XmlDoc.DocumentElement["ExternalApps"].RemoveChild(currNode);

			currNode = m_XmlDoc.DocumentElement["IndexTable"].SelectSingleNode("Item[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
			m_XmlDoc.DocumentElement["IndexTable"].RemoveChild(currNode);

			// Korrektur: Connections
			XmlNodeList conns = m_XmlDoc.DocumentElement["Connections"].SelectNodes("Connection");
			int postExtApp, preExtApp;
			foreach (XmlNode conn in conns)
			{
				// Each connection must hold both ids as numbers, because XmlConvert.ToInt32 throws
				// on an empty element and stops the loop.
				postExtApp = XmlConvert.ToInt32(GetElementText(conn, "PostExtAppId"));
				if (postExtApp == itemId)
				{
					SetElementText(conn, "PostExtAppId", XmlConvert.ToString(0));
				}
				preExtApp = XmlConvert.ToInt32(GetElementText(conn, "PreExtAppId"));
				if (preExtApp == itemId)
				{
					SetElementText(conn, "PreExtAppId", XmlConvert.ToString(0));
				}
			}

			cp.RemoveExternalAppFromCache(itemId);
			m_bNeedSave = true;
		}

		public ExternalAppParams GetExternalApplication(int itemId)
		{
			try { 
				// Cache first, then parse. For an unknown id the node is null,
				// GetExternalAppFromXmlNode throws, and the catch shows a message and returns
				// null.
				ExternalAppParams tmpParams = cp.GetExternalAppFromCache(itemId);
				if (tmpParams != null)
					return tmpParams;
				
				XmlNode currNode = m_XmlDoc.DocumentElement["ExternalApps"].SelectSingleNode("ExternalApp[@Id=\"" + XmlConvert.ToString(itemId) + "\"]");
				tmpParams = GetExternalAppFromXmlNode(currNode);
				cp.SetExternalAppInCache(tmpParams);
				return tmpParams;
			}
			catch (Exception ex2)
			{
				MessageHandler.ShowMessage(string.Format(Properties.Resources.MessageBox_ExAppNotFound_Error, itemId), MessageTypes.Error, ex2, true, true);
				return null;
			}
		}

		public List<ExternalAppParams> GetSubExternalApps(int parentItemId)
		{
			// With caching, the first call loads every indexed application into the cache with
			// SortAlpha from the parent folder's Sorted flag, and later calls read the cache.
			// Uncached calls treat parent -1 as all applications and otherwise return direct
			// children.
			List<ExternalAppParams> subApps = null;
			if (cp.Caching)
			{
				if (!cp.ReadAllSubExternalApps)
				{
					cp.ReadAllSubExternalApps = true;
					if (subApps == null)
						subApps = new List<ExternalAppParams>();

					XmlNodeList externalAppIndexList = m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@Type=\"ExternalApp\"]");
					FolderParams currFolder;
					foreach (XmlNode externalAppIndex in externalAppIndexList)
					{
						currFolder = GetFolder(parentItemId, true);
						ExternalAppParams tmpParam = GetExternalApplication(XmlConvert.ToInt32(externalAppIndex.Attributes["Id"].Value));
						if (currFolder != null)
							tmpParam.SortAlpha = currFolder.Sorted;
						cp.SetExternalAppInCache(tmpParam);
						if (tmpParam.ParentId == parentItemId)
							subApps.Add(tmpParam);
					}
				}
				else
				{
					subApps = cp.GetExternalAppListFromCache(parentItemId);
				}
			}
			else
			{
				if (subApps == null)
					subApps = new List<ExternalAppParams>();

				XmlNodeList externalAppIndexList;

				if (parentItemId == -1)
				{
					externalAppIndexList = m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@Type=\"ExternalApp\"]");
				}
				else
				{
					externalAppIndexList = m_XmlDoc.DocumentElement["IndexTable"].SelectNodes("Item[@ParentItemId=\"" + XmlConvert.ToString(parentItemId) + "\" and @Type=\"ExternalApp\"]");
				}
				FolderParams currFolder;

				currFolder = GetFolder(parentItemId, true);
				foreach (XmlNode externalAppIndex in externalAppIndexList)
				{
					ExternalAppParams tmpParams = GetExternalApplication(XmlConvert.ToInt32(externalAppIndex.Attributes["Id"].Value));
					if (currFolder != null)
						tmpParams.SortAlpha = currFolder.Sorted;
					if (tmpParams != null)
						subApps.Add(tmpParams);
				}
			}

			return subApps;
		}
		#endregion

		#region "Icons"

		/// <summary>
		/// The icon list is stored as Base64 of its XmlSerializer output in the text of
		/// IconSettings. A document without IconSettings yields an empty list, and unreadable data
		/// shows a message and also returns an empty list.
		/// </summary>
		public List<IconParams> GetIcons()
		{
			List<IconParams> icons = new List<IconParams>();

			string serializedIcons = string.Empty;

			XmlNode settings = m_XmlDoc.DocumentElement["IconSettings"];
			if (settings == null)
				return new List<IconParams>();
			else
				serializedIcons = settings.InnerText;

			MemoryStream mem = null;
			try
			{
				mem = new MemoryStream(Convert.FromBase64String(serializedIcons));
				XmlSerializer x = new XmlSerializer(typeof(List<IconParams>));
				icons = (List<IconParams>)x.Deserialize(mem);
				return icons;
			}
			catch (Exception ex)
			{
				MessageHandler.ShowMessage("Error loading icon data", MessageTypes.Error, ex, true);
				return new List<IconParams>();
			}
			finally
			{
				if (mem != null)
					mem.Close();
				mem = null;
			}
		}

		public void SetIcons(List<IconParams> icons)
		{
			// Serialization failures store an empty string. IconSettings is created on the first
			// save and appended at the end of the root element.
			string serialized = string.Empty;

			MemoryStream mem = new MemoryStream();

			try
			{
				try
				{
					XmlSerializer x = new XmlSerializer(typeof(List<IconParams>));
					x.Serialize(mem, icons);
					serialized = Convert.ToBase64String(mem.ToArray());
				}
				catch (Exception)
				{
					serialized = string.Empty;
				}

				XmlNode settings = m_XmlDoc.DocumentElement["IconSettings"];
				if (settings == null)
				{
					settings = m_XmlDoc.DocumentElement.AppendChild((XmlNode)m_XmlDoc.CreateElement("IconSettings"));
					settings.AppendChild((XmlNode)m_XmlDoc.CreateTextNode(serialized));
				}
				else
				{
					settings.InnerText = serialized;
				}

				m_bNeedSave = true;
			}
			catch (Exception ex)
			{
				MessageHandler.ShowMessage("Error saving icon settings", MessageTypes.Error, ex, true, true);
			}
			finally
			{
				mem.Close();
				mem = null;
			}
		}

		public void SetSortingInCache(ObjectTypes parentType, int parentId, bool sorted)
		{
			// Only the cache is changed; sorting reaches the XML through SetFolder.
			if (cp.Caching)
				cp.SetSorting(parentType, parentId, sorted);
		}

		public void InheritTabColor(int parentId, FolderTypes type, string tabColor)
		{
			// Only the cache is changed; tab colours reach the XML through SetFolder and
			// SetConnection.
			if (cp.Caching)
				cp.InheritTabColor(parentId, type, tabColor);
		}

		public void SetAllCredentials(List<CredentialsParams> creds)
		{
			// Each credential goes through SetCredentials, which stamps LastUpdate with the
			// current time and LastUpdateBy with the current user.
			foreach (CredentialsParams cred in creds)
			{
				SetCredentials(cred.Id, cred);
			}
		}

		#endregion
	}
}
