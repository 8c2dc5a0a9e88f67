/*
 * Contract for a database access object. It holds one connection, an optional transaction, a
 * current command with its parameters, and the reader or DataSet that the command produces.
 * Members are grouped by these stages, followed by settings for error handling, logging and the
 * last-update user.
 */
using System;
using System.Data;
using prileno.CommonLib.ExceptionHandler;

namespace prileno.CommonLib.Provider.Database
{
	public interface IDbProvider
	{
		// Connection
		void OpenConnection		(string DbConnectString);
        /// <summary>
        /// The asynchronous variants return void, so their outcome has to come back through other
        /// members or handlers.
        /// </summary>
        void OpenConnectionAsynch(string DbConnectString);
		bool DataBaseOffline		{ get; set; }
		void ClearPoolForConnection();
		void ChangeDatabase		(string dbName);

		// Transaction	
		void BeginTransaction	(IsolationLevel IsoLevel);
		void CommitTransaction	();
		void RollbackTransaction();
		void CloseConnection	();
		
		// Commands
		void SetCommand			(string StoredProcedureName);
		void SetSqlCommand		(string sqlStatement);

		// Parameter
		void ClearAllParameters	();
		void ClearDataSet		();
		void AddParameter		(string ParameterName, DbType Type, int Length, object Value);
		void AddParameter		(string ParameterName, DbType Type, int Length, object Value, ParameterDirection Direction);
		void AddParameterLargeText(string ParameterName, string Value);
		void AddParameterLargeObject(string ParameterName, byte[] Value);
		void AddParamLastUpdateBy	();

		// Datahandling
        int						ExecuteNonQuery();
        void					ExecuteNonQueryAsynch();
        int						ExecuteNonQueryWithoutLog();
		void					ExecuteReader	();
		void					CloseReader		();
		DataSet					ExecuteDataSet	();
		DataSet					ExecuteDataSet	(string name);
		bool					ReadNextRow		();
		/// <summary>
		/// Reader accessors come in pairs: the int overload addresses a column by position and the
		/// string overload by field name.
		/// </summary>
		object					GetFromReader	(int Index);
		object					GetFromReader	(string FieldName);
		object					GetOutputParameter	(string FieldName);
		int						GetInt32FromReader	(int Index);
		int						GetInt32FromReader	(string FieldName);
		string					GetStringFromReader	(int Index);
		string					GetStringFromReader	(string FieldName);
		bool					GetBooleanFromReader	(int Index);
		bool					GetBooleanFromReader	(string FieldName);
        System.DateTime GetDateTimeFromReader(int Index);
        System.DateTime GetDateTimeFromReader(string FieldName);
		bool					IsDBNull		(int Index);
		bool					IsDBNull		(string FieldName);
        /// <summary>
        /// Takes the same four strings as LogActionFunction, the delegate type that SetLogFunction
        /// accepts.
        /// </summary>
        void LogTransaction(string UserName, string CommandType, string CommandText, string Parameter);


		// Properties
		ErrorHandler			ErrorHandlerFunction { set; }
		string					DatabaseFullName{set;}
		void					SetExceptionMode(bool ThrowException);
		void					SetLogMode(bool on_off);
		void SetLogFunction(LogActionFunction logAction);
		void					SetParamLastUpdateBy(string userName);
		bool IsConnectionStringInitialized();
	}
}
