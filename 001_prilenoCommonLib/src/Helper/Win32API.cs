/*
 * Declares the Windows API imports used for logon, impersonation and handle cleanup. Two helpers
 * turn a Win32 error code into its system message and a binary SID into its string form. The three
 * enums have the same values as the Windows SECURITY_IMPERSONATION_LEVEL, TOKEN_TYPE and
 * TOKEN_INFORMATION_CLASS types.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;

namespace prileno.CommonLib.Helper {
    public enum SecurityImpersonationLevel {
        SecurityAnonymous = 0,
        SecurityIdentification = 1,
        SecurityImpersonation = 2,
        SecurityDelegation = 3,
    }

    public enum SecurityTokenType {
        TokenPrimary = 1,
        TokenImpersonation = 2
    }

    /// <summary>
    /// Only TokenUser has an explicit value; the rest count up from it, so TokenGroups is 2 and
    /// TokenOrigin is 17.
    /// </summary>
    public enum TokenInformationClass {
        TokenUser = 1,
        TokenGroups,
        TokenPrivileges,
        TokenOwner,
        TokenPrimaryGroup,
        TokenDefaultDacl,
        TokenSource,
        TokenType,
        TokenImpersonationLevel,
        TokenStatistics,
        TokenRestrictedSids,
        TokenSessionId,
        TokenGroupsAndPrivileges,
        TokenSessionReference,
        TokenSandBoxInert,
        TokenAuditPolicy,
        TokenOrigin
    }

    /// <summary>
    /// Calls into the Windows API for logon, impersonation and error texts.
    /// </summary>
    public static class Win32API {
        private const int FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200;
        private const int FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;

        /// <summary>
        /// SetLastError = true lets callers read the failure code with Marshal.GetLastWin32Error
        /// after a false return.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool ImpersonateLoggedOnUser(IntPtr hToken);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool RevertToSelf();

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr handle);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, EntryPoint = "FormatMessageW")]
        private static extern int FormatMessage(int dwFlags, IntPtr lpSource, int dwMessageId, int dwLanguageId, StringBuilder lpBuffer, int nSize, IntPtr arguments);

        /// <summary>
        /// System message text for a Win32 error code.
        /// </summary>
        public static string FormatMessage(int errorCode) {
            // The system text goes into a 1024-character buffer. The return value is the number of
            // characters written, or 0 on failure, which yields an empty string. Trim removes the
            // line break that system messages end with.
            StringBuilder message = new StringBuilder(1024);
            int length = FormatMessage(FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_IGNORE_INSERTS, IntPtr.Zero, errorCode, 0, message, message.Capacity, IntPtr.Zero);
            return message.ToString(0, length).Trim();
        }

        /// <summary>
        /// String form of a binary SID, e.g. "S-1-5-21-1-2-3-500".
        /// </summary>
        public static string ConvertByteToStringSid(byte[] sid) {
            // The SID is read from offset 0 of the array; SecurityIdentifier throws if the bytes
            // do not form a valid SID.
            return new SecurityIdentifier(sid, 0).ToString();
        }
    }
}
