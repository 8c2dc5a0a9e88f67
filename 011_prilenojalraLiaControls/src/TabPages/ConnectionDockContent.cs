/*
 * Hosts one remote session (RDP, ICA, VNC, SSH, Telnet or HTTP) as a dockable document with its
 * own toolbar. The constructor resolves the tab icon and colour, builds the protocol-specific
 * client control and sizes the window to a chosen screen. After that, the client control drives
 * the document through its events, chiefly connect, disconnect and full-screen requests. Four
 * WinForms timers move work out of event handlers: closing, activating a floating window, and
 * raising thumbnail-refresh notifications. Toolbar menus are rebuilt from the live client control
 * each time a drop-down opens and again after the connection comes up, and the host learns of
 * closing, activation, connection and thumbnail needs only through the delegate properties it
 * assigns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using WeifenLuo.WinFormsUI.Docking;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Controls;
using prileno.jalraLiaCommonLib.Interfaces;
using System.Diagnostics;
using prileno.jalraLiaCommonLib.Helper;
using prileno.jalraLiaCommonLib;
using static prileno.jalraLiaCommonLib.StoreManager;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.ModuleAccess;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing.Drawing2D;
using prileno.vCCCommonLib.Factory;

namespace prileno.jalraLiaControls.TabPages
{

    /// <summary>
    /// Helper for Remote-Connection Docking Content 
    /// </summary>
    public class ConnectionDockContent : DockContent, IConnectionDocument
    {
        #region declarations

        /// <summary>
        /// Windows message sent when a mouse click is about to activate a window that is not
        /// active; WndProc watches for it to hand focus to the session.
        /// </summary>
        private const int WM_MOUSEACTIVATE = 0x21;

        /// <summary>
        /// The protocol-specific session control created in InitializeClientCtrl; it is null until
        /// that call in the constructor, so anything run earlier, such as the first FixToolstrip,
        /// sees no client control.
        /// </summary>
        IClientControl m_clientCtrl;
        /// <summary>
        /// Connection settings; Connect and the ConnectionParams setter replace them, so protocol
        /// checks read the latest assignment.
        /// </summary>
        ConnectionParams m_ConnectionParams;
        /// <summary>
        /// Only stored and returned through UserName; nothing in this class reads it.
        /// </summary>
        string m_UserName;

        /// <summary>
        /// One-millisecond one-shot timer that lets Close run after the client control's disconnect
        /// callback has returned.
        /// </summary>
        Timer m_CloseTimer;
        /// <summary>
        /// 200 ms one-shot timer used by SelectDocument to activate a floating window after it has
        /// been restored.
        /// </summary>
        Timer m_ActivateTimer;
        /// <summary>
        /// One-shot timer whose tick raises a thumbnail refresh once the document has been entered,
        /// activated or connected.
        /// </summary>
        Timer m_DocumentActivatedTimer;
        /// <summary>
        /// Repeating timer running at SettingManager.ThumbnailRefreshInterval milliseconds while
        /// the document has focus; it is not started when that setting is zero or less.
        /// </summary>
        Timer m_RefreshThumbnailTimer;
        #endregion

        #region Windows Form Designer generated code

        private IContainer components = null;
        private ToolStrip toolStripMain;
        private ToolStripButton btnDisconnect;
        private ToolStripButton btnReconnect;
        private ToolStripDropDownButton menVnc;
        private ToolStripMenuItem btnVncSendCtrlAltDel;
        private ToolStripMenuItem btnVncSendCtrlEsc;
        private ToolStripSeparator menVncSep1;
        private ToolStripMenuItem btnVncOpenChat;
        private ToolStripMenuItem btnVncOpenFileTransfer;
        private ToolStripSeparator menVncSep2;
        private ToolStripMenuItem btnVncRefreshScreen;
        private ToolStripMenuItem btnVncSwitchMonitor;
        private ToolStripMenuItem btnVncViewOnly;
        private ToolStripDropDownButton menAdministration;
        private ToolStripMenuItem btnAdministrationRestart;
        private ToolStripMenuItem btnAdministrationShutdown;
        private ToolStripSeparator menAdministrationSep1;
        private ToolStripMenuItem btnAdministrationLogOffAll;
        private ToolStripMenuItem btnAdministrationSendMessageAll;
        private ToolStripButton btnProperties;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripDropDownButton menRdp;
        private ToolStripMenuItem btnRdpSmartSizing;
        private ToolStripMenuItem menVncAutoSizeMode;
        private ToolStripMenuItem btnVncNoAutoSize;
        private ToolStripMenuItem btnVncAspectAutoSize;
        private ToolStripMenuItem btnVncFreeAutoSize;
        private ToolStripButton btnFullscreen;
        private ToolStripDropDownButton menSshTelnet;
        private ToolStripMenuItem btnSshTelnetStartPutty;

        /// <summary>
        /// Builds the toolbar and its drop-down menus and wires every click and drop-down handler;
        /// the constructor later overwrites the four button images with module icons and the
        /// captions with localized resource strings.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConnectionDockContent));
            this.toolStripMain = new ToolStrip();
            this.btnDisconnect = new ToolStripButton();
            this.btnReconnect = new ToolStripButton();
            this.btnFullscreen = new ToolStripButton();
            this.btnProperties = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.menRdp = new ToolStripDropDownButton();
            this.btnRdpSmartSizing = new ToolStripMenuItem();
            this.menVnc = new ToolStripDropDownButton();
            this.btnVncSendCtrlAltDel = new ToolStripMenuItem();
            this.btnVncSendCtrlEsc = new ToolStripMenuItem();
            this.menVncSep1 = new ToolStripSeparator();
            this.btnVncOpenChat = new ToolStripMenuItem();
            this.btnVncOpenFileTransfer = new ToolStripMenuItem();
            this.menVncSep2 = new ToolStripSeparator();
            this.menVncAutoSizeMode = new ToolStripMenuItem();
            this.btnVncNoAutoSize = new ToolStripMenuItem();
            this.btnVncAspectAutoSize = new ToolStripMenuItem();
            this.btnVncFreeAutoSize = new ToolStripMenuItem();
            this.btnVncSwitchMonitor = new ToolStripMenuItem();
            this.btnVncViewOnly = new ToolStripMenuItem();
            this.btnVncRefreshScreen = new ToolStripMenuItem();
            this.menSshTelnet = new ToolStripDropDownButton();
            this.btnSshTelnetStartPutty = new ToolStripMenuItem();
            this.menAdministration = new ToolStripDropDownButton();
            this.btnAdministrationRestart = new ToolStripMenuItem();
            this.btnAdministrationShutdown = new ToolStripMenuItem();
            this.menAdministrationSep1 = new ToolStripSeparator();
            this.btnAdministrationLogOffAll = new ToolStripMenuItem();
            this.btnAdministrationSendMessageAll = new ToolStripMenuItem();
            this.toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new ToolStripItem[] {
                this.btnDisconnect,
                this.btnReconnect,
                this.btnFullscreen,
                this.btnProperties,
                this.toolStripSeparator1,
                this.menRdp,
                this.menVnc,
                this.menSshTelnet,
                this.menAdministration});
            this.toolStripMain.Location = new Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new Size(513, 25);
            this.toolStripMain.TabIndex = 0;
            this.toolStripMain.Text = "toolStrip1";
            this.toolStripMain.DoubleClick += new EventHandler(this.toolStripMain_DoubleClick);
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnDisconnect.Image = ((Image)(resources.GetObject("btnDisconnect.Image")));
            this.btnDisconnect.ImageTransparentColor = Color.Magenta;
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new Size(23, 22);
            this.btnDisconnect.Text = "Disconnect";
            this.btnDisconnect.Click += new EventHandler(this.btnDisconnect_Click);
            // 
            // btnReconnect
            // 
            this.btnReconnect.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnReconnect.Image = ((Image)(resources.GetObject("btnReconnect.Image")));
            this.btnReconnect.ImageTransparentColor = Color.Magenta;
            this.btnReconnect.Name = "btnReconnect";
            this.btnReconnect.Size = new Size(23, 22);
            this.btnReconnect.Text = "Reconnect";
            this.btnReconnect.Click += new EventHandler(this.btnReconnect_Click);
            // 
            // btnFullscreen
            // 
            this.btnFullscreen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnFullscreen.Image = ((Image)(resources.GetObject("btnFullscreen.Image")));
            this.btnFullscreen.ImageTransparentColor = Color.Magenta;
            this.btnFullscreen.Name = "btnFullscreen";
            this.btnFullscreen.Size = new Size(23, 22);
            this.btnFullscreen.Text = "Fullscreen";
            this.btnFullscreen.Click += new EventHandler(this.btnFullscreen_Click);
            // 
            // btnProperties
            // 
            this.btnProperties.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnProperties.Image = ((Image)(resources.GetObject("btnProperties.Image")));
            this.btnProperties.ImageTransparentColor = Color.Magenta;
            this.btnProperties.Name = "btnProperties";
            this.btnProperties.Size = new Size(23, 22);
            this.btnProperties.Text = "Properties";
            this.btnProperties.Click += new EventHandler(this.btnProperties_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // menRdp
            // 
            this.menRdp.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.menRdp.DropDownItems.AddRange(new ToolStripItem[] {
                this.btnRdpSmartSizing});
            this.menRdp.Image = ((Image)(resources.GetObject("menRdp.Image")));
            this.menRdp.ImageTransparentColor = Color.Magenta;
            this.menRdp.Name = "menRdp";
            this.menRdp.Size = new Size(42, 22);
            this.menRdp.Text = "RDP";
            this.menRdp.DropDownOpening += new EventHandler(this.menRDP_DropDownOpening);
            // 
            // btnRdpSmartSizing
            // 
            this.btnRdpSmartSizing.Name = "btnRdpSmartSizing";
            this.btnRdpSmartSizing.Size = new Size(139, 22);
            this.btnRdpSmartSizing.Text = "Smart Sizing";
            this.btnRdpSmartSizing.Click += new EventHandler(this.btnRdpSmartSizing_Click);
            // 
            // menVnc
            // 
            this.menVnc.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.menVnc.DropDownItems.AddRange(new ToolStripItem[] {
                this.btnVncSendCtrlAltDel,
                this.btnVncSendCtrlEsc,
                this.menVncSep1,
                this.btnVncOpenChat,
                this.btnVncOpenFileTransfer,
                this.menVncSep2,
                this.menVncAutoSizeMode,
                this.btnVncSwitchMonitor,
                this.btnVncViewOnly,
                this.btnVncRefreshScreen});
            this.menVnc.Image = ((Image)(resources.GetObject("menVnc.Image")));
            this.menVnc.ImageTransparentColor = Color.Magenta;
            this.menVnc.Name = "menVnc";
            this.menVnc.Size = new Size(44, 22);
            this.menVnc.Text = "VNC";
            this.menVnc.DropDownOpening += new EventHandler(this.menVnc_DropDownOpening);
            // 
            // btnVncSendCtrlAltDel
            // 
            this.btnVncSendCtrlAltDel.Name = "btnVncSendCtrlAltDel";
            this.btnVncSendCtrlAltDel.Size = new Size(170, 22);
            this.btnVncSendCtrlAltDel.Text = "Send Ctrl+Alt+Del";
            this.btnVncSendCtrlAltDel.Click += new EventHandler(this.btnVncSendCtrlAltDel_Click);
            // 
            // btnVncSendCtrlEsc
            // 
            this.btnVncSendCtrlEsc.Name = "btnVncSendCtrlEsc";
            this.btnVncSendCtrlEsc.Size = new Size(170, 22);
            this.btnVncSendCtrlEsc.Text = "Send Ctrl+Esc";
            this.btnVncSendCtrlEsc.Click += new EventHandler(this.btnVncSendCtrlEsc_Click);
            // 
            // menVncSep1
            // 
            this.menVncSep1.Name = "menVncSep1";
            this.menVncSep1.Size = new Size(167, 6);
            // 
            // btnVncOpenChat
            // 
            this.btnVncOpenChat.Name = "btnVncOpenChat";
            this.btnVncOpenChat.Size = new Size(170, 22);
            this.btnVncOpenChat.Text = "Open Chat";
            this.btnVncOpenChat.Click += new EventHandler(this.btnVncOpenChat_Click);
            // 
            // btnVncOpenFileTransfer
            // 
            this.btnVncOpenFileTransfer.Name = "btnVncOpenFileTransfer";
            this.btnVncOpenFileTransfer.Size = new Size(170, 22);
            this.btnVncOpenFileTransfer.Text = "Open File Transfer";
            this.btnVncOpenFileTransfer.Click += new EventHandler(this.btnVncOpenFileTransfer_Click);
            // 
            // menVncSep2
            // 
            this.menVncSep2.Name = "menVncSep2";
            this.menVncSep2.Size = new Size(167, 6);
            // 
            // menVncAutoSizeMode
            // 
            this.menVncAutoSizeMode.DropDownItems.AddRange(new ToolStripItem[] {
                this.btnVncNoAutoSize,
                this.btnVncAspectAutoSize,
                this.btnVncFreeAutoSize});
            this.menVncAutoSizeMode.Name = "menVncAutoSizeMode";
            this.menVncAutoSizeMode.Size = new Size(170, 22);
            this.menVncAutoSizeMode.Text = "Auto Size Mode";
            // 
            // btnVncNoAutoSize
            // 
            this.btnVncNoAutoSize.Name = "btnVncNoAutoSize";
            this.btnVncNoAutoSize.Size = new Size(162, 22);
            this.btnVncNoAutoSize.Text = "No Auto Size";
            this.btnVncNoAutoSize.Click += new EventHandler(this.btnVncNoAutoSize_Click);
            // 
            // btnVncAspectAutoSize
            // 
            this.btnVncAspectAutoSize.Name = "btnVncAspectAutoSize";
            this.btnVncAspectAutoSize.Size = new Size(162, 22);
            this.btnVncAspectAutoSize.Text = "Aspect Auto Size";
            this.btnVncAspectAutoSize.Click += new EventHandler(this.btnVncAspectAutoSize_Click);
            // 
            // btnVncFreeAutoSize
            // 
            this.btnVncFreeAutoSize.Name = "btnVncFreeAutoSize";
            this.btnVncFreeAutoSize.Size = new Size(162, 22);
            this.btnVncFreeAutoSize.Text = "Free Auto Size";
            this.btnVncFreeAutoSize.Click += new EventHandler(this.btnVncFreeAutoSize_Click);
            // 
            // btnVncSwitchMonitor
            // 
            this.btnVncSwitchMonitor.Name = "btnVncSwitchMonitor";
            this.btnVncSwitchMonitor.Size = new Size(170, 22);
            this.btnVncSwitchMonitor.Text = "Switch Monitor";
            this.btnVncSwitchMonitor.Click += new EventHandler(this.btnVncSwitchMonitor_Click);
            // 
            // btnVncViewOnly
            // 
            this.btnVncViewOnly.Name = "btnVncViewOnly";
            this.btnVncViewOnly.Size = new Size(170, 22);
            this.btnVncViewOnly.Text = "View Only";
            this.btnVncViewOnly.Click += new EventHandler(this.btnVncViewOnly_Click);
            // 
            // btnVncRefreshScreen
            // 
            this.btnVncRefreshScreen.Name = "btnVncRefreshScreen";
            this.btnVncRefreshScreen.Size = new Size(170, 22);
            this.btnVncRefreshScreen.Text = "Refresh Screen";
            this.btnVncRefreshScreen.Click += new EventHandler(this.btnVncRefreshScreen_Click);
            // 
            // menSshTelnet
            // 
            this.menSshTelnet.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.menSshTelnet.DropDownItems.AddRange(new ToolStripItem[] {
                this.btnSshTelnetStartPutty});
            this.menSshTelnet.Image = ((Image)(resources.GetObject("menSshTelnet.Image")));
            this.menSshTelnet.ImageTransparentColor = Color.Magenta;
            this.menSshTelnet.Name = "menSshTelnet";
            this.menSshTelnet.Size = new Size(79, 22);
            this.menSshTelnet.Text = "SSH/Telnet";
            // 
            // btnSshTelnetStartPutty
            // 
            this.btnSshTelnetStartPutty.Name = "btnSshTelnetStartPutty";
            this.btnSshTelnetStartPutty.Size = new Size(136, 22);
            this.btnSshTelnetStartPutty.Text = "Start PuTTY";
            this.btnSshTelnetStartPutty.Click += new EventHandler(this.btnLaunchPutty_Click);
            // 
            // menAdministration
            // 
            this.menAdministration.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.menAdministration.DropDownItems.AddRange(new ToolStripItem[] {
                this.btnAdministrationRestart,
                this.btnAdministrationShutdown,
                this.menAdministrationSep1,
                this.btnAdministrationLogOffAll,
                this.btnAdministrationSendMessageAll});
            this.menAdministration.Image = ((Image)(resources.GetObject("menAdministration.Image")));
            this.menAdministration.ImageTransparentColor = Color.Magenta;
            this.menAdministration.Name = "menAdministration";
            this.menAdministration.Size = new Size(99, 22);
            this.menAdministration.Text = "Administration";
            this.menAdministration.DropDownOpening += new EventHandler(this.menAdministration_DropDownOpening);
            // 
            // btnAdministrationRestart
            // 
            this.btnAdministrationRestart.Name = "btnAdministrationRestart";
            this.btnAdministrationRestart.Size = new Size(166, 22);
            this.btnAdministrationRestart.Text = "Restart";
            this.btnAdministrationRestart.Click += new EventHandler(this.btnAdministrationRestart_Click);
            // 
            // btnAdministrationShutdown
            // 
            this.btnAdministrationShutdown.Name = "btnAdministrationShutdown";
            this.btnAdministrationShutdown.Size = new Size(166, 22);
            this.btnAdministrationShutdown.Text = "Shutdown";
            this.btnAdministrationShutdown.Click += new EventHandler(this.btnAdministrationShutdown_Click);
            // 
            // menAdministrationSep1
            // 
            this.menAdministrationSep1.Name = "menAdministrationSep1";
            this.menAdministrationSep1.Size = new Size(163, 6);
            // 
            // btnAdministrationLogOffAll
            // 
            this.btnAdministrationLogOffAll.Name = "btnAdministrationLogOffAll";
            this.btnAdministrationLogOffAll.Size = new Size(166, 22);
            this.btnAdministrationLogOffAll.Text = "Log Off All";
            this.btnAdministrationLogOffAll.Click += new EventHandler(this.btnAdministrationLogOffAll_Click);
            // 
            // btnAdministrationSendMessageAll
            // 
            this.btnAdministrationSendMessageAll.Name = "btnAdministrationSendMessageAll";
            this.btnAdministrationSendMessageAll.Size = new Size(166, 22);
            this.btnAdministrationSendMessageAll.Text = "Send Message All";
            this.btnAdministrationSendMessageAll.Click += new EventHandler(this.btnAdministrationSendMessageAll_Click);
            // 
            // ConnectionDockContent
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(513, 471);
            this.Controls.Add(this.toolStripMain);
            this.DockAreas = DockAreas.Float | DockAreas.Document;
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ConnectionDockContent";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Shown += new EventHandler(this.ConnectionDockContent_Shown);
            this.Enter += new EventHandler(this.ConnectionDockContent_Enter);
            this.Leave += new EventHandler(this.ConnectionDockContent_Leave);
            this.Closing += new CancelEventHandler(this.ConnectionDockContent_Closing);
            this.DockStateChanged += new EventHandler(this.ConnectionDockContent_DockStateChanged);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor for ConnectionDockContent
        /// </summary>
        public ConnectionDockContent(ConnectionParams connectionParams)
        {
            // Must run first so the toolbar items exist before their images, captions and enabled
            // states are set below.
            InitializeComponent();


            m_ConnectionParams = connectionParams;

            //get the icon to use
            IconParams iconParams = null;
            // Looks up a custom icon only when one is named. Ids are compared as strings, so the
            // first stored icon whose Id.ToString() equals IconId wins, and a null list or no
            // match falls through to the default icon.
            if (!String.IsNullOrEmpty(connectionParams.GeneralParams.IconId))
            {
                // The store connection is opened just for this read and closed again right after
                // the list is fetched.
                StoreProvider.OpenConnection();
                List<IconParams> icons = StoreProvider.GetIcons();
                StoreProvider.CloseConnection();

                if (icons != null)
                {
                    foreach (IconParams icon in icons)
                    {
                        if (icon.Id.ToString().Equals(connectionParams.GeneralParams.IconId))
                        {
                            iconParams = icon;
                            break;
                        }

                    }
                }
            }


            if (iconParams != null)
            {
                // Draws a 16-pixel icon from the stored text, two background colours, font and
                // font colour, with each colour given as a hex string.
                this.Icon = IconGenerator.CreateIcon(iconParams.Text, 16, 1, IconGenerator.ColorFromHex(iconParams.BgColor1), IconGenerator.ColorFromHex(iconParams.BgColor2), iconParams.GetFont16(), IconGenerator.ColorFromHex(iconParams.FontColor));
            }
            else
            {
                // Default icon taken from the module's embedded resources and scaled to 16 by 16.
                this.Icon = new System.Drawing.Icon(ModuleAccessor.GetIconFromModule(jalraLiaCommonLib.CommonConstants.RDModuleType, "prileno.jalraLiaResources.Icons.server_to_client.ico"), new System.Drawing.Size(16, 16));
            }

            //btnDisconnect
            btnDisconnect.Image = ModuleAccessor.GetIconFromModule(jalraLiaCommonLib.CommonConstants.RDModuleType, "prileno.jalraLiaResources.Icons.navigate_cross.ico").ToBitmap();

            //btnReconnect
            btnReconnect.Image = ModuleAccessor.GetIconFromModule(jalraLiaCommonLib.CommonConstants.RDModuleType, "prileno.jalraLiaResources.Icons.replace2.ico").ToBitmap();

            //btnFullscreen
            btnFullscreen.Image = ModuleAccessor.GetIconFromModule(jalraLiaCommonLib.CommonConstants.RDModuleType, "prileno.jalraLiaResources.Icons.window.ico").ToBitmap();

            //btnProperties
            btnProperties.Image = ModuleAccessor.GetIconFromModule(jalraLiaCommonLib.CommonConstants.RDModuleType, "prileno.jalraLiaResources.Icons.preferences.ico").ToBitmap();

            //captions
            btnDisconnect.Text = Properties.Resources.Connection_MenuExtension_Disconnect;
            // Captions come from the resource file, so they follow the application's resource
            // strings rather than the text set in InitializeComponent.
            btnReconnect.Text = Properties.Resources.Connection_MenuExtension_Reconnect;
            btnFullscreen.Text = Properties.Resources.Connection_MenuExtension_Fullscreen;
            btnProperties.Text = Properties.Resources.Connection_MenuExtension_Properties;
            btnRdpSmartSizing.Text = Properties.Resources.Connection_MenuExtension_SmartSizing;
            btnVncOpenChat.Text = Properties.Resources.Connection_MenuExtension_OpenChat;
            btnVncOpenFileTransfer.Text = Properties.Resources.Connection_MenuExtension_OpenFileTransfer;
            btnVncRefreshScreen.Text = Properties.Resources.Connection_MenuExtension_RefreshScreen;
            btnVncSendCtrlAltDel.Text = Properties.Resources.Connection_MenuExtension_SendCtrlAltDel;
            btnVncSendCtrlEsc.Text = Properties.Resources.Connection_MenuExtension_SendCtrlEsc;
            btnVncSwitchMonitor.Text = Properties.Resources.Connection_MenuExtension_SwitchMonitor;
            btnVncViewOnly.Text = Properties.Resources.Connection_MenuExtension_VNCViewOnly;
            menVncAutoSizeMode.Text = Properties.Resources.Connection_MenuExtension_VNCAutoSizeMode;
            btnVncAspectAutoSize.Text = Properties.Resources.Connection_MenuExtension_VNCAspectAutoSizeMode;
            btnVncFreeAutoSize.Text = Properties.Resources.Connection_MenuExtension_VNCFreeAutoSizeMode;
            btnVncNoAutoSize.Text = Properties.Resources.Connection_MenuExtension_VNCNoAutoSizeMode;
            btnSshTelnetStartPutty.Text = Properties.Resources.Connection_MenuExtension_StartPutty;
            btnAdministrationLogOffAll.Text = Properties.Resources.Connection_MenuExtension_LogOffAll;
            btnAdministrationRestart.Text = Properties.Resources.Connection_MenuExtension_Restart;
            btnAdministrationShutdown.Text = Properties.Resources.Connection_MenuExtension_Shutdown;
            btnAdministrationSendMessageAll.Text = Properties.Resources.Connection_MenuExtension_SendMessageAll;

            // Runs before InitializeClientCtrl, so the RDP, VNC and SSH/Telnet menus start hidden.
            // clientCtrl_OnConnected calls FixToolstrip again once the session is up, and the
            // matching menu then appears.
            FixToolstrip();
            this.ChangeToolbarPosition(prileno.jalraLiaCommonLib.SettingManager.ToolbarPosition);
            
            
            

            // With coloured tabs on, a document reuses the tab skin of an already opened document
            // of the same connection, so their tabs show the same colour.
            if (SettingManager.ColoredTabs)
            {
                ConnectionDockContent coloredTabMaster = null;
                List<IConnectionDocument> connectionDocumentActive = null;
                //get already opened connections
                if (m_ConnectionParams.HttpParams.NewWindowOnly && m_ConnectionParams.HttpParams.ParentConnId > -1)
                {
                    // An HTTP document opened as a new window of another connection takes its
                    // colour from the documents of that parent connection.
                    connectionDocumentActive = ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(m_ConnectionParams.HttpParams.ParentConnId);
                }
                else if (m_ConnectionParams.Id >= 0)
                {
                    // Ids below zero get no opened-connection lookup, so such documents always get
                    // a fresh colour.
                    connectionDocumentActive = ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(m_ConnectionParams.Id);
                }

                //search "Colored Tab Master"
                if (connectionDocumentActive != null && connectionDocumentActive.Count > 0)
                {
                    // Only the first opened document is consulted; if it has no skin, a new one is
                    // made even when later documents have one.
                    if (((ConnectionDockContent)(object)connectionDocumentActive[0]).TabSkin != null)
                    {
                        coloredTabMaster = (ConnectionDockContent)(object)connectionDocumentActive[0];
                    }
                }

                if (coloredTabMaster != null)
                {
                    // Reuses the master document's skin so both tabs render with the same
                    // gradients.
                    this.TabSkin = coloredTabMaster.TabSkin;
                }
                else
                {
                    // New skin: the active tab runs vertically from a random colour to white, the
                    // inactive tab from the same colour to a lighter shade of it, and both use
                    // black text.
                    this.TabSkin = new DockPaneStripGradient();
                    this.TabSkin.ActiveTabGradient = new TabGradient();
                    this.TabSkin.ActiveTabGradient.StartColor = RandomColorGenerator.GetRandomColorFromSet();
                    this.TabSkin.ActiveTabGradient.EndColor = Color.White;
                    this.TabSkin.ActiveTabGradient.LinearGradientMode = LinearGradientMode.Vertical;
                    this.TabSkin.ActiveTabGradient.TextColor = Color.Black;

                    this.TabSkin.InactiveTabGradient = new TabGradient();
                    this.TabSkin.InactiveTabGradient.StartColor = this.TabSkin.ActiveTabGradient.StartColor;
                    this.TabSkin.InactiveTabGradient.EndColor = ControlPaint.Light(this.TabSkin.ActiveTabGradient.StartColor);
                    this.TabSkin.InactiveTabGradient.LinearGradientMode = LinearGradientMode.Vertical;
                    this.TabSkin.InactiveTabGradient.TextColor = Color.Black;
                }
            }

            // Creates the client control and places it under the toolbar; the window size and
            // timers set afterwards do not depend on the connection being open.
            InitializeClientCtrl();

            //Set size and location of window
            Screen s = GetScreen();
            // The window starts as large as the bounds of the screen picked by GetScreen, at that
            // screen's top-left corner.
            this.Size = new Size(s.Bounds.Width, s.Bounds.Height);
            this.Location = new Point(s.Bounds.X, s.Bounds.Y);

            m_CloseTimer = new Timer();
            m_CloseTimer.Tick += new EventHandler(OnCloseTimedEvent);
            // An interval of 1 makes the close happen on the next timer message rather than inside
            // the current call stack.
            m_CloseTimer.Interval = 1;

            m_ActivateTimer = new Timer();
            m_ActivateTimer.Tick += new EventHandler(OnActivateTimedEvent);
            // Gives the restored floating window 200 ms before Activate is called.
            m_ActivateTimer.Interval = 200;

            m_RefreshThumbnailTimer = new Timer();
            // No interval here; it is set from the refresh setting each time the timer is started,
            // so a changed setting takes effect on the next start.
            m_RefreshThumbnailTimer.Tick += new EventHandler(OnRefreshThumbnailTimedEvent);

            // No interval here either. Enter and FloatWindow_Activated set 100 ms before starting
            // it, and when clientCtrl_OnConnected starts it first, the WinForms default of 100 ms
            // applies.
            m_DocumentActivatedTimer = new Timer();
            m_DocumentActivatedTimer.Tick += new EventHandler(OnDocumentActivatedTimer);

        }

        /// <summary>
        /// Places the toolbar by docking it to the top or bottom edge. Hidden undocks, hides and
        /// disables it so its buttons cannot be used, and any other value leaves the toolbar as it
        /// was.
        /// </summary>
        public void ChangeToolbarPosition(ToolbarPosition toolbarPosition)
        {
            switch (toolbarPosition)
            {
                case ToolbarPosition.Hidden:
                    this.toolStripMain.Dock = DockStyle.None;
                    this.toolStripMain.Visible = false;
                    this.toolStripMain.Enabled = false;
                    break;
                case ToolbarPosition.Bottom:
                    this.toolStripMain.Dock = DockStyle.Bottom;
                    this.toolStripMain.Visible = true;
                    this.toolStripMain.Enabled = true;

                    break;
                case ToolbarPosition.Top:
                    this.toolStripMain.Dock = DockStyle.Top;
                    this.toolStripMain.Visible = true;
                    this.toolStripMain.Enabled = true;
                    break;

            }

        }

        /// <summary>
        /// Colours the toolbar to match the tab. The document's own skin wins, then the dock
        /// panel's document gradient, and with neither the toolbar keeps its default renderer. The
        /// dock panel fallback is checked for null because the content may not be attached to a
        /// panel.
        /// </summary>
        private void ConnectionDockContent_Shown(object sender, EventArgs e)
        {
            //init visual styling and fixing the position the second time
            TabGradient renderStyle = null;
            if (this.TabSkin != null && this.TabSkin.ActiveTabGradient != null)
            {
                renderStyle = this.TabSkin.ActiveTabGradient;
            }
            else if (this.DockPanel != null && this.DockPanel.Skin != null)
            {
                renderStyle = this.DockPanel.Skin.DockPaneStripSkin.DocumentGradient.ActiveTabGradient;
            }

            if (renderStyle != null)
                this.toolStripMain.Renderer = new GradientToolStripRenderer(renderStyle.EndColor, renderStyle.StartColor, renderStyle.TextColor);


        }



        /// <summary>
        /// Recomputes the enabled, visible, checked and caption state of the toolbar items from the
        /// connection settings and the current client control; called from the constructor and
        /// after each connect.
        /// </summary>
        private void FixToolstrip()
        {
            int connId = ConnectionParams.Id;

            // Properties and the bulk administration items need an id above zero; an Id of 0 or
            // below disables them.
            btnProperties.Enabled = connId > 0;

            btnAdministrationLogOffAll.Enabled = connId > 0;
            btnAdministrationSendMessageAll.Enabled = connId > 0;


            // fix menus

            FixDisconnectText();
            // Each protocol menu shows only when the client control matches its protocol, so at
            // most one of these three is visible at a time.
            FixRdpMenu();
            FixVncMenu();
            FixSshTelnetMenu();

            FixAdminMenu();
        }

        /// <summary>
        /// HTTP documents get the Close caption and every other protocol gets Disconnect, so the
        /// text also resets when the settings' protocol changes.
        /// </summary>
        private void FixDisconnectText()
        {
            if (ConnectionParams.ConnProtocol == ConnectionProtocol.HTTP)
            {

                btnDisconnect.Text = Properties.Resources.ExtApp_MenuExtension_Close;
            }
            else
            {
                btnDisconnect.Text = Properties.Resources.Connection_MenuExtension_Disconnect;
            }

        }

        /// <summary>
        /// The menu needs stored credentials and then the current role's permission for computer
        /// administration. Without credentials the role is not checked, and Restart and Shutdown
        /// keep their previous enabled state behind the disabled menu.
        /// </summary>
        private void FixAdminMenu()
        {
            bool enabled = (this.ConnectionParams.Credentials != null);
            this.menAdministration.Enabled = enabled;
            if (enabled)
            {
                // Permission comes from the role of the principal attached to the current thread.
                vCCCommonLib.User.vCCPrincipal vCCPrincipal = (vCCCommonLib.User.vCCPrincipal)System.Threading.Thread.CurrentPrincipal;
                bool allowed = vCCPrincipal.CurrentRole.IsAllowedForFunction(vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaComputerAdministration.ToString());
                this.menAdministration.Enabled = allowed;
                this.btnAdministrationRestart.Enabled = allowed;
                this.btnAdministrationShutdown.Enabled = allowed;
            }
        }

        /// <summary>
        /// Shows the RDP menu only for an RDP document whose client control exists, and ticks Smart
        /// Sizing to match the control's current setting so a click can toggle it.
        /// </summary>
        private void FixRdpMenu()
        {
            bool hasMenu = false;

            bool isOpened = getRDPClientControl() != null;
            if (isOpened)
            {
                hasMenu = true;
            }

            if (hasMenu)
            {
                this.menRdp.Enabled = true;
                this.menRdp.Visible = true;
                // Checked is only set here, not by clicking, so btnRdpSmartSizing_Click reads it
                // as the state before the click.
                this.btnRdpSmartSizing.Checked = getRDPClientControl().SmartSize;
            }
            else
            {
                this.menRdp.Enabled = false;
                this.menRdp.Visible = false;
            }
        }

        /// <summary>
        /// Same pattern as the RDP menu: visible only for an existing VNC control, with View Only
        /// and the auto-size choices synced from the control whenever the menu opens.
        /// </summary>
        private void FixVncMenu()
        {
            bool hasMenu = false;
            if (getVNCClientControl() != null)
            {
                hasMenu = true;
            }
            if (hasMenu)
            {
                this.menVnc.Enabled = true;
                this.menVnc.Visible = true;
                this.btnVncViewOnly.Checked = getVNCClientControl().ViewOnly;

                this.FixVncAutoSizeMenu();
            }
            else
            {
                this.menVnc.Enabled = false;
                this.menVnc.Visible = false;
            }
        }

        private void FixVncAutoSizeMenu()
        {
            // Only reached when a VNC control exists, since FixVncMenu calls this inside its
            // non-null branch and the result is used without a check.
            VNCClientControl clientctrl = getVNCClientControl();

            // Clears all three choices first so that exactly one stays ticked; an auto-size mode
            // outside these three leaves none ticked.
            this.btnVncFreeAutoSize.Checked = false;
            this.btnVncAspectAutoSize.Checked = false;
            this.btnVncNoAutoSize.Checked = false;

            switch (clientctrl.AutoSizeMode)
            {
                case VNCAutoSizeMode.Free:
                    this.btnVncFreeAutoSize.Checked = true;
                    break;
                case VNCAutoSizeMode.AspectRatio:
                    this.btnVncAspectAutoSize.Checked = true;
                    break;
                case VNCAutoSizeMode.None:
                    this.btnVncNoAutoSize.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// SSH and Telnet share one control and one menu; the drop-down caption names the actual
        /// protocol.
        /// </summary>
        private void FixSshTelnetMenu()
        {
            bool hasMenu = false;
            if (getSSHTelnetClientControl() != null)
            {
                hasMenu = true;
            }
            if (hasMenu)
            {
                if (ConnectionParams.ConnProtocol == ConnectionProtocol.SSH)
                {
                    this.menSshTelnet.Text = "SSH";
                }
                else if (ConnectionParams.ConnProtocol == ConnectionProtocol.Telnet)
                {
                    this.menSshTelnet.Text = "Telnet";
                }
                this.menSshTelnet.Enabled = true;
                this.menSshTelnet.Visible = true;
            }
            else
            {
                this.menSshTelnet.Enabled = false;
                this.menSshTelnet.Visible = false;
            }
        }

        /// <summary>
        /// These accessors return the client control cast to the protocol's control type, or null
        /// when the protocol differs or no control exists yet. Callers null-check the result
        /// instead of testing the protocol themselves.
        /// </summary>
        private RdpClientControl getRDPClientControl()
        {
            if (this.ConnectionParams.ConnProtocol == ConnectionProtocol.RDP)
            {
                IClientControl ext = this.ClientControl;
                if (ext != null)
                {
                    return (RdpClientControl)ext;
                }
            }
            return null;
        }

        private VNCClientControl getVNCClientControl()
        {
            if (this.ConnectionParams.ConnProtocol == ConnectionProtocol.VNC)
            {
                IClientControl ext = this.ClientControl;
                if (ext != null)
                {
                    return (VNCClientControl)ext;
                }
            }
            return null;
        }

        private HttpClientControl getHTTPClientControl()
        {
            if (ConnectionParams.ConnProtocol == ConnectionProtocol.HTTP)
            {
                IClientControl ext = this.ClientControl;
                if (ext != null)
                {
                    return (HttpClientControl)ext;
                }
            }
            return null;
        }

        private SSHTelnetClientControl getSSHTelnetClientControl()
        {
            if (this.ConnectionParams.ConnProtocol == ConnectionProtocol.SSH || this.ConnectionParams.ConnProtocol == ConnectionProtocol.Telnet)
            {
                IClientControl ext = this.ClientControl;
                if (ext != null)
                {
                    return (SSHTelnetClientControl)ext;
                }
            }
            return null;
        }

        /// <summary>
        /// Reloads the HTTP page; does nothing for other protocols.
        /// </summary>
        private void refreshHttp()
        {
            HttpClientControl clientctrl = getHTTPClientControl();
            if (clientctrl != null)
            {
                clientctrl.Refresh();
            }
        }



        /// <summary>
        /// sends supported VNC keys.  supported keys are: 
        /// "cad" = Ctrl-Alt-Del
        /// "ce" = Ctrl-Esc
        /// </summary>

        private void sendVNCKeys(string keys)
        {
            // Only the two codes "cad" and "ce" are acted on; any other string, or a document that
            // is not VNC, is ignored without notice.
            VNCClientControl clientctrl = getVNCClientControl();
            if (clientctrl != null)
            {
                if (keys == "cad")
                {
                    clientctrl.SendCtrlAltDel();
                }
                else if (keys == "ce")
                {
                    clientctrl.SendCtrlEsc();
                }
            }

        }

        /// <summary>
        /// Launches PuTTY as a separate process with no arguments set. The using block only
        /// releases the Process object; it neither waits for PuTTY nor ends it.
        /// </summary>
        private void StartPutty()
        {
            ProcessStartInfo psi = new ProcessStartInfo();

            // The PuTTY program the setting names (else putty.exe next to the application). If it
            // is missing, Process.Start throws.
            psi.FileName = SSHTelnetClientControlPutty.PuttyPath;


            using (Process p = Process.Start(psi))
            {
            }
        }

        /// <summary>
        /// Uses MonitorId as an index into Screen.AllScreens when it is in range; -1, -2 and
        /// too-large values fall back to the screen holding this window. Example: MonitorId 2 with
        /// two screens connected gives the current screen.
        /// </summary>
        private Screen GetScreen()
        {
            Screen myScreen = null;
            if (m_ConnectionParams.MonitorId > -1 && m_ConnectionParams.MonitorId < Screen.AllScreens.Length)
            {
                myScreen = Screen.AllScreens[m_ConnectionParams.MonitorId];
            }
            if (myScreen == null)
            {
                myScreen = Screen.FromControl(this);
            }
            return myScreen;
        }

        /// <summary>
        /// Unlike GetScreen, ignores MonitorId and returns the screen the window is on now, which
        /// the full-screen handlers use after the window may have been moved.
        /// </summary>
        private Screen GetCurrentScreen()
        {
            return Screen.FromControl(this);
        }

        private void InitializeClientCtrl()
        {
            // Picks the control class from the protocol; SSH and Telnet share one class, told
            // apart by the constructor flag, false for SSH and true for Telnet.
            switch (m_ConnectionParams.ConnProtocol)
            {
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
                    m_clientCtrl = new SSHTelnetClientControl(false);
                    break;
                case ConnectionProtocol.Telnet:
                    m_clientCtrl = new SSHTelnetClientControl(true);
                    break;
                case ConnectionProtocol.HTTP:
                    m_clientCtrl = new HttpClientControl();
                    break;
            }

            //somehow forced to the control with dock property???
            ((Control)m_clientCtrl).Dock = DockStyle.Fill;
            ((Control)m_clientCtrl).Location = new System.Drawing.Point(0, this.toolStripMain.Bottom);
            ((Control)m_clientCtrl).Name = "clientCtrl";
            ((Control)m_clientCtrl).Size = new System.Drawing.Size(513, 471);
            ((Control)m_clientCtrl).TabIndex = 0;

            // The document reacts to the session through these six callbacks, and each handler
            // below maps one of them to a window change or a close.
            m_clientCtrl.OnConnected += new ClientEventHandlerDelegate(clientCtrl_OnConnected);
            m_clientCtrl.OnDisconnected += new ClientEventHandlerDelegate(clientCtrl_OnDisconnected);
            m_clientCtrl.OnRequestLeaveFullScreen += new ClientEventHandlerDelegate(clientCtrl_OnRequestLeaveFullScreen);
            m_clientCtrl.OnRequestGoFullScreen += new ClientEventHandlerDelegate(clientCtrl_OnRequestGoFullScreen);
            m_clientCtrl.OnRequestContainerMinimize += new ClientEventHandlerDelegate(clientCtrl_OnRequestContainerMinimize);
            m_clientCtrl.OnConfirmClose += new ClientEventHandlerDelegate(clientCtrl_OnConfirmClose);
            // Removing and re-adding the toolbar puts it after the client control in Controls.
            // WinForms docks the last-added control first, so the toolbar claims its edge and the
            // Fill-docked client takes only the remaining area.
            this.Controls.Remove(this.toolStripMain);
            this.Controls.Add(((Control)m_clientCtrl));
            this.Controls.Add(this.toolStripMain);
        }

        #endregion

        /// <summary>
        /// The setter replaces the settings without rebuilding the client control or toolbar;
        /// FixToolstrip reads the new values on its next run.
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

        #region eventing

        /// <summary>
        /// Backing delegates for the host callbacks. The properties below assign them outright, so
        /// setting one replaces any earlier subscriber rather than adding to it.
        /// </summary>
        private event DocumentEventHandlerDelegate m_DocumentClosing;
        private event DocumentEventHandlerDelegate m_DocumentActivated;
        private event DocumentEventHandlerDelegate m_DocumentRefreshThumbnail;
        private event DocumentEventHandlerDelegate m_OnConnected;

        #endregion

        /// <summary>
        /// Stops both thumbnail timers so no refresh fires during or after close, detaches the
        /// float-window handlers added in ConnectionDockContent_DockStateChanged, and only then
        /// tells the host the document is closing.
        /// </summary>
        private void ConnectionDockContent_Closing(object sender, CancelEventArgs e)
        {
            m_DocumentActivatedTimer.Stop();
            m_RefreshThumbnailTimer.Stop();

            if (this.DockState == DockState.Float && this.Pane != null && this.Pane.FloatWindow != null)
            {
                // Removal works with new delegate instances because delegates to the same method
                // on the same object compare equal.
                this.Pane.FloatWindow.Resize -= new EventHandler(FloatWindow_Resize);
                this.Pane.FloatWindow.Activated -= new EventHandler(FloatWindow_Activated);
                this.Pane.FloatWindow.Deactivate -= new EventHandler(FloatWindow_Deactivate);
            }


            if (m_DocumentClosing != null)
                m_DocumentClosing(this);
        }

        private void FloatWindow_Resize(object sender, EventArgs e)
        {
            // Maximizing a floating window turns into session full screen, unless
            // clientCtrl_OnRequestGoFullScreen is re-maximizing it and has set
            // m_DoNotSwitchToFullScreen to stop the loop.
            if (this.Pane != null && this.Pane.FloatWindow != null && this.Pane.FloatWindow.WindowState == FormWindowState.Maximized && m_clientCtrl != null && !m_DoNotSwitchToFullScreen)
            {
                //auto go fullscreen
                m_clientCtrl.FullScreen();
            }
        }

        /// <summary>
        /// Tells the host first, then schedules one refresh after 100 ms and, if the setting is
        /// positive, the repeating refresh.
        /// </summary>
        private void FloatWindow_Activated(object sender, EventArgs e)
        {
            if (m_DocumentActivated != null)
                m_DocumentActivated(this);

            m_DocumentActivatedTimer.Interval = 100;
            m_DocumentActivatedTimer.Start();
            if (SettingManager.ThumbnailRefreshInterval > 0)
            {

                m_RefreshThumbnailTimer.Interval = SettingManager.ThumbnailRefreshInterval;
                m_RefreshThumbnailTimer.Start();

            }
        }

        /// <summary>
        /// Mirrors ConnectionDockContent_Leave for floating windows: no thumbnail updates while
        /// another window is active.
        /// </summary>
        private void FloatWindow_Deactivate(object sender, EventArgs e)
        {

            m_DocumentActivatedTimer.Stop();
            m_RefreshThumbnailTimer.Stop();
        }

        #region Timer events

        private void OnCloseTimedEvent(Object myObject, EventArgs myEventArgs)
        {

            // Stops itself first so the one-shot close runs only once.
            m_CloseTimer.Stop();
            this.Close();

        }

        private void OnActivateTimedEvent(Object myObject, EventArgs myEventArgs)
        {

            // Stops before activating, so each SelectDocument on a floating window leads to one
            // activation.
            m_ActivateTimer.Stop();
            this.Activate();

        }

        private void OnRefreshThumbnailTimedEvent(Object myObject, EventArgs myEventArgs)
        {
            // The repeating refresh fires only while visible and either docked with focus in the
            // top-level window or floating and not minimized. Ticks that fail the test are
            // skipped, but the timer keeps running.
            if (this.Visible)
            {
                if ((this.DockState == DockState.Document && this.TopLevelControl.ContainsFocus)
                    || (this.DockState == DockState.Float && this.Pane != null && this.Pane.FloatWindow != null && this.Pane.FloatWindow.WindowState != FormWindowState.Minimized))
                {
                    if (m_DocumentRefreshThumbnail != null)
                        m_DocumentRefreshThumbnail(this);
                }
            }
        }

        private void OnDocumentActivatedTimer(Object myObject, EventArgs myEventArgs)
        {
            // One-shot counterpart: it stops at once, and a docked document qualifies here without
            // the focus check the repeating timer uses.
            m_DocumentActivatedTimer.Stop();
            if (this.Visible)
            {
                if (this.DockState == DockState.Document || (this.DockState == DockState.Float && this.Pane != null && this.Pane.FloatWindow != null && this.Pane.FloatWindow.WindowState != FormWindowState.Minimized))
                {
                    if (m_DocumentRefreshThumbnail != null)
                        m_DocumentRefreshThumbnail(this);
                }
            }


        }

        #endregion
        // RdpClientControl events

        private void clientCtrl_OnDisconnected()
        {
            //cannot close connection thread here, as it is throwing up handle on inexistant object error
            m_CloseTimer.Start();

        }

        /// <summary>
        /// Builds the ICA full-screen exit key text for the warning dialog from two WFClient
        /// entries in APPSRV.INI, under the user's roaming application-data folder, with the shift
        /// part first. Both default to empty, so a missing file or key gives just " + ".
        /// </summary>
        private string GetICACloseHotkey()
        {

            const int bufferSize = 255;

            string iniFilePath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "ICAClient\\APPSRV.INI");
            StringBuilder returnVal1 = new StringBuilder(bufferSize);
            // Each read copies at most 255 characters, counting the terminating null, into its
            // buffer.
            GetPrivateProfileString("WFClient", "Hotkey2Char", "", returnVal1, (uint)returnVal1.Capacity, iniFilePath);

            //shift
            StringBuilder returnVal2 = new StringBuilder(bufferSize);
            GetPrivateProfileString("WFClient", "Hotkey2Shift", "", returnVal2, (uint)returnVal2.Capacity, iniFilePath);


            return returnVal2.ToString() + " + " + returnVal1.ToString();
        }

        //mechanis to stop switching to fullscreen from maximised event on window
        private bool m_DoNotSwitchToFullScreen;

        /// <summary>
        /// Win32 call that reads one value from a section of an INI file and writes the given
        /// default when the key is absent; used only by GetICACloseHotkey.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        /// <summary>
        /// RDP goes straight to full screen, while ICA first asks, showing the exit hotkey. Any
        /// other protocol, or a No answer, takes the else branch and re-maximizes the floating
        /// window. Full screen here means a borderless, normal-state window covering the current
        /// screen's bounds, with the toolbar hidden and disabled.
        /// </summary>
        private void clientCtrl_OnRequestGoFullScreen()
        {

            //show a warning for special rd keys
            if ((m_ConnectionParams.ConnProtocol == ConnectionProtocol.RDP) || (m_ConnectionParams.ConnProtocol == ConnectionProtocol.ICA
                && MessageBox.Show(string.Format(Properties.Resources.MessageBox_FullScreen_Warning, GetICACloseHotkey()), Properties.Resources.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                )
            {

                Screen myScreen = GetCurrentScreen();
                // Normal state is set before moving and resizing so the new location and size
                // apply to the visible window rather than to its restore bounds.
                this.Pane.FloatWindow.WindowState = FormWindowState.Normal;
                this.Pane.FloatWindow.FormBorderStyle = FormBorderStyle.None;
                this.Pane.FloatWindow.Location = new Point(myScreen.Bounds.X, myScreen.Bounds.Y);
                this.Pane.FloatWindow.ClientSize = new Size(myScreen.Bounds.Width, myScreen.Bounds.Height);
                toolStripMain.Enabled = false;
                toolStripMain.Visible = false;

            }
            else
            {
                //switchback
                m_DoNotSwitchToFullScreen = true;
                // The flag is set around this assignment only, so the Resize it triggers does not
                // start full screen again; it is cleared straight after.
                this.Pane.FloatWindow.WindowState = FormWindowState.Maximized;
                m_DoNotSwitchToFullScreen = false;
            }
        }

        /// <summary>
        /// Undoes full screen with a sizable window at the current screen's top-left, half the
        /// screen's size, and the toolbar shown again. Example: a 1920×1080 screen gives a 960×540
        /// client area.
        /// </summary>
        private void clientCtrl_OnRequestLeaveFullScreen()
        {
            Screen myScreen = GetCurrentScreen();

            this.Pane.FloatWindow.WindowState = FormWindowState.Normal;
            this.Pane.FloatWindow.FormBorderStyle = FormBorderStyle.Sizable;
            this.Pane.FloatWindow.Location = new Point(myScreen.Bounds.X, myScreen.Bounds.Y);
            this.Pane.FloatWindow.ClientSize = new Size(myScreen.Bounds.Width / 2, myScreen.Bounds.Height / 2);

            toolStripMain.Enabled = true;
            toolStripMain.Visible = true;
        }

        private void clientCtrl_OnConnected()
        {
            if (m_OnConnected != null)
                m_OnConnected(this);

            // The host is told first. The toolbar is then rebuilt now that the client control has
            // a session, and a floating window is fitted to the remote desktop.
            FixToolstrip();

            //scale the window if connection connected to float window
            if (this.DockState == DockState.Float)
            {
                //set position to initial screen (reset, alternative would be to use primary screen)
                Screen myScreen = GetScreen();



                // MonitorId -2 means span all screens; any other value fits the window to the
                // remote desktop on the screen from GetScreen.
                if (m_ConnectionParams.MonitorId != -2)
                {
                    this.Pane.FloatWindow.Location = new Point(myScreen.Bounds.X, myScreen.Bounds.Y);

                    // The client area is the remote desktop plus the toolbar, and the outer size
                    // is then clamped to the screen. Example: a 1920×1080 desktop with a 25-pixel
                    // toolbar asks for a 1920×1105 client area, which is cut to at most 1920×1080
                    // on a 1920×1080 screen.
                    this.Pane.FloatWindow.ClientSize = new Size(m_clientCtrl.DesktopWidth, m_clientCtrl.DesktopHeight + toolStripMain.Height);
                    this.Pane.FloatWindow.Size = new Size(Math.Min(this.Pane.FloatWindow.Size.Width, myScreen.Bounds.Width), Math.Min(this.Pane.FloatWindow.Size.Height, myScreen.Bounds.Height));
                }
                else
                {
                    this.SpanAcrossScreens();
                }

            }

            // One thumbnail refresh now, and another when the one-shot timer ticks.
            if (m_DocumentRefreshThumbnail != null)
                m_DocumentRefreshThumbnail(this);
            m_DocumentActivatedTimer.Start();

        }

        private void SpanAcrossScreens()
        {

            // Spans only when every screen, in Screen.AllScreens order, has the same top edge and
            // height as the one before it. Widths are summed and the height comes from the primary
            // screen's working area. Example: two 1920×1080 screens at Y 0 with a 1040-pixel
            // working area give 3840×1040 at point (0, 0); a screen at another Y or height leaves
            // the window unchanged.
            if (m_ConnectionParams.MonitorId == -2)
            {
                Size totalDimension = new Size();
                totalDimension = new Size();
                Screen previousScreen = null;
                bool spanPossible = true;

                totalDimension.Height = Screen.PrimaryScreen.WorkingArea.Height;
                foreach (Screen screen in Screen.AllScreens)
                {
                    if (previousScreen != null)
                    {
                        if (screen.Bounds.Y == previousScreen.Bounds.Y && screen.Bounds.Height == previousScreen.Bounds.Height)
                        {
                            totalDimension.Width = totalDimension.Width + screen.Bounds.Width;
                            previousScreen = screen;
                            continue;
                        }
                        else
                        {
                            spanPossible = false;
                            break;
                        }
                    }
                    else
                    {
                        totalDimension.Width = screen.Bounds.Width;
                        previousScreen = screen;
                    }
                }

                if (spanPossible)
                {
                    this.Pane.FloatWindow.Location = new Point(0, 0);
                    this.Pane.FloatWindow.ClientSize = totalDimension;
                    // ClientSize and then Size are both set to the total, so the outer window ends
                    // up exactly that size.
                    this.Pane.FloatWindow.Size = totalDimension;
                }
            }



        }

        private void clientCtrl_OnRequestContainerMinimize()
        {
            // The minimize request applies to the floating window that holds this document.
            this.Pane.FloatWindow.WindowState = FormWindowState.Minimized;
        }

        private void clientCtrl_OnConfirmClose()
        {
            // Closes at once, unlike a disconnect, which goes through m_CloseTimer.
            this.Close();
        }


        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                // When a click activates this document while focus is elsewhere and its fourth
                // ancestor is a ConnectionTab, that tab is selected and then the client control,
                // so keyboard input goes to the session.
                case WM_MOUSEACTIVATE:
                    if (this.ContainsFocus == false)
                    {
                        if (this.Parent != null && this.Parent.Parent != null && this.Parent.Parent.Parent != null && this.Parent.Parent.Parent.Parent != null)
                        {
                            if (this.Parent.Parent.Parent.Parent is ConnectionTab)
                            {
                                this.Parent.Parent.Parent.Parent.Select();
                                ((Control)m_clientCtrl).Select();
                            }
                        }
                    }
                    break;
            }
            // The message is always passed on afterwards, so normal activation still happens.
            base.WndProc(ref m);
        }

        private void ConnectionDockContent_DockStateChanged(object sender, EventArgs e)
        {
            // Each switch to floating resets the float window: no owner, restored state, sizable
            // border, and half the chosen screen's size at its top-left corner.
            if (this.DockState == DockState.Float)
            {

                //set position to initial screen (reset, alternative would be to use primary screen)
                Screen myScreen = GetScreen();

                //init icon, py pain objects seems self kill weird
                ComponentResourceManager resources = new ComponentResourceManager(typeof(ConnectionDockContent));
                // The float window is a separate form, so the document's icon is copied to it.
                this.Pane.FloatWindow.Icon = this.Icon;

                //fix owner
                this.Pane.FloatWindow.Owner = null;
                this.Pane.FloatWindow.WindowState = FormWindowState.Normal;
                this.Pane.FloatWindow.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                this.Pane.FloatWindow.Location = new System.Drawing.Point(myScreen.Bounds.X, myScreen.Bounds.Y);
                this.Pane.FloatWindow.ClientSize = new System.Drawing.Size(myScreen.Bounds.Width / 2, myScreen.Bounds.Height / 2);

                //without next 3 lines there is no taskbaritem available after float
                this.Pane.FloatWindow.ShowInTaskbar = true;
                // Handlers are attached on every switch to floating; ConnectionDockContent_Closing
                // detaches them when the document closes while floating.
                this.Pane.FloatWindow.Resize += new EventHandler(this.FloatWindow_Resize);
                this.Pane.FloatWindow.Activated += new EventHandler(this.FloatWindow_Activated);
                this.Pane.FloatWindow.Deactivate += new EventHandler(this.FloatWindow_Deactivate);


            }
        }

        private void ConnectionDockContent_Enter(object sender, EventArgs e)
        {
            // Only floating and document-docked contents start the thumbnail timers; other dock
            // states leave them idle.
            if (this.DockState == DockState.Float || this.DockState == DockState.Document)
            {
                m_DocumentActivatedTimer.Interval = 100;
                m_DocumentActivatedTimer.Start();
                if (SettingManager.ThumbnailRefreshInterval > 0)
                {

                    m_RefreshThumbnailTimer.Interval = SettingManager.ThumbnailRefreshInterval;
                    m_RefreshThumbnailTimer.Start();

                }
            }
        }

        private void ConnectionDockContent_Leave(object sender, EventArgs e)
        {
            // Losing focus stops both timers, so thumbnails update only for the document in use.
            m_DocumentActivatedTimer.Stop();
            m_RefreshThumbnailTimer.Stop();
        }

        #region IDocumentObject Members

        /// <summary>
        /// Closes the Window.
        /// </summary>
        public void CloseDocument()
        {
            // Goes through the normal form close, so ConnectionDockContent_Closing runs and
            // notifies the host.
            this.Close();
        }

        /// <summary>
        /// Focus the document object.
        /// </summary>
        public void SelectDocument()
        {

            //hack to satisfy even floating windows
            if (this.DockState == DockState.Float)
            {
                // A minimized floating window is restored first so activation brings up a visible
                // window.
                if (this.Pane.FloatWindow.WindowState == FormWindowState.Minimized)
                {
                    this.Pane.FloatWindow.WindowState = FormWindowState.Normal;
                }
            }

            // Floating windows are activated by m_ActivateTimer 200 ms later; docked ones are
            // activated at once.
            if (this.DockState == DockState.Float)
            {
                m_ActivateTimer.Start();

            }
            else
            {
                this.Activate();
            }
        }

        /// <summary>
        /// Connects the document object to the Connection Object
        /// </summary>
        /// <param name="connParams">
        /// A <see cref="ConnectionParams"/> that specifies the connection parameters
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public bool Connect(ConnectionParams connParams)
        {
            // The new settings are stored before connecting, so the protocol accessors and
            // FixToolstrip read them afterwards; the result is whatever the client control's
            // Connect returns.
            m_ConnectionParams = connParams;
            return m_clientCtrl.Connect(connParams, connParams.Credentials);

        }

        /// <summary>
        /// Disconnect the Document Object from the connection.
        /// </summary>
        public void Disconnect()
        {
            // Only asks the session to disconnect; the window closes only if the client then
            // raises OnDisconnected, via m_CloseTimer.
            this.m_clientCtrl.Disconnect();
        }

        /// <summary>
        /// Retrieves DesktopWidth for Document Object.
        /// </summary>
        public int DesktopWidth
        {

            get
            {

                // Desktop size and SizeAdjusted come straight from the client control, which is
                // created in the constructor.
                return m_clientCtrl.DesktopWidth;

            }
        }

        /// <summary>
        /// Retrieves DesktopHeight for Document Object
        /// </summary>
        public int DesktopHeight
        {
            get
            {

                return m_clientCtrl.DesktopHeight;

            }
        }

        /// <summary>
        /// Retrieves if Size of Document Object has been adjusted from
        /// saved values
        /// </summary>
        public bool SizeAdjusted
        {
            get
            {
                return m_clientCtrl.SizeAdjusted;
            }
        }

        /// <summary>
        /// Retrieves the WndHandle for the Document Object
        /// </summary>
        public IntPtr WndHandle
        {
            get
            {
                // Reading Handle creates the client control's window handle if it does not exist
                // yet.
                return ((Control)m_clientCtrl).Handle;
            }
        }

        /// <summary>
        /// Gives keyboard focus to the session control itself rather than to the toolbar or the
        /// dock frame.
        /// </summary>
        public void WndSelect()
        {
            ((Control)m_clientCtrl).Select();
        }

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
        /// Gets and Sets the caption of the tabbed page/window.
        /// </summary>
        public string Title
        {
            get
            {
                return TabText;
            }
            set
            {
                TabText = value;
                // A floating window has its own caption, so the title is copied there as well.
                if (this.DockState == DockState.Float)
                {
                    this.Pane.FloatWindow.Text = value;
                }
            }
        }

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

        public IClientControl ClientControl
        {
            get
            {
                return m_clientCtrl;
            }
        }

        /// <summary>
        /// This document lives in a dock panel, not in a SandDock dock control, so there is none.
        /// </summary>
        public TD.SandDock.DockControl DockControl
        {
            get { return null; }
        }

        #endregion

        /// <summary>
        /// Overrides the Dispose method to actually cleanup components
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {

            // Disposes the components container when present, then lets the base class dispose the
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            // Disconnect goes through MenuHandler with this document rather than calling
            // Disconnect directly.
            MenuHandler.OnDisconnectFromServer(this);
        }

        private void btnReconnect_Click(object sender, EventArgs e)
        {
            // HTTP documents opened as a new window only reload their page; every other document
            // is reconnected through MenuHandler.
            HttpClientControl clientctrl = getHTTPClientControl();
            if (clientctrl != null && clientctrl.ConnectionParams != null && clientctrl.ConnectionParams.HttpParams.NewWindowOnly)
            {
                refreshHttp();
            }
            else
            {
                MenuHandler.OnReconnect(this);
            }
        }

        private void btnFullscreen_Click(object sender, EventArgs e)
        {
            // Floats the document first, since the full-screen handlers size Pane.FloatWindow.
            this.DockState = DockState.Float;
            this.m_clientCtrl.FullScreen();
        }

        private void btnProperties_Click(object sender, EventArgs e)
        {
            // Only the connection id is passed; the button is disabled for ids of 0 or below.
            MenuHandler.OnShowProperties(null, null, ConnectionParams.Id);
        }

        private void menRDP_DropDownOpening(object sender, EventArgs e)
        {
            // Re-syncs the Smart Sizing tick each time the menu opens.
            FixRdpMenu();
        }

        private void btnRdpSmartSizing_Click(object sender, EventArgs e)
        {
            RdpClientControl clientctrl = getRDPClientControl();
            if (clientctrl != null)
            {
                // Sets the opposite of the tick shown when the menu opened, so each click toggles
                // smart sizing.
                clientctrl.SmartSize = !btnRdpSmartSizing.Checked;
            }
        }

        private void menVnc_DropDownOpening(object sender, EventArgs e)
        {
            // Re-reads View Only and auto-size mode from the control so the ticks are current when
            // the menu shows.
            FixVncMenu();
        }

        private void btnVncSendCtrlAltDel_Click(object sender, EventArgs e)
        {
            // Uses one of the two codes understood by sendVNCKeys.
            sendVNCKeys("cad");
        }

        private void btnVncSendCtrlEsc_Click(object sender, EventArgs e)
        {
            sendVNCKeys("ce");
        }

        private void btnVncOpenChat_Click(object sender, EventArgs e)
        {
            VNCClientControl clientctrl = getVNCClientControl();
            if (clientctrl != null)
            {
                clientctrl.OpenChat();
            }
        }

        private void btnVncOpenFileTransfer_Click(object sender, EventArgs e)
        {
            VNCClientControl clientctrl = getVNCClientControl();
            if (clientctrl != null)
            {
                clientctrl.OpenFileTransfer();
            }
        }

        private void btnVncRefreshScreen_Click(object sender, EventArgs e)
        {
            VNCClientControl clientctrl = getVNCClientControl();
            if (clientctrl != null)
            {
                clientctrl.RefreshScreen();
            }
        }

        private void btnVncSwitchMonitor_Click(object sender, EventArgs e)
        {
            VNCClientControl clientctrl = getVNCClientControl();
            if (clientctrl != null)
            {
                clientctrl.SwitchMonitor();
            }
        }

        private void btnVncViewOnly_Click(object sender, EventArgs e)
        {
            VNCClientControl clientctrl = getVNCClientControl();
            if (clientctrl != null)
            {
                // Same toggle pattern as smart sizing, based on the tick set in FixVncMenu.
                clientctrl.ViewOnly = !btnVncViewOnly.Checked;
            }
        }

        private void btnVncNoAutoSize_Click(object sender, EventArgs e)
        {
            // The three auto-size items set the mode directly; their ticks are updated the next
            // time the VNC menu opens.
            VNCClientControl clientctrl = getVNCClientControl();
            if (clientctrl != null)
            {
                clientctrl.AutoSizeMode = VNCAutoSizeMode.None;
            }
        }

        private void btnVncAspectAutoSize_Click(object sender, EventArgs e)
        {
            VNCClientControl clientctrl = getVNCClientControl();
            if (clientctrl != null)
            {
                clientctrl.AutoSizeMode = VNCAutoSizeMode.AspectRatio;
            }
        }

        private void btnVncFreeAutoSize_Click(object sender, EventArgs e)
        {
            VNCClientControl clientctrl = getVNCClientControl();
            if (clientctrl != null)
            {
                clientctrl.AutoSizeMode = VNCAutoSizeMode.Free;
            }
        }

        private void btnLaunchPutty_Click(object sender, EventArgs e)
        {
            StartPutty();
        }

        private void menAdministration_DropDownOpening(object sender, EventArgs e)
        {
            // Permission is checked again every time the menu opens rather than only at
            // construction.
            FixAdminMenu();

        }

        private void btnAdministrationRestart_Click(object sender, EventArgs e)
        {
            // true restarts and false shuts down.
            MenuHandler.OnShutdownOrRestartServer(this, true);
        }

        private void btnAdministrationShutdown_Click(object sender, EventArgs e)
        {
            MenuHandler.OnShutdownOrRestartServer(this, false);
        }

        private void btnAdministrationLogOffAll_Click(object sender, EventArgs e)
        {
            // The bulk handler takes a list, so this document is wrapped as its only entry; false
            // here means log off, and true in the next handler means send a message.
            List<IConnectionDocument> myContainer = new List<IConnectionDocument>();
            myContainer.Add(this);
            MenuHandler.OnLogOffOrSendMessageAll(false, myContainer);
        }

        private void btnAdministrationSendMessageAll_Click(object sender, EventArgs e)
        {
            List<IConnectionDocument> myContainer = new List<IConnectionDocument>();
            myContainer.Add(this);
            MenuHandler.OnLogOffOrSendMessageAll(true, myContainer);
        }

        private void toolStripMain_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the toolbar toggles between floating and docked as a document; any
            // other dock state becomes floating.
            if (this.DockState == DockState.Float)
            {
                this.DockState = DockState.Document;
            }
            else
            {
                this.DockState = DockState.Float;
            }
        }

    }

}
