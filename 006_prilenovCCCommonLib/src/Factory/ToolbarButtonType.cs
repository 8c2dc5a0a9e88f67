namespace prileno.vCCCommonLib.Factory
{
	/// <summary>
	/// Describes the toolbar button types, available for vControlCenter.
	/// </summary>
	public enum ToolbarButtonType
	{
		/// <summary>
		/// CheckButton keeps a pressed state; the other two types do not.
		/// </summary>
		Button				= 0,
		DropDownButton		= 1,
		CheckButton			= 2,
		WithTopId			= 3
	}
}
