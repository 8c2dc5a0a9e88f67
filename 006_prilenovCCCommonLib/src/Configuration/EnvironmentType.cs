namespace prileno.vCCCommonLib.Configuration
{
	/// <summary>
	/// Configuration File extension describes the protection type needed to read out the file.
	/// </summary>
	public enum EnvironmentType
	{
		/// <summary>
		/// The member names hint at the kind of protection each file type needs to be read.
		/// </summary>
		Database = 0,
		File = 1,
		FileWin = 2,
		FilePwd = 3,
		FileStd = 4,
	}
}
