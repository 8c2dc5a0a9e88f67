using System;

namespace prileno.CommonLib.License
{
	/// <summary>
	/// Contract details of a licence: maintenance period and the contracted amounts.
	/// </summary>
	public class LicenseContractDetails
	{
		/// <summary>
		/// The maintenance dates start as DateTime.MaxValue, which means "no maintenance contract".
		/// </summary>
		public LicenseContractDetails()
		{
            vMaintenanceStart = DateTime.MaxValue;
            vMaintenanceEnd = DateTime.MaxValue;
		}

		public DateTime vMaintenanceStart { get; set; }
		public DateTime vMaintenanceEnd { get; set; }
		public int vSMAdvancedServes { get; set; }
		public int vSMEnterpriseServers { get; set; }
		public int vSMStandardServers { get; set; }
		public int vCALs { get; set; }
		public int vWMAdvancedUsers { get; set; }
		public int vWMEnterpriseUsers { get; set; }
		public int vWMStandardUsers { get; set; }
	}
}
