/*
 * Runs code under another Windows account. ImpersonateUser logs the account on through
 * Win32API.LogonUser and applies the returned token to the calling thread; Undo or Dispose later
 * reverts the thread and closes that token. A caller sets the credentials in a constructor, calls
 * Impersonate, does its work, then calls Undo or Dispose. The token handle and the impersonation
 * flag are the state these calls share. Impersonate throws on Win32 failures, with text from
 * getWin32ErrMessage, while the undo path only traces them.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace prileno.CommonLib.Helper {
    public enum LicenceIdentPackages
    {
        Standard = 30619,
        Standard_CSG = 30760,
        Standard_DownloadCenter = 30112,
        Standard_CSG_DownloadCenter = 30089,
        Standard_SharePoint = 30345
    }

    public enum LicenceIdentification
    {
        StandardWebparts,
        DownloadCenter,
        RenderEngine,
        CSG_Access,
        SharePoint
    }

    public class ImpersonateUser: IDisposable {
        /// <summary>
        /// These match the Win32 LogonUser constants for the network-cleartext logon type and the
        /// default logon provider.
        /// </summary>
        private const int LOGON32_LOGON_NETWORK_CLEARTEXT = 8;
        private const int LOGON32_PROVIDER_DEFAULT = 0;

        private bool m_isImpersonated;
        private SecurityImpersonationLevel m_secLevel;
        private string m_strLoginUPN = string.Empty;
        private string m_strPwd = string.Empty;
        private string m_nt4Domain = string.Empty;
        /// <summary>
        /// Token from LogonUser, owned by this instance; IntPtr.Zero means no token is open, which
        /// the failure path in Impersonate checks.
        /// </summary>
        private IntPtr m_tokenHandle = IntPtr.Zero;

        /// <summary>
        /// Leaves m_nt4Domain empty, so LogonUser receives an empty domain with the UPN.
        /// </summary>
        public ImpersonateUser(string strLoginUPN, string strPwd) {
            this.m_strLoginUPN = strLoginUPN;
            this.m_strPwd = strPwd;
            this.m_secLevel = SecurityImpersonationLevel.SecurityImpersonation;
        }

        /// <summary>
        /// ImpersonateUser will call LogonUser with LOGON32_LOGON_NETWORK_CLEARTEXT logon type
        /// </summary>
        public ImpersonateUser(string strsAMAccountName, string strPwd, string nt4Domain) {
            this.m_strLoginUPN = strsAMAccountName;
            this.m_strPwd = strPwd;
            this.m_nt4Domain = nt4Domain;
            this.m_secLevel = SecurityImpersonationLevel.SecurityImpersonation;
        }

        public ImpersonateUser(string strLoginUPN, string strPwd, SecurityImpersonationLevel secLevel) {
            this.m_strLoginUPN = strLoginUPN;
            this.m_strPwd = strPwd;
            this.m_secLevel = secLevel;
        }

        /// <summary>
        /// ImpersonateUser will call LogonUser with LOGON32_LOGON_NETWORK_CLEARTEXT logon type
        /// </summary>
        public ImpersonateUser(string strsAMAccountName, string strPwd, string nt4Domain, SecurityImpersonationLevel secLevel) {
            this.m_strLoginUPN = strsAMAccountName;
            this.m_strPwd = strPwd;
            this.m_nt4Domain = nt4Domain;
            this.m_secLevel = secLevel;
        }

        /// <summary>
        /// True only from a successful Impersonate until the next Undo or Dispose.
        /// </summary>
        public bool IsImpersonated {
            get {
                return this.m_isImpersonated;
            }
        }

        /// <summary>
        /// throws exception, if logon failed.
        /// </summary>
        public void Impersonate() {
            // A second call while impersonated does nothing, so the open token is not replaced.
            if (!this.m_isImpersonated) {
                try {
                    // The order matters: the token that LogonUser writes into m_tokenHandle is
                    // what ImpersonateLoggedOnUser applies. Each error text is built right after
                    // the failing call, so the saved last error belongs to that call.
                    if (!Win32API.LogonUser(this.m_strLoginUPN, this.m_nt4Domain, this.m_strPwd, LOGON32_LOGON_NETWORK_CLEARTEXT, LOGON32_PROVIDER_DEFAULT, ref this.m_tokenHandle))
                        throw new ApplicationException("LogonUser " + getWin32ErrMessage());

                    if (!Win32API.ImpersonateLoggedOnUser(this.m_tokenHandle))
                        throw new ApplicationException("ImpersonateLoggedOnUser " + getWin32ErrMessage());

                    this.m_isImpersonated = true;
                } catch (Exception) {
                    // A token may already exist when impersonation fails; closing it here keeps a
                    // failed call from holding the handle. The flag stays false and the original
                    // exception is rethrown.
                    if (this.m_tokenHandle != IntPtr.Zero) {
                        try {
                            Win32API.CloseHandle(this.m_tokenHandle);
                        } catch (Exception) {
                            // can't do anything
                        }
                        this.m_tokenHandle = IntPtr.Zero;
                    }
                    throw;
                }
            }
        }

        public void Undo() {
            this.UndoHelper();
        }

        #region IDisposable Members

        public void Dispose() {
            UndoHelper();
        }

        /// <summary>
        /// Undo and Dispose both use this. Each step is wrapped so that a Win32 failure is traced
        /// rather than thrown. It runs even if Impersonate never succeeded; CloseHandle then
        /// receives IntPtr.Zero, and its failure is only traced.
        /// </summary>
        private void UndoHelper() {
            try {
                if (!Win32API.RevertToSelf()) {
                    TraceHelper.Write("RevertToSelf " + getWin32ErrMessage());
                }
            } catch (Exception e1) {
                TraceHelper.Write(e1);
            }

            try {
                if (!Win32API.CloseHandle(this.m_tokenHandle)) {
                    TraceHelper.Write("CloseHandle " + getWin32ErrMessage());
                }
            } catch (Exception e2) {
                TraceHelper.Write(e2);
            }

            this.m_tokenHandle = IntPtr.Zero;
            this.m_isImpersonated = false;
        }

        #endregion

        /// <summary>
        /// Reads the last error saved for the failing import and that error's system text. If the
        /// lookup throws, the code stays -1 and the text stays "?". For code 5 the result begins
        /// "failed with error code 5, msg: ".
        /// </summary>
        private string getWin32ErrMessage() {
            int err = -1;
            string msg = "?";
            try {
                err = Marshal.GetLastWin32Error();
                msg = Win32API.FormatMessage(err);
            } catch (Exception e1) {
                TraceHelper.Write(e1);
            }

            return string.Format("failed with error code {0}, msg: {1}", err, msg);
        }
    }

}
