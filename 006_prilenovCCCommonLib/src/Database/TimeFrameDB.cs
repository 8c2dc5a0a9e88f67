/*
 * Static helpers that run named database commands through an IDbProvider supplied by the caller.
 * They read time frame templates and time frame rows, look up a time frame id, replace per-weekday
 * bit-mask rows, and add or remove the assignment of a time frame to a data item and service pair.
 * Every method uses the same order on the provider: set the command, add typed parameters,
 * execute, then close the connection. The class keeps no state of its own.
 */
using System;
using System.Data;
using prileno.CommonLib.Provider.Database;

namespace prileno.vCCCommonLib.Database
{
	public class TimeFrameDB
	{
		public static DataSet GetTimeFrameData(IDbProvider prov, int timeframeID)
		{
			prov.SetCommand("vCCGetTimeFrameTemplate");
			prov.AddParameter("@DataItemID", DbType.Int32, 4, timeframeID);
			DataSet result = prov.ExecuteDataSet();
			prov.CloseConnection();
			return result;
		}

		public static DataSet GetTimeFrameOfDataItem(IDbProvider prov, int dataItemId, int serviceId)
		{
			prov.SetCommand("vCCGetTimeFrame");
			prov.AddParameter("@DataItemID", DbType.Int32, 4, dataItemId);
			prov.AddParameter("@ServiceID", DbType.Int32, 4, serviceId);
			DataSet result = prov.ExecuteDataSet();
			prov.CloseConnection();
			return result;
		}

		public static DataSet GetDataItemsOfTimeFrame(IDbProvider prov, int dataItemId)
		{
			prov.SetCommand("vCCGetTimeFrame");
			prov.AddParameter("@DataItemID", DbType.Int32, 4, dataItemId);
			DataSet result = prov.ExecuteDataSet();
			prov.CloseConnection();
			return result;
		}

		/// <summary>
		/// Returns 0 when no row comes back, so callers cannot tell "no time frame" apart from an
		/// id that really is 0.
		/// </summary>
		public static int GetTimeFrameID(IDbProvider prov, int dataItemId, int serviceId)
		{
			prov.SetCommand("vCCGetTimeFrameID");
			prov.AddParameter("@DataItemID", DbType.Int32, 4, dataItemId);
			prov.AddParameter("@ServiceID", DbType.Int32, 4, serviceId);
			DataSet result = prov.ExecuteDataSet();
			prov.CloseConnection();
			int id = 0;
			try
			{
				// Each row overwrites id, so the last row wins: rows with TimeFrameID 5 then 8
				// return 8.
				foreach (DataRow row in result.Tables[0].Rows)
				{
					id = Convert.ToInt32(row["TimeFrameID"]);
				}
			}
			catch
			{
				// A missing table or column, or a value such as DBNull that Convert.ToInt32
				// rejects, resets id to 0 even if earlier rows were read.
				id = 0;
			}
			return id;
		}

		/// <summary>
		/// Takes only the data item id, so it acts on every row the command links to that item.
		/// </summary>
		public static void DeleteTimeFrame(IDbProvider prov, int dataItemId)
		{
			prov.SetCommand("vCCDeleteTimeFrame");
			prov.AddParameter("@DataItemID", DbType.Int32, 4, dataItemId);
			prov.ExecuteNonQuery();
			prov.CloseConnection();
		}
		/// <summary>
		/// The bit mask is sent as a string of up to 50 characters, and one call writes one
		/// weekday's row.
		/// </summary>
		public static void InsertTimeFrameData(IDbProvider prov, int dataItemId, int weekDay, string bitMask)
		{
			prov.SetCommand("vCCInsertTimeFrame");
			prov.AddParameter("@DataItemID", DbType.Int32, 4, dataItemId);
			prov.AddParameter("@WeekDay", DbType.Int32, 4, weekDay);
			prov.AddParameter("@BitMask", DbType.String, 50, bitMask);
			prov.ExecuteNonQuery();
			prov.CloseConnection();
		}

		/// <summary>
		/// Removes the link for one data item and service pair, the same pair that GetTimeFrameID
		/// looks up.
		/// </summary>
		public static void DeleteTimeFrameAssignment(IDbProvider prov, int dataItemId, int serviceID)
		{
			prov.SetCommand("vCCDeleteTimeFrameAssignment");
			prov.AddParameter("@DataItemID", DbType.Int32, 4, dataItemId);
			prov.AddParameter("@ServiceID", DbType.Int32, 4, serviceID);
			prov.ExecuteNonQuery();
			prov.CloseConnection();
		}

		/// <summary>
		/// Links a time frame id to a data item and service, the pair later read back by
		/// GetTimeFrameID.
		/// </summary>
		public static void InsertTimeFrameAssignment(IDbProvider prov, int dataItemId, int timeframeId, int serviceID)
		{
			prov.SetCommand("vCCInsertTimeFrameAssignment");
			prov.AddParameter("@DataItemID", DbType.Int32, 4, dataItemId);
			prov.AddParameter("@TimeFrameID", DbType.Int32, 4, timeframeId);
			prov.AddParameter("@ServiceID", DbType.Int32, 4, serviceID);
			prov.ExecuteNonQuery();
			prov.CloseConnection();
		}
	}
}
