namespace prileno.vCCCommonLib.Helper
{
	/// <summary>
	/// The enabled state of the commands the desktop turns off while it works offline, so that
	/// they can be restored when it goes online again.
	/// </summary>
	public class OfflineStates
	{
		private bool m_Permissions;
		private bool m_UserAccounts;
		private bool m_Export;
		private bool m_Import;

		public bool Permissions
		{
			get { return m_Permissions; }
			set { m_Permissions = value; }
		}

		public bool UserAccounts
		{
			get { return m_UserAccounts; }
			set { m_UserAccounts = value; }
		}

		public bool Export
		{
			get { return m_Export; }
			set { m_Export = value; }
		}

		public bool Import
		{
			get { return m_Import; }
			set { m_Import = value; }
		}
	}
}
