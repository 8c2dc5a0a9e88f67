/*
 * Holds one local group's name, comment and SID, set once by the constructor and read-only
 * afterwards; vWin32API.getAllLocalGroups builds these from WinNT directory entries.
 */
namespace prileno.Win32APICommonLib
{
	/// <summary>
	/// A group of the local machine.
	/// </summary>
	public class LocalGroupInfo
	{
		private string m_Name;
		/// <summary>
		/// vWin32API fills this from the Description property, and gives an empty string when the
		/// entry has none.
		/// </summary>
		private string m_Comment;
		private string m_Sid;

		public LocalGroupInfo(string name, string comment, string sid)
		{
			m_Name = name;
			m_Comment = comment;
			m_Sid = sid;
		}

		public string Name
		{
			get { return m_Name; }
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
