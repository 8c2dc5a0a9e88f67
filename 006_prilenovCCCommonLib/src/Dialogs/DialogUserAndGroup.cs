/*
 * Shows a picker where the user chooses one directory user or group, either from a tree and list
 * supplied by DialogUsersAndGroupsHelp or by typing a name and resolving it with Check Name. The
 * text box holds either an accepted name, shown underlined through rewritten RTF, or free text.
 * m_itemVerified and the TextChanged handler keep those two states apart, and any edit to an
 * accepted name drops it back to plain text. SetTextBoxVerified enables OK; the unverified paths
 * disable it. Callers read ListViewSelectedItem for the chosen item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using prileno.CommonLib.Provider.Directory;
using prileno.WinCommonLibC.Controls;

namespace prileno.vCCCommonLib.Dialogs
{
	/// <summary>
	/// Dialog to pick a single user or group.
	/// </summary>
	public class DialogUserAndGroup : System.Windows.Forms.Form
	{
		#region Data
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panelADListView;
		private System.Windows.Forms.Panel panelADBrowser;
		private System.Windows.Forms.Label labelBowseAD;
		private System.Windows.Forms.Splitter splitterAD;
		/// <summary>
		/// Set by SetTextBoxVerified and by the Add button. It is cleared to null when a null item,
		/// or one with a DNS lookup error, is passed in. SetTextBoxUnVerified compares edits
		/// against its UserPrincipalName.
		/// </summary>
		private SecurityListViewItem m_ListViewSelectedItem = null;//is filled after a successful picking
		private SecurityListViewItem m_ListViewGivenItem = null;
		private SecurityObjectDisplayType m_displayType = SecurityObjectDisplayType.UserPrincipalName;
		/// <summary>
		/// Kept in a field so the same delegate instance can be removed and re-added around
		/// programmatic text rewrites.
		/// </summary>
		private System.EventHandler m_TextChangedEventHandler = null;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonCheckName;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Button buttonAddSelected;
		private System.Windows.Forms.RichTextBox richTextBox;
		private System.Windows.Forms.RadioButton radioButtonUserGroup;
		private System.Windows.Forms.RadioButton radioButtonUserOnly;
		private System.Windows.Forms.RadioButton radioButtonGroupOnly;
		/// <summary>
		/// True while the box shows an accepted item; richTextBox_TextChanged uses it to treat the
		/// next edit as leaving that state.
		/// </summary>
		private bool m_itemVerified = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Owns the directory tree, list view, browse type and search filter that the properties
		/// and handlers below reach into.
		/// </summary>
		private DialogUsersAndGroupsHelp m_dialogHelp = null;
		#endregion

		#region Public ConstructorS
		/// <summary>
		/// All four constructors funnel into InitializeDialog. The forms taking givenDomains always
		/// pass false for includeLocalMachine, and the forms without an assigned item start with an
		/// empty box.
		/// </summary>
		public DialogUserAndGroup(ADBrowseType adBrowseType, bool includeLocalMachine, SecurityObjectDisplayType displayType)
		{
			InitializeDialog(null, adBrowseType, includeLocalMachine, null, displayType);
		}

		public DialogUserAndGroup(ADBrowseType adBrowseType,DirectoryView[] givenDomains, SecurityObjectDisplayType displayType)
		{
			InitializeDialog(null, adBrowseType, false, givenDomains, displayType);
		}

		public DialogUserAndGroup( SecurityListViewItem listViewAssignedItem, ADBrowseType adBrowseType, bool includeLocalMachine, SecurityObjectDisplayType displayType)
		{
			InitializeDialog(listViewAssignedItem, adBrowseType, includeLocalMachine, null, displayType);
		}

		public DialogUserAndGroup(SecurityListViewItem listViewAssignedItem, ADBrowseType adBrowseType, DirectoryView[] givenDomains, SecurityObjectDisplayType displayType)
		{
			InitializeDialog(listViewAssignedItem, adBrowseType, false, givenDomains, displayType);
		}

		/// <summary>
		/// Order matters: the controls must exist before the helper receives them, and the
		/// TextChanged handler is attached before SetTextBoxVerified so that method can detach and
		/// re-attach it.
		/// </summary>
		private void InitializeDialog(SecurityListViewItem listViewAssignedItem, ADBrowseType adBrowseType, bool includeLocalMachine, DirectoryView[] givenDomains, SecurityObjectDisplayType displayType)
		{
			InitializeComponent();

			Icon				= vCCCommonLib.ModuleAccess.ModuleAccessor.GetIconFromModule( prileno.vCCAPI.Modules.ModuleTypes.vCC, @"prileno.vCCResources.Icons.users2.ico" );
			m_ListViewGivenItem	= listViewAssignedItem;
			m_displayType		= displayType;

			//create the machine helper
			m_dialogHelp		= new DialogUsersAndGroupsHelp(this, buttonAddSelected, panelADListView, panelADBrowser, this.radioButtonGroupOnly, this.radioButtonUserOnly, this.radioButtonUserGroup  ,false, includeLocalMachine, adBrowseType, givenDomains);

			m_dialogHelp.m_listViewAD.DoubleClick += new EventHandler(buttonAddSelected_Click);
			m_TextChangedEventHandler	= new EventHandler(richTextBox_TextChanged);
			richTextBox.TextChanged		+= m_TextChangedEventHandler;

			splitterAD.SplitterMoved	+= new SplitterEventHandler(splitterAD_SplitterMoved);

			// A null given item clears the box and disables OK and Check Name.
			SetTextBoxVerified(m_ListViewGivenItem);
		    
			LocalizeForm();
			this.HelpButtonClicked += new CancelEventHandler(DialogUserAndGroup_HelpButtonClicked);
		}

		/// <summary>
		/// Setting Cancel stops the form from entering its built-in context-help mode after the
		/// help page is opened.
		/// </summary>
		void DialogUserAndGroup_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			vCCCommonLib.Helper.HelpFileCaller.OpenHelpPage(String.Empty);
			if(e!= null)
				e.Cancel = true;
		}
		#endregion
 
		#region Public Properties
		/// <summary>
		/// Null unless an item was accepted through Add, Check Name or the given item.
		/// </summary>
		public SecurityListViewItem ListViewSelectedItem
		{
			get{ return m_ListViewSelectedItem; }
		}	

		public TreeView ADTree
		{
			get{ return m_dialogHelp.m_adBrowser.TreeView; }
		}

		public string LdapSearchFilter
		{
			get { return m_dialogHelp.m_searchFilter; }
			set { m_dialogHelp.m_searchFilter = value; }
		}
		#endregion

		#region Localize
		private void LocalizeForm()
		{
			// There is no default case, so an unmatched browse type keeps the designer title.
			switch (m_dialogHelp.m_adBrowseType)
			{
				case prileno.vCCCommonLib.Dialogs.ADBrowseType.UserAndGroups:
					this.Text = vCCCommonLib.Configuration.GetResources.Res("DialogUserAndGroup.UserAndGroup.Text");
					break;
				case prileno.vCCCommonLib.Dialogs.ADBrowseType.UserOnly:
					this.Text = vCCCommonLib.Configuration.GetResources.Res("DialogUserAndGroup.User.Text");
					break;
				case prileno.vCCCommonLib.Dialogs.ADBrowseType.GroupOnly:
					this.Text = vCCCommonLib.Configuration.GetResources.Res("DialogUserAndGroup.Group.Text");
					break;
			}
			labelBowseAD.Text = vCCCommonLib.Configuration.GetResources.Res("DialogUsersAndGroups.labelBowseAD.Text");
			
			buttonAddSelected.Text = vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.ButtonAdd);
			buttonCheckName.Text = vCCCommonLib.Configuration.GetResources.Res("DialogUserAndGroup.buttonCheckName.Text");
			buttonOK.Text = prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.ButtonOK);
			buttonCancel.Text = prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.ButtonCancel);
		}
		#endregion

		#region Overriden Form Functions
		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container when called with disposing true; the base Form
			// disposes the child controls.
			if( disposing )	if(components != null)	components.Dispose();
			
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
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
			this.radioButtonUserGroup = new System.Windows.Forms.RadioButton();
			this.radioButtonUserOnly = new System.Windows.Forms.RadioButton();
			this.radioButtonGroupOnly = new System.Windows.Forms.RadioButton();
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
			this.panelADListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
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
			this.panel5.Controls.Add(this.radioButtonUserGroup);
			this.panel5.Controls.Add(this.radioButtonUserOnly);
			this.panel5.Controls.Add(this.radioButtonGroupOnly);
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
			// radioButtonUserGroup
			// 
			this.radioButtonUserGroup.Location = new System.Drawing.Point(316, 8);
			this.radioButtonUserGroup.Name = "radioButtonUserGroup";
			this.radioButtonUserGroup.Size = new System.Drawing.Size(136, 16);
            this.radioButtonUserGroup.TabIndex = 49;
            this.radioButtonUserGroup.Text = "Users and Groups";
			// 
			// radioButtonUserOnly
			// 
			this.radioButtonUserOnly.Location = new System.Drawing.Point(88, 8);
			this.radioButtonUserOnly.Name = "radioButtonUserOnly";
			this.radioButtonUserOnly.Size = new System.Drawing.Size(100, 16);
			this.radioButtonUserOnly.TabIndex = 47;
			this.radioButtonUserOnly.Text = "Users only";
			// 
			// radioButtonGroupOnly
			// 
			this.radioButtonGroupOnly.Location = new System.Drawing.Point(202, 8);
			this.radioButtonGroupOnly.Name = "radioButtonGroupOnly";
			this.radioButtonGroupOnly.Size = new System.Drawing.Size(100, 16);
			this.radioButtonGroupOnly.TabIndex = 48;
			this.radioButtonGroupOnly.Text = "Groups only";
			// 
			// DialogUserAndGroup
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
			this.Name = "DialogUserAndGroup";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.ShowInTaskbar = false;
			this.Text = "Select User or Group";
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Accepts item as the current choice, writes its display text for m_displayType underlined
		/// and enables OK. A null item, or one flagged with a DNS lookup error, clears the choice
		/// instead.
		/// </summary>
		private void SetTextBoxVerified(SecurityListViewItem item)
		{
			if( item != null && !item.DNSDomainLookupError )
			{
				m_itemVerified = false;
				string tempText = SecurityListView.GetDisplayTextForItem(item, m_displayType);
				// An empty display text returns early. The box, buttons and m_ListViewSelectedItem
				// stay as they were, but m_itemVerified is false.
				if(tempText.Length == 0)
				{
					return;
				}
				// The handler is detached so writing the underlined text is not seen as a user
				// edit, which would at once unverify it.
				richTextBox.TextChanged -= m_TextChangedEventHandler;
				richTextBox.Text		= string.Empty;
				// Clearing Text first gives an empty RTF document. Its last 9 characters are cut
				// and replaced by the underlined, escaped name, a paragraph mark and the closing
				// brace.
				richTextBox.Rtf			= richTextBox.Rtf.Substring(0, richTextBox.Rtf.Length - 9)
										  + @"\ul " + EscapeRtf(tempText) + @"\par" + "\r\n" + "}" + "\r\n";
				richTextBox.TextChanged	+= m_TextChangedEventHandler;
				m_itemVerified			= true;
				buttonCheckName.Enabled = false;
				buttonOK.Enabled		= true;
				m_ListViewSelectedItem	= item;
			}
			else
			{
				// m_itemVerified is reset before Text is cleared, so the still-attached handler
				// only disables Check Name instead of running SetTextBoxUnVerified.
				m_itemVerified			= false;
				richTextBox.Text		= string.Empty;
				buttonOK.Enabled		= false;
				buttonCheckName.Enabled = false;
				m_ListViewSelectedItem	= null;
			}
		}

		/// <summary>
		/// Escapes backslashes and braces, so that the text stands as plain text in RTF markup.
		/// </summary>
		internal static string EscapeRtf(string text)
		{
			// Backslashes are doubled first; doing it last would double the ones just added before
			// braces. Example: a{b\c becomes a\{b\\c.
			return text.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}");
		}
		/// <summary>
		/// Runs when the user edits an accepted name. The text is reduced against the chosen item's
		/// UserPrincipalName, rewritten without underline, and the caret is restored.
		/// </summary>
		private void SetTextBoxUnVerified()
		{
			string tempText = richTextBox.Text;
			int currentPosition = richTextBox.SelectionStart;

			if( m_ListViewSelectedItem != null )
			{
				// A text no longer than the principal name, such as after a deletion, is wiped
				// completely.
				if( tempText.Length <= m_ListViewSelectedItem.UserPrincipalName.Length)
				{
					tempText = "";
				}
				else
				{
					// Otherwise only the first character that differs from the principal name, or
					// lies past its end, is kept. Example: with name ann@x, the text ann@xb gives
					// b, and bnn@x9 also gives b.
					for(int i = 0; i < tempText.Length; i++)
					{
						if(	i < m_ListViewSelectedItem.UserPrincipalName.Length)
						{
							if( tempText[i].Equals( m_ListViewSelectedItem.UserPrincipalName[i]) )
							{
								continue;
							}
						}
						tempText = tempText[i].ToString();
						break;
					}		
				}
			}

			richTextBox.TextChanged -= m_TextChangedEventHandler;
			richTextBox.Text		= string.Empty;
			// Same RTF rewrite as in SetTextBoxVerified but without the underline, again with the
			// handler detached.
			richTextBox.Rtf			= richTextBox.Rtf.Substring(0, richTextBox.Rtf.Length - 9)
										  + @"" + EscapeRtf(tempText) + @"\par" + "\r\n" + "}" + "\r\n";
			richTextBox.TextChanged	+= m_TextChangedEventHandler;	
			// The caret is clamped because the rewritten text may be shorter than where the user
			// was typing.
			if(currentPosition > richTextBox.Text.Length)
			{
				richTextBox.SelectionStart = richTextBox.Text.Length;
			}
			else
			{
				richTextBox.SelectionStart = currentPosition;
			}
			m_itemVerified			= false;
			buttonOK.Enabled		= false;
		}
		#endregion

		#region Event Handler
		private void buttonAddSelected_Click(object sender, System.EventArgs e)
		{
			// Only the first selected list item is taken, and with nothing selected the click does
			// nothing. Double-clicking the list view also lands here.
			if( m_dialogHelp.m_listViewAD.SelectedItems.Count > 0 )
			{
				m_ListViewSelectedItem = (SecurityListViewItem)m_dialogHelp.m_listViewAD.SelectedItems[0];
				SetTextBoxVerified(m_ListViewSelectedItem);
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}	

		private void richTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Only the first edit after an accepted name needs converting; later edits are plain
			// text.
			if(m_itemVerified)
				SetTextBoxUnVerified();

			if(richTextBox.Text.Length > 0)
			{
				buttonCheckName.Enabled = true;
			}
			else
			{
				buttonCheckName.Enabled = false;
			}
		}

		private void buttonCheckName_Click(object sender, System.EventArgs e)
		{
			// The typed text is resolved through the helper, with this form passed in. A null
			// result leaves the box unverified.
			SecurityListViewItem item = 
				m_dialogHelp.SearchSecurityItem(richTextBox.Text, this);
			
			if( item != null )
			{
				SetTextBoxVerified(item);
			}
		}

		private void splitterAD_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// The list panel is anchored, not docked, so it is placed by hand 4 pixels right of
			// the browser, the splitter width. Example: with panel2 478 wide and a browser 250
			// wide, the list goes to x 254 with width 478 - 254 = 224.
			panelADListView.Location = new Point(panelADBrowser.Right + 4,panelADListView.Location.Y);
			panelADListView.Width = panel2.Width - (panelADBrowser.Width + 4);
		}
		#endregion
	}
}
