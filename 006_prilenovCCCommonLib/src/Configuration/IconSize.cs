namespace prileno.vCCCommonLib.Configuration
{
	/// <summary>
	/// Size of the icons in tree views and toolbars, stored under ProfileKeys.CommonIconSize.
	/// </summary>
	public enum IconSize
	{
		/// <summary>
		/// The profile default "0" is the small size.
		/// </summary>
		Size16x16 = 0,
		Size24x24 = 1
	}
}
