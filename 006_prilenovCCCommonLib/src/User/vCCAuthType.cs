/*
 * Authentication kinds are numbered from 0, and UNDEFINED is -1, below that range.
 */
namespace prileno.vCCCommonLib.User
{
	public enum vCCAuthType : int
	{
		DomainIntegrated = 0,
		DomainUsernamePassword,
		StandaloneUsernamePassword,
		Web,
		Certificate,
		UNDEFINED = -1
	}
}
