/*
 * Implements a dockable logbook window that shows, adds, exports, prints and deletes log entries
 * for one server. RefreshServerLogDocument sets the current server id, and LoadLogData then reads
 * that server's entries into m_ServerLogList and renders them as text. The export, print and
 * delete actions all work from that same list and id, and adding or deleting an entry reloads it.
 * The window's floating position, size, dock state and visibility are saved to and restored from
 * one registry key under the current user. Its visibility is kept in step with a matching toolbar
 * button that is looked up by the tab text.
 */
namespace prileno.jalraLiaControls.TabPages
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;
    using prileno.vCCAPI;
    using static prileno.vCCAPI.Common.DesktopAccessor;
    using prileno.vCCAPI.Helper;
    using static prileno.vCCAPI.Helper.ChangeLogAccessor;
    using prileno.vCCAPI.Modules;
    using prileno.vCCAPI.Resources;
    using prileno.vCCAPI.User;
    using prileno.vCCCommonLib.Helper;
    using prileno.vCCCommonLib.ExceptionHandler;
    using prileno.vCCCommonLib.ModuleAccess;
    using prileno.jalraLiaCommonLib.Interfaces;
    using prileno.jalraLiaCommonLib.Params;
    using prileno.jalraLiaCommonLib.Providers;
    using prileno.WinCommonLib.Print;
    using Microsoft.Win32;
    using prileno.jalraLiaControls.Properties;
    using System.Reflection;
    using System.Resources;
    using System.Collections.Generic;

    /// <summary>
    /// Serverlog document window
    /// </summary>
    public class ServerLog : DockContent, IServerLogDocument
    {
        /// <summary>
        /// Designer container; Dispose releases it together with the components it holds.
        /// </summary>
        private IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabelFromServer;
        private ToolStripTextBox toolStripTextBoxServerName;
        private ToolStripComboBox toolStripComboBoxContent;
        private ToolStripButton toolStripButtonNewEntry;
        private ToolStripButton toolStripButtonExport;
        private ToolStripButton toolStripButtonPrint;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolStripLabel2;
        private Panel panelNewEntry;
        private Panel panel2;
        private TextBox textBoxAllDetails;
        private TextBox textBoxServerLogDetails;
        private Button buttonCancel;
        private Button buttonAdd;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonDelete;
        /// <summary>
        /// Entries last loaded for m_ServerId. Export and print use this list instead of the text
        /// box, so they reflect the last LoadLogData call.
        /// </summary>
        private List<ServerLogData> m_ServerLogList;
        /// <summary>
        /// Starts at 1, so the load run by the constructor reads entries for id 1 until
        /// RefreshServerLogDocument supplies another id. A negative id disables the window.
        /// </summary>
        private int m_ServerId = 1;
        /// <summary>
        /// Localized caption that serves both as the tab text and as the key used to find the
        /// matching add-on toolbar button in ServerLog_VisibleChanged.
        /// </summary>
        private string m_ServerLogButtonText = string.Empty;

        /// <summary>
        /// Disposes the resources
        /// </summary>
        /// <param name="disposing">boolean value</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose, and only if the
            // designer created one.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always runs, so the docking base class can release its own resources even when there
            // is no container.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ServerLog));
            this.toolStrip1 = new ToolStrip();
            this.toolStripLabelFromServer = new ToolStripLabel();
            this.toolStripTextBoxServerName = new ToolStripTextBox();
            this.toolStripLabel2 = new ToolStripLabel();
            this.toolStripComboBoxContent = new ToolStripComboBox();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripButtonNewEntry = new ToolStripButton();
            this.toolStripButtonExport = new ToolStripButton();
            this.toolStripButtonPrint = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripButtonDelete = new ToolStripButton();
            this.panelNewEntry = new Panel();
            this.textBoxServerLogDetails = new TextBox();
            this.panel2 = new Panel();
            this.buttonCancel = new Button();
            this.buttonAdd = new Button();
            this.textBoxAllDetails = new TextBox();
            this.toolStrip1.SuspendLayout();
            this.panelNewEntry.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripLabelFromServer, this.toolStripTextBoxServerName, this.toolStripLabel2, this.toolStripComboBoxContent, this.toolStripSeparator2, this.toolStripButtonNewEntry, this.toolStripButtonExport, this.toolStripButtonPrint, this.toolStripSeparator1, this.toolStripButtonDelete });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(0x359, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStripLabelFromServer.Name = "toolStripLabelFromServer";
            this.toolStripLabelFromServer.Size = new Size(90, 0x16);
            this.toolStripLabelFromServer.Text = "Log from server";
            this.toolStripTextBoxServerName.BackColor = SystemColors.Window;
            this.toolStripTextBoxServerName.Name = "toolStripTextBoxServerName";
            this.toolStripTextBoxServerName.ReadOnly = true;
            this.toolStripTextBoxServerName.Size = new Size(180, 0x19);
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(10, 0x16);
            this.toolStripLabel2.Text = " ";
            this.toolStripLabel2.Visible = false;
            this.toolStripComboBoxContent.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolStripComboBoxContent.Items.AddRange(new object[] { "Show everything", "Show user entries only", "Show connection history only" });
            this.toolStripComboBoxContent.MaxDropDownItems = 3;
            this.toolStripComboBoxContent.Name = "toolStripComboBoxContent";
            this.toolStripComboBoxContent.Size = new Size(150, 0x19);
            this.toolStripComboBoxContent.Visible = false;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 0x19);
            this.toolStripButtonNewEntry.CheckOnClick = true;
            this.toolStripButtonNewEntry.Image = (Image)resources.GetObject("toolStripButtonNewEntry.Image");
            this.toolStripButtonNewEntry.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonNewEntry.Name = "toolStripButtonNewEntry";
            this.toolStripButtonNewEntry.Size = new Size(0x51, 0x16);
            this.toolStripButtonNewEntry.Text = "New entry";
            this.toolStripButtonExport.Image = (Image)resources.GetObject("toolStripButtonExport.Image");
            this.toolStripButtonExport.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonExport.Name = "toolStripButtonExport";
            this.toolStripButtonExport.Size = new Size(60, 0x16);
            this.toolStripButtonExport.Text = "Export";
            this.toolStripButtonExport.Click += new EventHandler(this.toolStripButtonExport_Click);
            this.toolStripButtonPrint.Image = (Image)resources.GetObject("toolStripButtonPrint.Image");
            this.toolStripButtonPrint.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Size = new Size(0x34, 0x16);
            this.toolStripButtonPrint.Text = "Print";
            this.toolStripButtonPrint.Click += new EventHandler(this.toolStripButtonPrint_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 0x19);
            this.toolStripButtonDelete.Image = (Image)resources.GetObject("toolStripButtonDelete.Image");
            this.toolStripButtonDelete.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new Size(60, 0x16);
            this.toolStripButtonDelete.Text = "Delete";
            this.toolStripButtonDelete.Click += new EventHandler(this.toolStripButtonDelete_Click);
            this.panelNewEntry.Controls.Add(this.textBoxServerLogDetails);
            this.panelNewEntry.Controls.Add(this.panel2);
            this.panelNewEntry.Dock = DockStyle.Top;
            this.panelNewEntry.Location = new Point(0, 0x19);
            this.panelNewEntry.Name = "panelNewEntry";
            this.panelNewEntry.Padding = new Padding(0, 2, 0, 8);
            this.panelNewEntry.Size = new Size(0x359, 0x44);
            this.panelNewEntry.TabIndex = 1;
            this.panelNewEntry.Visible = false;
            this.textBoxServerLogDetails.Dock = DockStyle.Fill;
            this.textBoxServerLogDetails.Location = new Point(0x5e, 2);
            this.textBoxServerLogDetails.MaxLength = 500;
            this.textBoxServerLogDetails.Multiline = true;
            this.textBoxServerLogDetails.Name = "textBoxServerLogDetails";
            this.textBoxServerLogDetails.ScrollBars = ScrollBars.Both;
            this.textBoxServerLogDetails.Size = new Size(0x2fb, 0x3a);
            this.textBoxServerLogDetails.TabIndex = 1;
            this.panel2.Controls.Add(this.buttonCancel);
            this.panel2.Controls.Add(this.buttonAdd);
            this.panel2.Dock = DockStyle.Left;
            this.panel2.Location = new Point(0, 2);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(2, 1, 2, 1);
            this.panel2.Size = new Size(0x5e, 0x3a);
            this.panel2.TabIndex = 0;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Dock = DockStyle.Bottom;
            this.buttonCancel.Location = new Point(2, 0x22);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(90, 0x17);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.buttonAdd.Dock = DockStyle.Top;
            this.buttonAdd.Location = new Point(2, 1);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(90, 0x17);
            this.buttonAdd.TabIndex = 2;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            this.textBoxAllDetails.BackColor = SystemColors.Window;
            this.textBoxAllDetails.Dock = DockStyle.Fill;
            this.textBoxAllDetails.Location = new Point(0, 0x5d);
            this.textBoxAllDetails.Multiline = true;
            this.textBoxAllDetails.Name = "textBoxAllDetails";
            this.textBoxAllDetails.ReadOnly = true;
            this.textBoxAllDetails.ScrollBars = ScrollBars.Both;
            this.textBoxAllDetails.Size = new Size(0x359, 0x62);
            this.textBoxAllDetails.TabIndex = 2;
            base.AcceptButton = this.buttonAdd;
            base.AutoScaleMode = AutoScaleMode.None;
            base.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(0x359, 0xbf);
            base.Controls.Add(this.textBoxAllDetails);
            base.Controls.Add(this.panelNewEntry);
            base.Controls.Add(this.toolStrip1);
            base.DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            this.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.HideOnClose = true;
            base.Name = "ServerLog";
            base.ShowInTaskbar = false;
            base.TabText = "Logbook";
            this.Text = "Logbook";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelNewEntry.ResumeLayout(false);
            this.panelNewEntry.PerformLayout();
            this.panel2.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ServerLog()
        {
            // Must run first, because every later line refers to controls that it creates.
            this.InitializeComponent();
            try
            {
                // CreateSubKey opens the key, or creates it if it does not exist, so the same call
                // works on a first run.
                RegistryKey regKeyShown = Registry.CurrentUser.CreateSubKey("Software\\prileno\\jalraLia2010");
                // If any of the four values is missing, the cast of the null result throws. The
                // empty catch then keeps the designer's default bounds.
                base.DesktopBounds = new Rectangle(new Point((int)regKeyShown.GetValue("Logbook_X"), (int)regKeyShown.GetValue("Logbook_Y")), new Size((int)regKeyShown.GetValue("Logbook_W"), (int)regKeyShown.GetValue("Logbook_H")));
            }
            catch (Exception)
            {
            }
            base.Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia, @"prileno.jalraLiaResources.Icons.scroll2_edit.ico");
            // The designer images loaded from resources are replaced by the shared standard
            // 16-pixel images.
            this.toolStripButtonNewEntry.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.NewRow);
            this.toolStripButtonExport.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Export);
            this.toolStripButtonPrint.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Print);
            this.toolStripButtonDelete.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Delete);

            // Set before the SelectedIndexChanged handler is attached below, so this initial
            // selection raises no handler call.
            this.toolStripComboBoxContent.SelectedIndex = 0;
            this.toolStripButtonNewEntry.Text = Resources.ServerLog_NewEntry_Button;
            // Ampersands are stripped from the shared export and print captions before they are
            // shown on the buttons.
            this.toolStripButtonExport.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonExport).Replace("&", "");
            this.toolStripButtonPrint.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonPrint).Replace("&", "");
            this.toolStripButtonDelete.Text = Resources.ServerLog_DeleteHistory_Button;
            this.toolStripLabelFromServer.Text = Resources.ServerLog_FromServer_Label;
            this.buttonAdd.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonAdd);
            this.buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);

            // Handlers are attached only after the initial state is set, so the setup above does
            // not trigger them.
            this.toolStripComboBoxContent.SelectedIndexChanged += new EventHandler(this.toolStripComboBoxContent_SelectedIndexChanged);
            this.toolStripButtonNewEntry.CheckedChanged += new EventHandler(this.toolStripButtonNewEntry_CheckedChanged);

            // get text of toolstripbutton
            ResourceManager resManager = new ResourceManager("prileno.jalraLiaResources.ModulResources", System.Reflection.Assembly.Load("jalraLiaResources"));
            // This caption must match the text of the add-on toolbar button, because
            // ServerLog_VisibleChanged finds that button by this text.
            m_ServerLogButtonText = resManager.GetString("RemoteDesktop.Menu.ServerLog");
            this.TabText = m_ServerLogButtonText;

            // The server name box is read-only and disabled; it is changed only through
            // RefreshServerLogDocument.
            toolStripTextBoxServerName.Enabled = false;
            this.VisibleChanged += new EventHandler(this.ServerLog_VisibleChanged);
            this.Resize += new EventHandler(this.ServerLog_Resize);
            base.DockStateChanged += new EventHandler(this.ServerLog_DockStateChanged);
            this.HelpRequested += new HelpEventHandler(this.ServerLog_HelpRequested);
            this.HelpButtonClicked += new CancelEventHandler(this.ServerLog_HelpButtonClicked);

            // Fills the view with entries for the default id before any server has been chosen.
            this.LoadLogData();
        }

        /// <summary>
        /// DockState of serverlog windows changed
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void ServerLog_DockStateChanged(object sender, EventArgs e)
        {
            try
            {
                // A Hidden state is never stored, so the saved value always names a state in which
                // the window was shown.
                if (DockState != DockState.Hidden)
                {
                    RegistryKey regKeyDocked = Registry.CurrentUser.CreateSubKey("Software\\prileno\\jalraLia2010");
                    // The DockState enum is stored as its integer value.
                    regKeyDocked.SetValue("LogbookDockState", (int)DockState);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Help button clicked
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void ServerLog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Passes nulls, which is harmless because ServerLog_HelpRequested ignores both of its
            // arguments.
            this.ServerLog_HelpRequested(null, null);
        }

        /// <summary>
        /// Help requested
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="hlpevent">helpevent</param>
        private void ServerLog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the logbook topic of the help file, whatever the source of the request.
            HelpFileCaller.OpenHelpTopic((int)HelpTopics.JALRALIA_DIALOG_LOGBOOK);
        }

        /// <summary>
        /// Save location and size of serverlog
        /// </summary> 
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void ServerLog_Resize(object sender, EventArgs e)
        {
            try
            {
                RegistryKey regKey = Registry.CurrentUser.CreateSubKey("Software\\prileno\\jalraLia2010");
                // Bounds are saved only while the window floats. Docked sizes come from the dock
                // panel and would overwrite the floating geometry.
                if (base.DockState == DockState.Float)
                {
                    // The location comes from DesktopBounds, while the size comes from Width and
                    // Height. Together these are the four values that the constructor and
                    // ServerLog_VisibleChanged read back.
                    regKey.SetValue("Logbook_X", base.DesktopBounds.Location.X);
                    regKey.SetValue("Logbook_Y", base.DesktopBounds.Location.Y);
                    regKey.SetValue("Logbook_W", base.Width);
                    regKey.SetValue("Logbook_H", base.Height);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Visibility of servetlog changed
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void ServerLog_VisibleChanged(object sender, EventArgs e)
        {
            // Looks up the add-on toolbar item by the tab caption. If it is not a ToolStripButton,
            // nothing below runs.
            object toolStripItem = DesktopInterface.GetAddOnToolStripItem(this.m_ServerLogButtonText);
            // The else branch below belongs to the inner if. It runs when the button's checked
            // state already matches the window's visibility.
            if( toolStripItem is ToolStripButton)
            if (((ToolStripButton)toolStripItem).Checked != base.Visible)
            {
                ((ToolStripButton)toolStripItem).Checked = base.Visible;
                // When the two states differ, the button is synced, and the visibility is
                // persisted as the string "True" or "False".
                try
                {
                    RegistryKey regKey = Registry.CurrentUser.CreateSubKey("Software\\prileno\\jalraLia2010");
                    regKey.SetValue("ShowServerLogToolbar", base.Visible.ToString());
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // When the states already match and the window floats, the saved floating bounds
                // are reapplied. A missing registry value throws and is ignored.
                try
                {
                    RegistryKey regKey = Registry.CurrentUser.CreateSubKey("Software\\prileno\\jalraLia2010");
                    if (base.DockState == DockState.Float)
                    {
                        base.DesktopBounds = new Rectangle(new Point((int)regKey.GetValue("Logbook_X"), (int)regKey.GetValue("Logbook_Y")), new Size((int)regKey.GetValue("Logbook_W"), (int)regKey.GetValue("Logbook_H")));
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// New entry button checked/unchecked
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void toolStripButtonNewEntry_CheckedChanged(object sender, EventArgs e)
        {
            // The entry panel follows the toggle button. The Cancel and Add buttons hide the panel
            // by unchecking this button, not by hiding the panel directly.
            this.panelNewEntry.Visible = this.toolStripButtonNewEntry.Checked;
            if (panelNewEntry.Visible)
            {
                // Moves the keyboard focus to the entry box, so the user can type at once after
                // opening the panel.
                textBoxServerLogDetails.Focus();
                textBoxServerLogDetails.Select();
            }
        }

        /// <summary>
        /// Turn serverlog on or off
        /// </summary>
        /// <param name="on">boolean value</param>
        public void TurnLogbookOnOff(bool on)
        {
        }

        /// <summary>
        /// Refresh server login servers
        /// </summary>
        /// <param name="id">id of server log</param>
        /// <param name="serverName">name of server</param>
        public void RefreshServerLogDocument(int id, string serverName)
        {
            // The id is stored even when it is negative. Add and Delete therefore use it as-is
            // when they are triggered later.
            m_ServerId = id;

            // A negative id disables the whole window and clears the view. The server name and
            // m_ServerLogList keep their previous values.
            if (id < 0)
            {
                base.Enabled = false;
                this.BackColor = SystemColors.Control;
                this.textBoxAllDetails.Text = string.Empty;
                return;
            }
            // Any id of zero or more shows the given name, re-enables the window and reloads its
            // entries.
            toolStripTextBoxServerName.Text = serverName;

            base.Enabled = true;
            this.BackColor = SystemColors.Window;
            LoadLogData();
        }

        /// <summary>
        /// Load server log list
        /// </summary>
        private void LoadLogData()
        {
            // The view is cleared first, so an empty result leaves the text box blank.
            textBoxAllDetails.Text = string.Empty;

            // read log entries of selected server
            SQLStoreProvider logData = new SQLStoreProvider();
            if (m_ServerLogList == null)
            {
                m_ServerLogList = new List<ServerLogData>();
            }
            // Clearing empties the previous list object before the field is replaced with the list
            // returned by the store.
            m_ServerLogList.Clear();
            m_ServerLogList = logData.GetServerLogEntries(m_ServerId);
            foreach (ServerLogData serverLogDataItem in m_ServerLogList)
            {
                // A newline is added only before the second and later entries. Each entry already
                // ends in a newline, so this leaves one blank line between entries. Example: two
                // entries render as "date time | user", "> details", a blank line, then the second
                // pair.
                if (!string.IsNullOrEmpty(textBoxAllDetails.Text))
                {
                    textBoxAllDetails.Text += Environment.NewLine;
                }
                textBoxAllDetails.Text += serverLogDataItem.ServerLogDate.ToShortDateString() + " " + serverLogDataItem.ServerLogDate.ToLongTimeString() + " | " + serverLogDataItem.Username + Environment.NewLine;
                textBoxAllDetails.Text += "> " + serverLogDataItem.Details + Environment.NewLine;
            }
            // Delete, Export and Print are available only when entries exist. With an empty list,
            // all three are disabled.
            if (m_ServerLogList.Count == 0)
            {
                toolStripButtonDelete.Enabled = false;
                toolStripButtonExport.Enabled = false;
                toolStripButtonPrint.Enabled = false;
            }
            else
            {
                toolStripButtonDelete.Enabled = true;
                toolStripButtonExport.Enabled = true;
                toolStripButtonPrint.Enabled = true;
            }
        }

        /// <summary>
        /// Start export
        /// </summary>
        /// <param name="sender">caller object</param>
        /// <param name="e">.Net EventArgs</param>
        private void toolStripButtonExport_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is reset in finally, so it is restored even if writing fails.
                Cursor = Cursors.WaitCursor;

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.DefaultExt = ".txt";
                saveFileDialog.Filter = "(*.txt)|*.txt";
                // The default file name includes the shown server name. For example, a server
                // named SRV1 gives "logbook_SRV1.txt".
                saveFileDialog.FileName = "logbook_" + toolStripTextBoxServerName.Text + ".txt";
                // If the dialog is cancelled, no file is written.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The second argument false overwrites an existing file. The text is written
                    // in the system's default ANSI encoding.
                    using (System.IO.TextWriter stream = new System.IO.StreamWriter(saveFileDialog.FileName, false, System.Text.Encoding.Default))
                    {
                        // Each entry is written as a header line, a details line prefixed with ">
                        // ", and a blank line. This mirrors the on-screen format.
                        foreach (ServerLogData serverLogDataItem in m_ServerLogList)
                        {
                            stream.WriteLine(serverLogDataItem.ServerLogDate.ToShortDateString() + " " + serverLogDataItem.ServerLogDate.ToLongTimeString() + " | " + serverLogDataItem.Username);
                            stream.WriteLine("> " + serverLogDataItem.Details);
                            stream.WriteLine();
                        }
                        stream.Flush();
                        stream.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, whether from the dialog, the file access or the writing, is logged
                // instead of being shown, and the export simply stops.
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.WindowComponents, "Error exporting computer log data");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Start print
        /// </summary>
        /// <param name="sender">caller object</param>
        /// <param name="e">.Net EventArgs</param>
        private void toolStripButtonPrint_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // Builds a simple document with a bold base style, a preview dialog, and scaled
                // font for lines that are too wide.
                PrintSettings ps = new PrintSettings(PrintFontStyles.AdjustedStyle_Bold);
                ps.TypeOfDocument = DocumentType.Simple;
                ps.ExcessWidthHandling = ExcessWidthHandlingType.ScaleFont;
                ps.Header = this.TabText;
                ps.ShowPrintPreviewDialog = true;
                // The single column header repeats the "from server" label with the server name in
                // quotes, in italic.
                ps.ColumnHeaders.Add(new PrintItem(toolStripLabelFromServer.Text + " '"+ toolStripTextBoxServerName.Text +"'", PrintFontStyles.AdjustedStyle_Italic));
                // Each entry adds three rows: the date, time and user line; the "> " details line;
                // and a blank row as a separator.
                foreach (ServerLogData serverLogDataItem in m_ServerLogList)
                {
                    ps.PrintRows.Add(new List<PrintItem>() { new PrintItem(serverLogDataItem.ServerLogDate.ToShortDateString() + " " + serverLogDataItem.ServerLogDate.ToLongTimeString() + " | " + serverLogDataItem.Username) });
                    ps.PrintRows.Add(new List<PrintItem>() { new PrintItem("> " + serverLogDataItem.Details) });
                    ps.PrintRows.Add(new List<PrintItem>() { new PrintItem(string.Empty, RowTypes.BlankLine) });
                }
                // Nothing is sent to the print functions when no rows were collected.
                if (ps.PrintRows.Count > 0)
                {
                    PrintFunctions printFunctions = new PrintFunctions();
                    printFunctions.PrintDatas(ps);
                }
            }
            catch (Exception ex)
            {
                // Print failures are logged under the same error source that export uses.
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.WindowComponents, "Error printing computer log data");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Content of serverlog changed
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void toolStripComboBoxContent_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Cancel new server log entry
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Unchecking the toggle fires its CheckedChanged handler, which hides the entry panel.
            // Any typed text stays in the box.
            this.toolStripButtonNewEntry.Checked = false;
        }

        /// <summary>
        /// Add data to servers serverlog
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Saves the typed text for the current server, along with the full name of the current
            // user. The text box limits the input to 500 characters.
            SQLStoreProvider logData = new SQLStoreProvider();
            logData.SaveServerLogEntry(m_ServerId, 0, vCCUser.GetUserIdentity().FullName, textBoxServerLogDetails.Text);
            // The text is cleared before the panel is hidden, so the next new entry starts empty.
            textBoxServerLogDetails.Text = string.Empty;
            // Records the addition in the change log under the current server id and name.
            ChangeLog.InsertChangeLog(m_ServerId, toolStripTextBoxServerName.Text, 8602, string.Empty, TopicTypes.RemoteDesktop, ModuleTypes.jalraLia, ChangeLogActions.Change, "ChangeLogActions_Logbook_Add", toolStripTextBoxServerName.Text);
            // Reuses the Cancel logic to uncheck the toggle and so close the entry panel.
            this.buttonCancel_Click(null, null);
            // Reloads from the store, so the new entry appears and the Delete, Export and Print
            // buttons are re-enabled.
            LoadLogData();
        }

        /// <summary>
        /// Start delete serverlog
        /// </summary>
        /// <param name="sender">caller object</param>
        /// <param name="e">.Net EventArgs</param>
        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            // Nothing is deleted unless the user confirms with Yes.
            if (MessageBox.Show(this, Properties.Resources.ServerLog_DeleteHistory_Text, ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.PrilenoComputerLogTitle), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                SQLStoreProvider logData = new SQLStoreProvider();
                // Deletes the log of the current server id through the store.
                logData.DeleteServerLog(m_ServerId, 0);
                // Writes a change-log record for the deletion under the current server.
                ChangeLog.InsertChangeLog(this.m_ServerId, toolStripTextBoxServerName.Text, 8602, string.Empty, TopicTypes.RemoteDesktop, ModuleTypes.jalraLia, ChangeLogActions.Delete, "ChangeLogActions_Logbook_DeleteAll", toolStripTextBoxServerName.Text);
                // Reloading afterwards refreshes the text, and disables the list actions whenever
                // the reloaded list is empty.
                LoadLogData();
            }
        }
    }
}
