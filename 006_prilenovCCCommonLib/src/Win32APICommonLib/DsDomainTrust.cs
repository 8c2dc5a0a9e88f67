namespace prileno.Win32APICommonLib
{
	/// <summary>
	/// One domain of DsEnumerateDomainTrusts (DS_DOMAIN_TRUSTS): its NetBIOS and DNS names, the
	/// domain SID and the trust flags.
	/// </summary>
	public class DsDomainTrust
	{
		private string m_NetbiosDomainName;
		private string m_DnsDomainName;
		private string m_DomainSid;
		private int m_Flags;
		private int m_ParentIndex;
		private int m_TrustType;
		private int m_TrustAttributes;

		public DsDomainTrust(string netbiosDomainName, string dnsDomainName, string domainSid,
			int flags, int parentIndex, int trustType, int trustAttributes)
		{
			m_NetbiosDomainName = netbiosDomainName;
			m_DnsDomainName = dnsDomainName;
			m_DomainSid = domainSid;
			m_Flags = flags;
			m_ParentIndex = parentIndex;
			m_TrustType = trustType;
			m_TrustAttributes = trustAttributes;
		}

		/// <summary>The NetBIOS (NT4) name of the domain.</summary>
		public string NetbiosDomainName
		{
			get { return m_NetbiosDomainName; }
		}

		/// <summary>The DNS name of the domain.</summary>
		public string DnsDomainName
		{
			get { return m_DnsDomainName; }
		}

		/// <summary>The SID of the domain as text, or null if unknown.</summary>
		public string DomainSid
		{
			get { return m_DomainSid; }
		}

		/// <summary>The DS_DOMAIN_* flags of the trust.</summary>
		public int Flags
		{
			get { return m_Flags; }
		}

		/// <summary>The text shown in lists (DisplayMember), the DNS name.</summary>
		public string DisplayName
		{
			get { return m_DnsDomainName; }
		}

		public override string ToString()
		{
			return DisplayName;
		}
	}
}
