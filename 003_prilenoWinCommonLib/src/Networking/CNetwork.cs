using System;
using System.Net;
using System.Net.Sockets;

namespace prileno.WinCommonLib.Networking
{
    /// <summary>
    /// Server, credentials and remote path (like server\IPC$) of a network connection made by
    /// CNetwork.NetworkConnection_Create.
    /// </summary>
    public class CConnectionParameters
    {
        public string Servername;
        public string Username;
        public string Password;
        public string ConnectionPath;

        public CConnectionParameters()
        {
            Servername = string.Empty;
            Username = string.Empty;
            Password = string.Empty;
            ConnectionPath = string.Empty;
        }
    }

    /// <summary>
    /// Network connections to a server share through WinNetworkDevice, and name resolution.
    /// </summary>
    public class CNetwork
    {
        /// <summary>
        /// A connection to the server exists already (with other credentials).
        /// </summary>
        private const int ERROR_SESSION_CREDENTIAL_CONFLICT = 1219;

        /// <summary>
        /// Connected: this call made the connection, so the caller deletes it afterwards.
        /// AlreadyConnected: a connection existed before and stays as it is.
        /// </summary>
        public enum ConnectionCreateResult
        {
            Connected,
            AlreadyConnected,
            ConnectionError
        }

        /// <summary>
        /// Connects to \\ConnectionPath with the given credentials, without a local device and
        /// without remembering it in the profile.
        /// </summary>
        public static ConnectionCreateResult NetworkConnection_Create(CConnectionParameters clsParameters)
        {
            WinNetworkDevice device = new WinNetworkDevice();
            device.Connect(null, GetUncPath(clsParameters.ConnectionPath), clsParameters.Username, clsParameters.Password, false);
            switch (device.ReturnValue)
            {
                case 0:
                    return ConnectionCreateResult.Connected;
                case ERROR_SESSION_CREDENTIAL_CONFLICT:
                    return ConnectionCreateResult.AlreadyConnected;
                default:
                    return ConnectionCreateResult.ConnectionError;
            }
        }

        /// <summary>
        /// Removes the connection made by NetworkConnection_Create, also when files are open on it.
        /// </summary>
        public static bool NetworkConnection_Delete(CConnectionParameters clsParameters)
        {
            return new WinNetworkDevice().Disconnect(GetUncPath(clsParameters.ConnectionPath), true);
        }

        /// <summary>
        /// First IPv4 address of a computer name (an address passes through unchanged); null when
        /// the name does not resolve.
        /// </summary>
        public static IPAddress GetIpAddressFromComputerName(string strComputerName)
        {
            try
            {
                foreach (IPAddress address in Dns.GetHostAddresses(strComputerName))
                {
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                        return address;
                }
            }
            catch (SocketException ex)
            {
            }
            return null;
        }

        private static string GetUncPath(string strPath)
        {
            return "\\\\" + strPath.TrimStart('\\');
        }
    }
}
