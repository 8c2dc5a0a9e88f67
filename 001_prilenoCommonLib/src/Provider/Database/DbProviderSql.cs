using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using prileno.CommonLib.ExceptionHandler;

namespace prileno.CommonLib.Provider.Database
{
	/// <summary>
	/// IDbProvider on SQL Server (System.Data.SqlClient). One connection, one current command with
	/// its parameters, one open reader and the last DataSet are held by the instance.
	/// Errors are thrown by default; SetExceptionMode(false) keeps them inside the provider, and
	/// the call then returns an empty result. An ErrorHandler set via ErrorHandlerFunction is
	/// called with every error first.
	/// </summary>
	public class DbProviderSql : IDbProvider
	{
		#region Private Member

		private const string PARAM_LAST_UPDATE_BY = "@LastUpdateBy";

		private string m_ConnectionString = String.Empty;
		private SqlConnection m_Connection;
		private SqlTransaction m_Transaction;
		private SqlCommand m_Command;
		private SqlDataReader m_Reader;
		private DataSet m_DataSet;

		private bool m_DataBaseOffline;
		private bool m_ThrowException = true;
		private ErrorHandler m_ErrorHandler;
		private string m_DatabaseFullName = String.Empty;
		private bool m_LogMode;
		private LogActionFunction m_LogFunction;
		private string m_LastUpdateBy = String.Empty;

		#endregion

		#region Constructor

		public DbProviderSql()
		{
		}

		/// <param name="connectionString">Connection string used by OpenConnection and for reopening</param>
		public DbProviderSql(string connectionString)
		{
			m_ConnectionString = connectionString;
		}

		#endregion

		#region Connection

		public void OpenConnection(string DbConnectString)
		{
			m_ConnectionString = DbConnectString;
			if (m_DataBaseOffline)
			{
				return;
			}

			try
			{
				CloseConnection();
				m_Connection = new SqlConnection(m_ConnectionString);
				m_Connection.Open();
			}
			catch (Exception ex)
			{
				if (!HandleError(ex, "Error opening the database connection"))
					throw;
			}
		}

		/// <summary>
		/// Opens the connection with asynchronous processing, which ExecuteNonQueryAsynch needs.
		/// </summary>
		public void OpenConnectionAsynch(string DbConnectString)
		{
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(DbConnectString);
			builder.AsynchronousProcessing = true;
			OpenConnection(builder.ConnectionString);
		}

		/// <summary>
		/// While true, OpenConnection does not connect.
		/// </summary>
		public bool DataBaseOffline
		{
			get { return m_DataBaseOffline; }
			set { m_DataBaseOffline = value; }
		}

		public void ClearPoolForConnection()
		{
			if (m_Connection != null)
			{
				SqlConnection.ClearPool(m_Connection);
			}
		}

		public void ChangeDatabase(string dbName)
		{
			try
			{
				GetOpenConnection().ChangeDatabase(dbName);
			}
			catch (Exception ex)
			{
				if (!HandleError(ex, "Error changing the database to " + dbName))
					throw;
			}
		}

		/// <summary>
		/// Closes an open reader and the connection. Parameters of the last command stay readable.
		/// </summary>
		public void CloseConnection()
		{
			CloseReader();
			if (m_Connection != null)
			{
				m_Connection.Close();
			}
			m_Transaction = null;
		}

		public bool IsConnectionStringInitialized()
		{
			return !String.IsNullOrEmpty(m_ConnectionString);
		}

		#endregion

		#region Transaction

		public void BeginTransaction(IsolationLevel IsoLevel)
		{
			try
			{
				m_Transaction = GetOpenConnection().BeginTransaction(IsoLevel);
			}
			catch (Exception ex)
			{
				if (!HandleError(ex, "Error beginning a transaction"))
					throw;
			}
		}

		public void CommitTransaction()
		{
			try
			{
				m_Transaction.Commit();
				m_Transaction = null;
			}
			catch (Exception ex)
			{
				if (!HandleError(ex, "Error committing the transaction"))
					throw;
			}
		}

		public void RollbackTransaction()
		{
			try
			{
				m_Transaction.Rollback();
				m_Transaction = null;
			}
			catch (Exception ex)
			{
				if (!HandleError(ex, "Error rolling back the transaction"))
					throw;
			}
		}

		#endregion

		#region Commands and parameters

		/// <summary>
		/// A new stored procedure command without parameters.
		/// </summary>
		public void SetCommand(string StoredProcedureName)
		{
			CreateCommand(StoredProcedureName, CommandType.StoredProcedure);
		}

		/// <summary>
		/// A new plain SQL command without parameters.
		/// </summary>
		public void SetSqlCommand(string sqlStatement)
		{
			CreateCommand(sqlStatement, CommandType.Text);
		}

		public void ClearAllParameters()
		{
			if (m_Command != null)
			{
				m_Command.Parameters.Clear();
			}
		}

		public void ClearDataSet()
		{
			if (m_DataSet != null)
			{
				m_DataSet.Dispose();
				m_DataSet = null;
			}
		}

