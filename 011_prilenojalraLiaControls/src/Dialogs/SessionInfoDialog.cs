/*
 * Shows a fixed-size dialog with a read-only, scrollable text summary of one session and the
 * client connected to it. The constructor builds the controls, replaces the designer title with a
 * localized one, then fills the text box from GetDetailedSessionInfo. That method reads the
 * session's wtsinfo and wtsclient data and joins localized labels with their values, one per line.
 * If reading any value throws, an error message is shown and the dialog still opens with the lines
 * built up to that point.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Helper;
using prileno.jalraLiaControls.Properties;

namespace prileno.jalraLiaControls.Dialogs
{
    public partial class SessionInfoDialog : Form
    {
        /// <summary>
        /// Takes the session whose details are shown; the text is built once here and is not
        /// refreshed while the dialog stays open.
        /// </summary>
        public SessionInfoDialog(prileno.jalraLiaCommonLib.SessionItem session)
        {
            // Must run first: it creates textBoxInfo, which the following lines write to, and sets
            // the placeholder title that LoadResources then overwrites.
            InitializeComponent();
            LoadResources();
            this.textBoxInfo.Text = this.GetDetailedSessionInfo(session);
            // Puts the caret at the start with nothing selected, so the view opens at the first
            // line of the text.
            this.textBoxInfo.Select(0, 0);
        }

        private void LoadResources()
        {
            this.Text = prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_Title_Text;
        }

        /// <summary>
        /// Starts from a localized heading and appends one Environment.NewLine-prefixed "label +
        /// value" line per field, so the result reads as a list; session data comes first, then
        /// client data after a blank line.
        /// </summary>
        private string GetDetailedSessionInfo(prileno.jalraLiaCommonLib.SessionItem session)
        {
            string ret = prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_SessionInfo_Text;
            try
            {
                // Builds an IPv4 address from the first four entries of ClientAddress, each cast
                // to byte; for example entries 10, 0, 0, 5 give 10.0.0.5.
                byte[] addressBytes = new byte[4];
                for (int i = 0; i < addressBytes.GetLength(0); i++)
                {
                    addressBytes[i] = (byte)session.SessionInfo.wtsclient.ClientAddress[i];
                }
                // Stays null if construction fails; a null remoteIP concatenates as an empty
                // string, so the client address line then shows only its label.
                IPAddress remoteIP = null;
                try
                {
                    remoteIP = new IPAddress(addressBytes);
                }
                catch (Exception)
                { }

                string colorDepth = "";
                // Turns the ColorDepth code into a bit count as listed below, e.g. a code of 8
                // gives "24 bit"; codes 16 and 32 both give "32 bit".
                switch (session.SessionInfo.wtsclient.ColorDepth)
                {
                    //bpp
                    case 1: colorDepth = "4"; break;
                    case 2: colorDepth = "8"; break;
                    case 4: colorDepth = "16"; break;
                    case 8: colorDepth = "24"; break;
                    case 16: colorDepth = "32"; break;
                    case 32: colorDepth = "32"; break;
                }
                colorDepth += " bit";

                ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_State_Text;
                // Only the Active and Disconnected states get a state label; any other state
                // leaves the State line with nothing after its label.
                if (session.SessionInfo.wtsinfo.State == WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSActive)
                {
                    ret += prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_State_Active_Text;
                }
                else if (session.SessionInfo.wtsinfo.State == WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSDisconnected)
                {
                    ret += prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_State_Disconnected_Text;
                }
                ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_SessionId_Text + session.SessionInfo.wtsinfo.SessionId;
                ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_Domain_Text + session.SessionInfo.wtsinfo.Domain;
                ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_Username_Text + session.SessionInfo.wtsinfo.UserName;
                // The window station name, last input time and traffic counters are added only for
                // active sessions, and the disconnect time only for disconnected ones.
                if (session.SessionInfo.wtsinfo.State == WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSActive)
                {
                    ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_WinStationName_Text + session.SessionInfo.wtsinfo.WinStationName;
                }
                // FromFileTime converts the Windows file time value (100-nanosecond intervals
                // since 1601, UTC) to local time before it is formatted as short date and short
                // time.
                ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_ConnectTime_Text + System.DateTime.FromFileTime(session.SessionInfo.wtsinfo.ConnectTime).ToShortDateString() + " " + System.DateTime.FromFileTime(session.SessionInfo.wtsinfo.ConnectTime).ToShortTimeString();
                if (session.SessionInfo.wtsinfo.State == WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSDisconnected)
                {
                    ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_DisconnectTime_Text + System.DateTime.FromFileTime(session.SessionInfo.wtsinfo.DisconnectTime).ToShortDateString() + " " + System.DateTime.FromFileTime(session.SessionInfo.wtsinfo.DisconnectTime).ToShortTimeString();
                }
                if (session.SessionInfo.wtsinfo.State == WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSActive)
                {
                    ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_LastInputTime_Text + System.DateTime.FromFileTime(session.SessionInfo.wtsinfo.LastInputTime).ToShortDateString() + " " + System.DateTime.FromFileTime(session.SessionInfo.wtsinfo.LastInputTime).ToShortTimeString();
                }
                ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_LogonTime_Text + System.DateTime.FromFileTime(session.SessionInfo.wtsinfo.LogonTime).ToShortDateString() + " " + System.DateTime.FromFileTime(session.SessionInfo.wtsinfo.LogonTime).ToShortTimeString();
                if (session.SessionInfo.wtsinfo.State == WtsApiWrapper.WTS_CONNECTSTATE_CLASS.WTSActive)
                {
                    ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_IncomingBytes_Text + session.SessionInfo.wtsinfo.IncomingBytes;
                    ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_IncomingFrames_Text + session.SessionInfo.wtsinfo.IncomingFrames;
                    ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_IncomingCompressedBytes_Text + session.SessionInfo.wtsinfo.IncomingCompressedBytes;
                    ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_OutgoingBytes_Text + session.SessionInfo.wtsinfo.OutgoingBytes;
                    ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_OutgoingFrames_Text + session.SessionInfo.wtsinfo.OutgoingFrames;
                    ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_OutgoingCompressedBytes_Text + session.SessionInfo.wtsinfo.OutgoingCompressedBytes;
                }

                // Adds an empty line between the session section and the client section.
                ret += Environment.NewLine;

                ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_ClientInfo_Text;
                ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_ClientName_Text + session.SessionInfo.wtsclient.ClientName;
                ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_Domain_Text + session.SessionInfo.wtsclient.Domain;
                ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_Username_Text + session.SessionInfo.wtsclient.UserName;
                ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_ClientAddress_Text + remoteIP;
                ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_ClientResolution_Text + session.SessionInfo.wtsclient.HRes + " x " + session.SessionInfo.wtsclient.VRes;
                ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_ColorDepth_Text + colorDepth;
                ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_ClientDirectory_Text + session.SessionInfo.wtsclient.ClientDirectory;
                ret += Environment.NewLine + prileno.jalraLiaControls.Properties.Resources.SessionInfoDialog_ClientBuildNumber_Text + session.SessionInfo.wtsclient.ClientBuildNumber;
            }
            catch (Exception ex)
            {
                // Any exception in the block, including an out-of-range file time, lands here; ret
                // keeps every line appended before the failure and is still returned.
                MessageHandler.ShowMessage(prileno.jalraLiaControls.Properties.Resources.MessageBox_CollectingSessionInfo_Error, MessageTypes.Error, ex, true, true);
            }

            return ret;
        }
    }
}
