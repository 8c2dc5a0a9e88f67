/*
 * Instance wrapper for mapping and unmapping a network share that keeps the outcome of the last
 * call. Connect and Disconnect first reset ReturnValue and ErrorDescription. They then store the
 * WNet return code and, on failure, a system message text from GetAPIErrorDescription, so callers
 * read these properties right after each call. An exception inside either method is stored as code
 * 1 with the exception message.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.VisualBasic;

namespace prileno.WinCommonLib.Networking
{
    public class WinNetworkDevice
    {
        #region "enum ressource"
        //-------------------------       
        private struct NETRESOURCE
        {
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
        /// Without CharSet or ExactSpelling the runtime marshals strings as ANSI and looks up the
        /// plain name before the A-suffixed export.
        /// </summary>
        [DllImport("mpr.dll", SetLastError = true)]
        private static extern int WNetAddConnection2(ref NETRESOURCE lpNetResource, string lpPassword, string lpUserName, int dwFlags);

        /// <summary>
        /// By default bool is marshalled as a 4-byte Win32 BOOL, matching the API's force flag.
        /// </summary>
        [DllImport("mpr.dll", SetLastError = true)]
        private static extern int WNetCancelConnection2(string lpName, int dwFlags, bool bForce);

        private const int MAX_MESSAGE_LENGTH = 512;
        private const int FORMAT_MESSAGE_FROM_SYSTEM = 0x1000;

        [DllImport("kernel32.dll", EntryPoint = "FormatMessageA", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int FormatMessage(int dwFlags, int lpSource, int dwMessageId, int dwLanguageId, StringBuilder lpBuffer, int nSize, int Arguments);
        #endregion

        #region "variables"

        private string m_ErrorDescription;
        private int m_ReturnValue;
        #endregion

        #region "properties"
        /// <summary>
        /// Code of the last Connect or Disconnect: 0 on success, the WNet code on failure, or 1
        /// after an exception.
        /// </summary>
        public int ReturnValue
        {
            get
            {
                return m_ReturnValue;
            }
        }

        /// <summary>
        /// Empty after success; otherwise the system text for ReturnValue or the exception message.
        /// It can also stay empty when the system has no text for the code.
        /// </summary>
        public string ErrorDescription
        {
            get
            {
                return m_ErrorDescription;
            }
        }
        #endregion

        #region "private methods"
        public WinNetworkDevice()
        {
            m_ReturnValue = 0;
        }

        private string GetAPIErrorDescription(int ApiErrNumber)
        {
            // Derives the friendly, descriptive error message
            // based upon the Windows API return value.
            int lngBufferLength;
            StringBuilder strBuffer = new StringBuilder(MAX_MESSAGE_LENGTH);

            try
            {
                // FORMAT_MESSAGE_FROM_SYSTEM looks the code up in the system message table,
                // language 0 lets Windows choose, and the text is capped by the 512-character
                // buffer. The result is the count of characters written, so 0 means no text was
                // found and an empty string is returned.
                lngBufferLength = FormatMessage(FORMAT_MESSAGE_FROM_SYSTEM, 0, ApiErrNumber, 0, strBuffer, strBuffer.Capacity, 0);

                if (lngBufferLength > 0)
                    return strBuffer.ToString();
                else
                    return string.Empty;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }
        #endregion

        #region "public methods"
        public bool Connect(string LocalDeviceName, string RemoteName, string UserName, string Password, bool Persistent)
        {
            // To connect to a non-Microsoft device ignore the password item when you prompt the user or pass "" as the value of the password structure. 
            try
            {
                m_ErrorDescription = string.Empty;
                m_ReturnValue = 0;

                NETRESOURCE resource;
                resource.dwScope = RESOURCE_GLOBALNET;
                resource.dwType = RESOURCETYPE_DISK;
                resource.dwDisplayType = RESOURCEDISPLAYTYPE_GENERIC;
                resource.dwUsage = RESOURCEUSAGE_CONNECTABLE;
                resource.lpLocalName = LocalDeviceName;
                resource.lpRemoteName = RemoteName;
                resource.lpProvider = string.Empty;
                resource.lpComment = string.Empty;

                // An empty user name clears the password as well, so both reach the API as null
                // and any given password is dropped.
                if (Strings.StrComp(UserName, string.Empty, CompareMethod.Binary) == 0)
                {
                    UserName = null;
                    Password = null;
                }

                // User password should be to pass as parameter but is not intelligent
                if (Persistent)
                    m_ReturnValue = WNetAddConnection2(ref resource, Password, UserName, CONNECT_UPDATE_PROFILE);
                else
                    m_ReturnValue = WNetAddConnection2(ref resource, Password, UserName, CONNECT_NO_UPDATE_PROFILE);

                // Persistent selects CONNECT_UPDATE_PROFILE above, which stores the mapping in the
                // profile. Code 1219 also counts as success, but ReturnValue keeps 1219 and
                // ErrorDescription stays empty.
                if (m_ReturnValue == 0)
                    return true;
                else if (m_ReturnValue == 1219)
                    return true;
                else
                {
                    m_ErrorDescription = GetAPIErrorDescription(m_ReturnValue);
                    return false;
                }
            }
            catch (Exception ex)
            {
                m_ReturnValue = 1; // unknown error number
                m_ErrorDescription = ex.Message;
                return false;
            }
        }
        public bool Disconnect(string LocalDeviceName, bool Force)
        {
            try
            {
                m_ErrorDescription = string.Empty;
                m_ReturnValue = 0;

                // CONNECT_UPDATE_PROFILE is always passed, so a mapping stored in the profile is
                // removed there too.
                m_ReturnValue = WNetCancelConnection2(LocalDeviceName, CONNECT_UPDATE_PROFILE, Force);

                if (m_ReturnValue == 0)
                    return true;
                else
                {
                    m_ErrorDescription = GetAPIErrorDescription(m_ReturnValue);
                }
            }
            catch (Exception ex)
            {
                m_ReturnValue = 1; // unknown error number
                m_ErrorDescription = ex.Message;
            }
            // Both the API-failure path and the exception path end here, so every non-zero outcome
            // returns false.
            return false;
        }
        #endregion
    }
}
