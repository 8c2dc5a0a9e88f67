namespace prileno.vCCCommonLib.Dialogs
{
	#region DisplayMode
	/// <summary>
	/// Display Modes of the Dialog Box.
	/// </summary>
	public enum DisplayMode
	{
		/// <summary>
		/// Stopp is spelled this way, and any code that refers to the member by name depends on
		/// that spelling.
		/// </summary>
		Information	= 0,
		About		= 1,
		Forbidden	= 2,
		Warning		= 3,
		Stopp		= 4,
		Question	= 5
	}
	#endregion
}
