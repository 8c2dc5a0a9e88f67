/*
 * Enumerations for message kinds, a three-way result, session operations and session state. In
 * SMReturnCode, Success, Failed and WaitTimeout are aliases for 0, 1 and 2.
 */
namespace prileno.jalraLiaCommonLib
{
	public enum MessageTypes
	{
		Information,
		Warning,
		Error,
		Question
	}

	public enum SCPResult
	{
		Ok,
		OtherUser,
		Fail
	}

	public enum SMOperation
	{
		Shutdown,
		Restart,
		LogOff,
		SendMessage
	}

	public enum SMReturnCode
	{
		Unknown = -1,
		OK = 0,
		Error = 1,
		WaitTimeOut = 2,
		Cancel = 3,
		/// <summary>
		/// Names used by the callers of ShutdownManager.
		/// </summary>
		Success = OK,
		Failed = Error,
		WaitTimeout = WaitTimeOut
	}

	public enum SessionState
	{
		Active,
		Disconnected
	}
}
