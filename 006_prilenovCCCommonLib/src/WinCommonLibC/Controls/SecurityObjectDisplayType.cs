namespace prileno.WinCommonLibC.Controls
{
	/// <summary>
	/// How a security object (user, group, computer) is written as text, see
	/// SecurityListView.GetDisplayTextForItem.
	/// </summary>
	public enum SecurityObjectDisplayType
	{
		/// <summary>name@domain</summary>
		UserPrincipalName,
		/// <summary>The display name, e.g. "bob (Smith Bob)".</summary>
		DisplayName,
		/// <summary>The host name with its domain, e.g. "pc01.corp.local".</summary>
		Computers
	}
}
