/*
 * Reads and writes the tree items, the tab pages assigned to each item and the child object types
 * hidden below an item. Every call gets a fresh provider from GetDbProvider and follows the same
 * order: set the stored procedure, add parameters, execute, read rows or output parameters, then
 * close the connection. ReadDataItem turns item rows into TreeNodeItem objects for all item
 * queries. A static per-type cache, filled only while UseCacheForInitialize is true, serves
 * repeated GetDataItemsByType calls. Inserts and updates drop the changed type from it, and
 * deletes empty it completely.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using prileno.CommonLib.Provider.Database;
using prileno.vCCAPI;
using prileno.vCCAPI.NewDialog;
using prileno.vCCAPI.TabPage;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory;

namespace prileno.vCCCommonLib.Database
{
    /// <summary>
    /// Verwaltung der DataItems (the objects of the trees) in der Datenbank: the items
    /// themselves, the dynamic tab pages assigned to an item and the object types hidden below
    /// it.
    /// </summary>
    public class DataItemsDb
    {
        /// <summary>
        /// Starts true, so the cache is active from the first call until a caller switches it off.
        /// </summary>
        private static bool m_UseCacheForInitialize = true;
        /// <summary>
        /// Keyed by object type; every read and write of it happens inside a lock on the dictionary
        /// itself.
        /// </summary>
        private static Dictionary<ObjectTypes, List<ITreeNodeItem>> m_ItemsByTypeCache = new Dictionary<ObjectTypes, List<ITreeNodeItem>>();

        /// <summary>
        /// While the desktop builds its trees, items read by type are kept and reused; setting it
        /// to false ends that and drops the kept items.
        /// </summary>
        public static bool UseCacheForInitialize
        {
            get { return m_UseCacheForInitialize; }
            set
            {
                // The flag is set before the clear, so a GetDataItemsByType that checks it after
                // this point no longer stores its result.
                m_UseCacheForInitialize = value;
                if (!value)
                {
                    lock (m_ItemsByTypeCache)
                    {
                        // Only switching off clears; setting true while already true keeps
                        // whatever is stored.
                        m_ItemsByTypeCache.Clear();
                    }
                }
            }
        }

        #region Data items

        /// <summary>
        /// Returns the item, null if it does not exist.
        /// </summary>
        public static TreeNodeItem GetDataItemById(int dataItemId)
        {
            // Stays null when the procedure returns no row; if it returns more, only the first row
            // is read.
            TreeNodeItem item = null;
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSelectDataItemById");
            dbProvider.AddParameter("@DataItemId", DbType.Int32, 4, dataItemId);
            dbProvider.ExecuteReader();
            if (dbProvider.ReadNextRow())
            {
                item = ReadDataItem(dbProvider);
            }
            // The connection is closed only after the row has been read, since ReadDataItem takes
            // its values from the open reader.
            dbProvider.CloseConnection();
            return item;
        }

        /// <summary>
        /// Runs the full item query and builds the item only to test it against null.
        /// </summary>
        public static bool DataItemExist(int dataItemId)
        {
            return GetDataItemById(dataItemId) != null;
        }

        /// <summary>
        /// The items of the type below the parent item.
        /// </summary>
        public static List<ITreeNodeItem> GetDataItems(ObjectTypes objectType, int parentId)
        {
            // Matches on type and parent together; a parent with no children of the type gives an
            // empty list, not null.
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSelectDataItems");
            dbProvider.AddParameter("@ObjectType", DbType.Int32, 4, (int)objectType);
            dbProvider.AddParameter("@ParentId", DbType.Int32, 4, parentId);
            return ReadDataItems(dbProvider);
        }

        /// <summary>
        /// All items of the type.
        /// </summary>
        public static List<ITreeNodeItem> GetDataItemsByType(ObjectTypes objectType)
        {
            // A cache hit skips the database. The caller gets a new list holding the same item
            // objects, so adding or removing entries leaves the cached list alone, but changes to
            // an item's properties show up in later hits.
            if (m_UseCacheForInitialize)
            {
                lock (m_ItemsByTypeCache)
                {
                    List<ITreeNodeItem> cachedItems;
                    if (m_ItemsByTypeCache.TryGetValue(objectType, out cachedItems))
                        return new List<ITreeNodeItem>(cachedItems);
                }
            }

            // Reached for a type not yet cached, or on every call while the cache is off.
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSelectDataItemsByType");
            dbProvider.AddParameter("@ObjectType", DbType.Int32, 4, (int)objectType);
            List<ITreeNodeItem> items = ReadDataItems(dbProvider);

            // The flag is checked again after the query, so a list read while the cache was being
            // switched off is not stored.
            if (m_UseCacheForInitialize)
            {
                lock (m_ItemsByTypeCache)
                {
                    // A copy is stored, so later changes the caller makes to the returned list
                    // stay out of the cache. An empty result is cached too and answers later calls
                    // for that type without a query.
                    m_ItemsByTypeCache[objectType] = new List<ITreeNodeItem>(items);
                }
            }
            return items;
        }

        /// <summary>
        /// All items of the type that have the tab page assigned.
        /// </summary>
        public static List<ITreeNodeItem> GetDataItemsByType(ObjectTypes objectType, TabPageTypes tabPageType)
        {
            // This overload bypasses the cache entirely, so every call queries the stored tab page
            // assignments.
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSelectDataItemsByTypeAndTabPage");
            dbProvider.AddParameter("@ObjectType", DbType.Int32, 4, (int)objectType);
            dbProvider.AddParameter("@TabPageId", DbType.Int32, 4, (int)tabPageType);
            return ReadDataItems(dbProvider);
        }

        /// <summary>
        /// The number of all stored items.
        /// </summary>
        public static int GetObjectAmount()
        {
            // Passes null, which GetAmount sends as DBNull.
            return GetAmount(null);
        }

        /// <summary>
        /// The number of stored items of the type.
        /// </summary>
        public static int GetObjectTypeAmount(ObjectTypes objectType)
        {
            return GetAmount(objectType);
        }

        /// <summary>
        /// objectType is object so that it can be null. A non-null value must be a boxed
        /// ObjectTypes, because the unboxing cast (ObjectTypes)objectType throws
        /// InvalidCastException for a boxed int. Example: GetObjectTypeAmount boxes its ObjectTypes
        /// value, it is unboxed here and then sent as its int value.
        /// </summary>
        private static int GetAmount(object objectType)
        {
            int amount = 0;
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSelectDataItemAmount");
            // A null type counts the items of all types.
            dbProvider.AddParameter("@ObjectType", DbType.Int32, 4, objectType == null ? (object)DBNull.Value : (int)(ObjectTypes)objectType);
            dbProvider.ExecuteReader();
            if (dbProvider.ReadNextRow())
            {
                // Stays 0 when the procedure returns no row.
                amount = dbProvider.GetInt32FromReader("Amount");
            }
            dbProvider.CloseConnection();
            return amount;
        }

        /// <summary>
        /// Stores a new item and returns its id.
        /// </summary>
        public static int InsertDataItem(TreeNodeItem item)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCInsertDataItem");
            dbProvider.AddParameter("@ParentId", DbType.Int32, 4, item.ParentId);
            dbProvider.AddParameter("@ObjectType", DbType.Int32, 4, (int)item.ObjectType);
            AddItemParameters(dbProvider, item);
            dbProvider.AddParamLastUpdateBy();
            // The procedure supplies the new id through this output parameter, which is read back
            // after ExecuteNonQuery.
            dbProvider.AddParameter("@DataItemId", DbType.Int32, 4, null, ParameterDirection.Output);
            dbProvider.ExecuteNonQuery();
            int dataItemId = Convert.ToInt32(dbProvider.GetOutputParameter("@DataItemId"));
            dbProvider.CloseConnection();
            // Only the inserted item's type is dropped from the cache, so the next
            // GetDataItemsByType for it includes the new item while other types keep their cached
            // lists.
            ForgetCachedType(item.ObjectType);
            return dataItemId;
        }

        /// <summary>
        /// Stores parent, texts, identifiers and template of an existing item.
        /// </summary>
        public static void UpdateDataItem(TreeNodeItem item)
        {
            // ObjectType is not sent, so an update cannot change an item's type; the cached list
            // for the type is dropped at the end.
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCUpdateDataItem");
            dbProvider.AddParameter("@DataItemId", DbType.Int32, 4, item.Id);
            dbProvider.AddParameter("@ParentId", DbType.Int32, 4, item.ParentId);
            AddItemParameters(dbProvider, item);
            dbProvider.AddParamLastUpdateBy();
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
            ForgetCachedType(item.ObjectType);
        }

        /// <summary>
        /// Shared by insert and update, so both send the same five columns with the same declared
        /// lengths.
        /// </summary>
        private static void AddItemParameters(IDbProvider dbProvider, TreeNodeItem item)
        {
            dbProvider.AddParameter("@Text", DbType.String, 255, item.Text);
            dbProvider.AddParameter("@Description", DbType.String, 1000, item.Description);
            dbProvider.AddParameter("@ExtraTag", DbType.String, 255, item.ExtraTag);
            dbProvider.AddParameter("@ExternalIdentifier", DbType.String, 255, item.ExternalIdentifier);
            dbProvider.AddParameter("@TemplateId", DbType.Int32, 4, item.TemplateId);
        }

        /// <summary>
        /// Sets the ImageId column, which ReadDataItem loads into ExtendedImageId.
        /// </summary>
        public static void UpdateDataItemImageId(int dataItemId, int imageId)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCUpdateDataItemImageId");
            dbProvider.AddParameter("@DataItemId", DbType.Int32, 4, dataItemId);
            dbProvider.AddParameter("@ImageId", DbType.Int32, 4, imageId);
            dbProvider.AddParamLastUpdateBy();
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
        }

        /// <summary>
        /// Reads the stored values (e.g. the new time stamp) into the item; its tree node, parent
        /// and children stay.
        /// </summary>
        public static void ReloadDataItem(ref TreeNodeItem item)
        {
            // The stored copy is a new object. Returning when it is null keeps the caller's item
            // unchanged if the row no longer exists.
            TreeNodeItem stored = GetDataItemById(item.Id);
            if (stored == null)
                return;

            stored.TreeNode = item.TreeNode;
            stored.ParentTreeNodeItem = item.ParentTreeNodeItem;
            stored.ChildTreeNodeItems = item.ChildTreeNodeItems;
            // The tree node's Tag is pointed at the new object, so code that finds the item
            // through the node gets the reloaded values.
            if (stored.TreeNode != null)
                stored.TreeNode.Tag = stored;
            // Through ref the caller's variable now holds the new object; other variables still
            // holding the old one keep its old values.
            item = stored;
        }

        /// <summary>
        /// Deletes the item with its tab pages, hidden object types and extensions.
        /// </summary>
        public static void DeleteDataItem(int dataItemId)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCDeleteDataItem");
            dbProvider.AddParameter("@DataItemId", DbType.Int32, 4, dataItemId);
            dbProvider.AddParamLastUpdateBy();
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
            // The whole cache is cleared because only the id is known here, not the deleted item's
            // type.
            lock (m_ItemsByTypeCache)
            {
                m_ItemsByTypeCache.Clear();
            }
        }

        /// <summary>
        /// Used after insert and update; removing a type that is not cached does nothing.
        /// </summary>
        private static void ForgetCachedType(ObjectTypes objectType)
        {
            lock (m_ItemsByTypeCache)
            {
                m_ItemsByTypeCache.Remove(objectType);
            }
        }

        /// <summary>
        /// Executes the command the caller prepared and builds one TreeNodeItem per row before
        /// closing the connection; no rows give an empty list.
        /// </summary>
        private static List<ITreeNodeItem> ReadDataItems(IDbProvider dbProvider)
        {
            List<ITreeNodeItem> items = new List<ITreeNodeItem>();
            dbProvider.ExecuteReader();
            while (dbProvider.ReadNextRow())
            {
                items.Add(ReadDataItem(dbProvider));
            }
            dbProvider.CloseConnection();
            return items;
        }

        private static TreeNodeItem ReadDataItem(IDbProvider dbProvider)
        {
            // Columns are read by name, so every item procedure must return all of these columns.
            // ExtraTag goes to the constructor instead of being set as a property.
            TreeNodeItem item = new TreeNodeItem(dbProvider.GetStringFromReader("ExtraTag"));
            item.Id = dbProvider.GetInt32FromReader("DataItemId");
            item.ParentId = dbProvider.GetInt32FromReader("ParentId");
            item.ObjectType = (ObjectTypes)dbProvider.GetInt32FromReader("ObjectType");
            item.Text = dbProvider.GetStringFromReader("Text");
            item.Description = dbProvider.GetStringFromReader("Description");
            item.ExternalIdentifier = dbProvider.GetStringFromReader("ExternalIdentifier");
            item.ExtendedImageId = dbProvider.GetInt32FromReader("ImageId");
            item.TemplateId = dbProvider.GetInt32FromReader("TemplateId");
            item.TabPageCount = dbProvider.GetInt32FromReader("TabPageCount");
            item.LastUpdate = dbProvider.GetDateTimeFromReader("LastUpdate");
            item.LastUpdateBy = dbProvider.GetStringFromReader("LastUpdateBy");
            return item;
        }

        #endregion

        #region Tab pages of data items

        /// <summary>
        /// With tab page types of the item's object type: the ones the item shows, i.e. the static
        /// ones and the dynamic ones assigned to it, with the template, version and role of the
        /// assignment. Without (null): the assigned tab pages as ExtendedTabPageParameter.
        /// </summary>
        public static ArrayList SelectDataItemTabPages(ArrayList tabPageTypes, int dataItemId)
        {
            // The assignments are read once, before the loop, and matched against every dynamic
            // type.
            List<ExtendedTabPageParameter> assigned = ReadDataItemTabPages(dataItemId);
            ArrayList result = new ArrayList();
            if (tabPageTypes == null)
            {
                result.AddRange(assigned);
                return result;
            }

            // Each element must be a TabPageType, or the foreach cast throws. The output keeps the
            // order of tabPageTypes. Example: static A, dynamic B assigned with templates 3 and 5,
            // and dynamic C unassigned give A, B with template 3, B with template 5; C is left
            // out.
            foreach (TabPageType tabPageType in tabPageTypes)
            {
                if (!tabPageType.IsDynamic)
                {
                    result.Add(tabPageType);
                    continue;
                }
                foreach (ExtendedTabPageParameter parameter in assigned)
                {
                    if (parameter.TabPageType == tabPageType.Id)
                    {
                        // Each assignment gets its own clone, so several assignments of one type
                        // keep separate template, version and role values.
                        TabPageType assignedType = (TabPageType)tabPageType.Clone();
                        assignedType.TemplateId = parameter.TemplateId;
                        assignedType.VersionId = parameter.VersionId;
                        assignedType.RoleId = parameter.RoleId;
                        result.Add(assignedType);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The ids of the tab pages assigned to the item.
        /// </summary>
        public static List<TabPageTypes> SelectAllDataItemTabPages(int dataItemId)
        {
            // Several assignments of one tab page (differing in template, version or role) give
            // one entry, in the order of first appearance.
            List<TabPageTypes> result = new List<TabPageTypes>();
            foreach (ExtendedTabPageParameter parameter in ReadDataItemTabPages(dataItemId))
            {
                if (!result.Contains(parameter.TabPageType))
                    result.Add(parameter.TabPageType);
            }
            return result;
        }

        private static List<ExtendedTabPageParameter> ReadDataItemTabPages(int dataItemId)
        {
            List<ExtendedTabPageParameter> result = new List<ExtendedTabPageParameter>();
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSelectDataItemTabPages");
            dbProvider.AddParameter("@DataItemId", DbType.Int32, 4, dataItemId);
            dbProvider.ExecuteReader();
            while (dbProvider.ReadNextRow())
            {
                result.Add(new ExtendedTabPageParameter((TabPageTypes)dbProvider.GetInt32FromReader("TabPageId"),
                                                        dbProvider.GetInt32FromReader("TemplateId"),
                                                        dbProvider.GetInt32FromReader("VersionId"),
                                                        dbProvider.GetInt32FromReader("RoleId")));
            }
            dbProvider.CloseConnection();
            return result;
        }

        public static void InsertDataItemTabPage(int dataItemId, TabPageTypes tabPageType)
        {
            // Stores the assignment with template, version and role all 0.
            InsertDataItemTabPage(dataItemId, tabPageType, 0, 0, 0);
        }

        public static void InsertDataItemTabPage(int dataItemId, ExtendedTabPageParameter tabPage)
        {
            InsertDataItemTabPage(dataItemId, tabPage.TabPageType, tabPage.TemplateId, tabPage.VersionId, tabPage.RoleId);
        }

        public static void InsertDataItemTabPage(int dataItemId, TabPageTypes tabPageType, int templateId, int versionId, int roleId)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCInsertDataItemTabPage");
            AddTabPageParameters(dbProvider, dataItemId, tabPageType, templateId, versionId, roleId);
            dbProvider.AddParamLastUpdateBy();
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
        }

        /// <summary>
        /// Removes every assignment of the tab page to the item.
        /// </summary>
        public static void RemoveDataItemTabPage(int dataItemId, TabPageTypes tabPageType)
        {
            // Deletes each matching stored assignment by its full key, one call per match. The
            // list is read completely and its connection closed before any delete starts.
            foreach (ExtendedTabPageParameter parameter in ReadDataItemTabPages(dataItemId))
            {
                if (parameter.TabPageType == tabPageType)
                    RemoveDataItemTabPage(dataItemId, tabPageType, parameter.TemplateId, parameter.VersionId, parameter.RoleId);
            }
        }

        public static void RemoveDataItemTabPage(int dataItemId, TabPageTypes tabPageType, int templateId, int versionId, int roleId)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCDeleteDataItemTabPage");
            AddTabPageParameters(dbProvider, dataItemId, tabPageType, templateId, versionId, roleId);
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
        }

        /// <summary>
        /// Insert and delete share this, so a delete matches the same five values an insert stored.
        /// </summary>
        private static void AddTabPageParameters(IDbProvider dbProvider, int dataItemId, TabPageTypes tabPageType, int templateId, int versionId, int roleId)
        {
            dbProvider.AddParameter("@DataItemId", DbType.Int32, 4, dataItemId);
            dbProvider.AddParameter("@TabPageId", DbType.Int32, 4, (int)tabPageType);
            dbProvider.AddParameter("@TemplateId", DbType.Int32, 4, templateId);
            dbProvider.AddParameter("@VersionId", DbType.Int32, 4, versionId);
            dbProvider.AddParameter("@RoleId", DbType.Int32, 4, roleId);
        }

        #endregion

        #region Hidden object types

        /// <summary>
        /// The child object types that are not offered below the item.
        /// </summary>
        public static List<ObjectTypes> GetDynamicHideObjectTypes(int dataItemId)
        {
            // Empty list when nothing is hidden below the item.
            List<ObjectTypes> result = new List<ObjectTypes>();
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSelectDynamicHideObjectTypes");
            dbProvider.AddParameter("@DataItemId", DbType.Int32, 4, dataItemId);
            dbProvider.ExecuteReader();
            while (dbProvider.ReadNextRow())
            {
                result.Add((ObjectTypes)dbProvider.GetInt32FromReader("ObjectType"));
            }
            dbProvider.CloseConnection();
            return result;
        }

        /// <summary>
        /// Adds one hidden type per call. DeleteDynamicHideObjectTypes removes all of an item's
        /// entries, so replacing the set means deleting and then inserting each type again.
        /// </summary>
        public static void InsertDynamicHideObjectTypes(int dataItemId, ObjectTypes objectType)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCInsertDynamicHideObjectType");
            dbProvider.AddParameter("@DataItemId", DbType.Int32, 4, dataItemId);
            dbProvider.AddParameter("@ObjectType", DbType.Int32, 4, (int)objectType);
            dbProvider.AddParamLastUpdateBy();
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
        }

        public static void DeleteDynamicHideObjectTypes(int dataItemId)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCDeleteDynamicHideObjectTypes");
            dbProvider.AddParameter("@DataItemId", DbType.Int32, 4, dataItemId);
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
        }

        #endregion
    }
}
