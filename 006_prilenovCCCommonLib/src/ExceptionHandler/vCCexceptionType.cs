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
		Information = 4
	}
}
