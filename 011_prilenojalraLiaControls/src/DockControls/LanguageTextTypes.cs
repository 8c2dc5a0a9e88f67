namespace prileno.jalraLiaControls.DockControls
{
	/// <summary>
	/// Kinds of data item written with the change log entries of the server log.
	/// </summary>
	public enum LanguageTextTypes
	{
		MobileDevices
	}
}
