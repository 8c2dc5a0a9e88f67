/*
 * Security log action codes start at 1, so ApplicationStart is 3.
 */
namespace prileno.vCCCommonLib.Helper
{
	#region enum SecurityLogActions
	public enum SecurityLogActions : int
	{
		Logon = 1,
		Logout,
		ApplicationStart
	}
	#endregion
}
