/*
 * How a directory connection authenticates: credentials with or without SSL, integrated, or
 * anonymous.
 */
namespace prileno.CommonLib.Provider.Directory
{
	public enum DirAuthType
	{
		NamePwdSSL,
		NamePwd,
		Integrated,
		Anonymous
	}
}
