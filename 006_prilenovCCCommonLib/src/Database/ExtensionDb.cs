/*
 * Reads and writes the multi-valued extension values of data items through stored procedures,
 * using a provider from GetDbProvider. Each value set is keyed by data item id, extension id and
 * an additional id; the shorter overloads pass 0 for the additional id. Writing replaces the
 * stored values: it deletes them and then inserts the new ones. Reading returns a string array for
 * one extension, a Hashtable of arrays grouped by extension id, or a reverse lookup from a value
 * to data item ids. Each method gets its own provider, runs SetCommand, AddParameter and Execute
 * in that order, clears parameters between commands, and closes the connection at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using prileno.CommonLib.Helper;
using prileno.vCCAPI.Common;
using prileno.vCCCommonLib.Configuration;
using prileno.CommonLib.Provider.Database;
using DataItemId = System.Int32;
using ExtensionId = System.Int32;

namespace prileno.vCCCommonLib.Database
{
    /// <summary>
    /// Verwaltung von DataItemExtensions in der Datenbank
    /// </summary>
    public class ExtensionDb : IDataItemExtensions
    {
        /// <summary>
        /// Shorter overload that stores every entry of the table under additional id 0.
        /// </summary>
        public void SetDataItemExtensions(DataItemId dataItemId, Hashtable extensionValues)
        {
            this.SetDataItemExtensions(dataItemId, extensionValues, 0);
        }
        /// <summary>
        /// Each key of extensionValues must be an extension id and each value a string array, or
        /// the casts throw. Every key goes to a separate replace call, so entries handled before a
        /// failure stay written.
        /// </summary>
        public void SetDataItemExtensions(DataItemId dataItemId, Hashtable extensionValues, DataItemId additionalId)
        {
            foreach (ExtensionId key in extensionValues.Keys)
            {
                this.SetDataItemExtensions(dataItemId,
                                           key,
                                           (string[])extensionValues[key],
                                           additionalId);
            }
        }

        public void SetDataItemExtensions(DataItemId dataItemId, ExtensionId extensionId, string[] extensionValues)
        {
            this.SetDataItemExtensions(dataItemId, extensionId, extensionValues, 0);
        }
        /// <summary>
        /// Replaces the stored values for one data item, extension and additional id. The existing
        /// rows are deleted first, then one row is inserted for each array element, in array order.
        /// A null array only deletes, and so does an empty one, because the loop then does nothing.
        /// </summary>
        public void SetDataItemExtensions(DataItemId dataItemId, ExtensionId extensionId, string[] extensionValues, DataItemId additionalId)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCDeleteDataItemExtensions");
            dbProvider.AddParameter("@DataItemId", DbType.Int32, 4, dataItemId);
            dbProvider.AddParameter("@ExtensionId", DbType.Int32, 4, extensionId);
            dbProvider.AddParameter("@AdditionalId", DbType.Int32, 4, additionalId);
            dbProvider.ExecuteNonQuery();
            // Clears the parameters so that the insert commands below start with an empty
            // parameter set on the same provider.
            dbProvider.ClearAllParameters();

            if (extensionValues == null)
            {
                dbProvider.CloseConnection();
                return;
            }
            foreach (string extensionValue in extensionValues)
            {
                // Each insert is a new command with its own four parameters plus the last-update
                // parameter. Clearing after execution stops parameters from piling up across
                // iterations.
                dbProvider.SetCommand("vCCSetDataItemExtension");
                dbProvider.AddParameter("@DataItemId", DbType.Int32, 4, dataItemId);
                dbProvider.AddParameter("@ExtensionId", DbType.Int32, 4, extensionId);
                dbProvider.AddParameter("@ExtensionValue", DbType.String, 255, extensionValue);
                dbProvider.AddParameter("@AdditionalId", DbType.Int32, 4, additionalId);
                dbProvider.AddParamLastUpdateBy();
                dbProvider.ExecuteNonQuery();
                dbProvider.ClearAllParameters();
            }
            dbProvider.CloseConnection();
        }

        /// <summary>
        /// This Method reads the extensionvalues related to a dataitem id and an extension id
        /// </summary>
        /// <param name="dataItemId">The dataitemid of the item to query for</param>
        /// <param name="extensionId">The extensionid of the value</param>
        /// <returns>An string Array of extensionvalues</returns>
        public string[] GetDataItemExtensions(DataItemId dataItemId, ExtensionId extensionId)
        {
            return this.GetDataItemExtensions(dataItemId, extensionId, 0);
        }
        /// <summary>
        /// Returns the values in the order the reader delivers them. When no row matches it returns
        /// null, not an empty array.
        /// </summary>
        public string[] GetDataItemExtensions(DataItemId dataItemId, ExtensionId extensionId, DataItemId additionalId)
        {
            List<string> extensionValues = new List<string>();
            string[] resultArray = null;

            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCGetDataItemExtensions");
            dbProvider.AddParameter("@DataItemId", DbType.Int32, 4, dataItemId);
            dbProvider.AddParameter("@ExtensionId", DbType.Int32, 4, extensionId);
            dbProvider.AddParameter("@AdditionalId", DbType.Int32, 4, additionalId);
            dbProvider.ExecuteReader();

            while (dbProvider.ReadNextRow())
            {
                extensionValues.Add(dbProvider.GetStringFromReader("ExtensionValue"));
            }

            dbProvider.CloseConnection();

            if (extensionValues.Count > 0)
            {
                resultArray = new string[extensionValues.Count];
                for (int i = 0; extensionValues.Count > i; i++)
                {
                   resultArray[i] = extensionValues[i];
                }
            }
            extensionValues = null;
            return resultArray;
        }


        /// <summary>
        /// Liest alle ausgewählten Extensions des Datenobjekts ohne Abrage eines extType
        /// </summary>
        public Hashtable GetDataItemExtensions(DataItemId dataItemId)
        {
            return this.GetDataItemExtensions(dataItemId, (Type)null);
        }
        /// <summary>
        /// Works like the one-argument Hashtable overload but takes a caller-chosen additional id
        /// and applies no enum filter.
        /// </summary>
        public Hashtable _GetDataItemExtensions(DataItemId dataItemId, DataItemId additionalId)
        {
            return this.GetDataItemExtensions(dataItemId, (Type)null, additionalId);
        }

        /// <summary>
        /// Liest alle ausgewählten Extensions des Datenobjekts
        /// </summary>
        public Hashtable GetDataItemExtensions(DataItemId dataItemId, Type extType)
        {
            return this.GetDataItemExtensions(dataItemId, extType, 0);
        }
        /// <summary>
        /// Reads the rows for the data item with extension id parameter 0. Consecutive rows that
        /// share an ExtensionId are grouped into one string array per key. When extType is given, a
        /// row is kept only if its ExtensionId equals the Id of one of the ListOfValues from
        /// EnumHelper.SplitEnum; with null, every row is kept. Returns null when no row is
        /// accepted.
        /// </summary>
        public Hashtable GetDataItemExtensions(DataItemId dataItemId, Type extType, DataItemId additionalId)
        {
            ArrayList enumAlElements = null;
            if (extType != null)
            {
                enumAlElements = EnumHelper.SplitEnum(extType);
            }

           ExtensionId extensionIdLast = 0;
            Hashtable extensionList = null;
            List<string> extensionValues = new List<string>();
            string[] resultArray = null;

            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCGetDataItemExtensions");
            dbProvider.AddParameter("@DataItemId", DbType.Int32, 4, dataItemId);
            dbProvider.AddParameter("@ExtensionId", DbType.Int32, 4, 0);
            dbProvider.AddParameter("@AdditionalId", DbType.Int32, 4, additionalId);
            dbProvider.ExecuteReader();

            while (dbProvider.ReadNextRow())
            {
                ExtensionId extensionId = (ExtensionId)dbProvider.GetInt32FromReader("ExtensionId");
                bool extensionIdAccepted = false;
                if (extType != null)
                {
                    foreach (ListOfValues listOfValue in enumAlElements)
                    {
                        if (listOfValue.Id == (int)extensionId)
                        {
                            extensionIdAccepted = true;
                        }
                    }
                }
                else
                {
                    extensionIdAccepted = true;
                }
                if (extensionIdAccepted)
                {

                    // A new group starts when the id changes or when nothing has been collected
                    // yet. The second test lets a first row with ExtensionId 0, which equals the
                    // initial extensionIdLast, still open a group and create the table. Example:
                    // rows (5,a), (5,b), (7,c): a opens group 5, b is appended, and c stores [a,b]
                    // under 5 and starts group 7.
                    if (extensionIdLast != extensionId || extensionValues.Count == 0)
                    {
                        if (extensionValues.Count > 0)
                        {
                            resultArray = new string[extensionValues.Count];
                            for (int i = 0; i < extensionValues.Count; i++)
                            {
                                resultArray[i] = extensionValues[i];
                            }
                            // If a later run of rows repeats an id that is already stored, that
                            // run is dropped and the first array stays.
                            if (!extensionList.Contains(extensionIdLast))
                                extensionList.Add(extensionIdLast, resultArray);
                        }
                        extensionIdLast = extensionId;
                        extensionValues = new List<string>();

                        if (extensionList == null)
                            extensionList = new Hashtable();
                    }
                    extensionValues.Add(dbProvider.GetStringFromReader("ExtensionValue"));
                }
            }
            dbProvider.CloseConnection();
            
            // Stores the last open group, which the loop only writes when a different id follows;
            // in the example above this puts [c] under 7. When no row was accepted the list is
            // empty and extensionList stays null.
            if (extensionValues.Count > 0)
            {
                resultArray = new string[extensionValues.Count];
                for (int i = 0; i < extensionValues.Count; i++)
                {
                    resultArray[i] = extensionValues[i];
                }
                if (!extensionList.Contains(extensionIdLast))
                    extensionList.Add(extensionIdLast, resultArray);
            }
            extensionValues = null;
            enumAlElements = null;
            return extensionList;
        }

        /// <summary>
        /// Liest Objekte anhand einer bestimmten Erweiterung
        /// </summary>
        public List<DataItemId> GetDataItemsByExtensionValue(ExtensionId extensionId, string extensionValue)
        {
            return this.GetDataItemsByExtensionValue(extensionId, extensionValue, 0);
        }
        /// <summary>
        /// Returns the DataItemId of each matching row in reader order, or an empty list when
        /// nothing matches.
        /// </summary>
        public List<DataItemId> GetDataItemsByExtensionValue(ExtensionId extensionId, string extensionValue, DataItemId additionalId)
        {
            List<DataItemId> dataItems = new List<DataItemId>();

            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCGetDataItemsByExtensionValue");
            dbProvider.AddParameter("@ExtensionId", DbType.Int32, 4, extensionId);
            dbProvider.AddParameter("@AdditionalId", DbType.Int32, 4, additionalId);
            dbProvider.AddParameter("@ExtensionValue", DbType.String, 255, extensionValue);

            dbProvider.ExecuteReader();
            while (dbProvider.ReadNextRow())
                dataItems.Add(dbProvider.GetInt32FromReader("DataItemId"));
            dbProvider.CloseConnection();
            return dataItems;
        }

        /// <summary>
        /// Static lookup that maps each data item with the given extension and additional id to its
        /// value, keeping only the text after the last semicolon.
        /// </summary>
        public static Dictionary<DataItemId, string> GetDataItemsAndExtensionValuesByExtensionValue(ExtensionId extensionId, DataItemId additionalId)
        {
            Dictionary<DataItemId, string> dataItems = new Dictionary<DataItemId, string>();

            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCGetDataItemsByExtensionId");
            dbProvider.AddParameter("@ExtensionId", DbType.Int32, 4, extensionId);
            dbProvider.AddParameter("@AdditionalId", DbType.Int32, 4, additionalId);

            dbProvider.ExecuteReader();
            string extensionValue;
            while (dbProvider.ReadNextRow())
            {
                extensionValue = dbProvider.GetStringFromReader("ExtensionValue");
                try
                {
                    // With no semicolon, LastIndexOf returns -1 and adding 1 gives 0, so the whole
                    // string is kept; "a;b;c" becomes "c". A null value throws here, the exception
                    // is swallowed, and null is stored for that item.
                    extensionValue = extensionValue.Substring(extensionValue.LastIndexOf(";") + 1);
                }
                catch (Exception)
                {
                }
                // A data item id returned twice keeps its first value.
                DataItemId dataItemId = dbProvider.GetInt32FromReader("DataItemId");
                if (!dataItems.ContainsKey(dataItemId))
                    dataItems.Add(dataItemId,
                                  extensionValue);
            }
            dbProvider.CloseConnection();
            return dataItems;
        }
    }
}
