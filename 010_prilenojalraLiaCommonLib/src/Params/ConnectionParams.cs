/*
 * Describes one stored connection: identity fields, runtime choices such as protocol, placement,
 * monitor and tab, and one settings object per protocol plus general and security groups. A static
 * default instance, loaded by Initialize from the store provider or replaced by SetDefaults, feeds
 * the parameterless constructor, which copies its settings field by field into fresh sub-objects.
 * Clone instead duplicates everything, including bookkeeping fields, and deep-copies each settings
 * group. Port reads and writes the port of whichever group matches ConnProtocol, and CompareTo
 * orders by name or by OrderNum.
 */
using System;
using prileno.jalraLiaCommonLib.Interfaces;

namespace prileno.jalraLiaCommonLib.Params
{
	[Serializable]
	public class ConnectionParams : ICloneable, IComparable
    {
        #region Fields
    
        /// <summary>
        /// Starts at -1 and is never set by the copy constructor, so a connection built from the
        /// defaults also starts at -1. ConnStateParams takes it as ItemId.
        /// </summary>
        public int          Id = -1;
        public int          ParentId;
        
        /// <summary>
        /// Shared by all instances, and null until Initialize or SetDefaults runs. It holds a
        /// reference, not a copy, so edits made later to that object change what new instances
        /// receive.
        /// </summary>
        private static ConnectionParams defaultParams;
    
        private CredentialsParams        m_Credentials;
        /// <summary>
        /// Starts at -1 and is not copied from the defaults. ConnStateParams carries it as MonId.
        /// </summary>
        private int 					 m_MonitorId = -1;
        private ConnectionPlace          m_ConnPlace;
        private ConnectionProtocol       m_ConnProtocol;
	    private	bool 					 m_QuickConnect;
        private string                   m_QuickConnectPort = String.Empty;
		private	System.Guid				 m_TabId;
    
        /// <summary>
        /// Each group is created here, so the copy constructor writes into objects that no other
        /// instance shares.
        /// </summary>
        private ConnectionGeneralParams  m_GeneralParams           = new ConnectionGeneralParams();
        private ConnectionSecurityParams m_SecurityParams          = new ConnectionSecurityParams();
        private ConnectionRDPParams      m_RDPParams               = new ConnectionRDPParams();
        private ConnectionRDPAdvancedParams m_RDPAdvancedParams    = new ConnectionRDPAdvancedParams();
        private ConnectionICAParams      m_ICAParams               = new ConnectionICAParams();
        private ConnectionVNCParams      m_VNCParams               = new ConnectionVNCParams();
        private ConnectionSSHParams      m_SSHParams               = new ConnectionSSHParams();
        private ConnectionTelnetParams   m_TelnetParams            = new ConnectionTelnetParams();
        private ConnectionHttpParams      m_HttpParams             = new ConnectionHttpParams();
        private ConnectionExtAppParams      m_ExtAppParams         = new ConnectionExtAppParams();

        /// <summary>
        /// These bookkeeping fields are left at their defaults by the copy constructor, but Clone
        /// carries them over through MemberwiseClone.
        /// </summary>
        public	 System.DateTime 	     LastUpdate;
        public   int                     OrderNum;
        public   bool                    SortAlpha;
        public   string LastUpdateBy = "";
        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the protocol name, adds "/S" for HTTP, and appends the description after " - "
        /// when it is not empty. For example, HTTP with description "Web" gives "HTTP/S - Web", and
        /// VNC with an empty description gives "VNC".
        /// </summary>
        public static string GetConnectionToolTip(ConnectionGeneralParams param)
        {
            string s = (param.DefaultProtocol).ToString();
            if (param.DefaultProtocol == ConnectionProtocol.HTTP)
                s +="/S";
             
            if (param.Description != String.Empty)
                s += " - " + param.Description;

            return s;
        }

