using System;
using System.Data;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Reflection;
using System.Collections;

namespace prileno.jalraLiaCommonLib.Params
{
    /// <summary>
	/// This parameters class for the ICA Connection Wizard
    /// The parameter reflects all parameters for the client object
	/// </summary>
	[Serializable()]
    public class ConnectionICAParams : ICloneable
    {
        // Port Number for the Connection
        // Variants: number <=7 digits, empty
        public string           Port                = "1494";

        // Enables Smart-Sizing for ICA Client
        public bool             SmartSizing         = true;

        // Color Depth for ICA Client
        public ICAColorDepth    ColorDepth          = ICAColorDepth.ColorDepth16Bit;

        // Encryption level
        public ICAEncryption    Encryption;
        
        // Determines if resources connected to local drives in the client are available in the remote session
        public bool             LocalDrives;

        // Determines if resources locally connected printers in the client are available within the remote session
        public bool             Printer;

        // Determines if resources locally connected LPT ports are available within the remote session
        public bool             LPTPort;

        // Determines if resources locally connected COM ports are availbale within the remote session
        public bool             COMPort;

        // Determines if client uses compression or not
        public bool             Compression;

        // Determines if bitmap caching to memory is enabled or disabled
        public bool             BitmapCaching;

        // Determines if timeout parameter is turned on or off
        public bool             Queue;

        // Determines if session relaibility is enabled or disabled
        public bool             SessionReliability;

        // Determines how the ICA Client should handle remote audio in a published application or replicated desktop session
        public ICARemoteAudio   RemoteAudio;

        /// <summary>
        /// This is a shallow copy: each field value is copied as it is, and no field is cloned
        /// separately.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            // A null or foreign object gives false. A subclass instance passes this check.
            if (!(obj is ConnectionICAParams))
            {
                return false;
            }

            // Every public field is compared, so a public field added later joins the comparison
            // automatically.
            foreach (var field in typeof (ConnectionICAParams).GetFields())
            {
                // A null field on this instance throws NullReferenceException. A null on the other
                // side only compares unequal.
                if (!field.GetValue(this).Equals(field.GetValue(obj)))
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
