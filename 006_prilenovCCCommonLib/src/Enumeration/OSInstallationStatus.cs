namespace prileno.vCCCommonLib.Enumeration
{
	/// <summary>
	/// Enumeration der möglichen Betriebssystem Installations Stati.
	/// </summary>
	public enum OSInstallationStatus
	{
		/// <summary>
		/// Unknown is 9 rather than 5, which leaves 5 to 8 free for later statuses.
		/// </summary>
		None				= 0,
		DeviceInstallation	= 1,
		SetInstallation		= 2,
		Capture				= 3,
		BootAction			= 4,
		Unknown				= 9,
	}
}
