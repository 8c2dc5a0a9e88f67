/*
 * Hosts one connection session inside a SandDock tab or floating window. The constructor picks an
 * icon and tab colour, then builds the protocol client control that matches
 * ConnectionParams.ConnProtocol and docks it under a toolbar. It also wires a context menu whose
 * items share the toolbar's click handlers. The Fix* methods work out which items are visible,
 * enabled and checked from the protocol, the client's live state, the connection id and the user's
 * role; they run at construction, after connecting and each time a menu opens. Client events drive
 * closing, full-screen and span switching through a FullscreenController, and several timers defer
 * activation, the full-screen switch and the thumbnail callbacks raised to the host. Screenshots
 * and recordings capture the client control into folders chosen in the profile.
 */
namespace prileno.jalraLiaControls.DockControls
{
    #region Imports
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using prileno.WinCommonLibC.MultiMonLib;
    using prileno.vCCAPI;
    using prileno.vCCAPI.Modules;
    using prileno.vCCAPI.TabPage;
    using prileno.vCCCommonLib.Configuration;
    using prileno.vCCCommonLib.Factory.Security;
    using prileno.vCCCommonLib.ModuleAccess;
    using prileno.vCCCommonLib.User;
    using prileno.jalraLiaCommonLib;
    using prileno.jalraLiaCommonLib.Controls;
    using prileno.jalraLiaCommonLib.Helper;
    using prileno.jalraLiaCommonLib.Interfaces;
    using prileno.jalraLiaCommonLib.Params;
    using static prileno.jalraLiaCommonLib.StoreManager;
    using prileno.jalraLiaControls.Properties;
    using prileno.jalraLiaControls.TabPages;
    using prileno.WinCommonLibC.MonitorOrderer;
    using System.IO;
    using System.Text;
    using prileno.jalraLiaControls.Dialogs;

    using System.Runtime.InteropServices;

    using TD.SandDock;
    #endregion

    public partial class ConnectionControl : UserControl, IConnectionDocument, IFloatExtension, IDockContextMenu
    {
        /// <summary>
        /// Win32 INI reader. It copies the value of lpKeyName in section lpAppName into the buffer,
        /// or lpDefault when the key or file is missing, cut to nSize characters. GetICACloseHotkey
        /// reads two values with it.
        /// </summary>
        [DllImport("kernel32")]
        private static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName,string lpDefault,System.Text.StringBuilder lpReturnedString, uint nSize, string lpFileName);
        /// <summary>
        /// Lets CloseDockControl re-enter itself on the UI thread through Control.Invoke when the
        /// close timer fires on another thread.
        /// </summary>
        private delegate void CloseDockControlCB();
        /// <summary>
        /// Window message a window receives when a click lands on it while it is inactive. WndProc
        /// watches for it to move focus into the session.
        /// </summary>
        private const int WM_MOUSEACTIVATE = 0x21;

        private ITreeNodeItem m_TreeNodeItem;
        /// <summary>
        /// Created by InitializeClientCtrl with a concrete type chosen from ConnProtocol. That
        /// pairing is what lets the get*ClientControl methods cast it once the protocol matches.
        /// </summary>
        private IClientControl m_clientCtrl;
        /// <summary>
        /// The <see cref="ConnectionParams" />.
        /// </summary>
        private ConnectionParams m_ConnectionParams;
        private string m_UserName = string.Empty;
        /// <summary>
        /// These four events are stored as plain delegates. The IConnectionDocument properties read
        /// and replace the whole invocation list instead of adding one handler.
        /// </summary>
        private event DocumentEventHandlerDelegate m_DocumentClosing;
        private event DocumentEventHandlerDelegate m_DocumentActivated;
        private event DocumentEventHandlerDelegate m_DocumentRefreshThumbnail;
        private event DocumentEventHandlerDelegate m_OnConnected;
        /// <summary>
        /// This is a System.Timers timer, so Elapsed runs on a thread-pool thread rather than the
        /// UI thread; CloseDockControl therefore checks InvokeRequired.
        /// </summary>
        private System.Timers.Timer m_CloseTimer;
        /// <summary>
        /// One-shot 200 ms delay between SelectDocument and activating a floating window.
        /// </summary>
        private System.Windows.Forms.Timer m_ActivateTimer;
        /// <summary>
        /// One-shot delay before a single thumbnail refresh after the document is entered,
        /// activated or connected.
        /// </summary>
        private System.Windows.Forms.Timer m_DocumentActivatedTimer;
        /// <summary>
        /// Repeating timer for thumbnail refreshes while the document is active. Its interval comes
        /// from the profile each time it is started.
        /// </summary>
        private System.Windows.Forms.Timer m_RefreshThumbnailTimer;
        /// <summary>
        /// One-shot 50 ms gap between MakeFullscreenOrSpan preparing the floating form and the
        /// actual switch.
        /// </summary>
        private System.Windows.Forms.Timer m_GoFullscreenTimer;
        private DockControl m_DockControl;
        private System.Drawing.Icon m_Icon;
        private ToolTip m_tooltip;
        /// <summary>
        /// Null until the first full-screen request. Each MakeFullscreenOrSpan disposes the
        /// previous controller and builds a new one.
        /// </summary>
        private FullscreenController m_fsController;
        /// <summary>
        /// True when the current full screen spans all monitors. btnFullscreen_Click and
        /// btnSpan_Click use it to decide which of the two modes a second click leaves.
        /// </summary>
        private bool m_span;
        /// <summary>
        /// Snapshot of SplitScreenIgnoreTaskbar taken when full screen is requested, then passed to
        /// the controller on the timer tick.
        /// </summary>
        private bool m_onlyWorkArea;
        /// <summary>
        /// Window state seen at the previous Resize of the floating form, so a restore from
        /// Minimized can be detected.
        /// </summary>
        private FormWindowState m_lastFloatWindowState;
        /// <summary>
        /// Kept after a recording stops, so the Stopped handler can still read the file name.
        /// </summary>
        private prileno.jalraLiaCommonLib.Helper.ScreenRecorder m_screenRecorder;
        /// <summary>
        /// Initializes a new instance of <see cref="ConnectionControl" />.
        /// </summary>
        public ConnectionControl(ConnectionParams connectionParams, DockControl dockControl)
        {
            // The designer controls must exist before the icon, toolbar and client setup below
            // touch them.
            InitializeComponent();

            m_ConnectionParams = connectionParams;
            m_DockControl = dockControl;
            this.Dock = DockStyle.Fill;
            // This must happen before the coloured-tab code below, which sets Parent.BackColor;
            // Parent stays null until this Add.
            m_DockControl.Controls.Add(this);

            IconParams iconParams = null;
            // IconId "3" and "4" map straight to two icons built into the module. Any other
            // non-empty id is looked up among the stored icons.
            if (connectionParams.GeneralParams.IconId == "3")
            {
                m_DockControl.TabImage = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.http.ico");
                m_Icon = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetIconFromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.http.ico");
            }
            else if (connectionParams.GeneralParams.IconId == "4")
            {
                m_DockControl.TabImage = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.help2.ico");
                m_Icon = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetIconFromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.help2.ico");
            }
            else
            {
                if (!String.IsNullOrEmpty(connectionParams.GeneralParams.IconId))
                {
                    // The store connection is opened only for this one read and closed again
                    // before the list is searched.
                    StoreProvider.OpenConnection();
                    List<IconParams> iconParamsList = StoreProvider.GetIcons();
                    StoreProvider.CloseConnection();

                    if (iconParamsList != null)
                    {
                        foreach (IconParams iconParamsItem in iconParamsList)
                        {
                            // Ids are compared as strings, and the first matching icon wins.
                            if (iconParamsItem.Id.ToString().Equals(connectionParams.GeneralParams.IconId))
                            {
                                iconParams = iconParamsItem;
                                break;
                            }
                        }
                    }
                }

                // The default module icon is used when IconId is empty, has no match, or the store
                // returned no list. The 32-pixel icon kept here becomes the floating window's
                // icon.
                if (iconParams != null)
                {
                    m_DockControl.TabImage = iconParams.GetImage16();
                    m_Icon = iconParams.GetIcon32();
                }
                else
                {
                    m_DockControl.TabImage = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.server_to_client.ico");
                    m_Icon = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetIconFromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.server_to_client.ico");
                }
            }
            
            // Load resource images and texts
            LoadResources();

			// Fix toolstrip
			FixToolstrip();

			// The tab-view toolbar position applies first. MakeFullscreenOrSpan and
			// LeaveFullscreenOrSpan later switch between this position and the full-screen one.
			ChangeToolbarPosition((ToolbarPosition)ProfileData.GetValueAsInt32(ProfileKeys.ToolbarPositionTabView));

            // With coloured tabs, another tab of the same connection reuses the colour of the
            // first opened one, so all tabs of a connection look alike.
            if (ProfileData.GetValueAsBoolean(ProfileKeys.ColoredTabs))
            {
                List<IConnectionDocument> openedConnections = null;
                ConnectionControl setBackgroundColorFromControl = null;

                // An HTTP connection opened as a new window only takes its colour from its parent
                // connection's tabs. A negative id skips the lookup, so such tabs always pick
                // their own colour.
                if (m_ConnectionParams.HttpParams.NewWindowOnly && m_ConnectionParams.HttpParams.ParentConnId > -1)
                {
                    openedConnections = ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(
                        m_ConnectionParams.HttpParams.ParentConnId);
                }
                else if (m_ConnectionParams.Id >= 0)
                {
                    openedConnections = ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(
                        m_ConnectionParams.Id);
                }

                if (openedConnections != null && openedConnections.Count > 0)
                {
                    // Every document returned here must be a ConnectionControl, because the first
                    // one is cast directly.
                    setBackgroundColorFromControl = (ConnectionControl)openedConnections[0];
                }

                if (setBackgroundColorFromControl != null)
                {
                    BackColor = setBackgroundColorFromControl.BackColor;
                }
                else
                {
                    // Without an earlier tab, the colour follows the connection's own style:
                    // Automatic picks from a fixed set, Custom parses the hex value, and an
                    // assigned colour of "Random" also picks from the set. Other styles keep the
                    // default BackColor.
                    if (connectionParams.GeneralParams.TabColorStyle == TabColorStyle.Automatic)
                    {
                        BackColor = RandomColorGenerator.GetRandomColorFromSet();
                    }
                    else if (connectionParams.GeneralParams.TabColorStyle == TabColorStyle.Custom)
                    {
                        BackColor = IconGenerator.ColorFromHex(connectionParams.GeneralParams.TabColor);
                    }
                    else if (connectionParams.GeneralParams.TabColorStyle == TabColorStyle.AssignedTabcolor)
                    {
                        if (connectionParams.GeneralParams.InheritedTabColor == "Random")
                        {
                            BackColor = RandomColorGenerator.GetRandomColorFromSet();
                        }
                        else
                        {
                            BackColor = IconGenerator.ColorFromHex(connectionParams.GeneralParams.InheritedTabColor);
                        }
                    }
                }

                // The dock control takes the same colour, so the whole tab area matches the
                // session.
                Parent.BackColor = this.BackColor;
            }

            // The renderer copies the BackColor as it is now. A later colour change does not reach
            // the toolbar unless a new renderer is set.
            toolStripMain.Renderer = new GradientToolStripRenderer(this.BackColor, Color.White, Color.Black);

            m_tooltip = new ToolTip();
			
			// This runs after FixToolstrip, so during that call every get*ClientControl returned
			// null. The SSH/Telnet, ICA and HTTP menus therefore start hidden until
			// clientCtrl_OnConnected or a menu opening runs the Fix methods again.
			InitializeClientCtrl();

			// Fullscreen sizes the control to the chosen screen, using the working area when the
			// taskbar is excluded. A separate window uses the configured resolution.
			if (connectionParams.ConnPlace == ConnectionPlace.Fullscreen)
			{
                // GetScreen prefers the monitor stored in the connection and falls back to the
                // screen showing this control.
                Screen screen = GetScreen();

				if (ProfileData.GetValueAsBoolean(ProfileKeys.SplitScreenIgnoreTaskbar))
				{
					// The working area leaves out the taskbar. For example, a 1920x1080 screen at
					// (0,0) with a 40-pixel taskbar at the bottom gives a 1920x1040 control at
					// (0,0).
					this.Size = new Size(screen.WorkingArea.Width, screen.WorkingArea.Height);
					this.Location = new Point(screen.WorkingArea.X, screen.WorkingArea.Y);
				}
				else
				{
					// Bounds cover the whole screen, taskbar included.
					this.Size = new Size(screen.Bounds.Width, screen.Bounds.Height);
					this.Location = new Point(screen.Bounds.X, screen.Bounds.Y);
				}
            }
            else if (connectionParams.ConnPlace == ConnectionPlace.SeparateWindow)
			{
				// The control fills its dock control, so the dock control (the window) takes the size.
				m_DockControl.Size = new Size(connectionParams.GeneralParams.ResolutionX, connectionParams.GeneralParams.ResolutionY);
            }

			// clientCtrl_OnDisconnected starts this timer. The 1 ms interval closes the tab almost
			// at once, but from the timer's thread rather than inside the client's disconnect
			// callback.
			m_CloseTimer = new System.Timers.Timer();
			m_CloseTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_CloseTimer_Elapsed);
			m_CloseTimer.Interval = 1;
			
