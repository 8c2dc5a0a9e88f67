namespace prileno.jalraLiaControls.DockControls
{
    partial class ConnectionControl
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionControl));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.btnDisconnect = new System.Windows.Forms.ToolStripButton();
            this.btnReconnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFullscreen = new System.Windows.Forms.ToolStripButton();
            this.btnSpan = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.btnScreenshot = new System.Windows.Forms.ToolStripButton();
            this.btnRecord = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.menAdministration = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnAdministrationRestart = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAdministrationShutdown = new System.Windows.Forms.ToolStripMenuItem();
            this.menAdministrationSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAdministrationLogOffAll = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAdministrationSendMessageAll = new System.Windows.Forms.ToolStripMenuItem();
            this.btnProperties = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menRdp = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnRdpSmartSizing = new System.Windows.Forms.ToolStripMenuItem();
            this.menVnc = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnVncSendCtrlAltDel = new System.Windows.Forms.ToolStripMenuItem();
            this.btnVncSendCtrlEsc = new System.Windows.Forms.ToolStripMenuItem();
            this.menVncSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnVncOpenChat = new System.Windows.Forms.ToolStripMenuItem();
            this.btnVncOpenFileTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.menVncSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.menVncAutoSizeMode = new System.Windows.Forms.ToolStripMenuItem();
            this.btnVncNoAutoSize = new System.Windows.Forms.ToolStripMenuItem();
            this.btnVncAspectAutoSize = new System.Windows.Forms.ToolStripMenuItem();
            this.btnVncFreeAutoSize = new System.Windows.Forms.ToolStripMenuItem();
            this.btnVncSwitchMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.btnVncViewOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.btnVncRefreshScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.menSshTelnet = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnSshTelnetStartPutty = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSshTelnetCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSshTelnetCopyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSshTelnetPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSshTelnetSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menIca = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnIcaSmartSizing = new System.Windows.Forms.ToolStripMenuItem();
            this.btnHttpBack = new System.Windows.Forms.ToolStripButton();
            this.btnHttpForward = new System.Windows.Forms.ToolStripButton();
            this.btnHttpRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnHttpHome = new System.Windows.Forms.ToolStripButton();
            this.txtHttpUrl = new ToolStripSpringTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.fullscreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spanAcrossAllMonitorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.screenshotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startRecordingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.administrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shutdownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.logOffAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendMessageAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rDPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smartSizingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iCAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smartSizingICAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vNCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendCtrlAltDelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendCtrlEscToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.openChatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileTransferToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.autoSizeModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noAutoSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aspectAutoSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.freeAutoSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sSHTelnetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startPuTTYToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hTTPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.homeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBoxUrl = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMain.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDisconnect,
            this.btnReconnect,
            this.toolStripSeparator9,
            this.btnFullscreen,
            this.btnSpan,
            this.toolStripSeparator10,
            this.btnScreenshot,
            this.btnRecord,
            this.toolStripSeparator11,
            this.menAdministration,
            this.btnProperties,
            this.toolStripSeparator1,
            this.menRdp,
            this.menVnc,
            this.menSshTelnet,
            this.menIca,
            this.btnHttpBack,
            this.btnHttpForward,
            this.btnHttpRefresh,
            this.btnHttpHome,
            this.txtHttpUrl});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(996, 25);
            this.toolStripMain.Stretch = true;
            this.toolStripMain.TabIndex = 0;
            this.toolStripMain.Text = "toolStrip1";
            this.toolStripMain.DoubleClick += new System.EventHandler(this.toolStripMain_DoubleClick);
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDisconnect.Image = ((System.Drawing.Image)(resources.GetObject("btnDisconnect.Image")));
            this.btnDisconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(23, 22);
            this.btnDisconnect.Text = "Disconnect";
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // btnReconnect
            // 
            this.btnReconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnReconnect.Image = ((System.Drawing.Image)(resources.GetObject("btnReconnect.Image")));
            this.btnReconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReconnect.Name = "btnReconnect";
            this.btnReconnect.Size = new System.Drawing.Size(23, 22);
            this.btnReconnect.Text = "Reconnect";
            this.btnReconnect.Click += new System.EventHandler(this.btnReconnect_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // btnFullscreen
            // 
            this.btnFullscreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFullscreen.Image = ((System.Drawing.Image)(resources.GetObject("btnFullscreen.Image")));
            this.btnFullscreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFullscreen.Name = "btnFullscreen";
            this.btnFullscreen.Size = new System.Drawing.Size(23, 22);
            this.btnFullscreen.Text = "Fullscreen";
            this.btnFullscreen.Click += new System.EventHandler(this.btnFullscreen_Click);
            // 
            // btnSpan
            // 
            this.btnSpan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSpan.Image = ((System.Drawing.Image)(resources.GetObject("btnSpan.Image")));
            this.btnSpan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSpan.Name = "btnSpan";
            this.btnSpan.Size = new System.Drawing.Size(23, 22);
            this.btnSpan.Text = "Span across all monitors";
            this.btnSpan.Click += new System.EventHandler(this.btnSpan_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // btnScreenshot
            // 
            this.btnScreenshot.AutoToolTip = false;
            this.btnScreenshot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnScreenshot.Image = ((System.Drawing.Image)(resources.GetObject("btnScreenshot.Image")));
            this.btnScreenshot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnScreenshot.Name = "btnScreenshot";
            this.btnScreenshot.Size = new System.Drawing.Size(23, 22);
            this.btnScreenshot.Text = "Screenshot";
            this.btnScreenshot.Click += new System.EventHandler(this.btnScreenshot_Click);
            this.btnScreenshot.MouseEnter += new System.EventHandler(this.btnScreenshot_MouseEnter);
            this.btnScreenshot.MouseLeave += new System.EventHandler(this.btnScreenshot_MouseLeave);
            // 
            // btnRecord
            // 
            this.btnRecord.AutoToolTip = false;
            this.btnRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRecord.Image = ((System.Drawing.Image)(resources.GetObject("btnRecord.Image")));
            this.btnRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.Size = new System.Drawing.Size(23, 22);
            this.btnRecord.Text = "Start Recording";
            this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);
            this.btnRecord.MouseEnter += new System.EventHandler(this.btnRecord_MouseEnter);
            this.btnRecord.MouseLeave += new System.EventHandler(this.btnRecord_MouseLeave);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // menAdministration
            // 
            this.menAdministration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.menAdministration.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdministrationRestart,
            this.btnAdministrationShutdown,
            this.menAdministrationSep1,
            this.btnAdministrationLogOffAll,
            this.btnAdministrationSendMessageAll});
            this.menAdministration.Image = ((System.Drawing.Image)(resources.GetObject("menAdministration.Image")));
            this.menAdministration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menAdministration.Name = "menAdministration";
            this.menAdministration.Size = new System.Drawing.Size(29, 22);
            this.menAdministration.Text = "Administration";
            this.menAdministration.DropDownOpening += new System.EventHandler(this.menAdministration_DropDownOpening);
            // 
            // btnAdministrationRestart
            // 
            this.btnAdministrationRestart.Name = "btnAdministrationRestart";
            this.btnAdministrationRestart.Size = new System.Drawing.Size(166, 22);
            this.btnAdministrationRestart.Text = "Restart";
            this.btnAdministrationRestart.Click += new System.EventHandler(this.btnAdministrationRestart_Click);
            // 
            // btnAdministrationShutdown
            // 
            this.btnAdministrationShutdown.Name = "btnAdministrationShutdown";
            this.btnAdministrationShutdown.Size = new System.Drawing.Size(166, 22);
            this.btnAdministrationShutdown.Text = "Shutdown";
            this.btnAdministrationShutdown.Click += new System.EventHandler(this.btnAdministrationShutdown_Click);
            // 
            // menAdministrationSep1
            // 
            this.menAdministrationSep1.Name = "menAdministrationSep1";
            this.menAdministrationSep1.Size = new System.Drawing.Size(163, 6);
            // 
            // btnAdministrationLogOffAll
            // 
            this.btnAdministrationLogOffAll.Name = "btnAdministrationLogOffAll";
            this.btnAdministrationLogOffAll.Size = new System.Drawing.Size(166, 22);
            this.btnAdministrationLogOffAll.Text = "Log Off All";
            this.btnAdministrationLogOffAll.Click += new System.EventHandler(this.btnAdministrationLogOffAll_Click);
            // 
            // btnAdministrationSendMessageAll
            // 
            this.btnAdministrationSendMessageAll.Name = "btnAdministrationSendMessageAll";
            this.btnAdministrationSendMessageAll.Size = new System.Drawing.Size(166, 22);
            this.btnAdministrationSendMessageAll.Text = "Send Message All";
            this.btnAdministrationSendMessageAll.Click += new System.EventHandler(this.btnAdministrationSendMessageAll_Click);
            // 
            // btnProperties
            // 
            this.btnProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnProperties.Image = ((System.Drawing.Image)(resources.GetObject("btnProperties.Image")));
            this.btnProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnProperties.Name = "btnProperties";
            this.btnProperties.Size = new System.Drawing.Size(23, 22);
            this.btnProperties.Text = "Properties";
            this.btnProperties.Click += new System.EventHandler(this.btnProperties_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // menRdp
            // 
            this.menRdp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRdpSmartSizing});
            this.menRdp.Image = ((System.Drawing.Image)(resources.GetObject("menRdp.Image")));
            this.menRdp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menRdp.Name = "menRdp";
            this.menRdp.Size = new System.Drawing.Size(58, 22);
            this.menRdp.Text = "RDP";
            this.menRdp.DropDownOpening += new System.EventHandler(this.menRDP_DropDownOpening);
            // 
            // btnRdpSmartSizing
            // 
            this.btnRdpSmartSizing.Name = "btnRdpSmartSizing";
            this.btnRdpSmartSizing.Size = new System.Drawing.Size(139, 22);
            this.btnRdpSmartSizing.Text = "Smart Sizing";
            this.btnRdpSmartSizing.Click += new System.EventHandler(this.btnRdpSmartSizing_Click);
            // 
            // menVnc
            // 
            this.menVnc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.menVnc.Image = ((System.Drawing.Image)(resources.GetObject("menVnc.Image")));
            this.menVnc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menVnc.Name = "menVnc";
            this.menVnc.Size = new System.Drawing.Size(60, 22);
            this.menVnc.Text = "VNC";
            this.menVnc.DropDownOpening += new System.EventHandler(this.menVnc_DropDownOpening);
            // 
            // btnVncSendCtrlAltDel
            // 
            this.btnVncSendCtrlAltDel.Name = "btnVncSendCtrlAltDel";
            this.btnVncSendCtrlAltDel.Size = new System.Drawing.Size(170, 22);
            this.btnVncSendCtrlAltDel.Text = "Send Ctrl+Alt+Del";
            this.btnVncSendCtrlAltDel.Click += new System.EventHandler(this.btnVncSendCtrlAltDel_Click);
            // 
            // btnVncSendCtrlEsc
            // 
            this.btnVncSendCtrlEsc.Name = "btnVncSendCtrlEsc";
            this.btnVncSendCtrlEsc.Size = new System.Drawing.Size(170, 22);
            this.btnVncSendCtrlEsc.Text = "Send Ctrl+Esc";
            this.btnVncSendCtrlEsc.Click += new System.EventHandler(this.btnVncSendCtrlEsc_Click);
            // 
            // menVncSep1
            // 
            this.menVncSep1.Name = "menVncSep1";
            this.menVncSep1.Size = new System.Drawing.Size(167, 6);
            // 
            // btnVncOpenChat
            // 
            this.btnVncOpenChat.Name = "btnVncOpenChat";
            this.btnVncOpenChat.Size = new System.Drawing.Size(170, 22);
            this.btnVncOpenChat.Text = "Open Chat";
            this.btnVncOpenChat.Click += new System.EventHandler(this.btnVncOpenChat_Click);
            // 
            // btnVncOpenFileTransfer
            // 
            this.btnVncOpenFileTransfer.Name = "btnVncOpenFileTransfer";
            this.btnVncOpenFileTransfer.Size = new System.Drawing.Size(170, 22);
            this.btnVncOpenFileTransfer.Text = "Open File Transfer";
            this.btnVncOpenFileTransfer.Click += new System.EventHandler(this.btnVncOpenFileTransfer_Click);
            // 
            // menVncSep2
            // 
            this.menVncSep2.Name = "menVncSep2";
            this.menVncSep2.Size = new System.Drawing.Size(167, 6);
            // 
            // menVncAutoSizeMode
            // 
            this.menVncAutoSizeMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnVncNoAutoSize,
            this.btnVncAspectAutoSize,
            this.btnVncFreeAutoSize});
            this.menVncAutoSizeMode.Name = "menVncAutoSizeMode";
            this.menVncAutoSizeMode.Size = new System.Drawing.Size(170, 22);
            this.menVncAutoSizeMode.Text = "Auto Size Mode";
            // 
            // btnVncNoAutoSize
            // 
            this.btnVncNoAutoSize.Name = "btnVncNoAutoSize";
            this.btnVncNoAutoSize.Size = new System.Drawing.Size(162, 22);
            this.btnVncNoAutoSize.Text = "No Auto Size";
            this.btnVncNoAutoSize.Click += new System.EventHandler(this.btnVncNoAutoSize_Click);
            // 
            // btnVncAspectAutoSize
            // 
            this.btnVncAspectAutoSize.Name = "btnVncAspectAutoSize";
            this.btnVncAspectAutoSize.Size = new System.Drawing.Size(162, 22);
            this.btnVncAspectAutoSize.Text = "Aspect Auto Size";
            this.btnVncAspectAutoSize.Click += new System.EventHandler(this.btnVncAspectAutoSize_Click);
            // 
            // btnVncFreeAutoSize
            // 
            this.btnVncFreeAutoSize.Name = "btnVncFreeAutoSize";
            this.btnVncFreeAutoSize.Size = new System.Drawing.Size(162, 22);
            this.btnVncFreeAutoSize.Text = "Free Auto Size";
            this.btnVncFreeAutoSize.Click += new System.EventHandler(this.btnVncFreeAutoSize_Click);
            // 
            // btnVncSwitchMonitor
            // 
            this.btnVncSwitchMonitor.Name = "btnVncSwitchMonitor";
            this.btnVncSwitchMonitor.Size = new System.Drawing.Size(170, 22);
            this.btnVncSwitchMonitor.Text = "Switch Monitor";
            this.btnVncSwitchMonitor.Click += new System.EventHandler(this.btnVncSwitchMonitor_Click);
            // 
            // btnVncViewOnly
            // 
            this.btnVncViewOnly.Name = "btnVncViewOnly";
            this.btnVncViewOnly.Size = new System.Drawing.Size(170, 22);
            this.btnVncViewOnly.Text = "View Only";
            this.btnVncViewOnly.Click += new System.EventHandler(this.btnVncViewOnly_Click);
            // 
            // btnVncRefreshScreen
            // 
            this.btnVncRefreshScreen.Name = "btnVncRefreshScreen";
            this.btnVncRefreshScreen.Size = new System.Drawing.Size(170, 22);
            this.btnVncRefreshScreen.Text = "Refresh Screen";
            this.btnVncRefreshScreen.Click += new System.EventHandler(this.btnVncRefreshScreen_Click);
            // 
            // menSshTelnet
            // 
            this.menSshTelnet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSshTelnetStartPutty,
            this.btnSshTelnetCopy,
            this.btnSshTelnetCopyAll,
            this.btnSshTelnetPaste,
            this.btnSshTelnetSelectAll});
            this.menSshTelnet.Image = ((System.Drawing.Image)(resources.GetObject("menSshTelnet.Image")));
            this.menSshTelnet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menSshTelnet.Name = "menSshTelnet";
            this.menSshTelnet.Size = new System.Drawing.Size(95, 22);
            this.menSshTelnet.Text = "SSH/Telnet";
            // 
            // btnSshTelnetStartPutty
            // 
            this.btnSshTelnetStartPutty.Name = "btnSshTelnetStartPutty";
            this.btnSshTelnetStartPutty.Size = new System.Drawing.Size(136, 22);
            this.btnSshTelnetStartPutty.Text = "Start PuTTY";
            this.btnSshTelnetStartPutty.Click += new System.EventHandler(this.btnLaunchPutty_Click);
            // 
            // btnSshTelnetCopy
            // 
            this.btnSshTelnetCopy.Name = "btnSshTelnetCopy";
            this.btnSshTelnetCopy.Size = new System.Drawing.Size(136, 22);
            this.btnSshTelnetCopy.Text = "Copy";
            this.btnSshTelnetCopy.Click += new System.EventHandler(this.btnSshTelnetCopy_Click);
            // 
            // btnSshTelnetCopyAll
            // 
            this.btnSshTelnetCopyAll.Name = "btnSshTelnetCopyAll";
            this.btnSshTelnetCopyAll.Size = new System.Drawing.Size(136, 22);
            this.btnSshTelnetCopyAll.Text = "Copy All";
            this.btnSshTelnetCopyAll.Click += new System.EventHandler(this.btnSshTelnetCopyAll_Click);
            // 
            // btnSshTelnetPaste
            // 
            this.btnSshTelnetPaste.Name = "btnSshTelnetPaste";
            this.btnSshTelnetPaste.Size = new System.Drawing.Size(136, 22);
            this.btnSshTelnetPaste.Text = "Paste";
            this.btnSshTelnetPaste.Click += new System.EventHandler(this.btnSshTelnetPaste_Click);
            // 
            // btnSshTelnetSelectAll
            // 
            this.btnSshTelnetSelectAll.Name = "btnSshTelnetSelectAll";
            this.btnSshTelnetSelectAll.Size = new System.Drawing.Size(136, 22);
            this.btnSshTelnetSelectAll.Text = "Select All";
            this.btnSshTelnetSelectAll.Click += new System.EventHandler(this.btnSshTelnetSelectAll_Click);
            // 
            // menIca
            // 
            this.menIca.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnIcaSmartSizing});
            this.menIca.Image = ((System.Drawing.Image)(resources.GetObject("menIca.Image")));
            this.menIca.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menIca.Name = "menIca";
            this.menIca.Size = new System.Drawing.Size(55, 22);
            this.menIca.Text = "ICA";
            this.menIca.DropDownOpening += new System.EventHandler(this.menIca_DropDownOpening);
            // 
            // btnIcaSmartSizing
            // 
            this.btnIcaSmartSizing.Name = "btnIcaSmartSizing";
            this.btnIcaSmartSizing.Size = new System.Drawing.Size(139, 22);
            this.btnIcaSmartSizing.Text = "Smart Sizing";
            this.btnIcaSmartSizing.Click += new System.EventHandler(this.btnIcaSmartSizing_Click);
            // 
            // btnHttpBack
            // 
            this.btnHttpBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHttpBack.Image = ((System.Drawing.Image)(resources.GetObject("btnHttpBack.Image")));
            this.btnHttpBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHttpBack.Name = "btnHttpBack";
            this.btnHttpBack.Size = new System.Drawing.Size(23, 22);
            this.btnHttpBack.Text = "Back";
            this.btnHttpBack.Click += new System.EventHandler(this.btnHttpBack_Click);
            // 
            // btnHttpForward
            // 
            this.btnHttpForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHttpForward.Image = ((System.Drawing.Image)(resources.GetObject("btnHttpForward.Image")));
            this.btnHttpForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHttpForward.Name = "btnHttpForward";
            this.btnHttpForward.Size = new System.Drawing.Size(23, 22);
            this.btnHttpForward.Text = "Forward";
            this.btnHttpForward.Click += new System.EventHandler(this.btnHttpForward_Click);
            // 
            // btnHttpRefresh
            // 
            this.btnHttpRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHttpRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnHttpRefresh.Image")));
            this.btnHttpRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHttpRefresh.Name = "btnHttpRefresh";
            this.btnHttpRefresh.Size = new System.Drawing.Size(23, 22);
            this.btnHttpRefresh.Text = "Refresh";
            this.btnHttpRefresh.Click += new System.EventHandler(this.btnHttpRefresh_Click);
            // 
            // btnHttpHome
            // 
            this.btnHttpHome.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHttpHome.Image = ((System.Drawing.Image)(resources.GetObject("btnHttpHome.Image")));
            this.btnHttpHome.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHttpHome.Name = "btnHttpHome";
            this.btnHttpHome.Size = new System.Drawing.Size(23, 22);
            this.btnHttpHome.Text = "Home";
            this.btnHttpHome.Click += new System.EventHandler(this.btnHttpHome_Click);
            // 
            // txtHttpUrl
            // 
            this.txtHttpUrl.Name = "txtHttpUrl";
            this.txtHttpUrl.Size = new System.Drawing.Size(421, 25);
            this.txtHttpUrl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtHttpUrl_KeyUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.disconnectToolStripMenuItem,
            this.reconnectToolStripMenuItem,
            this.toolStripSeparator7,
            this.fullscreenToolStripMenuItem,
            this.spanAcrossAllMonitorsToolStripMenuItem,
            this.toolStripSeparator8,
            this.screenshotToolStripMenuItem,
            this.startRecordingToolStripMenuItem,
            this.toolStripSeparator4,
            this.administrationToolStripMenuItem,
            this.rDPToolStripMenuItem,
            this.iCAToolStripMenuItem,
            this.vNCToolStripMenuItem,
            this.sSHTelnetToolStripMenuItem,
            this.hTTPToolStripMenuItem,
            this.toolStripSeparator3,
            this.propertiesToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(203, 336);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening_1);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.disconnectToolStripMenuItem.Text = "Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // reconnectToolStripMenuItem
            // 
            this.reconnectToolStripMenuItem.Name = "reconnectToolStripMenuItem";
            this.reconnectToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.reconnectToolStripMenuItem.Text = "Reconnect";
            this.reconnectToolStripMenuItem.Click += new System.EventHandler(this.btnReconnect_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(199, 6);
            // 
            // fullscreenToolStripMenuItem
            // 
            this.fullscreenToolStripMenuItem.Name = "fullscreenToolStripMenuItem";
            this.fullscreenToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.fullscreenToolStripMenuItem.Text = "Fullscreen";
            this.fullscreenToolStripMenuItem.Click += new System.EventHandler(this.btnFullscreen_Click);
            // 
            // spanAcrossAllMonitorsToolStripMenuItem
            // 
            this.spanAcrossAllMonitorsToolStripMenuItem.Name = "spanAcrossAllMonitorsToolStripMenuItem";
            this.spanAcrossAllMonitorsToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.spanAcrossAllMonitorsToolStripMenuItem.Text = "Span across all monitors";
            this.spanAcrossAllMonitorsToolStripMenuItem.Click += new System.EventHandler(this.btnSpan_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(199, 6);
            // 
            // screenshotToolStripMenuItem
            // 
            this.screenshotToolStripMenuItem.Name = "screenshotToolStripMenuItem";
            this.screenshotToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.screenshotToolStripMenuItem.Text = "Screenshot";
            this.screenshotToolStripMenuItem.Click += new System.EventHandler(this.btnScreenshot_Click);
            // 
            // startRecordingToolStripMenuItem
            // 
            this.startRecordingToolStripMenuItem.Name = "startRecordingToolStripMenuItem";
            this.startRecordingToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.startRecordingToolStripMenuItem.Text = "Start recording";
            this.startRecordingToolStripMenuItem.Click += new System.EventHandler(this.btnRecord_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(199, 6);
            // 
            // administrationToolStripMenuItem
            // 
            this.administrationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restartToolStripMenuItem,
            this.shutdownToolStripMenuItem,
            this.toolStripSeparator2,
            this.logOffAllToolStripMenuItem,
            this.sendMessageAllToolStripMenuItem});
            this.administrationToolStripMenuItem.Name = "administrationToolStripMenuItem";
            this.administrationToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.administrationToolStripMenuItem.Text = "Administration";
            // 
            // restartToolStripMenuItem
            // 
            this.restartToolStripMenuItem.Name = "restartToolStripMenuItem";
            this.restartToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.restartToolStripMenuItem.Text = "Restart";
            this.restartToolStripMenuItem.Click += new System.EventHandler(this.btnAdministrationRestart_Click);
            // 
            // shutdownToolStripMenuItem
            // 
            this.shutdownToolStripMenuItem.Name = "shutdownToolStripMenuItem";
            this.shutdownToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.shutdownToolStripMenuItem.Text = "Shutdown";
            this.shutdownToolStripMenuItem.Click += new System.EventHandler(this.btnAdministrationShutdown_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(163, 6);
            // 
            // logOffAllToolStripMenuItem
            // 
            this.logOffAllToolStripMenuItem.Name = "logOffAllToolStripMenuItem";
            this.logOffAllToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.logOffAllToolStripMenuItem.Text = "Log Off All";
            this.logOffAllToolStripMenuItem.Click += new System.EventHandler(this.btnAdministrationLogOffAll_Click);
            // 
            // sendMessageAllToolStripMenuItem
            // 
            this.sendMessageAllToolStripMenuItem.Name = "sendMessageAllToolStripMenuItem";
            this.sendMessageAllToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.sendMessageAllToolStripMenuItem.Text = "Send Message All";
            this.sendMessageAllToolStripMenuItem.Click += new System.EventHandler(this.btnAdministrationSendMessageAll_Click);
            // 
            // rDPToolStripMenuItem
            // 
            this.rDPToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.smartSizingToolStripMenuItem});
            this.rDPToolStripMenuItem.Name = "rDPToolStripMenuItem";
            this.rDPToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.rDPToolStripMenuItem.Text = "RDP";
            // 
            // smartSizingToolStripMenuItem
            // 
            this.smartSizingToolStripMenuItem.Name = "smartSizingToolStripMenuItem";
            this.smartSizingToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.smartSizingToolStripMenuItem.Text = "Smart Sizing";
            this.smartSizingToolStripMenuItem.Click += new System.EventHandler(this.btnRdpSmartSizing_Click);
            // 
            // iCAToolStripMenuItem
            // 
            this.iCAToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.smartSizingICAToolStripMenuItem});
            this.iCAToolStripMenuItem.Name = "iCAToolStripMenuItem";
            this.iCAToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.iCAToolStripMenuItem.Text = "ICA";
            // 
            // smartSizingICAToolStripMenuItem
            // 
            this.smartSizingICAToolStripMenuItem.Name = "smartSizingICAToolStripMenuItem";
            this.smartSizingICAToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.smartSizingICAToolStripMenuItem.Text = "Smart Sizing";
            this.smartSizingICAToolStripMenuItem.Click += new System.EventHandler(this.btnIcaSmartSizing_Click);
            // 
            // vNCToolStripMenuItem
            // 
            this.vNCToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendCtrlAltDelToolStripMenuItem,
            this.sendCtrlEscToolStripMenuItem,
            this.toolStripSeparator5,
            this.openChatToolStripMenuItem,
            this.openFileTransferToolStripMenuItem,
            this.toolStripSeparator6,
            this.autoSizeModeToolStripMenuItem,
            this.switchMonitorToolStripMenuItem,
            this.viewOnlyToolStripMenuItem,
            this.refreshScreenToolStripMenuItem});
            this.vNCToolStripMenuItem.Name = "vNCToolStripMenuItem";
            this.vNCToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.vNCToolStripMenuItem.Text = "VNC";
            // 
            // sendCtrlAltDelToolStripMenuItem
            // 
            this.sendCtrlAltDelToolStripMenuItem.Name = "sendCtrlAltDelToolStripMenuItem";
            this.sendCtrlAltDelToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.sendCtrlAltDelToolStripMenuItem.Text = "Send Ctrl+Alt+Del";
            this.sendCtrlAltDelToolStripMenuItem.Click += new System.EventHandler(this.btnVncSendCtrlAltDel_Click);
            // 
            // sendCtrlEscToolStripMenuItem
            // 
            this.sendCtrlEscToolStripMenuItem.Name = "sendCtrlEscToolStripMenuItem";
            this.sendCtrlEscToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.sendCtrlEscToolStripMenuItem.Text = "Send Ctrl+Esc";
            this.sendCtrlEscToolStripMenuItem.Click += new System.EventHandler(this.btnVncSendCtrlEsc_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(167, 6);
            // 
            // openChatToolStripMenuItem
            // 
            this.openChatToolStripMenuItem.Name = "openChatToolStripMenuItem";
            this.openChatToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.openChatToolStripMenuItem.Text = "Open Chat";
            this.openChatToolStripMenuItem.Click += new System.EventHandler(this.btnVncOpenChat_Click);
            // 
            // openFileTransferToolStripMenuItem
            // 
            this.openFileTransferToolStripMenuItem.Name = "openFileTransferToolStripMenuItem";
            this.openFileTransferToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.openFileTransferToolStripMenuItem.Text = "Open File Transfer";
            this.openFileTransferToolStripMenuItem.Click += new System.EventHandler(this.btnVncOpenFileTransfer_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(167, 6);
            // 
            // autoSizeModeToolStripMenuItem
            // 
            this.autoSizeModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noAutoSizeToolStripMenuItem,
            this.aspectAutoSizeToolStripMenuItem,
            this.freeAutoSizeToolStripMenuItem});
            this.autoSizeModeToolStripMenuItem.Name = "autoSizeModeToolStripMenuItem";
            this.autoSizeModeToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.autoSizeModeToolStripMenuItem.Text = "Auto Size Mode";
            // 
            // noAutoSizeToolStripMenuItem
            // 
            this.noAutoSizeToolStripMenuItem.Name = "noAutoSizeToolStripMenuItem";
            this.noAutoSizeToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.noAutoSizeToolStripMenuItem.Text = "No Auto Size";
            this.noAutoSizeToolStripMenuItem.Click += new System.EventHandler(this.btnVncNoAutoSize_Click);
            // 
            // aspectAutoSizeToolStripMenuItem
            // 
            this.aspectAutoSizeToolStripMenuItem.Name = "aspectAutoSizeToolStripMenuItem";
            this.aspectAutoSizeToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.aspectAutoSizeToolStripMenuItem.Text = "Aspect Auto Size";
            this.aspectAutoSizeToolStripMenuItem.Click += new System.EventHandler(this.btnVncAspectAutoSize_Click);
            // 
            // freeAutoSizeToolStripMenuItem
            // 
            this.freeAutoSizeToolStripMenuItem.Name = "freeAutoSizeToolStripMenuItem";
            this.freeAutoSizeToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.freeAutoSizeToolStripMenuItem.Text = "Free Auto Size";
            this.freeAutoSizeToolStripMenuItem.Click += new System.EventHandler(this.btnVncFreeAutoSize_Click);
            // 
            // switchMonitorToolStripMenuItem
            // 
            this.switchMonitorToolStripMenuItem.Name = "switchMonitorToolStripMenuItem";
            this.switchMonitorToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.switchMonitorToolStripMenuItem.Text = "Switch Monitor";
            this.switchMonitorToolStripMenuItem.Click += new System.EventHandler(this.btnVncSwitchMonitor_Click);
            // 
            // viewOnlyToolStripMenuItem
            // 
            this.viewOnlyToolStripMenuItem.Name = "viewOnlyToolStripMenuItem";
            this.viewOnlyToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.viewOnlyToolStripMenuItem.Text = "View Only";
            this.viewOnlyToolStripMenuItem.Click += new System.EventHandler(this.btnVncViewOnly_Click);
            // 
            // refreshScreenToolStripMenuItem
            // 
            this.refreshScreenToolStripMenuItem.Name = "refreshScreenToolStripMenuItem";
            this.refreshScreenToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.refreshScreenToolStripMenuItem.Text = "Refresh Screen";
            this.refreshScreenToolStripMenuItem.Click += new System.EventHandler(this.btnVncRefreshScreen_Click);
            // 
            // sSHTelnetToolStripMenuItem
            // 
            this.sSHTelnetToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startPuTTYToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.copyAllToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.selectAllToolStripMenuItem});
            this.sSHTelnetToolStripMenuItem.Name = "sSHTelnetToolStripMenuItem";
            this.sSHTelnetToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.sSHTelnetToolStripMenuItem.Text = "SSH/Telnet";
            // 
            // startPuTTYToolStripMenuItem
            // 
            this.startPuTTYToolStripMenuItem.Name = "startPuTTYToolStripMenuItem";
            this.startPuTTYToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.startPuTTYToolStripMenuItem.Text = "Start PuTTY";
            this.startPuTTYToolStripMenuItem.Click += new System.EventHandler(this.btnLaunchPutty_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.btnSshTelnetCopy_Click);
            // 
            // copyAllToolStripMenuItem
            // 
            this.copyAllToolStripMenuItem.Name = "copyAllToolStripMenuItem";
            this.copyAllToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.copyAllToolStripMenuItem.Text = "Copy All";
            this.copyAllToolStripMenuItem.Click += new System.EventHandler(this.btnSshTelnetCopyAll_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.btnSshTelnetPaste_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.btnSshTelnetSelectAll_Click);
            // 
            // hTTPToolStripMenuItem
            // 
            this.hTTPToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backToolStripMenuItem,
            this.forwardToolStripMenuItem,
            this.homeToolStripMenuItem,
            this.refreshToolStripMenuItem,
            this.toolStripTextBoxUrl});
            this.hTTPToolStripMenuItem.Name = "hTTPToolStripMenuItem";
            this.hTTPToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.hTTPToolStripMenuItem.Text = "HTTP";
            // 
            // backToolStripMenuItem
            // 
            this.backToolStripMenuItem.Name = "backToolStripMenuItem";
            this.backToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.backToolStripMenuItem.Text = "Back";
            this.backToolStripMenuItem.Click += new System.EventHandler(this.btnHttpBack_Click);
            // 
            // forwardToolStripMenuItem
            // 
            this.forwardToolStripMenuItem.Name = "forwardToolStripMenuItem";
            this.forwardToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.forwardToolStripMenuItem.Text = "Forward";
            this.forwardToolStripMenuItem.Click += new System.EventHandler(this.btnHttpForward_Click);
            // 
            // homeToolStripMenuItem
            // 
            this.homeToolStripMenuItem.Name = "homeToolStripMenuItem";
            this.homeToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.homeToolStripMenuItem.Text = "Home";
            this.homeToolStripMenuItem.Click += new System.EventHandler(this.btnHttpHome_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.btnHttpRefresh_Click);
            // 
            // toolStripTextBoxUrl
            // 
            this.toolStripTextBoxUrl.Name = "toolStripTextBoxUrl";
            this.toolStripTextBoxUrl.Size = new System.Drawing.Size(100, 23);
            this.toolStripTextBoxUrl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtHttpUrl_KeyUp);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(199, 6);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.propertiesToolStripMenuItem.Text = "Properties";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.btnProperties_Click);
            // 
            // ConnectionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.toolStripMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ConnectionControl";
            this.Size = new System.Drawing.Size(996, 316);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton btnDisconnect;
        private System.Windows.Forms.ToolStripButton btnReconnect;
        private System.Windows.Forms.ToolStripDropDownButton menVnc;
        private System.Windows.Forms.ToolStripMenuItem btnVncSendCtrlAltDel;
        private System.Windows.Forms.ToolStripMenuItem btnVncSendCtrlEsc;
        private System.Windows.Forms.ToolStripSeparator menVncSep1;
        private System.Windows.Forms.ToolStripMenuItem btnVncOpenChat;
        private System.Windows.Forms.ToolStripMenuItem btnVncOpenFileTransfer;
        private System.Windows.Forms.ToolStripSeparator menVncSep2;
        private System.Windows.Forms.ToolStripMenuItem btnVncRefreshScreen;
        private System.Windows.Forms.ToolStripMenuItem btnVncSwitchMonitor;
        private System.Windows.Forms.ToolStripMenuItem btnVncViewOnly;
        private System.Windows.Forms.ToolStripDropDownButton menAdministration;
        private System.Windows.Forms.ToolStripMenuItem btnAdministrationRestart;
        private System.Windows.Forms.ToolStripMenuItem btnAdministrationShutdown;
        private System.Windows.Forms.ToolStripSeparator menAdministrationSep1;
        private System.Windows.Forms.ToolStripMenuItem btnAdministrationLogOffAll;
        private System.Windows.Forms.ToolStripMenuItem btnAdministrationSendMessageAll;
        private System.Windows.Forms.ToolStripButton btnProperties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton menRdp;
        private System.Windows.Forms.ToolStripMenuItem btnRdpSmartSizing;
        private System.Windows.Forms.ToolStripMenuItem menVncAutoSizeMode;
        private System.Windows.Forms.ToolStripMenuItem btnVncNoAutoSize;
        private System.Windows.Forms.ToolStripMenuItem btnVncAspectAutoSize;
        private System.Windows.Forms.ToolStripMenuItem btnVncFreeAutoSize;
        private System.Windows.Forms.ToolStripButton btnFullscreen;
        private System.Windows.Forms.ToolStripDropDownButton menSshTelnet;
        private System.Windows.Forms.ToolStripMenuItem btnSshTelnetStartPutty;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fullscreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem administrationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shutdownToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem logOffAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendMessageAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem rDPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smartSizingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vNCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendCtrlAltDelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendCtrlEscToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem openChatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openFileTransferToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem autoSizeModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem switchMonitorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewOnlyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sSHTelnetToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem noAutoSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aspectAutoSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem freeAutoSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startPuTTYToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton menIca;
        private System.Windows.Forms.ToolStripMenuItem btnIcaSmartSizing;
        private System.Windows.Forms.ToolStripButton btnHttpBack;
        private System.Windows.Forms.ToolStripButton btnHttpForward;
        private System.Windows.Forms.ToolStripButton btnHttpRefresh;
        private System.Windows.Forms.ToolStripButton btnHttpHome;
        private System.Windows.Forms.ToolStripMenuItem hTTPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem forwardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem homeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iCAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smartSizingICAToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnSpan;
        private System.Windows.Forms.ToolStripMenuItem spanAcrossAllMonitorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnScreenshot;
        private System.Windows.Forms.ToolStripMenuItem screenshotToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnRecord;
        private System.Windows.Forms.ToolStripMenuItem startRecordingToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem btnSshTelnetCopy;
        private System.Windows.Forms.ToolStripMenuItem btnSshTelnetCopyAll;
        private System.Windows.Forms.ToolStripMenuItem btnSshTelnetPaste;
        private System.Windows.Forms.ToolStripMenuItem btnSshTelnetSelectAll;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripSpringTextBox txtHttpUrl;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxUrl;
    }
}
