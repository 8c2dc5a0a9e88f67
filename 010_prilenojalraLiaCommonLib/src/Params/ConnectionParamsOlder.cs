using System;
using System.Collections;
using System.Reflection;

using prileno.vCCCommonLib;

namespace prileno.jalraLiaCommonLib.Params
{
	/// <summary>
	/// All settings of one connection, grouped by the property tab they belong to.
	/// </summary>
	public class ConnectionParams : ICloneable
	{
		/// <summary>
		/// -1 means no stored credentials are assigned.
		/// </summary>
		public  int				CredentialsId		= -1;
		public  ConnectionType	ConnectionType		= ConnectionType.None;

		/// <summary>
		///  More Basic tab for connections
		/// </summary>
		public  string			ServerName			= string.Empty;
		public  string			UserName			= string.Empty;
		public  string			Password			= string.Empty;
		public  string			Domain				= string.Empty;
		public  string          Include             = string.Empty;
		public  string          Exclude             = string.Empty;
		public  bool			DisableEscapeKey	= false;
		
		/// <summary>
		///  Basic tab for connections
		/// </summary>
		public  int				Port				= 3389;
		public  bool			UseConsole			= false;
		public  bool			UseRedirection		= false;
		public  string			RedirectServer		= string.Empty;
		public  ColorsPerPixel	ColorsPerPixel		= ColorsPerPixel.BitPerPixel15;

		/// <summary>
		///  Display tab for connections
		/// </summary>
		public	SizePosGDO		SizePos				= null;
		public	ScreenResolution ScreenResolution	= ScreenResolution.ScreenRes800x600;
		public	ScreenResolution MgmtBoardResolution	= ScreenResolution.ScreenRes800x600;
		public	bool			ScaleInternal		= false;
		public  int             ScaleInternalPercent= 100;
		public	bool            ScaleExternal       = false;
		public	bool			PercentOrPixels		= false;
		public	int				PercentX			= 0;
		public	int				PercentY			= 0;

		/// <summary>
		///  Performance tab for connections
		/// </summary>
		public	bool[]			Features			= {true,true,false,true,true,true};
		public  int				ConnectionSpeed		= 3;
		
		/// <summary>
		///  Programs tab for connections
		/// </summary>
		public  bool			UseExternalApp		= false;
		public  string			ExternalAppGUID		= string.Empty;
		public  string			ExternalAppParams	= string.Empty;
		public	ExternalAppDisconnectOptions ExternalAppDisconnectOption = ExternalAppDisconnectOptions.DoNothing;

		public	bool			AutoLogin			= false;
		public	bool			AutoProceed			= false;
		public	bool			AutoLogOut			= false;
		public	bool			AutoReconnect		= false;
		/// <summary>
		/// Number of reconnect attempts allowed while AutoReconnect is set.
		/// </summary>
		public  int             AutoReconnectMaxRetries = 25;

		public	bool			ShowPassword		= false;
		public	bool			SendMACAddress		= false;
		public	bool			UseRestrictedAdmin	= false;
		public	bool			UseMultiMon			= false;
		public	bool			UseRestoreAdmin		= false;
		public	bool			RequireAdmin		= false;
		
		/// <summary>
		///  ICA tab for connections
		/// </summary>
		public  bool			ICAApplication		= false;
		public	ICAProtocol		ICAProtocol			= ICAProtocol.TCP;
		public	string			ICAApplicationName	= string.Empty;
		public	string			ICAApplicationDir	= string.Empty;
		
		/// <summary>
		///  Sounds tab for connections
		/// </summary>
		public	SoundQuality		SoundQuality			= SoundQuality.SoundQualityHigh;
		public	SoundEncryptionLevel SoundEncryptionLevel	= SoundEncryptionLevel.EncryptionLevelLow;

		/// <summary>
		/// Description for connections
		/// </summary>
		public  string			Description			= string.Empty;
		
		/// <summary>
		/// Folder for connections
		/// </summary>
		public  string			Folder				= string.Empty;
		
		/// <summary>
		/// Mgmt Board and Suspend/Resume for connections
		/// </summary>
		public  string			MgmtBoardUrl	    = string.Empty;
		public  bool			MgmtBoardAlwaysShow = false;
		public  int				WOLWaitTime		    = 30;
		public  bool             MgmtBoardLowerCase = false;

		public  string			SusResUrl		   = string.Empty;
		public  int				SusResWaitTime		= 30;
        public  bool            IsDual             = false;
		
		/// <summary>
		/// Other config
		/// </summary>
		public	bool			BlockWindowsKey  = true;
        public  bool            MapPersistance   = false;
		public	bool			AddIconToFavorites = false;
		public	bool			AddIconToDesktop	= false;
		public	bool			SingleAppEnabled	= false;
		public	bool			SingleAppShowDocHost = false;
		public  string			SingleAppCommand    = String.Empty;

		/// <summary>
		/// self assigned tab groups index
		/// </summary>
		public  int[]			SelfAssignedTabGroupsIndex
											= {-1, -1, -1, -1, -1, 
											   -1, -1, -1, -1, -1,
											   -1, -1, -1, -1, -1};
		
		public ConnectionParams()
		{
		}
		
		/// <summary>
		/// A shallow copy: Features, SelfAssignedTabGroupsIndex and SizePos are shared with the
		/// original, so mutating them affects both objects.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}
		
		/// <summary>
		/// Arrays compare element by element, and a null field is equal only to a null field.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is ConnectionParams))
				return false;
			
			foreach (FieldInfo field in typeof(ConnectionParams).GetFields())
				if (!StructuralComparisons.StructuralEqualityComparer.Equals(field.GetValue(this), field.GetValue(obj)))
					return false;
			
			return true;
		}

		/// <summary>
		/// The reference hash is not consistent with Equals.
		/// </summary>
		public override int GetHashCode() 
		{
			return base.GetHashCode();
		}
	}
}