        /// <summary>
        /// With a null source, every group keeps its own field initializers. Otherwise only the
        /// listed settings of the general, security, RDP, RDP-advanced, ICA, VNC, SSH, Telnet and
        /// external-app groups are copied. HttpParams stays a fresh instance, and Id, credentials,
        /// monitor, tab and the bookkeeping fields keep their defaults.
        /// </summary>
        public ConnectionParams(ConnectionParams sourceParams)
        {
            #region Clone Params
    
            if (sourceParams != null)
            {
            //General
    
                m_GeneralParams.ConnectionName   = sourceParams.GeneralParams.ConnectionName;
                // Values are assigned one by one into this instance's own groups. A setting added
                // to a group is therefore carried from the defaults only if a line for it is added
                // here.
                m_GeneralParams.ServerName       = sourceParams.GeneralParams.ServerName;
				m_GeneralParams.MACAddress		 = sourceParams.GeneralParams.MACAddress ;
                m_GeneralParams.MgmtBoardUrl         = sourceParams.GeneralParams.MgmtBoardUrl;
                m_GeneralParams.Description      = sourceParams.GeneralParams.Description;
                m_GeneralParams.PreExtAppId      = sourceParams.GeneralParams.PreExtAppId;
                m_GeneralParams.PostExtAppId     = sourceParams.GeneralParams.PostExtAppId;
                m_GeneralParams.Monitor          = sourceParams.GeneralParams.Monitor;
                m_GeneralParams.TabColorStyle    = sourceParams.GeneralParams.TabColorStyle;
                m_GeneralParams.TabColor         = sourceParams.GeneralParams.TabColor;
                m_GeneralParams.ConnectionPlace  = sourceParams.GeneralParams.ConnectionPlace;
                m_GeneralParams.AutoSize         = sourceParams.GeneralParams.AutoSize;
                m_GeneralParams.ResolutionX      = sourceParams.GeneralParams.ResolutionX;
                m_GeneralParams.ResolutionY      = sourceParams.GeneralParams.ResolutionY;
                m_GeneralParams.DefaultProtocol  = sourceParams.GeneralParams.DefaultProtocol;
                m_GeneralParams.IconId           = sourceParams.GeneralParams.IconId;
                
                //Security
    
                m_SecurityParams.CredentialsUsage = sourceParams.SecurityParams.CredentialsUsage;
                // Only ids are copied for security. The Credentials object itself is not taken
                // from the source.
                m_SecurityParams.DefaultCredId    = sourceParams.SecurityParams.DefaultCredId;
                m_SecurityParams.CredentialsId    = sourceParams.SecurityParams.CredentialsId;
    
                //RDP
    
                m_RDPParams.Port                  = sourceParams.RDPParams.Port;
                m_RDPParams.Console               = sourceParams.RDPParams.Console;
                m_RDPParams.ClipBoard             = sourceParams.RDPParams.ClipBoard;
                m_RDPParams.Printer               = sourceParams.RDPParams.Printer;
                m_RDPParams.Serial                = sourceParams.RDPParams.Serial;
                m_RDPParams.LocalDrives           = sourceParams.RDPParams.LocalDrives;
                m_RDPParams.PlugAndPlayDevices    = sourceParams.RDPParams.PlugAndPlayDevices;
                m_RDPParams.SmartCard             = sourceParams.RDPParams.SmartCard;
                m_RDPParams.EnableFontSmoothing   = sourceParams.RDPParams.EnableFontSmoothing;
                m_RDPParams.EnableDesktopComposition = sourceParams.RDPParams.EnableDesktopComposition;
                m_RDPParams.DesktopBackground     = sourceParams.RDPParams.DesktopBackground;
                m_RDPParams.WindowDrag            = sourceParams.RDPParams.WindowDrag;
                m_RDPParams.Themes                = sourceParams.RDPParams.Themes;
                m_RDPParams.BitmapCaching         = sourceParams.RDPParams.BitmapCaching;
                m_RDPParams.SmartSizing           = sourceParams.RDPParams.SmartSizing;
                m_RDPParams.DisplayConnectionBar  = sourceParams.RDPParams.DisplayConnectionBar;
                m_RDPParams.ReconnectIfDropped    = sourceParams.RDPParams.ReconnectIfDropped;
                m_RDPParams.DirectX               = sourceParams.RDPParams.DirectX;
                m_RDPParams.RemoteAudioPlayback   = sourceParams.RDPParams.RemoteAudioPlayback;
                m_RDPParams.RemoteAudioRecording  = sourceParams.RDPParams.RemoteAudioRecording;
                m_RDPParams.KeyboardMode          = sourceParams.RDPParams.KeyboardMode;
                m_RDPParams.ColorDepth            = sourceParams.RDPParams.ColorDepth;

                //RDP-Advanced
    
                m_RDPAdvancedParams.TSGUsageMethod    = sourceParams.RDPAdvancedParams.TSGUsageMethod;
                m_RDPAdvancedParams.TSGServerName     = sourceParams.RDPAdvancedParams.TSGServerName;
                m_RDPAdvancedParams.TSGBypass         = sourceParams.RDPAdvancedParams.TSGBypass;
                m_RDPAdvancedParams.TSGCredentialsId  = sourceParams.RDPAdvancedParams.TSGCredentialsId;
                m_RDPAdvancedParams.AuthenticationLevel     = sourceParams.RDPAdvancedParams.AuthenticationLevel;
                m_RDPAdvancedParams.UseStartProgram      = sourceParams.RDPAdvancedParams.UseStartProgram;
                m_RDPAdvancedParams.StartProgram      = sourceParams.RDPAdvancedParams.StartProgram;
                m_RDPAdvancedParams.WorkDir           = sourceParams.RDPAdvancedParams.WorkDir;
    
                //ICA
    
                m_ICAParams.Port                  = sourceParams.ICAParams.Port;
                m_ICAParams.Encryption            = sourceParams.ICAParams.Encryption;
                m_ICAParams.LocalDrives           = sourceParams.ICAParams.LocalDrives;
                m_ICAParams.Printer               = sourceParams.ICAParams.Printer;
                m_ICAParams.LPTPort               = sourceParams.ICAParams.LPTPort;
                m_ICAParams.COMPort               = sourceParams.ICAParams.COMPort;
                m_ICAParams.Compression           = sourceParams.ICAParams.Compression;
                m_ICAParams.BitmapCaching         = sourceParams.ICAParams.BitmapCaching;
                m_ICAParams.Queue                 = sourceParams.ICAParams.Queue;
                m_ICAParams.SessionReliability    = sourceParams.ICAParams.SessionReliability;
                m_ICAParams.SmartSizing           = sourceParams.ICAParams.SmartSizing;
                m_ICAParams.RemoteAudio           = sourceParams.ICAParams.RemoteAudio;
                m_ICAParams.ColorDepth            = sourceParams.ICAParams.ColorDepth;
                    
                //VNC
    
                m_VNCParams.Port                  = sourceParams.VNCParams.Port;
                m_VNCParams.Authentication        = sourceParams.VNCParams.Authentication;
                m_VNCParams.Encoding              = sourceParams.VNCParams.Encoding;
                m_VNCParams.CopyRect              = sourceParams.VNCParams.CopyRect;
                m_VNCParams.SharedConnection      = sourceParams.VNCParams.SharedConnection;
                m_VNCParams.ViewOnly              = sourceParams.VNCParams.ViewOnly;
                m_VNCParams.Cursor                = sourceParams.VNCParams.Cursor;
                m_VNCParams.CursorShape           = sourceParams.VNCParams.CursorShape;
                m_VNCParams.AutoSizeMode          = sourceParams.VNCParams.AutoSizeMode;
                m_VNCParams.CustomCompression     = sourceParams.VNCParams.CustomCompression;
                m_VNCParams.CustomCompressionValue= sourceParams.VNCParams.CustomCompressionValue;
                m_VNCParams.JPEGCompression       = sourceParams.VNCParams.JPEGCompression;
                m_VNCParams.JPEGCompressionValue  = sourceParams.VNCParams.JPEGCompressionValue;
                m_VNCParams.Enable8BitColor       = sourceParams.VNCParams.Enable8BitColor;
                m_VNCParams.Emulate3Button        = sourceParams.VNCParams.Emulate3Button;
                m_VNCParams.SwapButtons           = sourceParams.VNCParams.SwapButtons;
                m_VNCParams.Clipboard             = sourceParams.VNCParams.Clipboard;
                m_VNCParams.ProxyType             = sourceParams.VNCParams.ProxyType;
                m_VNCParams.ProxyIP               = sourceParams.VNCParams.ProxyIP;
                m_VNCParams.ProxyPort             = sourceParams.VNCParams.ProxyPort;
                m_VNCParams.ProxyCredentialsId    = sourceParams.VNCParams.ProxyCredentialsId;
                m_VNCParams.DSMKeyStorage         = sourceParams.VNCParams.DSMKeyStorage;
                m_VNCParams.DSMKeyPath            = sourceParams.VNCParams.DSMKeyPath;
                m_VNCParams.DSMKeyHex             = sourceParams.VNCParams.DSMKeyHex;
                
                //SSH
    
                m_SSHParams.PuTTYSession     = sourceParams.SSHParams.PuTTYSession;
                m_SSHParams.Port             = sourceParams.SSHParams.Port;
                m_SSHParams.Compression      = sourceParams.SSHParams.Compression;
                
                //Telnet
    
                m_TelnetParams.PuTTYSession  = sourceParams.TelnetParams.PuTTYSession;
                m_TelnetParams.Port          = sourceParams.TelnetParams.Port;
    
                //External Application
    
                m_ExtAppParams.ExternalAppId = sourceParams.ExtAppParams.ExternalAppId;
                // ExtApp's port is an int, while the other protocol groups store their port as a
                // string.
                m_ExtAppParams.Port          = sourceParams.ExtAppParams.Port;
    
            }
            #endregion

        }

