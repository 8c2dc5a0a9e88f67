/*
 * Stores per-user interface state: the selected tab page per topic and object type, grid column
 * layouts, tree expansion and selection, the last menu topic, and generic typed settings. Each
 * static method gets a provider from GetDbProvider, runs one stored procedure and closes the
 * connection; saving tree state instead runs one clear and then one insert per item. Tree state
 * can also be kept in the local settings XML document as base64 text, which the offline getter
 * reads back. Read methods fall back to defaults when no row exists: a new object, an empty list,
 * or Dossier.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using prileno.vCCAPI;
using prileno.vCCAPI.TabPage;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory;
using prileno.CommonLib.Provider.Database;
using prileno.vCCCommonLib.ExceptionHandler;


namespace prileno.vCCCommonLib.Database
{
    /// <summary>
    /// Read-only holder for one grid column's stored name, width and index. GetFlexGridProperties
    /// builds one from each result row.
    /// </summary>
    public class FlexGridProperties
    {
        private string m_ColumnName;
        private int m_ColumnWidth;
        private int m_ColumnIndex;

        public FlexGridProperties(string columnName, int columnWidth, int columnIndex)
        {
            this.m_ColumnName = columnName;
            this.m_ColumnWidth = columnWidth;
            this.m_ColumnIndex = columnIndex;
        }

        public string ColumnName
        {
            get { return this.m_ColumnName; }
        }

        public int ColumnWidth
        {
            get { return this.m_ColumnWidth; }
        }

        public int ColumnIndex
        {
            get { return this.m_ColumnIndex; }
        }
    }

    /// <summary>
    /// Verwaltet die Nutzereinstellungen in der Datenbank
    /// </summary>
    public class UserSettingsDb
    {
        /// <summary>
        /// Writes the tab page's Id, TemplateId, VersionId and RoleId for the user under the topic
        /// and object type. The enum values are passed as Int32 parameters.
        /// </summary>
        public static void SaveUserTabPageSelection(TopicTypes topicType, ObjectTypes objectType, string userId, ITabPageType tabPageType)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSaveUserTabPageSelection");
            dbProvider.AddParameter("@ThemeId", DbType.Int32, 4, topicType);
            dbProvider.AddParameter("@ObjectType", DbType.Int32, 4, objectType);
            dbProvider.AddParameter("@UserId", DbType.String, 50, userId);
            dbProvider.AddParameter("@TabPageId", DbType.Int32, 4, tabPageType.Id);
            dbProvider.AddParameter("@TemplateId", DbType.Int32, 4, tabPageType.TemplateId);
            dbProvider.AddParameter("@VersionId", DbType.Int32, 4, tabPageType.VersionId);
            dbProvider.AddParameter("@RoleId", DbType.Int32, 4, tabPageType.RoleId);
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
        }


        public static TabPageType GetUserTabPageSelection(TopicTypes topicType, ObjectTypes objectType, string userId)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSelectUserTabPageSelection");
            dbProvider.AddParameter("@ThemeId", DbType.Int32, 4, topicType);
            dbProvider.AddParameter("@ObjectType", DbType.Int32, 4, objectType);
            dbProvider.AddParameter("@UserId", DbType.String, 50, userId);
            dbProvider.ExecuteReader();
            // When no row exists the caller receives a tab page type built with
            // ObjectTypes.None and default ids.
            TabPageType returnValue = new TabPageType(ObjectTypes.None);
            // Only the first row is read; any further rows are ignored.
            if (dbProvider.ReadNextRow())
            {
                returnValue.Id = (TabPageTypes)dbProvider.GetInt32FromReader("TabPageId");
                returnValue.TemplateId = dbProvider.GetInt32FromReader("TemplateId");
                returnValue.VersionId = dbProvider.GetInt32FromReader("VersionId");
                returnValue.RoleId = dbProvider.GetInt32FromReader("RoleId");
            }
            dbProvider.CloseConnection();
            return returnValue;
        }


        /// <summary>
        /// Stores the width and index of one column, so a grid with several columns needs one call
        /// per column.
        /// </summary>
        public static void SaveFlexGridProperties(string userId, int tabPageId, string flexGridName, string columnName, int columnWidth, int columnIndex)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSetFlexGridProperties");
            dbProvider.AddParameter("@UserId", DbType.String, 50, userId);
            dbProvider.AddParameter("@TabPageId", DbType.Int32, 4, tabPageId);
            dbProvider.AddParameter("@FlexGridName", DbType.String, 255, flexGridName);
            dbProvider.AddParameter("@ColumnName", DbType.String, 100, columnName);
            dbProvider.AddParameter("@ColumnWidth", DbType.Int32, 4, columnWidth);
            dbProvider.AddParameter("@ColumnIndex", DbType.Int32, 4, columnIndex);
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
        }

        /// <summary>
        /// Returns one FlexGridProperties per row in reader order, or an empty list when the user
        /// has no saved layout for that grid.
        /// </summary>
        public static List<FlexGridProperties> GetFlexGridProperties(string userId, int tabPageId, string flexGridName)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCGetFlexGridProperties");
            dbProvider.AddParameter("@UserId", DbType.String, 50, userId);
            dbProvider.AddParameter("@TabPageId", DbType.Int32, 4, tabPageId);
            dbProvider.AddParameter("@FlexGridName", DbType.String, 255, flexGridName);
            dbProvider.ExecuteReader();

            List<FlexGridProperties> returnValue = new List<FlexGridProperties>();
 
            while (dbProvider.ReadNextRow())
            {
                returnValue.Add(new FlexGridProperties(dbProvider.GetStringFromReader("ColumnName"),
                                                       dbProvider.GetInt32FromReader("ColumnWidth"),
                                                       dbProvider.GetInt32FromReader("ColumnIndex")));
            }
            dbProvider.CloseConnection();
            return returnValue;
        }


       
        /// <summary>
        /// Liefert für einen Nutzer die Infos über den zuletzt angeklickten Baum betttelt
        /// </summary>
        public static List<TreeStateItem> GetUserTreeStateItems(string userId, TopicTypes topicType)
        {
            // Each row becomes a TreeStateItem with its data item id, object type and LastSelected
            // flag. The list is empty when nothing is stored.
            List<TreeStateItem> returnValue = new List<TreeStateItem>();
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSelectUserTreeStateItems");
            dbProvider.AddParameter("@UserId", DbType.String, 50, userId);
            dbProvider.AddParameter("@ThemeId", DbType.Int32, 4, topicType);
            dbProvider.ExecuteReader();
            while (dbProvider.ReadNextRow())
            {
                TreeStateItem newTreeStateItem = new TreeStateItem();
                newTreeStateItem.DataItemId = dbProvider.GetInt32FromReader("DataItemId");
                newTreeStateItem.ObjectType = (ObjectTypes)dbProvider.GetInt32FromReader("ObjectType");
                newTreeStateItem.Selected = dbProvider.GetBooleanFromReader("LastSelected");
                returnValue.Add(newTreeStateItem);
            }
            dbProvider.CloseConnection();
            return returnValue;
        }
        /// <summary>
        /// Speichert im NutzerSettings die Infos über alle vorher expandiert und selektierten Knoten
        /// ohne auf die Datenbank zugreifen zu müssen
        /// </summary>
        /// <param name="arr"></param>
        public static void SaveUserTreeStateOffline(List<TreeStateItem> arr)
        {
            // Keeps the tree state in the settings XML instead of the database. The list is
            // XML-serialized into a memory stream and base64-encoded, then written as the text of
            // the TreeViewSettings element under the document root, which is created when absent.
            string tree = string.Empty;
            MemoryStream memoryStream = new MemoryStream();
            try
            {
                XmlSerializer xmlSerializer;
                try
                {
                    xmlSerializer =
                        new XmlSerializer(typeof(List<TreeStateItem>));
                    xmlSerializer.Serialize(memoryStream, arr);
                    tree = Convert.ToBase64String(memoryStream.ToArray());
                }
                catch (Exception)
                {
                    // If serialization fails, an empty string is stored, and the offline reader
                    // treats that as no saved state.
                    tree = string.Empty;
                }
                string settingsFile = GetXmlConfiguration.SettingsFilePath;
                XmlDocument vcc = GetXmlConfiguration.SettingsFile;
                // With no loaded settings document nothing is written; the finally block still
                // closes the stream.
                if (vcc == null) return;
                XmlNode myNode = vcc.DocumentElement["TreeViewSettings"];
                if (myNode == null)
                {
                    // The new element gets a single text node; later saves overwrite it through
                    // InnerText.
                    myNode = vcc.DocumentElement.AppendChild(vcc.CreateElement("TreeViewSettings"));
                    myNode.AppendChild(vcc.CreateTextNode(tree));
                }
                else
                {
                    myNode.InnerText = tree;
                }


                // Saving rewrites the whole settings file at SettingsFilePath. Any failure from
                // here or earlier is logged through vCCException and not rethrown, so callers get
                // no sign that saving failed.
                vcc.Save(settingsFile);
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.Error,
                                      ex,
                                      vCCExceptionSource.vCC,
                                      "Error saving tree state info",
                                      false);
            }
            finally
            {
                memoryStream.Close();
                memoryStream = null;
            }
        }

        /// <summary>
        /// Liefert für einen Nutzer die Infos über den zuletzt angeklickten Baum betttelt
        /// ohne auf die Datenbank zugreifen zu müssen
        /// </summary>
        public static List<TreeStateItem> GetUserTreeStateItemsOffline()
        {
            // Reverses SaveUserTreeStateOffline. Returns null when there is no settings document,
            // no TreeViewSettings element, empty text, invalid base64, or XML that does not
            // deserialize. Callers must therefore check for null as well as for an empty list.
            string tree = string.Empty;
            XmlDocument vcc = GetXmlConfiguration.SettingsFile;
            if (vcc == null) return null;
            XmlNode myNode = vcc.DocumentElement["TreeViewSettings"];
            if (myNode != null)
                tree = myNode.InnerText;

            if (string.IsNullOrEmpty(tree)) return null;

            MemoryStream memoryStream = null;
            try
            {
                memoryStream = new MemoryStream(Convert.FromBase64String(tree));
                XmlSerializer xmlSerializer =
                    new XmlSerializer(typeof(List<TreeStateItem>));
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // The reader refuses DTDs and has no XmlResolver, so no external resources are
                // resolved while deserializing.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                return (List<TreeStateItem>)xmlSerializer.Deserialize(XmlReader.Create(memoryStream, readerSettings));
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (memoryStream != null)
                    memoryStream.Close();
                // The stream is closed on every path, including the early return from inside the
                // try block.
                memoryStream = null;
            }
        }

        /// <summary>
        /// Speichert für einen Nutzer die Infos über den zuletzt angeklickten Baum
        /// </summary>
        public static void SaveUserTreeState(string userId, TopicTypes topicType, List<TreeStateItem> arr)
        {
            // In offline mode the database is not touched and nothing is saved;
            // SaveUserTreeStateOffline covers that case.
            if (GetXmlConfiguration.OfflineMode == true) return;
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            // The user's existing items for the topic are deleted first, so afterwards the table
            // holds exactly the items in arr. An empty list only clears them.
            dbProvider.SetCommand("vCCClearUserTreeState");
            dbProvider.AddParameter("@UserId", DbType.String, 50, userId);
            dbProvider.AddParameter("@ThemeId", DbType.Int32, 4, topicType);
            dbProvider.ExecuteNonQuery();

            foreach (TreeStateItem treeStateItem in arr)
            {
                // Clearing at the top of each iteration also removes the clear command's
                // parameters before the first insert.
                dbProvider.ClearAllParameters();
                dbProvider.SetCommand("vCCSaveUserTreeStateItem");
                dbProvider.AddParameter("@UserId", DbType.String, 50, userId);
                dbProvider.AddParameter("@ThemeId", DbType.Int32, 4, topicType);
                dbProvider.AddParameter("@DataItemId", DbType.Int32, 4, treeStateItem.DataItemId);
                dbProvider.AddParameter("@ObjectType", DbType.Int32, 4, treeStateItem.ObjectType);
                dbProvider.AddParameter("@LastSelected", DbType.Boolean, 1, treeStateItem.Selected);
                dbProvider.ExecuteNonQuery();
            }
            // The clear and all inserts run on the same provider, and the connection is closed
            // only once, after the last item.
            dbProvider.CloseConnection();
        }

        /// <summary>
        /// Liest die zuletzt ausgewählte Menu-Option aus Datenbank
        /// </summary>
        public static TopicTypes GetUserMenuSelection(string userId)
        {
            // Dossier is returned when the user has no stored menu selection.
            TopicTypes returnValue = TopicTypes.Dossier;
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSelectUserMenuSelection");
            dbProvider.AddParameter("@UserId", DbType.String, 50, userId);
            dbProvider.ExecuteReader();
            if (dbProvider.ReadNextRow())
                returnValue = (TopicTypes)dbProvider.GetInt32FromReader("ThemeId");
            dbProvider.CloseConnection();
            return returnValue;
        }

        /// <summary>
        /// Speichert 
        /// </summary>
        public static void SaveUserMenuSelection(string userId, TopicTypes topicType)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSaveUserMenuSelection");
            dbProvider.AddParameter("@UserId", DbType.String, 50, userId);
            dbProvider.AddParameter("@ThemeId", DbType.Int32, 4, topicType);
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
        }



        /// <summary>
        /// Writes all five setting slots for the user and type: three integers, a string of up to
        /// 255 characters and a DateTime.
        /// </summary>
        public static void SaveUserSettings(string userId, UserSettingTypes type, UserSetting setting)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSaveUserSetting");
            dbProvider.AddParameter("@UserId", DbType.String, 50, userId);
            dbProvider.AddParameter("@Type", DbType.Int32, 4, (int)type);
            dbProvider.AddParameter("@Setting1", DbType.Int32, 4, setting.UserSetting1);
            dbProvider.AddParameter("@Setting2", DbType.Int32, 4, setting.UserSetting2);
            dbProvider.AddParameter("@Setting3", DbType.Int32, 4, setting.UserSetting3);
            dbProvider.AddParameter("@Setting4", DbType.String, 255, setting.UserSetting4);
            dbProvider.AddParameter("@Setting5", DbType.DateTime, 8, setting.UserSetting5);
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
        }

        public static UserSetting GetUserSettings(string userId, UserSettingTypes type)
        {
            // UserSettingExists is set to true only when a row is found, which lets callers tell a
            // stored setting from the default object.
            UserSetting returnValue = new UserSetting();
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCGetUserSetting");
            dbProvider.AddParameter("@UserId", DbType.String, 50, userId);
            dbProvider.AddParameter("@Type", DbType.Int32, 4, (int)type);
            dbProvider.ExecuteReader();
            if (dbProvider.ReadNextRow())
            {
                returnValue.UserSettingExists = true;
                returnValue.UserSetting1 = dbProvider.GetInt32FromReader("Setting1");
                returnValue.UserSetting2 = dbProvider.GetInt32FromReader("Setting2");
                returnValue.UserSetting3 = dbProvider.GetInt32FromReader("Setting3");
                returnValue.UserSetting4 = dbProvider.GetStringFromReader("Setting4");
                returnValue.UserSetting5 = dbProvider.GetDateTimeFromReader("Setting5");
            }
            dbProvider.CloseConnection();
            return returnValue;
        }


        /// <summary>
        /// Removes the setting of one type for the user; ResetAllUserSettings below passes only the
        /// user id.
        /// </summary>
        public static void ResetUserSetting(string userId, UserSettingTypes type)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCResetUserSetting");
            dbProvider.AddParameter("@UserId", DbType.String, 50, userId);
            dbProvider.AddParameter("@Type", DbType.Int32, 4, (int)type);
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
        }

        public static void ResetAllUserSettings(string userId)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCResetAllUserSettings");
            dbProvider.AddParameter("@UserId", DbType.String, 50, userId);
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
        }
    }
}
