namespace prileno.vCCCommonLib.ExceptionHandler
{
	/// <summary>
	/// enumeration allowing to describe an exception.
	/// </summary>
	public enum vCCExceptionType
	{
		/// <summary>
		/// The values are powers of two, so they can be combined as flags.
		/// </summary>
		Error = 1,
		Warning = 2,
		Information = 4,

		/// <summary>
		/// The kinds of error the callers name. Each takes the value of the severity it stands
		/// for, so it maps onto the same CustomExceptionType and event log entry type.
		/// </summary>
		Application = Error,
		ApplicationError = Error,
		Controlled = Error,
		DesktopError = Error,
		ErrorDontAllowContinue = Error,
		ErrorError = Error,
		ErrorHandled = Error,
		Exception = Error,
		ExceptionError = Error,
		System = Error,
		SystemException = Error,
		Technical = Error,
		UNHANDLED = Error,
		Unexpected = Error,
		Unidentified = Error,
		USUALLY = Error,
		vCCException = Error,
		DiagnoseInfo = Information,
		Critical = 32,
		ErrorCritical = Critical,
		Fatal = 64
	}
}