        /// <summary>
        /// If Initialize or SetDefaults has not run yet, defaultParams is null, and the result
        /// holds only the built-in field initializers.
        /// </summary>
        public ConnectionParams() : this(defaultParams)
        {
        }

        /// <summary>
        /// Must run before connections are created with the parameterless constructor if stored
        /// defaults are to apply. It opens the given provider only for the duration of the read.
        /// </summary>
        public static void Initialize(IStoreProvider storeProvider)
        {
            //External Interface
            storeProvider.OpenConnection();

            defaultParams = storeProvider.GetDefaultConnection();

            storeProvider.CloseConnection();        

            // When the store has no default, an instance built from a null source stands in, so
            // later parameterless constructions always have something to copy.
            if (defaultParams == null)
                defaultParams = new ConnectionParams(null);     
        }

        /// <summary>
        /// Replaces the in-memory default first and then persists it. This uses the global
        /// StoreManager.StoreProvider rather than a provider passed in as Initialize does.
        /// </summary>
        public static void SetDefaults(ConnectionParams connParams)
        {
            // The reference is kept as given, so later changes to connParams affect every
            // connection built afterwards.
            defaultParams = connParams;

            //External Interface
            StoreManager.StoreProvider.OpenConnection();

            StoreManager.StoreProvider.SetDefaultConnection(connParams);

            StoreManager.StoreProvider.CloseConnection();
       
        }
       
