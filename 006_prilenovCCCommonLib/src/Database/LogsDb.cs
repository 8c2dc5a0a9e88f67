using System;
using System.Data;
using System.Collections.Generic;
using prileno.CommonLib.Provider.Database;
using prileno.vCCCommonLib.Configuration;

namespace prileno.vCCCommonLib.Database
{
    /// <summary>
    /// Contains the Methods to manipulate the Logs in the database
    /// </summary>
    public class LogsDb
    {
        /// <summary>
        /// The Types, a log can be
        /// </summary>
        public enum LogTypes
        {
            /// <summary>
            /// Identifier for an error log entrie
            /// </summary>
            ErrorLog=1,
            /// <summary>
            /// Identifier for a change log entrie
            /// </summary>
            ChangeLog=2,
            /// <summary>
            /// Identifier for a security log entrie
            /// </summary>
            SecurityLog=3
        }

        /// <summary>
        /// Deletes error, change or security logs from database.
        /// </summary>
        /// <param name="mode">Type of logs to delete</param>
        /// <param name="countDays">Delete all logs, which are not younger than this for days</param>
        /// <param name="dataItemId">Delete all logs, which are concerned to this object. Do not delete other objects</param>
        /// <param name="whereClause">WHERE clause (not evaluated)</param>
        public static void DeleteHistoryLogs(LogTypes mode, int countDays, int dataItemId, string whereClause) {
            // vCCDeleteHistoryLogs gets only mode, day count and item id. whereClause is not
            // passed to it.
            IDbProvider myDb = prileno.vCCCommonLib.Configuration.GetDbProvider.GetProvider();

            myDb.SetCommand("vCCDeleteHistoryLogs");
            // Mode is sent as its enum number (ErrorLog 1, ChangeLog 2, SecurityLog 3), so these
            // numbers must stay in step with the stored procedure.
            myDb.AddParameter("@Mode", System.Data.DbType.Int32, 4, (int)mode);
            myDb.AddParameter("@CountDays", System.Data.DbType.Int32, 4, countDays);
            myDb.AddParameter("@DataItemId", System.Data.DbType.Int32, 4, dataItemId);
            myDb.ExecuteNonQuery();
            myDb.CloseConnection();
        }

        /// <summary>
        /// Get all Errorlogs from the database
        /// </summary>
        /// <returns>a list of ErrorLogItems</returns>
        /// <param name="where">WHERE statement to specify the query</param>
        public static List<prileno.vCCCommonLib.Helper.ErrorLogItem> GetAllErrorLogs(string where)
        {
            List<prileno.vCCCommonLib.Helper.ErrorLogItem> returnValues = new List<prileno.vCCCommonLib.Helper.ErrorLogItem>();

            prileno.vCCCommonLib.Helper.ErrorLogItem newItem;

            IDbProvider myDb = prileno.vCCCommonLib.Configuration.GetDbProvider.GetProvider();
            myDb.SetCommand("vCCSelectAllErrorLogs");
            // The filter goes to the stored procedure as a String parameter declared with size
            // 300. The change log query declares 500.
            myDb.AddParameter("@Where", System.Data.DbType.String, 300, where);
            myDb.ExecuteReader();
            while (myDb.ReadNextRow()) {
                newItem = new prileno.vCCCommonLib.Helper.ErrorLogItem();
                newItem.ErrorId = myDb.GetInt32FromReader("ErrorId");
                newItem.ErrorTypeId = myDb.GetInt32FromReader("ErrorTypeId");
                newItem.ErrorCategory = myDb.GetStringFromReader("ErrorCategory");
                newItem.Title = myDb.GetStringFromReader("Title");
                newItem.Details = myDb.GetStringFromReader("Details");
                newItem.ExceptionMessage = myDb.GetStringFromReader("ExceptionMessage");
                newItem.ExceptionStack = myDb.GetStringFromReader("ExceptionStack");
                newItem.ExceptionType = myDb.GetStringFromReader("ExceptionType");
                newItem.UserName = myDb.GetStringFromReader("UserName");
                // The ServerName column fills Computer.
                newItem.Computer = myDb.GetStringFromReader("ServerName");
                // The table column is _InsertDate, with a leading underscore.
                newItem.InsertDate = myDb.GetDateTimeFromReader("_InsertDate");
                newItem.LastUpdateBy = myDb.GetStringFromReader("LastUpdateBy");
                returnValues.Add(newItem);
            }
            myDb.CloseConnection();
            return returnValues;
        }

