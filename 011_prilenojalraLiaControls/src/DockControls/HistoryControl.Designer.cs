namespace prileno.jalraLiaControls.DockControls
{
  partial class HistoryControl
  {
    private System.ComponentModel.IContainer components;
    private DevComponents.DotNetBar.PanelEx panelFilter;
    private DevComponents.DotNetBar.LabelX labelTo;
    private DevComponents.DotNetBar.LabelX labelServerName;
    private DevComponents.DotNetBar.LabelX labelFrom;
    private DevComponents.DotNetBar.LabelX labelConnectionName;
    private System.Windows.Forms.Panel panel12;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
    private System.Windows.Forms.ToolStripMenuItem gotoToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
    private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX1;
    private DevComponents.DotNetBar.Bar bar1;
    private DevComponents.DotNetBar.ButtonItem buttonItemGoto;
    private DevComponents.DotNetBar.ButtonItem buttonItemConnect;
    private DevComponents.DotNetBar.ButtonItem buttonItemFind;
    private DevComponents.DotNetBar.ButtonItem buttonItemRefresh;
    private DevComponents.DotNetBar.ButtonItem buttonItemDelete;
    private DevComponents.DotNetBar.ButtonItem buttonItemExport;
    private DevComponents.DotNetBar.ButtonItem buttonItemPrint;
    private System.Windows.Forms.DataGridViewTextBoxColumn Id;
    private System.Windows.Forms.DataGridViewTextBoxColumn ConnectionDate;
    private System.Windows.Forms.DataGridViewTextBoxColumn ConnectionName;
    private System.Windows.Forms.DataGridViewTextBoxColumn ServerName;
    private System.Windows.Forms.DataGridViewTextBoxColumn Disconnect;
    private System.Windows.Forms.DataGridViewTextBoxColumn Operation;
    private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
    private System.Windows.Forms.DataGridViewTextBoxColumn Protocol;
    private System.Windows.Forms.DataGridViewTextBoxColumn ClientName;
    private System.Windows.Forms.DataGridViewTextBoxColumn ConsoleUser;
    private DevComponents.Editors.DateTimeAdv.DateTimeInput m_endDateTimePicker;
    private DevComponents.Editors.DateTimeAdv.DateTimeInput m_startDateTimePicker;
    private DevComponents.DotNetBar.Controls.TextBoxX textBoxXClientname;
    private DevComponents.DotNetBar.Controls.TextBoxX textBoxXUsername;
    private DevComponents.DotNetBar.LabelX labelXClientname;
    private DevComponents.DotNetBar.LabelX labelXUsername;
    private DevComponents.DotNetBar.Controls.TextBoxX m_tbSrvNameFilter;
    private DevComponents.DotNetBar.Controls.TextBoxX m_tbConnNameFilter;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.gotoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.panelFilter = new DevComponents.DotNetBar.PanelEx();
      this.textBoxXClientname = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.textBoxXUsername = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.labelXClientname = new DevComponents.DotNetBar.LabelX();
      this.labelXUsername = new DevComponents.DotNetBar.LabelX();
      this.m_tbSrvNameFilter = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.m_tbConnNameFilter = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.m_endDateTimePicker = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
      this.m_startDateTimePicker = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
      this.labelTo = new DevComponents.DotNetBar.LabelX();
      this.labelServerName = new DevComponents.DotNetBar.LabelX();
      this.labelFrom = new DevComponents.DotNetBar.LabelX();
      this.labelConnectionName = new DevComponents.DotNetBar.LabelX();
      this.panel12 = new System.Windows.Forms.Panel();
      this.dataGridViewX1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
      this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ConnectionDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ConnectionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ServerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Disconnect = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Operation = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Protocol = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ClientName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ConsoleUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.panel1 = new System.Windows.Forms.Panel();
      this.bar1 = new DevComponents.DotNetBar.Bar();
      this.buttonItemGoto = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemConnect = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemFind = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemRefresh = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemDelete = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemExport = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemPrint = new DevComponents.DotNetBar.ButtonItem();
      this.contextMenuStrip2.SuspendLayout();
      this.panelFilter.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_endDateTimePicker)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_startDateTimePicker)).BeginInit();
      this.panel12.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
      this.SuspendLayout();
      // 
      // contextMenuStrip2
      // 
      this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gotoToolStripMenuItem,
            this.connectToolStripMenuItem,
            this.toolStripSeparator4,
            this.refreshToolStripMenuItem});
      this.contextMenuStrip2.Name = "contextMenuStrip2";
      this.contextMenuStrip2.Size = new System.Drawing.Size(120, 76);
      // 
      // gotoToolStripMenuItem
      // 
      this.gotoToolStripMenuItem.Name = "gotoToolStripMenuItem";
      this.gotoToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
      this.gotoToolStripMenuItem.Text = "Goto";
      this.gotoToolStripMenuItem.Click += new System.EventHandler(this.gotoToolStripMenuItem_Click);
      // 
      // connectToolStripMenuItem
      // 
      this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
      this.connectToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
      this.connectToolStripMenuItem.Text = "Connect";
      this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Size = new System.Drawing.Size(116, 6);
      // 
      // refreshToolStripMenuItem
      // 
      this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
      this.refreshToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
      this.refreshToolStripMenuItem.Text = "Refresh";
      this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
      // 
      // panelFilter
      // 
      this.panelFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.panelFilter.Controls.Add(this.textBoxXClientname);
      this.panelFilter.Controls.Add(this.textBoxXUsername);
      this.panelFilter.Controls.Add(this.labelXClientname);
      this.panelFilter.Controls.Add(this.labelXUsername);
      this.panelFilter.Controls.Add(this.m_tbSrvNameFilter);
      this.panelFilter.Controls.Add(this.m_tbConnNameFilter);
      this.panelFilter.Controls.Add(this.m_endDateTimePicker);
      this.panelFilter.Controls.Add(this.m_startDateTimePicker);
      this.panelFilter.Controls.Add(this.labelTo);
      this.panelFilter.Controls.Add(this.labelServerName);
      this.panelFilter.Controls.Add(this.labelFrom);
      this.panelFilter.Controls.Add(this.labelConnectionName);
      this.panelFilter.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelFilter.Location = new System.Drawing.Point(0, 0);
      this.panelFilter.Name = "panelFilter";
      this.panelFilter.Padding = new System.Windows.Forms.Padding(8);
      this.panelFilter.Size = new System.Drawing.Size(800, 60);
      this.panelFilter.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelFilter.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.panelFilter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.panelFilter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelFilter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelFilter.Style.GradientAngle = 90;
      this.panelFilter.TabIndex = 0;
      this.panelFilter.Visible = false;
      // 
      // textBoxXClientname
      // 
      this.textBoxXClientname.Border.Class = "TextBoxBorder";
      this.textBoxXClientname.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.textBoxXClientname.Location = new System.Drawing.Point(432, 34);
      this.textBoxXClientname.Name = "textBoxXClientname";
      this.textBoxXClientname.Size = new System.Drawing.Size(160, 20);
      this.textBoxXClientname.TabIndex = 7;
      // 
      // textBoxXUsername
      // 
      this.textBoxXUsername.Border.Class = "TextBoxBorder";
      this.textBoxXUsername.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.textBoxXUsername.Location = new System.Drawing.Point(432, 9);
      this.textBoxXUsername.Name = "textBoxXUsername";
      this.textBoxXUsername.Size = new System.Drawing.Size(160, 20);
      this.textBoxXUsername.TabIndex = 5;
      // 
      // labelXClientname
      // 
      this.labelXClientname.AutoSize = true;
      this.labelXClientname.BackgroundStyle.Class = "";
      this.labelXClientname.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelXClientname.Location = new System.Drawing.Point(287, 35);
      this.labelXClientname.Name = "labelXClientname";
      this.labelXClientname.Size = new System.Drawing.Size(34, 15);
      this.labelXClientname.TabIndex = 6;
      this.labelXClientname.Text = "Client:";
      // 
      // labelXUsername
      // 
      this.labelXUsername.AutoSize = true;
      this.labelXUsername.BackgroundStyle.Class = "";
      this.labelXUsername.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelXUsername.Location = new System.Drawing.Point(287, 10);
      this.labelXUsername.Name = "labelXUsername";
      this.labelXUsername.Size = new System.Drawing.Size(61, 15);
      this.labelXUsername.TabIndex = 4;
      this.labelXUsername.Text = "User Name:";
      // 
      // m_tbSrvNameFilter
      // 
      this.m_tbSrvNameFilter.Border.Class = "TextBoxBorder";
      this.m_tbSrvNameFilter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.m_tbSrvNameFilter.Location = new System.Drawing.Point(118, 34);
      this.m_tbSrvNameFilter.Name = "m_tbSrvNameFilter";
      this.m_tbSrvNameFilter.Size = new System.Drawing.Size(160, 20);
      this.m_tbSrvNameFilter.TabIndex = 3;
      this.m_tbSrvNameFilter.TextChanged += new System.EventHandler(this.m_tbSrvNameFilter_TextChanged);
      // 
      // m_tbConnNameFilter
      // 
      this.m_tbConnNameFilter.Border.Class = "TextBoxBorder";
      this.m_tbConnNameFilter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.m_tbConnNameFilter.Location = new System.Drawing.Point(118, 9);
      this.m_tbConnNameFilter.Name = "m_tbConnNameFilter";
      this.m_tbConnNameFilter.Size = new System.Drawing.Size(160, 20);
      this.m_tbConnNameFilter.TabIndex = 1;
      this.m_tbConnNameFilter.TextChanged += new System.EventHandler(this.m_tbConnNameFilter_TextChanged);
      // 
      // m_endDateTimePicker
      // 
      this.m_endDateTimePicker.BackgroundStyle.Class = "DateTimeInputBackground";
      this.m_endDateTimePicker.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.m_endDateTimePicker.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
      this.m_endDateTimePicker.ButtonDropDown.Visible = true;
      this.m_endDateTimePicker.Location = new System.Drawing.Point(645, 32);
      this.m_endDateTimePicker.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
      this.m_endDateTimePicker.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
      this.m_endDateTimePicker.MonthCalendar.BackgroundStyle.Class = "";
      this.m_endDateTimePicker.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.m_endDateTimePicker.MonthCalendar.ClearButtonVisible = true;
      this.m_endDateTimePicker.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
      this.m_endDateTimePicker.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
      this.m_endDateTimePicker.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.m_endDateTimePicker.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.m_endDateTimePicker.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
      this.m_endDateTimePicker.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
      this.m_endDateTimePicker.MonthCalendar.CommandsBackgroundStyle.Class = "";
      this.m_endDateTimePicker.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.m_endDateTimePicker.MonthCalendar.DisplayMonth = new System.DateTime(2010, 7, 1, 0, 0, 0, 0);
      this.m_endDateTimePicker.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
      this.m_endDateTimePicker.MonthCalendar.MarkedDates = new System.DateTime[0];
      this.m_endDateTimePicker.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
      this.m_endDateTimePicker.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.m_endDateTimePicker.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
      this.m_endDateTimePicker.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.m_endDateTimePicker.MonthCalendar.NavigationBackgroundStyle.Class = "";
      this.m_endDateTimePicker.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.m_endDateTimePicker.MonthCalendar.TodayButtonVisible = true;
      this.m_endDateTimePicker.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
      this.m_endDateTimePicker.Name = "m_endDateTimePicker";
      this.m_endDateTimePicker.Size = new System.Drawing.Size(118, 20);
      this.m_endDateTimePicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.m_endDateTimePicker.TabIndex = 11;
      // 
      // m_startDateTimePicker
      // 
      this.m_startDateTimePicker.BackgroundStyle.Class = "DateTimeInputBackground";
      this.m_startDateTimePicker.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.m_startDateTimePicker.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
      this.m_startDateTimePicker.ButtonDropDown.Visible = true;
      this.m_startDateTimePicker.Location = new System.Drawing.Point(645, 7);
      this.m_startDateTimePicker.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
      this.m_startDateTimePicker.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
      this.m_startDateTimePicker.MonthCalendar.BackgroundStyle.Class = "";
      this.m_startDateTimePicker.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.m_startDateTimePicker.MonthCalendar.ClearButtonVisible = true;
      this.m_startDateTimePicker.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
      this.m_startDateTimePicker.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
      this.m_startDateTimePicker.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.m_startDateTimePicker.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.m_startDateTimePicker.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
      this.m_startDateTimePicker.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
      this.m_startDateTimePicker.MonthCalendar.CommandsBackgroundStyle.Class = "";
      this.m_startDateTimePicker.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.m_startDateTimePicker.MonthCalendar.DisplayMonth = new System.DateTime(2010, 7, 1, 0, 0, 0, 0);
      this.m_startDateTimePicker.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
      this.m_startDateTimePicker.MonthCalendar.MarkedDates = new System.DateTime[0];
      this.m_startDateTimePicker.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
      this.m_startDateTimePicker.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.m_startDateTimePicker.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
      this.m_startDateTimePicker.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.m_startDateTimePicker.MonthCalendar.NavigationBackgroundStyle.Class = "";
      this.m_startDateTimePicker.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.m_startDateTimePicker.MonthCalendar.TodayButtonVisible = true;
      this.m_startDateTimePicker.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
      this.m_startDateTimePicker.Name = "m_startDateTimePicker";
      this.m_startDateTimePicker.Size = new System.Drawing.Size(118, 20);
      this.m_startDateTimePicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.m_startDateTimePicker.TabIndex = 9;
      // 
      // labelTo
      // 
      this.labelTo.AutoSize = true;
      this.labelTo.BackgroundStyle.Class = "";
      this.labelTo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelTo.Location = new System.Drawing.Point(604, 35);
      this.labelTo.Name = "labelTo";
      this.labelTo.Size = new System.Drawing.Size(18, 15);
      this.labelTo.TabIndex = 10;
      this.labelTo.Text = "To:";
      // 
      // labelServerName
      // 
      this.labelServerName.AutoSize = true;
      this.labelServerName.BackgroundStyle.Class = "";
      this.labelServerName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelServerName.Location = new System.Drawing.Point(11, 37);
      this.labelServerName.Name = "labelServerName";
      this.labelServerName.Size = new System.Drawing.Size(70, 15);
      this.labelServerName.TabIndex = 2;
      this.labelServerName.Text = "Server Name:";
      // 
      // labelFrom
      // 
      this.labelFrom.AutoSize = true;
      this.labelFrom.BackgroundStyle.Class = "";
      this.labelFrom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelFrom.Location = new System.Drawing.Point(604, 10);
      this.labelFrom.Name = "labelFrom";
      this.labelFrom.Size = new System.Drawing.Size(31, 15);
      this.labelFrom.TabIndex = 8;
      this.labelFrom.Text = "From:";
      // 
      // labelConnectionName
      // 
      this.labelConnectionName.AutoSize = true;
      this.labelConnectionName.BackgroundStyle.Class = "";
      this.labelConnectionName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelConnectionName.Location = new System.Drawing.Point(11, 11);
      this.labelConnectionName.Name = "labelConnectionName";
      this.labelConnectionName.Size = new System.Drawing.Size(94, 15);
      this.labelConnectionName.TabIndex = 0;
      this.labelConnectionName.Text = "Connection Name:";
      // 
      // panel12
      // 
      this.panel12.Controls.Add(this.dataGridViewX1);
      this.panel12.Controls.Add(this.panelFilter);
      this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel12.Location = new System.Drawing.Point(0, 25);
      this.panel12.Name = "panel12";
      this.panel12.Size = new System.Drawing.Size(800, 575);
      this.panel12.TabIndex = 25;
      // 
      // dataGridViewX1
      // 
      this.dataGridViewX1.AllowUserToAddRows = false;
      this.dataGridViewX1.AllowUserToDeleteRows = false;
      this.dataGridViewX1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dataGridViewX1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewX1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.ConnectionDate,
            this.ConnectionName,
            this.ServerName,
            this.Disconnect,
            this.Operation,
            this.UserName,
            this.Protocol,
            this.ClientName,
            this.ConsoleUser});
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
      this.dataGridViewX1.Location = new System.Drawing.Point(0, 60);
      this.dataGridViewX1.MultiSelect = false;
      this.dataGridViewX1.Name = "dataGridViewX1";
      this.dataGridViewX1.ReadOnly = true;
      this.dataGridViewX1.RowHeadersWidth = 20;
      this.dataGridViewX1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewX1.Size = new System.Drawing.Size(800, 515);
      this.dataGridViewX1.TabIndex = 1;
      // 
      // Id
      // 
      this.Id.DataPropertyName = "Id";
      this.Id.HeaderText = "Id";
      this.Id.Name = "Id";
      this.Id.ReadOnly = true;
      this.Id.Visible = false;
      // 
      // ConnectionDate
      // 
      this.ConnectionDate.DataPropertyName = "ConnectionDate";
      this.ConnectionDate.HeaderText = "ConnectionDate";
      this.ConnectionDate.Name = "ConnectionDate";
      this.ConnectionDate.ReadOnly = true;
      // 
      // ConnectionName
      // 
      this.ConnectionName.DataPropertyName = "ConnectionName";
      this.ConnectionName.HeaderText = "ConnectionName";
      this.ConnectionName.Name = "ConnectionName";
      this.ConnectionName.ReadOnly = true;
      this.ConnectionName.Width = 150;
      // 
      // ServerName
      // 
      this.ServerName.DataPropertyName = "ServerName";
      this.ServerName.HeaderText = "ServerName";
      this.ServerName.Name = "ServerName";
      this.ServerName.ReadOnly = true;
      this.ServerName.Width = 200;
      // 
      // Disconnect
      // 
      this.Disconnect.DataPropertyName = "Disconnect";
      this.Disconnect.HeaderText = "Disconnect";
      this.Disconnect.Name = "Disconnect";
      this.Disconnect.ReadOnly = true;
      this.Disconnect.Visible = false;
      // 
      // Operation
      // 
      this.Operation.DataPropertyName = "Operation";
      this.Operation.HeaderText = "Operation";
      this.Operation.Name = "Operation";
      this.Operation.ReadOnly = true;
      // 
      // UserName
      // 
      this.UserName.DataPropertyName = "UserName";
      this.UserName.HeaderText = "UserName";
      this.UserName.Name = "UserName";
      this.UserName.ReadOnly = true;
      this.UserName.Width = 190;
      // 
      // Protocol
      // 
      this.Protocol.DataPropertyName = "Protocol";
      this.Protocol.HeaderText = "Protocol";
      this.Protocol.Name = "Protocol";
      this.Protocol.ReadOnly = true;
      // 
      // ClientName
      // 
      this.ClientName.DataPropertyName = "ClientName";
      this.ClientName.HeaderText = "ClientName";
      this.ClientName.Name = "ClientName";
      this.ClientName.ReadOnly = true;
      this.ClientName.Width = 140;
      // 
      // ConsoleUser
      // 
      this.ConsoleUser.DataPropertyName = "ConsoleUser";
      this.ConsoleUser.HeaderText = "ConsoleUser";
      this.ConsoleUser.Name = "ConsoleUser";
      this.ConsoleUser.ReadOnly = true;
      this.ConsoleUser.Width = 140;
      // 
      // panel1
      // 
      this.panel1.Location = new System.Drawing.Point(177, 280);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(200, 100);
      this.panel1.TabIndex = 3;
      // 
      // bar1
      // 
      this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
      this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemGoto,
            this.buttonItemConnect,
            this.buttonItemFind,
            this.buttonItemRefresh,
            this.buttonItemDelete,
            this.buttonItemExport,
            this.buttonItemPrint});
      this.bar1.Location = new System.Drawing.Point(0, 0);
      this.bar1.Name = "bar1";
      this.bar1.Size = new System.Drawing.Size(800, 25);
      this.bar1.Stretch = true;
      this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.bar1.TabIndex = 2;
      this.bar1.TabStop = false;
      this.bar1.Text = "bar1";
      // 
      // buttonItemGoto
      // 
      this.buttonItemGoto.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemGoto.ForeColor = System.Drawing.SystemColors.ControlText;
      this.buttonItemGoto.Name = "buttonItemGoto";
      this.buttonItemGoto.Text = "Goto";
      this.buttonItemGoto.Click += new System.EventHandler(this.buttonItemGoto_Click);
      // 
      // buttonItemConnect
      // 
      this.buttonItemConnect.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemConnect.ForeColor = System.Drawing.SystemColors.ControlText;
      this.buttonItemConnect.Name = "buttonItemConnect";
      this.buttonItemConnect.Text = "Connect";
      this.buttonItemConnect.Click += new System.EventHandler(this.buttonItemConnect_Click);
      // 
      // buttonItemFind
      // 
      this.buttonItemFind.AutoCheckOnClick = true;
      this.buttonItemFind.BeginGroup = true;
      this.buttonItemFind.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemFind.ForeColor = System.Drawing.SystemColors.ControlText;
      this.buttonItemFind.Name = "buttonItemFind";
      this.buttonItemFind.Text = "Find";
      // 
      // buttonItemRefresh
      // 
      this.buttonItemRefresh.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemRefresh.ForeColor = System.Drawing.SystemColors.ControlText;
      this.buttonItemRefresh.Name = "buttonItemRefresh";
      this.buttonItemRefresh.Text = "Refresh";
      this.buttonItemRefresh.Click += new System.EventHandler(this.buttonItemRefresh_Click);
      // 
      // buttonItemDelete
      // 
      this.buttonItemDelete.BeginGroup = true;
      this.buttonItemDelete.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemDelete.ForeColor = System.Drawing.SystemColors.ControlText;
      this.buttonItemDelete.Name = "buttonItemDelete";
      this.buttonItemDelete.Text = "Delete";
      this.buttonItemDelete.Click += new System.EventHandler(this.buttonItemDelete_Click);
      // 
      // buttonItemExport
      // 
      this.buttonItemExport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemExport.ForeColor = System.Drawing.SystemColors.ControlText;
      this.buttonItemExport.Name = "buttonItemExport";
      this.buttonItemExport.Text = "Export";
      this.buttonItemExport.Click += new System.EventHandler(this.buttonItemExport_Click);
      // 
      // buttonItemPrint
      // 
      this.buttonItemPrint.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemPrint.ForeColor = System.Drawing.SystemColors.ControlText;
      this.buttonItemPrint.Name = "buttonItemPrint";
      this.buttonItemPrint.Text = "Print";
      this.buttonItemPrint.Visible = false;
      this.buttonItemPrint.Click += new System.EventHandler(this.buttonItemPrint_Click);
      // 
      // HistoryControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.panel12);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.bar1);
      this.Name = "HistoryControl";
      this.Size = new System.Drawing.Size(800, 600);
      this.contextMenuStrip2.ResumeLayout(false);
      this.panelFilter.ResumeLayout(false);
      this.panelFilter.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_endDateTimePicker)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_startDateTimePicker)).EndInit();
      this.panel12.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
