namespace prileno.vCCCommonLib.Enumeration
{
	/// <summary>
	/// Gibt die aktuellen Verbindungszustände an.
	/// </summary>
	public enum ConnectionStatusA
	{
		/// <summary>
		/// Unknown = 4 comes last, so any new status gets a value above 4.
		/// </summary>
		Available = 0,
		NoAccess = 1,
		Access = 2,
		NotAvailable = 3,
		Unknown = 4,
	}
}
