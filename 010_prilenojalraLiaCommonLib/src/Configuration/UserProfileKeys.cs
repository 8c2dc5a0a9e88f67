namespace prileno.jalraLiaCommonLib.Configuration
{
	/// <summary>
	/// Profile keys of this module, read through ProfileData by casting to ProfileKeys. They are
	/// numbered from 1000, clear of the common keys in vCCCommonLib.Configuration.ProfileKeys.
	/// </summary>
	public enum UserProfileKeys
	{
		SSHShowPuttySettings_ReadOnlyUser = 1000
	}
}