		public void AddParameter(string ParameterName, DbType Type, int Length, object Value)
		{
			AddParameter(ParameterName, Type, Length, Value, ParameterDirection.Input);
		}

		/// <summary>
		/// A null value is sent as DBNull.
		/// </summary>
		public void AddParameter(string ParameterName, DbType Type, int Length, object Value, ParameterDirection Direction)
		{
			SqlParameter parameter = new SqlParameter();
			parameter.ParameterName = ParameterName;
			parameter.DbType = Type;
			parameter.Size = Length;
			parameter.Direction = Direction;
			parameter.Value = Value ?? DBNull.Value;
			m_Command.Parameters.Add(parameter);
		}

		public void AddParameterLargeText(string ParameterName, string Value)
		{
			SqlParameter parameter = new SqlParameter(ParameterName, SqlDbType.NText);
			parameter.Value = (object)Value ?? DBNull.Value;
			m_Command.Parameters.Add(parameter);
		}

		public void AddParameterLargeObject(string ParameterName, byte[] Value)
		{
			SqlParameter parameter = new SqlParameter(ParameterName, SqlDbType.Image);
			parameter.Value = (object)Value ?? DBNull.Value;
			m_Command.Parameters.Add(parameter);
		}

		/// <summary>
		/// Adds @LastUpdateBy with the name given to SetParamLastUpdateBy.
		/// </summary>
		public void AddParamLastUpdateBy()
		{
			AddParameter(PARAM_LAST_UPDATE_BY, DbType.String, 255, m_LastUpdateBy);
		}

		public void SetParamLastUpdateBy(string userName)
		{
			m_LastUpdateBy = userName;
		}

		/// <summary>
		/// Value of an output parameter after the command has run; also after CloseConnection.
		/// </summary>
		public object GetOutputParameter(string FieldName)
		{
			return m_Command.Parameters[FieldName].Value;
		}

		#endregion

		#region Execution

		/// <returns>Number of rows affected, -1 after an error that was not thrown</returns>
		public int ExecuteNonQuery()
		{
			LogCurrentCommand();
			return ExecuteNonQueryWithoutLog();
		}

		public int ExecuteNonQueryWithoutLog()
		{
			try
			{
				PrepareExecute();
				return m_Command.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				if (!HandleError(ex, "Error executing " + CommandName))
					throw;
				return -1;
			}
		}

		/// <summary>
		/// Starts the command and returns; the end is awaited on a worker thread, where errors go
		/// to the error handler. Needs OpenConnectionAsynch.
		/// </summary>
		public void ExecuteNonQueryAsynch()
		{
			LogCurrentCommand();
			try
			{
				PrepareExecute();
				SqlCommand command = m_Command;
				command.BeginExecuteNonQuery(delegate(IAsyncResult result)
				{
					try
					{
						command.EndExecuteNonQuery(result);
					}
					catch (Exception ex)
					{
						if (m_ErrorHandler != null)
						{
							m_ErrorHandler.ThrowException(CustomExceptionType.Error, ex, "Error executing " + command.CommandText, ErrorDetails);
						}
					}
				}, null);
			}
			catch (Exception ex)
			{
				if (!HandleError(ex, "Error executing " + CommandName))
					throw;
			}
		}

		/// <summary>
		/// Opens a reader on the current command; a reader still open is closed first.
		/// </summary>
		public void ExecuteReader()
		{
			LogCurrentCommand();
			try
			{
				CloseReader();
				PrepareExecute();
				m_Reader = m_Command.ExecuteReader();
			}
			catch (Exception ex)
			{
				if (!HandleError(ex, "Error executing " + CommandName))
					throw;
			}
		}

		public void CloseReader()
		{
			if (m_Reader != null)
			{
				m_Reader.Close();
				m_Reader = null;
			}
		}

		public DataSet ExecuteDataSet()
		{
			return ExecuteDataSet("NewDataSet");
		}

		/// <returns>The filled DataSet (kept until ClearDataSet), null after an error that was not thrown</returns>
		public DataSet ExecuteDataSet(string name)
		{
			LogCurrentCommand();
			try
			{
				PrepareExecute();
				ClearDataSet();
				m_DataSet = new DataSet(name);
				using (SqlDataAdapter adapter = new SqlDataAdapter(m_Command))
				{
					adapter.Fill(m_DataSet);
				}
				return m_DataSet;
			}
			catch (Exception ex)
			{
				if (!HandleError(ex, "Error executing " + CommandName))
					throw;
				return null;
			}
		}

		#endregion

		#region Reader access

		/// <returns>false at the end of the rows or without an open reader</returns>
		public bool ReadNextRow()
		{
			if (m_Reader == null)
				return false;

			try
			{
				return m_Reader.Read();
			}
			catch (Exception ex)
			{
				if (!HandleError(ex, "Error reading from " + CommandName))
					throw;
				return false;
			}
		}

