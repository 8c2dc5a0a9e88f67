namespace prileno.CommonLib.License
{
	/// <summary>
	/// Only Enterprise marks an enterprise license.
	/// </summary>
	public enum ProductType
	{
		/// <summary>
		/// no enterprise license
		/// </summary>
		Standard,
		/// <summary>
		/// for future use
		/// </summary>
		Freeware,
		/// <summary>
		/// no enterprise license
		/// </summary>
		Advanced,
		/// <summary>
		/// enterprise license
		/// </summary>
		Enterprise
	}
}
