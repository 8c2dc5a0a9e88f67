namespace prileno.vCCCommonLib.ExceptionHandler
{
	/// <summary>
	/// vCCExceptionSource.
	/// </summary>
	public enum vCCExceptionSource
	{
		/// <summary>
		/// The values identify the module that raised an exception; they run from 0 to 29 without
		/// gaps, and new sources go after vMSH.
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
		vMSH = 29
	}
}
