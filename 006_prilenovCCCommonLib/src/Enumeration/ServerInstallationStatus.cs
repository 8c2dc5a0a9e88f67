/*
 * Task states of a server's OS and packet installation, from UnKnown = 0 through OSAborted = 9,
 * each with an explicit number.
 */
namespace prileno.vCCCommonLib.Enumeration
{
	/// <summary>
	/// Enumeration der möglichen vSMSvc Aufgabenstati.
	/// </summary>
	public enum ServerInstallationStatus
	{
		UnKnown							= 0,
		OSInstallation					= 1,
		OSInstallationComplete			= 2,
		PacketInstallation				= 3,
		PacketInstallationComplete		= 4,
		PacketInstallationAborted		= 5,
		PacketInstallationPaused		= 6,
		PacketInstallationWarning		= 7,
		OSPlaned						= 8,
		OSAborted						= 9,
	}
}
