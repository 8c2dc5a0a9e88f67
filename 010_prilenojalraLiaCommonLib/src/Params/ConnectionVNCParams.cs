/*
 * Holds VNC viewer settings with defaults for encoding, compression, input, proxy and DSM key
 * options. Clone makes a shallow copy, and Equals compares every public field by reflection, so
 * two instances match only when all fields match.
 */
using System;

namespace prileno.jalraLiaCommonLib.Params
{
	public class ConnectionVNCParams : ICloneable
	{
		public string Port = "5900";
		public VNCAuthentication Authentication = VNCAuthentication.VNC;
		public VNCEncoding Encoding = VNCEncoding.HEXTILE;
		public bool CopyRect = false;
		public bool SharedConnection = false;
		public bool ViewOnly = false;
		public VNCCursorShape CursorShape = VNCCursorShape.NormalCursor;
		public VNCCursor Cursor = VNCCursor.TrackLocally;
		public VNCAutoSizeMode AutoSizeMode = VNCAutoSizeMode.FreeAutoSize;
		public bool CustomCompression = false;
		public int CustomCompressionValue = 1;
		public bool JPEGCompression = false;
		public int JPEGCompressionValue = 0;
		public bool Enable8BitColor = false;
		public bool Emulate3Button = false;
		public bool SwapButtons = false;
		public bool Clipboard = true;
		public VNCProxyType ProxyType = VNCProxyType.None;
		public int ProxyPort = 0;
		public string ProxyIP = String.Empty;
		public int ProxyCredentialsId = -1;
		/// <summary>
		/// DSMKeyPath and DSMKeyHex are the two key sources chosen by DSMKeyStorage, which starts
		/// as None.
		/// </summary>
		public VNCDSMKeyStorage DSMKeyStorage = VNCDSMKeyStorage.None;
		public string DSMKeyPath = String.Empty;
		public string DSMKeyHex = String.Empty;

		public object Clone()
		{
			// Every field is a string, number, bool or enum, so the copy shares no mutable state.
			return MemberwiseClone();
		}

		public override bool Equals(object obj)
		{
			if (!(obj is ConnectionVNCParams))
				return false;
			var fs = typeof(ConnectionVNCParams).GetFields();
			// GetFields picks up all 24 public fields, so a newly added field joins the comparison
			// without changes here.
			foreach (var f in fs)
				if (!f.GetValue(this).Equals(f.GetValue(obj)))
					return false;
			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
