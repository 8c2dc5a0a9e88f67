namespace prileno.vCCDesktopFrontend.Dialogs
{
	/// <summary>
	/// Help context ids of the dialogs that open their topic by name (HelpFileCaller.OpenHelpTopic);
	/// the other dialogs pass their id directly (1000 error log, 1001 change log, ...).
	/// </summary>
	public enum HelpTopicTypes
	{
		DialogSecurityLog				= 1002,
		DialogAuthorization				= 1007,
		DialogAuthorizationUserDefined	= 1009
	}
}
