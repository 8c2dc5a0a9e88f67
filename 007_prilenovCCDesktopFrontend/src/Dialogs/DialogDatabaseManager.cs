/*
 * Manages named connection environments stored as 'vCC:'-prefixed connection string entries in two
 * configuration files: one per user and one shared by all profiles. Users can add, edit, remove,
 * copy and connect to these environments. LoadConnectionList fills the list view and caches both
 * configuration objects and their ConnectionStrings sections. The add, edit and remove handlers
 * change those cached sections, save the matching file and reload the list. Connecting to a
 * database points the global vCCDbConnection value at it, reloads preferences and modules, and
 * checks module schema versions. Failure or refusal restores the connection captured at
 * construction, while a confirmed switch closes the dialog with Retry.
 */
namespace prileno.vCCDesktopFrontend.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    using prileno.vCCAPI;
    using prileno.vCCAPI.Modules;
    using prileno.vCCAPI.Resources;

    using prileno.vCCCommonLib;
    using prileno.vCCCommonLib.Configuration;
    using prileno.vCCCommonLib.Database;
    using prileno.vCCCommonLib.Dialogs;
    using prileno.vCCCommonLib.ExceptionHandler;
    using prileno.vCCCommonLib.Factory;
    using prileno.vCCCommonLib.Factory.Preferences;
    using prileno.vCCCommonLib.Helper;
    using prileno.vCCCommonLib.ModuleAccess;

    using prileno.vCCDesktopFrontend.Controls.DatabaseManager;

    using prileno.CommonLib.ExceptionHandler;
    using prileno.CommonLib.License;
    using prileno.CommonLib.Provider.Database;

    using prileno.WinCommonLibC.Controls;

    /// <summary>
    /// Only a confirmed switch sets DialogResult to Retry before closing. The Close button is bound
    /// to Cancel, so any other way of leaving ends with a different result.
    /// </summary>
    public class DialogDatabaseManager : Form
    {
        public static bool CheckVersion = false;

        #region Designer variables
        /// <summary>
        /// Designer container that owns both context menus and both image lists, because they were
        /// created with it. It is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxExistingEnvironments;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Label labelActiveConnection;
        private System.Windows.Forms.Label labelActiveEnvironmentPrefix;
        private System.Windows.Forms.ImageList imageListForWizard;
        private System.Windows.Forms.CheckBox checkBoxRunNewInstance;
        private System.Windows.Forms.ListView listViewConnections;
        private System.Windows.Forms.ImageList imageList1;
        private prileno.WinCommonLibC.Controls.SplitButton splitButtonAdd;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAdd;
        private System.Windows.Forms.ToolStripMenuItem databaseConnectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileConnectionToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripList;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem copyToClibboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCreateShortcut;
        private System.Windows.Forms.ToolStripMenuItem databaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        #endregion

        #region Variables
        /// <summary>
        /// Set by the add handlers when their wizard asks to connect right away. While true,
        /// buttonConnect_Click treats the restart question as answered Yes. Each add handler resets
        /// it to false before showing its wizard.
        /// </summary>
        private bool m_ConnectDirectly;

        /// <summary>
        /// Configuration objects for the per-user and shared files, reassigned by every
        /// LoadConnectionList call. Changes made through the section fields below reach disk only
        /// when the matching object's Save is called.
        /// </summary>
        private System.Configuration.Configuration m_ConfigFileUser = null;
        private System.Configuration.Configuration m_ConfigFileAll = null;

        /// <summary>
        /// ConnectionStrings sections of the two files above. Each environment is an entry named
        /// 'vCC:' followed by its environment name, and every lookup and removal in this class
        /// builds the key that way.
        /// </summary>
        private ConnectionStringsSection m_csSectionUser = null;
        private ConnectionStringsSection m_csSectionAll = null;

        /// <summary>
        /// Value of vCCDbConnection when the dialog was built. It is written back when the form
        /// closes, and ReconnectToInitialDatabase uses it to undo a switch that failed or was
        /// declined.
        /// </summary>
        private string m_InitialConnectionString;

        /// <summary>
        /// Set by the constructor when no environments exist. The Shown handler shows its message
        /// once the window is visible, then clears the flag.
        /// </summary>
        private bool m_ShowMessageNoConnections;
        /// <summary>
        /// Number of non-database environments counted by the last LoadConnectionList call. When it
        /// is zero, the file wizard presets the new environment's name to 'Standard'.
        /// </summary>
        private int m_FileEnvCount;
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer container, and with it the menus and image lists it owns, before
        /// the base form releases its own resources.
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
        /// Builds a fixed-size dialog: a group box docked left with a header-less single-column
        /// list split into two groups, action buttons and a checkbox on the right, and two context
        /// menus. The Add submenu items start hidden and unwired; the constructor turns them on.
        /// UpdateResources replaces most texts set here with localized strings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ColumnHeader columnHeaderName;
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Database", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("File", System.Windows.Forms.HorizontalAlignment.Left);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogDatabaseManager));
            this.groupBoxExistingEnvironments = new System.Windows.Forms.GroupBox();
            this.listViewConnections = new System.Windows.Forms.ListView();
            this.contextMenuStripList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCreateShortcut = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToClibboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.labelActiveConnection = new System.Windows.Forms.Label();
            this.labelActiveEnvironmentPrefix = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.imageListForWizard = new System.Windows.Forms.ImageList(this.components);
            this.checkBoxRunNewInstance = new System.Windows.Forms.CheckBox();
            this.splitButtonAdd = new prileno.WinCommonLibC.Controls.SplitButton();
            this.contextMenuStripAdd = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.databaseConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.groupBoxExistingEnvironments.SuspendLayout();
            this.contextMenuStripList.SuspendLayout();
            this.contextMenuStripAdd.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnHeaderName
            // 
            columnHeaderName.Width = 350;
            // 
            // groupBoxExistingEnvironments
            // 
            this.groupBoxExistingEnvironments.Controls.Add(this.listViewConnections);
            this.groupBoxExistingEnvironments.Controls.Add(this.labelActiveConnection);
            this.groupBoxExistingEnvironments.Controls.Add(this.labelActiveEnvironmentPrefix);
            this.groupBoxExistingEnvironments.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBoxExistingEnvironments.Location = new System.Drawing.Point(8, 8);
            this.groupBoxExistingEnvironments.Name = "groupBoxExistingEnvironments";
            this.groupBoxExistingEnvironments.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxExistingEnvironments.Size = new System.Drawing.Size(387, 300);
            this.groupBoxExistingEnvironments.TabIndex = 0;
            this.groupBoxExistingEnvironments.TabStop = false;
            this.groupBoxExistingEnvironments.Text = "Existing environments";
            // 
            // listViewConnections
            // 
            this.listViewConnections.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeaderName});
            this.listViewConnections.ContextMenuStrip = this.contextMenuStripList;
            this.listViewConnections.Dock = System.Windows.Forms.DockStyle.Top;
            listViewGroup1.Header = "Database";
            listViewGroup1.Name = "listViewGroupDatabase";
            listViewGroup2.Header = "File";
            listViewGroup2.Name = "listViewGroupFile";
            this.listViewConnections.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.listViewConnections.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewConnections.HideSelection = false;
            this.listViewConnections.LabelWrap = false;
            this.listViewConnections.Location = new System.Drawing.Point(8, 21);
            this.listViewConnections.MultiSelect = false;
            this.listViewConnections.Name = "listViewConnections";
            this.listViewConnections.ShowItemToolTips = true;
            this.listViewConnections.Size = new System.Drawing.Size(371, 250);
            this.listViewConnections.SmallImageList = this.imageList1;
            this.listViewConnections.TabIndex = 0;
            this.listViewConnections.UseCompatibleStateImageBehavior = false;
            this.listViewConnections.View = System.Windows.Forms.View.Details;
            // 
            // contextMenuStripList
            // 
            this.contextMenuStripList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.toolStripSeparator1,
            this.editToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.connectToolStripMenuItem,
            this.toolStripSeparator2,
            this.toolStripMenuItemCreateShortcut,
            this.copyToClibboardToolStripMenuItem});
            this.contextMenuStripList.Name = "contextMenuStripList";
            this.contextMenuStripList.Size = new System.Drawing.Size(165, 148);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.databaseToolStripMenuItem,
            this.fileToolStripMenuItem});
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.addToolStripMenuItem.Text = "Add";
            // 
            // databaseToolStripMenuItem
            // 
            this.databaseToolStripMenuItem.Name = "databaseToolStripMenuItem";
            this.databaseToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.databaseToolStripMenuItem.Text = "Database";
            this.databaseToolStripMenuItem.Visible = false;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.fileToolStripMenuItem.Text = "File";
            this.fileToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(161, 6);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.editToolStripMenuItem.ShowShortcutKeys = false;
            this.editToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.removeToolStripMenuItem.ShowShortcutKeys = false;
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.ShowShortcutKeys = false;
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(161, 6);
            // 
            // toolStripMenuItemCreateShortcut
            // 
            this.toolStripMenuItemCreateShortcut.Name = "toolStripMenuItemCreateShortcut";
            this.toolStripMenuItemCreateShortcut.Size = new System.Drawing.Size(164, 22);
            this.toolStripMenuItemCreateShortcut.Text = "Create Shortcut";
            this.toolStripMenuItemCreateShortcut.Click += new System.EventHandler(this.toolStripMenuItemCreateShortcut_Click);
            // 
            // copyToClibboardToolStripMenuItem
            // 
            this.copyToClibboardToolStripMenuItem.Name = "copyToClibboardToolStripMenuItem";
            this.copyToClibboardToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToClibboardToolStripMenuItem.ShowShortcutKeys = false;
            this.copyToClibboardToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.copyToClibboardToolStripMenuItem.Text = "Copy to Clibboard";
            this.copyToClibboardToolStripMenuItem.Click += new System.EventHandler(this.copyToClibboardToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "user.png");
            this.imageList1.Images.SetKeyName(1, "users2.png");
            // 
            // labelActiveConnection
            // 
            this.labelActiveConnection.AutoSize = true;
            this.labelActiveConnection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelActiveConnection.Location = new System.Drawing.Point(106, 278);
            this.labelActiveConnection.Name = "labelActiveConnection";
            this.labelActiveConnection.Size = new System.Drawing.Size(103, 13);
            this.labelActiveConnection.TabIndex = 2;
            this.labelActiveConnection.Text = "connectionString";
            // 
            // labelActiveEnvironmentPrefix
            // 
            this.labelActiveEnvironmentPrefix.AutoSize = true;
            this.labelActiveEnvironmentPrefix.Location = new System.Drawing.Point(5, 278);
            this.labelActiveEnvironmentPrefix.Name = "labelActiveEnvironmentPrefix";
            this.labelActiveEnvironmentPrefix.Size = new System.Drawing.Size(101, 13);
            this.labelActiveEnvironmentPrefix.TabIndex = 1;
            this.labelActiveEnvironmentPrefix.Text = "Active environment:";
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(401, 285);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(101, 23);
            this.buttonClose.TabIndex = 6;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(401, 40);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(101, 23);
            this.buttonEdit.TabIndex = 2;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(401, 69);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(101, 23);
            this.buttonRemove.TabIndex = 3;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(401, 116);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(101, 23);
            this.buttonConnect.TabIndex = 4;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // imageListForWizard
            // 
            this.imageListForWizard.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListForWizard.ImageStream")));
            this.imageListForWizard.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListForWizard.Images.SetKeyName(0, "data_edit.png");
            this.imageListForWizard.Images.SetKeyName(1, "data_floppy_disk.png");
            // 
            // checkBoxRunNewInstance
            // 
            this.checkBoxRunNewInstance.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxRunNewInstance.Location = new System.Drawing.Point(402, 146);
            this.checkBoxRunNewInstance.Name = "checkBoxRunNewInstance";
            this.checkBoxRunNewInstance.Size = new System.Drawing.Size(100, 133);
            this.checkBoxRunNewInstance.TabIndex = 5;
            this.checkBoxRunNewInstance.Text = "Run a new instance when connecting";
            this.checkBoxRunNewInstance.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxRunNewInstance.UseVisualStyleBackColor = true;
            // 
            // splitButtonAdd
            // 
            this.splitButtonAdd.AutoSize = true;
            this.splitButtonAdd.Location = new System.Drawing.Point(402, 11);
            this.splitButtonAdd.Name = "splitButtonAdd";
            this.splitButtonAdd.Size = new System.Drawing.Size(100, 23);
            this.splitButtonAdd.TabIndex = 1;
            this.splitButtonAdd.Text = "Add";
            this.splitButtonAdd.UseVisualStyleBackColor = true;
            this.splitButtonAdd.Click += new System.EventHandler(this.splitButtonAdd_Click);
            // 
            // contextMenuStripAdd
            // 
            this.contextMenuStripAdd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.databaseConnectionToolStripMenuItem,
            this.fileConnectionToolStripMenuItem});
            this.contextMenuStripAdd.Name = "contextMenuStrip1";
            this.contextMenuStripAdd.Size = new System.Drawing.Size(186, 48);
            // 
            // databaseConnectionToolStripMenuItem
            // 
            this.databaseConnectionToolStripMenuItem.Name = "databaseConnectionToolStripMenuItem";
            this.databaseConnectionToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.databaseConnectionToolStripMenuItem.Text = "Database connection";
            this.databaseConnectionToolStripMenuItem.Click += new System.EventHandler(this.databaseConnectionToolStripMenuItem_Click);
            // 
            // fileConnectionToolStripMenuItem
            // 
            this.fileConnectionToolStripMenuItem.Name = "fileConnectionToolStripMenuItem";
            this.fileConnectionToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.fileConnectionToolStripMenuItem.Text = "File connection";
            this.fileConnectionToolStripMenuItem.Click += new System.EventHandler(this.fileConnectionToolStripMenuItem_Click);
            // 
            // DialogDatabaseManager
            // 
            this.AcceptButton = this.buttonConnect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(509, 316);
            this.Controls.Add(this.splitButtonAdd);
            this.Controls.Add(this.checkBoxRunNewInstance);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.groupBoxExistingEnvironments);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogDatabaseManager";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Environment Wizard";
            this.groupBoxExistingEnvironments.ResumeLayout(false);
            this.groupBoxExistingEnvironments.PerformLayout();
            this.contextMenuStripList.ResumeLayout(false);
            this.contextMenuStripAdd.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here. UpdateResources sets the active-connection label before
        /// LoadConnectionList runs, because the selection handler that LoadConnectionList calls
        /// compares item names with that label to decide whether Remove is allowed.
        /// </summary>
        public DialogDatabaseManager(bool showInTaskbar)
        {
            InitializeComponent();

            // Attaches the Add menu to the split button. splitButtonAdd_Click also shows this same
            // menu just below the button.
            this.splitButtonAdd.ContextMenuStrip = this.contextMenuStripAdd;

            // The list context menu's Add submenu entries are hidden and unwired by the designer.
            // They are made visible here and routed to the same two handlers as the split button's
            // menu, so both menus create environments the same way.
            this.databaseToolStripMenuItem.Visible = true;
            this.databaseToolStripMenuItem.Click += new EventHandler(this.databaseConnectionToolStripMenuItem_Click);
            this.fileToolStripMenuItem.Visible = true;
            this.fileToolStripMenuItem.Click += new EventHandler(this.fileConnectionToolStripMenuItem_Click);
          
            // Runs before the list is loaded, so the group headers and the active label already
            // hold their localized values when items are assigned and selected.
            this.UpdateResources();

            // Captured before any connect attempt can overwrite vCCDbConnection. FormClosed and
            // ReconnectToInitialDatabase both write this value back.
            m_InitialConnectionString = GetXmlConfiguration.GetValueAsString("vCCDbConnection");

            // These handlers are attached in code instead of in InitializeComponent. The selection
            // handler keeps the buttons and menu items in step with the selected item.
            this.listViewConnections.SelectedIndexChanged += new EventHandler(this.listViewConnections_SelectedIndexChanged);
            this.listViewConnections.DoubleClick += new EventHandler(this.listView1_DoubleClick);
            this.HelpButtonClicked += new CancelEventHandler(this.DialogDatabaseManager_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(this.DialogDatabaseManager_HelpRequested);
            this.FormClosed += new FormClosedEventHandler(this.DialogDatabaseManager_FormClosed);
            this.Shown += new EventHandler(this.DialogDatabaseManager_Shown);

            // Besides filling the list, this opens both configuration objects and their sections.
            // Every add, edit and remove handler needs those, so this call must come before any of
            // them can run.
            this.LoadConnectionList();

            // Only turns the taskbar button on. Passing false keeps the designer setting, which is
            // off.
            if (showInTaskbar)
            {
                this.ShowInTaskbar = showInTaskbar;
            }

            // The empty-list message is not shown from the constructor. It is deferred to the
            // Shown event so it appears over the visible dialog.
            if (this.listViewConnections.Items.Count == 0)
            {
                m_ShowMessageNoConnections = true;
            }
        }

        #endregion

        /// <summary>
        /// Acts only when the constructor found no environments, and clears the flag so a later
        /// Shown does not repeat the message. In a remote desktop session only the information
        /// message appears. Otherwise the Add menu opens right after the message so the user can
        /// create a first environment.
        /// </summary>
        private void DialogDatabaseManager_Shown(object sender, EventArgs e)
        {
            if (m_ShowMessageNoConnections)
            {
                if (GetXmlConfiguration.RemoteDesktop)
                {
                    MessageBox.Show(this, GetResources.Res("DialogDatabaseManager.NoConnectionsAvailableRD.Text"), 
                        ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(this, GetResources.Res("DialogDatabaseManager.NoConnectionsAvailable.Text"), 
                        ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.splitButtonAdd_Click(null, null);
                }

                m_ShowMessageNoConnections = false;
            }
        }

        /// <summary>
        /// Handles F1 by delegating to the title-bar help handler, so both open the same topic.
        /// Marking the event handled stops it from going on to parent controls.
        /// </summary>
        private void DialogDatabaseManager_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.DialogDatabaseManager_HelpButtonClicked(null, null);

            if (hlpevent != null)
            {
                hlpevent.Handled = true;
            }
        }

        /// <summary>
        /// Opens help topic 1017. Cancelling the event keeps the form from entering the
        /// context-help cursor mode that the title-bar help button normally starts. Both arguments
        /// may be null when called from HelpRequested.
        /// </summary>
        private void DialogDatabaseManager_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            prileno.vCCCommonLib.Helper.HelpFileCaller.OpenHelpTopic(1017);
        
            if (e != null)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Puts the 'none' resource text in the label, which is exactly what Connected compares
        /// against, and clears the stored active name. After this no list item matches the label,
        /// so the selection handler allows Remove on every item.
        /// </summary>
        public void ResetActiveConnection()
        {
            this.labelActiveConnection.Text = GetResources.Res("DialogDatabaseManager.ActiveConnection.None.Text");
            GetXmlConfiguration.ActiveConnectionName = string.Empty;
        }

        /// <summary>
        /// Writes the starting value back to vCCDbConnection on every close, whether or not a
        /// switch succeeded. A confirmed switch is carried by ActiveConnectionName and the
        /// CurrentConnection profile value, not by vCCDbConnection.
        /// </summary>
        private void DialogDatabaseManager_FormClosed(object sender, FormClosedEventArgs e)
        {
            GetXmlConfiguration.ReplaceConfigValue("vCCDbConnection", m_InitialConnectionString);
        }
        
        /// <summary>
        /// Replaces designer texts with localized resources for the title, labels, buttons, both
        /// menus and the list groups. It also sets the active-connection label from
        /// ActiveConnectionName, which the Remove rule and the Connected property read.
        /// </summary>
        private void UpdateResources()
        {
            this.labelActiveEnvironmentPrefix.Text = GetResources.Res("DialogDatabaseManager.ActiveConnection.Text");
            this.groupBoxExistingEnvironments.Text = GetResources.Res("DialogDatabaseManager.AvailableConnections.Text");
            this.splitButtonAdd.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.OK_AsterixOnNextKey);
            this.buttonRemove.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonRemove);
            this.buttonEdit.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Edit_AsterixOnNextKey);
            this.buttonConnect.Text = GetResources.Res("DialogDatabaseManager.Button.Connect.Text");
            this.buttonClose.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonClose);

            this.Text = GetResources.Res("DialogDatabaseManager.jalraLia.Title.Text"); 
            // An empty ActiveConnectionName leaves the label empty rather than showing the 'none'
            // text that ResetActiveConnection uses.
            this.labelActiveConnection.Text = GetXmlConfiguration.ActiveConnectionName;         

            this.checkBoxRunNewInstance.Text = GetResources.Res("DialogDatabaseManager.CheckBox.RunNewInstance.Text");

            // Menu texts have '&' removed so no mnemonic underline appears in the context menu.
            // Button texts keep their mnemonics.
            this.addToolStripMenuItem.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonAdd).Replace("&", string.Empty);
            this.editToolStripMenuItem.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonEdit).Replace("&", string.Empty);
            this.removeToolStripMenuItem.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonRemove).Replace("&", string.Empty);
            this.connectToolStripMenuItem.Text = GetResources.Res("DialogDatabaseManager.Button.Connect.Text").Replace("&", string.Empty);
            this.copyToClibboardToolStripMenuItem.Text = GetResources.Res("DialogDatabaseManager.Menu.CopyToClipboard.Text").Replace("&", string.Empty);
            this.toolStripMenuItemCreateShortcut.Text = GetResources.Res("DialogDatabaseManager.Menu.CreateShortcut.Text").Replace("&", string.Empty);

            this.databaseConnectionToolStripMenuItem.Text = GetResources.Res("DialogDatabaseManager.AddDatabase.Text");
            this.fileConnectionToolStripMenuItem.Text = GetResources.Res("DialogDatabaseManager.AddFile.Text");

            this.databaseToolStripMenuItem.Text = GetResources.Res("DialogDatabaseManager.AddDatabase.Text");
            this.fileToolStripMenuItem.Text = GetResources.Res("DialogDatabaseManager.AddFile.Text");

            //ListView
            this.listViewConnections.Groups[0].Header = GetResources.Res("DialogDatabaseManager.ListView.Database.Text");
            // Index 1 is the File group and index 0, set just above, is the Database group, in the
            // order the designer added them. LoadConnectionList assigns items by these same
            // indices.
            this.listViewConnections.Groups[1].Header = GetResources.Res("DialogDatabaseManager.ListView.File.Text");
        }

        /// <summary>
        /// Rebuilds the list from GetXmlConfiguration.LoadConnectionsToList, reopens both
        /// configuration files, then restores the selection and button states. Each item's Tag
        /// holds its EnvironmentParams, and every handler reads the selected environment back from
        /// there. The add, edit and remove handlers all call this after saving.
        /// </summary>
        private void LoadConnectionList()
        {
            // The method runs again after every change, so the file counter and the items are
            // cleared before refilling.
            this.m_FileEnvCount = 0;
            this.listViewConnections.Items.Clear();

            List<EnvironmentParams> envList = GetXmlConfiguration.LoadConnectionsToList();

            foreach (EnvironmentParams ep in envList)
            {
                // Image 1 marks environments shared by all profiles and image 0 marks per-user
                // ones, following the key order in imageList1.
                int imgIndex = 0;
                if (ep.UseForAll)
                {
                    imgIndex = 1;
                }

                ListViewItem item = new ListViewItem(ep.EnvironmentName, imgIndex);

                // Any type other than Database goes to the File group and is counted in
                // m_FileEnvCount.
                if (ep.Type == EnvironmentType.Database)
                {
                    item.Group = this.listViewConnections.Groups[0];
                }
                else 
                {
                    item.Group = this.listViewConnections.Groups[1];
                    this.m_FileEnvCount++;
                    // Only file environments get a tooltip, built from the protection-mode label
                    // with '&' removed plus the mode's name. A protection mode other than the
                    // three checked here leaves the tooltip empty.
                    if (ep.ProtectionMode == EnvironmentProtection.WINDOWS_SID)
                    {
                        item.ToolTipText = GetResources.Res("DialogCreateFile.LabelProtectMode.Text").Replace("&", string.Empty) + " " + GetResources.Res("DialogCreateFile.ProtectWindowsSID.Text");
                    }
                    else if (ep.ProtectionMode == EnvironmentProtection.STANDARD_PASSWORD)
                    {
                        item.ToolTipText = GetResources.Res("DialogCreateFile.LabelProtectMode.Text").Replace("&", string.Empty) + " " + GetResources.Res("DialogCreateFile.ProtectStandard.Text");
                    }
                    else if (ep.ProtectionMode == EnvironmentProtection.USER_PASSWORD)
                    {
                        item.ToolTipText = GetResources.Res("DialogCreateFile.LabelProtectMode.Text").Replace("&", string.Empty) + " " + GetResources.Res("DialogCreateFile.ProtectPassword.Text");
                    }
                }

                item.Tag = ep;

                this.listViewConnections.Items.Add(item);
            }

            // The section fields are replaced here on each reload. After this the handlers edit
            // the sections of the configuration objects just obtained.
            m_ConfigFileUser = GetXmlConfiguration.GetConfigurationFileForUser();
            m_ConfigFileAll = GetXmlConfiguration.GetConfigurationFileForAll();

            m_csSectionUser = m_ConfigFileUser.ConnectionStrings;
            m_csSectionAll = m_ConfigFileAll.ConnectionStrings;

            string activeConnection = GetXmlConfiguration.ActiveConnectionName;

            // With no items, the Remove, Connect and Edit buttons are turned off directly and the
            // selection handler is not called.
            if (listViewConnections.Items.Count == 0)
            {
                this.buttonRemove.Enabled = false;
                this.buttonConnect.Enabled = false;
                this.buttonEdit.Enabled = false;
            }
            else
            {
                // Preselects the active environment by name. If the name is not in the list,
                // SelectItemInList leaves nothing selected and the handler call below disables the
                // item actions.
                if (!string.IsNullOrEmpty(activeConnection))
                {
                    this.SelectItemInList(activeConnection);
                }

                //Activate buttons
                this.listViewConnections_SelectedIndexChanged(null,null);
            }

            // Sorts items by their text in ascending order. This happens after selection, so the
            // selected item stays selected but may move.
            this.listViewConnections.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewConnections.Sort();
        }

        /// <summary>
        /// Tells only whether the label differs from the 'none' resource text. It reflects what
        /// UpdateResources or ResetActiveConnection last wrote, not a live database check.
        /// </summary>
        public bool Connected
        {
            get
            {
                if (labelActiveConnection.Text != GetResources.Res("DialogDatabaseManager.ActiveConnection.None.Text"))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Drops the Add menu directly below the button's left edge. The Shown handler also calls
        /// this with null arguments to open the menu when no environments exist.
        /// </summary>
        private void splitButtonAdd_Click(object sender, EventArgs e)
        {
            this.contextMenuStripAdd.Show(this.splitButtonAdd, 0, this.splitButtonAdd.Height);
        }

        /// <summary>
        /// Clears the selection, then selects the first item whose EnvironmentName equals name
        /// exactly, comparing case-sensitively. It returns false when nothing matches and leaves
        /// the list unselected. The add handlers use the result to decide whether to connect right
        /// away.
        /// </summary>
        private bool SelectItemInList(string name)
        {
            this.listViewConnections.SelectedIndices.Clear();

            foreach (ListViewItem item in this.listViewConnections.Items)
            {
                EnvironmentParams ep = (EnvironmentParams)item.Tag;

                if (ep.EnvironmentName == name)
                {
                    item.Selected = true;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Edits the selected environment in a one-page wizard chosen by its type. The result is
        /// written back to the section the environment lived in, or moved to the other section if
        /// its scope changed. Entries are found by 'vCC:' plus the name the item had before the
        /// edit.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            DialogWizardTemplate wizard = new DialogWizardTemplate();
            
            AccessDatabaseCredentials accessCredits = null;
            FileConnection fileConnection = null;
            FileProtection fileProtection = new FileProtection();

            // SelectedItems[0] assumes a selection exists. The Edit button and its menu item (F2)
            // are enabled only while one does.
            EnvironmentParams ep = (EnvironmentParams)this.listViewConnections.SelectedItems[0].Tag;
            string connectionString = ep.ConnectionString;

            // Rebuilds properties from the stored connection string. The name, the raw string and
            // the UseForAll flag are then copied from the list item, because the wizard pages work
            // on these properties.
            EnvironmentParams accessConnectionProperties = GetDbProvider.GetConnectionProperties(connectionString);
            accessConnectionProperties.EnvironmentName = ep.EnvironmentName;

            // Recorded before the wizard runs, since the pages may rename the environment. The
            // lookups below still need the key under which the entry is currently stored.
            string oldName = accessConnectionProperties.EnvironmentName;

            DatabaseManagerData databaseManagerData = new DatabaseManagerData();
            databaseManagerData.AccessConnectionProperties = accessConnectionProperties;
            databaseManagerData.AccessConnectionProperties.ConnectionString = connectionString;
            databaseManagerData.AccessConnectionProperties.UseForAll = ep.UseForAll;

            // Database entries get the credentials page with a test button and the name locked
            // (EditConnectionName false). File entries get the file page in edit mode and keep
            // their protection mode.
            if (ep.Type == EnvironmentType.Database)
            {
                accessCredits = new AccessDatabaseCredentials();
                wizard.AddDetailUserControl(accessCredits, 0);
                wizard.Image = imageListForWizard.Images[0];
                wizard.Text = GetResources.Res("General.Wizard.EditDatabase.Text");
                wizard.HelpTopicId = 1025;
                accessCredits.DatabaseManagerData = databaseManagerData;
                accessCredits.ShowTestConnection = true;
                accessCredits.EditConnectionName = false;
            }
            else
            {
                fileConnection = new FileConnection();
                wizard.AddDetailUserControl(fileConnection, 0);
                wizard.Image = imageListForWizard.Images[1];
                wizard.Text = GetResources.Res("General.Wizard.EditFile.Text");
                wizard.HelpTopicId = 1026;
                databaseManagerData.AccessConnectionProperties.ProtectionMode = ep.ProtectionMode;
                fileConnection.DatabaseManagerData = databaseManagerData;
                fileConnection.EditConnection = true;
            }

            // Record which files need saving. A change of scope touches both sections, so both
            // flags end up true. An edit within one scope sets only that scope's flag.
            bool inGlobal = false;
            bool inUser = false;

            if (wizard.ShowWizard() == DialogResult.OK)
            {
                bool origUseForAll = ep.UseForAll;

                // The old scope (origUseForAll) and the new scope from the wizard give four cases.
                // Within the same scope, the matching entry is renamed and its string rewritten in
                // place. When the scope changes, the entry is removed from the old section and
                // added to the other one.
                if (origUseForAll)
                {
                    inGlobal = true;

                    if (databaseManagerData.AccessConnectionProperties.UseForAll)
                    {
                        // Matching uses the exact key 'vCC:' plus the old name, and the loop stops
                        // at the first hit. When nothing matches, the section is left unchanged
                        // but the file is still saved.
                        foreach (ConnectionStringSettings element in m_csSectionAll.ConnectionStrings)
                        {
                            if (element.Name == "vCC:" + oldName)
                            {
                                accessConnectionProperties = databaseManagerData.AccessConnectionProperties;
                                element.Name = "vCC:" + accessConnectionProperties.EnvironmentName;
                                element.ConnectionString = accessConnectionProperties.ConnectionString;
                                break;
                            }
                        }
                    }
                    else
                    {
                        m_csSectionAll.ConnectionStrings.Remove("vCC:" + accessConnectionProperties.EnvironmentName);
                        // The new entry stores the environment type as its provider name, as the
                        // add handlers do for new entries.
                        m_csSectionUser.ConnectionStrings.Add(new ConnectionStringSettings("vCC:" + databaseManagerData.AccessConnectionProperties.EnvironmentName,
                                databaseManagerData.AccessConnectionProperties.ConnectionString, databaseManagerData.AccessConnectionProperties.Type.ToString()));

                        inUser = true;
                    }
                }
                else
                {
                    // A per-user original always needs the user file saved: for an in-place edit,
                    // or because the entry is being removed from it.
                    inUser = true;

                    if (!databaseManagerData.AccessConnectionProperties.UseForAll)
                    {
                        foreach (ConnectionStringSettings element in m_csSectionUser.ConnectionStrings)
                        {
                            if (element.Name == "vCC:" + oldName)
                            {
                                accessConnectionProperties = databaseManagerData.AccessConnectionProperties;
                                element.Name = "vCC:" + accessConnectionProperties.EnvironmentName;
                                element.ConnectionString = accessConnectionProperties.ConnectionString;
                                break;
                            }
                        }
                    }
                    else
                    {
                        m_csSectionUser.ConnectionStrings.Remove("vCC:" + accessConnectionProperties.EnvironmentName);
                        m_csSectionAll.ConnectionStrings.Add(new ConnectionStringSettings("vCC:" + databaseManagerData.AccessConnectionProperties.EnvironmentName,
                                databaseManagerData.AccessConnectionProperties.ConnectionString, databaseManagerData.AccessConnectionProperties.Type.ToString()));

                        inGlobal = true;
                    }
                }

                // Save errors go to vCCException.LogError and do not stop the handler. The list is
                // reloaded either way.
                if (inUser)
                {
                    try
                    {
                        m_ConfigFileUser.Save(ConfigurationSaveMode.Modified);
                    }
                    catch (Exception ex)
                    {
                        vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Manager,
                            GetResources.ResError("DialogDatabaseManager.ErrorWritingConfigFile") + Environment.NewLine + Environment.NewLine + ex.Message, true);
                    }
                }

                if (inGlobal)
                {
                    try
                    {
                        m_ConfigFileAll.Save(ConfigurationSaveMode.Modified);
                    }
                    catch (Exception ex)
                    {
                        vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Manager,
                            GetResources.ResError("DialogDatabaseManager.ErrorWritingConfigFile") + Environment.NewLine + Environment.NewLine + ex.Message, true);
                    }
                }

                // The index is taken before the reload, which clears and re-sorts the list. The
                // same index is then selected again afterwards.
                int selIndex = listViewConnections.SelectedIndices[0];

                LoadConnectionList();

                listViewConnections.Items[selIndex].Selected = true;           
            }

            // The wizard pages are disposed once the wizard has closed, on both the OK and the
            // cancel path.
            if (accessCredits != null)
            {
                accessCredits.Dispose();
                accessCredits = null;
            }

            if (fileConnection != null)
            {
                fileConnection.Dispose();
                fileConnection = null;
            }

            if (fileProtection != null)
            {
                fileProtection.Dispose();
                fileProtection = null;
            }
        }

        /// <summary>
        /// After a Yes, removes 'vCC:' plus the selected name from the section that matches the
        /// item's scope and saves only that file. The button and its Delete-key menu item are
        /// disabled for the item whose name equals the active label.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            DialogResult selection = MessageBox.Show(this, GetResources.Res("DialogDatabaseManager.DeleteConnection.Text"),
                ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Question), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (selection == DialogResult.Yes)
            {
                EnvironmentParams cep = (EnvironmentParams)this.listViewConnections.SelectedItems[0].Tag;

                if (cep.UseForAll)
                {
                    m_csSectionAll.ConnectionStrings.Remove("vCC:" + cep.EnvironmentName);

                    try
                    {
                        m_ConfigFileAll.Save(ConfigurationSaveMode.Modified);
                    }

                    catch (Exception ex)
                    {
                        vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Manager,
                            GetResources.ResError("DialogDatabaseManager.ErrorWritingConfigFile") + Environment.NewLine + Environment.NewLine + ex.Message, true);
                    }
                }
                else
                {
                    m_csSectionUser.ConnectionStrings.Remove("vCC:" + cep.EnvironmentName);

                    try
                    {
                        m_ConfigFileUser.Save(ConfigurationSaveMode.Modified);
                    }

                    catch (Exception ex)
                    {
                        vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Manager, 
                            GetResources.ResError("DialogDatabaseManager.ErrorWritingConfigFile") + Environment.NewLine + Environment.NewLine + ex.Message, true);
                    }
                }

                // Reloads so the list and the cached sections match the files after the removal.
                this.LoadConnectionList();
            }
        }


        /// <summary>
        /// buttonClose also carries DialogResult Cancel and is the form's CancelButton, so Escape
        /// closes the dialog the same way.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Splits the string on ';' and each part at its first '=' only, so values that contain '='
        /// stay whole. Keys are upper-cased and trimmed before they are compared with whichPart, so
        /// whichPart must hold upper-case names. Example: 'Server=x; pwd=a=b' with PwdStrings
        /// returns true with foundPart {' pwd', 'a=b'}. With no match, or a null or empty string,
        /// foundPart stays {"", ""}.
        /// </summary>
        private static bool getPartOfConnectionString(string[] whichPart, string connectionString, out string[] foundPart)
        {
            string val;
            string[] foundParts;
            string[] parts;
            char[] splitChar;

            bool found = false;

            foundPart = new string[] { "", "" };

            if ((connectionString != null) && (connectionString.Length > 0))
            {
                parts = connectionString.Split(';');
                splitChar = new char[] { '=' };
                foreach (string one_part in parts)
                {
                    foundParts = one_part.Split(splitChar, 2);
                    if (foundParts.Length > 1)
                    {
                        // Only the comparison uses the normalized key. foundPart[0] keeps the key
                        // exactly as written, including case and surrounding spaces.
                        val = foundParts[0].ToUpper().Trim();
                        foreach (string scf in whichPart)
                        {
                            if (scf.Equals(val))
                            {
                                foundPart = foundParts;
                                // Takes everything after the first '=' from the untouched part,
                                // which keeps any spaces around the value.
                                foundPart[1] = one_part.Remove(0, foundPart[0].Length + 1);
                                found = true;

                                return found;
                            }
                        }
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Finds the first PWD or PASSWORD pair, trims its value, and passes it through
        /// vSIT.Decrypt or vSIT.Encrypt depending on decrypt. The 'key=value' text is then replaced
        /// with the result. A string without such a pair comes back unchanged. A failure inside the
        /// transform is rethrown as a vCCException with the original as inner exception.
        /// </summary>
        internal static string TransformPwdInConnection(string connectionString, bool decrypt)
        {
            string[] onePair;
            string result;

            if (getPartOfConnectionString(PwdStrings, connectionString, out onePair))
            {
                string jetpwd = onePair[1].Trim();
                try
                {
                    if (decrypt)
                    {
                        result = vSIT.Decrypt(jetpwd);
                    }
                    else
                    {
                        result = vSIT.Encrypt(jetpwd);
                    }
                }
                catch (Exception ex)
                {
                    throw new vCCException(prileno.CommonLib.ExceptionHandler.CustomExceptionType.Error, ex, vCCExceptionSource.Configuration, "Error to transform password in database connection!", string.Empty);
                }                

                // The search text is the key exactly as written, then '=', then the trimmed value.
                // string.Replace changes every occurrence of that text, not just the first.
                return connectionString.Replace(onePair[0] + "=" + jetpwd, onePair[0] + "=" + result);
            }

            return connectionString;
        }

        /// <summary>
        /// Upper-case because getPartOfConnectionString upper-cases keys before comparing them with
        /// these entries.
        /// </summary>
        public static string[] PwdStrings = new string[] { "PWD", "PASSWORD" };
        private static string[] IntegratedStrings = new string[] { "INTEGRATED SECURITY", "TRUSTED_CONNECTION" };
        private static string[] IntegratedYesStrings = new string[] {"YES", "TRUE", "SSPI"};

        /// <summary>
        /// Starts the current executable again through the shell with no arguments. Before calling
        /// this, callers store the chosen environment as the CurrentConnection profile value. Close
        /// only releases this Process object; the started program keeps running.
        /// </summary>
        private void StartNewInstance()
        {
            Process jalraLia = null;

            try
            {
                jalraLia = new Process();
                jalraLia.StartInfo.FileName = Application.ExecutablePath;
                jalraLia.StartInfo.UseShellExecute = true;
                jalraLia.StartInfo.CreateNoWindow = true;

                jalraLia.Start();
            }
            catch (Exception)
            {
                // Shown with no owner window, so the message is not tied to this dialog.
                MessageBox.Show(null, "Application could not be started.", ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                jalraLia.Close();
            }
        }

        /// <summary>
        /// Restores vCCDbConnection to the starting value and repeats the connect reload sequence:
        /// reset the password flag, clear the cached version, reload preferences from the database,
        /// then reload modules. If modules cannot be loaded even for the starting connection, the
        /// application exits. Nothing happens when the starting value was empty.
        /// </summary>
        private void ReconnectToInitialDatabase()
        {
            if (!string.IsNullOrEmpty(m_InitialConnectionString))
            {
                GetXmlConfiguration.ReplaceConfigValue("vCCDbConnection", m_InitialConnectionString);
                GetDbProvider.PwdStillDecrypted = false;
                ConfigDb.CurrentVersion = string.Empty;
                GetPreferences.LoadConfigurationFromDatabase();

                if (!ModuleAccessor.LoadModules())
                {
                    MessageBox.Show(this, GetResources.ResError("DialogDatabaseManager.ErrorReconnectOldConnection.Text"), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Question),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Offline mode is switched off for the attempt and restored in finally. File environments
        /// skip all database checks. Database environments are probed, made current in
        /// vCCDbConnection, have modules reloaded, and must pass CheckDatabaseVersion. Both kinds
        /// then either start a new instance or, after confirmation, set the active name and close
        /// with Retry.
        /// </summary>
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            bool offlineMode = GetXmlConfiguration.OfflineMode;
            GetXmlConfiguration.OfflineMode = false;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Called from the button, the context menu, a double-click and the add handlers.
                // Each caller either depends on Connect being enabled or has just selected the
                // item through SelectItemInList.
                EnvironmentParams ep = (EnvironmentParams)this.listViewConnections.SelectedItems[0].Tag;
                string connectionString = ep.ConnectionString;

                if (ep.Type == EnvironmentType.File)
                {
                    // In new-instance mode only the profile value is written and the dialog stays
                    // open. The return still runs the finally block, which restores offline mode
                    // and the cursor.
                    if (checkBoxRunNewInstance.Checked)
                    {
                        ProfileData.SetValue(ProfileKeys.CurrentConnection, ep.EnvironmentName);
                        StartNewInstance();
                        return;
                    }

                    DialogResult result = DialogResult.None;

                    // When the add wizard asked to connect directly, no question is shown and the
                    // answer counts as Yes.
                    if (m_ConnectDirectly)
                    {
                        result = DialogResult.Yes;
                    }
                    else
                    {
                        result = MessageBox.Show(this, string.Format(GetResources.Res("DialogDatabaseManager.RestartApp.Offline.Text"), ep.EnvironmentName),
                            ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Question), MessageBoxButtons.YesNo, MessageBoxIcon.Warning); 
                    }

                    if (result == DialogResult.Yes)
                    {
                        // A file switch records the active name and the profile value without
                        // touching vCCDbConnection, then leaves with Retry.
                        GetXmlConfiguration.ActiveConnectionName = ep.EnvironmentName;
                        ProfileData.SetValue(ProfileKeys.CurrentConnection, ep.EnvironmentName);

                        Cursor.Current = Cursors.Default;
                        this.DialogResult = DialogResult.Retry;
                        this.Close();
                    }

                    return;
                }

                // The stored string is decrypted by ConnectionHelper for the probe and the version
                // check. The stored form itself is what goes into vCCDbConnection below.
                string connStrDecr = ConnectionHelper.DecryptConnectionString(ep.ConnectionString);
                Exception dbExist = DatabaseExist(connStrDecr);

                // An unreachable database is logged as a warning and the method returns before
                // vCCDbConnection is changed, so nothing needs restoring.
                if (dbExist != null)
                {
                    vCCException.LogError(vCCExceptionType.Warning, dbExist, vCCExceptionSource.DataBase,
                        GetResources.Res("DialogDatabaseManager.DatabaseNotAvailable.Text"), true);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // From here vCCDbConnection points at the chosen database. The module-failure,
                // version-check and decline paths below call ReconnectToInitialDatabase to put the
                // starting value back.
                GetXmlConfiguration.ReplaceConfigValue("vCCDbConnection", connectionString);
                // The password flag and the cached version are reset before preferences are
                // reloaded. ReconnectToInitialDatabase uses the same order.
                GetDbProvider.PwdStillDecrypted = false;
                ConfigDb.CurrentVersion = string.Empty;
                GetPreferences.LoadConfigurationFromDatabase();

                // License version checks are suppressed only around LoadModules and turned back on
                // for both of its outcomes.
                ModuleAccessor.DoNotCheckLicenseVersion = true;

                if (!ModuleAccessor.LoadModules())
                {
                    ModuleAccessor.DoNotCheckLicenseVersion = false;

                    MessageBox.Show(this, GetResources.ResError("DialogDatabaseManager.ErrorLoadingModules.Text"),
                        ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Question), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    ReconnectToInitialDatabase();

                    Cursor.Current = Cursors.Default;
                    return;
                }

                ModuleAccessor.DoNotCheckLicenseVersion = false;

                // This may show update questions and run the update wizard. It returns true only
                // when no update is needed or an accepted update succeeded.
                if (CheckDatabaseVersion(connStrDecr))
                {
                    if (checkBoxRunNewInstance.Checked)
                    {
                        ProfileData.SetValue(ProfileKeys.CurrentConnection, ep.EnvironmentName);
                        StartNewInstance();
                        return;
                    }

                    DialogResult result = DialogResult.Cancel;

                    if (m_ConnectDirectly)
                    {
                        result = DialogResult.Yes;
                    }
                    else
                    {
                        result = MessageBox.Show(this, string.Format(GetResources.Res("DialogDatabaseManager.RestartApp.Text"),
                            ((EnvironmentParams)this.listViewConnections.SelectedItems[0].Tag).EnvironmentName),
                            ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Question), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    }

                    // Any answer other than Yes rolls back to the starting connection.
                    if (result == DialogResult.Yes)
                    {
                        GetXmlConfiguration.ActiveConnectionName = ep.EnvironmentName;
                        ProfileData.SetValue(ProfileKeys.CurrentConnection, ep.EnvironmentName);

                        Cursor.Current = Cursors.Default;
                        this.DialogResult = DialogResult.Retry;
                        this.Close();
                    }
                    else
                    {
                        ReconnectToInitialDatabase();
                    }
                }
                else
                {
                    ReconnectToInitialDatabase();
                }

                // Reached on every path that does not return early, including after Close was
                // requested on the Yes path.
                ConfigDb.CurrentVersion = string.Empty;
            }
            finally
            {
                GetXmlConfiguration.OfflineMode = offlineMode;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Probes the database by opening and then closing a DbProviderSql connection. It returns
        /// null when both succeed, or the caught exception, which buttonConnect_Click logs as a
        /// warning.
        /// </summary>
        public static Exception DatabaseExist(string connection)
        {
            try
            {
                DbProviderSql dbProviderSql = new DbProviderSql(connection);
                dbProviderSql.OpenConnection(connection);
                dbProviderSql.CloseConnection();
                return null;
            }
            catch (Exception ex)
            {
                return ex;
            }
        }

        /// <summary>
        /// Writes the given plain connection, re-encrypted, to vCCDbConnection. For each loaded
        /// module it compares the version registered in the database with what the module accepts
        /// and builds a ModuleVersion list. It returns false when any module reports
        /// UpdateNotSupported or the user declines an update. When an update is accepted it returns
        /// UpdateDatabaseVersion's result, otherwise true. Any exception leads to a schema check
        /// and possibly a full update.
        /// </summary>
        private bool CheckDatabaseVersion(string connection)
        {
            try
            {
                bool updateNeeded = false;
                bool updateNotSupported = false;
                GetXmlConfiguration.ReplaceConfigValue("vCCDbConnection", ConnectionHelper.EncryptConnectionString(connection));
                bool updateNotSupportedOldRD = false;

                List<ModuleVersion> modVersions = new List<ModuleVersion>();

                foreach (IModuleComplete mc in ModuleAccessor.AllModules)
                {
                    ModuleVersion mv = new ModuleVersion();
                    mv.ModuleType = mc.ModuleData.ModuleEnum;

                    // Only modules whose original object implements IModuleInstall have a schema
                    // version. All others are recorded as NoUpdateAvailable.
                    if (typeof(IModuleInstall).IsInstanceOfType(mc.ModuleData.ModuleOriginal))
                    {
                        string modVer = ModulesDb.GetRegisteredModuleVersion(mc.ModuleData.ModuleEnum);

                        mv.Version = modVer;

                        // No registered version is treated like a Create result: the module is
                        // marked NotAvailable and an update is needed.
                        if (string.IsNullOrEmpty(modVer))
                        {
                            updateNeeded = true;
                            mv.Status = ModuleVersion.ModuleStatus.NotAvailable;
                        }
                        else
                        {
                            InstallValidation val = ((IModuleInstall)mc.ModuleData.ModuleOriginal).CheckModuleVersion(modVer);

                            if (val == InstallValidation.Create)
                            {
                                updateNeeded = true;
                                mv.Status = ModuleVersion.ModuleStatus.NotAvailable;
                            }
                            else if (val == InstallValidation.UpdateSupported)
                            {
                                updateNeeded = true;
                                mv.Status = ModuleVersion.ModuleStatus.UpdateAvailable;
                            }
                            else if (val == InstallValidation.UpdateNotSupported)
                            {
                                updateNotSupported = true;
                                mv.Status = ModuleVersion.ModuleStatus.UpdateNotSupported;

                                try
                                {
                                    // Only the first character of the registered version is read
                                    // as the major number. Example: '6.2' gives 6, which is below
                                    // 7, so updateNotSupportedOldRD is set. A non-numeric first
                                    // character throws and the empty catch ignores it.
                                    string mainServerVersion = mv.Version.Substring(0, 1);
                                    if (Convert.ToInt32(mainServerVersion) < 7)
                                    {
                                        updateNotSupportedOldRD = true;
                                    }
                                }
                                catch (Exception) { }
                            
                                // The flag is never reset within the loop, so once any module sets
                                // it, later unsupported modules are logged only in a remote
                                // desktop session. Unsupported modules seen before that are still
                                // logged.
                                if (GetXmlConfiguration.RemoteDesktop || !updateNotSupportedOldRD)
                                {
                                    EventLog.WriteEntry("prileno", 
                                        string.Format("Update module '{0}' not supported. Installed version: {1} ", mc.ModuleName, modVer));
                                }
                            }
                            else
                            {
                                mv.Status = ModuleVersion.ModuleStatus.UpToDate;
                            }
                        }
                    }
                    else
                    {
                        mv.Status = ModuleVersion.ModuleStatus.NoUpdateAvailable;
                    }

                    modVersions.Add(mv);
                }

                // An unsupported update outranks a needed one, so no update is offered. The
                // message variant follows the same remote-desktop and old-version condition used
                // for logging.
                if (updateNotSupported)
                {
                    if (GetXmlConfiguration.RemoteDesktop || !updateNotSupportedOldRD)
                    {
                        MessageBox.Show(this, GetResources.Res("DialogDatabaseManager.UpdateNotSupported.Text"),
                            ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Question), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show(this, GetResources.Res("DialogDatabaseManager.UpdateNotSupportedOldvADM.Text"),
                            ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Question), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    
                    return false;
                }

                if (updateNeeded)
                {
                    DialogResult result = MessageBox.Show(this, GetResources.Res("DialogDatabaseManager.AskForUpdate.Text"),
                            ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.No)
                    {
                        return false;
                    }
                    else
                    {
                        // upgradeLicense ends up true unless the license's maintenance end is
                        // after today and is not DateTime.MaxValue. Example: an end date next
                        // month gives false; DateTime.MaxValue, today or a past date keep true.
                        bool upgradeLicense = false;
                        upgradeLicense = true;
                        // File mode is switched off only while preferences are reloaded from the
                        // target database, and restored before the license date is checked.
                        bool oldFileMode = GetXmlConfiguration.FileMode;
                        GetXmlConfiguration.FileMode = false;
                        GetXmlConfiguration.ReplaceConfigValue("vCCDbConnection", ConnectionHelper.EncryptConnectionString(connection));
                        ConfigDb.CurrentVersion = string.Empty;
                        GetPreferences.LoadConfigurationFromDatabase();

                        LicenseClass licClass = LicenseHandler.readLicense(GetPreferences.GetValueAsString(PreferencesTypes.CoreLicense, false));

                        GetXmlConfiguration.FileMode = oldFileMode;

                        if (licClass.MaintenanceEnd > DateTime.Today && licClass.MaintenanceEnd != DateTime.MaxValue)
                        {
                            upgradeLicense = false;
                        }

                        return UpdateDatabaseVersion(modVersions, connection, upgradeLicense);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the module check ends up here. The error goes to the event log
                // before the schema check decides what to offer.
                EventLog.WriteEntry("prileno", "Error: " + ex.Message + "\r\n\r\n" + ex.StackTrace);

                // Empty scheme info means the connection does not hold a usable schema, so the
                // method reports that and returns false. Otherwise a full update is offered.
                string conInfo = ConfigDb.GetSchemeInfo(connection);

                if (String.IsNullOrEmpty(conInfo))
                {
                    MessageBox.Show(this, GetResources.ResError("DialogDatabaseManager.NoValidDatabase.Text"),
                        ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {

                    DialogResult result = MessageBox.Show(this, GetResources.Res("DialogDatabaseManager.AskForUpdate.Text"),
                        ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.No)
                    {
                        return false;
                    }
                    else
                    {
                        //No change of versions of modules
                        return UpdateDatabaseVersion(null, connection, true);
                    }
                }
            }

            // Reached when every module is up to date or has no update, so the switch may go
            // ahead.
            return true;
        }

        /// <summary>
        /// Runs a two-page wizard, a creation page then a progress page, in UpdateDatabase mode.
        /// The given connection string fills both the create and the access properties. It returns
        /// the progress page's Successfull flag only when the wizard ends with OK; cancel or any
        /// exception gives false. modVersions may be null, as on CheckDatabaseVersion's exception
        /// path.
        /// </summary>
        private bool UpdateDatabaseVersion(List<ModuleVersion> modVersions, string connectionString, bool upgradeLicense)
        {
            DialogWizardTemplate wizard = new DialogWizardTemplate();
            CreateDatabaseInstance create = new CreateDatabaseInstance();
            StatusProgress progress = new StatusProgress();
            DatabaseManagerData databaseManagerData = new DatabaseManagerData();

            databaseManagerData.FeatureSelection = DatabaseManagerData.FeatureSelectionTypes.UpdateDatabase;

            try
            {
                databaseManagerData.CreateConnectionProperties = new EnvironmentParams();
                databaseManagerData.CreateConnectionProperties.ConnectionString = connectionString;
                databaseManagerData.CreateConnectionProperties.GetPropertiesFromConnectionString(connectionString);
                databaseManagerData.AccessConnectionProperties = new EnvironmentParams();
                databaseManagerData.AccessConnectionProperties.ConnectionString = connectionString;
                databaseManagerData.AccessConnectionProperties.GetPropertiesFromConnectionString(connectionString);

                // Passed through to the shared data so the pages can tell whether the license
                // should be upgraded along with the schema.
                databaseManagerData.UpgradeLicense = upgradeLicense;

                create.DatabaseManagerData = databaseManagerData;
                progress.DatabaseManagerData = databaseManagerData;
                progress.UpdateList = modVersions;

                wizard.AddDetailUserControl(create, 0);
                wizard.AddDetailUserControl(progress, 1);
                wizard.AskWhenCancelPressed = true;
                wizard.Image = imageListForWizard.Images[0];
                wizard.Text = GetResources.Res("General.Wizard.CreateDatabase.Text");

                wizard.ShowInTaskbar = true;

                if (wizard.ShowWizard() == DialogResult.OK)
                {
                    // Successfull is read before the finally block disposes the progress page, so
                    // the disposal does not affect the returned value.
                    return progress.Successfull;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (create != null)
                {
                    create.Dispose();
                    create = null;
                }

                if (progress != null)
                {
                    progress.Dispose();
                    progress = null;
                }

                databaseManagerData = null;                
            }

            return false;
        }

        /// <summary>
        /// Double-click connects only when Connect is enabled, which means an item is selected.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (buttonConnect.Enabled)
            {
                this.buttonConnect_Click(null, null);
            }
        }
        
        /// <summary>
        /// Keeps the buttons and context-menu items in step with the selection, and is also called
        /// with null arguments by LoadConnectionList. With no selection, every item action is off.
        /// Otherwise everything is on except Remove, which stays off for the item whose name equals
        /// the active label text.
        /// </summary>
        private void listViewConnections_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listViewConnections.Items.Count == 0 || this.listViewConnections.SelectedItems.Count == 0)
            {
                this.buttonRemove.Enabled = false;
                this.removeToolStripMenuItem.Enabled = false;
                this.buttonEdit.Enabled = false;
                this.editToolStripMenuItem.Enabled = false;
                this.buttonConnect.Enabled = false;
                this.connectToolStripMenuItem.Enabled = false;
                this.copyToClibboardToolStripMenuItem.Enabled = false;
                this.toolStripMenuItemCreateShortcut.Enabled = false;
                return;
            }

            this.buttonEdit.Enabled = true;
            this.editToolStripMenuItem.Enabled = true;
            this.buttonConnect.Enabled = true;
            this.connectToolStripMenuItem.Enabled = true;
            this.copyToClibboardToolStripMenuItem.Enabled = true;
            this.toolStripMenuItemCreateShortcut.Enabled = true;

            if (((EnvironmentParams)this.listViewConnections.SelectedItems[0].Tag).EnvironmentName == labelActiveConnection.Text)
            {
                this.buttonRemove.Enabled = false;
                this.removeToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.buttonRemove.Enabled = true;
                this.removeToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Runs the version check against the current vCCDbConnection value. The value is decrypted
        /// first because CheckDatabaseVersion expects plain text and encrypts it again when writing
        /// it back.
        /// </summary>
        public bool CheckModuleVersions()
        {
            return CheckDatabaseVersion(ConnectionHelper.DecryptConnectionString(GetXmlConfiguration.GetValueAsString("vCCDbConnection")));
        }

        /// <summary>
        /// Reads an XML file whose element names carry settings, then either registers a connection
        /// entry (action 'connect') or runs the progress wizard to create a database. Element names
        /// and action values are matched case-insensitively. Other actions need a license that
        /// validates through licensefile or evallicense. An XML error stops reading silently, and
        /// the values read so far are kept.
        /// </summary>
        public bool CreateDatabaseSilent(string dbFile)
        {
            bool valid = false;

            System.Xml.XmlTextReader reader = null;
            DatabaseManagerData databaseManagerData = new DatabaseManagerData();
            databaseManagerData.Silent = true;
            string content;

            try
            {
                reader = new XmlTextReader(dbFile);
                // With no resolver, external resources referenced by the file are not fetched.
                reader.XmlResolver = null;

                databaseManagerData.CreateConnectionProperties = new EnvironmentParams();
                databaseManagerData.AccessConnectionProperties = new EnvironmentParams();

                // For a simple element, ReadString returns its text and leaves the reader on the
                // matching end tag. The switch below therefore sees that element's name together
                // with its text.
                while (reader.Read())
                {
                    content = reader.ReadString();

                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        switch (reader.Name.ToLower())
                        {
                            // Action values other than the three listed leave FeatureSelection
                            // unchanged.
                            case "action":
                                if (content.ToLower() == "create")
                                {
                                    databaseManagerData.FeatureSelection = DatabaseManagerData.FeatureSelectionTypes.CreateDatabase;
                                }

                                if (content.ToLower() == "createwithsql")
                                {
                                    databaseManagerData.FeatureSelection = DatabaseManagerData.FeatureSelectionTypes.CreateDatabaseWithSqlExpress;
                                }

                                if (content.ToLower() == "connect")
                                {
                                    databaseManagerData.FeatureSelection = DatabaseManagerData.FeatureSelectionTypes.ConnectToDatabase;
                                }
                                break;

                            case "connectionname":
                                databaseManagerData.AccessConnectionProperties.EnvironmentName = content;
                                break;
       
                            // Server and database go to both property sets. Credentials are kept
                            // apart: dbuser and dbpwd feed the create properties, dbaccessuser and
                            // dbaccesspwd feed the access properties.
                            case "dbserver":
                                databaseManagerData.AccessConnectionProperties.SQLServer = content;
                                databaseManagerData.CreateConnectionProperties.SQLServer = content;
                                break;

                            case "dbname":
                                databaseManagerData.AccessConnectionProperties.Database = content;
                                databaseManagerData.CreateConnectionProperties.Database = content;
                                break;

                            case "useforallprofiles":
                                try
                                {
                                    databaseManagerData.AccessConnectionProperties.UseForAll = Convert.ToBoolean(content);
                                }
                                catch (Exception) { }
                                break;

                            // An empty dbuser means the database is created with integrated
                            // security and no user name.
                            case "dbuser":
                                if (string.IsNullOrEmpty(content))
                                {
                                    databaseManagerData.CreateConnectionProperties.Integrated = true;
                                    databaseManagerData.CreateConnectionProperties.User = string.Empty;
                                }
                                else
                                {
                                    databaseManagerData.CreateConnectionProperties.Integrated = false;
                                    databaseManagerData.CreateConnectionProperties.User = content;
                                }
                        
                                break;

                            case "dbpwd":
                                // The create password is passed through vSIT.Encrypt as soon as it
                                // is read. The access password is stored as read and transformed
                                // only when the connection entry is written.
                                databaseManagerData.CreateConnectionProperties.Password = vSIT.Encrypt(content);
                                break;

                            case "dbaccessuser":
                                databaseManagerData.AccessConnectionProperties.User = content;
                                break;

                            case "dbaccesspwd":
                                databaseManagerData.AccessConnectionProperties.Password = content;
                                break;

                            case "dbcreatenewdatabase":
                                // Reset to false each time the element appears. Only text that
                                // Convert.ToBoolean reads as true sets it; other text throws and
                                // is ignored.
                                databaseManagerData.CreateNewDatabase = false;
                                try
                                {
                                    if (Convert.ToBoolean(content))
                                    {
                                        databaseManagerData.CreateNewDatabase = true;
                                    }
                                }
                                catch (Exception) { }
                                break;

                            // Evaluated when the end tag is read, using FeatureSelection as set so
                            // far. The order of elements therefore matters: once 'connect' has
                            // been read, license elements are skipped.
                            case "licensefile":
                                if (databaseManagerData.FeatureSelection != DatabaseManagerData.FeatureSelectionTypes.ConnectToDatabase)
                                {
                                    if (SelectAction.GetLicenseText(databaseManagerData, false, content, true, false))
                                    {
                                        valid = true;
                                    }
                                }

                                break;

                            case "evallicense":
                                if (databaseManagerData.FeatureSelection != DatabaseManagerData.FeatureSelectionTypes.ConnectToDatabase)
                                {
                                    try
                                    {
                                        if (Convert.ToBoolean(content))
                                        {
                                            if (SelectAction.GetLicenseText(databaseManagerData, true, string.Empty, true, false))
                                            {
                                                valid = true;
                                            }
                                        }
                                    }
                                    catch (Exception) { }
                                }
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }

            // Connect actions never need a license. For any other action an invalid or missing
            // license returns false here, before anything is written.
            if (!valid)
            {
                if (databaseManagerData.FeatureSelection != DatabaseManagerData.FeatureSelectionTypes.ConnectToDatabase)
                {
                    return false;
                }
            }

            // Builds a connection string from server, database, access user and the vSIT-encrypted
            // access password, then adds it as 'vCC:' plus name to the chosen scope and saves that
            // file at once. This uses the section fields loaded by the constructor, and no '(n)'
            // suffix is tried.
            if (databaseManagerData.FeatureSelection == DatabaseManagerData.FeatureSelectionTypes.ConnectToDatabase)
            {
                try
                {
                    if (databaseManagerData.AccessConnectionProperties.UseForAll)
                    {
                        m_csSectionAll.ConnectionStrings.Add(new ConnectionStringSettings("vCC:" + databaseManagerData.AccessConnectionProperties.EnvironmentName,
                            ConnectionHelper.RecreateConnectionString(string.Empty,
                                databaseManagerData.AccessConnectionProperties.SQLServer, databaseManagerData.AccessConnectionProperties.Database, databaseManagerData.AccessConnectionProperties.User,
                                vSIT.Encrypt(databaseManagerData.AccessConnectionProperties.Password), false, false)));
                        m_ConfigFileAll.Save(ConfigurationSaveMode.Modified);
                    }
                    else
                    {
                        m_csSectionUser.ConnectionStrings.Add(new ConnectionStringSettings("vCC:" + databaseManagerData.AccessConnectionProperties.EnvironmentName, 
                            ConnectionHelper.RecreateConnectionString(string.Empty,
                            databaseManagerData.AccessConnectionProperties.SQLServer, databaseManagerData.AccessConnectionProperties.Database, databaseManagerData.AccessConnectionProperties.User, 
                            vSIT.Encrypt(databaseManagerData.AccessConnectionProperties.Password), false, false)));
                        m_ConfigFileUser.Save(ConfigurationSaveMode.Modified);
                    }
                }
                catch (Exception ex)
                {
                    vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Manager, GetResources.ResError("DialogDatabaseManager.ErrorWritingConfigFile"), false);
                    return false;
                }

                // Stores the new environment as the CurrentConnection profile value.
                ProfileData.SetValue(ProfileKeys.CurrentConnection, databaseManagerData.AccessConnectionProperties.EnvironmentName);
                return true;
            }
            else
            {
                // Only the progress page, in slot 3, is added, so creation runs without the action
                // and credential pages.
                DialogWizardTemplate wizard = new DialogWizardTemplate();
                StatusProgress progress = new StatusProgress();

                bool integratedSecurity = false;

                if (string.IsNullOrEmpty(databaseManagerData.CreateConnectionProperties.User))
                {
                    integratedSecurity = true;
                }

                // The create string uses integrated security exactly when no create user was
                // given. The access string below never does.
                databaseManagerData.CreateConnectionProperties.ConnectionString = ConnectionHelper.RecreateConnectionString(string.Empty,
                        databaseManagerData.CreateConnectionProperties.SQLServer, databaseManagerData.CreateConnectionProperties.Database,
                  databaseManagerData.CreateConnectionProperties.User, databaseManagerData.CreateConnectionProperties.Password, integratedSecurity, false);

                databaseManagerData.AccessConnectionProperties.ConnectionString = ConnectionHelper.RecreateConnectionString(string.Empty,
                       databaseManagerData.AccessConnectionProperties.SQLServer, databaseManagerData.AccessConnectionProperties.Database,
                 databaseManagerData.AccessConnectionProperties.User, databaseManagerData.AccessConnectionProperties.Password, false, false);

                progress.DatabaseManagerData = databaseManagerData;

                wizard.AddDetailUserControl(progress, 3);
                wizard.AskWhenCancelPressed = true;
                wizard.Image = imageListForWizard.Images[0];
                wizard.Text = GetResources.Res("General.Wizard.CreateDatabase.Text");

                // Success needs both an OK from the wizard and a successful progress page.
                if (wizard.ShowWizard() == DialogResult.OK && progress.Successfull)
                {
                    try
                    {
                        if (databaseManagerData.AccessConnectionProperties.UseForAll)
                        {
                            // TransformPwdInConnection with false passes the access password
                            // through vSIT.Encrypt before the entry is written.
                            m_csSectionAll.ConnectionStrings.Add(new ConnectionStringSettings("vCC:" + databaseManagerData.AccessConnectionProperties.EnvironmentName,
                                    TransformPwdInConnection(databaseManagerData.AccessConnectionProperties.ConnectionString, false)));
                            try
                            {
                                m_ConfigFileAll.Save(ConfigurationSaveMode.Modified);
                            }
                            catch (Exception ex)
                            {
                                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Manager,
                                    GetResources.ResError("DialogDatabaseManager.ErrorWritingConfigFile") + Environment.NewLine + Environment.NewLine + ex.Message, false);
                            }
                        }
                        else
                        {
                            m_csSectionUser.ConnectionStrings.Add(new ConnectionStringSettings("vCC:" + databaseManagerData.AccessConnectionProperties.EnvironmentName,
                                    TransformPwdInConnection(databaseManagerData.AccessConnectionProperties.ConnectionString, false)));
                            try
                            {
                                m_ConfigFileUser.Save(ConfigurationSaveMode.Modified);
                            }
                            catch (Exception ex)
                            {
                                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Manager,
                                    GetResources.ResError("DialogDatabaseManager.ErrorWritingConfigFile") + Environment.NewLine + Environment.NewLine + ex.Message, false);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // An exception while adding the entry turns the result into false. The
                        // profile value below is set anyway.
                        progress.Successfull = false;
                    }

                    ProfileData.SetValue(ProfileKeys.CurrentConnection, databaseManagerData.AccessConnectionProperties.EnvironmentName);
                }

                bool success = progress.Successfull;

                progress.Dispose();
                progress = null;

                return success;
            }
        }

        /// <summary>
        /// Runs the four-page database wizard (action, creation, credentials, progress); all pages
        /// share one DatabaseManagerData. The resulting connection is added to the chosen scope
        /// under a unique name and saved, with a retry prompt on failure. If the wizard asked to
        /// connect directly and the new name is found in the reloaded list, the handler connects at
        /// once.
        /// </summary>
        private void databaseConnectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string newTempEnv = string.Empty;

            bool offlineMode = GetXmlConfiguration.OfflineMode;
            // Offline mode is off while the wizard runs and is restored in finally, before any
            // direct connect below.
            GetXmlConfiguration.OfflineMode = false;

            try
            {
                m_ConnectDirectly = false;
                DialogWizardTemplate wizard = new DialogWizardTemplate();            
                SelectAction selectAction = new SelectAction();
                CreateDatabaseInstance create = new CreateDatabaseInstance();
                AccessDatabaseCredentials accessCredits = new AccessDatabaseCredentials();
                StatusProgress progress = new StatusProgress();
                DatabaseManagerData databaseManagerData = new DatabaseManagerData();

                create.AccessDatabaseCredentials = accessCredits;
                create.DatabaseManagerData = databaseManagerData;
                accessCredits.DatabaseManagerData = databaseManagerData;
                selectAction.DatabaseManagerData = databaseManagerData;
                progress.DatabaseManagerData = databaseManagerData;

                wizard.AddDetailUserControl(selectAction, 0);
                wizard.AddDetailUserControl(create, 1);
                wizard.AddDetailUserControl(accessCredits, 2);
                wizard.AddDetailUserControl(progress, 3);
                wizard.AskWhenCancelPressed = true;
                wizard.Image = imageListForWizard.Images[0];
                wizard.Text = GetResources.Res("General.Wizard.CreateDatabase.Text");
                wizard.HelpTopicId = 1025;

                if (wizard.ShowWizard() == DialogResult.OK && progress.Successfull)
                {
                    // Finds a free key in the chosen section. Example: if 'vCC:Prod' exists,
                    // newNumber becomes 2 and 'vCC:Prod(2)' is tried; if that also exists,
                    // 'vCC:Prod(3)' comes next. Because the increment comes first, the first
                    // suffix used is (2).
                    bool keepLooking = true;
                    int newNumber = 1;

                    string newname = "vCC:" + databaseManagerData.AccessConnectionProperties.EnvironmentName;

                    while (keepLooking)
                    {
                            newNumber++;
                            if (progress.DatabaseManagerData.AccessConnectionProperties.UseForAll)
                            {
                                if (m_csSectionAll.ConnectionStrings[newname] != null)
                                {
                                    newname = "vCC:" + databaseManagerData.AccessConnectionProperties.EnvironmentName + "(" + newNumber + ")";
                                    keepLooking = true;
                                }
                                else
                                {
                                    keepLooking = false;
                                    m_csSectionAll.ConnectionStrings.Add(new ConnectionStringSettings(newname, databaseManagerData.AccessConnectionProperties.ConnectionString, databaseManagerData.AccessConnectionProperties.Type.ToString()));
                                }
                            }
                            else
                            {
                                if (m_csSectionUser.ConnectionStrings[newname] != null)
                                {
                                    newname = "vCC:" + databaseManagerData.AccessConnectionProperties.EnvironmentName + "(" + newNumber + ")";
                                    keepLooking = true;
                                }
                                else
                                {
                                    keepLooking = false;
                                    m_csSectionUser.ConnectionStrings.Add(new ConnectionStringSettings(newname, databaseManagerData.AccessConnectionProperties.ConnectionString, databaseManagerData.AccessConnectionProperties.Type.ToString()));
                                }
                            }
                    }

                    // Removes the four-character 'vCC:' prefix, leaving the name the list shows,
                    // including any '(n)' suffix, so SelectItemInList can find it.
                    newTempEnv = newname.Substring(4);

                    if (progress.DatabaseManagerData.ConnectDirectly)
                    {
                        m_ConnectDirectly = true;
                    }

                    // Retries the save until it succeeds or the user picks Cancel. After Cancel
                    // the list is still reloaded.
                    bool tryAgain = true;

                    while (tryAgain)
                    {
                        tryAgain = false;

                        try
                        {
                            if (progress.DatabaseManagerData.AccessConnectionProperties.UseForAll)
                            {
                                m_ConfigFileAll.Save(ConfigurationSaveMode.Modified);
                            }
                            else
                            {
                                m_ConfigFileUser.Save(ConfigurationSaveMode.Modified);
                            }
                        }
                        catch (Exception ex)
                        {
                            vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Manager,
                                GetResources.ResError("DialogDatabaseManager.ErrorWritingConfigFile") + Environment.NewLine + Environment.NewLine + ex.Message , false);

                            DialogResult result = MessageBox.Show(this, GetResources.ResError("DialogDatabaseManager.ErrorWritingConfigFile"),
                                ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);

                            if (result == DialogResult.Retry)
                            {
                                // The pending entry is kept: reloading the file here would drop it.
                                tryAgain = true;
                            }
                        }
                    }

                    this.LoadConnectionList();
                }

                // The pages are disposed only after the wizard has closed and the entry has been
                // handled.
                selectAction.Dispose();
                selectAction = null;
                
                create.Dispose();
                create = null;

                accessCredits.Dispose();
                accessCredits = null;

                progress.Dispose();
                progress = null;
            }
            finally
            {
                GetXmlConfiguration.OfflineMode = offlineMode;
            }

            // Runs after the finally block, so offline mode is already restored.
            // buttonConnect_Click switches it off again for its own attempt.
            if (m_ConnectDirectly)
            {
                if (this.SelectItemInList(newTempEnv))
                {
                    this.buttonConnect_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Adds a file environment through a two-page wizard: file connection, then protection. The
        /// entry is stored under the exact name the wizard returns, with no '(n)' suffix search. As
        /// with databases, the handler connects at once when asked and the name is found after the
        /// reload.
        /// </summary>
        private void fileConnectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_ConnectDirectly = false;
            string  newTempEnv = string.Empty;
            DialogWizardTemplate wizard = new DialogWizardTemplate();

            FileConnection fileConnection = new FileConnection();
            FileProtection fileProtection = new FileProtection();
            DatabaseManagerData databaseManagerData = new DatabaseManagerData();

            databaseManagerData.AccessConnectionProperties = new EnvironmentParams();
            // Presets the connection string to the default settings file name inside the user
            // configuration folder, so the file page starts from that path.
            databaseManagerData.AccessConnectionProperties.ConnectionString = Path.Combine(GetXmlConfiguration.ConfigurationFolderUser, GetXmlConfiguration.DefaultSettingsFileName);

            // The first file environment is suggested as 'Standard'.
            if (this.m_FileEnvCount == 0)
            {
                databaseManagerData.AccessConnectionProperties.EnvironmentName = "Standard";
            }
                            
            fileConnection.DatabaseManagerData = databaseManagerData;
            fileProtection.DatabaseManagerData = databaseManagerData;

            wizard.AddDetailUserControl(fileConnection, 0);
            wizard.AddDetailUserControl(fileProtection, 1);
            wizard.AskWhenCancelPressed = true;
            wizard.Image = imageListForWizard.Images[1];
            wizard.Text = GetResources.Res("General.Wizard.CreateFile.Text");
            wizard.HelpTopicId = 1026;

            if (wizard.ShowWizard() == DialogResult.OK)
            {
                // The data is read back from the file page, and all later reads in this handler
                // use it.
                databaseManagerData = fileConnection.DatabaseManagerData;

                if (fileConnection.DatabaseManagerData.AccessConnectionProperties.UseForAll)
                {
                    m_csSectionAll.ConnectionStrings.Add(new ConnectionStringSettings("vCC:" + databaseManagerData.AccessConnectionProperties.EnvironmentName,
                        databaseManagerData.AccessConnectionProperties.ConnectionString, databaseManagerData.AccessConnectionProperties.Type.ToString()));
                }
                else
                {
                    m_csSectionUser.ConnectionStrings.Add(new ConnectionStringSettings("vCC:" + databaseManagerData.AccessConnectionProperties.EnvironmentName,
                        databaseManagerData.AccessConnectionProperties.ConnectionString, databaseManagerData.AccessConnectionProperties.Type.ToString()));
                }

                newTempEnv = databaseManagerData.AccessConnectionProperties.EnvironmentName;

                if (databaseManagerData.ConnectDirectly)
                {
                    m_ConnectDirectly = true;
                }

                bool tryAgain = true;

                // Same retry loop as for database environments: the save is repeated until it
                // works or the user cancels.
                while (tryAgain)
                {
                    tryAgain = false;

                    try
                    {
                        if (fileConnection.DatabaseManagerData.AccessConnectionProperties.UseForAll)
                        {
                            m_ConfigFileAll.Save(ConfigurationSaveMode.Modified);
                        }
                        else
                        {
                            m_ConfigFileUser.Save(ConfigurationSaveMode.Modified);
                        }
                    }
                    catch (Exception ex)
                    {
                        vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Manager, GetResources.ResError("DialogDatabaseManager.ErrorWritingConfigFile") +
                            Environment.NewLine + Environment.NewLine + ex.Message, false);

                        DialogResult result = MessageBox.Show(this, GetResources.ResError("DialogDatabaseManager.ErrorWritingConfigFile"),
                            ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);

                        if (result == DialogResult.Retry)
                        {
                            // The pending entry is kept: reloading the file here would drop it.
                            tryAgain = true;
                        }
                    }
                }

                this.LoadConnectionList();
            }
        
            if (m_ConnectDirectly)
            {
                if (this.SelectItemInList(newTempEnv))
                {
                    this.buttonConnect_Click(null, null);
                }
            }
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.splitButtonAdd_Click(null, null);
        }

        /// <summary>
        /// The context-menu items reuse the button handlers, so they need the same selected item.
        /// The selection handler enables and disables them together with the buttons.
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonEdit_Click(null, null);
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonRemove_Click(null, null);
        }

        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonConnect_Click(null, null);
        }

        /// <summary>
        /// Copies the connection string as stored on the item, without the ConnectionHelper
        /// decryption used when connecting.
        /// </summary>
        private void copyToClibboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnvironmentParams cep = (EnvironmentParams)this.listViewConnections.SelectedItems[0].Tag;
            Clipboard.SetText(cep.ConnectionString, TextDataFormat.Text);
        }

        private void toolStripMenuItemCreateShortcut_Click(object sender, EventArgs e)
        {
            EnvironmentParams cep = (EnvironmentParams)this.listViewConnections.SelectedItems[0].Tag;
            // The shortcut's argument is '/instance:' plus the environment name, quoted as one
            // argument so names with spaces stay together.
            prileno.WinCommonLibC.Helper.ShortcutCreator.CreateShortCutOnDesktop("\"/instance:" + cep.EnvironmentName + "\"", "jalraLia - " + cep.EnvironmentName, cep.EnvironmentName, false);
        }
    }
}
