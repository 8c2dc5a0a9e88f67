/*
 * Declares advapi32 entry points for shutting down a machine and reading access-token data;
 * SetLastError lets callers read the Win32 error after a false return.
 */
using System;
using System.Runtime.InteropServices;

namespace prileno.jalraLiaCommonLib.Helper
{
	public class AdvapiWrapper
	{
		[DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool InitiateSystemShutdownEx(
			string lpMachineName,
			string lpMessage,
			uint dwTimeout,
			bool bForceAppsClosed,
			bool bRebootAfterShutdown,
			ShutdownReason dwReason);

		/// <summary>
		/// If the buffer is too small, returnLength receives the size that is needed.
		/// </summary>
		[DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
		public static extern bool GetTokenInformation(
			IntPtr tokenHandle,
			TokenInformationClass tokenInformationClass,
			[Out] byte[] tokenInformation,
			uint tokenInformationLength,
			ref uint returnLength);
	}
}
