using System;
using System.Collections.Generic;

namespace prileno.CommonLib.License
{
	/// <summary>
	/// Content of a licence: owner, product type, limits, expiry and the licensed modules.
	/// int.MaxValue stands for "unlimited" and DateTime.MaxValue for "no date", as in LicenseModule.
	/// </summary>
	public class LicenseClass
	{
		#region Private Member

		private string m_Company;
		private string m_Comment;
		private string m_Version;
		private DateTime m_Created;
		private string m_CreatedBy;
		private ProductType m_ProdLicType;
		private string[] m_AllowedHosts;
		private int m_ExpireDays;
		private DateTime m_ExpireDate;
		private bool m_EvalLicense;
		private int m_MaxCPUs;
		private int m_MaxServers;
		private int m_MaxClients;
		private int m_MaxObjects;
		private List<LicenseModule> m_Modules;

		private string m_vCustomerId = String.Empty;
		private string m_wCustomerId = String.Empty;
		private DateTime m_MaintenanceStart = DateTime.MaxValue;
		private DateTime m_MaintenanceEnd = DateTime.MaxValue;
		private int m_CloudAdminUsers;
		private int m_CloudShaperUsers;
		private int m_CloudRobotUsers;
		private int m_CloudMasterUsers;
		private LicenseContractDetails m_ContractDetails;

		#endregion

		#region Constructor

		/// <param name="modules">Licensed modules; the list is kept, not copied</param>
		public LicenseClass(string company, string comment, string version, DateTime created, string createdBy, ProductType prodLicType, string[] allowedHosts, int expireDays, DateTime expireDate, bool evalLicense, int maxCPUs, int maxServers, int maxClients, int maxObjects, List<LicenseModule> modules)
		{
			this.m_Company = company;
			this.m_Comment = comment;
			this.m_Version = version;
			this.m_Created = created;
			this.m_CreatedBy = createdBy;
			this.m_ProdLicType = prodLicType;
			this.m_AllowedHosts = allowedHosts;
			this.m_ExpireDays = expireDays;
			this.m_ExpireDate = expireDate;
			this.m_EvalLicense = evalLicense;
			this.m_MaxCPUs = maxCPUs;
			this.m_MaxServers = maxServers;
			this.m_MaxClients = maxClients;
			this.m_MaxObjects = maxObjects;
			this.m_Modules = modules;
		}

		#endregion

		#region Public Member

		public string Company
		{
			get { return m_Company; }
		}

		public string Comment
		{
			get { return m_Comment; }
		}

		/// <summary>
		/// Licence version, checked against the program's versions
		/// </summary>
		public string Version
		{
			get { return m_Version; }
		}

		public DateTime Created
		{
			get { return m_Created; }
		}

		public string CreatedBy
		{
			get { return m_CreatedBy; }
		}

		public ProductType ProdLicType
		{
			get { return m_ProdLicType; }
		}

		/// <summary>
		/// Computer names the licence is bound to; empty for any computer
		/// </summary>
		public string[] AllowedHosts
		{
			get { return m_AllowedHosts; }
		}

		/// <summary>
		/// Days of use from the install date
		/// </summary>
		public int ExpireDays
		{
			get { return m_ExpireDays; }
		}

		public DateTime ExpireDate
		{
			get { return m_ExpireDate; }
		}

		/// <summary>
		/// Indicator for eval license
		/// </summary>
		public bool EvalLicense
		{
			get { return m_EvalLicense; }
		}

		public int MaxCPUs
		{
			get { return m_MaxCPUs; }
		}

		public int MaxServers
		{
			get { return m_MaxServers; }
		}

		public int MaxClients
		{
			get { return m_MaxClients; }
		}

		public int MaxObjects
		{
			get { return m_MaxObjects; }
		}

		public List<LicenseModule> Modules
		{
			get { return m_Modules; }
		}

		public string vCustomerId
		{
			get { return m_vCustomerId; }
			set { m_vCustomerId = value; }
		}

		public string wCustomerId
		{
			get { return m_wCustomerId; }
			set { m_wCustomerId = value; }
		}

		public DateTime MaintenanceStart
		{
			get { return m_MaintenanceStart; }
			set { m_MaintenanceStart = value; }
		}

		public DateTime MaintenanceEnd
		{
			get { return m_MaintenanceEnd; }
			set { m_MaintenanceEnd = value; }
		}

		public int CloudAdminUsers
		{
			get { return m_CloudAdminUsers; }
			set { m_CloudAdminUsers = value; }
		}

		public int CloudShaperUsers
		{
			get { return m_CloudShaperUsers; }
			set { m_CloudShaperUsers = value; }
		}

		public int CloudRobotUsers
		{
			get { return m_CloudRobotUsers; }
			set { m_CloudRobotUsers = value; }
		}

		public int CloudMasterUsers
		{
			get { return m_CloudMasterUsers; }
			set { m_CloudMasterUsers = value; }
		}

		/// <summary>
		/// Contract data of the licence; null when the licence carries none
		/// </summary>
		public LicenseContractDetails ContractDetails
		{
			get { return m_ContractDetails; }
			set { m_ContractDetails = value; }
		}

		/// <summary>
		/// A licence with a limited number of days or an end date runs with a time bomb
		/// </summary>
		public bool IsTimeBombed
		{
			get { return m_ExpireDays != int.MaxValue || m_ExpireDate != DateTime.MaxValue; }
		}

		/// <summary>
		/// True when the licence names no hosts or names this computer (case-insensitive)
		/// </summary>
		public bool IsAllowedForCurrentHost()
		{
			if (m_AllowedHosts == null || m_AllowedHosts.Length == 0)
				return true;

			foreach (string host in m_AllowedHosts)
			{
				if (String.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Licensed amount for an object type from the first module that limits it
		/// </summary>
		/// <returns>Ammount or Int.MaxValue if not in license</returns>
		public int GetMaxAmountForObjectType(int objectTypeId)
		{
			foreach (LicenseModule module in m_Modules)
			{
				int amount = module.GetMaxAmountForObjectType(objectTypeId);
				if (amount != int.MaxValue)
					return amount;
			}
			return int.MaxValue;
		}

		#endregion
	}
}
