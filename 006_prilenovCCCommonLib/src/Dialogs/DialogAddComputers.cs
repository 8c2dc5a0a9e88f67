/*
 * Shows a dialog where the user picks computers, either by browsing a directory tree and list or
 * by typing a name to resolve, and keeps every chosen item in a private SecurityListView. Each
 * chosen item's display text is also shown in a rich text box. All additions go through
 * AddItemToRichTextBox, which rejects duplicates and enables OK. Removals typed into the text box
 * come back through richTextBox_OnItemRemoved, which drops the matching item and disables OK once
 * none remain. DialogUsersAndGroupsHelp owns the browsing and name lookup; ADTree and
 * LdapSearchFilter pass straight through to it, and ListViewSelectedItems exposes the result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.Helper;

using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;

using prileno.WinCommonLibC.Controls;

using prileno.CommonLib.Provider;
using prileno.CommonLib.Provider.Directory;


namespace prileno.vCCCommonLib.Dialogs
{
    public class DialogAddComputers : Form
    {
        /// <summary>
        /// Caller's list of already assigned items; this class only reads it, once, to seed the
        /// selection.
        /// </summary>
        private SecurityListView m_ListViewGivenItems;
        /// <summary>
        /// The dialog's own selection, holding clones made by AddItemToRichTextBox rather than the
        /// items passed in.
        /// </summary>
        private SecurityListView m_ListViewSelectedItems;
        private DialogUsersAndGroupsHelp m_dialogHelp;

        private Panel panel3;
        private Panel panel2;
        private Panel panel1;
        private Panel panel5;
        private Panel panel8;
        private Panel panelADListView;
        private Panel panelADBrowser;
        private Label labelBowseAD;
        private Splitter splitterAD;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonAddSelected;
        private Button buttonCheckNames;
        private Panel panelTextBox;
        private RichTextBoxList richTextBox;
        private TextBox textBoxCheckName;

        /// <summary>
        /// Used both to render an item's text into the rich text box and to find an item by that
        /// text on removal, so both sides must use the same value for the lookup to match.
        /// </summary>
        private SecurityObjectDisplayType m_displayType;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Constructors
        /// <summary>
        /// The constructors differ only in which of the assigned list and the given domains they
        /// pass to InitializeDialog as null.
        /// </summary>
        public DialogAddComputers(SecurityObjectDisplayType displayType)
        {
            InitializeDialog(null, null, displayType);
        }

        /// <param name="givenDomains">given Active Directory Domains</param>
        public DialogAddComputers(DirectoryView[] givenDomains, SecurityObjectDisplayType displayType)
        {
            InitializeDialog(null, givenDomains, displayType);
        }

        public DialogAddComputers(SecurityListView listViewAssigned, SecurityObjectDisplayType displayType)
        {
            InitializeDialog(listViewAssigned, null, displayType);
        }

        public DialogAddComputers(SecurityListView listViewAssigned, DirectoryView[] givenDomains, SecurityObjectDisplayType displayType)
        {
            InitializeDialog(listViewAssigned, givenDomains, displayType);
        }

        /// <summary>
        /// InitializeComponent has to run first, because the helper below is handed the panels and
        /// button it creates and the handlers are attached to its controls.
        /// </summary>
        private void InitializeDialog(SecurityListView listViewAssigned, DirectoryView[] givenDomains, SecurityObjectDisplayType displayType)
        {
            InitializeComponent();

            this.Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.server_add.ico");
            m_ListViewGivenItems = listViewAssigned;
            m_displayType = displayType;
            m_ListViewSelectedItems = new SecurityListView(GetResources.Res("DialogAuthorization.ListViewHeader.Name"), GetResources.Res("DialogAuthorization.ListViewHeader.Domain"),GetResources.Res("DialogAuthorization.ListViewHeader.Description"));

            // copy given selected items
            if (m_ListViewGivenItems != null)
            {
                // Each given item goes through the same duplicate check as later additions, so an
                // item already present shows the warning instead of being added twice.
                foreach (SecurityListViewItem item in m_ListViewGivenItems.Items)
                    AddItemToRichTextBox(item);
            }

            // helper: browse AD, search object
            m_dialogHelp = new DialogUsersAndGroupsHelp(this, buttonAddSelected, panelADListView, panelADBrowser, null, null, null, true, false,
                ADBrowseType.Computers, givenDomains);
                // Double-clicking an entry in the directory list does the same as pressing Add.
                m_dialogHelp.m_listViewAD.DoubleClick += new EventHandler(buttonAddSelected_Click);
            // Keeps the selected-items list in step when the user deletes an entry from the text
            // box.
            this.richTextBox.OnItemRemoved += new RemoveVerifiedItemEvent(richTextBox_OnItemRemoved);
            textBoxCheckName.TextChanged += new EventHandler(textBoxCheckName_TextChanged);
            splitterAD.SplitterMoved += new SplitterEventHandler(splitterAD_SplitterMoved);
            // The name box starts empty, so Check Name starts disabled until
            // textBoxCheckName_TextChanged sees text.
            buttonCheckNames.Enabled = false;
            // This runs after the copy loop above. OK therefore starts enabled only when given
            // items were copied; otherwise the next item added enables it.
            buttonOK.Enabled = m_ListViewSelectedItems.Items.Count > 0;

            LocalizeForm();

            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(DialogAddComputers_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(DialogAddComputers_HelpRequested);
        }

        /// <summary>
        /// F1 help reuses the help-button handler with null arguments, which is why that handler
        /// checks e for null.
        /// </summary>
        private void DialogAddComputers_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            DialogAddComputers_HelpButtonClicked(null, null);
        }

        private void DialogAddComputers_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            HelpFileCaller.OpenHelpPage(string.Empty);

            // Cancelling the help-button event keeps the form from switching into its context-help
            // cursor mode after the page is opened.
            if (e != null)
                e.Cancel = true;
        }
        #endregion

        public SecurityListView ListViewSelectedItems
        {
            get
            {
                return m_ListViewSelectedItems;
            }
        }

        public TreeView ADTree
        {
            get
            {
                return m_dialogHelp.m_adBrowser.TreeView;
            }
        }

        /// <summary>
        /// Reads and writes the helper's field directly; the helper applies the filter when it
        /// searches the directory.
        /// </summary>
        public string LdapSearchFilter
        {
            set
            {
                m_dialogHelp.m_searchFilter = value;
            }
            get
            {
                return m_dialogHelp.m_searchFilter;
            }
        }

        #region Methods
        /// <summary>
        /// Replaces the designer's placeholder captions with resource strings.
        /// </summary>
        private void LocalizeForm()
        {
            this.Text = GetResources.Res("DialogUsersAndGroups.Computers.Text");
            labelBowseAD.Text = GetResources.Res("DialogUsersAndGroups.labelBowseAD.Text");
            buttonAddSelected.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonAdd);
            buttonCheckNames.Text = GetResources.Res("DialogUsersAndGroups.buttonCheckName.Text");
            buttonOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
            buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelBowseAD = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelADListView = new System.Windows.Forms.Panel();
            this.splitterAD = new System.Windows.Forms.Splitter();
            this.panelADBrowser = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxCheckName = new System.Windows.Forms.TextBox();
            this.buttonCheckNames = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.panel8 = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelTextBox = new System.Windows.Forms.Panel();
            this.richTextBox = new prileno.WinCommonLibC.Controls.RichTextBoxList();
            this.panel5 = new System.Windows.Forms.Panel();
            this.buttonAddSelected = new System.Windows.Forms.Button();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelTextBox.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.labelBowseAD);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(8, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(478, 16);
            this.panel3.TabIndex = 12;
            // 
            // labelBowseAD
            // 
            this.labelBowseAD.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelBowseAD.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelBowseAD.Location = new System.Drawing.Point(0, 0);
            this.labelBowseAD.Name = "labelBowseAD";
            this.labelBowseAD.Size = new System.Drawing.Size(478, 16);
            this.labelBowseAD.TabIndex = 0;
            this.labelBowseAD.Text = "Browse Directory";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.panelADListView);
            this.panel2.Controls.Add(this.splitterAD);
            this.panel2.Controls.Add(this.panelADBrowser);
            this.panel2.Location = new System.Drawing.Point(8, 24);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(478, 246);
            this.panel2.TabIndex = 14;
            // 
            // panelADListView
            // 
            this.panelADListView.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelADListView.AutoScroll = true;
            this.panelADListView.Location = new System.Drawing.Point(212, 0);
            this.panelADListView.Name = "panelADListView";
            this.panelADListView.Size = new System.Drawing.Size(266, 246);
            this.panelADListView.TabIndex = 7;
            // 
            // splitterAD
            // 
            this.splitterAD.Location = new System.Drawing.Point(208, 0);
            this.splitterAD.Name = "splitterAD";
            this.splitterAD.Size = new System.Drawing.Size(4, 246);
            this.splitterAD.TabIndex = 6;
            this.splitterAD.TabStop = false;
            // 
            // panelADBrowser
            // 
            this.panelADBrowser.AutoScroll = true;
            this.panelADBrowser.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelADBrowser.Location = new System.Drawing.Point(0, 0);
            this.panelADBrowser.Name = "panelADBrowser";
            this.panelADBrowser.Size = new System.Drawing.Size(208, 246);
            this.panelADBrowser.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.textBoxCheckName);
            this.panel1.Controls.Add(this.buttonCheckNames);
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Controls.Add(this.panel8);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.panelTextBox);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(8, 271);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(478, 144);
            this.panel1.TabIndex = 15;
            // 
            // textBoxCheckName
            // 
            this.textBoxCheckName.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCheckName.Location = new System.Drawing.Point(128, 122);
            this.textBoxCheckName.MaxLength = 256;
            this.textBoxCheckName.Name = "textBoxCheckName";
            this.textBoxCheckName.Size = new System.Drawing.Size(172, 20);
            this.textBoxCheckName.TabIndex = 55;
            // 
            // buttonCheckNames
            // 
            this.buttonCheckNames.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonCheckNames.Location = new System.Drawing.Point(0, 120);
            this.buttonCheckNames.Name = "buttonCheckNames";
            this.buttonCheckNames.Size = new System.Drawing.Size(120, 24);
            this.buttonCheckNames.TabIndex = 54;
            this.buttonCheckNames.Text = "Check Name";
            this.buttonCheckNames.Click += new System.EventHandler(this.buttonCheckNames_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonOK.Location = new System.Drawing.Point(310, 120);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.buttonOK.TabIndex = 53;
            this.buttonOK.Text = "OK";
            // 
            // panel8
            // 
            this.panel8.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel8.Location = new System.Drawing.Point(390, 120);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(8, 24);
            this.panel8.TabIndex = 52;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonCancel.Location = new System.Drawing.Point(398, 120);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.buttonCancel.TabIndex = 51;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panelTextBox
            // 
            this.panelTextBox.AutoScroll = true;
            this.panelTextBox.Controls.Add(this.richTextBox);
            this.panelTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTextBox.Location = new System.Drawing.Point(0, 32);
            this.panelTextBox.Name = "panelTextBox";
            this.panelTextBox.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.panelTextBox.Size = new System.Drawing.Size(478, 88);
            this.panelTextBox.TabIndex = 46;
            // 
            // richTextBox
            // 
            this.richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox.Location = new System.Drawing.Point(0, 0);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.Size = new System.Drawing.Size(478, 80);
            this.richTextBox.TabIndex = 0;
            this.richTextBox.Text = "";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.buttonAddSelected);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(478, 32);
            this.panel5.TabIndex = 32;
            // 
            // buttonAddSelected
            // 
            this.buttonAddSelected.Location = new System.Drawing.Point(0, 4);
            this.buttonAddSelected.Name = "buttonAddSelected";
            this.buttonAddSelected.Size = new System.Drawing.Size(80, 24);
            this.buttonAddSelected.TabIndex = 46;
            this.buttonAddSelected.Text = "Add";
            this.buttonAddSelected.Click += new System.EventHandler(this.buttonAddSelected_Click);
            // 
            // DialogAddComputers
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(494, 423);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(502, 450);
            this.Name = "DialogAddComputers";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.ShowInTaskbar = false;
            this.Text = "Select Computers";
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelTextBox.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// A new item is cloned into the selection, its display text is appended to the text box,
        /// and OK is enabled. For example, adding a computer that is already selected shows a
        /// warning naming its DisplayName and leaves both lists unchanged.
        /// </summary>
        private void AddItemToRichTextBox(SecurityListViewItem item)
        {
            if (m_ListViewSelectedItems.ContainsItem(item) == false)
            {
                m_ListViewSelectedItems.Items.Add((SecurityListViewItem)item.Clone());
                this.richTextBox.AddItemToList(SecurityListView.GetDisplayTextForItem(item, m_displayType));
                buttonOK.Enabled = true;
            }
            else
                MessageBox.Show(string.Format(GetResources.Res("DialogUsersAndGroups.MessageBox.ItemStillAssigned"), item.DisplayName),
                    ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Adds every selected directory entry in turn; a duplicate among them shows its own
        /// warning while the others are still added.
        /// </summary>
        private void buttonAddSelected_Click(object sender, EventArgs e)
        {
            if (m_dialogHelp.m_listViewAD.SelectedItems.Count > 0)
            {
                foreach (SecurityListViewItem item in m_dialogHelp.m_listViewAD.SelectedItems)
                    AddItemToRichTextBox(item);
            }
        }

        private void buttonCheckNames_Click(object sender, EventArgs e)
        {
            // The helper resolves the typed text. When it returns null nothing changes, and the
            // text stays in the box so it can be corrected.
            SecurityListViewItem item = m_dialogHelp.SearchSecurityItem(this.textBoxCheckName.Text, this);
            if (item != null)
            {
                AddItemToRichTextBox(item);
                // Clearing the box raises TextChanged, which disables Check Name again.
                textBoxCheckName.Text = string.Empty;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The text box reports the removed entry only by its display text, so the item is found
        /// again through m_displayType. If nothing matches, the selection stays as it is.
        /// </summary>
        private void richTextBox_OnItemRemoved(object sender, string itemName)
        {
            SecurityListViewItem item = m_ListViewSelectedItems.GetItem(itemName, m_displayType);
            if (item != null)
            {
                m_ListViewSelectedItems.Items.Remove(item);
                if (m_ListViewSelectedItems.Items.Count == 0)
                {
                    buttonOK.Enabled = false;
                }
            }
        }

        private void textBoxCheckName_TextChanged(object sender, EventArgs e)
        {
            if (textBoxCheckName.Text.Length > 0)
            {
                buttonCheckNames.Enabled = true;
            }
            else
            {
                buttonCheckNames.Enabled = false;
            }
        }

        private void splitterAD_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The list panel is anchored, not docked, so it is placed by hand: its left edge goes
            // at the browser's right plus the 4-pixel splitter, and its width takes the rest of
            // panel2. With the browser 208 wide, it sits at x 212 and is 478 - 212 = 266 wide, the
            // same as the designer layout.
            this.panelADListView.Location = new System.Drawing.Point(this.panelADBrowser.Right + 4, this.panelADListView.Location.Y);
            this.panelADListView.Width = this.panel2.Width - (this.panelADBrowser.Width + 4);
        }
        #endregion
    }
}
