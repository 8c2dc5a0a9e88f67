namespace prileno.CommonLib.ExceptionHandler
{
	/// <summary>
	/// The values equal EventLogEntryType, so a value can be cast directly when writing to the
	/// event log.
	/// </summary>
	public enum CustomExceptionType
	{
		Error = System.Diagnostics.EventLogEntryType.Error,
		Warning = System.Diagnostics.EventLogEntryType.Warning,
		Information = System.Diagnostics.EventLogEntryType.Information,
		FailureAudit = System.Diagnostics.EventLogEntryType.FailureAudit
	}
}
