/*
 * Static helpers for ADO.NET data and strings: readers that turn DBNull cells into defaults, row
 * searches that skip deleted rows, length limits, reflection-based conversion of object lists into
 * a one-table DataSet, connection-string password rewriting and creating an instance of a type
 * named by string. The DataSet conversion runs in two steps: Create builds a table with one column
 * per given name, and Fill adds one row per object by reading the public properties of the same
 * names. TransformArrayListToDataSet chains the two steps.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Reflection;

namespace prileno.CommonLib.Helper
{
    /// <summary>
    /// Description of Helper.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Cuts text longer than size down to size characters, the last three being "...": size 10
        /// and a 12-character value give the first 7 characters plus "...". Null and DBNull read as
        /// empty. Truncation needs a size of at least 3, since a smaller size gives Substring a
        /// negative length and it throws.
        /// </summary>
        public static string GetMaxSizeString(object strIn, int size)
        {
            string retVal = string.Empty;
            if (strIn != DBNull.Value && strIn != null)
            {
                retVal = strIn.ToString();
            }
            if (retVal.Length > size)
            {
                retVal = retVal.Substring(0, size - 3);
                retVal += "...";
            }
            return retVal;
        }

        /// <summary>
        /// Same limit as GetMaxSizeString but a plain cut with no ellipsis, so a 12-character value
        /// with size 10 keeps exactly its first 10 characters.
        /// </summary>
        public static string _GetMaxSizeString(object strIn, int size)
        {
            string retVal = string.Empty;

            if (strIn != DBNull.Value && strIn != null)
            {
                retVal = strIn.ToString();
            }

            if (retVal.Length > size)
            {
                retVal = retVal.Substring(0, size);
            }

            return retVal;
        }


        /// <summary>
        /// DBNull gives 0; any other value is unboxed straight to int, so the column must hold
        /// Int32 values, and a long or decimal cell throws InvalidCastException.
        /// </summary>
        public static int GetIntFromDataRow(DataRow dr, string column)
        {
            if (dr[column] == DBNull.Value)
                return 0;
            return (int)dr[column];
        }

        /// <summary>
        /// Replace all null values in a coulum with zero
        /// </summary>
        /// <param name="dt">DataTable containing rows to be changed</param>
        /// <param name="column">Columnname to check for zero values to be changed</param>
        public static void SetNullToZero(DataTable dt, string column)
        {

            foreach (DataRow one in dt.Rows)
            {
                if (one[column] == DBNull.Value)
                    one[column] = 0;
            }
        }


        /// <summary>
        /// Inkrementiert die Index Zahl auf einen Datatable mit Deleted Rows im RowState
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public static int IncreaseRowCountWithDeleted(DataTable dt, int rowIndex)
        {

            // Maps a position counted over rows that are not deleted to a raw index in dt.Rows.
            // Each deleted row met before the first live row at or after raw position rowIndex
            // shifts the result by one. Example: rows A, deleted, B, C with rowIndex 1 pass A,
            // count the deleted row (rowIndex becomes 2), stop at B and return 2.
            int cur = rowIndex;

            // last keeps the index of the latest live row seen; it is returned when the shifted
            // index runs past the table, and it stays -1 if every row is deleted.
            int last = -1;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];

                if (dr.RowState != DataRowState.Deleted)
                    last = i;

                {
                    if (dr.RowState == DataRowState.Deleted)
                        rowIndex++;


                    if (i >= cur && dr.RowState != DataRowState.Deleted)
                    {
                        break;
                    }
                }

            }
            if (rowIndex >= dt.Rows.Count)
                return last;

            return rowIndex;
        }

        /// <summary>
        /// The cast needs a string column; GetToStringFromDataRow below accepts any column type by
        /// calling ToString.
        /// </summary>
        public static string GetStringFromDataRow(DataRow dr, string column)
        {
            if (dr[column] == DBNull.Value)
                return string.Empty;
            return (string)dr[column];
        }

        public static string GetToStringFromDataRow(DataRow dr, string column)
        {
            if (dr[column] == DBNull.Value)
                return string.Empty;
            return dr[column].ToString();
        }

        /// <summary>
        /// The value goes through its string form, so bool cells or "True"/"False" text convert,
        /// while a numeric cell such as 1 gives "1", which Convert.ToBoolean rejects with
        /// FormatException.
        /// </summary>
        public static bool GetBooleanFromDataRow(DataRow dr, string column)
        {
            if (dr[column] == DBNull.Value)
                return false;
            return Convert.ToBoolean(dr[column].ToString());
        }

        public static object GetObjectFromDataRow(DataRow dr, string column)
        {
            if (dr[column] == DBNull.Value)
                return null;
            else
                return dr[column];
        }

        /// <summary>
        /// DBNull yields the current time, so a missing date cannot be told apart from one equal to
        /// the moment of the call.
        /// </summary>
        public static DateTime GetDateTimeFromDataRow(DataRow dr, string column)
        {
            if (dr[column] == DBNull.Value)
                return DateTime.Now;
            return (DateTime)dr[column];
        }

        // sucht in einer DataRowCollection nach DataRow mit column = id
        public static int GetIndexFromDataSetById(DataRowCollection drc, string column, int id)
        {
            // Deleted and detached rows are skipped because reading the fields of a deleted row
            // throws. The first live row whose column converts to id wins, and -1 means no match.
            // The returned index is raw, so it counts skipped rows too.
            for (int i = 0; i < drc.Count; i++)
            {
                if (drc[i].RowState != DataRowState.Deleted && drc[i].RowState != DataRowState.Detached)
                    if (Convert.ToInt32(drc[i][column]) == id)
                        return i;
            }
            return -1;
        }

        /// <summary>
        /// Same search, but both columns must match their ids.
        /// </summary>
        public static int GetIndexFromDataSetById(DataRowCollection drc, string column1, int id1, string column2, int id2)
        {
            for (int i = 0; i < drc.Count; i++)
            {
                if (drc[i].RowState != DataRowState.Deleted && drc[i].RowState != DataRowState.Detached)
                    if (Convert.ToInt32(drc[i][column1]) == id1 && Convert.ToInt32(drc[i][column2]) == id2)
                        return i;
            }
            return -1;
        }

        /// <summary>
        /// Upper-cases each entry in place and returns the same instance, so the caller's
        /// collection is changed as well.
        /// </summary>
        public static System.Collections.Specialized.StringCollection StringCollectionToUpper(System.Collections.Specialized.StringCollection inStrColl)
        {
            for (int i = 0; i < inStrColl.Count; i++)
            {
                inStrColl[i] = inStrColl[i].ToUpper();
            }
            return inStrColl;
        }

        public static void TraceWriter(string info)
        {
            DateTime now = DateTime.Now;
            // Milliseconds are appended without zero padding, so 5 ms shows as ".5" and 50 ms as
            // ".50".
            Trace.WriteLine(now.ToLongTimeString() + "."
                            + now.Millisecond + " " + info);
        }

        public static DataSet TransformArrayListToDataSetCreate(string[] columnNames)
        {
            DataSet retVal = new DataSet();
            // The DataSet holds a single table. Columns.Add with only a name creates string-typed
            // columns, and both Fill overloads write to Tables[0].
            DataTable dt = new DataTable();
            retVal.Tables.Add(dt);
            foreach (string colName in columnNames)
            {
                dt.Columns.Add(colName);
            }
            return retVal;


        }

        public static void TransformArrayListToDataSetFill(DataSet ds, ArrayList al, string[] columnNames)
        {
            foreach (Object io in al)
            {
                DataRow row = ds.Tables[0].NewRow();
                try
                {
                    foreach (string colName in columnNames)
                    {
                        // The property is looked up for each object and each column, so the list
                        // may mix types. Column names must match public property names exactly; a
                        // column with no such property gets an empty string.
                        PropertyInfo pi = io.GetType().GetProperty(colName);
                        if (pi != null)
                        {
                            row[colName] = pi.GetValue(io, null);
                        }
                        else
                        {
                            row[colName] = string.Empty;
                        }
                    }
                    // A row is added only after all its columns are set, so a failing object
                    // leaves no partial row, while rows from earlier objects stay in the table.
                    ds.Tables[0].Rows.Add(row);

                }
                catch (Exception ex)
                {
                    // The exception's Source is replaced with text that names the DataSet before
                    // the exception is rethrown.
                    ex.Source = "Transform ArrayList to DataSet " + ds.ToString();

                    throw ex;
                }
            }
        }

        /// <summary>
        /// Same body as the ArrayList overload, but it accepts any IList. An argument typed as
        /// ArrayList binds to the ArrayList overload.
        /// </summary>
        public static void TransformArrayListToDataSetFill(DataSet ds, IList al, string[] columnNames)
        {
            foreach (Object io in al)
            {
                DataRow row = ds.Tables[0].NewRow();
                try
                {
                    foreach (string colName in columnNames)
                    {
                        PropertyInfo pi = io.GetType().GetProperty(colName);
                        if (pi != null)
                        {
                            row[colName] = pi.GetValue(io, null);
                        }
                        else
                        {
                            row[colName] = string.Empty;
                        }
                    }
                    ds.Tables[0].Rows.Add(row);

                }
                catch (Exception ex)
                {
                    ex.Source = "Transform ArrayList to DataSet " + ds.ToString();

                    throw ex;
                }
            }
        }

        /// <summary>
        /// columnNames serve both as the column names and as the property names read from each
        /// object.
        /// </summary>
        public static DataSet TransformArrayListToDataSet(ArrayList al, string[] columnNames)
        {
            DataSet retVal = TransformArrayListToDataSetCreate(columnNames);
            TransformArrayListToDataSetFill(retVal, al, columnNames);

            return retVal;
        }

        public static DataSet TransformArrayListToDataSet(IList al, string[] columnNames)
        {
            DataSet retVal = TransformArrayListToDataSetCreate(columnNames);
            TransformArrayListToDataSetFill(retVal, al, columnNames);

            return retVal;
        }

        /// <summary>
        /// Rewrites only the first PWD or PASSWORD entry, with the key matched case-insensitively.
        /// A non-null replaceString replaces its value; otherwise the value goes through
        /// SecretKey.DecryptData or SecretKey.EncryptData, as decrypt selects. Example:
        /// "Server=x;Password=abc" with replaceString "***" gives "Server=x;Password=***". Without
        /// such an entry the string comes back unchanged.
        /// </summary>
        public static string ReplacePassword(string connectionString, string replaceString, bool decrypt)
        {
            string[] items = connectionString.Split(';');

            string pwdPart = null;
            string origPart = null;
            string newStr = null;
            foreach (string one in items)
            {
                // Splitting only at the first '=' keeps a value that itself contains '=' whole.
                string[] item = one.Split(new char[] { '=' }, 2);

                if (item.Length > 1)
                {
                    switch (item[0].ToUpper())
                    {
                        case "PWD":
                        case "PASSWORD":
                            // pwdPart is the text after "key=", e.g. "abc" from "Password=abc".
                            // The key prefix is kept below by cutting pwdPart.Length characters
                            // off the end of the entry.
                            pwdPart = one.Remove(0, item[0].Length + 1);
                            break;
                    }
                }

                if (pwdPart != null)
                {
                    origPart = one;
                    if (replaceString != null)
                        newStr = one.Substring(0, one.Length - pwdPart.Length) + replaceString;
                    else if (decrypt)
                        newStr = one.Substring(0, one.Length - pwdPart.Length) + SecretKey.DecryptData(pwdPart);
                    else
                        newStr = one.Substring(0, one.Length - pwdPart.Length) + SecretKey.EncryptData(pwdPart);

                    break;
                }

            }

            if (newStr != null)
            {
                // String.Replace swaps every occurrence of the original entry text across the
                // whole string.
                return connectionString.Replace(origPart, newStr);
            }
            else
            {
                return connectionString;
            }
        }

        public static object LoadObjectFromAssemblyType(string assemblyString, string classString, Type type)
        {
            Assembly module;

            // An empty assemblyString looks the type up in the assembly that contains this code.
            if (assemblyString.Length > 0)
                module = Assembly.Load(assemblyString);
            else
                module = Assembly.GetExecutingAssembly();

            // throwOnError and ignoreCase are both true, so a missing type throws
            // TypeLoadException and the class name may differ in case.
            Type classType = module.GetType(classString, true, true);

            // CreateInstance needs a public parameterless constructor on the found type.
            return Activator.CreateInstance(classType);
        }

    }
}
