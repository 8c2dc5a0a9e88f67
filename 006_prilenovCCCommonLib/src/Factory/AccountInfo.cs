/*
 * Serializable holder for an account's SID, domain, display name, description and distinguished
 * name. Its properties are plain get/set pairs with no validation or lookup, and every value
 * starts as null until it is set.
 */
using System;

namespace prileno.vCCCommonLib.Factory
{
	[Serializable]
	public class AccountInfo
	{
		private string m_Sid;
		private string m_Domain;
		private string m_DisplayName;
		private string m_Description;
		private string m_DistinguishedName;

		public string Sid
		{
			get {return m_Sid;}
			set{m_Sid = value;}
		}

		public string Domain
		{
			get {return m_Domain;}
			set{m_Domain = value;}
		}

		public string DisplayName
		{
			get {return m_DisplayName;}
			set{m_DisplayName = value;}
		}

		public string Description
		{
			get {return m_Description;}
			set{m_Description = value;}
		}

		public string DistinguishedName
		{
			get {return m_DistinguishedName;}
			set{m_DistinguishedName = value;}
		}
        
		public AccountInfo()
		{
		}
	}
}