			m_ActivateTimer = new System.Windows.Forms.Timer();
			m_ActivateTimer.Tick += new EventHandler(OnActivateTimedEvent);
			m_ActivateTimer.Interval = 200;

            // No interval is set here; FloatWindow_Activated and m_DockControl_Enter set it from
            // the profile before each start.
            m_RefreshThumbnailTimer = new System.Windows.Forms.Timer();
            m_RefreshThumbnailTimer.Tick += new EventHandler(OnRefreshThumbnailTimedEvent);

            // Enter and Activated set 100 ms before starting it. clientCtrl_OnConnected starts it
            // with whatever interval was last set, which is the Windows Forms default of 100 ms if
            // it was never set.
            m_DocumentActivatedTimer = new System.Windows.Forms.Timer();
            m_DocumentActivatedTimer.Tick += new EventHandler(OnDocumentActivatedTimer);

			m_GoFullscreenTimer = new System.Windows.Forms.Timer();
			m_GoFullscreenTimer.Tick += new EventHandler(m_GoFullscreenTimer_Tick);
			m_GoFullscreenTimer.Interval = 50;

			// Closing unhooks the floating-form handlers that m_DockControl_DockSituationChanged
			// adds each time the tab floats.
			m_DockControl.Closing += new DockControlClosingEventHandler(ConnectionDockContent_Closing);
            m_DockControl.Enter += new EventHandler(m_DockControl_Enter);
            m_DockControl.Leave += new EventHandler(m_DockControl_Leave);
			m_DockControl.DockSituationChanged += new EventHandler(m_DockControl_DockSituationChanged);
			contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(contextMenuStrip1_Opening);
		}

		/// <summary>
		/// Runs 50 ms after MakeFullscreenOrSpan, when the floating form has already been set back
		/// to Normal and the new controller and bar are wired. Stopping right after the switch
		/// makes it a one-shot.
		/// </summary>
		void m_GoFullscreenTimer_Tick(object sender, EventArgs e) {
            m_fsController.Fullscreen(m_span, m_onlyWorkArea, ProfileData.GetValueAsBoolean(ProfileKeys.ConnectionOptFullScreenStayOnTop));
            m_GoFullscreenTimer.Stop();

            // For RDP, the client's Span is called after each switch, whether or not m_span is
            // set.
            if (m_ConnectionParams != null && m_ConnectionParams.ConnProtocol == ConnectionProtocol.RDP) {
                RdpClientControl ctrl = getRDPClientControl();

                if (ctrl != null) {
                    ctrl.Span();
                }
            }
        }

        /// <summary>
        /// Replaces the designer's images and texts with module icons and localized strings. Each
        /// toolbar item and its context-menu twin share one Image instance and the same text.
        /// </summary>
        private void LoadResources() {
            ///// Images
            btnDisconnect.Image =  prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetIconFromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.navigate_cross.ico").ToBitmap();
            disconnectToolStripMenuItem.Image = btnDisconnect.Image;
            btnReconnect.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetIconFromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.replace2.ico").ToBitmap();
            reconnectToolStripMenuItem.Image = btnReconnect.Image;
            btnFullscreen.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetIconFromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.window.ico").ToBitmap();
            fullscreenToolStripMenuItem.Image = btnFullscreen.Image;
			btnSpan.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.window_split_hor.ico");
			spanAcrossAllMonitorsToolStripMenuItem.Image = btnSpan.Image;
			btnScreenshot.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.camera2.ico");
			screenshotToolStripMenuItem.Image = btnScreenshot.Image;
            btnProperties.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetIconFromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.preferences.ico").ToBitmap();
            propertiesToolStripMenuItem.Image = btnProperties.Image;
            menAdministration.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.user_monitor.ico");
			administrationToolStripMenuItem.Image = menAdministration.Image;
			
            menRdp.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.rdp.ico");
			rDPToolStripMenuItem.Image = menRdp.Image;
			
            menIca.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.ica.ico");
			iCAToolStripMenuItem.Image = menIca.Image;
			
            menVnc.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.vnc.ico");
			vNCToolStripMenuItem.Image = menVnc.Image;

			hTTPToolStripMenuItem.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.http.ico");
			btnHttpBack.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.nav_left_blue.ico");
			backToolStripMenuItem.Image = btnHttpBack.Image;
            btnHttpForward.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.nav_right_blue.ico");
            forwardToolStripMenuItem.Image = btnHttpForward.Image;
            btnHttpHome.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.home.ico");
            homeToolStripMenuItem.Image = btnHttpHome.Image;
            btnHttpRefresh.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.refresh.ico");
			refreshToolStripMenuItem.Image = btnHttpRefresh.Image;

			menVncAutoSizeMode.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.window_view.ico");
			autoSizeModeToolStripMenuItem.Image = menVncAutoSizeMode.Image;
			
            btnVncSendCtrlAltDel.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.keyboard_key.ico");
			sendCtrlAltDelToolStripMenuItem.Image = btnVncSendCtrlAltDel.Image;
			// Both VNC key items use the same keyboard image.
			btnVncSendCtrlEsc.Image = btnVncSendCtrlAltDel.Image;
            sendCtrlEscToolStripMenuItem.Image = btnVncSendCtrlAltDel.Image;
            btnVncOpenChat.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.user_message.ico");
			openChatToolStripMenuItem.Image = btnVncOpenChat.Image;
            btnVncOpenFileTransfer.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.server_client_exchange.ico");
			openFileTransferToolStripMenuItem.Image = btnVncOpenFileTransfer.Image;
            btnVncRefreshScreen.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.refresh.ico");
			refreshToolStripMenuItem.Image = btnVncRefreshScreen.Image;
            btnVncSwitchMonitor.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.window_next.ico");
            switchMonitorToolStripMenuItem.Image = btnVncSwitchMonitor.Image;

			/////// Text
			btnDisconnect.Text = Properties.Resources.Connection_MenuExtension_Disconnect;
			disconnectToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_Disconnect;
			btnReconnect.Text = Properties.Resources.Connection_MenuExtension_Reconnect;
			reconnectToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_Reconnect;
			btnFullscreen.Text = Properties.Resources.Connection_MenuExtension_Fullscreen;
			fullscreenToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_Fullscreen;
			
			btnSpan.Text = Properties.Resources.Connection_MenuExtension_Span;
			spanAcrossAllMonitorsToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_Span;

			btnProperties.Text = Properties.Resources.Connection_MenuExtension_Properties;
			propertiesToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_Properties;

			menRdp.Text = Properties.Resources.ConnectionProperties_ProtocolText_RDP;
			rDPToolStripMenuItem.Text = Properties.Resources.ConnectionProperties_ProtocolText_RDP;
			btnRdpSmartSizing.Text = Properties.Resources.Connection_MenuExtension_SmartSizing;
			smartSizingToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_SmartSizing;

			btnIcaSmartSizing.Text = Properties.Resources.Connection_MenuExtension_SmartSizing;
			smartSizingICAToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_SmartSizing;

			btnVncOpenChat.Text = Properties.Resources.Connection_MenuExtension_OpenChat;
			openChatToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_OpenChat;
			btnVncOpenFileTransfer.Text = Properties.Resources.Connection_MenuExtension_OpenFileTransfer;
			openFileTransferToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_OpenFileTransfer;
			btnVncRefreshScreen.Text = Properties.Resources.Connection_MenuExtension_RefreshScreen;
			refreshScreenToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_RefreshScreen;
			btnVncSendCtrlAltDel.Text = Properties.Resources.Connection_MenuExtension_SendCtrlAltDel;
			sendCtrlAltDelToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_SendCtrlAltDel;
			btnVncSendCtrlEsc.Text = Properties.Resources.Connection_MenuExtension_SendCtrlEsc;
			sendCtrlEscToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_SendCtrlEsc;
			btnVncSwitchMonitor.Text = Properties.Resources.Connection_MenuExtension_SwitchMonitor;
			switchMonitorToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_SwitchMonitor;
			btnVncViewOnly.Text = Properties.Resources.Connection_MenuExtension_VNCViewOnly;
			viewOnlyToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_VNCViewOnly;
			menVncAutoSizeMode.Text = Properties.Resources.Connection_MenuExtension_VNCAutoSizeMode;
			autoSizeModeToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_VNCAutoSizeMode;
			btnVncAspectAutoSize.Text = Properties.Resources.Connection_MenuExtension_VNCAspectAutoSizeMode;
			aspectAutoSizeToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_VNCAspectAutoSizeMode;
			btnVncFreeAutoSize.Text = Properties.Resources.Connection_MenuExtension_VNCFreeAutoSizeMode;
			freeAutoSizeToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_VNCFreeAutoSizeMode;
			btnVncNoAutoSize.Text = Properties.Resources.Connection_MenuExtension_VNCNoAutoSizeMode;
			noAutoSizeToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_VNCNoAutoSizeMode;

			btnSshTelnetStartPutty.Text = Properties.Resources.Connection_MenuExtension_StartPutty;
			startPuTTYToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_StartPutty;
			btnSshTelnetCopy.Text = Properties.Resources.Connection_MenuExtension_SSHCopy;
			copyToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_SSHCopy;
			btnSshTelnetCopyAll.Text = Properties.Resources.Connection_MenuExtension_SSHCopyAll;
			copyAllToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_SSHCopyAll;
			btnSshTelnetPaste.Text = Properties.Resources.Connection_MenuExtension_SSHPaste;
			pasteToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_SSHPaste;
			btnSshTelnetSelectAll.Text = Properties.Resources.Connection_MenuExtension_SSHSelectAll;
			selectAllToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_SSHSelectAll;
						
			// http
			hTTPToolStripMenuItem.Text = Properties.Resources.ConnectionProperties_ProtocolText_Http;
			btnHttpBack.Text = Properties.Resources.Connection_MenuExtension_HTTPBack;
			backToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_HTTPBack;
			btnHttpForward.Text = Properties.Resources.Connection_MenuExtension_HTTPForward;
			forwardToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_HTTPForward;
			btnHttpHome.Text = Properties.Resources.Connection_MenuExtension_HTTPHome;
			homeToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_HTTPHome;
			btnHttpRefresh.Text = Properties.Resources.Connection_MenuExtension_HTTPRefresh;
			refreshToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_HTTPRefresh;

			//// administration
			btnAdministrationLogOffAll.Text = Properties.Resources.Connection_MenuExtension_LogOffAll;
			logOffAllToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_LogOffAll;
			btnAdministrationRestart.Text = Properties.Resources.Connection_MenuExtension_Restart;
			restartToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_Restart;
			btnAdministrationShutdown.Text = Properties.Resources.Connection_MenuExtension_Shutdown;
			shutdownToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_Shutdown;
            btnAdministrationSendMessageAll.Text = Properties.Resources.Connection_MenuExtension_SendMessageAll;
            sendMessageAllToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_SendMessageAll;

            // The recording items always start in the idle "start recording" state.
            SwitchVideoRecordItems(false);
        }

        /// <summary>
        /// A stopRecord of true means a recording is running, so the items show the active icon and
        /// offer to stop; false shows the idle icon and offers to start. The context-menu item
        /// copies whatever the toolbar button got.
        /// </summary>
        private void SwitchVideoRecordItems(bool stopRecord)
        {
            if (!stopRecord)
            {
                btnRecord.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.record_inactive.ico");
                btnRecord.Text = Properties.Resources.Connection_MenuExtension_StartRecordVideo;
            }
            else
            {
                btnRecord.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.record_active.ico");
                btnRecord.Text = Properties.Resources.Connection_MenuExtension_StopRecordVideo;
            }

            startRecordingToolStripMenuItem.Text = btnRecord.Text;
            startRecordingToolStripMenuItem.Image = btnRecord.Image;
        }

		/// <summary>
		/// Only a floating document can go full screen; a docked tab returns without any change.
		/// The switch itself is deferred to m_GoFullscreenTimer_Tick, which reads m_span and
		/// m_onlyWorkArea as stored here.
		/// </summary>
		private void MakeFullscreenOrSpan(bool span) {
            Form parent = m_DockControl.GetFloatingForm();
            if (parent == null) {
                return;
            }
			
            // The old controller is disposed so only one bar and one set of bar handlers stays
            // alive.
            if (m_fsController != null)	{
				m_fsController.Dispose();
			}
            
            // The switch always starts from a Normal window, even when the form was maximized or
            // minimized.
            parent.WindowState = FormWindowState.Normal;
			
			// The toolbar moves to the full-screen position before the controller is built.
			// LeaveFullscreenOrSpan moves it back to the tab-view position.
			ChangeToolbarPosition((ToolbarPosition)ProfileData.GetValueAsInt32(ProfileKeys.ToolbarPositionFullscreen));
			m_fsController = new FullscreenController(parent);
			m_fsController.Bar.IconImage = m_DockControl.TabImage;
			m_fsController.Bar.CloseClicked += new EventHandler(Bar_CloseClicked);
			m_fsController.Bar.MinimizeClicked += new EventHandler(Bar_MinimizeClicked);
			m_fsController.Bar.ToggleFullscreenClicked += new EventHandler(Bar_ToggleFullscreenClicked);
			m_fsController.Bar.TitleDoubleClicked += new EventHandler(Bar_TitleDoubleClicked);
			// The full-screen bar offers the same context menu as the tab, so every command stays
			// reachable while full screen.
			m_fsController.Bar.ContextMenuStrip = contextMenuStrip1;

            m_span = span;
            m_onlyWorkArea = ProfileData.GetValueAsBoolean(ProfileKeys.SplitScreenIgnoreTaskbar);
            m_GoFullscreenTimer.Start();
		}

		/// <summary>
		/// The controller is restored only if it is full screen right now. The toolbar position and
		/// the properties/add button are reset either way.
		/// </summary>
		private void LeaveFullscreenOrSpan()
		{
            if (m_fsController != null && m_fsController.IsFullscreen) {
                m_fsController.Restore();
            }

			ChangeToolbarPosition((ToolbarPosition)ProfileData.GetValueAsInt32(ProfileKeys.ToolbarPositionTabView));
			TogglePropertiesAddConnectionButton();
		}

		/// <summary>
		/// Negative ids turn the Properties button into "add to connections". Ids below zero other
		/// than -5 also lose URL entry, recording, full screen and span. The XML configuration can
		/// turn recording off for every connection.
		/// </summary>
		private void TogglePropertiesAddConnectionButton()
		{
			if (m_ConnectionParams.Id < 0)
			{
                btnProperties.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetIconFromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.server_add.ico").ToBitmap();
                btnProperties.Text = Properties.Resources.Connection_MenuExtension_AddQCToConnections;
                propertiesToolStripMenuItem.Image = btnProperties.Image;
                propertiesToolStripMenuItem.Text = btnProperties.Text;

                if (m_ConnectionParams.Id != -5) // quick connection
                {
                    btnProperties.Enabled = false;
                    propertiesToolStripMenuItem.Enabled = false;
                    txtHttpUrl.Enabled = false;
                    toolStripTextBoxUrl.Enabled = false;
                    btnRecord.Enabled = false;
                    startRecordingToolStripMenuItem.Enabled = false;

                    btnFullscreen.Enabled = false;
                    fullscreenToolStripMenuItem.Enabled = false;
                    btnSpan.Enabled = false;
                    spanAcrossAllMonitorsToolStripMenuItem.Enabled = false;
                }

                // The cast assumes the thread principal is a vCCPrincipal. When the role hides the
                // connection tab page, the add button is disabled even for id -5.
                prileno.vCCCommonLib.User.vCCPrincipal vCCPrincipal = ((prileno.vCCCommonLib.User.vCCPrincipal)System.Threading.Thread.CurrentPrincipal);
                if (vCCPrincipal.CurrentRole.GetTabPageRestrictionForObjectType(ObjectTypes.jalraLia_Connection) == TabPageSecurityTypes.Hide)
                {
                    btnProperties.Enabled = false;
                    propertiesToolStripMenuItem.Enabled = false;
                }
			}
			else
			{
                // For stored connections only the icon, the text and the two URL boxes are reset
                // here. Other items keep whatever Enabled state they already had.
                btnProperties.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetIconFromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.preferences.ico").ToBitmap();
                btnProperties.Text = Properties.Resources.Connection_MenuExtension_Properties;
                propertiesToolStripMenuItem.Image = btnProperties.Image;
                propertiesToolStripMenuItem.Text = btnProperties.Text;

                txtHttpUrl.Enabled = true;
                toolStripTextBoxUrl.Enabled = true;
			}

            // This check runs after both branches, so it overrides any earlier enabling of the
            // record items.
            if (GetXmlConfiguration.NoVideoRecording)
            {
                btnRecord.Enabled = false;
                startRecordingToolStripMenuItem.Enabled = false;
            }
		}

		/// <summary>
		/// Leaving is asked of the client control rather than done here. The client's leave request
		/// reaches LeaveFullscreenOrSpan through clientCtrl_OnRequestLeaveFullScreen.
		/// </summary>
		private void Bar_ToggleFullscreenClicked(object sender, EventArgs e)
		{
			m_clientCtrl.LeaveFullScreen();
		}

		private void Bar_TitleDoubleClicked(object sender, EventArgs e)
		{
			m_clientCtrl.LeaveFullScreen();
		}

		/// <summary>
		/// The bar only exists for a floating document, so GetFloatingForm is expected to return a
		/// form here.
		/// </summary>
		private void Bar_MinimizeClicked(object sender, EventArgs e)
		{
            m_DockControl.GetFloatingForm().WindowState = FormWindowState.Minimized;
		}

		/// <summary>
		/// The bar's close button takes the same path as the toolbar's Disconnect button.
		/// </summary>
		private void Bar_CloseClicked(object sender, EventArgs e)
		{
			MenuHandler.OnDisconnectFromServer(this);
		}

		#region -------------------------- Icon

		private void SetIcon(System.Drawing.Icon icon)
		{
            m_DockControl.TabImage = icon.ToBitmap();
			m_Icon = icon;
		}

		/// <summary>
		/// Unlike the constructor, which keeps the 32-pixel icon, this overload keeps the 16-pixel
		/// icon for the floating window.
		/// </summary>
		private void SetIcon(IconParams icon)
		{
            m_DockControl.TabImage = icon.GetImage16();
			m_Icon = icon.GetIcon16();
		}

		#endregion

		#region --------------------- Properties

		/// <summary>
		/// Returns the <see cref="ITreeNodeItem" />.
		/// </summary>
		public ITreeNodeItem TreeNodeItem
		{
			get { return m_TreeNodeItem; }
			set { m_TreeNodeItem = value; }
		}

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
        }

		#endregion

        /// <summary>
        /// Applied to the floating form in m_DockControl_DockSituationChanged.
        /// </summary>
        public Icon FloatWindowIcon {
            get {
                return m_Icon;
            }
        }

		/// <summary>
		/// None also disables the strip, so its buttons cannot be used while hidden. Any value
		/// outside these three cases leaves the strip unchanged.
		/// </summary>
		public void ChangeToolbarPosition(ToolbarPosition toolbarPosition)
		{
			switch (toolbarPosition)
			{
			case ToolbarPosition.None:
				toolStripMain.Dock = DockStyle.None;
				toolStripMain.Visible = false;
				toolStripMain.Enabled = false;
				break;
			case ToolbarPosition.Bottom:
				toolStripMain.Dock = DockStyle.Bottom;
				toolStripMain.Visible = true;
				toolStripMain.Enabled = true;
				break;
			case ToolbarPosition.Top:
				toolStripMain.Dock = DockStyle.Top;
				toolStripMain.Visible = true;
				toolStripMain.Enabled = true;
				break;
			}
		}

        private void ConnectionDockContent_Shown(object sender, EventArgs e)
        {
        }

		/// <summary>
		/// Works out every toolbar and context-menu state again from the current parameters and
		/// client. TogglePropertiesAddConnectionButton runs last, so its choices for the Properties
		/// button and URL boxes override those made by FixHttpMenu.
		/// </summary>
		private void FixToolstrip()
		{
			int id = ConnectionParams.Id;
			// Log off all and send message need a stored id greater than zero; 0 and negative ids
			// disable them.
			btnAdministrationLogOffAll.Enabled = (id > 0);
			logOffAllToolStripMenuItem.Enabled = (id > 0);
			btnAdministrationSendMessageAll.Enabled = (id > 0);
			sendMessageAllToolStripMenuItem.Enabled = (id > 0);

			FixDisconnectText();
			FixRdpMenu();
			FixVncMenu();
			FixSshTelnetMenu();
			FixIcaMenu();
			FixHttpMenu();
			FixAdminMenu();
			TogglePropertiesAddConnectionButton();
		}

		private void FixDisconnectText()
		{
			// HTTP tabs show close wording instead of disconnect on the same button.
			if (ConnectionParams.ConnProtocol == ConnectionProtocol.HTTP)
			{
				btnDisconnect.Text = Properties.Resources.ExtApp_MenuExtension_Close;
				disconnectToolStripMenuItem.Text = Properties.Resources.ExtApp_MenuExtension_Close;
			}
			else
			{
				btnDisconnect.Text = Properties.Resources.Connection_MenuExtension_Disconnect;
				disconnectToolStripMenuItem.Text = Properties.Resources.Connection_MenuExtension_Disconnect;
			}
		}

		/// <summary>
		/// The menu needs stored credentials first, then the role's computer-administration
		/// permission. Only restart and shutdown follow the permission here; log off and message
		/// items keep the id rule set in FixToolstrip.
		/// </summary>
		private void FixAdminMenu()
		{
			bool show = ConnectionParams.Credentials != null;

			menAdministration.Enabled = show;
			administrationToolStripMenuItem.Enabled = show;

			if (show)
			{
                bool enabled = ((vCCPrincipal)System.Threading.Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.jalraLiaComputerAdministration.ToString());

				administrationToolStripMenuItem.Enabled = enabled;
				menAdministration.Enabled = enabled;
				btnAdministrationRestart.Enabled = enabled;
				restartToolStripMenuItem.Enabled = enabled;
				btnAdministrationShutdown.Enabled = enabled;
				shutdownToolStripMenuItem.Enabled = enabled;
			}
		}

		/// <summary>
		/// Shown only for RDP. The smart-sizing checks mirror the client's current SmartSize when a
		/// client exists, and the menu's DropDownOpening refreshes them.
		/// </summary>
		private void FixRdpMenu()
		{
			bool show = false;

			if (ConnectionParams.ConnProtocol == ConnectionProtocol.RDP)
			{
				show = true;
			}

			if (show)
			{
				menRdp.Enabled = true;
				rDPToolStripMenuItem.Enabled = true;
				menRdp.Visible = true;
				rDPToolStripMenuItem.Visible = true;
				if (getRDPClientControl() != null)
				{
					btnRdpSmartSizing.Checked = getRDPClientControl().SmartSize;
					smartSizingToolStripMenuItem.Checked = getRDPClientControl().SmartSize;
				}
			}else {
				menRdp.Enabled = false;
				rDPToolStripMenuItem.Enabled = false;
				menRdp.Visible = false;
				rDPToolStripMenuItem.Visible = false;
			}
		}

		/// <summary>
		/// Shown only for VNC. The view-only check and the auto-size radio set are read again from
		/// the client each time.
		/// </summary>
		private void FixVncMenu()
		{
			bool show = false;

			if (ConnectionParams.ConnProtocol == ConnectionProtocol.VNC)
			{
				show = true;
			}
			
			if (show)
			{
				menVnc.Enabled = true;
				vNCToolStripMenuItem.Enabled = true;
				menVnc.Visible = true;
				vNCToolStripMenuItem.Visible = true;

				VNCClientControl ctrl = getVNCClientControl();
                if (ctrl != null)
				{
					// Only the toolbar item's check is updated. btnVncViewOnly_Click reads this
					// check to flip the mode.
					btnVncViewOnly.Checked = ctrl.ViewOnly;
				}

				FixVncAutoSizeMenu();
			}
			else
			{
				menVnc.Enabled = false;
				vNCToolStripMenuItem.Enabled = false;
				menVnc.Visible = false;
				vNCToolStripMenuItem.Visible = false;
			} 
		}

		/// <summary>
		/// All three checks are cleared first, so at most one auto-size item ends up checked. With
		/// no client or an unlisted mode, none is checked.
		/// </summary>
		private void FixVncAutoSizeMenu()
		{
			VNCClientControl ctrl = getVNCClientControl();
			
			btnVncFreeAutoSize.Checked = false;
			freeAutoSizeToolStripMenuItem.Checked = false;
			btnVncAspectAutoSize.Checked = false;
			aspectAutoSizeToolStripMenuItem.Checked = false;
			btnVncNoAutoSize.Checked = false;
			noAutoSizeToolStripMenuItem.Checked = false;

            if (ctrl != null) {
                switch (ctrl.AutoSizeMode) {
                    case VNCAutoSizeMode.FreeAutoSize:
                        btnVncFreeAutoSize.Checked = true;
                        freeAutoSizeToolStripMenuItem.Checked = true;
                        break;
                    case VNCAutoSizeMode.AspectAutoSize:
                        btnVncAspectAutoSize.Checked = true;
                        aspectAutoSizeToolStripMenuItem.Checked = true;
                        break;
                    case VNCAutoSizeMode.NoAutoSize:
                        btnVncNoAutoSize.Checked = true;
                        noAutoSizeToolStripMenuItem.Checked = true;
                        break;
                }
            }
        }

		/// <summary>
		/// The SSH/Telnet menu is driven by which client type exists rather than by protocol alone,
		/// because either protocol can run the built-in terminal or embedded PuTTY.
		/// </summary>
		private void FixSshTelnetMenu()
		{
			bool show = false;
            bool usePutty = false;
			
            // The built-in terminal is tried first. Its getter swallows InvalidCastException, so a
            // PuTTY client yields null there and is found by the second getter.
            if (getSSHTelnetClientControl() != null) {
				show = true;
                usePutty = false;
			} else if (getSSHTelnetClientControlPutty() != null) {
				show = true;
                usePutty = true;
			}

			if (show)
			{
				menSshTelnet.Enabled = true;
				sSHTelnetToolStripMenuItem.Enabled = true;
				menSshTelnet.Visible = true;
				sSHTelnetToolStripMenuItem.Visible = true;
				// The label and icon follow the protocol. These texts are fixed strings, not
				// localized resources.
				if (ConnectionParams.ConnProtocol == ConnectionProtocol.SSH)
				{
					menSshTelnet.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.ssh.ico");
					sSHTelnetToolStripMenuItem.Image = menSshTelnet.Image;
					menSshTelnet.Text = "SSH";
					sSHTelnetToolStripMenuItem.Text = "SSH";
				}
				else if (ConnectionParams.ConnProtocol == ConnectionProtocol.Telnet)
				{
					menSshTelnet.Image = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.telnet.ico");
					sSHTelnetToolStripMenuItem.Image = menSshTelnet.Image;
					menSshTelnet.Text = "Telnet";
					sSHTelnetToolStripMenuItem.Text = "Telnet";
				}

				// With PuTTY only launching is offered, because the copy, paste and select items
				// act on the built-in terminal through getSSHTelnetClientControl.
				if (usePutty)
				{
					startPuTTYToolStripMenuItem.Enabled = true;
					startPuTTYToolStripMenuItem.Visible = true;
					btnSshTelnetStartPutty.Enabled = true;
					btnSshTelnetStartPutty.Visible = true;
					
					btnSshTelnetCopy.Enabled = false;
					btnSshTelnetCopy.Visible = false;
					copyToolStripMenuItem.Enabled = false;
					copyToolStripMenuItem.Visible = false;
					btnSshTelnetCopyAll.Enabled = false;
					btnSshTelnetCopyAll.Visible = false;
					copyAllToolStripMenuItem.Enabled = false;
					copyAllToolStripMenuItem.Visible = false;
					btnSshTelnetPaste.Enabled = false;
					btnSshTelnetPaste.Visible = false;
					pasteToolStripMenuItem.Enabled = false;
					pasteToolStripMenuItem.Visible = false;
					btnSshTelnetSelectAll.Enabled = false;
					btnSshTelnetSelectAll.Visible = false;
					selectAllToolStripMenuItem.Enabled = false;
					selectAllToolStripMenuItem.Visible = false;
				}
				else
				{
					startPuTTYToolStripMenuItem.Enabled = false;
					startPuTTYToolStripMenuItem.Visible = false;
					btnSshTelnetStartPutty.Enabled = false;
					btnSshTelnetStartPutty.Visible = false;
					
					btnSshTelnetCopy.Enabled = true;
					btnSshTelnetCopy.Visible = true;
					copyToolStripMenuItem.Enabled = true;
					copyToolStripMenuItem.Visible = true;
					btnSshTelnetCopyAll.Enabled = true;
					btnSshTelnetCopyAll.Visible = true;
					copyAllToolStripMenuItem.Enabled = true;
					copyAllToolStripMenuItem.Visible = true;
					btnSshTelnetPaste.Enabled = true;
					btnSshTelnetPaste.Visible = true;
					pasteToolStripMenuItem.Enabled = true;
					pasteToolStripMenuItem.Visible = true;
					btnSshTelnetSelectAll.Enabled = true;
					btnSshTelnetSelectAll.Visible = true;
					selectAllToolStripMenuItem.Enabled = true;
					selectAllToolStripMenuItem.Visible = true;
				}
			}
			else
			{
				menSshTelnet.Enabled = false;
				sSHTelnetToolStripMenuItem.Enabled = false;
				menSshTelnet.Visible = false;
				sSHTelnetToolStripMenuItem.Visible = false;
			}
		}

		/// <summary>
		/// Shown only while an ICA client exists. The checks mirror its current SmartSize.
		/// </summary>
		private void FixIcaMenu()
		{
			bool show = false;
			if (getICAClientControl() != null)
			{
				show = true;
			}

			if (show)
			{
				menIca.Enabled = true;
				iCAToolStripMenuItem.Enabled = true;
				menIca.Visible = true;
				iCAToolStripMenuItem.Visible = true;
				btnIcaSmartSizing.Checked = getICAClientControl().SmartSize;
				smartSizingICAToolStripMenuItem.Checked = getICAClientControl().SmartSize;
			}
			else
			{
				menIca.Enabled = false;
				iCAToolStripMenuItem.Enabled = false;
				menIca.Visible = false;
				iCAToolStripMenuItem.Visible = false;
			}
		}

		/// <summary>
		/// Shown only while an HTTP client exists. Back and forward follow the browser history, and
		/// both URL boxes mirror the current URL. clientCtrl_OnUrlChanged calls this again on each
		/// navigation.
		/// </summary>
		private void FixHttpMenu()
		{
			bool show = false;
			HttpClientControl ctrl = getHTTPClientControl();
            if (ctrl != null) {
                show = true;
            }

			if (show)
			{
				hTTPToolStripMenuItem.Enabled = true;
				hTTPToolStripMenuItem.Visible = true;
				btnHttpBack.Enabled = true;
				btnHttpBack.Visible = true;
				btnHttpForward.Enabled = true;
				btnHttpForward.Visible = true;
				btnHttpHome.Enabled = true;
				btnHttpHome.Visible = true;
				btnHttpRefresh.Enabled = true;
				btnHttpRefresh.Visible = true;

				// The URL can be typed for stored ids and for -5, matching what
				// TogglePropertiesAddConnectionButton sets later in FixToolstrip.
				txtHttpUrl.Enabled = (m_ConnectionParams.Id >= 0 || m_ConnectionParams.Id == -5);
				txtHttpUrl.Visible = true;

				string url = ctrl.CurrentUrl;
				bool canGoBack = ctrl.CanGoBack;
				bool canGoForward = ctrl.CanGoForward;
				
				txtHttpUrl.Text = url;
				toolStripTextBoxUrl.Text = url;
				btnHttpBack.Enabled = canGoBack;
				backToolStripMenuItem.Enabled = canGoBack;
				btnHttpForward.Enabled = canGoForward;
				forwardToolStripMenuItem.Enabled = canGoForward;
			}
			else
			{
				hTTPToolStripMenuItem.Enabled = false;
				hTTPToolStripMenuItem.Visible = false;
				btnHttpBack.Enabled = false;
				btnHttpBack.Visible = false;
				btnHttpForward.Enabled = false;
				btnHttpForward.Visible = false;
				btnHttpHome.Enabled = false;
				btnHttpHome.Visible = false;
				btnHttpRefresh.Enabled = false;
				btnHttpRefresh.Visible = false;
				
				txtHttpUrl.Enabled = false;
				txtHttpUrl.Visible = false;
			}
		}

		/// <summary>
		/// The protocol check gates the cast. Without it, a client of another type would make the
		/// direct cast throw.
		/// </summary>
		public RdpClientControl getRDPClientControl()
		{
			if (ConnectionParams.ConnProtocol == ConnectionProtocol.RDP && ClientControl != null) {
                return (RdpClientControl)ClientControl;
            }

			return null;
		}

		public ICAClientControl getICAClientControl()
		{
            if (ConnectionParams.ConnProtocol == ConnectionProtocol.ICA && ClientControl != null) {
                return (ICAClientControl)ClientControl;
            }

			return null;
		}

		public VNCClientControl getVNCClientControl()
		{
			if (ConnectionParams.ConnProtocol == ConnectionProtocol.VNC && ClientControl != null) {
                return (VNCClientControl)ClientControl;
            }

			return null;
		}

		public HttpClientControl getHTTPClientControl()
		{
            if (ConnectionParams.ConnProtocol == ConnectionProtocol.HTTP && ClientControl != null) {
                return (HttpClientControl)ClientControl;
            }
            
            return null;
		}

		public SSHTelnetClientControl getSSHTelnetClientControl()
		{
            // Protocol alone cannot tell the built-in terminal from PuTTY, so a failed cast
            // returns null instead of throwing.
            if ((ConnectionParams.ConnProtocol == ConnectionProtocol.SSH || ConnectionParams.ConnProtocol == ConnectionProtocol.Telnet) && ClientControl != null) {
                try {
                    return (SSHTelnetClientControl)ClientControl;
                } catch (InvalidCastException) {

                }
            }
            
            return null;
		}

		public SSHTelnetClientControlPutty getSSHTelnetClientControlPutty()
        {
            // Mirror of getSSHTelnetClientControl: this returns null when the client is the
            // built-in terminal.
            if ((ConnectionParams.ConnProtocol == ConnectionProtocol.SSH || ConnectionParams.ConnProtocol == ConnectionProtocol.Telnet) && ClientControl != null) {
                try {
                    return (SSHTelnetClientControlPutty)ClientControl;
                } catch (InvalidCastException) {

                }
            }
            
            return null;
		}

        public ExtAppClientControl getExtAppClientControl()
        {
            if (ConnectionParams.ConnProtocol == ConnectionProtocol.ExtApp && ClientControl != null) {
                return (ExtAppClientControl)ClientControl;
            }

            return null;
        }

		/// <summary>
		/// Like the other HTTP helpers below, this does nothing when the tab is not an HTTP
		/// session.
		/// </summary>
		private void backHttp()
		{
			HttpClientControl ctrl = getHTTPClientControl();
			if (ctrl != null) {
                ctrl.Back();
            }
		}

		private void forwardHttp()
		{
			HttpClientControl ctrl = getHTTPClientControl();
            if (ctrl != null) {
                ctrl.Forward();
            }
		}

		private void homeHttp()
		{
			HttpClientControl ctrl = getHTTPClientControl();
            if (ctrl != null) {
                ctrl.Home();
            }
		}

		private void refreshHttp()
		{
			HttpClientControl ctrl = getHTTPClientControl();
            if (ctrl != null) {
                ctrl.Refresh();
            }
		}

		/// <summary>
		/// Public entry for navigating from outside this control; non-HTTP tabs ignore it.
		/// </summary>
		public void goHttp(string url)
		{
			HttpClientControl ctrl = getHTTPClientControl();
            if (ctrl != null) {
                ctrl.GoTo(url);
            }
		}

		/// <summary>
		/// "cad" sends Ctrl+Alt+Del and "ce" sends Ctrl+Esc. Any other string, or a non-VNC tab,
		/// does nothing.
		/// </summary>
		private void sendVNCKeys(string keys)
		{
			VNCClientControl ctrl = getVNCClientControl();
			if (ctrl != null) {
                if (keys == "cad") {
                    ctrl.SendCtrlAltDel();
                } else if (keys == "ce") {
                    ctrl.SendCtrlEsc();
                }
            }
		}

		/// <summary>
		/// Starts a separate PuTTY from the path known to the PuTTY client control, without
		/// arguments. Process.Start can return null when no new process was started, hence the
		/// check.
		/// </summary>
		private void StartPutty()
		{
			System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
			psi.FileName = SSHTelnetClientControlPutty.PuttyPath;
			System.Diagnostics.Process proc = System.Diagnostics.Process.Start(psi);
			// The launched program runs on its own, so the UI thread does not wait for it. Only
			// the local process handle is released here.
			if (proc != null)
			{
				proc.Dispose();
			}
		}

		/// <summary>
		/// These four act on the built-in terminal only. With embedded PuTTY the getter returns
		/// null and nothing happens, matching the hidden items.
		/// </summary>
		private void SshCopy()
		{
			prileno.jalraLiaCommonLib.Controls.SSHTelnetClientControl ctrl = getSSHTelnetClientControl();
            if (ctrl != null) {
                ctrl.Copy();
            }
		}

		private void SshCopyAll()
		{
			prileno.jalraLiaCommonLib.Controls.SSHTelnetClientControl ctrl = getSSHTelnetClientControl();
            if (ctrl != null) {
                ctrl.CopyAll();
            }
		}

		private void SshPaste()
		{
			prileno.jalraLiaCommonLib.Controls.SSHTelnetClientControl ctrl = getSSHTelnetClientControl();
            if (ctrl != null) {
                ctrl.Paste();
            }
		}

		private void SshSelectAll()
		{
			prileno.jalraLiaCommonLib.Controls.SSHTelnetClientControl ctrl = getSSHTelnetClientControl();
            if (ctrl != null) {
                ctrl.SelectAll();
            }
		}

		/// <summary>
		/// Takes the screen at index MonitorId when the id is zero or more; for example, MonitorId
		/// 1 on two monitors gives AllScreens[1]. Negative ids such as -1 or -2 use the screen
		/// holding this control. Any exception while choosing falls back to the primary screen.
		/// </summary>
		private Screen GetScreen()
		{
            Screen screen = null;
            try {
                if (m_ConnectionParams.MonitorId > -1 && Screen.AllScreens.Length >= m_ConnectionParams.MonitorId) {
                    screen = Screen.AllScreens[m_ConnectionParams.MonitorId];
                }
                
                if (screen == null) {
                    screen = Screen.FromControl(this);
                }
            } catch (Exception) {
                foreach (Screen s in Screen.AllScreens) {
                    if (s.Primary) {
                        screen = s;
                        break;
                    }
                }
            }

            return screen;
        }

        /// <summary>
        /// Returns the screen that shows the largest part of this control.
        /// </summary>
        private Screen GetCurrentScreen() {
            return Screen.FromControl(this);
        }

        /// <summary>
        /// Builds the one client control for this tab. For SSH and Telnet, the profile's
        /// UsePuttyWithEmbedSupport picks embedded PuTTY or the built-in terminal; the constructor
        /// argument is false for SSH and true for Telnet.
        /// </summary>
        private void InitializeClientCtrl() {
            switch (m_ConnectionParams.ConnProtocol) {
                case ConnectionProtocol.RDP:
                    m_clientCtrl = new RdpClientControl();
                    break;
                case ConnectionProtocol.ICA:
                    m_clientCtrl = new ICAClientControl();
                    break;
                case ConnectionProtocol.VNC:
                    m_clientCtrl = new VNCClientControl();
                    break;
                case ConnectionProtocol.SSH:
                    if (ProfileData.GetValueAsBoolean(ProfileKeys.UsePuttyWithEmbedSupport))
                        m_clientCtrl = new SSHTelnetClientControlPutty(false);
                    else
                        m_clientCtrl = new SSHTelnetClientControl(false);
                    break;
                case ConnectionProtocol.Telnet:
                    if (ProfileData.GetValueAsBoolean(ProfileKeys.UsePuttyWithEmbedSupport))
                        m_clientCtrl = new SSHTelnetClientControlPutty(true);
                    else
                        m_clientCtrl = new SSHTelnetClientControl(true);
                    break;
                case ConnectionProtocol.HTTP:
                    m_clientCtrl = new HttpClientControl();
                    break;
                case ConnectionProtocol.ExtApp:
                    m_clientCtrl = new ExtAppClientControl();
                    break;
            }

            ((Control)m_clientCtrl).Dock = DockStyle.Fill;
            ((Control)m_clientCtrl).Location = new Point(0, toolStripMain.Bottom);
            ((Control)m_clientCtrl).Name = "clientCtrl";
            ((Control)m_clientCtrl).Size = new Size(513, 471);
            ((Control)m_clientCtrl).TabIndex = 0;

            // These client events drive the document: connect updates menus and window size,
            // disconnect closes the tab, and the full-screen, minimize, close and URL requests map
            // onto the floating form and the menus.
            m_clientCtrl.OnConnected += new ClientEventHandlerDelegate(clientCtrl_OnConnected);
            m_clientCtrl.OnDisconnected += new ClientEventHandlerDelegate(clientCtrl_OnDisconnected);
            m_clientCtrl.OnRequestLeaveFullScreen += new ClientEventHandlerDelegate(clientCtrl_OnRequestLeaveFullScreen);
            m_clientCtrl.OnRequestGoFullScreen += new ClientEventHandlerDelegate(clientCtrl_OnRequestGoFullScreen);
            m_clientCtrl.OnRequestContainerMinimize += new ClientEventHandlerDelegate(clientCtrl_OnRequestContainerMinimize);
            m_clientCtrl.OnConfirmClose += new ClientEventHandlerDelegate(clientCtrl_OnConfirmClose);
            m_clientCtrl.OnUrlChanged += new UrlChangedEventHandlerDelegate(clientCtrl_OnUrlChanged);

            // Re-adding the toolbar after the fill-docked client puts it last in the collection.
            // Layout then gives the toolbar its edge first and the client fills the rest;
            // otherwise the client would lie under or over the strip.
            Controls.Remove(toolStripMain);
            Controls.Add((Control)m_clientCtrl);
            Controls.Add(toolStripMain);
			
        }

		/// <summary>
		/// Returns or sets the <see cref="ConnectionParams" />.
		/// </summary>
		public ConnectionParams ConnectionParams
		{
			get
			{
				return m_ConnectionParams;
			}
			set
			{
				m_ConnectionParams = value;
			}
		}

		/// <summary>
		/// Unhooks handlers and stops timers and any recording, then tells the host once that the
		/// document closes.
		/// </summary>
		private void ConnectionDockContent_Closing(object sender, DockControlClosingEventArgs e)
		{
            this.Leave -= new EventHandler(m_DockControl_Leave);

            m_DocumentActivatedTimer.Stop();
            m_RefreshThumbnailTimer.Stop();
            
            // These handlers were added in m_DockControl_DockSituationChanged and are removed only
            // while the tab is floating.
            if (m_DockControl.DockSituation == DockSituation.Floating && m_DockControl.GetFloatingForm() != null) {
                m_DockControl.GetFloatingForm().Resize -= new EventHandler(FloatWindow_Resize);
                m_DockControl.GetFloatingForm().Activated -= new EventHandler(FloatWindow_Activated);
                m_DockControl.GetFloatingForm().Deactivate -= new EventHandler(FloatWindow_Deactivate);
            }
			// A recording still running is stopped when the tab closes.
			if (m_screenRecorder != null && m_screenRecorder.Status == prileno.jalraLiaCommonLib.Helper.ScreenRecorder.ScreenRecordingStatus.Started)
			{
				m_screenRecorder.Stop();
			}
			
			// The closing callback fires once, then it and the thumbnail callback are cleared, so
			// no timer or window event calls the host about a closed document.
			if (this.DocumentClosing != null)
			{
                this.DocumentClosing(this);
                
                m_DocumentRefreshThumbnail = null;
                this.DocumentClosing = null;
			}
		}

		/// <summary>
		/// Handles the resize event of the floating form.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs" />.</param>
		private void FloatWindow_Resize(object sender, EventArgs e)
		{
            // Re-activates the document only when the window comes back from Minimized. For
            // example, Minimized to Normal activates it, while Normal to Maximized does not.
            Form f = (Form)sender;
            if (m_lastFloatWindowState != f.WindowState) {
				if (m_lastFloatWindowState == FormWindowState.Minimized) {
					if (f.WindowState == FormWindowState.Normal || f.WindowState == FormWindowState.Maximized) {
                        m_DockControl.Activate();
                    }
                }
			}
			
			m_lastFloatWindowState = f.WindowState;
		}

		/// <summary>
		/// Tells the host at once, then schedules one thumbnail 100 ms later. Periodic thumbnails
		/// start only when the profile's refresh rate is positive; that rate is used as a
		/// millisecond interval.
		/// </summary>
		private void FloatWindow_Activated(object sender, EventArgs e)
		{
			if (this.DocumentActivated != null)
			{
                this.DocumentActivated(this);
            }

			m_DocumentActivatedTimer.Interval = 100;
            m_DocumentActivatedTimer.Start();

            if (ProfileData.GetValueAsInt32(ProfileKeys.ConnectionOptActiveThumbnailRefreshRate) > 0)
            {
                m_RefreshThumbnailTimer.Interval = ProfileData.GetValueAsInt32(ProfileKeys.ConnectionOptActiveThumbnailRefreshRate);
                m_RefreshThumbnailTimer.Start();
            }
		}

        /// <summary>
        /// Stops both thumbnail timers. One last thumbnail is taken if the floating window is still
        /// visible and not minimized, so the host keeps the latest picture.
        /// </summary>
        private void FloatWindow_Deactivate(object sender, EventArgs e)
        {
            m_DocumentActivatedTimer.Stop();
            m_RefreshThumbnailTimer.Stop();

            if (m_DockControl.Visible && m_DockControl.DockSituation == DockSituation.Floating && m_DockControl.GetFloatingForm() != null && m_DockControl.GetFloatingForm().WindowState != FormWindowState.Minimized && this.DocumentRefreshThumbnail != null)
            {
                this.DocumentRefreshThumbnail(this);
            }
        }

		/// <summary>
		/// Handles the timer event.
		/// </summary>
		/// <param name="myObject">The myObject.</param>
		/// <param name="myEventArgs">The <see cref="EventArgs" />.</param>
		private void OnCloseTimedEvent(Object myObject, EventArgs myEventArgs)
		{
			m_CloseTimer.Stop();
			m_DockControl.Close();
		}

		/// <summary>
		/// The timer stops first, because with AutoReset it would otherwise fire again every
		/// millisecond while the close is still running.
		/// </summary>
		void m_CloseTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			m_CloseTimer.Stop();
			CloseDockControl();
		}

		/// <summary>
		/// Marshals the close onto the UI thread when called from the timer thread. An exception
		/// from Invoke, for example when the window handle is gone, is swallowed and nothing is
		/// closed.
		/// </summary>
		private void CloseDockControl()
		{
			if (m_DockControl.InvokeRequired)
			{
				try
				{
					this.Invoke(new CloseDockControlCB(CloseDockControl));
				}
				catch (Exception)
				{
				}
			}
			else
			{
				m_DockControl.Close();
			}
		}

		/// <summary>
		/// Handles the timer event.
		/// </summary>
		/// <param name="myObject">The myObject.</param>
		/// <param name="myEventArgs">The <see cref="EventArgs" />.</param>
		private void OnActivateTimedEvent(Object myObject, EventArgs myEventArgs)
		{
			// One-shot: the timer is stopped before activating, so each SelectDocument on a
			// floating tab activates once.
			m_ActivateTimer.Stop();
			m_DockControl.Activate();
		}

        /// <summary>
        /// Handles the timer event.
        /// </summary>
        /// <param name="myObject">The myObject.</param>
        /// <param name="myEventArgs">The <see cref="EventArgs" />.</param>
        private void OnRefreshThumbnailTimedEvent(Object myObject, EventArgs myEventArgs)
        {
            // Docked documents refresh only while their top-level window holds the focus. Floating
            // ones refresh while the window is not minimized.
            if (m_DockControl.Visible)
            {
                if (((m_DockControl.DockSituation == DockSituation.Document && m_DockControl.TopLevelControl.ContainsFocus) || (m_DockControl.DockSituation == DockSituation.Floating && m_DockControl.GetFloatingForm() != null && m_DockControl.GetFloatingForm().WindowState != FormWindowState.Minimized)) && this.DocumentRefreshThumbnail != null)
                {
                    this.DocumentRefreshThumbnail(this);
                }
            }
        }

        /// <summary>
        /// One-shot. DoEvents lets pending paint messages run first, so the thumbnail shows the
        /// session as drawn rather than half painted.
        /// </summary>
        private void OnDocumentActivatedTimer(Object myObject, EventArgs myEventArgs)
        {
            m_DocumentActivatedTimer.Stop();
            
            if (m_DockControl.Visible)
            {
                if (m_DockControl.DockSituation == DockSituation.Document || (m_DockControl.DockSituation == DockSituation.Floating && m_DockControl.GetFloatingForm() != null && m_DockControl.GetFloatingForm().WindowState != FormWindowState.Minimized))
                {
                    Application.DoEvents();
                    if (this.DocumentRefreshThumbnail != null) 
                    {
                        this.DocumentRefreshThumbnail(this);
                    }
                }
            }
        }

		/// <summary>
		/// The tab is closed from the timer rather than inside the client's own event.
		/// </summary>
		private void clientCtrl_OnDisconnected()
		{
			m_CloseTimer.Start();
		}

		/// <summary>
		/// Reads Hotkey2Shift and Hotkey2Char from the WFClient section of ICAClient\APPSRV.INI in
		/// the user's application-data folder. It returns them as "shift + char", and a missing key
		/// leaves its part empty.
		/// </summary>
		private string GetICACloseHotkey()
		{
			String iniPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ICAClient\\APPSRV.INI");

			StringBuilder hotkeyChar = new StringBuilder(255);
			GetPrivateProfileString(
				"WFClient",
				"Hotkey2Char",
				"",
				hotkeyChar,
				(uint)hotkeyChar.Capacity,
				iniPath);

			StringBuilder hotkeyShift = new StringBuilder(255);
			GetPrivateProfileString(
				"WFClient",
				"Hotkey2Shift",
				"",
				hotkeyShift,
				(uint)hotkeyShift.Capacity,
				iniPath);

            return hotkeyShift.ToString() + " + " + hotkeyChar.ToString();
        }

        /// <summary>
        /// The client asks for full screen; the request becomes a non-spanning switch of the
        /// floating form.
        /// </summary>
        private void clientCtrl_OnRequestGoFullScreen()
        {
            MakeFullscreenOrSpan(false);
        }

        private void clientCtrl_OnRequestLeaveFullScreen()
        {
            LeaveFullscreenOrSpan();
        }

		/// <summary>
		/// Handles the event.
		/// </summary>
		void clientCtrl_OnConnected()
		{
			if (OnConnected != null)
			{
				OnConnected(this);
			}
			
            FixToolstrip();

            if (m_DockControl.DockSituation == DockSituation.Floating) {
                Screen screen = GetScreen();
                // MonitorId -2 stands for spanning, per the existing comment. Any other id sizes
                // the form to the desktop plus the toolbar height when the tab-view toolbar
                // setting is non-zero. For example, a 1280x1024 desktop with a 25-pixel toolbar
                // gives a 1280x1049 client area, and the outer size is then capped to the screen.
                if (m_ConnectionParams.MonitorId != -2) {
                    m_DockControl.GetFloatingForm().ClientSize = new Size(
                        m_clientCtrl.DesktopWidth,
                        m_clientCtrl.DesktopHeight + (ProfileData.GetValueAsInt32(ProfileKeys.ToolbarPositionTabView) != 0 ? toolStripMain.Height : 0));

                    // Full-screen connections may use the whole screen when the taskbar setting is
                    // off. Other floating connections are always capped to the working area and
                    // placed at its top-left corner.
                    if (m_ConnectionParams.ConnPlace == ConnectionPlace.Fullscreen) {
                        if (ProfileData.GetValueAsBoolean(ProfileKeys.SplitScreenIgnoreTaskbar)) {
                            m_DockControl.GetFloatingForm().Location = new Point(screen.WorkingArea.X, screen.WorkingArea.Y);
                            m_DockControl.GetFloatingForm().Size = new Size(
                                Math.Min(m_DockControl.GetFloatingForm().Size.Width, screen.WorkingArea.Width),
                                Math.Min(m_DockControl.GetFloatingForm().Size.Height, screen.WorkingArea.Height));
                        } else {
                            m_DockControl.GetFloatingForm().Location = new Point(screen.Bounds.X, screen.Bounds.Y);
                            m_DockControl.GetFloatingForm().Size = new Size(
                                Math.Min(m_DockControl.GetFloatingForm().Size.Width, screen.Bounds.Width),
                                Math.Min(m_DockControl.GetFloatingForm().Size.Height, screen.Bounds.Height));
                        }
                    } else {
                        m_DockControl.GetFloatingForm().Location = new Point(screen.WorkingArea.X, screen.WorkingArea.Y);
                        m_DockControl.GetFloatingForm().Size = new Size(
                            Math.Min(m_DockControl.GetFloatingForm().Size.Width, screen.WorkingArea.Width),
                            Math.Min(m_DockControl.GetFloatingForm().Size.Height, screen.WorkingArea.Height));
                    }
				} else
				{
					//split across monitors
					SpanAcrossScreens(m_ConnectionParams.MonitorId);
				}
			}

			if (this.DocumentRefreshThumbnail != null)
			{
				this.DocumentRefreshThumbnail(this);
			}
			
			m_DocumentActivatedTimer.Start();
		}

        /// <summary>
        /// URL changes matter only for HTTP tabs. They refresh the URL boxes and the back and
        /// forward states.
        /// </summary>
        void clientCtrl_OnUrlChanged(string url)
        {
            if (m_ConnectionParams.ConnProtocol == ConnectionProtocol.HTTP)
            {
				FixHttpMenu();
            }
        }

        /// <summary>
        /// Spans only for id -2 on a symmetric monitor setup. Otherwise nothing happens and no
        /// message is shown, unlike btnSpan_Click.
        /// </summary>
        private void SpanAcrossScreens(int monitorId)
        {
            if (monitorId == -2 && MonitorTools.SymetricMonitorSetup())
            {
                MakeFullscreenOrSpan(true);
            }
        }

		/// <summary>
		/// The floating form is expected to exist when the client asks to minimize its container.
		/// </summary>
		void clientCtrl_OnRequestContainerMinimize()
		{
			m_DockControl.GetFloatingForm().WindowState = FormWindowState.Minimized;
		}

		/// <summary>
		/// Closing the dock control runs ConnectionDockContent_Closing, which raises
		/// DocumentClosing to the host.
		/// </summary>
		void clientCtrl_OnConfirmClose()
		{
			m_DockControl.Close();
		}

		#region -- IConnectionDocument members --
		/// <summary>
		/// Returns or sets <see cref="DocumentClosing" />.
		/// </summary>
		public DocumentEventHandlerDelegate DocumentClosing
		{
			get
			{
				return m_DocumentClosing;
			}
			set
			{
				m_DocumentClosing = value;
			}
		}

		/// <summary>
		/// Returns or sets <see cref="DocumentActivated" />.
		/// </summary>
		public DocumentEventHandlerDelegate DocumentActivated
		{
			get
			{
				return m_DocumentActivated;
			}
			set
			{
				m_DocumentActivated = value;
			}
		}

        /// <summary>
        /// Returns or sets <see cref="DocumentRefreshThumbnail" />.
        /// </summary>
        public DocumentEventHandlerDelegate DocumentRefreshThumbnail
        {
            get
            {
                return m_DocumentRefreshThumbnail;
            }
            set
            {
                m_DocumentRefreshThumbnail = value;
            }
        }

        /// <summary>
        /// Returns or sets <see cref="OnConnected" />.
        /// </summary>
        public DocumentEventHandlerDelegate OnConnected
        {
            get
            {
                return m_OnConnected;
            }
            set
            {
                m_OnConnected = value;
            }
        }

		/// <summary>
		/// Gets the <see cref="DockControl"/>.
		/// </summary>
        public DockControl DockControl
        {
            get
            {
                return m_DockControl;
            }
        }

		/// <summary>
		/// Returns or sets the title.
		/// </summary>
		public string Title
		{
			get
			{
				return m_DockControl.TabText;
			}
			set
			{
				m_DockControl.TabText = value;
                if (m_DockControl.DockSituation == DockSituation.Floating) {
					m_DockControl.GetFloatingForm().Text = value;
				}
			}
		}

		/// <summary>
		/// Returns or sets the user name.
		/// </summary>
		public string UserName
		{
			get
			{
				return m_UserName;
			}
			set
			{
				m_UserName = value;
			}
		}

		/// <summary>
		/// True while the document is full screen or spans the monitors.
		/// </summary>
		public bool IsFullScreen
		{
			// False before the first full-screen request, because the controller does not exist
			// yet.
			get { return m_fsController != null && m_fsController.IsFullscreen; }
		}

		/// <summary>
		/// Returns the client control.
		/// </summary>
		public IClientControl ClientControl
		{
			get
			{
				return m_clientCtrl;
			}
		}
		#endregion
		
		/// <summary>
		/// Closes this document.
		/// </summary>
		public void CloseDocument()
		{
            m_DockControl.Close();
		}

		/// <summary>
		/// Selects this document.
		/// </summary>
		public void SelectDocument()
		{
			if (m_DockControl.DockSituation == DockSituation.Floating && m_DockControl.GetFloatingForm().WindowState == FormWindowState.Minimized)
			{
				m_DockControl.GetFloatingForm().WindowState = FormWindowState.Normal;
			}

			if (m_DockControl.DockSituation == DockSituation.Floating)
			{
                m_ActivateTimer.Start();
            }
            else {
                m_DockControl.Activate();
            }
        }

		/// <summary>
		/// The parameters are replaced before connecting, so later Fix methods and event handlers
		/// read the new ones. The client's result is returned as is.
		/// </summary>
		public bool Connect(ConnectionParams connParams)
		{
			m_ConnectionParams = connParams;

            return m_clientCtrl.Connect(connParams, connParams.Credentials);
        }
        
		public void Disconnect()
		{
			m_clientCtrl.Disconnect();
		}

		/// <summary>
		/// Returns the desktop width.
		/// </summary>
		public int DesktopWidth
		{
			get
			{
				return m_clientCtrl.DesktopWidth;
			}
		}

		/// <summary>
		/// Returns the desktop height.
		/// </summary>
		public int DesktopHeight
		{
			get
			{
				return m_clientCtrl.DesktopHeight;
			}
		}

		public bool SizeAdjusted
		{
			get
			{
				return m_clientCtrl.SizeAdjusted;
			}
		}

		/// <summary>
		/// Reading Handle creates the client's window handle if it does not exist yet.
		/// </summary>
		public IntPtr WndHandle
		{
			get
			{
				return ((Control)m_clientCtrl).Handle;
			}
		}

		public void WndSelect()
		{
			((Control)m_clientCtrl).Select();
		}

        private void btnDisconnect_Click(object sender, System.EventArgs e) {
            MenuHandler.OnDisconnectFromServer(this);
        }

		/// <summary>
		/// An HTTP tab opened as new window only just reloads its page. All other tabs go through
		/// the host's reconnect.
		/// </summary>
		private void btnReconnect_Click(object sender, System.EventArgs e)
		{
            HttpClientControl httpCtrl = getHTTPClientControl();

            // just refresh in HTTP mode
            if (httpCtrl != null && httpCtrl.ConnectionParams != null && httpCtrl.ConnectionParams.HttpParams.NewWindowOnly) {
                refreshHttp();
            } else {
                MenuHandler.OnReconnect(this);
            }
		}

		/// <summary>
		/// A second click while in plain full screen leaves it through the client. Otherwise the
		/// tab is floated first, because MakeFullscreenOrSpan works only on a floating form, and
		/// the client is asked to go full screen.
		/// </summary>
		private void btnFullscreen_Click(object sender, System.EventArgs e)
		{
            // leave fullscreen
            Form parent = m_DockControl.GetFloatingForm();
            // When spanning, m_span is true, so this button does not leave the span; it floats and
            // asks for full screen again.
            if (parent != null && m_fsController != null && m_fsController.IsFullscreen && !m_span) {
                m_clientCtrl.LeaveFullScreen();
                return;
			}
			
			m_DockControl.OpenFloating(WindowOpenMethod.OnScreenActivate);
			m_clientCtrl.FullScreen();
		}
		
		/// <summary>
		/// A second click while spanning leaves the span directly. A new span needs more than one
		/// monitor and a symmetric setup, or a warning is shown.
		/// </summary>
		private void btnSpan_Click(object sender, EventArgs e)
		{
			// leave span
            Form parent = m_DockControl.GetFloatingForm();
            if (parent != null && m_fsController != null && m_fsController.IsFullscreen && m_span) {
                LeaveFullscreenOrSpan();
                return;
            }

			if (MonitorTools.GetMonitorCount() > 1 && MonitorTools.SymetricMonitorSetup())
			{
				m_DockControl.OpenFloating(WindowOpenMethod.OnScreenActivate);
				SpanAcrossScreens(-2);
			}
			else
			{
				MessageHandler.ShowMessage(Properties.Resources.MessageBox_SpanNotPossible, MessageTypes.Warning);
			}
		}

		private void btnScreenshot_Click(object sender, System.EventArgs e)
		{
			SaveScreenshot();
		}

		/// <summary>
		/// Captures the client control as a PNG into the default "screens" folder beside the
		/// settings file or a custom profile folder, creating it when missing. Any failure along
		/// the way, including the capture or creating the folder, shows one error message.
		/// </summary>
		private void SaveScreenshot()
		{
			try
			{
				// The picture is copied from the screen: the session (its tab's menu may belong to one
				// behind another) is brought to the front and repainted over a closed menu before the
				// copy; under Mono Refresh paints the client itself and DoEvents its child controls.
				// Its Overview tile is taken then too, not 100 ms after the activation, when the
				// confirmation box below lies over the session.
				m_DockControl.Activate();
				((Control)m_clientCtrl).Refresh();
				Application.DoEvents();
				Image image = prileno.jalraLiaCommonLib.Helper.ScreenCapture.CaptureWindowNoThumb((Control)m_clientCtrl);
				// The pending activated-timer thumbnail is cancelled and taken now, while the
				// session is still in front and before the confirmation dialog can cover it.
				m_DocumentActivatedTimer.Stop();
				if (this.DocumentRefreshThumbnail != null)
				{
					this.DocumentRefreshThumbnail(this);
				}
				string dir = string.Empty;

				if (ProfileData.GetValueAsBoolean(ProfileKeys.ScreenshotUseDefaultLocation))
				{
					dir = Path.Combine(prileno.CommonLib.Helper.Files.GetDirectoryFromPath(GetXmlConfiguration.SettingsFilePath), "screens");
				}
				else
				{
					dir = ProfileData.GetValueAsString(ProfileKeys.ScreenshotCustomLocation);
				}

				// The file name is "screen_" plus the connection name plus a timestamp in
				// dd-MM-yy_HH.mm.ss form, passed through GetSafePath. Two shots within the same
				// second get the same name.
				string name = prileno.CommonLib.Helper.Files.GetSafePath("screen_" + m_ConnectionParams.GeneralParams.ConnectionName + "_" + DateTime.Now.ToString("dd-MM-yy_HH.mm.ss") + ".png");

				if (!Directory.Exists(dir))
				{
					Directory.CreateDirectory(dir);
				}

				string filename = Path.Combine(dir, name);
				image.Save(filename, System.Drawing.Imaging.ImageFormat.Png);

				// The dialog receives both the saved path and the in-memory image.
				if (ProfileData.GetValueAsBoolean(ProfileKeys.ShowScreenshotVideoConfirmationDialog))
				{
                    ScreenshotVideoSaveDialog dlg = new ScreenshotVideoSaveDialog();
                    dlg.ScreenshotVideoPath = filename;
                    dlg.ScreenshotImage = image;
                    dlg.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				MessageHandler.ShowMessage(Properties.Resources.MessageBox_ErrorSavingScreenshot, MessageTypes.Error, ex, true);
			}
		}

        private void btnRecord_Click(object sender, System.EventArgs e)
        {
            ToggleRecord();
        }
		
        /// <summary>
        /// Starts a recording when none exists or the last one is not in the Started state;
        /// otherwise it stops the running one. The recorder reports the result through
        /// ScreenRecorder_StatusChanged, which switches the button states.
        /// </summary>
        private void ToggleRecord()
        {
			if (m_screenRecorder == null || (m_screenRecorder != null && m_screenRecorder.Status != ScreenRecorder.ScreenRecordingStatus.Started))
			{
				string dir = string.Empty;

				// The default location is a "videos" folder beside the settings file; otherwise
				// the profile's custom folder is used.
				if (ProfileData.GetValueAsBoolean(ProfileKeys.VideoRecordingUseDefaultLocation))
				{
					dir = Path.Combine(prileno.CommonLib.Helper.Files.GetDirectoryFromPath(GetXmlConfiguration.SettingsFilePath), "videos");
				}
				else
				{
					dir = ProfileData.GetValueAsString(ProfileKeys.VideoRecordingCustomLocation);
				}

				string name = prileno.CommonLib.Helper.Files.GetSafePath("video_" + m_ConnectionParams.GeneralParams.ConnectionName + "_" + DateTime.Now.ToString("dd-MM-yy_HH.mm.ss") + ".wmv");

				// A folder that cannot be created shows an error and ends the attempt without
				// creating a recorder.
				if (!Directory.Exists(dir))
				{
					try
					{
						Directory.CreateDirectory(dir);
					}
					catch (Exception ex)
					{
						MessageHandler.ShowMessage(Resources.MessageBox_ErrorCreatingDirectory, MessageTypes.Error, ex, true);
						return;
					}
				}

				string filename = Path.Combine(dir, name);

				// IsRecording is checked on the type, so only one recording may run across all
				// connection tabs at a time.
				if (ScreenRecorder.IsRecording)
				{
					MessageHandler.ShowMessage(Properties.Resources.MessageBox_Video_OnlyOne, MessageTypes.Warning);
					return;
				}

				// The frame size and frame rate come from the profile, and the codec name is
				// passed as "wmv3".
				Size size = new Size(ProfileData.GetValueAsInt32(ProfileKeys.VideoRecordingResolutionWidth), ProfileData.GetValueAsInt32(ProfileKeys.VideoRecordingResolutionHeight));
				int fps = ProfileData.GetValueAsInt32(ProfileKeys.VideoRecordingFPS);

				m_screenRecorder = new ScreenRecorder(filename, (Control)m_clientCtrl, size, fps, "wmv3");
				m_screenRecorder.StatusChanged += new ScreenRecorder.StatusChangedEventHandler(ScreenRecorder_StatusChanged);
				// As for a screenshot, the first frame is of the session in front and repainted.
				m_DockControl.Activate();
				((Control)m_clientCtrl).Refresh();
				Application.DoEvents();
				m_screenRecorder.Start();
			}
			else
			{
				m_screenRecorder.Stop();
			} 
        }

        /// <summary>
        /// Started switches the items to "stop". Stopped switches them back and opens a non-modal
        /// dialog for the finished file. Error resets the items when the toolbar still exists, then
        /// reports the exception.
        /// </summary>
        void ScreenRecorder_StatusChanged(object sender, prileno.jalraLiaCommonLib.Helper.ScreenRecorder.ScreenRecordingStatus status, Exception exception)
        {
            switch(status)
            {
                case prileno.jalraLiaCommonLib.Helper.ScreenRecorder.ScreenRecordingStatus.Started:
                    SwitchVideoRecordItems(true);
                    break;

                case prileno.jalraLiaCommonLib.Helper.ScreenRecorder.ScreenRecordingStatus.Stopped:
                    SwitchVideoRecordItems(false);

                    // Show rather than ShowDialog, so the user can keep working while the dialog
                    // for the video stays open.
                    ScreenshotVideoSaveDialog dlg = new ScreenshotVideoSaveDialog();
                    dlg.ScreenshotVideoPath = m_screenRecorder.Filename;
                    dlg.IsVideo = true;
                    dlg.Recorder = (prileno.jalraLiaCommonLib.Helper.ScreenRecorder)sender;
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    dlg.Show();

                    break;

                case prileno.jalraLiaCommonLib.Helper.ScreenRecorder.ScreenRecordingStatus.Error:
                    if (btnRecord != null && !btnReconnect.IsDisposed)
                    {
                        SwitchVideoRecordItems(false);
                    }

                    MessageHandler.ShowMessage(Properties.Resources.MessageBox_Video_RecordFailed, MessageTypes.Error, exception, true);
                    break;
            }
        }

		/// <summary>
		/// For a negative id, the button adds this session to the stored connections instead of
		/// opening properties.
		/// </summary>
		private void btnProperties_Click(object sender, System.EventArgs e)
		{
			if (m_ConnectionParams.Id < 0)
			{
                // quick connection
                int parentId = 0;
                // The parent folder is taken from the tree's selected node. With no selection or
                // no tag, parentId stays 0.
                TreeNode selectedNode = MenuHandler.TopicTreeViewControl.GetSelectedTreeNode();
                ITreeNodeItem selectedItem = null;

				if (selectedNode != null && selectedNode.Tag != null)
				{
					selectedItem = ((ITreeNodeItem)selectedNode.Tag);
					
					// Only a folder or the connections root can take the new connection; any other
					// selected item shows a warning and stops.
					if ((int)selectedItem.ObjectType == (int)ObjectTypes.jalraLia_Folder || (int)selectedItem.ObjectType == (int)ObjectTypes.jalraLia_Connections_Root)
					{
						parentId = selectedItem.Id;
					}
					else
					{
						MessageHandler.ShowMessage(Properties.Resources.MessageBox_QCConnectionNoFolderSelected, MessageTypes.Warning);
						return;
					}
				}

				// The host may veto creation, for example through a name check or a confirmation.
				if (MenuHandler.OnBeforeNewItemCreated(ObjectTypes.jalraLia_Connection, m_ConnectionParams.GeneralParams.ConnectionName, selectedItem, true))
				{
					// A clone is stored, so this tab's own parameters keep their negative id after
					// saving.
					ConnectionParams newConnParams = (ConnectionParams)m_ConnectionParams.Clone();
					
					newConnParams.LastUpdate = DateTime.Now;
					StoreProvider.OpenConnection();
					int newId = StoreProvider.AddNewConnection(parentId, newConnParams);
					StoreProvider.CloseConnection();
					MenuHandler.OnAfterNewItemCreated(parentId, newId);

					MessageHandler.ShowMessage(Properties.Resources.MessageBox_QCConnectionAdded, MessageTypes.Information);
				}
			}
			else
			{
				MenuHandler.OnShowProperties(null, null, ConnectionParams.Id);
			}
		}

		#region -- Main toolstrip --

		/// <summary>
		/// Opening a protocol menu re-reads the client state, so the smart-sizing and VNC checks
		/// are current when shown.
		/// </summary>
		private void menRDP_DropDownOpening(object sender, EventArgs e)
		{
			FixRdpMenu();
		}

		private void menIca_DropDownOpening(object sender, EventArgs e)
		{
			FixIcaMenu();
		}

		private void btnRdpSmartSizing_Click(object sender, System.EventArgs e)
		{
			if (getRDPClientControl() != null)
			{
				// Flips the client's current SmartSize; the check mark updates the next time the
				// menu opens.
				getRDPClientControl().SmartSize = !getRDPClientControl().SmartSize;
			}
		}

		private void btnIcaSmartSizing_Click(object sender, System.EventArgs e)
		{
			if (getICAClientControl() != null)
			{
				getICAClientControl().SmartSize = !getICAClientControl().SmartSize;
			}
		}

		private void menVnc_DropDownOpening(object sender, EventArgs e)
		{
			FixVncMenu();
		}

		private void btnVncSendCtrlAltDel_Click(object sender, System.EventArgs e)
		{
			sendVNCKeys("cad");
		}

		private void btnVncSendCtrlEsc_Click(object sender, System.EventArgs e)
		{
			sendVNCKeys("ce");
		}

		private void btnVncOpenChat_Click(object sender, System.EventArgs e)
		{
			if (getVNCClientControl() != null)
			{
				getVNCClientControl().OpenChat();
			}
		}

		private void btnVncOpenFileTransfer_Click(object sender, System.EventArgs e)
		{
			if (getVNCClientControl() != null)
			{
				getVNCClientControl().OpenFileTransfer();
			}
		}

		private void btnVncRefreshScreen_Click(object sender, System.EventArgs e)
		{
			if (getVNCClientControl() != null)
			{
				getVNCClientControl().RefreshScreen();
			}
		}

		private void btnVncSwitchMonitor_Click(object sender, System.EventArgs e)
		{
			if (getVNCClientControl() != null)
			{
				getVNCClientControl().SwitchMonitor();
			}
		}

		/// <summary>
		/// The designer does not set CheckOnClick, so the toolbar item's Checked still shows the
		/// state FixVncMenu read. Setting the inverse flips view-only. The context-menu item
		/// reaches this handler too, and it also reads the toolbar item's check.
		/// </summary>
		private void btnVncViewOnly_Click(object sender, System.EventArgs e)
		{
			if (getVNCClientControl() != null)
			{
				getVNCClientControl().ViewOnly = !btnVncViewOnly.Checked;
			}
		}

		private void btnVncNoAutoSize_Click(object sender, System.EventArgs e)
		{
			if (getVNCClientControl() != null)
			{
				getVNCClientControl().AutoSizeMode = VNCAutoSizeMode.NoAutoSize;
			}
		}

		private void btnVncAspectAutoSize_Click(object sender, System.EventArgs e)
		{
			if (getVNCClientControl() != null)
			{
				getVNCClientControl().AutoSizeMode = VNCAutoSizeMode.AspectAutoSize;
			}
		}

		private void btnVncFreeAutoSize_Click(object sender, System.EventArgs e)
		{
			if (getVNCClientControl() != null)
			{
				getVNCClientControl().AutoSizeMode = VNCAutoSizeMode.FreeAutoSize;
			}
		}

		private void btnLaunchPutty_Click(object sender, System.EventArgs e)
		{
			StartPutty();
		}

		private void btnSshTelnetCopy_Click(object sender, System.EventArgs e)
		{
			SshCopy();
		}

		private void btnSshTelnetCopyAll_Click(object sender, System.EventArgs e)
		{
			SshCopyAll();
		}

		private void btnSshTelnetPaste_Click(object sender, System.EventArgs e)
		{
			SshPaste();
		}

		private void btnSshTelnetSelectAll_Click(object sender, System.EventArgs e)
		{
			SshSelectAll();
		}

		private void btnHttpBack_Click(object sender, System.EventArgs e)
		{
			backHttp();
		}

		private void btnHttpForward_Click(object sender, System.EventArgs e)
		{
			forwardHttp();
		}

		private void btnHttpRefresh_Click(object sender, System.EventArgs e)
		{
			refreshHttp();
		}

		private void btnHttpHome_Click(object sender, System.EventArgs e)
		{
			homeHttp();
		}

		private void menAdministration_DropDownOpening(object sender, EventArgs e)
		{
			FixAdminMenu();
		}

		private void btnAdministrationRestart_Click(object sender, System.EventArgs e)
		{
			MenuHandler.OnShutdownOrRestartServer(this, true);
		}

		private void btnAdministrationShutdown_Click(object sender, System.EventArgs e)
		{
			MenuHandler.OnShutdownOrRestartServer(this, false);
		}

		/// <summary>
		/// The host receives a list holding only this document. false selects log off, and true in
		/// the next handler selects sending a message.
		/// </summary>
		private void btnAdministrationLogOffAll_Click(object sender, System.EventArgs e)
		{
			List<IConnectionDocument> connCtrls = new List<IConnectionDocument>();
			connCtrls.Add((IConnectionDocument)this);
			
			MenuHandler.OnLogOffOrSendMessageAll(false, connCtrls);
		}

		private void btnAdministrationSendMessageAll_Click(object sender, System.EventArgs e)
		{
			List<IConnectionDocument> connCtrls = new List<IConnectionDocument>();
			connCtrls.Add((IConnectionDocument) this);
			
			MenuHandler.OnLogOffOrSendMessageAll(true, connCtrls);
		}

		#endregion

		#region -- Context Menu --

		/// <summary>
		/// Each opening of the context menu runs the full FixToolstrip, so every item reflects the
		/// current client and role.
		/// </summary>
		private void contextMenuStrip1_Opening_1(object sender, System.ComponentModel.CancelEventArgs e)
		{
			FixToolstrip();
		}

		/// <summary>
		/// Double-clicking the toolbar moves the tab between docked and floating.
		/// </summary>
		private void toolStripMain_DoubleClick(object sender, EventArgs e)
		{
            if (m_DockControl.DockSituation == DockSituation.Floating) {
                m_DockControl.OpenDocument(WindowOpenMethod.OnScreenActivate);
            } else {
                m_DockControl.OpenFloating(WindowOpenMethod.OnScreenActivate);
            }
        }

		#endregion

		#region -- Toolbar buttons mouseover --
		#region IDockContextMenu

		/// <summary>
		/// Explicit interface member that hands the dock framework the same context menu the
		/// toolbar uses.
		/// </summary>
		System.Windows.Forms.ContextMenuStrip IDockContextMenu.ContextMenuStrip
		{
			get { return contextMenuStrip1; }
		}

		#endregion

		/// <summary>
		/// AutoToolTip is off for this button, so the tooltip is placed by hand: 26 pixels left of
		/// the cursor and 30 pixels above the strip, for 5000 ms.
		/// </summary>
		private void btnScreenshot_MouseEnter(object sender, EventArgs e)
		{
			m_tooltip.Show(btnScreenshot.Text, this.toolStripMain, new Point(this.toolStripMain.PointToClient(Cursor.Position).X - 26, -30), 5000);
		}

		private void btnScreenshot_MouseLeave(object sender, EventArgs e)
		{
			m_tooltip.Hide(this.toolStripMain);
		}

		/// <summary>
		/// Same manual tooltip as the screenshot button. It shows the current start or stop text
		/// set by SwitchVideoRecordItems.
		/// </summary>
		private void btnRecord_MouseEnter(object sender, EventArgs e)
		{
			m_tooltip.Show(btnRecord.Text, this.toolStripMain, new Point(this.toolStripMain.PointToClient(Cursor.Position).X - 26, -30), 5000);
		}

		private void btnRecord_MouseLeave(object sender, EventArgs e)
		{
			m_tooltip.Hide(this.toolStripMain);
		}
		#endregion

		/// <summary>
		/// Shared by the toolbar URL box and the context-menu URL box. On Return the typed text
		/// goes to the HTTP client's CurrentUrl; other keys and non-HTTP tabs are ignored.
		/// </summary>
		private void txtHttpUrl_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				HttpClientControl ctrl = getHTTPClientControl();
				if (ctrl != null)
				{
					ToolStripTextBox htb = (ToolStripTextBox)sender;
					ctrl.CurrentUrl = htb.Text;
				}
			}
		}
		
		/// <summary>
		/// Handles WM_MOUSEACTIVATE to select the hosting connection tab and the client control when the control is clicked without focus.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// A click on the inactive session selects the ConnectionTab four parents up, then the
			// client control, so input goes to the session. The message is always passed on to the
			// base handler afterwards.
			int msg = m.Msg;
			if (msg == WM_MOUSEACTIVATE)
            {
                if (!this.ContainsFocus)
                {
                    if (this.Parent != null && this.Parent.Parent != null && this.Parent.Parent.Parent != null && this.Parent.Parent.Parent.Parent != null &&
                        this.Parent.Parent.Parent.Parent is ConnectionTab)
					{
                        this.Parent.Parent.Parent.Parent.Select();
                        ((Control)m_clientCtrl).Select();
					}
				}
			}

			base.WndProc(ref m);
		}

        /// <summary>
        /// Each time the tab floats, the new form gets this document's icon, no owner, a normal
        /// sizable frame and a taskbar button, and the resize and activation handlers. Returning to
        /// docked only resets the properties/add button.
        /// </summary>
        private void m_DockControl_DockSituationChanged(object sender, EventArgs e) {
			if (m_DockControl.DockSituation == DockSituation.Floating)
			{
                Screen screen = GetScreen();
                Form floatForm = m_DockControl.GetFloatingForm();
                if (floatForm != null) {
                    floatForm.Icon = m_Icon;
                    floatForm.Owner = null;
                    floatForm.WindowState = FormWindowState.Normal;
                    floatForm.FormBorderStyle = FormBorderStyle.Sizable;
                    floatForm.ShowInTaskbar = true;
					
                    floatForm.Resize += new EventHandler(FloatWindow_Resize);
                    floatForm.Activated += new EventHandler(FloatWindow_Activated);
                    floatForm.Deactivate += new EventHandler(FloatWindow_Deactivate);
                }
            }
            else
            {
                TogglePropertiesAddConnectionButton();
            }
        }
		
        /// <summary>
        /// Entering the tab schedules a thumbnail after 100 ms and starts periodic refreshes when
        /// the profile rate is positive, as FloatWindow_Activated does for floating windows.
        /// </summary>
        private void m_DockControl_Enter(object sender, EventArgs e) {
            if (m_DockControl.DockSituation == DockSituation.Floating || m_DockControl.DockSituation == DockSituation.Document) {
                m_DocumentActivatedTimer.Interval = 100;
                m_DocumentActivatedTimer.Start();

                if (ProfileData.GetValueAsInt32(ProfileKeys.ConnectionOptActiveThumbnailRefreshRate) > 0) {
                    m_RefreshThumbnailTimer.Interval = ProfileData.GetValueAsInt32(ProfileKeys.ConnectionOptActiveThumbnailRefreshRate);
                    m_RefreshThumbnailTimer.Start();
                }
            }
        }

        /// <summary>
        /// Leaving stops both thumbnail timers, so only the active document refreshes its
        /// thumbnail.
        /// </summary>
        private void m_DockControl_Leave(object sender, EventArgs e) {
            m_DocumentActivatedTimer.Stop();
            m_RefreshThumbnailTimer.Stop();
        }
    }
}
