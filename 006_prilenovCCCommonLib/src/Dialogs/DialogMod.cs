namespace prileno.vCCCommonLib.Dialogs
{
	#region DialogMod
	/// <summary>
	/// Mod of the dialog box.
	/// </summary>
	public enum DialogMod
	{
		/// <summary>
		/// Shared by the message dialogs, whose code decides how each mode is used.
		/// </summary>
		Question					= 0,
		Show						= 1
	}
	#endregion
}