		public object GetFromReader(int Index)
		{
			return m_Reader[Index];
		}

		public object GetFromReader(string FieldName)
		{
			return m_Reader[FieldName];
		}

		/// <summary>
		/// The typed getters give 0, String.Empty, false or DateTime.MinValue for DBNull.
		/// </summary>
		public int GetInt32FromReader(int Index)
		{
			return ToInt32(GetFromReader(Index));
		}

		public int GetInt32FromReader(string FieldName)
		{
			return ToInt32(GetFromReader(FieldName));
		}

		public string GetStringFromReader(int Index)
		{
			return ToString(GetFromReader(Index));
		}

		public string GetStringFromReader(string FieldName)
		{
			return ToString(GetFromReader(FieldName));
		}

		public bool GetBooleanFromReader(int Index)
		{
			return ToBoolean(GetFromReader(Index));
		}

		public bool GetBooleanFromReader(string FieldName)
		{
			return ToBoolean(GetFromReader(FieldName));
		}

		public DateTime GetDateTimeFromReader(int Index)
		{
			return ToDateTime(GetFromReader(Index));
		}

		public DateTime GetDateTimeFromReader(string FieldName)
		{
			return ToDateTime(GetFromReader(FieldName));
		}

		public bool IsDBNull(int Index)
		{
			return m_Reader.IsDBNull(Index);
		}

		public bool IsDBNull(string FieldName)
		{
			return m_Reader.IsDBNull(m_Reader.GetOrdinal(FieldName));
		}

		#endregion

		#region Logging and settings

		/// <summary>
		/// Passes a command to the log function while logging is on.
		/// </summary>
		public void LogTransaction(string UserName, string CommandType, string CommandText, string Parameter)
		{
			if (m_LogMode && m_LogFunction != null)
			{
				m_LogFunction(UserName, CommandType, CommandText, Parameter);
			}
		}

		public void SetLogMode(bool on_off)
		{
			m_LogMode = on_off;
		}

		public void SetLogFunction(LogActionFunction logAction)
		{
			m_LogFunction = logAction;
		}

		public ErrorHandler ErrorHandlerFunction
		{
			set { m_ErrorHandler = value; }
		}

		/// <summary>
		/// Name of the database, given in the details of errors
		/// </summary>
		public string DatabaseFullName
		{
			set { m_DatabaseFullName = value; }
		}

		/// <param name="ThrowException">true: errors are thrown; false: the call returns an empty result</param>
		public void SetExceptionMode(bool ThrowException)
		{
			m_ThrowException = ThrowException;
		}

		#endregion

		#region Private Methods

		private SqlConnection GetOpenConnection()
		{
			if (m_Connection == null)
			{
				m_Connection = new SqlConnection(m_ConnectionString);
			}
			if (m_Connection.State == ConnectionState.Closed)
			{
				m_Connection.Open();
			}
			return m_Connection;
		}

		private void CreateCommand(string commandText, CommandType commandType)
		{
			CloseReader();
			m_Command = new SqlCommand(commandText);
			m_Command.CommandType = commandType;
		}

		/// <summary>
		/// Binds the current command to the connection, reopened if it was closed, and to the
		/// running transaction.
		/// </summary>
		private void PrepareExecute()
		{
			m_Command.Connection = GetOpenConnection();
			m_Command.Transaction = m_Transaction;
		}

		private string CommandName
		{
			get { return m_Command == null ? String.Empty : m_Command.CommandText; }
		}

		private string ErrorDetails
		{
			get { return "Database: " + m_DatabaseFullName + Environment.NewLine + "Command: " + CommandName; }
		}

		/// <summary>
		/// Hands the error to the error handler (which may throw its own exception).
		/// </summary>
		/// <returns>true when the error stays inside the provider</returns>
		private bool HandleError(Exception ex, string title)
		{
			if (m_ErrorHandler != null)
			{
				m_ErrorHandler.ThrowException(CustomExceptionType.Error, ex, title, ErrorDetails);
			}
			return !m_ThrowException;
		}

		private void LogCurrentCommand()
		{
			if (!m_LogMode || m_Command == null)
			{
				return;
			}

			StringBuilder parameters = new StringBuilder();
			foreach (SqlParameter parameter in m_Command.Parameters)
			{
				parameters.Append(parameter.ParameterName + "=" + Convert.ToString(parameter.Value) + "; ");
			}
			LogTransaction(m_LastUpdateBy, m_Command.CommandType.ToString(), m_Command.CommandText, parameters.ToString());
		}

		private static int ToInt32(object value)
		{
			return value == DBNull.Value ? 0 : Convert.ToInt32(value);
		}

		private static string ToString(object value)
		{
			return value == DBNull.Value ? String.Empty : Convert.ToString(value);
		}

		private static bool ToBoolean(object value)
		{
			return value == DBNull.Value ? false : Convert.ToBoolean(value);
		}

		private static DateTime ToDateTime(object value)
		{
			return value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(value);
		}

		#endregion
	}
}
