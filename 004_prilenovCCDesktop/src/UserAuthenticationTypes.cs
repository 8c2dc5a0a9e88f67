namespace prileno.vCCDesktop
{
	/// <summary>
	/// Values of the preference UserAuthenticationType (file mode). Unset (0) and SecureIT start
	/// with pass-through and the key of the Windows user (vSecureIT2.Initialize); Standard shows
	/// the login dialog instead.
	/// </summary>
	internal enum UserAuthenticationTypes
	{
		SecureIT	= 1,
		Standard	= 2,
	}
}
