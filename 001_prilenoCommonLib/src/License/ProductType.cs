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
		Enterprise,
		/// <summary>
		/// licence of a custom module (FeaturePlant)
		/// </summary>
		FeaturePlant,
		/// <summary>
		/// basic edition, the only one that shows the items topic
		/// </summary>
		BASIC,
		/// <summary>
		/// subscription licence with customer ids for support
		/// </summary>
		Subscription,
		/// <summary>
		/// lite edition: at most 3 connections at once, at most 15 exported connections
		/// </summary>
		eToolsLite
	}
}
