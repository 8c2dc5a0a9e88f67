namespace prileno.vCCCommonLib.Dialogs
{
	#region Style
	/// <summary>
	/// Style of the Dialog Box.
	/// </summary>
	public enum Style
	{
		/// <summary>
		/// YesNo goes together with a question-style dialog.
		/// </summary>
		OKOnly		= 0,
		YesNo		= 1
	}
	#endregion
}
