/*
 * Numeric identifiers for setup programs, scripts, style sheets, icons and other files stored in
 * the database, with None = 0 meaning no file.
 */
namespace prileno.vCCCommonLib.Database
{
	#region FileTypes
	/// <summary>
	/// Enumeration variable of the setups available in the database
	/// </summary>
	public enum FileTypes
	{
		None								= 0,
		IcsSetupExe							= 1,
		VttExe								= 2,
		InsComAcExe							= 3,
		vSitDll								= 4,
		DefaultCss							= 5,
		DefaultPrintCss						= 6,
		DefaultXsl							= 7,
		/// <summary>
		/// The numbers skip values such as 8, 9, 11 and 14, so each member has its own fixed
		/// number, and a new member needs one that no other member uses.
		/// </summary>
		DrsSetupExe							= 10,
		vQDSSetupExe						= 12,
		vQLSSetupExe						= 13,
		IntelCpuCountDll					= 15,
		WiseExt64Dll						= 16,
		X64DispatcherDll					= 17,
		InteropComAdminDll					= 18,
		SetIdentityLocalSystemExe			= 19,
		vADSSetup							= 20,
		vTTServiceSetupExe					= 21,
		OpsQuickCfgExe						= 25,
		AltirisDeployjob					= 30,

		vPDSetupAssemblyInfoCs				= 50,
		vPDSetupAppIco						= 51,
		vPDSetupProgramCs					= 52,

		DownloadLinksZip					= 60,

		InternalIcon						= 70
	}
	#endregion
}
