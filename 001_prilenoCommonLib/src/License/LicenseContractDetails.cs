namespace prileno.CommonLib.License
{
	/// <summary>
	/// Summary description for LicenseContractDetails.
	/// </summary>
	public class LicenseContractDetails
	{
		/// <summary>
		/// Holds no data; creating an instance has no other effect.
		/// </summary>
		public LicenseContractDetails()
		{
            
		}
	}
}
