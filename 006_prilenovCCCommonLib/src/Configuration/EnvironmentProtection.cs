namespace prileno.vCCCommonLib.Configuration
{
	public enum EnvironmentProtection
	{
		/// <summary>
		/// Values start at 1, so a value of 0 matches no member.
		/// </summary>
		WindowsSID		= 1,
		Password		= 2,
		Standard		= 3,
	}
}
