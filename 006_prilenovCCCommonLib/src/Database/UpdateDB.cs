/*
 * Runs one SQL command through the given provider, closes the provider's connection afterwards and
 * returns the resulting DataSet.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

using prileno.CommonLib.Helper;
using prileno.CommonLib.Provider.Database;

namespace prileno.vCCCommonLib.Database
{
	public class UpdateDB
	{
		
		public static DataSet ExecuteSQL(IDbProvider prov, string sqlCommand)
		{
			prov.SetSqlCommand(sqlCommand);
			DataSet dsTemp = prov.ExecuteDataSet();
			prov.CloseConnection();
			return dsTemp;
		}
	}
}
