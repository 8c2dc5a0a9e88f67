/*
 * Delegate for reporting an exception together with its category, title and details.
 */
using System;

namespace prileno.CommonLib.ExceptionHandler
{
	public delegate void ErrorHandlerByException(CustomExceptionType type, Exception e, string title, string details);
}
