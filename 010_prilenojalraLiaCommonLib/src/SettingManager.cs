/*
 * Keeps the user's preferences for the whole process in static fields, which the static
 * constructor loads once from the current user's registry key on first use of the class. Each
 * property setter updates its field and at once writes it back through SaveSetting, so memory and
 * registry change one value at a time. The window size list is stored as one string: XmlSerializer
 * output, Base64-encoded. Quick connect entries are stored as numbered string values of the form
 * server|protocol|credential id. Numbers and enums are written as registry integers and flags as
 * the text of a bool, which the constructor reads back with matching casts and Convert.ToBoolean.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.IO;
using System.Data;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.vCCCommonLib.ModuleAccess;

namespace prileno.jalraLiaCommonLib
{
    /// <summary>
    /// Holds the per-user preferences in memory. Each setter updates the field and writes the value
    /// under HKCU at JALRALIA_REGISTRYKEY.
    /// </summary>
    static public class SettingManager
    {
        // max connections with the freeware version
        public const int MAXCONNWITHFREEWARE = 3;

        public const int ID_FOR_INTERNAL_WEBLINKS = -999;

        /// <summary>
        /// Subkey under HKEY_CURRENT_USER used for both reading and writing: the constructor opens
        /// it with OpenSubKey, which gives null when it is absent, while every write uses
        /// CreateSubKey, which creates it if needed.
        /// </summary>
        const string JALRALIA_REGISTRYKEY = "Software\\prileno\\jalraLia2010";

        #region Properties

        static ThumbnailSize m_ThumbnailSize = ThumbnailSize.Medium;
        static ToolbarPosition m_ToolbarPosition = ToolbarPosition.Top;
        static int m_SessionRefreshInterval = 0;
        static int m_ThumbnailRefreshInterval = 2500;

        /// <summary>
        /// Field initializers run before the static constructor body, so a MaxConnectedServers
        /// value already stored in the registry replaces this license-based default.
        /// </summary>
        static int m_MaxConnectedServers = (ModuleAccessor.License.ProdLicType == prileno.CommonLib.License.ProductType.Freeware) ? MAXCONNWITHFREEWARE : 50; // max connections with the free version is 3

        static int m_ConnectionHistoryEntriesAge = 0; // don't save history		
        static int m_MaxConnectionHistoryEntries = 0; // don't save history
        
        static int m_MaxQuickConnects = 10;

        static bool m_ShowLogonInformationOnTabs = false;
        static bool m_ShowProtocolOnTabs = false;
        static bool m_ShowSysTrayIcon = false;
        static bool m_ImproveConnect = false;
        static bool m_SingleClickSelectsConnection = true;
        static bool m_ColoredTabs = false;
        static bool m_HideConnectAll = false;

        /// <summary>
        /// Raw entry strings, newest first; AddQuickConnectItem trims the list to
        /// m_MaxQuickConnects after each insert.
        /// </summary>
        static List<string> m_QuickConnectList = new List<string>();

        /// <summary>
        /// Null means nothing usable was stored; the WindowSizes getter then builds the default
        /// list.
        /// </summary>
        static List<SizeComboItem> m_WindowSizes = null;

        #endregion

        #region Constructor

        static SettingManager()
        {
            // Opened read-only; when the key does not exist the whole block is skipped and every
            // field keeps its initializer default, including a null m_WindowSizes.
            RegistryKey arKey = Registry.CurrentUser.OpenSubKey(JALRALIA_REGISTRYKEY);

            if (arKey != null)
            {
                if (arKey.GetValue("ThumbnailSize") != null)
                {
                    // Enum settings were saved as int by their setters, so the stored registry
                    // integer is cast back to the enum here.
                    m_ThumbnailSize = (ThumbnailSize)arKey.GetValue("ThumbnailSize");
                }

                if (arKey.GetValue("ToolbarPosition") != null)
                {
                    m_ToolbarPosition = (ToolbarPosition)arKey.GetValue("ToolbarPosition");
                }

                if (arKey.GetValue("SingleClickSelectsConnection") != null)
                {
                    // Flags were passed to SetValue as bool and so stored as the text True or
                    // False; Convert.ToBoolean parses that text back.
                    m_SingleClickSelectsConnection = Convert.ToBoolean(arKey.GetValue("SingleClickSelectsConnection"));
                }
                
                if (arKey.GetValue("ShowLogonInformationOnTabs") != null)
                {
                    m_ShowLogonInformationOnTabs = Convert.ToBoolean(arKey.GetValue("ShowLogonInformationOnTabs"));
                }

                if (arKey.GetValue("ShowProtocolOnTabs") != null)
                {
                    m_ShowProtocolOnTabs = Convert.ToBoolean(arKey.GetValue("ShowProtocolOnTabs"));
                }

                if (arKey.GetValue("ShowSysTrayIcon") != null)
                {
                    m_ShowSysTrayIcon = Convert.ToBoolean(arKey.GetValue("ShowSysTrayIcon"));
                }

                if (arKey.GetValue("ImproveConnect") != null)
                {
                    m_ImproveConnect = Convert.ToBoolean(arKey.GetValue("ImproveConnect"));
                }

                if (arKey.GetValue("ColoredTabs") != null)
                {
                    m_ColoredTabs = Convert.ToBoolean(arKey.GetValue("ColoredTabs"));
                }

                if (arKey.GetValue("HideConnectAll") != null)
                {
                    m_HideConnectAll = Convert.ToBoolean(arKey.GetValue("HideConnectAll"));
                }

                if (arKey.GetValue("SessionRefreshInterval") != null)
                {
                    // Integer settings were saved as registry integers, so the value comes back as
                    // a boxed int and is cast directly.
                    m_SessionRefreshInterval = (int)arKey.GetValue("SessionRefreshInterval");
                }

                if (arKey.GetValue("ThumbnailRefreshInterval") != null)
                {
                    m_ThumbnailRefreshInterval = (int)arKey.GetValue("ThumbnailRefreshInterval");
                }               

                if (arKey.GetValue("MaxConnectedServers") != null)
                {
                    m_MaxConnectedServers = (int)arKey.GetValue("MaxConnectedServers");
                }

                if (arKey.GetValue("ConnectionHistoryEntriesAge") != null)
                {
                    m_ConnectionHistoryEntriesAge = (int)arKey.GetValue("ConnectionHistoryEntriesAge");
                }

                if (arKey.GetValue("MaxConnectionHistoryEntries") != null)
                {
                    m_MaxConnectionHistoryEntries = (int)arKey.GetValue("MaxConnectionHistoryEntries");
                }

                if (arKey.GetValue("MaxQuickConnects") != null)
                {
                    // Read before the quick connect loop below, because this value bounds how many
                    // numbered entries are probed.
                    m_MaxQuickConnects = (int)arKey.GetValue("MaxQuickConnects");
                }

                // When no WindowSizes value exists, the empty string decodes to zero bytes,
                // deserializing an empty stream throws, and the catch leaves m_WindowSizes null.
                string sizes = string.Empty;

                if (arKey.GetValue("WindowSizes") != null)
                {
                    sizes = (string)arKey.GetValue("WindowSizes");
                }


                MemoryStream aMemoryStream = null;
                try
                {
                    aMemoryStream = new MemoryStream(Convert.FromBase64String(sizes));

                    XmlSerializer aSerializer = new XmlSerializer(typeof(List<SizeComboItem>));
                    m_WindowSizes = (List<SizeComboItem>)aSerializer.Deserialize(aMemoryStream);
                }
                catch (Exception)
                {
                    // Any decoding or XML failure falls back to null, so unreadable stored data
                    // leads to the default sizes instead of an exception from the type
                    // initializer.
                    m_WindowSizes = null;
                }
                finally
                {
                    if (aMemoryStream != null)
                        aMemoryStream.Close();
                    aMemoryStream = null;
                }

                // Example: with m_MaxQuickConnects at 10, names QuickConnectItem0 to
                // QuickConnectItem9 are probed; missing ones are skipped, so the list closes up
                // gaps and keeps the stored order.
                for (int index = 0; index < m_MaxQuickConnects; index++)
                {
                    if (arKey.GetValue("QuickConnectItem" + index) != null)
                    {
                        m_QuickConnectList.Add((string)arKey.GetValue("QuickConnectItem" + index));
                    }
                }

                arKey.Close();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds a new list on each call from the stored strings, so changing the returned list
        /// does not change the settings. Example: "host|RDP|5" gives server host, RDP and
        /// credential 5, while "host" alone gives RDP and -1. Enum.Parse throws for an unknown
        /// protocol name and Convert.ToInt32 for a non-numeric id, and either exception leaves the
        /// getter.
        /// </summary>
        public static List<QuickConnectItem> QuickConnectList
        {
            get
            {
                List<QuickConnectItem> quickConnectItemList = new List<QuickConnectItem>();

                foreach (string aQuickConnectItem in m_QuickConnectList)
                {
                    string[] qci = aQuickConnectItem.Split('|');
                    int credId = -1;

                    ConnectionProtocol protocol = ConnectionProtocol.RDP;

                    // Only a three-part entry carries a credential id; one- and two-part entries
                    // keep -1.
                    if (qci.GetLength(0) == 3)
                    {
                        credId = Convert.ToInt32(qci[2]);
                    }

                    if (qci.GetLength(0) > 1)
                    {
                        protocol = (ConnectionProtocol)Enum.Parse(typeof(ConnectionProtocol), qci[1]);
                    }

                    quickConnectItemList.Add(new QuickConnectItem(qci[0], protocol, credId));
                }

                return quickConnectItemList;
            }
        }


        /// <summary>
        /// Initializes the window sizes with default settings
        /// </summary>
        public static void ResetSizes()
        {
            // Clearing empties the old list in place, so a caller still holding it from the
            // WindowSizes getter sees it become empty. The new list holds thirteen sizes from
            // 640x480 to 2560x1600. It is not written to the registry; only the WindowSizes setter
            // saves.
            if (m_WindowSizes != null)
                m_WindowSizes.Clear();

            m_WindowSizes = new List<SizeComboItem>();

            m_WindowSizes.Add(new SizeComboItem(640, 480));
            m_WindowSizes.Add(new SizeComboItem(800, 600));
            m_WindowSizes.Add(new SizeComboItem(1024, 768));
            m_WindowSizes.Add(new SizeComboItem(1152, 864));
            m_WindowSizes.Add(new SizeComboItem(1280, 800));
            m_WindowSizes.Add(new SizeComboItem(1280, 1024));
            m_WindowSizes.Add(new SizeComboItem(1400, 1050));
            m_WindowSizes.Add(new SizeComboItem(1440, 900));
            m_WindowSizes.Add(new SizeComboItem(1600, 1200));
            m_WindowSizes.Add(new SizeComboItem(1680, 1050));
            m_WindowSizes.Add(new SizeComboItem(1920, 1200));
            m_WindowSizes.Add(new SizeComboItem(2048, 1536));
            m_WindowSizes.Add(new SizeComboItem(2560, 1600));
        }

        /// <summary>
        /// Gets the window sizes (defaults if none are stored); setting sorts and stores them
        /// </summary>
        public static List<SizeComboItem> WindowSizes
        {
            get
            {
                // First read with nothing stored builds the defaults in memory only; they stay
                // unsaved until a list is assigned to the setter.
                if (m_WindowSizes == null)
                {
                    ResetSizes();

                    return m_WindowSizes;
                }

                List<SizeComboItem> aSizes = new List<SizeComboItem>();

                // check for sizes from the quick connect toolbar
                foreach (string aQuickConnectItem in m_QuickConnectList)
                {
                    string[] qci = aQuickConnectItem.Split('|');
                    int credId = -1;

                    ConnectionProtocol protocol = ConnectionProtocol.RDP;

                    if (qci.GetLength(0) == 3)
                    {
                        credId = Convert.ToInt32(qci[2]);
                    }

                    if (qci.GetLength(0) > 1)
                    {
                        protocol = (ConnectionProtocol)Enum.Parse(typeof(ConnectionProtocol), qci[1]);
                    }

                }

                // Returns the live list, so edits made through it change memory only and reach the
                // registry just when a list is assigned to the setter.
                return m_WindowSizes;
            }

            set
            {
                // The assigned list object itself is kept and sorted in place, so the caller's
                // list is reordered too; the order comes from SizeComboItem's own comparison.
                m_WindowSizes = value;

                m_WindowSizes.Sort();

                string serializedObject = string.Empty;

                MemoryStream aMemoryStream = new MemoryStream();
                try
                {
                    XmlSerializer aSerializer = new XmlSerializer(typeof(List<SizeComboItem>));
                    aSerializer.Serialize(aMemoryStream, m_WindowSizes);

                    // The XML bytes are Base64-encoded so the whole list fits in one registry
                    // string value that the constructor can decode.
                    serializedObject = Convert.ToBase64String(aMemoryStream.ToArray());
                }
                catch (Exception)
                {
                    // On a serialization failure an empty string is saved, which the next start
                    // cannot deserialize, so it falls back to the default sizes.
                    serializedObject = string.Empty;
                }
                finally
                {
                    aMemoryStream.Close();
                    aMemoryStream = null;
                }

                SaveSetting("WindowSizes", serializedObject);
            }
        }

        /// <summary>
        /// Adds an item to the quick connect
        /// </summary>
        public static void AddQuickConnectItem(QuickConnectItem item)
        {
            // Example: server "host", protocol RDP and CredId -1 give "host|RDP|-1"; the enum is
            // written by name, which is the form Enum.Parse in QuickConnectList reads back.
            string aItem = item.Server + "|" + item.Protocol + "|" + item.CredId.ToString();

            // An exact duplicate leaves both list and registry unchanged; it is not moved to the
            // front.
            if (m_QuickConnectList.Contains(aItem))
                return;

            m_QuickConnectList.Insert(0, aItem);

            // Example with a maximum of 10: inserting an eleventh entry at the front makes Count
            // 11, and RemoveAt(10) drops the oldest, bringing it back to 10.
            if (m_QuickConnectList.Count > m_MaxQuickConnects)
            {
                m_QuickConnectList.RemoveAt(m_MaxQuickConnects);
            }

            RegistryKey arKey = Registry.CurrentUser.CreateSubKey(JALRALIA_REGISTRYKEY);

            if (arKey != null)
            {
                // Every slot from 0 to Count-1 is rewritten because the insert shifted all
                // positions by one; values at higher indices already in the registry are not
                // touched.
                for (int index = 0; index < m_QuickConnectList.Count; index++)
                {
                    arKey.SetValue("QuickConnectItem" + index, m_QuickConnectList[index]);
                }

                arKey.Close();
            }
        }

        /// <summary>
        /// Opens or creates the key, writes one value and closes it on each call. The runtime type
        /// of value picks the registry kind: int becomes a registry integer, string a string, and
        /// other types such as bool their ToString text. If the key cannot be obtained nothing is
        /// written, though the caller's field has already changed.
        /// </summary>
        private static void SaveSetting(string settingName, object value)
        {
            RegistryKey arKey = Registry.CurrentUser.CreateSubKey(JALRALIA_REGISTRYKEY);

            if (arKey != null)
            {
                arKey.SetValue(settingName, value);
                arKey.Close();
            }
        }

        #endregion

        #region Public Interface
        
        static public ThumbnailSize ThumbnailSize
        {
            get { return m_ThumbnailSize; }
            set 
            {
                m_ThumbnailSize = value;
                // Cast to int so the enum is stored as a registry integer, matching the cast back
                // in the constructor.
                SaveSetting("ThumbnailSize", (int)m_ThumbnailSize);
            }
        }

        static public ToolbarPosition ToolbarPosition
        {
            get { return m_ToolbarPosition; }
            set 
            { 
                m_ToolbarPosition = value; 
                SaveSetting("ToolbarPosition", (int)m_ToolbarPosition); 
            }
        }

        static public int SessionRefreshInterval
        {
            get { return m_SessionRefreshInterval; }
            set 
            { 
                m_SessionRefreshInterval = value; 
                SaveSetting("SessionRefreshInterval", m_SessionRefreshInterval); 
            }
        }

        static public int ThumbnailRefreshInterval
        {
            get { return m_ThumbnailRefreshInterval; }
            set 
            {
                m_ThumbnailRefreshInterval = value;
                SaveSetting("ThumbnailRefreshInterval", m_ThumbnailRefreshInterval);
            }
        }

        static public int MaxConnectedServers
        {
            get { return m_MaxConnectedServers; }
            // Stored as given; at the next start this stored value replaces the license-based
            // default from the field initializer.
            set { m_MaxConnectedServers = value; SaveSetting("MaxConnectedServers", m_MaxConnectedServers); }
        }

        static public bool ShowLogonInformationOnTabs
        {
            get { return m_ShowLogonInformationOnTabs; }
            set 
            { 
                m_ShowLogonInformationOnTabs = value; 
                // The bool is stored as its text and read back by Convert.ToBoolean in the
                // constructor; the other flag setters below follow the same path.
                SaveSetting("ShowLogonInformationOnTabs", m_ShowLogonInformationOnTabs); 
            }
        }

        static public bool SingleClickSelectsConnection
        {
            get { return m_SingleClickSelectsConnection; }
            set
            {
                m_SingleClickSelectsConnection = value;
                SaveSetting("SingleClickSelectsConnection", m_SingleClickSelectsConnection);
            }
        }

        static public bool ShowProtocolOnTabs
        {
            get { return m_ShowProtocolOnTabs; }
            set 
            { 
                m_ShowProtocolOnTabs = value; 
                SaveSetting("ShowProtocolOnTabs", m_ShowProtocolOnTabs); 
            }
        }

        static public bool ShowSysTrayIcon
        {
            get { return m_ShowSysTrayIcon; }
            set 
            { 
                m_ShowSysTrayIcon = value; 
                SaveSetting("ShowSysTrayIcon", m_ShowSysTrayIcon); 
            }
        }

        static public bool ImproveConnect
        {
            get { return m_ImproveConnect; }
            set 
            { 
                m_ImproveConnect = value; 
                SaveSetting("ImproveConnect", m_ImproveConnect); 
            }
        }

        static public bool ColoredTabs
        {
            get { return m_ColoredTabs; }
            set 
            { 
                m_ColoredTabs = value; 
                SaveSetting("ColoredTabs", m_ColoredTabs); 
            }
        }

        static public bool HideConnectAll
        {
            get { return m_HideConnectAll; }
            set 
            { 
                m_HideConnectAll = value; 
                SaveSetting("HideConnectAll", m_HideConnectAll); 
            }
        }
        
        static public int ConnectionHistoryEntriesAge
        {
            get { return m_ConnectionHistoryEntriesAge; }
            set 
            { 
                // As with the other integer settings, written as a registry integer and cast
                // straight back to int on load.
                m_ConnectionHistoryEntriesAge = value; 
                SaveSetting("ConnectionHistoryEntriesAge", m_ConnectionHistoryEntriesAge); 
            }
        }

        static public int MaxConnectionHistoryEntries
        {
            get { return m_MaxConnectionHistoryEntries; }
            set 
            { 
                m_MaxConnectionHistoryEntries = value; 
                SaveSetting("MaxConnectionHistoryEntries", m_MaxConnectionHistoryEntries); 
            }
        }

        #endregion
    }
}
