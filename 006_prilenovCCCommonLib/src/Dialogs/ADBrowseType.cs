using System;

namespace prileno.vCCCommonLib.Dialogs
{
	#region ADBrowseType
	/// <summary>
	/// Type to search in active directory.
	/// </summary>
	public enum ADBrowseType
	{
		/// <summary>
		/// Computers has its own value, so code that tests for user or group types does not include
		/// it.
		/// </summary>
		UserOnly					= 0,
		GroupOnly					= 1,
		UserAndGroups				= 2,
		Computers					= 3
	}
	#endregion
}
