/*
 * Delegate for reporting a categorized error as title and details text only.
 */
namespace prileno.CommonLib.ExceptionHandler
{
	public delegate void ErrorHandlerByString(CustomExceptionType type, string title, string details);
}
