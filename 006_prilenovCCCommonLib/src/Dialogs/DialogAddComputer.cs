/*
 * A modal dialog for picking one computer from a directory, where a DialogUsersAndGroupsHelp
 * instance fills the browser and list panels. The choice is exposed through ListViewSelectedItem.
 * An entry counts as verified when it comes from the list (via Add or a double-click), from Check
 * Name resolving the typed text, or from the item passed to the constructor; verified text is
 * shown underlined through RTF and enables OK. Any edit to the text drops verification and
 * disables OK, and Check Name stays enabled while text remains. The TextChanged handler is
 * detached around each programmatic rewrite so it does not react to its own changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using prileno.CommonLib.Provider.Directory;
using prileno.vCCAPI;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.WinCommonLibC.Controls;
using Button = System.Windows.Forms.Button;
using Timer = System.Threading.Timer;

namespace prileno.vCCCommonLib.Dialogs
{
	/// <summary>
	/// Summary for DialogAddComputer.
	/// </summary>
	public class DialogAddComputer : Form
	{
		#region vars

		/// <summary>
		/// Item returned to the caller. A verified choice sets it, and a null or lookup-failed
		/// given item clears it; a later edit disables OK but leaves it set.
		/// </summary>
		private SecurityListViewItem m_ListViewSelectedItem;
		/// <summary>
		/// Item passed to the constructor, used to pre-fill the text box.
		/// </summary>
		private SecurityListViewItem m_ListViewGivenItem;
		/// <summary>
		/// True while the box shows a verified item; the next text change then turns the text back
		/// into plain, unverified input.
		/// </summary>
		private bool m_itemVerified;
		private DialogUsersAndGroupsHelp m_dialogHelp;
		private Panel panel3;
		private Label labelBowseAD;
		private Panel panel2;
		private Panel panelADListView;
		private Splitter splitterAD;
		private Panel panelADBrowser;
		private Panel panel1;
		private Button buttonCheckName;
		private Button buttonOK;
		private Panel panel8;
		private Button buttonCancel;
		private Panel panel5;
		private Button buttonAddSelected;
		private RichTextBox richTextBox;

		private SecurityObjectDisplayType m_displayType;
		/// <summary>
		/// Kept in a field so that the same delegate instance can be detached and reattached around
		/// programmatic text changes.
		/// </summary>
		private EventHandler m_TextChangedEventHandler;
		private System.ComponentModel.Container components;
		#endregion

		#region constructors
		public DialogAddComputer(SecurityObjectDisplayType displayType)
		{
			InitializeDialog(null, null, displayType);
		}

		public DialogAddComputer(DirectoryView[] givenDomains, SecurityObjectDisplayType displayType)
		{
			InitializeDialog(null, givenDomains, displayType);
		}

		public DialogAddComputer(SecurityListViewItem listViewAssignedItem, SecurityObjectDisplayType displayType)
		{
			InitializeDialog(listViewAssignedItem, null, displayType);
		}

		public DialogAddComputer(SecurityListViewItem listViewAssignedItem, DirectoryView[] givenDomains, SecurityObjectDisplayType displayType)
		{
			InitializeDialog(listViewAssignedItem, givenDomains, displayType);
		}

		/// <summary>
		/// Shared by every constructor; both the assigned item and givenDomains may be null.
		/// </summary>
		private void InitializeDialog(SecurityListViewItem listViewAssignedItem, DirectoryView[] givenDomains, SecurityObjectDisplayType displayType)
		{
			InitializeComponent();

			//
			// set the dialog icon
			//
			this.Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.server_add.ico");

			m_ListViewGivenItem	= listViewAssignedItem;
			m_displayType		= displayType;

			//
			// create dialog helper
			//
			m_dialogHelp = new DialogUsersAndGroupsHelp(this,
				this.buttonAddSelected,
				panelADListView,
				panelADBrowser,
				null,
				null,
				null,
				false,
				false,
				ADBrowseType.Computers,
				givenDomains);

			// Double-clicking a list entry has the same effect as pressing Add.
			m_dialogHelp.m_listViewAD.DoubleClick += new EventHandler(this.buttonAddSelected_Click);

			m_TextChangedEventHandler = new EventHandler(this.richTextBox_TextChanged);

			richTextBox.TextChanged += m_TextChangedEventHandler;
			// Attached before the given item is shown. SetTextBoxVerified detaches the handler
			// around its own rewrite, and a null or lookup-failed item starts the dialog with OK
			// disabled.
			splitterAD.SplitterMoved += new SplitterEventHandler(this.splitterAD_SplitterMoved);

			//
			// init the selected items
			//
			SetTextBoxVerified(m_ListViewGivenItem);

			//
			// localize the resources of this form
			//
			this.LocalizeForm();

			//
			// setup help event
			//
			this.HelpButtonClicked += new CancelEventHandler(DialogUserAndGroup_HelpButtonClicked);
		}

		/// <summary>
		/// Cancelling the event keeps the form out of the title-bar help cursor mode, so the help
		/// page opens directly.
		/// </summary>
		private void DialogUserAndGroup_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			HelpFileCaller.OpenHelpPage(String.Empty);
			if (e != null)
				e.Cancel = true;
		}

		public SecurityListViewItem ListViewSelectedItem
		{
			get { return m_ListViewSelectedItem; }
		}

		public TreeView ADTree
		{
			get { return m_dialogHelp.m_adBrowser.TreeView; }
		}

		public string LdapSearchFilter
		{
			// Passes through to the helper's search filter field.
			get { return m_dialogHelp.m_searchFilter; }
			set { m_dialogHelp.m_searchFilter = value; }
		}
		#endregion

		#region methods

		/// <summary>
		/// localize all components and class vars
		/// </summary>
		private void LocalizeForm()
		{
			this.Text                       = GetResources.Res("DialogUsersAndGroups.Computers.Text");
			this.labelBowseAD.Text           = GetResources.Res("DialogUsersAndGroups.labelBowseAD.Text");
			this.buttonAddSelected.Text     = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonAdd);
			this.buttonCheckName.Text       = GetResources.Res("DialogUserAndGroup.buttonCheckName.Text");
			this.buttonOK.Text				= ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
			this.buttonCancel.Text			= ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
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
            this.buttonCheckName = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.panel8 = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.buttonAddSelected = new System.Windows.Forms.Button();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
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
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.panelADListView);
            this.panel2.Controls.Add(this.splitterAD);
            this.panel2.Controls.Add(this.panelADBrowser);
            this.panel2.Location = new System.Drawing.Point(8, 24);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(478, 262);
            this.panel2.TabIndex = 14;
            // 
            // panelADListView
            // 
            this.panelADListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelADListView.AutoScroll = true;
            this.panelADListView.Location = new System.Drawing.Point(212, 0);
            this.panelADListView.Name = "panelADListView";
            this.panelADListView.Size = new System.Drawing.Size(266, 262);
            this.panelADListView.TabIndex = 7;
            // 
            // splitterAD
            // 
            this.splitterAD.Location = new System.Drawing.Point(208, 0);
            this.splitterAD.Name = "splitterAD";
            this.splitterAD.Size = new System.Drawing.Size(4, 262);
            this.splitterAD.TabIndex = 6;
            this.splitterAD.TabStop = false;
            // 
            // panelADBrowser
            // 
            this.panelADBrowser.AutoScroll = true;
            this.panelADBrowser.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelADBrowser.Location = new System.Drawing.Point(0, 0);
            this.panelADBrowser.Name = "panelADBrowser";
            this.panelADBrowser.Size = new System.Drawing.Size(208, 262);
            this.panelADBrowser.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.buttonCheckName);
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Controls.Add(this.panel8);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(8, 287);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(478, 80);
            this.panel1.TabIndex = 16;
            // 
            // buttonCheckName
            // 
            this.buttonCheckName.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonCheckName.Location = new System.Drawing.Point(0, 56);
            this.buttonCheckName.Name = "buttonCheckName";
            this.buttonCheckName.Size = new System.Drawing.Size(112, 24);
            this.buttonCheckName.TabIndex = 55;
            this.buttonCheckName.Text = "Check Name";
            this.buttonCheckName.Click += new System.EventHandler(this.buttonCheckName_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonOK.Location = new System.Drawing.Point(310, 56);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.buttonOK.TabIndex = 53;
            this.buttonOK.Text = "OK";
            // 
            // panel8
            // 
            this.panel8.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel8.Location = new System.Drawing.Point(390, 56);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(8, 24);
            this.panel8.TabIndex = 52;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonCancel.Location = new System.Drawing.Point(398, 56);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.buttonCancel.TabIndex = 51;
            this.buttonCancel.Text = "Cancel";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.buttonAddSelected);
            this.panel5.Controls.Add(this.richTextBox);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(478, 56);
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
            // richTextBox
            // 
            this.richTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox.Location = new System.Drawing.Point(0, 32);
            this.richTextBox.Multiline = false;
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.Size = new System.Drawing.Size(476, 20);
            this.richTextBox.TabIndex = 56;
            this.richTextBox.Text = "";
            // 
            // DialogAddComputer
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(494, 375);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(502, 402);
            this.Name = "DialogAddComputer";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.ShowInTaskbar = false;
            this.Text = "Select Computer";
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Shows the item underlined and marks it verified. A null item, or one with
        /// DNSDomainLookupError, empties the box and disables both OK and Check Name instead. An
        /// item whose display text is empty only clears the verified flag and leaves the box
        /// unchanged.
        /// </summary>
        private void SetTextBoxVerified(SecurityListViewItem item)
        {
            if (item != null && !item.DNSDomainLookupError)
            {
                m_itemVerified = false;
                string itemText = SecurityListView.GetDisplayTextForItem(item, m_displayType);
                if (itemText.Length == 0) return;

                richTextBox.TextChanged -= m_TextChangedEventHandler;
                richTextBox.Text = string.Empty;
                // The emptied box's RTF is expected to end in "\par\r\n}\r\n". Those characters
                // are cut off so that an underline switch and the escaped text can be inserted
                // before the document is closed again.
                richTextBox.Rtf = richTextBox.Rtf.Substring(0, richTextBox.Rtf.Length - "\\par\r\n}\r\n".Length) + "\\ul " + DialogUserAndGroup.EscapeRtf(itemText) + "\\par\r\n}\r\n";
                richTextBox.TextChanged += m_TextChangedEventHandler; 
                m_itemVerified = true;
                this.buttonCheckName.Enabled = false;
                this.buttonOK.Enabled = true;
                m_ListViewSelectedItem = item;
            }
            else
            {
                m_itemVerified = false;
                richTextBox.Text = string.Empty;
                this.buttonOK.Enabled = false;
                this.buttonCheckName.Enabled = false;
                m_ListViewSelectedItem = null;
            }
        }

        /// <summary>
        /// Rewrites the box as plain text and keeps the caret where possible. With a selected item,
        /// the text is compared character by character with its UserPrincipalName: text no longer
        /// than that name is cleared, and otherwise only the first differing character remains. For
        /// example, the name "pc1" with the text "pc1x" leaves "x".
        /// </summary>
        private void SetTextBoxUnVerified()
        {
            string existingText = richTextBox.Text;
            int selectionStart = richTextBox.SelectionStart;

            if (m_ListViewSelectedItem != null)
            {
                if (existingText.Length <= m_ListViewSelectedItem.UserPrincipalName.Length)
                {
                    existingText = string.Empty;
                }
                else
                {
                    for (int i = 0; i < existingText.Length; i++)
                    {
                        if (i < m_ListViewSelectedItem.UserPrincipalName.Length)
                        {
                            if (existingText[i] == m_ListViewSelectedItem.UserPrincipalName[i])
                            {
                                continue;
                            }
                        }
                        existingText = existingText[i].ToString();
                        break;
                    }
                }
            }
            richTextBox.TextChanged -= m_TextChangedEventHandler;
            richTextBox.Text = string.Empty;
            richTextBox.Rtf = richTextBox.Rtf.Substring(0, richTextBox.Rtf.Length - "\\par\r\n}\r\n".Length) + DialogUserAndGroup.EscapeRtf(existingText) + "\\par\r\n}\r\n";
            richTextBox.TextChanged += m_TextChangedEventHandler; 

            // The caret is clamped to the new text length, which may be shorter than before.
            if (selectionStart > richTextBox.Text.Length)
            {
                richTextBox.SelectionStart = richTextBox.Text.Length;
            }
            else
            {
                richTextBox.SelectionStart = selectionStart;
            }
            m_itemVerified = false;
            this.buttonOK.Enabled = false;
        }

        #region events
        private void buttonAddSelected_Click(object sender, EventArgs e)
        {
            // Takes the first selected list entry; with no selection, nothing changes.
            if (m_dialogHelp.m_listViewAD.SelectedItems.Count > 0)
            {
                m_ListViewSelectedItem = (SecurityListViewItem)m_dialogHelp.m_listViewAD.SelectedItems[0];
                this.SetTextBoxVerified(m_ListViewSelectedItem);
            }
        }

        /// <summary>
        /// close the dialog
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void richTextBox_TextChanged(object sender, EventArgs e)
        {
            // A verified item is first reduced to plain text, and Check Name is then enabled only
            // while the box contains text.
            if (m_itemVerified)
            {
                this.SetTextBoxUnVerified();
            }
            if (richTextBox.Text.Length > 0)
            {
                this.buttonCheckName.Enabled = true;
            }
            else
            {
                this.buttonCheckName.Enabled = false;
            }
        }

        private void buttonCheckName_Click(object sender, EventArgs e)
        {
            // The helper resolves the typed text; when it returns null, the box and the verified
            // state stay as they were typed.
            SecurityListViewItem item = m_dialogHelp.SearchSecurityItem(richTextBox.Text, this);
            if (item != null)
            {
                this.SetTextBoxVerified(item);
            }
        }

        private void splitterAD_SplitterMoved(object sender, SplitterEventArgs e)
        {
          // Keeps the list panel 4 pixels to the right of the browser panel and lets it fill the
          // rest of panel2. For example, a 478-wide panel2 with a 208-wide browser gives the list
          // x 212 and width 266.
          panelADListView.Location = new System.Drawing.Point(panelADBrowser.Right + 4, panelADListView.Location.Y);
          panelADListView.Width = panel2.Width - (panelADBrowser.Width + 4);
        }
        #endregion
        #endregion
	}
}
