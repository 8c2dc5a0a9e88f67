/*
 * Numbered choices for how a stored environment configuration is protected.
 */
namespace prileno.vCCCommonLib.Configuration
{
	public enum EnvironmentProtection
	{
		WINDOWS_SID		= 1,
		USER_PASSWORD	= 2,
		STANDARD_PASSWORD	= 3,
	}
}
