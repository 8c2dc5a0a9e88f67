/*
 * Declares the write operations a reporting store offers: registering servers, inserting and
 * updating command execution records with return code, time, success flag and percentage status,
 * storing preview commands, refreshing history values and managing alerts. Some methods identify
 * servers by name and others by ID.
 */
using System;

namespace prileno.vCCCommonLib.Reporting
{
	public interface IReporting
	{
		# region used in frmCM
		void InsertServer(int ServerID, string ServerName);
		void InsertCommand(string serverName, string commandName, string command, int commandType,
							int returnCode, string returnCodeDescription, DateTime executionTime,
							int successfull, int percentageStatus);
		/// <summary>
		/// Unlike InsertCommand, this takes a reportingMode instead of the command text.
		/// </summary>
		void UpdateCommand(string serverName, string commandName, int reportingMode, int commandType,
							int returnCode, string returnCodeDescription, DateTime executionTime,
							int successfull, int percentageStatus);

		void InsertPreviewCommand(int DataItemID, string Command, int CommandType, string CommandName, DateTime exeTime);
		# endregion

		#region historyValues
		void UpdateHistoryValue(string serverName);
		#endregion

		#region Monitoring
		void DeleteAlert(int serverID);
		void InsertAlert(int serverID);

		void UpdateAlert(int ServerID, int OSMessage, int PackageMessage);
		#endregion
	}
}