        /// <summary>
        /// The SortAlpha flag of this instance, not of obj, picks the rule. obj must be a non-null
        /// ConnectionParams.
        /// </summary>
        public int CompareTo(object obj)
        {
            // Uses string.CompareTo, which is a culture-sensitive comparison of connection names.
            if (SortAlpha)
                return this.GeneralParams.ConnectionName.CompareTo(((ConnectionParams)obj).GeneralParams.ConnectionName);

            // Numeric ordering. For example, OrderNum 2 sorts before 10, whereas comparing names
            // "10" and "2" as strings puts "10" first.
            return this.OrderNum.CompareTo(((ConnectionParams)obj).OrderNum);

        }

        public object Clone()
        {
            // MemberwiseClone copies every field, including Id, Credentials and the bookkeeping
            // fields, but the settings groups would still be shared references after this step.
            ConnectionParams o = (ConnectionParams)this.MemberwiseClone();

            // Each group is replaced with its own Clone, so editing o.RDPParams.Port, for example,
            // leaves this instance unchanged. Credentials is not replaced and stays shared with
            // the original.
            o.ExtAppParams  = (ConnectionExtAppParams)this.ExtAppParams.Clone();

            o.GeneralParams   = (ConnectionGeneralParams)this.GeneralParams.Clone();

            o.HttpParams    = (ConnectionHttpParams)this.HttpParams.Clone();
            
            o.ICAParams     = (ConnectionICAParams)this.ICAParams.Clone();

            o.RDPAdvancedParams  = (ConnectionRDPAdvancedParams)this.RDPAdvancedParams.Clone();
            o.RDPParams     = (ConnectionRDPParams)this.RDPParams.Clone();

            o.SecurityParams = (ConnectionSecurityParams)this.SecurityParams.Clone();
                
            o.SSHParams      = (ConnectionSSHParams)this.SSHParams.Clone();
            o.TelnetParams   = (ConnectionTelnetParams)this.TelnetParams.Clone();
            o.VNCParams      = (ConnectionVNCParams)this.VNCParams.Clone();

            return o;
        }
        #endregion
	
        #region Properties

        public CredentialsParams Credentials
        {
            get
            {
                return m_Credentials;
            }
            set
            {
                m_Credentials = value;
            }
        }

