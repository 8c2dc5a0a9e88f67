namespace prileno.vCCCommonLib.ExceptionHandler
{
	/// <summary>
	/// vCCExceptionSource.
	/// </summary>
	public enum vCCExceptionSource
	{
		/// <summary>
		/// The values identify the module that raised an exception; they run from 0 to 53 without
		/// gaps, and new sources go after vRemoteDesktop.
		/// </summary>
		vBMAnalyse		= 0,
		vIMBMRemoting	= 1,
		vCC				= 2,
		vAC				= 3,
		vADS			= 4,
		vICM			= 5,
		vIR				= 6,
		vMF				= 7,
		vBMCustomSettings = 8,
		DataBase = 9,
		Login = 10,
		vIMBMTemplates	= 11,
		vIMBMNewdialog  = 12,
		vOSD			= 13,
		vFRD			= 14,
		vNetInstall		= 15,
		vIP				= 16,
		vBM = 17,
		vASM			= 18,
		vPD = 19,
		vWDS = 20,
		vQM = 21,
		vOSDeploy = 22,
		vSL = 23,
		vINV = 24,
		vCPS = 25,
		jalraLia = 26,
		vVM = 27,
		vCXS = 28,
		vMSH = 29,
		AppData = 30,
		Application = 31,
		ClassDialogLogin = 32,
		Configuration = 33,
		DatabaseManagerDialog = 34,
		Desktop = 35,
		EM = 36,
		Frontend = 37,
		FrontendApplication = 38,
		GUI = 39,
		General = 40,
		LibraryOrTopic = 41,
		Manager = 42,
		Module = 43,
		Preferences = 44,
		Program = 45,
		RemoteDesktop = 46,
		SQL = 47,
		Technical = 48,
		VISIONX_DESKTOPFRONTEND = 49,
		VMGR_INTERNAL = 50,
		WindowComponents = 51,
		vCCUI = 52,
		vRemoteDesktop = 53
	}
}
