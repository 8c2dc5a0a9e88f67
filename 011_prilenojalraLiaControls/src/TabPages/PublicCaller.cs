using System;
using prileno.jalraLiaControls.Properties;
using prileno.jalraLiaCommonLib.Helper;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaControls.TabPages
{
    /// <summary>
    /// This class is the main entry point for other dialogs to call a running instance
    /// to do a certain task.
    /// </summary>
    public class PublicCaller
    {
        public void CallWeblinkFromConsole(string url, string displayName)
        {
            MenuHandler.CallWeblinkFromConsoleStatic(url, displayName);
        }

        /// <summary>
        /// Calls the internal help viewer to display url (as if this url was a web link call)
        /// </summary>
        /// <param name="url">The url to render in the browser</param>
        public void CallHelplinkFromConsole(string url)
        {
            // Every help call builds a new ConnectionParams with the same fixed Id -998 and TabId,
            // so help pages share one identity rather than each getting their own.
            ConnectionParams connectionParams = new ConnectionParams();
            connectionParams.Id = -998;
            connectionParams.GeneralParams.IconId = "4";
            connectionParams.TabId = new Guid("48E79361-0673-495A-B0EC-B604511819EE");
            connectionParams.GeneralParams.ConnectionName = Resources.Weblink_HelpViewer_Title;
            connectionParams.GeneralParams.MgmtBoardUrl = url;
            // HTTP protocol with MgmtBoardUrl set to the url makes the tab render the help
            // page in the internal viewer instead of opening a real connection.
            connectionParams.ConnProtocol = ConnectionProtocol.HTTP;
            connectionParams.ConnPlace = ConnectionPlace.TabView;
            // MonitorId -1 together with TabView places the tab inside the application window
            // rather than on a separate monitor.
            connectionParams.MonitorId = -1;

            MenuHandler.CallHelplinkFromConsoleStatic(connectionParams);
        }

		/// <summary>
		/// True if a recording is running
		/// </summary>
	    public bool IsRecordingVideo()
	    {
		    return ScreenRecorder.IsRecording;
	    }

		/// <summary>
		/// True if a video rendering is running
		/// </summary>
	    public bool IsRenderingVideo()
	    {
		    return ScreenRecorder.IsRendering;
	    }

    }
}
