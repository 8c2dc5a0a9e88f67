/*
 * Pairs a display name with the integer value of each terminal session state of
 * WtsApiWrapper.WTS_CONNECTSTATE_CLASS, in one public static array.
 */
namespace prileno.jalraLiaCommonLib.Helper
{
	/// <summary>
	/// Display names of the terminal session states, with the numbers of
	/// WtsApiWrapper.WTS_CONNECTSTATE_CLASS.
	/// </summary>
	public static class ConnectionSessionHelper
	{
		/// <summary>
		/// Each entry gets its number from the enum cast, not from its position in the array, so
		/// lookups should match on the ID rather than on the index.
		/// </summary>
		public static NameWithID[] SessionState =
		{
			new NameWithID("Active", (int)WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSActive),
			new NameWithID("Connected", (int)WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSConnected),
			new NameWithID("Connect query", (int)WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSConnectQuery),
			new NameWithID("Shadow", (int)WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSShadow),
			new NameWithID("Disconnected", (int)WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSDisconnected),
			new NameWithID("Idle", (int)WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSIdle),
			new NameWithID("Listen", (int)WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSListen),
			new NameWithID("Reset", (int)WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSReset),
			new NameWithID("Down", (int)WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSDown),
			new NameWithID("Init", (int)WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSInit)
		};
	}
}
