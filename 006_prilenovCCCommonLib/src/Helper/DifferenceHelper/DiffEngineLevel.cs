namespace prileno.vCCCommonLib.Helper.DifferenceHelper
{
	#region enum DiffEngineLevel
	/// <summary>
	/// Quality level of the diff algorithm. The simple speed optimisations are
	/// always used.
	/// 
	/// "Slow" and "Medium" use phases that make the result more and more perfect,
	/// but also need more and more execution time. "Medium" uses some abitrary 
	/// values to terminate these phases early and is the default. It produces
	/// really nice results at reasonable speed.
	/// </summary>
	public enum DiffEngineLevel
	{
		/// <summary>
		/// Do not use special algorithms. Simple script will be result.
		/// </summary>
		FastImperfect,

		/// <summary>
		/// Limit special runs while building the difflist (Default)
		/// </summary>
		Medium,

		/// <summary>
		/// Perfect diff result
		/// </summary>
		SlowPerfect
	}
	#endregion
}
