namespace prileno.vCCCommonLib.Configuration
{
	/// <summary>
	/// Keys for profile settings.
	/// EXPLANATION FOR DEVELOPER: When you add new items here, please add them also in the wanted
	/// module. Always add new items at the END of the existing list. The number should be
	/// automatically generated.
	/// </summary>
	public enum ProfileKeys
	{
		/// <summary>
		/// Common profile settings
		/// </summary>
		License							= 0,
		/// <summary>
		/// The numbers are the stored keys, so existing values must not be renumbered or reused;
		/// new keys go after QuickConnectCloseAfterConnect.
		/// </summary>
		IconSize						= 1,
		LCID							= 2,
		ExpertMode						= 3,
		LastWindowState					= 4,
		LastWidth						= 5,
		LastHeight						= 6,
		LastLocationX					= 7,
		LastLocationY					= 8,
		LastWidthRestored				= 9,
		LastHeightRestored				= 10,
		LastLocationXRestored			= 11,
		LastLocationYRestored			= 12,
		LastLogonMethod					= 13,
		LastLogonIntegrated				= 14,
		LastLogonUser					= 15,
		LastLogonDomain					= 16,
		/// <summary>
		/// Keys 0 to 70 are contiguous, so the next new key is 71.
		/// </summary>
		CurrentConnection				= 17,
		PassThroughAuthentication		= 18,
		ColorStyle						= 19,
		ShowDetailHeader				= 20,
		UpgradeConfigFiles				= 21,
		OfflineExit						= 22,
		OfflineLicense					= 23,
		ImportExportDelimiter			= 24,
		SaveTree						= 25,
		SaveLastSelected				= 26,
		SaveGrid						= 27,
		ErrorLogStackTrace				= 28,
		ColoredTabs						= 29,
		ShowLogonInformationOnTabs		= 30,
		ShowProtocolOnTabs				= 31,
		ShowSysTrayIcon					= 32,
		ImproveConnect					= 33,
		SingleClickSelectsConnection	= 34,
		SelectItemInTreeView			= 35,
		SessionRefreshInterval			= 36,
		ThumbnailRefreshInterval		= 37,
		ToolbarPositionTabView			= 38,
		ToolbarPositionFullscreen		= 39,
		ThumbnailSize					= 40,
		HideStatusBar					= 41,
		DisableMultipleConnections		= 42,
		AutoDisconnect					= 43,
		UsePuttyForSSH_Telnet			= 44,
		MaxConnectedServers				= 45,
		HideConnectAll					= 46,
		PinConnectionBar				= 47,
		ReconnectCustomized				= 48,
		ReconnectUseStoredConnectionSettings = 49,
		ConfirmScreenshot				= 50,
		DeactivateDockingConnections	= 51,
		AutoRestoreConnections			= 52,
		RestoreConnections				= 53,
		DisableCaching					= 54,
		UseMessagesWindow				= 55,
		LastNewsUpdateId				= 56,
		LastNewsUpdateDate				= 57,
		CheckForNewsOnStartup			= 58,
		ShowLocalTaskbarOnFullscreen	= 59,
		DoNotShowConnectedIcon			= 60,
		VideoRecordingResolutionHeight	= 61,
		VideoRecordingResolutionWidth	= 62,
		VideoRecordingFPS				= 63,
		VideoRecordingUseDefaultLocation	= 64,
		VideoRecordingCustomLocation	= 65,
		ScreenshotUseDefaultLocation	= 66,
		ScreenshotCustomLocation		= 67,
		AcquireExtAppNameForTabTitle	= 68,
		ExtendedShortcuts				= 69,
		QuickConnectCloseAfterConnect	= 70,
	}
}
