using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;
using prileno.CommonLib.Helper;

namespace prileno.CommonLib.License
{
	/// <summary>
	/// Install date and last logon of a licence with limited run time. It is stored encrypted in
	/// the licence's LicenseDate element (LicenseHandler.SetTimeBombInfoToLicense).
	/// </summary>
	[Serializable]
	public class TimeBomb
	{
		#region Private Member

		private long m_InstallDate;
		private long m_LastLogonDate;

		#endregion

		#region Constructor

		/// <param name="installDate">Install date in ticks</param>
		/// <param name="lastLogonDate">Last logon in ticks</param>
		public TimeBomb(long installDate, long lastLogonDate)
		{
			this.m_InstallDate = installDate;
			this.m_LastLogonDate = lastLogonDate;
		}

		#endregion

		#region Public Member

		public DateTime InstallDate
		{
			get { return new DateTime(m_InstallDate); }
		}

		public DateTime LastLogonDate
		{
			get { return new DateTime(m_LastLogonDate); }
		}

		/// <param name="lastLogonDate">Last logon in ticks</param>
		public void SetLastLogonDate(long lastLogonDate)
		{
			this.m_LastLogonDate = lastLogonDate;
		}

		/// <summary>
		/// Serialises the time bomb and encrypts it with SecretKey.
		/// </summary>
		public static string EncryptAndGetString(TimeBomb bomb)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				new SoapFormatter().Serialize(ms, bomb);
				return SecretKey.EncryptData(Encoding.UTF8.GetString(ms.ToArray()));
			}
		}

		/// <summary>
		/// Reverses EncryptAndGetString; text that it did not make throws.
		/// </summary>
		public static TimeBomb DecryptAndGetClass(string encrypted)
		{
			using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(SecretKey.DecryptData(encrypted))))
			{
				return (TimeBomb)new SoapFormatter().Deserialize(ms);
			}
		}

		#endregion
	}
}
