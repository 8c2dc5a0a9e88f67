/*
 * Carries the RDP session options of a connection as public fields with built-in defaults, such as
 * port "3389" and 16 bpp colour. Clone gives an independent copy, and Equals compares every public
 * field by value.
 */
using System;
using System.Reflection;

namespace prileno.jalraLiaCommonLib.Params
{
    public class ConnectionRDPParams : ICloneable
    {
        #region Public Methods
        public ConnectionRDPParams()
        {
        }

        public object Clone()
        {
            // A shallow copy is enough because every field is a bool, an enum or an immutable
            // string, so the two copies share no mutable state.
            return this.MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ConnectionRDPParams))
                return false;

            // Reflection walks the public fields, so any public field declared in this class takes
            // part automatically. The first unequal value returns false.
            foreach (FieldInfo fi in typeof(ConnectionRDPParams).GetFields())
                if (!fi.GetValue(this).Equals(fi.GetValue(obj)))
                    return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #region Fields
        public string Port = "3389";
        public bool Console;
        public bool ClipBoard = true;
        public bool Printer;
        public bool Serial;
        public bool LocalDrives;
        public bool PlugAndPlayDevices;
        public bool SmartCard;
        public bool EnableFontSmoothing;
        public bool EnableDesktopComposition = true;
        public bool DesktopBackground = true;
        public bool WindowDrag = true;
        public bool Themes = true;
        public bool BitmapCaching = true;
        public bool SmartSizing = true;
        public bool DisplayConnectionBar = true;
        public bool ReconnectIfDropped = true;
        public bool DirectX;
        public RDPRemoteAudioPlayback RemoteAudioPlayback;
        public RDPRemoteAudioRecording RemoteAudioRecording = RDPRemoteAudioRecording.DoNotRecord;
        public RDPKeyboardMode KeyboardMode = RDPKeyboardMode.OnlyInFullScreen;
        public RDPColorDepth ColorDepth = RDPColorDepth.ColorDepth16bpp;
        #endregion Fields
    }
}
