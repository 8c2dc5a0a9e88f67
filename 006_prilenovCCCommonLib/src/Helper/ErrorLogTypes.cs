namespace prileno.vCCCommonLib.Helper
{
	/// <summary>
	/// The type id of an error log entry; the values are those of vCCExceptionType (and of the
	/// event log entry type) that vCCException stores.
	/// </summary>
	public enum ErrorLogTypes : int
	{
		Error = 1,
		Warning = 2,
		Info = 4
	}
}
