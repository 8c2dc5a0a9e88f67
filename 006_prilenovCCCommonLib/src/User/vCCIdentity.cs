/*
 * Holds a user's name, domain, password and authentication kind, and builds user-name strings from
 * them. One constructor takes every value; the other describes the current Windows user with an
 * empty password. When no domain is found, the machine name is used as the domain, which makes
 * LoggedOnLocal true. FullName and FullNameNT4 return the bare name for standalone
 * username/password logins and a domain-qualified name otherwise.
 */
using System;
using System.Security.Principal;
using prileno.vCCAPI.User;
using prileno.WinCommonLibC.Helper;

namespace prileno.vCCCommonLib.User
{
	/// <summary>
	/// Enthält alle User2relevante Informationen wie LoginName, Domain oder Passwort zum übergeben damit der Benutzerdatenaustausch optimal funktioniert
	/// </summary>
	public class vCCIdentity : IvCCIdentity
	{
		#region Constructors

		public vCCIdentity(vCCAuthType type, bool isAuthenticated, string name, string domain, string password)
		{
			this.m_vCCAuthType = type;
			this.m_Domain = domain;

			this.m_DomainNT4 = IdentityHelp.ConvertDns2NT4DomainName(m_Domain);
			this.m_Password = password;
			this.m_AuthenticationType = type.ToString();
			this.m_IsAuthenticated = isAuthenticated;
			this.m_Name = name;
		}

		public vCCIdentity(bool isAuthenticated)
		{
			this.m_vCCAuthType = vCCAuthType.DomainIntegrated;
			this.m_Domain = IdentityHelp.GetDomainDnsForCurrentUserSid();
			// An empty result means no domain was resolved for the current user's SID, so the
			// account is treated as local to this machine.
			if (m_Domain == string.Empty)
			{
				this.m_Domain = Environment.MachineName;
                this.m_DomainNT4 = Environment.MachineName;
			}
			else
			{
				this.m_DomainNT4 = IdentityHelp.ConvertDns2NT4DomainName(m_Domain);
			}
            
			this.m_Password = string.Empty;
			this.m_AuthenticationType = m_vCCAuthType.ToString();
			this.m_IsAuthenticated = isAuthenticated;
			this.m_Name = Environment.UserName;
		}

		#endregion

		private string m_AuthenticationType;
		private bool m_IsAuthenticated;
		private string m_Name;
		private string m_Domain;
		private string m_DomainNT4;
		private string m_Password;
		private vCCAuthType m_vCCAuthType;


		#region IVCCIdentity Members

		public string AuthenticationType
		{
			get { return m_AuthenticationType; }
		}

		public bool IsAuthenticated
		{
			get { return m_IsAuthenticated; }
		}

		public string Name
		{
			get { return m_Name; }
		}

		public vCCAuthType vCCAuthType
		{
			get { return m_vCCAuthType; }
		}

		/// <summary>
		/// Switches to standalone login, so FullName and FullNameNT4 return just the new name.
		/// AuthenticationType keeps the string set by the constructor.
		/// </summary>
		public void SetUsernamePwd(string username)
		{
			this.m_vCCAuthType = vCCAuthType.StandaloneUsernamePassword;
			this.m_Name = username;
		}

		public string Domain
		{
			get 
            {
                // For a local account, ".domain.local" is appended to the machine name, so PC01
                // becomes PC01.domain.local.
                if (LoggedOnLocal)
                    return m_Domain + ".domain.local";
                else
                    return m_Domain; 
            }
		}

		/// <summary>
		/// Die Domäne im DomainName2000(NT4) Syntax ('Domain\User' Syntax)
		/// </summary>
		public string DomainNT4
		{
			get { return m_DomainNT4; }
		}

		public string Password
		{
			get { return m_Password; }
		}
	
		/// <summary>
		/// get derivative FullNameUPN -> UPN-Syntax + standardized
		/// </summary>
		public string FullName
		{
			get 
			{
				if (this.vCCAuthType ==  vCCAuthType.StandaloneUsernamePassword)
				{
					return Name;
				}
				else
				{
					return Name + "@" + Domain;
				}
			}
		}

		public string FullNameNT4
		{
			get 
			{
				if (this.vCCAuthType ==  vCCAuthType.StandaloneUsernamePassword)
				{
					return Name;
				}
				else
				{
					return DomainNT4 + "\\" + Name;
				}
			}
		}

		public bool LoggedOnLocal
		{
			// Ordinal, case-sensitive comparison with the machine name.
			get { return m_Domain.Equals(Environment.MachineName); }
		}

		#endregion
	}
}
