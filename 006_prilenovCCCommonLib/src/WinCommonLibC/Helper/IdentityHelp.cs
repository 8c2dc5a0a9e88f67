using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Principal;
using prileno.Win32APICommonLib;

namespace prileno.WinCommonLibC.Helper
{
	/// <summary>
	/// Domain information of this machine and the current user, read with DsEnumerateDomainTrusts
	/// of Windows. Other systems (Mono) belong to no Windows domain: there the list of domains is
	/// empty and the current user is a local account.
	/// </summary>
	public static class IdentityHelp
	{
		#region Win32

		private const uint DS_DOMAIN_ALL = 0x3F;

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct DS_DOMAIN_TRUSTS
		{
			public string NetbiosDomainName;
			public string DnsDomainName;
			public uint Flags;
			public uint ParentIndex;
			public uint TrustType;
			public uint TrustAttributes;
			public IntPtr DomainSid;
			public Guid DomainGuid;
		}

		[DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
		private static extern int DsEnumerateDomainTrusts(string serverName, uint flags, out IntPtr domains, out uint domainCount);

		[DllImport("netapi32.dll")]
		private static extern int NetApiBufferFree(IntPtr buffer);

		#endregion

		/// <summary>
		/// The domains this machine belongs to or trusts; empty if it is in no domain.
		/// </summary>
		public static DsDomainTrust[] AllTrustedDomains
		{
			get
			{
				List<DsDomainTrust> trusts = new List<DsDomainTrust>();
				if (Environment.OSVersion.Platform != PlatformID.Win32NT)
					return trusts.ToArray();

				IntPtr buffer;
				uint count;
				// A machine outside any domain gets an error code here and has no trusts.
				if (DsEnumerateDomainTrusts(null, DS_DOMAIN_ALL, out buffer, out count) != 0)
					return trusts.ToArray();
				try
				{
					int size = Marshal.SizeOf(typeof(DS_DOMAIN_TRUSTS));
					for (int i = 0; i < count; i++)
					{
						DS_DOMAIN_TRUSTS trust = (DS_DOMAIN_TRUSTS)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * size), typeof(DS_DOMAIN_TRUSTS));
						string sid = trust.DomainSid == IntPtr.Zero ? null : new SecurityIdentifier(trust.DomainSid).Value;
						trusts.Add(new DsDomainTrust(trust.NetbiosDomainName ?? string.Empty, trust.DnsDomainName ?? string.Empty, sid,
							(int)trust.Flags, (int)trust.ParentIndex, (int)trust.TrustType, (int)trust.TrustAttributes));
					}
				}
				finally
				{
					NetApiBufferFree(buffer);
				}
				return trusts.ToArray();
			}
		}

		/// <summary>
		/// The NetBIOS name of a domain given by its DNS name. A name that is no known domain (the
		/// local machine) is returned as it is.
		/// </summary>
		public static string ConvertDns2NT4DomainName(string dnsDomainName)
		{
			foreach (DsDomainTrust trust in AllTrustedDomains)
			{
				if (string.Compare(trust.DnsDomainName, dnsDomainName, true) == 0 && trust.NetbiosDomainName.Length > 0)
					return trust.NetbiosDomainName;
			}
			return dnsDomainName;
		}

		/// <summary>
		/// The DNS name of the domain of the current user's SID, or an empty string for a local
		/// account.
		/// </summary>
		public static string GetDomainDnsForCurrentUserSid()
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return string.Empty;

			SecurityIdentifier domainSid = WindowsIdentity.GetCurrent().User.AccountDomainSid;
			if (domainSid == null)
				return string.Empty;
			foreach (DsDomainTrust trust in AllTrustedDomains)
			{
				if (trust.DomainSid == domainSid.Value)
					return trust.DnsDomainName;
			}
			return string.Empty;
		}
	}
}
