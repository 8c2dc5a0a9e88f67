/*
 * Outcome of a password change attempt: success, or a specific or unknown failure.
 */
namespace prileno.CommonLib.Provider.Directory
{
	public enum PwdChangeResult
	{
		Successfully,	
		OldPwdWrong,	
		PolicyNotOk,	
		CannotChange,
		UnknownError	
	}
}
