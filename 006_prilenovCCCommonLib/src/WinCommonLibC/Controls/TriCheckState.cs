namespace prileno.WinCommonLibC.Controls
{
	/// <summary>
	/// Check state of a node of the TriStateTreeView.
	/// </summary>
	public enum TriCheckState
	{
		Unchecked = 0,
		Checked = 1,
		/// <summary>Some, not all, children are checked.</summary>
		Indeterminate = 2
	}
}
