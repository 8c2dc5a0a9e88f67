using System;

namespace prileno.vCCCommonLib.Dialogs
{
	/// <summary>
	/// Type for different listviewitems and images.
	/// </summary>
	public enum ProgressInfoType
	{
		/// <summary>
		/// Ordered by severity, from Information to Error.
		/// </summary>
		Information	= 0,
		Successful	= 1,
		Warning		= 2,
		Error		= 3
	}
}
