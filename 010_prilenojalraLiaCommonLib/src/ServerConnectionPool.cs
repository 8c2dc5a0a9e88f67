/*
 * Opens authenticated IPC$ sessions to remote servers through the Windows networking API and
 * serialises their use per server. Connect finds or creates a per-server SCPItem under a lock,
 * waits on its mutex, then adds the connection with the given user and decrypted password.
 * Disconnect cancels the session if Connect created it and releases the mutex. On Ok and OtherUser
 * the mutex stays held until Disconnect, while Fail releases it before returning. Because a Mutex
 * is owned by the thread that acquired it, Disconnect must run on the thread that called Connect.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
using System.ComponentModel;
using prileno.vSIT2;

namespace prileno.jalraLiaCommonLib
{
    public static class ServerConnectionPool 
    {      
        #region ServeConnection definitions

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        public static extern uint WNetAddConnection2(IntPtr lpNetResource, string lpPassword, string lpUsername, uint dwFlags);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        public static extern uint WNetCancelConnection2(string lpName, uint dwFlags, bool fForce);

        public const uint RESOURCETYPE_ANY = 0;
        public const uint RESOURCETYPE_DISK = 0x00000001;
        public const uint RESOURCE_CONNECTED = 0x00000001;

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        public static extern uint WNetOpenEnum(uint dwScope, uint dwType, uint dwUsage, NETRESOURCE lpNetResource, ref IntPtr lphEnum);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        public static extern uint WNetEnumResource(IntPtr hEnum, ref int lpcCount, IntPtr lpBuffer, ref uint lpBufferSize);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        public static extern uint WNetCloseEnum(IntPtr hEnum);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern uint WNetGetUser(string lpName, IntPtr lpUserName, IntPtr lpnLength);

        #endregion ServeConnection definitions

        /// <summary>
        /// Maps each server name to its SCPItem; entries are added on first use and never removed.
        /// </summary>
        private static Hashtable m_ConnCount = new Hashtable();

        /// <summary>
        /// Lists every connected network resource whose remote path is \\server\share for the given
        /// server and adds each to resources. Returns the user of the first match, or an empty
        /// string when the enumeration cannot be opened or nothing matches.
        /// </summary>
        private static string WhoConnected(string serverName, List<string> resources)
        {
            string userName = "";
            IntPtr hEnum = IntPtr.Zero;
            int Entries = 1;
            uint BufferSize = 16384;
            NETRESOURCE resource = new NETRESOURCE();
            IntPtr pBuffer = IntPtr.Zero;
            try
            {
                pBuffer = Marshal.AllocHGlobal((int)BufferSize);

                if (WNetOpenEnum(RESOURCE_CONNECTED, RESOURCETYPE_ANY, 0, null, ref hEnum) != 0)
                    return userName;
                uint result;
                do
                {
                    // Entries is 1, so each call returns one resource; continue jumps to the loop
                    // test, so any non-zero result, such as reaching the end of the list, ends the
                    // loop.
                    result = WNetEnumResource(hEnum, ref Entries, pBuffer, ref BufferSize);
                    if (result != 0)
                        continue;
                    //Retreive the Network-Resource Structure and skip to next structure if (out of entries or failure)            
                    Marshal.PtrToStructure(pBuffer, resource);
                    string lName = Marshal.PtrToStringUni(resource.lpLocalName);
                    string rName = Marshal.PtrToStringUni(resource.lpRemoteName);
                    // \\srv\share splits into two empty parts, srv and share, so exactly four
                    // parts with the third equal to serverName (ignoring case) selects shares on
                    // this server.
                    string[] resPath = rName.Split(new char[] { '\\' });
                    if (resPath.Length != 4 || String.Compare(serverName, resPath[2], true) != 0)
                        continue;
                    // Mapped drives are listed by local name, others by remote path.
                    resources.Add(lName != null ? lName : rName);
                    if (userName != "")
                        continue;
                    IntPtr userNameBuffer = Marshal.AllocHGlobal(512);
                    IntPtr lenBuffer = Marshal.AllocHGlobal(4);
                    Marshal.WriteInt32(lenBuffer, 512);
                    if (WNetGetUser(lName != null ? lName : rName, userNameBuffer, lenBuffer) == 0)
                        userName = Marshal.PtrToStringUni(userNameBuffer);
                } while (result == 0);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (hEnum != IntPtr.Zero)
                    WNetCloseEnum(hEnum);
                if (pBuffer != IntPtr.Zero)
                    Marshal.FreeHGlobal(pBuffer);
            }
            return userName;
        }

        /// <summary>
        /// Sequential layout mirrors the Win32 NETRESOURCE structure; the string fields are raw
        /// pointers, so callers allocate and free them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class NETRESOURCE
        {

            public uint dwScope = 0;

            public uint dwType = 0;

            public uint dwDisplayType = 0;

            public uint dwUsage = 0;

            public IntPtr lpLocalName = IntPtr.Zero;

            public IntPtr lpRemoteName = IntPtr.Zero;

            public IntPtr lpComment = IntPtr.Zero;

            public IntPtr lpProvider = IntPtr.Zero;

        }

        public static SCPResult Connect(string serverName, string userName, byte[] password, out string errorMessage)
        {
            SCPItem scpItem;
            lock (m_ConnCount.SyncRoot)
                if (!m_ConnCount.ContainsKey(serverName))
                {
                    scpItem = new SCPItem();
                    m_ConnCount.Add(serverName, scpItem);
                }
                else
                    scpItem = (SCPItem)m_ConnCount[serverName];
            // Waits outside the table lock, so a busy server blocks only callers for that same
            // server.
            scpItem.IsUsed.WaitOne();
            string networkPath = @"\\" + serverName + @"\IPC$";
            errorMessage = "";
            IntPtr userNameBuffer = IntPtr.Zero;
            IntPtr lenBuffer = IntPtr.Zero;
            NETRESOURCE res = new NETRESOURCE();
            IntPtr ptrAdd = IntPtr.Zero;
            try
            {
                userNameBuffer = Marshal.AllocHGlobal(512);
                lenBuffer = Marshal.AllocHGlobal(4);
                Marshal.WriteInt32(lenBuffer, 512);
                // A zero result means a session to IPC$ already exists; below, this decides
                // whether Disconnect may cancel the connection.
                bool hasConnection = WNetGetUser(networkPath, userNameBuffer, lenBuffer) == 0;

                res.dwType = RESOURCETYPE_DISK;
                res.lpLocalName = IntPtr.Zero;
                res.lpRemoteName = Marshal.StringToHGlobalUni(networkPath);
                res.lpProvider = IntPtr.Zero;
                ptrAdd = Marshal.AllocHGlobal(512);
                Marshal.StructureToPtr(res, ptrAdd, true);

                string retPass = vSecureIT2.GetClearTextPassword(password);

                //connect to defind server
                uint result = WNetAddConnection2(ptrAdd, retPass, userName, 0);

                // Success keeps the mutex held; the session is cancelled later only if this call
                // created it.
                if (result == 0) //ok
                {
                    //if was already connected let it 
                    scpItem.NeedCancelConnection = !hasConnection;
                    return SCPResult.Ok;
                }

                // 1219 is the Win32 error for a session to the same server already open under
                // different credentials; the message names that user and lists each resource on
                // its own line.
                if (result == 1219) //another user
                {
                    scpItem.NeedCancelConnection = false;
                    List<string> resources = new List<string>();
                    string who = WhoConnected(serverName, resources);
                    if (who != "")
                    {
                        
                        string sl = "";
                        foreach (string s in resources)
                        {
                            sl += Environment.NewLine + s;
                        }
                        errorMessage = String.Format(Properties.Resources.ServerConnectionPool_Error_OtherUser, who, sl + Environment.NewLine);
                    }
                    else
                        errorMessage = Properties.Resources.ServerConnectionPool_Error_OtherUser_NoDetail;
                    return SCPResult.OtherUser;
                }

                // Other errors become their Win32 message text, release the mutex and return Fail.
                scpItem.NeedCancelConnection = false;
                Win32Exception ex = new Win32Exception((int)result);
                errorMessage = ex.Message;
                scpItem.IsUsed.ReleaseMutex();

                return SCPResult.Fail;

            }
            catch (Exception)
            {
            }
            finally
            {
                Marshal.FreeHGlobal(userNameBuffer);
                Marshal.FreeHGlobal(lenBuffer);

                Marshal.FreeHGlobal(res.lpRemoteName);
                Marshal.FreeHGlobal(ptrAdd);
            }
            // Reached only when an exception was caught above.
            scpItem.IsUsed.ReleaseMutex();
            return SCPResult.Fail;                
        }

        /// <summary>
        /// Force-cancels the IPC$ session when Connect created it and releases the server's mutex;
        /// unknown server names do nothing.
        /// </summary>
        public static void Disconnect(string serverName)
        {
            lock (m_ConnCount.SyncRoot)
                if (m_ConnCount.ContainsKey(serverName))
                {
                    if (((SCPItem)m_ConnCount[serverName]).NeedCancelConnection)
                        WNetCancelConnection2(@"\\" + serverName + @"\IPC$", 0, true);
                    ((SCPItem)m_ConnCount[serverName]).IsUsed.ReleaseMutex();
                }           
        }
    }

    /// <summary>
    /// Per-server state: the mutex serialises Connect/Disconnect pairs, and the flag records
    /// whether Disconnect must cancel the session.
    /// </summary>
    public class SCPItem
    {
        public bool NeedCancelConnection = false;
        public Mutex IsUsed = new Mutex();
    }
}