        /// <summary>
        /// Get all Changelogs from the database
        /// </summary>
        /// <param name="where">WHERE statement to specify the query</param>
        /// <returns>a list of ChangeLogItems</returns>
        public static List<prileno.vCCCommonLib.Helper.ChangeLogItem> GetAllChangeLogs(string where)
        {
            List<prileno.vCCCommonLib.Helper.ChangeLogItem> returnValues = new List<prileno.vCCCommonLib.Helper.ChangeLogItem>();

            prileno.vCCCommonLib.Helper.ChangeLogItem newItem;

            IDbProvider myDb = prileno.vCCCommonLib.Configuration.GetDbProvider.GetProvider();
            myDb.SetCommand("vCCSelectAllChangeLogs");
            myDb.AddParameter("@Where", System.Data.DbType.String, 500, where);
            myDb.ExecuteReader();
            while (myDb.ReadNextRow()) {
                newItem = new prileno.vCCCommonLib.Helper.ChangeLogItem();
                newItem.Id=myDb.GetInt32FromReader("Id");
                newItem.DataItemName = myDb.GetStringFromReader("DataItemName");
                newItem.DataItemType = myDb.GetInt32FromReader("DataItemType");
                // The column names differ from the item names: ExternalId fills ExternalIdentifier
                // and ThemeType fills TopicType.
                newItem.ExternalIdentifier = myDb.GetStringFromReader("ExternalId");
                newItem.TopicType = myDb.GetInt32FromReader("ThemeType");
                newItem.ActionType = myDb.GetInt32FromReader("ActionType");
                newItem.ModuleType = myDb.GetInt32FromReader("ModuleType");
                newItem.ResourceId = myDb.GetStringFromReader("ResourceId");
                newItem.Parameter = myDb.GetStringFromReader("Parameter");
                newItem.Username = myDb.GetStringFromReader("Username");
                newItem.Workstation = myDb.GetStringFromReader("Workstation");
                newItem.InsertDate = myDb.GetDateTimeFromReader("_InsertDate");
                returnValues.Add(newItem);
            }
            myDb.CloseConnection();
            return returnValues;
        }

        /// <summary>
        /// Insert a changelog entry into the database
        /// </summary>
        /// <param name="item">a ChangeLogItem</param>
        public static void InsertChangeLog(prileno.vCCCommonLib.Helper.ChangeLogItem item)
        {
            // In offline mode, and in file mode below, the method returns without writing
            // anything.
            if (GetXmlConfiguration.OfflineMode)
            {
                return;
            }

            IDbProvider myDb = null;
            
            try {
                if (GetXmlConfiguration.FileMode)
                {
                    return;
                }
                myDb = prileno.vCCCommonLib.Configuration.GetDbProvider.GetProvider();
                myDb.SetCommand("vCCInsertChangeLog");
                myDb.AddParameter("@DataItemId", System.Data.DbType.Int32, 4, item.DataItemId);
                myDb.AddParameter("@DataItemName", System.Data.DbType.String, 255, item.DataItemName);
                myDb.AddParameter("@DataItemType", System.Data.DbType.Int32, 4, item.DataItemType);
                myDb.AddParameter("@ExternalId", System.Data.DbType.String, 100, item.ExternalIdentifier);
                myDb.AddParameter("@ThemeType", System.Data.DbType.Int32, 4, item.TopicType);
                myDb.AddParameter("@ModuleType", System.Data.DbType.Int32, 4, item.ModuleType);
                myDb.AddParameter("@ActionType", System.Data.DbType.Int32, 4, item.ActionType);
                myDb.AddParameter("@ResourceId", System.Data.DbType.String, 255, item.ResourceId);
                myDb.AddParameter("@Workstation", System.Data.DbType.String, 50, item.Workstation);
                // Parameter is sent as large text, so it has no declared size like the other
                // string parameters.
                myDb.AddParameterLargeText("@Parameter",item.Parameter);
                myDb.AddParameter("@Username", System.Data.DbType.String, 50, item.Username);
                myDb.ExecuteNonQuery();

                //finaly close connection
                myDb.CloseConnection();
            }

            catch (Exception ex) {
                // The error is logged only when a provider with a connection string exists.
                // Otherwise it is dropped and the caller never learns of it.
                if (myDb != null && myDb.IsConnectionStringInitialized()) {
                    prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(prileno.vCCCommonLib.ExceptionHandler.vCCExceptionType.Warning, ex,
                        prileno.vCCCommonLib.ExceptionHandler.vCCExceptionSource.vCC,
                        "Insert change log failed.", false);
                }
            }
        }

