/*
 * Moves binary file contents between the database, disk and embedded resources. The database
 * helpers work the same way: set a stored procedure on the given provider, add parameters,
 * execute, then close the provider's connection. GetFileAndSave joins two of them by fetching
 * through the one-argument GetFile and writing the FileData column to a path. The two read helpers
 * load a whole stream into a byte array, and on failure they log to the event log and return null
 * instead of throwing.
 */
using System;
using prileno.CommonLib.Provider.Database;
using System.Data;
using System.IO;
using prileno.vCCCommonLib.Configuration;
using System.Diagnostics;
using System.Reflection;

namespace prileno.vCCCommonLib.Database
{
    public class FilesDb
    {

        public static DataSet GetFile(IDbProvider prov, FileTypes fileId)
        {
            prov.SetCommand("vCCGetFile");

            
            prov.AddParameter("@FileID", DbType.Int32, 4, (int)fileId);



            DataSet ds = prov.ExecuteDataSet();

            prov.CloseConnection();

            return ds;
        }



        public static DataSet GetFile(IDbProvider prov, FileTypes fileId,string filename)
        {
            prov.SetCommand("vCCGetFile");

            
            prov.AddParameter("@FileID", DbType.Int32, 4, (int)fileId);

            // The file name is sent with a declared size of 100.
            prov.AddParameter("@FileName", DbType.String, 100, filename);


            DataSet ds = prov.ExecuteDataSet();

            prov.CloseConnection();

            return ds;
        }

        /// <summary>
        /// Returns true once at least one row has been written. Any exception, including a result
        /// with no tables at Tables[0], is swallowed. In that case the current bResult is returned,
        /// which is still true if an earlier row was already written.
        /// </summary>
        public static bool GetFileAndSave(string fileName,int fileId)
        {
            bool bResult = false;

            try
            {
                DataSet dataSet = FilesDb.GetFile(GetDbProvider.GetProvider(), (FileTypes) fileId);

                // FileMode.Create throws on a read-only file, so the attributes are reset to
                // Normal before the file is overwritten.
                if (File.Exists(fileName))
                {
                    // These are flag tests, so a file with several attributes combined also has
                    // its read-only flag cleared.
                    if ((File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly || (File.GetAttributes(fileName) & FileAttributes.Archive) == FileAttributes.Archive)
                    {
                        File.SetAttributes(fileName, FileAttributes.Normal);
                    }
                }

                foreach (DataRow dr in dataSet.Tables[0].Rows)
                {
                    // Each row reopens the file with FileMode.Create, which truncates it. With two
                    // rows, only the second row's bytes remain on disk.
                    FileStream str = new FileStream(fileName, FileMode.Create);
                    BinaryWriter sw = new BinaryWriter(str);

                    // The cast throws if FileData is DBNull, and the catch below handles it.
                    byte[] buffer = (byte[])dr["FileData"];


                    sw.Write(buffer, 0, buffer.Length);

                    sw.Flush();
                    // Closing the BinaryWriter also closes the FileStream under it.
                    sw.Close();
                    bResult = true;
                }

                return bResult;

            }
            catch
            {
                return bResult;
            }

        }

        /// <summary>
        /// Reads the named manifest resource in full. An unknown name makes
        /// GetManifestResourceStream return null, and the BinaryReader constructor then throws.
        /// That error is logged and null is returned.
        /// </summary>
        public static byte[] ReadEmbeddedResource(Assembly ass, string embeddedName)
        {
            Stream stream = null;
            BinaryReader reader = null;
            byte[] resource = null;

            try
            {
                stream = ass.GetManifestResourceStream(embeddedName);
                reader = new BinaryReader(stream);

                // Convert.ToInt32 throws for streams longer than int.MaxValue bytes, which takes
                // the logged-null path.
                resource = reader.ReadBytes(Convert.ToInt32(stream.Length));
            }
            catch (Exception)
            {
                EventLog.WriteEntry("prileno", string.Format("Error reading embedded resource '{0}' from assembly '{1}'", embeddedName, ass.FullName));
            }
            finally
            {
                if (reader != null) { reader.Close(); }
                if (stream != null) { stream.Close(); }
            }

            return resource;
        }

        /// <summary>
        /// Same read-all pattern for a file on disk: a missing or unreadable file is logged and
        /// gives null.
        /// </summary>
        public static byte[] ReadFileResource(string fileName)
        {
            FileStream stream = null;
            BinaryReader reader = null;
            byte[] resource = null;

            try
            {
                stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                reader = new BinaryReader(stream);

                resource = reader.ReadBytes(Convert.ToInt32(stream.Length));
            }
            catch (Exception)
            {
                EventLog.WriteEntry("prileno", string.Format("Error reading file '{0}'", fileName));
            }
            finally
            {
                if (reader != null) { reader.Close(); }
                if (stream != null) { stream.Close(); }
            }

            return resource;
        }

        public static void SaveFile(IDbProvider prov, FileTypes fileId, string fileName, byte[] binaryData )
        {
            prov.SetCommand("vCCInsertFile");

            prov.AddParameter("@FileID", DbType.Int32, 4, (int)fileId);
            prov.AddParameter("@FileName", DbType.String, 100, fileName);
            // The binary parameter's size is the data length, so a null array throws here before
            // anything is executed.
            prov.AddParameter("@FileData", DbType.Binary, binaryData.Length, binaryData);

            prov.ExecuteNonQuery();

            prov.CloseConnection();
        }

    }
}
