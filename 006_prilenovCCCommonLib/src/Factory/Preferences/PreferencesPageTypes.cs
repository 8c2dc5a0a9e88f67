/*
 * Two kinds of preference page: Global = 0 and User = 1.
 */
namespace prileno.vCCCommonLib.Factory.Preferences
{
	/// <summary>
	/// PageTypes.
	/// </summary>
	public enum PreferencesPageTypes
	{
		Global			= 0,
		User			= 1
	}
}