        /// <summary>
        /// Get all SecurityLogs from the database
        /// </summary>
        /// <param name="where">WHERE statement to specify the query</param>
        /// <returns>a list of SecurityLogItems</returns>
        public static List<prileno.vCCCommonLib.Helper.SecurityLogItem> GetAllSecurityLogs(string where)
        {
            List<prileno.vCCCommonLib.Helper.SecurityLogItem> returnValues = new List<prileno.vCCCommonLib.Helper.SecurityLogItem>();

            IDbProvider myDb = prileno.vCCCommonLib.Configuration.GetDbProvider.GetProvider();
            myDb.SetCommand("vCCSelectAllSecurityLogs");
            myDb.AddParameter("@Where", System.Data.DbType.String, 300, where);
            myDb.ExecuteReader();
            while (myDb.ReadNextRow())
                returnValues.Add(ReadSecurityLogDataFromReader(myDb));
            myDb.CloseConnection();
            return returnValues;
        }

        /// <summary>
        /// Support function to get a list of Securitylogs .
        /// Reads a line from the provider an creates a security item
        /// </summary>
        /// <param name="myDb">Provider positioned on the current row</param>
        /// <returns>a SecurityLogItem</returns>
        private static prileno.vCCCommonLib.Helper.SecurityLogItem ReadSecurityLogDataFromReader(IDbProvider myDb)
        {
            // Used by both GetAllSecurityLogs and GetConnectedUsers, so both procedures must
            // return Id, ActionType, _InsertDate, Computer, Username and Successfull.
            return new prileno.vCCCommonLib.Helper.SecurityLogItem()
            {
                Id = myDb.GetInt32FromReader("Id"),
                ActionType = myDb.GetInt32FromReader("ActionType"),
                InsertDate = myDb.GetDateTimeFromReader("_InsertDate"),
                Computername = myDb.GetStringFromReader("Computer"),
                Username = myDb.GetStringFromReader("Username"),
                Successfull = myDb.GetBooleanFromReader("Successfull")
            };
        }

        /// <summary>
        /// Insert a securitylog entry into the database
        /// </summary>
        /// <param name="user">username of user, who make this login</param>
        /// <param name="logAction">Action which is logged</param>
        /// <param name="successfull">Value indicating whether the action was successfull or not</param>
        public static void InsertSecurityLog(string user, prileno.vCCCommonLib.Helper.SecurityLogActions logAction, bool successfull)
        {
            // Unlike InsertChangeLog there is no file-mode check, so a write is still attempted.
            // Any failure is logged as a warning and not rethrown.
            if (GetXmlConfiguration.OfflineMode) {
                return;
            }
            try {
                IDbProvider myDb = prileno.vCCCommonLib.Configuration.GetDbProvider.GetProvider();
                myDb.SetCommand("vCCInsertSecurityLog");
                myDb.AddParameter("@Username", System.Data.DbType.String, 100, user);
                // Computer is always this machine's name and is not chosen by the caller.
                myDb.AddParameter("@Computer", System.Data.DbType.String, 255, Environment.MachineName);
                // The enum value is sent as a 4-byte Int32, so its numbers must match what the
                // table stores.
                myDb.AddParameter("@ActionType", System.Data.DbType.Int32, 4, logAction);
                myDb.AddParameter("@Successfull", System.Data.DbType.Boolean, 1, successfull);
                myDb.ExecuteNonQuery();

                //finally close connection
                myDb.CloseConnection();
            }
            catch (Exception ex)
            {
                prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(prileno.vCCCommonLib.ExceptionHandler.vCCExceptionType.Warning, ex,
                    prileno.vCCCommonLib.ExceptionHandler.vCCExceptionSource.vCC,
                    "Insert security log failed.", false);
            }
        }

        /// <summary>
        /// Get a list of users connected on database.
        /// This is not precise, because it exists one sqlserver cann have more
        /// than one user/password. So it's not possible to know all clients logged in windows as user "user"
        /// </summary>
        /// <returns>a list of securitylogitems containing user/computerinformations</returns>
        public static List<prileno.vCCCommonLib.Helper.SecurityLogItem> GetConnectedUsers() {
            List<prileno.vCCCommonLib.Helper.SecurityLogItem> returnValues = new List<prileno.vCCCommonLib.Helper.SecurityLogItem>();
            IDbProvider myDb = prileno.vCCCommonLib.Configuration.GetDbProvider.GetProvider();
            myDb.SetCommand("vCCSelectConnectedUsers");
            // No filter is sent. Each row is read with the security log mapping.
            myDb.ExecuteReader();
            while (myDb.ReadNextRow())
                returnValues.Add(ReadSecurityLogDataFromReader(myDb));
            myDb.CloseConnection();
            return returnValues;
        }
    }
}
