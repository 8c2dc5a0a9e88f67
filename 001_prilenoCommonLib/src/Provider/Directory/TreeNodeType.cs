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
		DUMMY,
		/// <summary>
		/// an account whose kind is not known
		/// </summary>
		Unknown
	}
}
