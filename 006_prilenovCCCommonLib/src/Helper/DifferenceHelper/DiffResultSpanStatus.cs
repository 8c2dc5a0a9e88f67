namespace prileno.vCCCommonLib.Helper.DifferenceHelper
{
	#region enum DiffResultSpanStatus
	/// <summary>
	/// What change does this diff result require?
	/// </summary>
	public enum DiffResultSpanStatus
	{
		/// <summary>
		/// No action required of the user
		/// </summary>
		NoChange,

		/// <summary>
		/// Paste resulttext over SourceText
		/// </summary>
		Replace,

		/// <summary>
		/// Delete SourceText
		/// </summary>
		DeleteSource,

		/// <summary>
		/// Insert resulttext at the given position in SourceText
		/// </summary>
		AddDestination
	}
	#endregion
}
