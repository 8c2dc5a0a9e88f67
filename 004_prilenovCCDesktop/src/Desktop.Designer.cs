namespace prileno.vCCDesktop
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using prileno.Win32APICommonLib;
    using TD.SandDock;
    using System.ComponentModel;
    using DevComponents.AdvTree;
    using prileno.vCCDesktopFrontend;
    using prileno.vCCAPI;
    using prileno.vCCAPI.Common;
    using DevComponents.DotNetBar.Docking;

    /// <summary>
    /// The desktop class
    /// </summary>
    internal partial class Desktop : Form, IDesktop
    {
        /// <summary>
        /// The init component
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Desktop));
            this.contextMenuToolbarNew = new System.Windows.Forms.ContextMenu();
            this.backgroundWorkerInitModules = new System.ComponentModel.BackgroundWorker();
            this.panelAll = new System.Windows.Forms.Panel();
            this.panelDetails = new System.Windows.Forms.Panel();
            this.dockContainer1 = new TD.SandDock.DockContainer();
            this.dockableWindowNavigation = new TD.SandDock.DockableWindow();
            this.navigationPane1 = new DevComponents.DotNetBar.NavigationPane();
            this.sandDockManager1 = new TD.SandDock.SandDockManager();
            this.barStatus = new DevComponents.DotNetBar.Bar();
            this.labelItemUser = new DevComponents.DotNetBar.LabelItem();
            this.progressBarItem1 = new DevComponents.DotNetBar.ProgressBarItem();
            this.labelItemStatusDetails = new DevComponents.DotNetBar.LabelItem();
            this.labelItemLanguage = new DevComponents.DotNetBar.LabelItem();
            this.buttonItemFile = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemEnvironments = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemProtectionMode = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemWindowsSID = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPassword = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemStandard = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemLoginMethod = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemLoginWindowsAccount = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemLoginUsernamePwd = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemUSB = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemTakeOffline = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemExit = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemObject = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemNew = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemSave = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemRename = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDelete = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemCut = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemCopy = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPaste = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemLock = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemImport = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemExport = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPrint = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemHistory = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemFind = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemProperties = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemTopics = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemAdministration = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemView = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemLanguage = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemIconSize = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem16x16 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem24x24 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemExpertMode = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemResetSettings = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemRefreshView = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemTools = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemLogs = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemErrorLog = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemChangeLog = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemSecurityLog = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemCustomModules = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemOverviewLock = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPermissions = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemUserAccounts = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemOptions = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemHelp = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemHelpHelp = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemContents = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemIndex = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemSearch = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemReleaseNotes = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemNewsAndUpdates = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemOrderLicense = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemTellAFriend = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemSupport = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemInfoAbout = new DevComponents.DotNetBar.ButtonItem();
            this.toolbarNew = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.toolbarSave = new DevComponents.DotNetBar.ButtonItem();
            this.toolbarDelete = new DevComponents.DotNetBar.ButtonItem();
            this.toolbarLock = new DevComponents.DotNetBar.ButtonItem();
            this.toolbarFind = new DevComponents.DotNetBar.ButtonItem();
            this.toolbarRefreshView = new DevComponents.DotNetBar.ButtonItem();
            this.toolbarRefreshObject = new DevComponents.DotNetBar.ButtonItem();
            this.toolbarImport = new DevComponents.DotNetBar.ButtonItem();
            this.toolbarExport = new DevComponents.DotNetBar.ButtonItem();
            this.toolbarPrint = new DevComponents.DotNetBar.ButtonItem();
            this.toolbarExpertMode = new DevComponents.DotNetBar.ButtonItem();
            this.toolbarNewsAndUpdates = new DevComponents.DotNetBar.ButtonItem();
            this.toolbarHelp = new DevComponents.DotNetBar.ButtonItem();
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.dockSite8 = new DevComponents.DotNetBar.DockSite();
            this.dockSite5 = new DevComponents.DotNetBar.DockSite();
            this.dockSite6 = new DevComponents.DotNetBar.DockSite();
            this.dockSite7 = new DevComponents.DotNetBar.DockSite();
            this.barMenu = new DevComponents.DotNetBar.Bar();
            this.barToolbar = new DevComponents.DotNetBar.Bar();
            this.buttonItemOffline = new DevComponents.DotNetBar.ButtonItem();
            this.customizeItemToolbar = new DevComponents.DotNetBar.CustomizeItem();
            this.barAdminToolbar = new DevComponents.DotNetBar.Bar();
            this.customizeItemAdminToolbar = new DevComponents.DotNetBar.CustomizeItem();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.panelAll.SuspendLayout();
            this.dockContainer1.SuspendLayout();
            this.dockableWindowNavigation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barStatus)).BeginInit();
            this.dockSite7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barToolbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAdminToolbar)).BeginInit();
            this.SuspendLayout();
            // 
            // panelAll
            // 
            this.panelAll.Controls.Add(this.panelDetails);
            this.panelAll.Controls.Add(this.dockContainer1);
            this.panelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAll.Font = new System.Drawing.Font("Arial", 8.25F);
            this.panelAll.Location = new System.Drawing.Point(0, 50);
            this.panelAll.Name = "panelAll";
            this.panelAll.Size = new System.Drawing.Size(820, 493);
            this.panelAll.TabIndex = 6;
            // 
            // panelDetails
            // 
            this.panelDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDetails.Location = new System.Drawing.Point(204, 0);
            this.panelDetails.Name = "panelDetails";
            this.panelDetails.Size = new System.Drawing.Size(616, 493);
            this.panelDetails.TabIndex = 1;
            // 
            // dockContainer1
            // 
            this.dockContainer1.ContentSize = 200;
            this.dockContainer1.Controls.Add(this.dockableWindowNavigation);
            this.dockContainer1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockContainer1.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(250F, 400F), new TD.SandDock.DockControl[] {
                        this.dockableWindowNavigation}, this.dockableWindowNavigation)});
            this.dockContainer1.Location = new System.Drawing.Point(0, 0);
            this.dockContainer1.Manager = this.sandDockManager1;
            this.dockContainer1.Name = "dockContainer1";
            this.dockContainer1.Size = new System.Drawing.Size(204, 493);
            this.dockContainer1.TabIndex = 0;
            // 
            // dockableWindowNavigation
            // 
            this.dockableWindowNavigation.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
            this.dockableWindowNavigation.Controls.Add(this.navigationPane1);
            this.dockableWindowNavigation.Guid = new System.Guid("ceea246d-6c7f-4a12-ae3e-f44e3467bedf");
            this.dockableWindowNavigation.Location = new System.Drawing.Point(0, 21);
            this.dockableWindowNavigation.Name = "dockableWindowNavigation";
            this.dockableWindowNavigation.ShowOptions = false;
            this.dockableWindowNavigation.Size = new System.Drawing.Size(200, 448);
            this.dockableWindowNavigation.TabIndex = 0;
            this.dockableWindowNavigation.Text = "Navigation";
            // 
            // navigationPane1
            // 
            this.navigationPane1.ConfigureAddRemoveVisible = false;
            this.navigationPane1.ConfigureNavOptionsVisible = false;
            this.navigationPane1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigationPane1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navigationPane1.ItemPaddingBottom = 2;
            this.navigationPane1.ItemPaddingTop = 2;
            this.navigationPane1.Location = new System.Drawing.Point(1, 1);
            this.navigationPane1.Name = "navigationPane1";
            this.navigationPane1.NavigationBarHeight = 38;
            this.navigationPane1.Padding = new System.Windows.Forms.Padding(1);
            this.navigationPane1.Size = new System.Drawing.Size(198, 446);
            this.navigationPane1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.navigationPane1.TabIndex = 0;
            // 
            // 
            // 
            this.navigationPane1.TitlePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.navigationPane1.TitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.navigationPane1.TitlePanel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navigationPane1.TitlePanel.Location = new System.Drawing.Point(1, 1);
            this.navigationPane1.TitlePanel.Name = "panelTitle";
            this.navigationPane1.TitlePanel.Size = new System.Drawing.Size(196, 24);
            // 
            // 
            // 
            this.navigationPane1.TitlePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.navigationPane1.TitlePanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.navigationPane1.TitlePanel.Style.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.navigationPane1.TitlePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.navigationPane1.TitlePanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.navigationPane1.TitlePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.navigationPane1.TitlePanel.Style.GradientAngle = 90;
            this.navigationPane1.TitlePanel.Style.MarginLeft = 4;
            this.navigationPane1.TitlePanel.TabIndex = 0;
            this.navigationPane1.TitlePanel.Text = "Title";
            // 
            // sandDockManager1
            // 
            this.sandDockManager1.DockSystemContainer = this.panelAll;
            this.sandDockManager1.IntegralClose = true;
            this.sandDockManager1.OwnerForm = this;
            this.sandDockManager1.Renderer = new TD.SandDock.Rendering.Office2007Renderer();
            this.sandDockManager1.SelectTabsOnDrag = true;
            this.sandDockManager1.SerializeTabbedDocuments = true;
            // 
            // barStatus
            // 
            this.barStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barStatus.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItemUser,
            this.progressBarItem1,
            this.labelItemStatusDetails,
            this.labelItemLanguage});
            this.barStatus.Location = new System.Drawing.Point(0, 543);
            this.barStatus.Name = "barStatus";
            this.barStatus.Size = new System.Drawing.Size(820, 19);
            this.barStatus.Stretch = true;
            this.barStatus.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barStatus.TabIndex = 1;
            this.barStatus.TabStop = false;
            this.barStatus.Text = "bar1";
            // 
            // labelItemUser
            //
            this.labelItemUser.ForeColor = System.Drawing.Color.Black;
            this.labelItemUser.Name = "labelItemUser";
            this.labelItemUser.Text = "User";
            // 
            // progressBarItem1
            // 
            this.progressBarItem1.BackStyle.Class = "";
            this.progressBarItem1.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarItem1.ChunkGradientAngle = 0F;
            this.progressBarItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.progressBarItem1.Name = "progressBarItem1";
            this.progressBarItem1.RecentlyUsed = false;
            this.progressBarItem1.Visible = false;
            this.progressBarItem1.Width = 100;
            // 
            // labelItemStatusDetails
            // 
            this.labelItemStatusDetails.Name = "labelItemStatusDetails";
            // 
            // labelItemLanguage
            //
            this.labelItemLanguage.ForeColor = System.Drawing.Color.Black;
            this.labelItemLanguage.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.labelItemLanguage.Name = "labelItemLanguage";
            this.labelItemLanguage.Text = "Language";
            // 
            // buttonItemFile
            // 
            this.buttonItemFile.Name = "buttonItemFile";
            this.buttonItemFile.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemEnvironments,
            this.buttonItemProtectionMode,
            this.buttonItemLoginMethod,
            this.buttonItemUSB,
            this.buttonItemTakeOffline,
            this.buttonItemExit});
            this.buttonItemFile.Text = "File";
            // 
            // buttonItemEnvironments
            // 
            this.buttonItemEnvironments.Name = "buttonItemEnvironments";
            this.buttonItemEnvironments.Text = "Environments";
            this.buttonItemEnvironments.Click += new System.EventHandler(this.buttonItemEnvironments_Click);
            // 
            // buttonItemProtectionMode
            // 
            this.buttonItemProtectionMode.Name = "buttonItemProtectionMode";
            this.buttonItemProtectionMode.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemWindowsSID,
            this.buttonItemPassword,
            this.buttonItemStandard});
            this.buttonItemProtectionMode.Text = "Protection Mode";
            // 
            // buttonItemWindowsSID
            // 
            this.buttonItemWindowsSID.Name = "buttonItemWindowsSID";
            this.buttonItemWindowsSID.Text = "Windows SID";
            this.buttonItemWindowsSID.Click += new System.EventHandler(this.buttonItemWindowsSID_Click);
            // 
            // buttonItemPassword
            // 
            this.buttonItemPassword.Name = "buttonItemPassword";
            this.buttonItemPassword.Text = "Password";
            this.buttonItemPassword.Click += new System.EventHandler(this.buttonItemPassword_Click);
            // 
            // buttonItemStandard
            // 
            this.buttonItemStandard.Name = "buttonItemStandard";
            this.buttonItemStandard.Text = "Standard";
            this.buttonItemStandard.Click += new System.EventHandler(this.buttonItemStandard_Click);
            // 
            // buttonItemLoginMethod
            // 
            this.buttonItemLoginMethod.Name = "buttonItemLoginMethod";
            this.buttonItemLoginMethod.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemLoginWindowsAccount,
            this.buttonItemLoginUsernamePwd});
            this.buttonItemLoginMethod.Text = "Login Method";
            //
            // buttonItemLoginWindowsAccount
            //
            this.buttonItemLoginWindowsAccount.Name = "buttonItemLoginWindowsAccount";
            this.buttonItemLoginWindowsAccount.Text = "Windows Account";
            this.buttonItemLoginWindowsAccount.Click += new System.EventHandler(this.buttonItemLoginWindowsAccount_Click);
            //
            // buttonItemLoginUsernamePwd
            //
            this.buttonItemLoginUsernamePwd.Name = "buttonItemLoginUsernamePwd";
            this.buttonItemLoginUsernamePwd.Text = "Username / Password";
            this.buttonItemLoginUsernamePwd.Click += new System.EventHandler(this.buttonItemLoginUsernamePwd_Click);
            //
            // buttonItemUSB
            //
            this.buttonItemUSB.Name = "buttonItemUSB";
            this.buttonItemUSB.Text = "USB";
            this.buttonItemUSB.Click += new System.EventHandler(this.buttonItemUSB_Click);
            // 
            // buttonItemTakeOffline
            // 
            this.buttonItemTakeOffline.AutoCheckOnClick = true;
            this.buttonItemTakeOffline.BeginGroup = true;
            this.buttonItemTakeOffline.Name = "buttonItemTakeOffline";
            this.buttonItemTakeOffline.Text = "&Offline";
            this.buttonItemTakeOffline.Visible = false;
            this.buttonItemTakeOffline.Click += new System.EventHandler(this.buttonItemTakeOffline_Click);
            // 
            // buttonItemExit
            // 
            this.buttonItemExit.BeginGroup = true;
            this.buttonItemExit.Name = "buttonItemExit";
            this.buttonItemExit.Text = "Exit";
            this.buttonItemExit.Click += new System.EventHandler(this.buttonItemExit_Click);
            // 
            // buttonItemObject
            // 
            this.buttonItemObject.Name = "buttonItemObject";
            this.buttonItemObject.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemNew,
            this.buttonItemSave,
            this.buttonItemRename,
            this.buttonItemDelete,
            this.buttonItemCut,
            this.buttonItemCopy,
            this.buttonItemPaste,
            this.buttonItemLock,
            this.buttonItemImport,
            this.buttonItemExport,
            this.buttonItemPrint,
            this.buttonItemHistory,
            this.buttonItemRefresh,
            this.buttonItemFind,
            this.buttonItemProperties});
            this.buttonItemObject.Text = "Object";
            // 
            // buttonItemNew
            // 
            this.buttonItemNew.Name = "buttonItemNew";
            this.buttonItemNew.Text = "New";
            // 
            // buttonItemSave
            // 
            this.buttonItemSave.BeginGroup = true;
            this.buttonItemSave.Name = "buttonItemSave";
            this.buttonItemSave.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlS);
            this.buttonItemSave.Text = "Save";
            this.buttonItemSave.Click += new System.EventHandler(this.buttonItemSave_Click);
            // 
            // buttonItemRename
            // 
            this.buttonItemRename.Name = "buttonItemRename";
            this.buttonItemRename.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F2);
            this.buttonItemRename.Text = "Rename";
            this.buttonItemRename.Click += new System.EventHandler(this.buttonItemRename_Click);
            // 
            // buttonItemDelete
            // 
            this.buttonItemDelete.Name = "buttonItemDelete";
            this.buttonItemDelete.Text = "Delete";
            this.buttonItemDelete.Click += new System.EventHandler(this.buttonItemDelete_Click);
            // 
            // buttonItemCut
            // 
            this.buttonItemCut.BeginGroup = true;
            this.buttonItemCut.Name = "buttonItemCut";
            this.buttonItemCut.Text = "Cut";
            this.buttonItemCut.Click += new System.EventHandler(this.buttonItemCut_Click);
            // 
            // buttonItemCopy
            // 
            this.buttonItemCopy.Name = "buttonItemCopy";
            this.buttonItemCopy.Text = "Copy";
            this.buttonItemCopy.Click += new System.EventHandler(this.buttonItemCopy_Click);
            // 
            // buttonItemPaste
            // 
            this.buttonItemPaste.Name = "buttonItemPaste";
            this.buttonItemPaste.Text = "Paste";
            this.buttonItemPaste.Click += new System.EventHandler(this.buttonItemPaste_Click);
            // 
            // buttonItemLock
            // 
            this.buttonItemLock.BeginGroup = true;
            this.buttonItemLock.Name = "buttonItemLock";
            this.buttonItemLock.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F8);
            this.buttonItemLock.Text = "Lock";
            this.buttonItemLock.Click += new System.EventHandler(this.buttonItemLock_Click);
            // 
            // buttonItemImport
            // 
            this.buttonItemImport.BeginGroup = true;
            this.buttonItemImport.Name = "buttonItemImport";
            this.buttonItemImport.Text = "Import";
            this.buttonItemImport.Click += new System.EventHandler(this.buttonItemImport_Click);
            // 
            // buttonItemExport
            // 
            this.buttonItemExport.Name = "buttonItemExport";
            this.buttonItemExport.Text = "Export";
            this.buttonItemExport.Click += new System.EventHandler(this.buttonItemExport_Click);
            // 
            // buttonItemPrint
            // 
            this.buttonItemPrint.Name = "buttonItemPrint";
            this.buttonItemPrint.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlP);
            this.buttonItemPrint.Text = "Print";
            this.buttonItemPrint.Click += new System.EventHandler(this.buttonItemPrint_Click);
            // 
            // buttonItemHistory
            // 
            this.buttonItemHistory.BeginGroup = true;
            this.buttonItemHistory.Name = "buttonItemHistory";
            this.buttonItemHistory.Text = "History";
            this.buttonItemHistory.Click += new System.EventHandler(this.buttonItemHistory_Click);
            // 
            // buttonItemRefresh
            // 
            this.buttonItemRefresh.BeginGroup = true;
            this.buttonItemRefresh.Name = "buttonItemRefresh";
            this.buttonItemRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF5);
            this.buttonItemRefresh.Text = "Refresh";
            this.buttonItemRefresh.Click += new System.EventHandler(this.buttonItemRefresh_Click);
            // 
            // buttonItemFind
            // 
            this.buttonItemFind.Name = "buttonItemFind";
            this.buttonItemFind.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF);
            this.buttonItemFind.Text = "Find";
            this.buttonItemFind.Click += new System.EventHandler(this.buttonItemFind_Click);
            // 
            // buttonItemProperties
            // 
            this.buttonItemProperties.BeginGroup = true;
            this.buttonItemProperties.Name = "buttonItemProperties";
            this.buttonItemProperties.Text = "Properties";
            this.buttonItemProperties.Click += new System.EventHandler(this.buttonItemProperties_Click);
            // 
            // buttonItemTopics
            // 
            this.buttonItemTopics.Name = "buttonItemTopics";
            this.buttonItemTopics.Text = "Topics";
            // 
            // buttonItemAdministration
            // 
            this.buttonItemAdministration.Name = "buttonItemAdministration";
            this.buttonItemAdministration.Text = "Administration";
            // 
            // buttonItemView
            // 
            this.buttonItemView.Name = "buttonItemView";
            this.buttonItemView.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemLanguage,
            this.buttonItemIconSize,
            this.buttonItemExpertMode,
            this.buttonItemResetSettings,
            this.buttonItemRefreshView});
            this.buttonItemView.Text = "View";
            // 
            // buttonItemLanguage
            // 
            this.buttonItemLanguage.Name = "buttonItemLanguage";
            this.buttonItemLanguage.Text = "Language";
            // 
            // buttonItemIconSize
            // 
            this.buttonItemIconSize.Name = "buttonItemIconSize";
            this.buttonItemIconSize.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem16x16,
            this.buttonItem24x24});
            this.buttonItemIconSize.Text = "Icon Size";
            // 
            // buttonItem16x16
            // 
            this.buttonItem16x16.Name = "buttonItem16x16";
            this.buttonItem16x16.Text = "16 x 16";
            this.buttonItem16x16.Click += new System.EventHandler(this.buttonItem16x16_Click);
            // 
            // buttonItem24x24
            // 
            this.buttonItem24x24.Name = "buttonItem24x24";
            this.buttonItem24x24.Text = "24 x 24";
            this.buttonItem24x24.Click += new System.EventHandler(this.buttonItem24x24_Click);
            // 
            // buttonItemExpertMode
            // 
            this.buttonItemExpertMode.AutoCheckOnClick = true;
            this.buttonItemExpertMode.BeginGroup = true;
            this.buttonItemExpertMode.Name = "buttonItemExpertMode";
            this.buttonItemExpertMode.Text = "Expert Mode";
            this.buttonItemExpertMode.Click += new System.EventHandler(this.buttonItemExpertMode_Click);
            // 
            // buttonItemResetSettings
            // 
            this.buttonItemResetSettings.BeginGroup = true;
            this.buttonItemResetSettings.Name = "buttonItemResetSettings";
            this.buttonItemResetSettings.Text = "Reset Settings";
            this.buttonItemResetSettings.Click += new System.EventHandler(this.buttonItemResetSettings_Click);
            // 
            // buttonItemRefreshView
            // 
            this.buttonItemRefreshView.BeginGroup = true;
            this.buttonItemRefreshView.Name = "buttonItemRefreshView";
            this.buttonItemRefreshView.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.buttonItemRefreshView.Text = "Refresh";
            this.buttonItemRefreshView.Click += new System.EventHandler(this.buttonItemRefreshView_Click);
            // 
            // buttonItemTools
            // 
            this.buttonItemTools.Name = "buttonItemTools";
            this.buttonItemTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemLogs,
            this.buttonItemCustomModules,
            this.buttonItemOverviewLock,
            this.buttonItemPermissions,
            this.buttonItemUserAccounts,
            this.buttonItemOptions});
            this.buttonItemTools.Text = "Tools";
            // 
            // buttonItemLogs
            // 
            this.buttonItemLogs.Name = "buttonItemLogs";
            this.buttonItemLogs.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemErrorLog,
            this.buttonItemChangeLog,
            this.buttonItemSecurityLog});
            this.buttonItemLogs.Text = "Logs";
            // 
            // buttonItemErrorLog
            // 
            this.buttonItemErrorLog.Name = "buttonItemErrorLog";
            this.buttonItemErrorLog.Text = "Error Log";
            this.buttonItemErrorLog.Click += new System.EventHandler(this.buttonItemErrorLog_Click);
            // 
            // buttonItemChangeLog
            // 
            this.buttonItemChangeLog.Name = "buttonItemChangeLog";
            this.buttonItemChangeLog.Text = "Change Log";
            this.buttonItemChangeLog.Click += new System.EventHandler(this.buttonItemChangeLog_Click);
            // 
            // buttonItemSecurityLog
            // 
            this.buttonItemSecurityLog.Name = "buttonItemSecurityLog";
            this.buttonItemSecurityLog.Text = "Security Log";
            this.buttonItemSecurityLog.Click += new System.EventHandler(this.buttonItemSecurityLog_Click);
            // 
            // buttonItemCustomModules
            // 
            this.buttonItemCustomModules.Name = "buttonItemCustomModules";
            this.buttonItemCustomModules.Text = "Custom Modules";
            this.buttonItemCustomModules.Click += new System.EventHandler(this.buttonItemCustomModules_Click);
            // 
            // buttonItemOverviewLock
            // 
            this.buttonItemOverviewLock.BeginGroup = true;
            this.buttonItemOverviewLock.Name = "buttonItemOverviewLock";
            this.buttonItemOverviewLock.Text = "Overview Lock";
            this.buttonItemOverviewLock.Click += new System.EventHandler(this.buttonItemOverviewLock_Click);
            // 
            // buttonItemPermissions
            // 
            this.buttonItemPermissions.BeginGroup = true;
            this.buttonItemPermissions.Name = "buttonItemPermissions";
            this.buttonItemPermissions.Text = "Permissions";
            this.buttonItemPermissions.Click += new System.EventHandler(this.buttonItemPermissions_Click);
            // 
            // buttonItemUserAccounts
            // 
            this.buttonItemUserAccounts.Name = "buttonItemUserAccounts";
            this.buttonItemUserAccounts.Text = "User accounts";
            this.buttonItemUserAccounts.Click += new System.EventHandler(this.buttonItemUserAccounts_Click);
            // 
            // buttonItemOptions
            // 
            this.buttonItemOptions.Name = "buttonItemOptions";
            this.buttonItemOptions.Text = "Options";
            this.buttonItemOptions.Click += new System.EventHandler(this.buttonItemOptions_Click);
            // 
            // buttonItemHelp
            // 
            this.buttonItemHelp.Name = "buttonItemHelp";
            this.buttonItemHelp.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemHelpHelp,
            this.buttonItemContents,
            this.buttonItemIndex,
            this.buttonItemSearch,
            this.buttonItemReleaseNotes,
            this.buttonItemNewsAndUpdates,
            this.buttonItemOrderLicense,
            this.buttonItemTellAFriend,
            this.buttonItemSupport,
            this.buttonItemInfoAbout});
            this.buttonItemHelp.Text = "?";
            // 
            // buttonItemHelpHelp
            // 
            this.buttonItemHelpHelp.Name = "buttonItemHelpHelp";
            this.buttonItemHelpHelp.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.buttonItemHelpHelp.Text = "Help";
            this.buttonItemHelpHelp.Click += new System.EventHandler(this.buttonItemHelpHelp_Click);
            // 
            // buttonItemContents
            // 
            this.buttonItemContents.BeginGroup = true;
            this.buttonItemContents.Name = "buttonItemContents";
            this.buttonItemContents.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftF1);
            this.buttonItemContents.Text = "Contents";
            this.buttonItemContents.Click += new System.EventHandler(this.buttonItemContents_Click);
            // 
            // buttonItemIndex
            // 
            this.buttonItemIndex.Name = "buttonItemIndex";
            this.buttonItemIndex.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftF2);
            this.buttonItemIndex.Text = "Index";
            this.buttonItemIndex.Click += new System.EventHandler(this.buttonItemIndex_Click);
            // 
            // buttonItemSearch
            // 
            this.buttonItemSearch.Name = "buttonItemSearch";
            this.buttonItemSearch.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftF3);
            this.buttonItemSearch.Text = "Search";
            this.buttonItemSearch.Click += new System.EventHandler(this.buttonItemSearch_Click);
            // 
            // buttonItemReleaseNotes
            // 
            this.buttonItemReleaseNotes.BeginGroup = true;
            this.buttonItemReleaseNotes.Name = "buttonItemReleaseNotes";
            this.buttonItemReleaseNotes.Text = "Release Notes";
            this.buttonItemReleaseNotes.Click += new System.EventHandler(this.buttonItemReleaseNotes_Click);
            // 
            // buttonItemNewsAndUpdates
            // 
            this.buttonItemNewsAndUpdates.Name = "buttonItemNewsAndUpdates";
            this.buttonItemNewsAndUpdates.Text = "News and Updates";
            this.buttonItemNewsAndUpdates.Click += new System.EventHandler(this.buttonItemNewsAndUpdates_Click);
            // 
            // buttonItemOrderLicense
            // 
            this.buttonItemOrderLicense.Name = "buttonItemOrderLicense";
            this.buttonItemOrderLicense.Text = "Order License";
            this.buttonItemOrderLicense.Click += new System.EventHandler(this.buttonItemOrderLicense_Click);
            // 
            // buttonItemTellAFriend
            // 
            this.buttonItemTellAFriend.Name = "buttonItemTellAFriend";
            this.buttonItemTellAFriend.Text = "Tell a Friend";
            this.buttonItemTellAFriend.Click += new System.EventHandler(this.buttonItemTellAFriend_Click);
            // 
            // buttonItemSupport
            // 
            this.buttonItemSupport.Name = "buttonItemSupport";
            this.buttonItemSupport.Text = "Su&pport";
            this.buttonItemSupport.Click += new System.EventHandler(this.buttonItemSupport_Click);
            // 
            // buttonItemInfoAbout
            // 
            this.buttonItemInfoAbout.BeginGroup = true;
            this.buttonItemInfoAbout.Name = "buttonItemInfoAbout";
            this.buttonItemInfoAbout.Text = "Info About";
            this.buttonItemInfoAbout.Click += new System.EventHandler(this.buttonItemInfoAbout_Click);
            // 
            // toolbarNew
            // 
            this.toolbarNew.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.toolbarNew.Name = "toolbarNew";
            this.toolbarNew.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1});
            this.toolbarNew.Text = "New";
            this.toolbarNew.Click += new System.EventHandler(this.toolbarNew_Click);
            // 
            // buttonItem1
            // 
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Text = "New Item";
            // 
            // toolbarSave
            // 
            this.toolbarSave.Name = "toolbarSave";
            this.toolbarSave.Text = "S";
            this.toolbarSave.Click += new System.EventHandler(this.toolbarSave_Click);
            // 
            // toolbarDelete
            // 
            this.toolbarDelete.Name = "toolbarDelete";
            this.toolbarDelete.Text = "D";
            this.toolbarDelete.Click += new System.EventHandler(this.toolbarDelete_Click);
            // 
            // toolbarLock
            // 
            this.toolbarLock.BeginGroup = true;
            this.toolbarLock.Name = "toolbarLock";
            this.toolbarLock.Text = "L";
            this.toolbarLock.Click += new System.EventHandler(this.toolbarLock_Click);
            // 
            // toolbarFind
            // 
            this.toolbarFind.BeginGroup = true;
            this.toolbarFind.Name = "toolbarFind";
            this.toolbarFind.Text = "F";
            this.toolbarFind.Click += new System.EventHandler(this.toolbarFind_Click);
            // 
            // toolbarRefreshView
            // 
            this.toolbarRefreshView.Name = "toolbarRefreshView";
            this.toolbarRefreshView.Text = "R";
            this.toolbarRefreshView.Click += new System.EventHandler(this.toolbarRefreshView_Click);
            // 
            // toolbarRefreshObject
            // 
            this.toolbarRefreshObject.Name = "toolbarRefreshObject";
            this.toolbarRefreshObject.Text = "R";
            this.toolbarRefreshObject.Click += new System.EventHandler(this.toolbarRefreshObject_Click);
            // 
            // toolbarImport
            // 
            this.toolbarImport.BeginGroup = true;
            this.toolbarImport.Name = "toolbarImport";
            this.toolbarImport.Text = "I";
            this.toolbarImport.Click += new System.EventHandler(this.toolbarImport_Click);
            // 
            // toolbarExport
            // 
            this.toolbarExport.Name = "toolbarExport";
            this.toolbarExport.Text = "E";
            this.toolbarExport.Click += new System.EventHandler(this.toolbarExport_Click);
            // 
            // toolbarPrint
            // 
            this.toolbarPrint.Name = "toolbarPrint";
            this.toolbarPrint.Text = "P";
            this.toolbarPrint.Click += new System.EventHandler(this.toolbarPrint_Click);
            // 
            // toolbarExpertMode
            // 
            this.toolbarExpertMode.BeginGroup = true;
            this.toolbarExpertMode.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.toolbarExpertMode.Name = "toolbarExpertMode";
            this.toolbarExpertMode.Text = "EM";
            this.toolbarExpertMode.Click += new System.EventHandler(this.toolbarExpertMode_Click);
            // 
            // toolbarNewsAndUpdates
            // 
            this.toolbarNewsAndUpdates.BeginGroup = true;
            this.toolbarNewsAndUpdates.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.toolbarNewsAndUpdates.Name = "toolbarNewsAndUpdates";
            this.toolbarNewsAndUpdates.Text = "News and Updates";
            this.toolbarNewsAndUpdates.Click += new System.EventHandler(this.toolbarNewsAndUpdates_Click);
            // 
            // toolbarHelp
            // 
            this.toolbarHelp.Name = "toolbarHelp";
            this.toolbarHelp.Text = "H";
            this.toolbarHelp.Click += new System.EventHandler(this.toolbarHelp_Click);
            // 
            // dotNetBarManager1
            // 
            this.dotNetBarManager1.AllowUserBarCustomize = false;
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            this.dotNetBarManager1.BottomDockSite = this.dockSite4;
            this.dotNetBarManager1.EnableFullSizeDock = false;
            this.dotNetBarManager1.LeftDockSite = this.dockSite1;
            this.dotNetBarManager1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.dotNetBarManager1.ParentForm = this;
            this.dotNetBarManager1.RightDockSite = this.dockSite2;
            this.dotNetBarManager1.ShowCustomizeContextMenu = false;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
            this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
            this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite7;
            this.dotNetBarManager1.TopDockSite = this.dockSite3;
            // 
            // dockSite4
            // 
            this.dockSite4.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite4.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite4.Location = new System.Drawing.Point(0, 562);
            this.dockSite4.Name = "dockSite4";
            this.dockSite4.Size = new System.Drawing.Size(820, 0);
            this.dockSite4.TabIndex = 12;
            this.dockSite4.TabStop = false;
            // 
            // dockSite1
            // 
            this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite1.Location = new System.Drawing.Point(0, 50);
            this.dockSite1.Name = "dockSite1";
            this.dockSite1.Size = new System.Drawing.Size(0, 493);
            this.dockSite1.TabIndex = 9;
            this.dockSite1.TabStop = false;
            // 
            // dockSite2
            // 
            this.dockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite2.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite2.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite2.Location = new System.Drawing.Point(820, 50);
            this.dockSite2.Name = "dockSite2";
            this.dockSite2.Size = new System.Drawing.Size(0, 493);
            this.dockSite2.TabIndex = 10;
            this.dockSite2.TabStop = false;
            // 
            // dockSite8
            // 
            this.dockSite8.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite8.Location = new System.Drawing.Point(0, 562);
            this.dockSite8.Name = "dockSite8";
            this.dockSite8.Size = new System.Drawing.Size(820, 0);
            this.dockSite8.TabIndex = 16;
            this.dockSite8.TabStop = false;
            // 
            // dockSite5
            // 
            this.dockSite5.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite5.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite5.Location = new System.Drawing.Point(0, 50);
            this.dockSite5.Name = "dockSite5";
            this.dockSite5.Size = new System.Drawing.Size(0, 512);
            this.dockSite5.TabIndex = 13;
            this.dockSite5.TabStop = false;
            // 
            // dockSite6
            // 
            this.dockSite6.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite6.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite6.Location = new System.Drawing.Point(820, 50);
            this.dockSite6.Name = "dockSite6";
            this.dockSite6.Size = new System.Drawing.Size(0, 512);
            this.dockSite6.TabIndex = 14;
            this.dockSite6.TabStop = false;
            // 
            // dockSite7
            // 
            this.dockSite7.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite7.Controls.Add(this.barMenu);
            this.dockSite7.Controls.Add(this.barToolbar);
            this.dockSite7.Controls.Add(this.barAdminToolbar);
            this.dockSite7.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite7.Location = new System.Drawing.Point(0, 0);
            this.dockSite7.Name = "dockSite7";
            this.dockSite7.Size = new System.Drawing.Size(820, 50);
            this.dockSite7.TabIndex = 15;
            this.dockSite7.TabStop = false;
            // 
            // barMenu
            // 
            this.barMenu.AccessibleDescription = "DotNetBar Bar (barMenu)";
            this.barMenu.AccessibleName = "DotNetBar Bar";
            this.barMenu.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
            this.barMenu.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.barMenu.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.VerticalIcon;
            this.barMenu.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemFile,
            this.buttonItemObject,
            this.buttonItemTopics,
            this.buttonItemAdministration,
            this.buttonItemView,
            this.buttonItemTools,
            this.buttonItemHelp});
            this.barMenu.Location = new System.Drawing.Point(0, 0);
            this.barMenu.MenuBar = true;
            this.barMenu.Name = "barMenu";
            this.barMenu.Size = new System.Drawing.Size(319, 24);
            this.barMenu.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barMenu.TabIndex = 1;
            this.barMenu.TabStop = false;
            this.barMenu.Text = "Menu";
            // 
            // barToolbar
            // 
            this.barToolbar.AccessibleDescription = "DotNetBar Bar (barToolbar)";
            this.barToolbar.AccessibleName = "DotNetBar Bar";
            this.barToolbar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.barToolbar.DockLine = 1;
            this.barToolbar.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.barToolbar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.VerticalIcon;
            this.barToolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.toolbarNew,
            this.toolbarSave,
            this.toolbarDelete,
            this.toolbarLock,
            this.toolbarFind,
            this.toolbarRefreshView,
            this.toolbarRefreshObject,
            this.toolbarImport,
            this.toolbarExport,
            this.toolbarPrint,
            this.toolbarExpertMode,
            this.buttonItemOffline,
            this.toolbarNewsAndUpdates,
            this.toolbarHelp,
            this.customizeItemToolbar});
            this.barToolbar.Location = new System.Drawing.Point(0, 25);
            this.barToolbar.Name = "barToolbar";
            this.barToolbar.Size = new System.Drawing.Size(367, 25);
            this.barToolbar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barToolbar.TabIndex = 0;
            this.barToolbar.TabStop = false;
            this.barToolbar.Text = "Toolbar";
            // 
            // buttonItemOffline
            // 
            this.buttonItemOffline.AutoCheckOnClick = true;
            this.buttonItemOffline.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemOffline.BeginGroup = true;
            this.buttonItemOffline.Name = "buttonItemOffline";
            this.buttonItemOffline.Text = "Off";
            this.buttonItemOffline.Visible = false;
            this.buttonItemOffline.Click += new System.EventHandler(this.buttonItemOffline_Click);
            // 
            // customizeItemToolbar
            // 
            this.customizeItemToolbar.CustomizeItemVisible = false;
            this.customizeItemToolbar.Name = "customizeItemToolbar";
            this.customizeItemToolbar.Text = "&Add or Remove Buttons";
            this.customizeItemToolbar.Tooltip = "Bar Options";
            // 
            // barAdminToolbar
            // 
            this.barAdminToolbar.AccessibleDescription = "DotNetBar Bar (barAdminToolbar)";
            this.barAdminToolbar.AccessibleName = "DotNetBar Bar";
            this.barAdminToolbar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.barAdminToolbar.DockLine = 1;
            this.barAdminToolbar.DockOffset = 341;
            this.barAdminToolbar.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.barAdminToolbar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.VerticalIcon;
            this.barAdminToolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.customizeItemAdminToolbar});
            this.barAdminToolbar.Location = new System.Drawing.Point(369, 25);
            this.barAdminToolbar.Name = "barAdminToolbar";
            this.barAdminToolbar.Size = new System.Drawing.Size(23, 25);
            this.barAdminToolbar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barAdminToolbar.TabIndex = 2;
            this.barAdminToolbar.TabStop = false;
            this.barAdminToolbar.Text = "Admin Toolbar";
            // 
            // customizeItemAdminToolbar
            // 
            this.customizeItemAdminToolbar.CustomizeItemVisible = false;
            this.customizeItemAdminToolbar.Name = "customizeItemAdminToolbar";
            this.customizeItemAdminToolbar.Text = "&Add or Remove Buttons";
            this.customizeItemAdminToolbar.Tooltip = "Bar Options";
            // 
            // dockSite3
            // 
            this.dockSite3.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite3.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite3.Location = new System.Drawing.Point(0, 50);
            this.dockSite3.Name = "dockSite3";
            this.dockSite3.Size = new System.Drawing.Size(820, 0);
            this.dockSite3.TabIndex = 11;
            this.dockSite3.TabStop = false;
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2010Blue;
            // 
            // Desktop
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(820, 562);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite1);
            this.Controls.Add(this.panelAll);
            this.Controls.Add(this.barStatus);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSite4);
            this.Controls.Add(this.dockSite5);
            this.Controls.Add(this.dockSite6);
            this.Controls.Add(this.dockSite7);
            this.Controls.Add(this.dockSite8);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "Desktop";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.Desktop_Load);
            this.panelAll.ResumeLayout(false);
            this.dockContainer1.ResumeLayout(false);
            this.dockableWindowNavigation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barStatus)).EndInit();
            this.dockSite7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barToolbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAdminToolbar)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