        /// <summary>
        /// Resolves the port through ConnProtocol, not GeneralParams.DefaultProtocol, so the two
        /// can point at different groups.
        /// </summary>
        public int Port
        {
            get
            {
                switch (m_ConnProtocol)
                {
                    case ConnectionProtocol.RDP:
                       // String ports are parsed with int.Parse: the RDP default "3389" yields
                       // 3389, while an empty or non-numeric value throws FormatException.
                       return int.Parse(m_RDPParams.Port);
                    case ConnectionProtocol.ICA:
                       return int.Parse(m_ICAParams.Port);
                    case ConnectionProtocol.VNC:
                       return int.Parse(m_VNCParams.Port);
                    case ConnectionProtocol.SSH:
                       return int.Parse(m_SSHParams.Port);
                    case ConnectionProtocol.Telnet:
                       return int.Parse(m_TelnetParams.Port);
                    // HTTP has no port setting here and reports 0, as does any unlisted protocol.
                    case ConnectionProtocol.HTTP:
                        return 0;
                    case ConnectionProtocol.ExtApp:
                        return m_ExtAppParams.Port;
                    default:
                        return 0;
                }
            }
            // The value is stored as text for the string-based groups and as an int for ExtApp.
            set
            {
                // For HTTP or any unlisted protocol, no case matches and the value is discarded.
                switch (m_ConnProtocol)
                {
                    case ConnectionProtocol.RDP:
                        m_RDPParams.Port = value.ToString();
                        break;
                    case ConnectionProtocol.ICA:
                        m_ICAParams.Port = value.ToString();
                        break;
                    case ConnectionProtocol.VNC:
                        m_VNCParams.Port = value.ToString();
                        break;
                    case ConnectionProtocol.SSH:
                        m_SSHParams.Port = value.ToString();
                        break;
                    case ConnectionProtocol.Telnet:
                        m_TelnetParams.Port = value.ToString();
                        break;
                    case ConnectionProtocol.ExtApp:
                        m_ExtAppParams.Port = value;
                        break;
                }
            }
        }

        public int	 MonitorId
        {
            get
            {
                return m_MonitorId;
            }
            set
            {
                m_MonitorId = value;
            }
        }
        
        /// <summary>
        /// Used as the placement in ConnStateParams. It is separate from
        /// GeneralParams.ConnectionPlace, which is the one copied from the defaults.
        /// </summary>
        public ConnectionPlace ConnPlace
        {
            get
            {
                return m_ConnPlace;
            }
            set
            {
                m_ConnPlace = value;
            }
        }
        
        /// <summary>
        /// Decides which group Port reads and writes. It is not copied from the defaults.
        /// </summary>
        public ConnectionProtocol ConnProtocol
        {
            get
            {
                return m_ConnProtocol;
            }
            set
            {
                m_ConnProtocol = value;
            }
        }
            
        public bool QuickConnect
        {
            get
            {
                return m_QuickConnect;
            }
            set
            {
                m_QuickConnect = value;
            }
        }
        
        /// <summary>
        /// Kept as a string and not read by Port.
        /// </summary>
        public string QuickConnectPort
        {
            get
            {
                return m_QuickConnectPort;
            }
            set
            {
                m_QuickConnectPort = value;
            }
        }

        /// <summary>
        /// Passed into ConnStateParams.TabId and left empty by the copy constructor.
        /// </summary>
        public System.Guid TabId
		{
			get
			{
			return m_TabId;
			}
			set
			{
			m_TabId = value;
			}
		}


        /// <summary>
        /// The setters replace a whole group reference. Clone relies on them to install the copied
        /// groups.
        /// </summary>
        public ConnectionGeneralParams GeneralParams
        {
            get
            {
                return m_GeneralParams;
            }
            set
            {
                m_GeneralParams = value;
            }
        }

        public ConnectionSecurityParams SecurityParams
        {
            get
            {
                return m_SecurityParams;
            }
            set
            {
                m_SecurityParams = value;
            }
        }

        public ConnectionRDPParams RDPParams
        {
            get
            {
                return m_RDPParams;
            }
            set
            {
                m_RDPParams = value;
            }
        }

        public ConnectionRDPAdvancedParams RDPAdvancedParams
        {
            get
            {
                return m_RDPAdvancedParams;
            }
            set
            {
                m_RDPAdvancedParams = value;
            }
        }

        public ConnectionICAParams ICAParams
        {
            get
            {
                return m_ICAParams;
            }
            set
            {
                m_ICAParams = value;
            }
        }

        public ConnectionVNCParams VNCParams
        {
            get
            {
                return m_VNCParams;
            }
            set
            {
                m_VNCParams = value;
            }
        }

        public ConnectionSSHParams SSHParams
        {
            get
            {
                return m_SSHParams;
            }
            set
            {
                m_SSHParams = value;
            }
        }

        public ConnectionTelnetParams TelnetParams
        {
            get
            {
                return m_TelnetParams;
            }
            set
            {
                m_TelnetParams = value;
            }
        }

        /// <summary>
        /// The copy constructor never fills this group from the defaults, but Clone does copy it.
        /// </summary>
        public ConnectionHttpParams HttpParams
        {
            get
            {
                return m_HttpParams;
            }
            set
            {
                m_HttpParams = value;
            }
        }

        public ConnectionExtAppParams ExtAppParams
        {
            get
            {
                return m_ExtAppParams;
            }
            set
            {
                m_ExtAppParams = value;
            }
        }
        #endregion

    
    }
}
