/*
 * Runs SQL installation scripts against SQL Server, reading them as embedded resources of an
 * assembly loaded at construction; it can also drop a database, test a connection or run single
 * statements. Callers first set the server, the authentication, the database name and the text
 * replacements, and GetStandardInstallHelper fills these from a connection string.
 * ExecuteDbScripts opens the one shared SqlConnection and switches to master or to the target
 * database. ParseSQLString then splits each script into GO batches, applies the replacements and
 * passes each batch to ExecuteSql. When ExecuteSql, ExecuteSqlSelect or DeleteDatabase fails, an
 * error dialog lets the user abort, retry or move on; in silent installation the error is rethrown
 * instead.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Text;
using prileno.vCCCommonLib.ExceptionHandler;
using System.Windows.Forms;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Dialogs;
using System.Diagnostics;

namespace prileno.vCCCommonLib.Database
{
    /// <summary>
    /// Installationshelfer.
    /// </summary>
    public class InstallDb : IDisposable
    {
        /// <summary>
        /// Name of the script being run, shown in the error dialog and written to the event log by
        /// ExecuteDbScripts.
        /// </summary>
        private string m_lastUsedFile = string.Empty;
        /// <summary>
        /// Last trimmed batch passed to ExecuteSql or ExecuteSqlSelect, kept so ExecuteDbScripts
        /// can log the statement that failed.
        /// </summary>
        private string m_lastParsedString = string.Empty;
        /// <summary>
        /// Database name handed in with that batch; it is empty when batches run in whichever
        /// database the connection is already using.
        /// </summary>
        private string m_LastUsedDatabase = string.Empty;
        public static string LicenseInstallString = string.Empty;
        public static bool LicenseInstallEvalKey = false;
        /// <summary>
        /// GetStandardInstallHelper encodes this to Base64 from its Encoding.Default bytes as the
        /// %DBACCPWDB64% replacement.
        /// </summary>
        public static string InstallAccessPassword = string.Empty;

        /// <summary>
        /// One connection is shared by all methods, and each method opens and closes it itself, so
        /// calls must not overlap: Open on an already open SqlConnection throws.
        /// </summary>
        private SqlConnection m_ConnData = null;
        /// <summary>
        /// While this is empty, the ConnectionString getter builds it from the stored server and
        /// login fields.
        /// </summary>
        string myConnectionString = "";
        /// <summary>
        /// When true, ParseSQLString drops every batch that contains a GRANT EXECUTE or a GRANT
        /// SELECT.
        /// </summary>
        private bool m_ReplaceGrantStatements;
        public bool ReplaceGrantStatements
        {
            get { return m_ReplaceGrantStatements; }
            set { m_ReplaceGrantStatements = value; }
        }
        /// <summary>
        /// Assemblierungsname
        /// </summary>
        private Assembly m_Assembly = null;

        /// <summary>
        /// Maps the text to search for in script lines to its replacement; keys are matched one
        /// line at a time, so a key never matches across a line break.
        /// </summary>
        private System.Collections.Hashtable m_Replaces = new System.Collections.Hashtable();

        /// <summary>
        /// Command timeout in seconds for every statement; SetCommandTimeout changes it, and 0 lets
        /// SqlCommand wait without limit.
        /// </summary>
        private int m_commTimeout = 300;
        /// <summary>
        /// When true, SQL errors are rethrown instead of opening the retry dialog.
        /// </summary>
        private bool m_SilentInstallation = false;
        private string m_RootNamespace = string.Empty;
        /// <summary>
        /// Authentication mode: only the value "1" selects integrated security, and any other value
        /// selects a SQL login.
        /// </summary>
        private string m_DbAuth = string.Empty;
        private string m_DbServer = string.Empty;
        private string m_DbUser = string.Empty;
        private string m_DbPwd = string.Empty;
        private string m_DbName = string.Empty;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public InstallDb(string assemblyName, string rootNamespace, bool silentInstallation)
        {
            this.m_SilentInstallation = silentInstallation;
            // Assembly.LoadFrom throws if the file cannot be loaded, so construction fails instead
            // of leaving m_Assembly null.
            this.m_Assembly = Assembly.LoadFrom(assemblyName);
            this.m_RootNamespace = rootNamespace;
        }

        /// <summary>
        /// Builds a helper whose replacements fill script placeholders with the server, the
        /// database, the access user, the machine name, the current Windows user and the encoded
        /// access password.
        /// </summary>
        public static InstallDb GetStandardInstallHelper(string assemblyName, string rootNamespace, 
            bool silentInstallation, string accessUser, string connectionString)
        {
            InstallDb installHelper = new InstallDb(assemblyName, rootNamespace, silentInstallation);
         
            EnvironmentParams envParams = new EnvironmentParams();
            // Server, database and integrated security are read from the given connection string;
            // integrated security turns grant removal on.
            envParams.GetPropertiesFromConnectionString(connectionString);
            installHelper.ReplaceGrantStatements = envParams.Integrated;
            installHelper.ConnectionString = connectionString;
            installHelper.SetDbName(envParams.Database);
            installHelper.SetDbServerVariable(envParams.SQLServer);

            // SetReplaceVariable uses Hashtable.Add, so none of these keys can be added to this
            // helper again unless ClearReplaceVariables runs first.
            installHelper.SetReplaceVariable("%DBSERVER%", envParams.SQLServer);
            installHelper.SetReplaceVariable("%DATABASENAME%", envParams.Database);
            installHelper.SetReplaceVariable("%DBVCCUSR%", accessUser);
            // These values carry their own single quotes so the key becomes a string literal in
            // the script; on a machine named PC01 the key is replaced by 'PC01'.
            installHelper.SetReplaceVariable("@InstallWorkstation", "'" + Environment.MachineName + "'");
            installHelper.SetReplaceVariable("@LastUpdateByForContent", "'" + Environment.UserDomainName + "\\" + Environment.UserName + "'");

            // Encoding.Default makes the encoded bytes depend on the system's ANSI code page.
            installHelper.SetReplaceVariable("%DBACCPWDB64%", Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(
                     InstallAccessPassword)));


            return installHelper;

        }

        /// <summary>
        /// Pass "1" for integrated security; GenerateConnectionString treats any other value as a
        /// SQL login.
        /// </summary>
        public void SetDbAuthVariable(string dbAuthName)
        {
            this.m_DbAuth = dbAuthName;
        }
        /// <summary>
        /// Same effect as SetDbName: both set the database that scripts switch to and that DropDb
        /// deletes.
        /// </summary>
        public void SetDbNameVariable(string dbName)
        {
            this.m_DbName = dbName;
        }

        public void SetDbServerVariable(string dbServerName)
        {
            this.m_DbServer = dbServerName;
        }

        public void SetDbUserVariable(string dbUserName)
        {
            this.m_DbUser = dbUserName;
        }

        public void SetDbPwdVariable(string dbPwdName)
        {
            this.m_DbPwd = dbPwdName;
        }
        public void SetDbName(string dbName)
        {
            this.m_DbName = dbName;
        }
        public void SetCommandTimeout(int timeout)
        {
            this.m_commTimeout = timeout;
        }

        /// <summary>
        /// Fügt eine Vermerkung in die Replacetabelle auf
        /// </summary>
        /// <param name="replaceKey">String welcher Ersetzt wird</param>
        /// <param name="replaceValue">String welcher eingefügt werden soll</param>
        public void SetReplaceVariable(string replaceKey, string replaceValue)
        {
            // Throws ArgumentException when replaceKey is already present, as Hashtable.Add does
            // for duplicate keys.
            this.m_Replaces.Add(replaceKey, replaceValue);
        }

        /// <summary>
        /// Löscht alle Variablen
        /// </summary>
        public void ClearReplaceVariables()
        {
            // Swaps in a new table, so later SetReplaceVariable calls may add the old keys again.
            this.m_Replaces = new System.Collections.Hashtable();
        }

        /// <summary>
        /// Installiert die Datenbank für den vCC.
        /// </summary>
        public void InstallSql(string[] fileNames)
        {
            // Runs every script in the target database.
            InstallSql(fileNames, true);
        }
        public void InstallSql(string[] fileNames, bool useDbName)
        {
            // Rebuilds ConnectionString from the stored fields first, which replaces any value set
            // through the ConnectionString property.
            GenerateConnectionString(this.m_DbAuth, this.m_DbServer, this.m_DbUser, this.m_DbPwd);
            ExecuteDbScripts(fileNames, useDbName);

        }

        /// <summary>
        /// Entfernt wieder die Datenbank wenn sie in Installation geschmissen wird
        /// </summary>
        public void DropDb()
        {
            // The connection object has to exist before DeleteDatabase, which sets its connection
            // string and opens it.
            GenerateConnectionString(this.m_DbAuth, this.m_DbServer, this.m_DbUser, this.m_DbPwd);
            if (m_ConnData == null)
                m_ConnData = new SqlConnection();
            DeleteDatabase(this.m_DbName);
        }

        /// <summary>
        /// Erstellt eine Verbindungszeichenfolge
        /// </summary>
        /// <param name="dbAuth">Authentifizierungsmodus</param>
        /// <param name="dbServer">DB-Server</param>
        /// <param name="dbUser">DB-Benutzer</param>
        /// <param name="dbPwd">Passwort</param>
        public void GenerateConnectionString(string dbAuth, string dbServer, string dbUser, string dbPwd)
        {
            // Both forms connect to master; the target database is reached later through
            // ChangeDatabase or USE. With dbAuth "1" and server SRV, the result begins "data
            // source=SRV; initial catalog=master; integrated security=SSPI".
            if (dbAuth == "1")
            {
                ConnectionString = string.Format("data source={0}; initial catalog=master; integrated security=SSPI; persist security info=False", dbServer);
            }
            else
            {
                ConnectionString = string.Format("data source={0}; initial catalog=master; user id={1}; Password={2}; persist security info=False", dbServer, dbUser, dbPwd);
            }
        }

        /// <summary>
        /// Erstellt die Verbindungszeichenfolge gemäß der intern gesetzten Werte
        /// </summary>
        private void GenerateConnectionStringByInternalVar()
        {
            GenerateConnectionString(this.m_DbAuth, this.m_DbServer, this.m_DbUser, this.m_DbPwd);
        }

        /// <summary>
        /// Die internal gesetzte Verbindungszeichenfolge
        /// </summary>
        public string ConnectionString
        {
            get
            {
                // The string is built lazily only while it is empty; once it is set or built,
                // changes to the stored fields take effect only through GenerateConnectionString.
                if (string.IsNullOrEmpty(myConnectionString))
                {
                    GenerateConnectionStringByInternalVar();
                }
                return myConnectionString;
            }
            set
            {
                myConnectionString = value;
            }
        }

        /// <summary>
        /// Überprüft ob die Verbindung zum SQL-Server hergestellt werden kann
        /// </summary>
        /// <returns>True wenn die Verbindung hergestellt werden kann</returns>
        public bool CheckConnection()
        {
            try
            {
                // The result is true only when Open succeeds; the finally block closes the
                // connection on both paths and swallows any close failure, so the result cannot
                // change.
                GenerateConnectionString(this.m_DbAuth, this.m_DbServer, this.m_DbUser, this.m_DbPwd);
                if (m_ConnData == null)
                    m_ConnData = new SqlConnection();


                m_ConnData.ConnectionString = ConnectionString;
                m_ConnData.Open();

            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                try
                {
                    m_ConnData.Close();
                }
                catch (Exception)
                {
                }
            }

            return true;
        }

        /// <summary>
        /// Parse und Ausführen der Sql
        /// </summary>
        protected void ParseSQLString(string name, string databaseName)
        {
            StreamReader sr;
            FileStream fs = null;
            if (this.m_Assembly != null)
            {
                // The resource name is the root namespace followed by the script name: with root
                // Setup.Sql. and name Create.sql it looks up Setup.Sql.Create.sql. A missing
                // resource yields null, and the StreamReader constructor then throws.
                Stream rSql = this.m_Assembly.GetManifestResourceStream(this.m_RootNamespace + name);
                sr = new StreamReader(rSql, Encoding.Default);
            }
            else
            {
                // Without an assembly, name is opened as a file path.
                fs = new System.IO.FileStream(name, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new StreamReader(fs, Encoding.Default);
            }
            string sql2 = "";
            string tmpSql;
            // Batches are split on lines that contain only GO, in any case and with surrounding
            // whitespace. Text after the last GO line runs as a last batch, as if a GO line
            // followed it.
            while ((tmpSql = sr.ReadLine() ?? (sql2.Trim().Length > 0 ? "GO" : null)) != null)
            {
                // A GO line ends the batch: the text rewrites below are applied to the whole
                // batch, and the batch is then run, or dropped if it holds grants.
                if (tmpSql.ToUpper().Trim() == "GO")
                {
                    // Rewrites sys.objects existence checks to the dbo.sysobjects form; Replace
                    // already changes every occurrence, so the loop ends after one pass.
                    while (sql2.IndexOf("SELECT * FROM sys.objects WHERE object_id = OBJECT_ID") >= 0)
                    {
                        sql2 = sql2.Replace("SELECT * FROM sys.objects WHERE object_id = OBJECT_ID", "select * from dbo.sysobjects where id = object_id");
                    }
                    // Removes the IGNORE_DUP_KEY option clause and leaves a space in its place.
                    while (sql2.IndexOf("WITH (IGNORE_DUP_KEY = OFF)") >= 0)
                    {
                        sql2 = sql2.Replace("WITH (IGNORE_DUP_KEY = OFF)", " ");
                    }
                    // Außerdem arbeitet SQL 7.0 mit der Option in Zukunft wohl ohne STATISTICS_NORECOMPUTE und ohne IGNORE_DUP_KEY
                    while (sql2.IndexOf("WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)") > 0)
                    {
                        sql2 = sql2.Replace("WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)", " ");
                    }

                    if (this.m_ReplaceGrantStatements)
                        if (sql2.ToLower().Replace(" ", string.Empty).IndexOf("grantexecute") >= 0 || sql2.ToLower().Replace(" ", string.Empty).IndexOf("grantselect") >= 0)
                        {
                            sql2 = string.Empty;
                            // Moves on to the next line without running the batch; sql2 is reset
                            // first so the dropped text does not carry into the next batch.
                            continue;
                        }

                    // The empty database name passed down from ExecuteDbScripts keeps the database
                    // the connection already uses.
                    ExecuteSql(databaseName, sql2);

                    sql2 = string.Empty;
                }
                else
                {
                    // Each key found in the line is replaced by its value; Hashtable order is
                    // unspecified, so if one value contains another key the result depends on that
                    // order.
                    foreach (string key in this.m_Replaces.Keys)
                    {
                        //Wenn es einen Ersetzen Eintrag gibt
                        if (tmpSql.IndexOf(key) >= 0)
                        {
                            tmpSql = tmpSql.Replace(key, (string)this.m_Replaces[key]);
                        }
                    }
                    // Neues SQL-Statement zusammenbauen
                    sql2 = sql2 + Environment.NewLine + tmpSql;
                }
            }

            if (null != fs) fs.Close();
        }

        /// <summary>
        /// Führt den gegebenen SQL-Code im nachhinein aus, ohne eine weitere Verbindung aufzumachen
        /// 
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="sql"></param>
        public void ExecuteSqlOnly(string databaseName, string sql)
        {
            // Rebuilds the connection string, opens the connection, runs one non-query statement
            // in databaseName through ExecuteSql and closes the connection.
            GenerateConnectionString(m_DbAuth, m_DbServer, m_DbUser, m_DbPwd);
            if (m_ConnData == null)
                m_ConnData = new SqlConnection();
            m_ConnData.ConnectionString = ConnectionString;
            m_ConnData.Open();
            this.ExecuteSql(databaseName, sql);
            m_ConnData.Close();
        }
        /// <summary>
        /// Uses ConnectionString as it stands instead of rebuilding it from the stored fields.
        /// </summary>
        public void ExecuteSqlOnly(string databaseName, string sql, bool useMsiParams)
        {
            if (m_ConnData == null)
                m_ConnData = new SqlConnection();
            m_ConnData.ConnectionString = ConnectionString;
            m_ConnData.Open();
            this.ExecuteSql(databaseName, sql);
            m_ConnData.Close();
        }

        /// <summary>
        /// Closedb
        /// </summary>
        public void CloseConnection()
        {
            // Requires that an earlier call has created the connection.
            m_ConnData.Close();
        }


        /// <summary>
        /// Führt den gegebenen SQL-Code im nachhinein aus, ohne eine weitere Verbindung aufzumachen
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataSet ExecuteSqlOnlySelect(string sql)
        {
            // Runs the query in m_DbName; the connection must already exist, created by an earlier
            // ExecuteSqlOnly, CheckConnection or script run.
            m_ConnData.ConnectionString = ConnectionString;
            m_ConnData.Open();
            DataSet ds = ExecuteSqlSelect(m_DbName, sql);
            m_ConnData.Close();
            return ds;
        }

        public void ExecuteSql(string databaseName, string sql)
        {
            // The trimmed text and the database are recorded before the statement runs, so the
            // event log can show them if it fails.
            sql = sql.Trim();
            m_lastParsedString = sql;
            m_LastUsedDatabase = databaseName;
            SqlCommand command = new SqlCommand(sql, this.m_ConnData);
            if (!string.IsNullOrEmpty(databaseName))
            {
                // ChangeDatabase needs an open connection, so callers open m_ConnData first.
                command.Connection.ChangeDatabase(databaseName);
            }

            // The loop repeats only while repeat is false. Dialog result 1 sets that and runs the
            // statement again; result 2 leaves repeat true and goes on past the failed statement;
            // result 0 rethrows. In silent mode every error is rethrown.
            bool repeat = true;
            do
            {
                try
                {
                    repeat = true;
                    command.CommandTimeout = this.m_commTimeout;
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    if (!this.m_SilentInstallation)
                    {
                        MySqlError mysqlError = new MySqlError(sql, e.Message, m_lastUsedFile);
                        mysqlError.BringToFront();
                        mysqlError.ShowDialog();
                        if (mysqlError.CloseWindow == 0)
                            throw e;

                        if (mysqlError.CloseWindow == 2)
                        {
                            repeat = true;
                        }

                        if (mysqlError.CloseWindow == 1)
                        {
                            repeat = false;
                        }
                    }                    
                    else
                        throw e;
                }
            } while (!repeat);

            if (command != null)
            {
                command.Dispose();
            }
        }

        /// <summary>
        /// Uses the same retry rules as ExecuteSql but returns the rows: a SqlDataAdapter fills a
        /// new DataSet.
        /// </summary>
        private DataSet ExecuteSqlSelect(string databaseName, string sql)
        {
            sql = sql.Trim();
            m_lastParsedString = sql;
            m_LastUsedDatabase = databaseName;
            DataSet dataSet = new DataSet();
            SqlDataAdapter dataAdapter = new SqlDataAdapter();
            SqlCommand command = new SqlCommand(sql, this.m_ConnData);
            if (!string.IsNullOrEmpty(databaseName))
            {
                command.Connection.ChangeDatabase(databaseName);
            }

            bool repeat = true;
            do
            {
                try
                {
                    repeat = true;
                    command.CommandTimeout = this.m_commTimeout;
                    dataAdapter.SelectCommand = command;
                    dataAdapter.Fill(dataSet);
                }
                catch (Exception e)
                {
                    // The error dialog is shown only when not installing silently.
                    if (!this.m_SilentInstallation)
                    {
                        MySqlError mysqlError = new MySqlError(sql, e.Message, m_lastUsedFile);
                        mysqlError.ShowDialog();
                        if (mysqlError.CloseWindow == 0)
                            throw e;

                        if (mysqlError.CloseWindow == 2)
                        {
                            repeat = true;
                        }

                        if (mysqlError.CloseWindow == 1)
                        {
                            repeat = false;
                        }
                    }
                    else
                        throw e;
                }
            } while (!repeat);
            return dataSet;
        }

        /// <summary>
        /// Löscht die Datenbank mit dem gegebenen Namen.
        /// </summary>
        /// <param name="databaseName">Datenbankename.</param>
        public void DeleteDatabase(string databaseName)
        {           
            SqlCommand command = null;
            bool repeat = true;
            do
            {
                try
                {
                    repeat = true;
                    // Each attempt opens the connection afresh and the inner finally closes it
                    // again, so a retry from the dialog can reopen it.
                    m_ConnData.ConnectionString = ConnectionString;
                    m_ConnData.Open();
                    command = new SqlCommand("USE master", m_ConnData);
                    try
                    {
                        command.CommandTimeout = this.m_commTimeout;
                        command.ExecuteNonQuery();
                        // The existence check takes the name as a parameter, but DROP DATABASE
                        // cannot, so the name is put in brackets with each ] doubled: my]db
                        // becomes [my]]db]. If the database does not exist, nothing is dropped and
                        // no error is raised.
                        command = new SqlCommand("IF EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = @databaseName) DROP DATABASE [" + (databaseName ?? string.Empty).Replace("]", "]]") + "]", m_ConnData);
                        command.Parameters.AddWithValue("@databaseName", databaseName ?? string.Empty);
                        command.ExecuteNonQuery();
                    }
                    finally
                    {
                        m_ConnData.Close();
                        command.Dispose();
                    }
                }
                catch (Exception e)
                {
                    // This text is shown when the failure came before any command existed, that is
                    // while the connection was being opened.
                    string cmd = "Open Sql Connection!";
                    if (command != null)
                        cmd = command.ToString();
                    if (!this.m_SilentInstallation)
                    {
                        MySqlError mysqlError = new MySqlError(cmd, e.Message, m_lastUsedFile);
                        mysqlError.ShowDialog();
                        if (mysqlError.CloseWindow == 0)
                            throw e;

                        if (mysqlError.CloseWindow == 2)
                        {
                            repeat = true;
                        }

                        if (mysqlError.CloseWindow == 1)
                        {
                            repeat = false;
                        }
                    }
                    else
                        throw e;
                }
            } while (!repeat);
        }

        /// <summary>
        /// Exekutiert alle SQL-Dateien anhand des Namensraumes von cwdUnify
        /// </summary>
        /// <param name="fileNames">Die im Namensraum von üblichen Dateien</param>
        /// <param name="useDb">Gibt an ob nur die master als Datenbank verwendet wird oder ob die aktualisierte Datenbank verwendet wird</param>
        public void ExecuteDbScripts(string[] fileNames, bool useDb)
        {
            // Leaves the connection pool untouched.
            ExecuteDbScripts(fileNames, useDb, false);
        }
        public void ExecuteDbScripts(string[] fileNames, bool useDb, bool clearConnectionPool)
        {
            SqlCommand command = null;
            try
            {
                if (m_ConnData == null)
                    m_ConnData = new SqlConnection();
                m_ConnData.ConnectionString = ConnectionString;
                bool repeatDb = false;
                // repeatDb becomes true once Open succeeds. Until then a Retry/Cancel box shows
                // the connection string, and Cancel rethrows the open error; the box appears in
                // silent mode as well.
                while (!repeatDb)
                {
                    try
                    {
                        m_ConnData.Open();
                        repeatDb = true;
                    }
                    catch (Exception e)
                    {
                        if (MessageBox.Show(null, string.Format(prileno.vCCCommonLib.Configuration.GetResources.Res("InstallDb.ConnectionOpen.Failed"), ConnectionString), prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.MessageBoxInformationTitle), MessageBoxButtons.RetryCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                            throw e;
                    }
                }
                // Batches run in master unless useDb switches each file to the target database.
                command = new SqlCommand("USE master", m_ConnData);
                try
                {
                    command.CommandTimeout = this.m_commTimeout;
                    command.ExecuteNonQuery();

                    foreach (string name in fileNames)
                    {
                        m_lastUsedFile = m_RootNamespace + name;
                        // Switching before each file undoes any USE left by the previous script;
                        // without useDb, the database a previous script switched to stays in
                        // effect.
                        if (useDb)
                            command.Connection.ChangeDatabase(this.m_DbName);

                        // An empty database name makes every batch run in whatever database the
                        // connection is currently using.
                        ParseSQLString(name, "");
                    }
                }
                catch (Exception e2)
                {
                    // Logs the file, database and batch that failed, then rethrows with the
                    // message only. The outer catch catches this too, so a script failure is
                    // logged twice and ends as the outer ApplicationException, with this one as
                    // its inner exception.
                    EventLog.WriteEntry("prileno", "File: " + this.m_lastUsedFile + ";  Database:" + this.m_LastUsedDatabase + ";  String: " + this.m_lastParsedString + e2.Message, EventLogEntryType.Error, 1);
                    throw new ApplicationException(e2.Message);
                }
                finally
                {
                    if (clearConnectionPool)
                    {
                        // ChangeDatabase needs the open connection, so it comes before Close;
                        // ClearPool, called after Close, drops pooled connections for this
                        // connection string.
                        m_ConnData.ChangeDatabase(this.m_DbName);
                    }
                    m_ConnData.Close();

                    if (clearConnectionPool)
                    {
                        SqlConnection.ClearPool(m_ConnData);
                    }             
                }
            }
            catch (Exception e2)
            {
                // Every failure, including a cancelled connection attempt, surfaces as an
                // ApplicationException naming m_DbName.
                EventLog.WriteEntry("prileno", "Error while creating the database: " + this.m_DbName + "\r\n" + e2.Message + "+\r\n" + e2.StackTrace, EventLogEntryType.Error, 1);
                throw new ApplicationException("Error while creating the database: " + this.m_DbName, e2);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
            }
        }

        /// <summary>
        /// Drops the assembly reference and closes the shared connection if one was created.
        /// </summary>
        public void Dispose()
        {
            if (this.m_Assembly != null)
            {
                this.m_Assembly = null;
            }
            if (m_ConnData != null)
            {
                m_ConnData.Close();
            }
        }
    }
}
