namespace prileno.CommonLib.ExceptionHandler
{
	/// <summary>
	/// The first four values equal EventLogEntryType, so such a value can be cast directly when
	/// writing to the event log. The others lie above every EventLogEntryType value.
	/// </summary>
	public enum CustomExceptionType
	{
		Error = System.Diagnostics.EventLogEntryType.Error,
		Warning = System.Diagnostics.EventLogEntryType.Warning,
		Information = System.Diagnostics.EventLogEntryType.Information,
		FailureAudit = System.Diagnostics.EventLogEntryType.FailureAudit,
		/// <summary>
		/// an error the user must see
		/// </summary>
		CriticalError = 32,
		/// <summary>
		/// the program cannot go on (e.g. the licence fails verification)
		/// </summary>
		FatalError = 64,
		/// <summary>
		/// a logon that failed
		/// </summary>
		Loggedon = 128
	}
}
