using System;
using Microsoft.Win32;

namespace prileno.CommonLib.Helper
{
	/// <summary>
	/// Description rsume de HelperUser.
	/// </summary>
	public class HelperUser
	{
        public static string GetUserWithoutDomain(string user) {
            if(user.IndexOf("@")>=0) { // user@domain
                return user.Substring(0, user.IndexOf("@"));

            } else if(user.IndexOf("\\")>=0) { // standard domain\user
                return user.Substring(user.LastIndexOf("\\")+1);

            } else {
                return user;
            }
        }

        public static string GetDomainWithoutUser(string user, out bool dnsStyle) {
            // dnsStyle is true only for the '@' form. A name without '@' or '\' gives an empty
            // domain.
            dnsStyle = false;

            if(user.IndexOf("@")>=0) { // user@domain
                dnsStyle = true;
                return user.Substring(user.IndexOf("@")+1);

            } else if(user.IndexOf("\\")>=0) { // standard domain\user
                dnsStyle = false;
                return user.Substring(0, user.IndexOf("\\"));

            } else {
                return string.Empty;
            }
        }

        public static string GetGroupNameNT(string ldapGroup) {
            string groupNt = ldapGroup;
            if(ldapGroup.IndexOf(",")>0) {
                try {
                    // Skips three characters and stops at the first comma, so
                    // "CN=Admins,OU=Groups" gives "Admins". A comma before index 3 makes Substring
                    // throw; the exception is logged and the input is returned unchanged.
                    groupNt = ldapGroup.Substring(3, ldapGroup.IndexOf(",")-3);
                } catch (Exception ex) {
                	TraceHelper.Write(ex);
                }
            }
            return groupNt;
        }
	}
}
