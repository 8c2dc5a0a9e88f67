/*
 * Identifiers for per-user settings and "do not show again" message choices. Numbers are grouped
 * by area: general settings below 1000, virtualisation views from 1301, server administration from
 * 2001, messages from 5000, reporting at 6000 and the control center at 7000.
 */
namespace prileno.vCCCommonLib.Factory
{
	#region UserSettingTypes
	/// <summary>
	/// UserSettingTypes.
	/// </summary>
	public enum UserSettingTypes
	{
		/// <summary>
		/// C# reads a leading zero as decimal, so 0100 is 100 and 0350 is 350, not octal.
		/// </summary>
		LastSelectedMenu						= 0100,
		TreeView								= 0200,
		TreeViewSize							= 0300,
		UserLoginData							= 0350,
		DontShowDialogHintsStart				= 0400,
		CD_System_OfflineMode					= 0500,

		// vMM
		vVMESXHostPageShowTemplates				= 1301,
		vVMESXFarmFolderPageShowOnlyVMs			= 1302,
		vVMTasksEventsDialog					= 1303,

		// vMC
		vCXSHostPageShowTemplates				= 1311,
		vCXSFarmFolderPageShowOnlyVMs			= 1312,
		vCXSTasksEventsDialog					= 1313,

		// vMS
		vMSHHostPageShowTemplates				= 1321,
		vMSHFarmFolderPageShowOnlyVMs			= 1322,
		vMSHTasksEventsDialog					= 1323,

		// vSRV
		vBMCustomSettingsAdministrationExpertmode	= 2001,
		vBMNewServerLastUsedTemplate			= 2002,
		vSRVJobAdministrationExpertmode			= 2101,

		// vIMBM
		MessageICMScriptSave					= 5000,
		MessageICMScriptSetSave					= 5001,
		MessageICMFolder						= 5002,
		MessageSMSFolder						= 5003,
		MessageICMTransferRelease				= 5004,
		MessageADSStartInstalltion				= 5050,
		MessageADSAssignImageSysprepSet			= 5051,
		MessageRemotingFarm						= 5070,
		MessageRemotingZone						= 5071,
		MessageRemotingServer					= 5072,
		MessageNewdialogAreYouSure				= 5073,

		// jalraLia
		MessageRDStartFarm						= 5080,
		MessageRDStartServer					= 5081,

		// vPROV
		MessageCPSStartFarm						= 5085,
		MessageCPSStartServer					= 5086,
		MessageCPSRemoveLocks					= 5087,
		MessageCPSRemoveComputerFromPVS			= 5088,

		// vIR-Reporting
		ReportingRefreshDelay       			= 6000,

		// vControlCenter
		vPD_ActiveView							= 7000,
	};
	#endregion
}
