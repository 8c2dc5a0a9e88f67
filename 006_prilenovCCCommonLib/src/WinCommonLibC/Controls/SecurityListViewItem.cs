using System.Windows.Forms;
using prileno.CommonLib.Provider.Directory;

namespace prileno.WinCommonLibC.Controls
{
	/// <summary>
	/// A user, group or computer in a SecurityListView. The columns show the display name, the
	/// domain and the description.
	/// </summary>
	public class SecurityListViewItem : ListViewItem
	{
		private string m_Sid;
		private string m_Domain;
		private string m_Name;
		private string m_DisplayName;
		private string m_Description;
		private string m_DistinguishedName;
		private string m_Mail;
		private string m_UserPrincipalName;
		private TreeNodeType m_NodeType;
		private bool m_DNSDomainLookupError;

		/// <summary>
		/// An object without mail address; its user principal name is name@domain.
		/// </summary>
		public SecurityListViewItem(int imageIndex, string sid, string domain, string name, string displayName,
			string description, string distinguishedName, TreeNodeType nodeType)
			: this(imageIndex, sid, domain, name, displayName, description, distinguishedName, string.Empty, string.Empty, nodeType)
		{
		}

		public SecurityListViewItem(int imageIndex, string sid, string domain, string name, string displayName,
			string description, string distinguishedName, string mail, string userPrincipalName, TreeNodeType nodeType)
			: base(new string[] { displayName, domain, description }, imageIndex)
		{
			m_Sid = sid;
			m_Domain = domain;
			m_Name = name;
			m_DisplayName = displayName;
			m_Description = description;
			m_DistinguishedName = distinguishedName;
			m_Mail = mail;
			m_NodeType = nodeType;
			if (string.IsNullOrEmpty(userPrincipalName))
			{
				userPrincipalName = string.IsNullOrEmpty(domain) ? name : name + "@" + domain;
			}
			m_UserPrincipalName = userPrincipalName;
		}

		#region Properties

		/// <summary>The SID as text; empty for an account given by name only.</summary>
		public string Sid
		{
			get { return m_Sid; }
		}

		/// <summary>The DNS domain (for local accounts machine name + ".domain.local").</summary>
		public string Domain
		{
			get { return m_Domain; }
			set { m_Domain = value; }
		}

		/// <summary>The account name (sAMAccountName, computer name).</summary>
		public new string Name
		{
			get { return m_Name; }
		}

		public string DisplayName
		{
			get { return m_DisplayName; }
		}

		public string Description
		{
			get { return m_Description; }
		}

		public string DistinguishedName
		{
			get { return m_DistinguishedName; }
		}

		public string Mail
		{
			get { return m_Mail; }
		}

		public string UserPrincipalName
		{
			get { return m_UserPrincipalName; }
		}

		public TreeNodeType NodeType
		{
			get { return m_NodeType; }
		}

		/// <summary>True if the domain of the object could not be found in DNS.</summary>
		public bool DNSDomainLookupError
		{
			get { return m_DNSDomainLookupError; }
			set { m_DNSDomainLookupError = value; }
		}

		#endregion

		/// <summary>
		/// A copy with the same object data and column texts, for adding to another list.
		/// </summary>
		public override object Clone()
		{
			SecurityListViewItem item = new SecurityListViewItem(ImageIndex, m_Sid, m_Domain, m_Name, m_DisplayName,
				m_Description, m_DistinguishedName, m_Mail, m_UserPrincipalName, m_NodeType);
			item.DNSDomainLookupError = m_DNSDomainLookupError;
			for (int i = 0; i < SubItems.Count && i < item.SubItems.Count; i++)
			{
				item.SubItems[i].Text = SubItems[i].Text;
			}
			item.Tag = Tag;
			return item;
		}
	}
}
