namespace prileno.CommonLib.Provider.Directory
{
	/// <summary>
	/// Node kinds for a directory tree display.
	/// </summary>
	public enum TreeNodeType
	{
		USER,
		OU,
		GROUP,
		ROOT,
		COMPUTER,
		DOMAIN,
		ERROR,
		PREWAIT,
		WAIT,
		DUMMY
	}
}
