namespace prileno.vCCDesktop
{
	/// <summary>
	/// Culture ids (LCID) of the languages the console falls back to.
	/// </summary>
	internal enum StandardCulture
	{
		EnglishUS	= 1033,
	}
}
