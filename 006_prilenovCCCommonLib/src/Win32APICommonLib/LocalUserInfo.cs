namespace prileno.Win32APICommonLib
{
	/// <summary>
	/// A user account of the local machine.
	/// </summary>
	public class LocalUserInfo
	{
		private string m_Name;
		private string m_FullName;
		private string m_Comment;
		private string m_Sid;

		public LocalUserInfo(string name, string fullName, string comment, string sid)
		{
			m_Name = name;
			m_FullName = fullName;
			m_Comment = comment;
			m_Sid = sid;
		}

		public string Name
		{
			get { return m_Name; }
		}

		/// <summary>The full name, or an empty string.</summary>
		public string FullName
		{
			get { return m_FullName; }
		}

		public string Comment
		{
			get { return m_Comment; }
		}

		public string Sid
		{
			get { return m_Sid; }
		}
	}
}
