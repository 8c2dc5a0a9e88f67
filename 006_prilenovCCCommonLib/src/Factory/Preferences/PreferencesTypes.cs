/*
 * Identifiers of stored preference settings, grouped by the area that uses them, such as core
 * logging, layout, remoting, installation defaults, pinging, time frames and connection history.
 * Each member has an explicit number, so the stored value stays the same when members are
 * reordered or new ones are added. The groups are not kept in separate number ranges: some members
 * sit under headings that belong to other areas.
 */
namespace prileno.vCCCommonLib.Factory.Preferences
{
	/// <summary>
	/// PreferencesTypes.
	/// </summary>
	public enum PreferencesTypes
	{
		// Basic Settings
		CoreLicense							= 0,
		/// <summary>
		/// The stored IDs run 0 to 76 without gaps, so new members go after WOLExtSendCount = 76.
		/// </summary>
		CoreDeleteErrorLogEntries			= 1,
		/// <summary>
		/// The delete settings come in pairs, one for entries and one for days, for the error log,
		/// the change log and the security log.
		/// </summary>
		CoreDeleteErrorLogDays				= 2,
		CoreDeleteChangeLogEntries			= 3,
		CoreDeleteChangeLogDays				= 4,
		CoreActivateSecurityLog				= 5,
		CoreDeleteSecurityLogEntries		= 6,
		CoreDeleteSecurityLogDays			= 7,
		CoreAllowLocalAccounts				= 8,

		// Advanced Settings
		LayoutDefinitionNavigationPane		= 9,
		/// <summary>
		/// DockingLayout is a separate member from jalraLia_DockingLayout = 46, so each docking
		/// layout has its own number.
		/// </summary>
		DockingLayout						= 10,
		LayoutDefinitionControlPanel		= 11,

		//Remoting
		RemotingHttpPort					= 12,
		/// <summary>
		/// RemotingTelnetHostOrIP = 38 sits later in the list, away from the other remoting
		/// members.
		/// </summary>
		RemotingLogDir						= 13,
		RemotingTelnetPort					= 14,

		// vAP
		vAPExpressFarmConfigured			= 15,
		/// <summary>
		/// The three vAP flags take consecutive numbers 15 to 17.
		/// </summary>
		vAPExpressAppConfigured				= 16,
		vAPAutoInitWizard					= 17,

		// vTT
		vTTAutoAdmin_UserName				= 18,
		/// <summary>
		/// Enable = 21 follows Preview = 20, so the four vTT settings do not follow their logical
		/// order.
		/// </summary>
		vTTAutoAdmin_Password				= 19,
		vTTInstallation_Preview				= 20,
		vTTAutoAdmin_Enable					= 21,
		// Printing
		PrintingKeepFiles					= 22,

		// Remoting RDP
		RemotingRDPPort						= 23,

		// Defaults
		Default_OS_Installation				= 24,
		/// <summary>
		/// ExpressWizardFinished = 26 is listed under Defaults and takes the next number after the
		/// two installation defaults.
		/// </summary>
		Default_SW_Installation				= 25,
		ExpressWizardFinished				= 26,

		// vBM
		vBMFirstPing						= 27,
		/// <summary>
		/// The three ping settings use 27 to 29, and the timeout and Wake-on-LAN port follow as 30
		/// and 31.
		/// </summary>
		vBMSecondPing						= 28,
		vBMThirdPing						= 29,
		vBMPingTimeout						= 30,
		vBMDefaultWolPort					= 31,

		// vICM
		vICMStages							= 32,
		/// <summary>
		/// Release management settings are split: Activated is 33 here, and KeepStaging is 36 under
		/// the vSUS heading.
		/// </summary>
		vICMReleaseManagementActivated      = 33,

		// vSUS
		vSUSEnabled							= 34,
		/// <summary>
		/// vICMReleaseManagementKeepStaging below has a vICM prefix but is listed in this group.
		/// </summary>
		vSUSTimeFrame						= 35,
		vICMReleaseManagementKeepStaging    = 36,

		// Timeframes
		DefaultTimeFrameID					= 37,
		/// <summary>
		/// Listed under Timeframes, but it belongs with the remoting Telnet port of 14.
		/// </summary>
		RemotingTelnetHostOrIP				= 38,

		//WDS
		vWDSSitesToUpdate					= 39,
		/// <summary>
		/// The WDS pair uses 39 and 40.
		/// </summary>
		vWDSEnableDebugMode					= 40,

		//jalraLia
		jalraLia_ActivateAuthentication			= 41,
		/// <summary>
		/// The jalraLia settings run 41 to 54, except Application_CustomIcons = 44, which sits
		/// among them.
		/// </summary>
		jalraLia_AllowParsePublicPwd				= 42,
		jalraLia_LogConsoleUserInConnectionHistory=43,
		Application_CustomIcons				= 44,
		jalraLia_DeleteDuplicateItemsAD			= 45,
		jalraLia_DockingLayout					= 46,
		jalraLia_ConnectionHistoryDeleteDays		= 47,
		jalraLia_ConnectionHistoryDeleteEntries	= 48,
		jalraLia_EnableScrewdriverSupport		= 49,
		jalraLia_WOL_Method						= 50,
		jalraLia_WOL_Port						= 51,
		jalraLia_WindowSizes						= 52,
		jalraLia_MaxQuickConnectItems			= 53,
		jalraLia_QuickConnectList				= 54,

		/// <summary>
		/// ConnectionStates = 55 follows the last jalraLia member directly.
		/// </summary>
		ConnectionStates					= 55,

		/// <summary>
		/// EnvironmentProtection = 57 is the setting whose value is described by the
		/// EnvironmentProtection enumeration of the same name.
		/// </summary>
		UPConfig							= 56,
		EnvironmentProtection				= 57,
		FileModePassword					= 58,

		/// <summary>
		/// FactoryFoundation = 59 stands alone and is followed by the members from 60 on.
		/// </summary>
		FactoryFoundation					= 59,

		/// <summary>
		/// Members from 60 to 73 are listed in alphabetical order, so their numbers rise with their
		/// names.
		/// </summary>
		AllowExportOfGlobalCredentials		= 60,
		Administrator_HideUserName			= 61,
		ApplicationSettingPath				= 62,
		ConnectionWizard_NoWarningWhenDuplicate = 63,
		ConsoleMessaging_ShowMessagingButtons = 64,
		CopyLocalAccountToClipboard			= 65,
		HealthCheckActive					= 66,
		LogApplicationStartStop				= 67,
		LogCitrixRoleMembership				= 68,
		LogSecurityLogon					= 69,
		Security_AllowUsersManageLogs		= 70,
		ShowErrorAndChangeLog				= 71,
		ShowSettingsAndLogs					= 72,
		UseConfigTableLastmodValue			= 73,
		vCCClientUser						= 75,
		WOLExtSendCount						= 76
	}
}
