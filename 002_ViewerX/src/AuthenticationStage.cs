namespace ViewerX
{
	/// <summary>
	/// The logon step that failed, passed with AuthenticationFailed; values cross COM as int, keep
	/// them fixed. The stages follow ViewerLoginType: the VNC password or the Windows logon.
	/// </summary>
	public enum AuthenticationStage : int
	{
		AS_VNC_PASSWORD	= 0,
		AS_MSWIN_LOGON	= 1
	}
}
