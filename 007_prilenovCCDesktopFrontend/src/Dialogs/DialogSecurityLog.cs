/*
 * Shows the security log in a read-only grid with menu and toolbar commands to filter, refresh,
 * delete all, print and export entries. The constructor builds the controls, then LoadResources
 * localizes captions and fills the two lookup lists, which FillFilterComboBox afterwards hands to
 * the search control, so that order matters. LoadData is the one path that reads rows. It chooses
 * between connected users and the log query from the connected-users toggle, and applies the
 * search filter only while panelSearch is visible. ExecuteFind keeps the two filter buttons and
 * that panel in step, and ExecuteDeleteAll reads the same panel state to decide which rows to
 * remove.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Data;

using prileno.CommonLib.Helper;
using prileno.vCCAPI;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.TabPage;
using prileno.vCCAPI.Helper;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.User;
using prileno.vCCDesktopFrontend.Controls;

namespace prileno.vCCDesktopFrontend.Dialogs
{
    /// <summary>
    /// Everything is loaded in the constructor, so a new instance already holds data when it is
    /// shown; the bound items are SecurityLogItem objects.
    /// </summary>
    public class DialogSecurityLog : Form
    {
        #region Private Members

        private IContainer components;
        private ImageList imageListLogs;
        private MenuItem menuItemHelp1;
        private Button buttonCancel;
        private DataGridViewX dataGridViewX1;
        private PanelEx panelSearch;
        private Bar bar2;
        private ButtonItem buttonItemDeleteAll2;
        private ButtonItem buttonItemFilter2;
        private ButtonItem buttonItemRefresh2;
        private ButtonItem buttonItemPrint2;
        private ButtonItem buttonItemExport2;
        private ButtonItem buttonItemClose2;
        private ButtonItem buttonItemHelpHelp2;
        private Bar bar1;
        private ButtonItem buttonItemFile;
        private ButtonItem buttonItemClose;
        private ButtonItem buttonItemLog;
        private ButtonItem buttonItemDeleteAll;
        private ButtonItem buttonItemDelete;
        private ButtonItem buttonItemExport;
        private ButtonItem buttonItemPrint;
        private ButtonItem buttonItemFilter;
        private ButtonItem buttonItemRefresh;
        private ButtonItem buttonItemHelp;
        private ButtonItem buttonItemHelpHelp;

        /// <summary>
        /// Toggle button (AutoCheckOnClick) whose Checked state makes LoadData fetch connected
        /// users instead of the filtered security log.
        /// </summary>
        private ButtonItem buttonItemConnectedUsers;

        private DataGridViewTextBoxColumn Id;
        private DataGridViewTextBoxColumn Username;
        private DataGridViewTextBoxColumn Computername;
        /// <summary>
        /// Combo column that shows the localized text from actionList for the integer in the bound
        /// ActionType property, matched by Id.
        /// </summary>
        private DataGridViewComboBoxExColumn ActionType;
        /// <summary>
        /// Bound to the Successfull2 property and shown with successfulList texts, while the hidden
        /// Status2 column below is bound to Successfull.
        /// </summary>
        private DataGridViewComboBoxExColumn Successfull;
        private DataGridViewTextBoxColumn Status2;
        private DataGridViewTextBoxColumn InsertDate;

        /// <summary>
        /// Search control created in the constructor rather than the designer code and docked into
        /// panelSearch; its FilterText feeds LoadData and ExecuteDeleteAll.
        /// </summary>
        private FindInFlexGridControl findInFlexGrid;

        /// <summary>
        /// Two entries: Id 1 for true and Id 0 for false, since Convert.ToInt32(true) is 1; shared
        /// by the status column and the filter list.
        /// </summary>
        List<ListOfValues> successfulList;
        /// <summary>
        /// One entry per SecurityLogActions member with localized text, shared by the action column
        /// and the filter list.
        /// </summary>
        List<ListOfValues> actionList;

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The components container owns imageListLogs, so disposing it releases the image list
        /// before the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid's columns take their values from the bound items' properties named in
        /// DataPropertyName. WinForms docks controls in reverse order of addition, so bar1 ends at
        /// the very top, then bar2, then panelSearch, and the grid fills the remainder.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageListLogs = new System.Windows.Forms.ImageList(this.components);
            this.menuItemHelp1 = new System.Windows.Forms.MenuItem();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.dataGridViewX1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Username = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Computername = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionType = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.Successfull = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.Status2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InsertDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelSearch = new DevComponents.DotNetBar.PanelEx();
            this.bar2 = new DevComponents.DotNetBar.Bar();
            this.buttonItemDeleteAll2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemFilter2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemRefresh2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPrint2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemExport2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemConnectedUsers = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemClose2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemHelpHelp2 = new DevComponents.DotNetBar.ButtonItem();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonItemFile = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemClose = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemLog = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDeleteAll = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDelete = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemExport = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPrint = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemFilter = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemHelp = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemHelpHelp = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListLogs
            // 
            this.imageListLogs.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListLogs.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListLogs.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // menuItemHelp1
            // 
            this.menuItemHelp1.Index = -1;
            this.menuItemHelp1.Text = "";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(621, 232);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // dataGridViewX1
            // 
            this.dataGridViewX1.AllowUserToAddRows = false;
            this.dataGridViewX1.AllowUserToDeleteRows = false;
            this.dataGridViewX1.AllowUserToOrderColumns = true;
            this.dataGridViewX1.AllowUserToResizeRows = false;
            this.dataGridViewX1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewX1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.Username,
            this.Computername,
            this.ActionType,
            this.Successfull,
            this.Status2,
            this.InsertDate});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewX1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewX1.HighlightSelectedColumnHeaders = false;
            this.dataGridViewX1.Location = new System.Drawing.Point(0, 89);
            this.dataGridViewX1.MultiSelect = false;
            this.dataGridViewX1.Name = "dataGridViewX1";
            this.dataGridViewX1.ReadOnly = true;
            this.dataGridViewX1.RowHeadersWidth = 20;
            this.dataGridViewX1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewX1.Size = new System.Drawing.Size(792, 440);
            this.dataGridViewX1.TabIndex = 29;
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Width = 40;
            // 
            // Username
            // 
            this.Username.DataPropertyName = "Username";
            this.Username.HeaderText = "Username";
            this.Username.Name = "Username";
            this.Username.ReadOnly = true;
            this.Username.Width = 180;
            // 
            // Computername
            // 
            this.Computername.DataPropertyName = "Computername";
            this.Computername.HeaderText = "Computer";
            this.Computername.Name = "Computername";
            this.Computername.ReadOnly = true;
            this.Computername.Width = 120;
            // 
            // ActionType
            // 
            this.ActionType.DataPropertyName = "ActionType";
            this.ActionType.DisplayMember = "Text";
            this.ActionType.DropDownHeight = 106;
            this.ActionType.DropDownWidth = 121;
            this.ActionType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ActionType.HeaderText = "ActionType";
            this.ActionType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ActionType.IntegralHeight = false;
            this.ActionType.ItemHeight = 15;
            this.ActionType.Name = "ActionType";
            this.ActionType.ReadOnly = true;
            this.ActionType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ActionType.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ActionType.ValueMember = "Id";
            this.ActionType.Width = 120;
            // 
            // Successfull
            // 
            this.Successfull.DataPropertyName = "Successfull2";
            this.Successfull.DisplayMember = "Text";
            this.Successfull.DropDownHeight = 106;
            this.Successfull.DropDownWidth = 121;
            this.Successfull.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Successfull.HeaderText = "Status";
            this.Successfull.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Successfull.IntegralHeight = false;
            this.Successfull.ItemHeight = 15;
            this.Successfull.Name = "Successfull";
            this.Successfull.ReadOnly = true;
            this.Successfull.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Successfull.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Successfull.ValueMember = "Id";
            this.Successfull.Width = 120;
            // 
            // Status2
            // 
            this.Status2.DataPropertyName = "Successfull";
            this.Status2.HeaderText = "Status2";
            this.Status2.Name = "Status2";
            this.Status2.ReadOnly = true;
            this.Status2.Visible = false;
            // 
            // InsertDate
            // 
            this.InsertDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.InsertDate.DataPropertyName = "InsertDate";
            this.InsertDate.HeaderText = "InsertDate";
            this.InsertDate.Name = "InsertDate";
            this.InsertDate.ReadOnly = true;
            // 
            // panelSearch
            // 
            this.panelSearch.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelSearch.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSearch.Location = new System.Drawing.Point(0, 49);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Padding = new System.Windows.Forms.Padding(8);
            this.panelSearch.Size = new System.Drawing.Size(792, 40);
            this.panelSearch.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelSearch.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelSearch.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelSearch.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelSearch.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelSearch.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelSearch.Style.GradientAngle = 90;
            this.panelSearch.TabIndex = 26;
            this.panelSearch.Visible = false;
            // 
            // bar2
            // 
            this.bar2.AntiAlias = true;
            this.bar2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDeleteAll2,
            this.buttonItemFilter2,
            this.buttonItemRefresh2,
            this.buttonItemPrint2,
            this.buttonItemExport2,
            this.buttonItemConnectedUsers,
            this.buttonItemClose2,
            this.buttonItemHelpHelp2});
            this.bar2.Location = new System.Drawing.Point(0, 24);
            this.bar2.Name = "bar2";
            this.bar2.Size = new System.Drawing.Size(792, 25);
            this.bar2.Stretch = true;
            this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar2.TabIndex = 27;
            this.bar2.TabStop = false;
            this.bar2.Text = "bar2";
            // 
            // buttonItemDeleteAll2
            // 
            this.buttonItemDeleteAll2.Name = "buttonItemDeleteAll2";
            this.buttonItemDeleteAll2.Click += new System.EventHandler(this.buttonItemDeleteAll2_Click);
            // 
            // buttonItemFilter2
            // 
            this.buttonItemFilter2.AutoCheckOnClick = true;
            this.buttonItemFilter2.BeginGroup = true;
            this.buttonItemFilter2.Name = "buttonItemFilter2";
            this.buttonItemFilter2.Click += new System.EventHandler(this.buttonItemFilter2_Click);
            // 
            // buttonItemRefresh2
            // 
            this.buttonItemRefresh2.Name = "buttonItemRefresh2";
            this.buttonItemRefresh2.Click += new System.EventHandler(this.buttonItemRefresh2_Click);
            // 
            // buttonItemPrint2
            // 
            this.buttonItemPrint2.BeginGroup = true;
            this.buttonItemPrint2.Name = "buttonItemPrint2";
            this.buttonItemPrint2.Click += new System.EventHandler(this.buttonItemPrint2_Click);
            // 
            // buttonItemExport2
            // 
            this.buttonItemExport2.Name = "buttonItemExport2";
            this.buttonItemExport2.Click += new System.EventHandler(this.buttonItemExport2_Click);
            // 
            // buttonItemConnectedUsers
            // 
            this.buttonItemConnectedUsers.AutoCheckOnClick = true;
            this.buttonItemConnectedUsers.BeginGroup = true;
            this.buttonItemConnectedUsers.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemConnectedUsers.Name = "buttonItemConnectedUsers";
            this.buttonItemConnectedUsers.Click += new System.EventHandler(this.buttonItemConnectedUsers_Click);
            // 
            // buttonItemClose2
            // 
            this.buttonItemClose2.BeginGroup = true;
            this.buttonItemClose2.Name = "buttonItemClose2";
            this.buttonItemClose2.Click += new System.EventHandler(this.buttonItemClose2_Click);
            // 
            // buttonItemHelpHelp2
            // 
            this.buttonItemHelpHelp2.BeginGroup = true;
            this.buttonItemHelpHelp2.Name = "buttonItemHelpHelp2";
            this.buttonItemHelpHelp2.Click += new System.EventHandler(this.buttonItemHelpHelp2_Click);
            // 
            // bar1
            // 
            this.bar1.AccessibleDescription = "DotNetBar Bar (bar1)";
            this.bar1.AccessibleName = "DotNetBar Bar";
            this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemFile,
            this.buttonItemLog,
            this.buttonItemHelp});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.MenuBar = true;
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(792, 24);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 28;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // buttonItemFile
            // 
            this.buttonItemFile.Name = "buttonItemFile";
            this.buttonItemFile.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemClose});
            this.buttonItemFile.Text = "File";
            // 
            // buttonItemClose
            // 
            this.buttonItemClose.Name = "buttonItemClose";
            this.buttonItemClose.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltF4);
            this.buttonItemClose.Text = "Close";
            this.buttonItemClose.Click += new System.EventHandler(this.buttonItemClose_Click);
            // 
            // buttonItemLog
            // 
            this.buttonItemLog.Name = "buttonItemLog";
            this.buttonItemLog.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDeleteAll,
            this.buttonItemDelete,
            this.buttonItemExport,
            this.buttonItemPrint,
            this.buttonItemFilter,
            this.buttonItemRefresh});
            this.buttonItemLog.Text = "Log";
            // 
            // buttonItemDeleteAll
            // 
            this.buttonItemDeleteAll.Name = "buttonItemDeleteAll";
            this.buttonItemDeleteAll.Text = "Delete All";
            this.buttonItemDeleteAll.Visible = false;
            this.buttonItemDeleteAll.Click += new System.EventHandler(this.buttonItemDeleteAll_Click);
            // 
            // buttonItemDelete
            // 
            this.buttonItemDelete.Name = "buttonItemDelete";
            this.buttonItemDelete.Text = "Delete";
            this.buttonItemDelete.Click += new System.EventHandler(this.buttonItemDelete_Click);
            // 
            // buttonItemExport
            // 
            this.buttonItemExport.BeginGroup = true;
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
            // buttonItemFilter
            // 
            this.buttonItemFilter.AutoCheckOnClick = true;
            this.buttonItemFilter.Name = "buttonItemFilter";
            this.buttonItemFilter.Text = "Filter";
            this.buttonItemFilter.Click += new System.EventHandler(this.buttonItemFilter_Click);
            // 
            // buttonItemRefresh
            // 
            this.buttonItemRefresh.BeginGroup = true;
            this.buttonItemRefresh.Name = "buttonItemRefresh";
            this.buttonItemRefresh.Text = "Refresh";
            this.buttonItemRefresh.Click += new System.EventHandler(this.buttonItemRefresh_Click);
            // 
            // buttonItemHelp
            // 
            this.buttonItemHelp.Name = "buttonItemHelp";
            this.buttonItemHelp.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemHelpHelp});
            this.buttonItemHelp.Text = "Help";
            // 
            // buttonItemHelpHelp
            // 
            this.buttonItemHelpHelp.Name = "buttonItemHelpHelp";
            this.buttonItemHelpHelp.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.buttonItemHelpHelp.Text = "Help";
            this.buttonItemHelpHelp.Click += new System.EventHandler(this.buttonItemHelpHelp_Click);
            // 
            // DialogSecurityLog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(792, 529);
            this.Controls.Add(this.dataGridViewX1);
            this.Controls.Add(this.panelSearch);
            this.Controls.Add(this.bar2);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.buttonCancel);
            this.DoubleBuffered = true;
            this.Name = "DialogSecurityLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DialogSecurityLog";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Order matters here: the search control must exist before LoadData, and LoadResources
        /// must fill actionList and successfulList before FillFilterComboBox uses them.
        /// </summary>
        public DialogSecurityLog()
        {
            InitializeComponent();

            // The search control's Find button only triggers a reload; LoadData then reads the
            // current FilterText itself.
            this.findInFlexGrid = new FindInFlexGridControl();
            this.findInFlexGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.findInFlexGrid.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            this.panelSearch.Controls.Add(this.findInFlexGrid);

            // Both the title-bar help button and F1 (HelpRequested) open the same help topic.
            base.HelpButtonClicked += new CancelEventHandler(this.DialogSecurityLog_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogSecurityLog_HelpRequested);

            dataGridViewX1.ShowCellToolTips = false;

            // The icon comes from the module's resources, not from the standard image set used for
            // the buttons below.
            this.Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.document_certificate.ico");
            this.LoadResources();

            // LoadData runs before the filter list is filled, which works because panelSearch
            // starts hidden, so the default " WHERE 1=1 " filter is used and FilterText is not
            // read.
            this.LoadData();
            this.FillFilterComboBox();
            this.UpdateUIForFilterButton();

            //Set images
            this.buttonItemRefresh.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Refresh);
            this.buttonItemRefresh2.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Refresh);

            this.buttonItemDeleteAll.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Clear);
            this.buttonItemDelete.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Remove);
            this.buttonItemDeleteAll2.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Clear);

            this.buttonItemPrint.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Print);
            this.buttonItemPrint2.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Print);

            this.buttonItemExport.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Export);
            this.buttonItemExport2.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Export);

            this.buttonItemClose.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Exit);
            this.buttonItemClose2.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Exit);

            this.buttonItemHelpHelp.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Help);
            this.buttonItemHelpHelp2.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Help);

            this.buttonItemFilter.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Find);
            this.buttonItemFilter2.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Find);

            // The connected-users image is loaded from the module rather than from the standard
            // 16-pixel images.
            this.buttonItemConnectedUsers.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.user_monitor.ico");

            //Enable/Disable items...
            buttonItemDeleteAll.Enabled = ((vCCPrincipal)System.Threading.Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.LogAdmin.ToString());
            // The toolbar copy mirrors the menu item, and both follow the LogAdmin check on
            // Thread.CurrentPrincipal, which must be a vCCPrincipal or the cast throws.
            buttonItemDeleteAll2.Enabled = buttonItemDeleteAll.Enabled;
        }

        #endregion

        #region General

        private void DialogSecurityLog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            this.ExecuteHelp();
        }

        /// <summary>
        /// Setting Cancel after opening the topic stops the form's default help-button behaviour
        /// from running as well.
        /// </summary>
        private void DialogSecurityLog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            this.ExecuteHelp();
            if (e != null)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Reloading applies whatever filter the user entered, because the panel is visible when
        /// this button can be clicked.
        /// </summary>
        private void buttonFind_Click(object sender, System.EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Localizes every caption and rebuilds actionList and successfulList; it must finish
        /// before FillFilterComboBox, which reads both lists.
        /// </summary>
        private void LoadResources()
        {
            //Set the caption of the dialog
            this.Text = GetResources.Res("DialogSecurityLog.Title.Text");

            //Toolbar Tool tips
            this.buttonItemRefresh2.Tooltip = GetResources.Res("Toolbar.Refresh.ToolTipText");
            this.buttonItemDeleteAll2.Tooltip = GetResources.Res("Toolbar.DeleteAll.ToolTipText");
            this.buttonItemPrint2.Tooltip = GetResources.Res("Toolbar.Print.ToolTipText");
            this.buttonItemExport2.Tooltip = GetResources.Res("Toolbar.Export.ToolTipText");
            this.buttonItemClose2.Tooltip = GetResources.Res("Toolbar.Close.ToolTipText");
            this.buttonItemHelpHelp2.Tooltip = GetResources.Res("Toolbar.Help.ToolTipText");
            // Gives the filter button the tooltip that matches its current Checked state.
            this.UpdateUIForFilterButton();

            //Menu
            this.buttonItemFile.Text = GetResources.Res("Menu.File.Text");
            this.buttonItemClose.Text = GetResources.Res("Menu.Close.Text");
            this.buttonItemHelp.Text = GetResources.Res("Menu.Help.Text");
            this.buttonItemHelpHelp.Text = GetResources.Res("Menu.HelpHelp.Text");
            this.buttonItemLog.Text = GetResources.Res("Menu.Log.Text");
            this.buttonItemDeleteAll.Text = GetResources.Res("Menu.Delete.Text");
            this.buttonItemRefresh.Text = GetResources.Res("Menu.Refresh.Text");
            this.buttonItemPrint.Text = GetResources.Res("Menu.Print.Text");
            this.buttonItemExport.Text = GetResources.Res("Menu.Export.Text");
            this.buttonItemFilter.Text = GetResources.Res("Menu.Log.Filter.Text");

            this.buttonItemConnectedUsers.Text = GetResources.Res("Toolbar.ConnectedUsers.Text");

            //Grid headers
            this.dataGridViewX1.Columns["Id"].HeaderText = GetResources.Res("DialogLog.FlexGrid.Id.Caption");
            this.dataGridViewX1.Columns["Username"].HeaderText = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.FlexGridUserName);
            this.dataGridViewX1.Columns["ActionType"].HeaderText = GetResources.Res("DialogSecurityLog.FlexGrid.ActionType.Caption");
            this.dataGridViewX1.Columns["Successfull"].HeaderText = GetResources.Res("DialogSecurityLog.FlexGrid.Successfull.Caption");
            this.dataGridViewX1.Columns["InsertDate"].HeaderText = GetResources.Res("General.FlexGrid.InsertDate.Caption");
            this.dataGridViewX1.Columns["Computername"].HeaderText = GetResources.Res("General.FlexGrid.Computer.Caption");

            //Colunm Action Type combo

            this.actionList = new List<ListOfValues>();
            // Each enum entry's Text is used as a key suffix, so a member named X is looked up as
            // "Enum.SecurityLogActions.X" while its Id is kept as the combo value.
            System.Collections.ArrayList values = EnumHelper.SplitEnum(typeof(SecurityLogActions));
            foreach (ListOfValues i in values)
            {
                this.actionList.Add(new ListOfValues(i.Id, GetResources.Res("Enum.SecurityLogActions." + i.Text)));
            }

            ((DataGridViewComboBoxExColumn)this.dataGridViewX1.Columns["ActionType"]).ValueType = typeof(System.Int32);
            ((DataGridViewComboBoxExColumn)this.dataGridViewX1.Columns["ActionType"]).DataSource = ListOfValues.ConvertArrayListToDataTable(this.actionList);

            //Colunm Successfull combo

            this.successfulList = new List<ListOfValues>();
            // The column's ValueType is Int32, so bound values 1 and 0 find these entries and
            // display the localized success or failure text.
            this.successfulList.Add(new ListOfValues(Convert.ToInt32(true), GetResources.Res("Enum.SecurityLogActions.Successfull")));
            this.successfulList.Add(new ListOfValues(Convert.ToInt32(false), GetResources.Res("Enum.SecurityLogActions.NotSuccessfull")));

            ((DataGridViewComboBoxExColumn)this.dataGridViewX1.Columns["Successfull"]).ValueType = typeof(System.Int32);
            ((DataGridViewComboBoxExColumn)this.dataGridViewX1.Columns["Successfull"]).DataSource = ListOfValues.ConvertArrayListToDataTable(this.successfulList);
        }

        /// <summary>
        /// Rebuilds the search control's column list from scratch: entries 1 to 6, with plain text
        /// inputs for the first three, lookup lists for action and status, and a date input for the
        /// insert date.
        /// </summary>
        private void FillFilterComboBox()
        {
            this.findInFlexGrid.ResetFilterList();
            this.findInFlexGrid.AddFilterColumnText(1, GetResources.Res("DialogLog.FlexGrid.Id.Caption"), "Id");
            this.findInFlexGrid.AddFilterColumnText(2, ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.FlexGridUserName), "Username");
            this.findInFlexGrid.AddFilterColumnText(3, GetResources.Res("General.FlexGrid.Computer.Caption"), "Computer");
            this.findInFlexGrid.AddFilterColumnList(4, GetResources.Res("DialogSecurityLog.FlexGrid.ActionType.Caption"), "ActionType", this.actionList);
            this.findInFlexGrid.AddFilterColumnList(5, GetResources.Res("DialogSecurityLog.FlexGrid.Successfull.Caption"), "Successfull", this.successfulList);
            this.findInFlexGrid.AddFilterColumnDate(6, GetResources.Res("General.FlexGrid.InsertDate.Caption"), "_InsertDate");
            // Called once after all columns are added so the control shows the complete list.
            this.findInFlexGrid.RefreshFilter();
        }

        /// <summary>
        /// Only the menu filter button's tooltip changes: unchecked gets the FilterOn text and
        /// checked gets FilterOff.
        /// </summary>
        private void UpdateUIForFilterButton()
        {
            if (!buttonItemFilter.Checked)
            {
                this.buttonItemFilter.Tooltip = GetResources.Res("Toolbar.FilterOn.ToolTipText");
            }
            else
            {
                this.buttonItemFilter.Tooltip = GetResources.Res("Toolbar.FilterOff.ToolTipText");
            }
        }

        #endregion

        #region Data

        /// <summary>
        /// Rebinds the grid from the database with a wait cursor. Any failure is logged and the
        /// grid keeps its previous data source, and the finally block always restores the cursor.
        /// </summary>
        private void LoadData()
        {
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                //Remember selected id
                if (dataGridViewX1.SelectedRows.Count > 0)
                {
                    // Reads the Id of the selected row before rebinding; exceptions from the cast
                    // are swallowed so they cannot stop the reload.
                    try
                    {
                        SecurityLogItem item = (SecurityLogItem)dataGridViewX1.SelectedRows[0].DataBoundItem;
                        int lastSelectedId = item.Id;
                    }
                    catch (Exception e)
                    { 
                    }
                }

                //Database
                this.dataGridViewX1.SuspendLayout();
                // Always-true clause that leaves the query unrestricted; it is what the log query
                // receives whenever the search panel is hidden.
                string filter = " WHERE 1=1 ";

                List<SecurityLogItem> listSecurityLogItem;

                // Connected-users mode ignores the search filter entirely.
                if (buttonItemConnectedUsers.Checked)
                {
                    listSecurityLogItem = LogsDb.GetConnectedUsers();
                }
                else
                {
                    // The filter text counts only while the panel is shown, so hiding it returns
                    // the full log on the next load.
                    if (this.panelSearch.Visible) { filter = this.findInFlexGrid.FilterText; }
                    listSecurityLogItem = LogsDb.GetAllSecurityLogs(filter);
                }

                // Assigning a new list replaces all rows at once, and the columns pick their
                // values by DataPropertyName.
                SortableBindingList<SecurityLogItem> lpi = new SortableBindingList<SecurityLogItem>(listSecurityLogItem);
                this.dataGridViewX1.DataSource = lpi;

                //Refresh
                this.dataGridViewX1.ResumeLayout();
            }
            catch (Exception e)
            {
                // The error message comes from the refresh resource, so every load path reports
                // the same text.
                vCCException.LogError(vCCExceptionType.vCCException, e, vCCExceptionSource.Frontend, GetResources.ResError("DialogSecurityLog.Refresh.Text"), true);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// An id of -1 or lower means no selection. Each matching row is selected, and the
        /// selection handler is then called directly so the button states follow.
        /// </summary>
        private void SelectRowById(int id)
        {
            if (id > -1)
            {
                for (int Index = 1; Index < this.dataGridViewX1.Rows.Count; Index++)
                {
                    if (((ErrorLogItem)this.dataGridViewX1.Rows[Index].DataBoundItem).ErrorId == id)
                    {
                        this.dataGridViewX1.Rows[Index].Selected = true;
                        this.dataGridViewX1_SelectionChanged(null, null);
                    }
                }
            }
        }

        #endregion
        #region Actions

        /// <summary>
        /// The help topic is passed as the integer value of its enum member.
        /// </summary>
        private void ExecuteHelp()
        {
            HelpFileCaller.OpenHelpTopic((int)HelpTopicTypes.DialogSecurityLog);
        }

        /// <summary>
        /// Clicking one filter button checks only that one, so both are set here from showFind and
        /// the panel is shown or hidden to match. A reload follows so the filter is applied or
        /// dropped at once.
        /// </summary>
        private void ExecuteFind(bool showFind)
        {
            if (showFind)
            {
                this.buttonItemFilter.Checked = true;
                this.buttonItemFilter2.Checked = true;

                this.panelSearch.Visible = true;
            }
            else
            {
                this.buttonItemFilter.Checked = false;
                this.buttonItemFilter2.Checked = false;

                this.panelSearch.Visible = false;
            }

            this.UpdateUIForFilterButton();
            this.LoadData();
        }

        /// <summary>
        /// With no rows or no selection, export, print and delete-all are disabled. Otherwise
        /// delete-all is re-enabled only if the role allows LogAdmin, so selecting a row never
        /// grants it.
        /// </summary>
        private void dataGridViewX1_SelectionChanged(object sender, System.EventArgs e)
        {
            if ((this.dataGridViewX1.Rows.Count < 1) || (this.dataGridViewX1.SelectedRows.Count < 1))
            {
                this.buttonItemExport.Enabled = false;
                this.buttonItemExport2.Enabled = false;
                this.buttonItemPrint.Enabled = false;
                this.buttonItemPrint2.Enabled = false;
                this.buttonItemDeleteAll.Enabled = false;
                this.buttonItemDeleteAll2.Enabled = false;
            }
            else
            {
                this.buttonItemExport.Enabled = true;
                this.buttonItemExport2.Enabled = true;
                this.buttonItemPrint.Enabled = true;
                this.buttonItemPrint2.Enabled = true;
                this.buttonItemDeleteAll.Enabled = ((vCCPrincipal)System.Threading.Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.LogAdmin.ToString());
                this.buttonItemDeleteAll2.Enabled = buttonItemDeleteAll.Enabled;
            }
        }

        /// <summary>
        /// Asks for confirmation, deletes log rows, records the deletion in the change log and
        /// reloads. Errors are logged with the change-log resource texts, and the cursor is always
        /// reset.
        /// </summary>
        private void ExecuteDeleteAll()
        {
            try
            {
                System.Windows.Forms.DialogResult result;

                result = System.Windows.Forms.MessageBox.Show(this, GetResources.Res("SecurityLog.MessageBox.LogDelete.Text"),
                    ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxWarningTitle),
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);

                // The YesNo box returns only Yes or No, so anything but No goes on to delete.
                if (result == System.Windows.Forms.DialogResult.No) { return; }

                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // While the search panel is visible, only rows matching the current filter text
                // are deleted; otherwise an empty filter is passed.
                if (this.panelSearch.Visible)
                {
                    LogsDb.DeleteHistoryLogs(LogsDb.LogTypes.SecurityLog, 0, 0, this.findInFlexGrid.FilterText);
                }
                else
                {
                    LogsDb.DeleteHistoryLogs(LogsDb.LogTypes.SecurityLog, 0, 0, string.Empty);
                }

                // Written only after the delete call returns, so a failed delete jumps to the
                // catch without a change-log entry.
                ChangeLogAccessor.ChangeLog.InsertChangeLog(TopicTypes.SecurityLog, ModuleTypes.vCC,
                    ChangeLogActions.Delete, "ChangeLogActions.SecurityLog.DeleteAll", "");

                this.LoadData();
            }
            catch (Exception e)
            {
                vCCException.LogError(vCCExceptionType.vCCException, e, vCCExceptionSource.Frontend, GetResources.ResError("DialogChangeLog.Error.Title"),
                    GetResources.ResError("DialogChangeLog.DeleteAll.Text"), true);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Exports the grid to CSV, setting Cursor.Current instead of the form's Cursor for the
        /// wait indicator.
        /// </summary>
        private void ExecuteExport()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            this.dataGridViewX1.SuspendLayout();

            vCCCommonLib.Helper.DataGridViewXHelper.ExportDataGrid(dataGridViewX1, "(*.csv) | *.csv", true, 1, null);

            this.dataGridViewX1.ResumeLayout();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Builds five print lines per row (an ID chapter line, insert date, user, action, status)
        /// and then prints them. Three rows, for example, give 15 lines plus one header, 16 in all.
        /// A row that is not a SecurityLogItem makes the cast throw, which is caught and logged.
        /// </summary>
        void ExecutePrint()
        {
            List<prileno.vCCAPI.TabPage.TabPagePrintLine> lineList = new List<prileno.vCCAPI.TabPage.TabPagePrintLine>();

            //Business grid captions
            string caption1 = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.FlexGridUserName);
            string caption2 = GetResources.Res("DialogSecurityLog.FlexGrid.ActionType.Caption");
            string caption3 = GetResources.Res("DialogSecurityLog.FlexGrid.Successfull.Caption");
            string captionInsert = GetResources.Res("General.FlexGrid.InsertDate.Caption");

            try
            {
                foreach (DataGridViewRow row in dataGridViewX1.Rows)
                {
                    SecurityLogItem item = ((SecurityLogItem)row.DataBoundItem);

                    lineList.Add(new TabPagePrintLine("ID: " + item.Id.ToString(), TabPagePrintLine.LineOptions.IsChapterLine));
                    lineList.Add(new TabPagePrintLine(captionInsert + ":", item.InsertDate.ToString()));
                    lineList.Add(new TabPagePrintLine(caption1 + ":", item.Username));
                    // The action text uses the enum name of item.ActionType, the same key pattern
                    // LoadResources uses for the action column.
                    lineList.Add(new TabPagePrintLine(caption2 + ":", GetResources.Res("Enum.SecurityLogActions." + item.ActionType.ToString())));
                    lineList.Add(new TabPagePrintLine(caption3 + ":", (item.Successfull) ? GetResources.Res("Enum.SecurityLogActions.Successfull") : GetResources.Res("Enum.SecurityLogActions.NotSuccessfull")));
                }
                // Inserted at index 0 after the loop, so the dialog title and the print time head
                // the document.
                lineList.Insert(0, new TabPagePrintLine(this.Text + ", " + DateTime.Now.ToString()));

                prileno.vCCCommonLib.Helper.PrintXml printXml = new prileno.vCCCommonLib.Helper.PrintXml();
                printXml.PrintDocument(lineList);
            }
            catch (Exception e)
            {
                vCCException.LogError(vCCExceptionType.vCCException, e, vCCExceptionSource.Frontend, GetResources.ResError("DialogLogs.PrintDataFailed.Text"), true);
            }
            finally
            {
                // Runs whether or not printing failed, releasing the collected lines.
                lineList.Clear();
                lineList = null;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// The Cancel button, the File &gt; Close item and the toolbar close button all just close
        /// the form.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void buttonItemClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonItemDeleteAll_Click(object sender, EventArgs e)
        {
            this.ExecuteDeleteAll();
        }

        private void buttonItemDelete_Click(object sender, EventArgs e)
        {
        }

        private void buttonItemExport_Click(object sender, EventArgs e)
        {
            this.ExecuteExport();
        }

        private void buttonItemPrint_Click(object sender, EventArgs e)
        {
            this.ExecutePrint();
        }

        /// <summary>
        /// Menu and toolbar filter buttons each pass their own Checked state, and ExecuteFind
        /// copies it to the other one.
        /// </summary>
        private void buttonItemFilter_Click(object sender, EventArgs e)
        {
            this.ExecuteFind(this.buttonItemFilter.Checked);
        }

        private void buttonItemRefresh_Click(object sender, EventArgs e)
        {
            this.LoadData();
        }

        private void buttonItemHelpHelp_Click(object sender, EventArgs e)
        {
            this.ExecuteHelp();
        }

        private void buttonItemDeleteAll2_Click(object sender, EventArgs e)
        {
            this.ExecuteDeleteAll();
        }

        private void buttonItemFilter2_Click(object sender, EventArgs e)
        {
            this.ExecuteFind(this.buttonItemFilter2.Checked);
        }

        private void buttonItemRefresh2_Click(object sender, EventArgs e)
        {
            this.LoadData();
        }

        private void buttonItemPrint2_Click(object sender, EventArgs e)
        {
            this.ExecutePrint();
        }

        private void buttonItemExport2_Click(object sender, EventArgs e)
        {
            this.ExecuteExport();
        }

        private void buttonItemClose2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonItemHelpHelp2_Click(object sender, EventArgs e)
        {
            this.ExecuteHelp();
        }

        /// <summary>
        /// Switching connected users on goes through ExecuteFind(true), which shows the search
        /// panel and reloads; LoadData still skips the filter while this button is checked.
        /// Switching it off reloads the log query, filtered if the panel is still visible.
        /// </summary>
        private void buttonItemConnectedUsers_Click(object sender, EventArgs e)
        {
            if (buttonItemConnectedUsers.Checked)
            {
                this.ExecuteFind(true);
            }
            else
            {
                this.LoadData();
            }
        }

        #endregion

    }
}
