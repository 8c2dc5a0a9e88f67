/*
 * Native calls and marshaling layouts for querying and acting on the Remote Desktop sessions of a
 * server. A caller opens a handle with WTSOpenServer and lists sessions with WTSEnumerateSessions.
 * It reads per-session data through WTSQuerySessionInformation or WinStationQueryInformationW, may
 * log off or message a session, and releases the handle with WTSCloseServer. Buffers that the WTS
 * calls allocate are returned through WTSFreeMemory. Each nested struct is marshaled field by
 * field in declared order, so field order, types and SizeConst values set the byte offsets the
 * native side expects; changing one of them shifts every later field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace prileno.jalraLiaCommonLib.Helper
{
    public class WtsApiWrapper
    {
        /// <summary>
        /// These are character counts without the terminating null. The struct SizeConst values
        /// below repeat them plus one as literals: CLIENTNAME_LENGTH 20 becomes ClientName 0x15 =
        /// 21, and DOMAIN_LENGTH 0x11 = 17 becomes Domain 18. Editing a constant therefore changes
        /// no struct.
        /// </summary>
        public const int CLIENTADDRESS_LENGTH = 30;
        public const int CLIENTLICENSE_LENGTH = 0x20;
        public const int CLIENTMODEM_LENGTH = 40;
        public const int CLIENTNAME_LENGTH = 20;

        public const int CLIENT_PRODUCT_ID_LENGTH = 0x20;
        public const int DIRECTORY_LENGTH = 0x100;
        public const int DOMAIN_LENGTH = 0x11;
        public const int IMEFILENAME_LENGTH = 0x20;
        public const int INITIALPROGRAM_LENGTH = 0x100;
        public const int MAX_PATH = 260;

        public const int PASSWORD_LENGTH = 14;
        public const int USERNAME_LENGTH = 20;

        public const int WINSTATIONNAME_LENGTH = 0x20;

        /// <summary>
        /// The returned handle must later be passed to WTSCloseServer. CharSet.Auto marshals the
        /// name as Unicode on current Windows, and SetLastError lets Marshal.GetLastWin32Error give
        /// the failure reason.
        /// </summary>
        [DllImport("wtsapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
        public static extern IntPtr WTSOpenServer(string pServerName);
        [DllImport("wtsapi32.dll")]
        public static extern void WTSCloseServer(IntPtr hServer);
        /// <summary>
        /// No CharSet is set, so marshaling is ANSI and the ANSI export is bound, which matches the
        /// LPStr name in WTS_SESSION_INFO. Reserved must be 0 and Version must be 1. On success,
        /// ppSessionInfo points at pCount records laid end to end. Step through them by
        /// Marshal.SizeOf of WTS_SESSION_INFO and free the block with WTSFreeMemory.
        /// </summary>
        [DllImport("wtsapi32", SetLastError=true)]
        public static extern bool WTSEnumerateSessions(IntPtr hServer, int Reserved, int Version, ref IntPtr ppSessionInfo, ref int pCount);
        /// <summary>
        /// Writes into a buffer that the caller allocates and frees, Buf of BufLen bytes, and
        /// reports the bytes written in RetLen. The class argument takes a WINSTATIONINFOCLASS
        /// value cast to uint.
        /// </summary>
        [DllImport("winsta.dll")]
        public static extern int WinStationQueryInformationW(IntPtr hServer, int SessionId, uint WinStationInformation, [Out] IntPtr Buf, uint BufLen, ref uint RetLen);
        /// <summary>
        /// Bound without a CharSet, so text results arrive as ANSI. The system allocates ppBuffer
        /// and pBytesReturned gives its size. Release the buffer with WTSFreeMemory after copying
        /// its contents out.
        /// </summary>
        [DllImport("wtsapi32.dll", SetLastError=true)]
        public static extern bool WTSQuerySessionInformation(IntPtr hServer, int sessionId, WTS_INFO_CLASS wtsInfoClass, out IntPtr ppBuffer, out uint pBytesReturned);
        /// <summary>
        /// ExactSpelling binds the name exactly as written, because this function has no ANSI or
        /// Unicode variants.
        /// </summary>
        [DllImport("wtsapi32.dll", ExactSpelling=true)]
        public static extern void WTSFreeMemory(IntPtr pMemory);
        /// <summary>
        /// With bWait true the call returns only after the logoff completes.
        /// </summary>
        [DllImport("wtsapi32", SetLastError=true)]
        public static extern bool WTSLogoffSession(IntPtr hServer, int SessionId, bool bWait);
        /// <summary>
        /// Marshaled as ANSI, so TitleLength and MessageLength are the byte lengths of the strings
        /// as sent. Style takes MessageBox style bits, Timeout is in seconds, and pResponse
        /// receives the id of the button the user chose.
        /// </summary>
        [DllImport("wtsapi32", SetLastError=true)]
        public static extern bool WTSSendMessage(IntPtr hServer, [MarshalAs(UnmanagedType.I4)] int SessionId, string pTitle, [MarshalAs(UnmanagedType.U4)] int TitleLength, string pMessage, [MarshalAs(UnmanagedType.U4)] int MessageLength, [MarshalAs(UnmanagedType.U4)] int Style, [MarshalAs(UnmanagedType.U4)] int Timeout, [MarshalAs(UnmanagedType.U4)] out int pResponse, bool bWait);

        /// <summary>
        /// The twenty reserved uints after the two ushorts make this struct 84 bytes. They are
        /// private, but they must stay so that fields after Cache keep their offsets.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
        public struct CACHE_STATISTICS
        {
            public ushort ProtocolType;
            public ushort Length;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=20)]
            private uint[] Reserved;
        }

        /// <summary>
        /// Values for the class argument of WinStationQueryInformationW. 6 pairs with the
        /// WINSTATIONCLIENTW buffer and 8 pairs with WINSTATIONINFORMATIONW.
        /// </summary>
        public enum WINSTATIONINFOCLASS
        {
            WinStationClient = 6,
            WinStationInformation = 8
        }

        /// <summary>
        /// Fourteen uint counters, two ushorts and a 100-element reserved array give 56 + 4 + 400 =
        /// 460 bytes. PROTOCOLSTATUS holds this struct twice.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
        public struct PROTOCOLCOUNTERS
        {
            public uint WdBytes;
            public uint WdFrames;
            public uint WaitForOutBuf;
            public uint Frames;
            public uint Bytes;
            public uint CompressedBytes;
            public uint CompressFlushes;
            public uint Errors;
            public uint Timeouts;
            public uint AsyncFramingError;
            public uint AsyncOverrunError;
            public uint AsyncOverflowError;
            public uint AsyncParityError;
            public uint TdErrors;
            public ushort ProtocolType;
            public ushort Length;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=100)]
            private uint[] Reserved;
        }

        /// <summary>
        /// Output comes before Input, followed by the cache block and two signal words: 460 + 460 +
        /// 84 + 8 = 1012 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
        public struct PROTOCOLSTATUS
        {
            public PROTOCOLCOUNTERS Output;
            public PROTOCOLCOUNTERS Input;
            public CACHE_STATISTICS Cache;
            public uint AsyncSignal;
            public uint AsyncSignalMask;
        }

        /// <summary>
        /// Eight ushorts make 16 bytes. The fields are private, so outside code cannot read them,
        /// but they still take up space inside the time zone layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
        public struct TS_SYSTEMTIME
        {
            private ushort wYear;
            private ushort wMonth;
            private ushort wDayOfWeek;
            private ushort wDay;
            private ushort wHour;
            private ushort wMinute;
            private ushort wSecond;
            private ushort wMilliseconds;
        }

        /// <summary>
        /// With Unicode marshaling each 32-character name takes 64 bytes, giving 4 + 64 + 16 + 4 +
        /// 64 + 16 + 4 = 172 bytes. Only the two names are readable.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
        public struct TS_TIME_ZONE_INFORMATION
        {
            private int Bias;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=32)]
            public string StandardName;
            private WtsApiWrapper.TS_SYSTEMTIME StandardDate;
            private int StandardBias;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=32)]
            public string DaylightName;
            private WtsApiWrapper.TS_SYSTEMTIME DaylightDate;
            private int DaylightBias;
        }

        /// <summary>
        /// Unicode layout, so each ByValTStr character is two bytes; for example, ClientName is 21
        /// characters = 42 bytes. Sequential packing adds padding: two bytes before SerialNumber,
        /// which lands at offset 1184, and three after the one-byte EncryptionLevel. When read,
        /// each string is cut at its first null.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
        public struct WINSTATIONCLIENTW
        {
            private uint Reserved1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x15)]
            public string ClientName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string Domain;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x15)]
            public string UserName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=15)]
            public string Password;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x101)]
            public string WorkDirectory;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x101)]
            public string InitialProgram;
            public uint SerialNumber;
            public byte EncryptionLevel;
            public uint ClientAddressFamily;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x1f)]
            public string ClientAddress;
            public ushort HRes;
            public ushort VRes;
            public ushort ColorDepth;
            public ushort ProtocolType;
            public uint KeyboardLayout;
            public uint KeyboardType;
            public uint KeyboardSubType;
            public uint KeyboardFunctionKey;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x21)]
            public string imeFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x101)]
            public string ClientDirectory;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x21)]
            public string ClientLicense;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x29)]
            public string ClientModem;
            public uint ClientBuildNumber;
            public uint ClientHardwareId;
            public ushort ClientProductId;
            public ushort OutBufCountHost;
            public ushort OutBufCountClient;
            public ushort OutBufLength;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=9)]
            public string AudioDriverName;
            public WtsApiWrapper.TS_TIME_ZONE_INFORMATION ClientTimeZone;
            public uint ClientSessionId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x20)]
            public string clientDigProductId;
            public uint PerformanceFlags;
            public uint ActiveInputLocale;
        }

        /// <summary>
        /// The FILETIME fields count 100-nanosecond intervals since 1601 UTC. Combine them as
        /// ((long)dwHighDateTime &lt;&lt; 32) | (uint)dwLowDateTime before calling
        /// DateTime.FromFileTimeUtc. The private reserved fields keep later offsets in line with
        /// the native record.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
        public struct WINSTATIONINFORMATIONW
        {
            public WTS_CONNECTSTATE_CLASS ConnectState;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x21)]
            public string WinStationName;
            private ushort Reserved1;
            public uint LogonId;
            private uint Reserved2;
            public System.Runtime.InteropServices.ComTypes.FILETIME ConnectTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME DisconnectTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastInputTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME LogonTime;
            public WtsApiWrapper.PROTOCOLSTATUS Status;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string Domain;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x15)]
            public string UserName;
            private ushort Reserved3;
            private uint Reserved4;
            public System.Runtime.InteropServices.ComTypes.FILETIME CurrentTime;
        }

        /// <summary>
        /// Without a StructLayout attribute this struct is still sequential, but it marshals
        /// strings as ANSI at one byte per character, so WorkDirectory 0x105 takes 261 bytes.
        /// ClientAddress arrives as 31 raw ushort values, not text.
        /// </summary>
        public struct WTSCLIENT
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x15)]
            public string ClientName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string Domain;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x15)]
            public string UserName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x105)]
            public string WorkDirectory;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x105)]
            public string InitialProgram;
            public byte EncryptionLevel;
            public uint ClientAddressFamily;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x1f)]
            public ushort[] ClientAddress;
            public ushort HRes;
            public ushort VRes;
            public ushort ColorDepth;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x105)]
            public string ClientDirectory;
            public uint ClientBuildNumber;
            public uint ClientHardwareId;
            public ushort ClientProductId;
            public ushort OutBufCountHost;
            public ushort OutBufCountClient;
            public ushort OutBufLength;
        }

        /// <summary>
        /// Also ANSI by default. The five time fields are 64-bit FILETIME counts, so each can be
        /// passed directly to DateTime.FromFileTimeUtc.
        /// </summary>
        public struct WTSINFO
        {
            public WTS_CONNECTSTATE_CLASS State;
            public uint SessionId;
            public uint IncomingBytes;
            public uint OutgoingBytes;
            public uint IncomingFrames;
            public uint OutgoingFrames;
            public uint IncomingCompressedBytes;
            public uint OutgoingCompressedBytes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x20)]
            public string WinStationName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string Domain;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x15)]
            public string UserName;
            [MarshalAs(UnmanagedType.I8)]
            public long ConnectTime;
            [MarshalAs(UnmanagedType.I8)]
            public long DisconnectTime;
            [MarshalAs(UnmanagedType.I8)]
            public long LastInputTime;
            [MarshalAs(UnmanagedType.I8)]
            public long LogonTime;
            [MarshalAs(UnmanagedType.I8)]
            public long CurrentTime;
        }

        /// <summary>
        /// Values follow declaration order, from WTSActive = 0 to WTSInit = 9, and are marshaled as
        /// 4-byte ints. Reordering the members changes the states read into WTS_SESSION_INFO,
        /// WTSINFO and WINSTATIONINFORMATIONW.
        /// </summary>
        public enum WTS_CONNECTSTATE_CLASS
        {
            WTSActive,
            WTSConnected,
            WTSConnectQuery,
            WTSShadow,
            WTSDisconnected,
            WTSIdle,
            WTSListen,
            WTSReset,
            WTSDown,
            WTSInit
        }

        /// <summary>
        /// Implicit values run from WTSInitialProgram = 0 to WTSSessionInfo = 24; for example,
        /// WTSClientInfo = 23. The native side reads the number, so inserting a member shifts every
        /// later request.
        /// </summary>
        public enum WTS_INFO_CLASS
        {
            WTSInitialProgram,
            WTSApplicationName,
            WTSWorkingDirectory,
            WTSOEMId,
            WTSSessionId,
            WTSUserName,
            WTSWinStationName,
            WTSDomainName,
            WTSConnectState,
            WTSClientBuildNumber,
            WTSClientName,
            WTSClientDirectory,
            WTSClientProductId,
            WTSClientHardwareId,
            WTSClientAddress,
            WTSClientDisplay,
            WTSClientProtocolType,
            WTSIdleTime,
            WTSLogonTime,
            WTSIncomingBytes,
            WTSOutgoingBytes,
            WTSIncomingFrames,
            WTSOutgoingFrames,
            WTSClientInfo,
            WTSSessionInfo
        }

        /// <summary>
        /// One record of the WTSEnumerateSessions array. The record is 12 bytes in a 32-bit process
        /// and 24 bytes in a 64-bit one: a 4-byte id, 4 bytes of padding, an 8-byte pointer, a
        /// 4-byte state and 4 bytes of padding.
        /// </summary>
        public struct WTS_SESSION_INFO
        {
            public int SessionID;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pWinStationName;
            public WTS_CONNECTSTATE_CLASS State;
        }
    }
}
