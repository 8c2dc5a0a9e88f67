/*
 * Static helpers that map a remote share to a local device name such as "z:" and remove that
 * mapping again, through the ANSI WNet functions of mpr.dll. Both methods return true only when
 * the API returns 0. Any other code and any exception become false, and no error code is kept for
 * the caller.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;

namespace prileno.WinCommonLib.Networking
{
    public class NetworkAccessor
    {
        #region "enum ressource"
        //-------------------------       
        public struct NETRESOURCE
        {
            /// <summary>
            /// The fields follow the native NETRESOURCE order, because the struct is marshalled
            /// field by field in declaration order; reordering them breaks the call.
            /// </summary>
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }
        private const int RESOURCEDISPLAYTYPE_GENERIC = 0x0;
        private const int RESOURCE_GLOBALNET = 0x2;
        private const int RESOURCETYPE_ANY = 0x0;
        private const int RESOURCETYPE_DISK = 0x1;
        private const int RESOURCEUSAGE_CONNECTABLE = 0x1;

        // dwFlags
        private const int CONNECT_UPDATE_PROFILE = 0x1;
        private const int CONNECT_NO_UPDATE_PROFILE = 0x0;

        private const int ERROR_ALREADY_CONNECTED = 0x55;
        #endregion

        #region "external ressources"
        /// <summary>
        /// Binding to the A-suffixed export with ExactSpelling and CharSet.Ansi makes the struct
        /// strings and the VBByRefStr parameters travel as ANSI strings.
        /// </summary>
        [DllImport("mpr.dll", EntryPoint = "WNetAddConnection2A", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int WNetAddConnection2(ref NETRESOURCE lpNetResource, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpPassword, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpUserName, int dwFlags);
        [DllImport("mpr.dll", EntryPoint = "WNetCancelConnection2A", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int WNetCancelConnection2([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpName, int dwFlags, int fForce);
        #endregion

        #region "methods"
        /// <summary>
        /// The mapping is made with CONNECT_NO_UPDATE_PROFILE, so it is not written to the user
        /// profile. Scope, disk type and connectable usage are fixed.
        /// </summary>
        public static bool ConnectNetworkDevice(string strLocalDevice, string strRemoteName, string strUserName, string strUserPassword)
        {
            // strLocalDevice: virtual local device like z: 
            // To connect to a non-Microsoft device ignore the password item when you prompt the user or pass "" as the value of the password structure. 
            int intReturnValue;
            NETRESOURCE resource;
            resource.dwScope = RESOURCE_GLOBALNET;
            resource.dwType = RESOURCETYPE_DISK;
            resource.dwDisplayType = RESOURCEDISPLAYTYPE_GENERIC;
            resource.dwUsage = RESOURCEUSAGE_CONNECTABLE;
            resource.lpLocalName = strLocalDevice;
            resource.lpRemoteName = strRemoteName;
            resource.lpProvider = "";
            resource.lpComment = "";

            try
            {
                // An empty user name becomes null, and the password becomes null only if it is
                // empty too, so a password given without a user name is still passed on.
                if (Strings.StrComp(strUserName, string.Empty, CompareMethod.Binary) == 0)
                {
                    strUserName = null;
                    if ((Strings.StrComp(strUserPassword, string.Empty, CompareMethod.Binary) == 0))
                        strUserPassword = null;
                }

                // User password should be to pass as parameter but is not intelligent
                intReturnValue = WNetAddConnection2(ref resource, ref strUserPassword, ref strUserName, CONNECT_NO_UPDATE_PROFILE);

                if (intReturnValue == 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public static bool CancelNetworkConnection(string strLocalDevice, bool blnForce)
        {
            // strLocalDevice: virtual local device like z: 
            int intReturnValue;

            try
            {
                // CONNECT_UPDATE_PROFILE also removes the mapping from the profile, and blnForce
                // becomes 1 or 0 for fForce.
                intReturnValue = WNetCancelConnection2(ref strLocalDevice, CONNECT_UPDATE_PROFILE, Convert.ToInt32(blnForce));

                if (intReturnValue == 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion
    }
}
