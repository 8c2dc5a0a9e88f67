/*
 * Lets the user collect directory accounts into a list of chosen accounts, which the caller reads
 * through ListViewSelectedItems after the dialog closes with OK. The constructor hands the
 * designer's panels, Add button and radio buttons to a DialogUsersAndGroupsHelp, then takes the
 * list of found accounts from panelADListView and places its own list of chosen accounts in
 * panelSelected. Adding, removing and a change of selection each end in SetButtons, so the buttons
 * always match the list's current state. OK and Cancel close the form through their DialogResult
 * settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Dialogs;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.WinCommonLibC.Controls;

namespace prileno.vCCDesktopFrontend.Dialogs
{
	/// <summary>
	/// Dialog to pick several users and groups: the directory tree and the accounts below the
	/// selected node (as in DialogUserAndGroup), and the list of the accounts added so far, which
	/// the caller reads after OK.
	/// </summary>
	public class DialogUsersAndGroups : System.Windows.Forms.Form
	{
		#region Data
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label labelBowseAD;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panelADListView;
		private System.Windows.Forms.Splitter splitterAD;
		private System.Windows.Forms.Panel panelADBrowser;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Button buttonAddSelected;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.RadioButton radioButtonUserGroup;
		private System.Windows.Forms.RadioButton radioButtonUserOnly;
		private System.Windows.Forms.RadioButton radioButtonGroupOnly;
		private System.Windows.Forms.Panel panelSelected;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private SecurityListView m_ListViewSelectedItems;
		private SecurityListView m_ListViewAD;
		private DialogUsersAndGroupsHelp m_dialogHelp = null;
		#endregion

		#region Public Constructor
		/// <summary>
		/// InitializeComponent must run first, because the helper gets the panels, button and radio
		/// buttons it creates. m_ListViewSelectedItems must exist before SetButtons runs, since
		/// SetButtons reads it.
		/// </summary>
		public DialogUsersAndGroups(ADBrowseType adBrowseType, bool includeLocalMachine, SecurityObjectDisplayType displayType)
		{
			InitializeComponent();

			Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, @"prileno.vCCResources.Icons.users2.ico");

			m_dialogHelp = new DialogUsersAndGroupsHelp(this, buttonAddSelected, panelADListView, panelADBrowser, this.radioButtonGroupOnly, this.radioButtonUserOnly, this.radioButtonUserGroup, true, includeLocalMachine, adBrowseType, null);
			// The helper puts its list of found accounts into panelADListView.
			m_ListViewAD = (SecurityListView)panelADListView.Controls[0];
			// A double click in the list of found accounts runs the same handler as the Add
			// button.
			m_ListViewAD.DoubleClick += new EventHandler(buttonAddSelected_Click);

			// The columns of the chosen list are name, domain and description, taken from resource
			// strings.
			m_ListViewSelectedItems = new SecurityListView(GetResources.Res("DialogAuthorization.ListViewHeader.Name"),
				GetResources.Res("DialogAuthorization.ListViewHeader.Domain"), GetResources.Res("DialogAuthorization.ListViewHeader.Description"));
			m_ListViewSelectedItems.SelectedIndexChanged += new EventHandler(listViewSelectedItems_SelectedIndexChanged);
			panelSelected.Controls.Add(m_ListViewSelectedItems);

			LocalizeForm(adBrowseType);
			SetButtons();
			this.HelpButtonClicked += new CancelEventHandler(DialogUsersAndGroups_HelpButtonClicked);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// The accounts the user added.
		/// </summary>
		public SecurityListView ListViewSelectedItems
		{
			get { return m_ListViewSelectedItems; }
		}
		#endregion

		#region Localize
		/// <summary>
		/// Picks the window title by browse type. Any other value keeps the designer's title.
		/// </summary>
		private void LocalizeForm(ADBrowseType adBrowseType)
		{
			switch (adBrowseType)
			{
				case ADBrowseType.UserAndGroups:
					this.Text = GetResources.Res("DialogUserAndGroup.UserAndGroup.Text");
					break;
				case ADBrowseType.UserOnly:
					this.Text = GetResources.Res("DialogUserAndGroup.User.Text");
					break;
				case ADBrowseType.GroupOnly:
					this.Text = GetResources.Res("DialogUserAndGroup.Group.Text");
					break;
			}
			labelBowseAD.Text = GetResources.Res("DialogUsersAndGroups.labelBowseAD.Text");
			buttonAddSelected.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonAdd);
			buttonRemove.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonRemove);
			buttonOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
			buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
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
			this.panel5 = new System.Windows.Forms.Panel();
			this.buttonAddSelected = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.radioButtonUserGroup = new System.Windows.Forms.RadioButton();
			this.radioButtonUserOnly = new System.Windows.Forms.RadioButton();
			this.radioButtonGroupOnly = new System.Windows.Forms.RadioButton();
			this.panelSelected = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.labelBowseAD);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(8, 8);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(478, 16);
			this.panel3.TabIndex = 0;
			// 
			// labelBowseAD
			// 
			this.labelBowseAD.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelBowseAD.Location = new System.Drawing.Point(0, 0);
			this.labelBowseAD.Name = "labelBowseAD";
			this.labelBowseAD.Size = new System.Drawing.Size(478, 16);
			this.labelBowseAD.TabIndex = 0;
			this.labelBowseAD.Text = "Browse Directory";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panelADListView);
			this.panel2.Controls.Add(this.splitterAD);
			this.panel2.Controls.Add(this.panelADBrowser);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(8, 24);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(478, 200);
			this.panel2.TabIndex = 1;
			// 
			// panelADListView
			// 
			this.panelADListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelADListView.Location = new System.Drawing.Point(212, 0);
			this.panelADListView.Name = "panelADListView";
			this.panelADListView.Size = new System.Drawing.Size(266, 200);
			this.panelADListView.TabIndex = 2;
			// 
			// splitterAD
			// 
			this.splitterAD.Location = new System.Drawing.Point(208, 0);
			this.splitterAD.Name = "splitterAD";
			this.splitterAD.Size = new System.Drawing.Size(4, 200);
			this.splitterAD.TabIndex = 1;
			this.splitterAD.TabStop = false;
			// 
			// panelADBrowser
			// 
			this.panelADBrowser.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelADBrowser.Location = new System.Drawing.Point(0, 0);
			this.panelADBrowser.Name = "panelADBrowser";
			this.panelADBrowser.Size = new System.Drawing.Size(208, 200);
			this.panelADBrowser.TabIndex = 0;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.buttonAddSelected);
			this.panel5.Controls.Add(this.buttonRemove);
			this.panel5.Controls.Add(this.radioButtonUserGroup);
			this.panel5.Controls.Add(this.radioButtonUserOnly);
			this.panel5.Controls.Add(this.radioButtonGroupOnly);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(8, 224);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(478, 32);
			this.panel5.TabIndex = 2;
			// 
			// buttonAddSelected
			// 
			this.buttonAddSelected.Location = new System.Drawing.Point(0, 4);
			this.buttonAddSelected.Name = "buttonAddSelected";
			this.buttonAddSelected.Size = new System.Drawing.Size(80, 24);
			this.buttonAddSelected.TabIndex = 0;
			this.buttonAddSelected.Text = "Add";
			this.buttonAddSelected.Click += new System.EventHandler(this.buttonAddSelected_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRemove.Location = new System.Drawing.Point(398, 4);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(80, 24);
			this.buttonRemove.TabIndex = 4;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// radioButtonUserGroup
			// 
			this.radioButtonUserGroup.Location = new System.Drawing.Point(292, 8);
			this.radioButtonUserGroup.Name = "radioButtonUserGroup";
			this.radioButtonUserGroup.Size = new System.Drawing.Size(100, 16);
			this.radioButtonUserGroup.TabIndex = 3;
			this.radioButtonUserGroup.Text = "Users and Groups";
			// 
			// radioButtonUserOnly
			// 
			this.radioButtonUserOnly.Location = new System.Drawing.Point(88, 8);
			this.radioButtonUserOnly.Name = "radioButtonUserOnly";
			this.radioButtonUserOnly.Size = new System.Drawing.Size(100, 16);
			this.radioButtonUserOnly.TabIndex = 1;
			this.radioButtonUserOnly.Text = "Users only";
			// 
			// radioButtonGroupOnly
			// 
			this.radioButtonGroupOnly.Location = new System.Drawing.Point(190, 8);
			this.radioButtonGroupOnly.Name = "radioButtonGroupOnly";
			this.radioButtonGroupOnly.Size = new System.Drawing.Size(100, 16);
			this.radioButtonGroupOnly.TabIndex = 2;
			this.radioButtonGroupOnly.Text = "Groups only";
			// 
			// panelSelected
			// 
			this.panelSelected.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSelected.Location = new System.Drawing.Point(8, 256);
			this.panelSelected.Name = "panelSelected";
			this.panelSelected.Size = new System.Drawing.Size(478, 111);
			this.panelSelected.TabIndex = 3;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonOK);
			this.panel1.Controls.Add(this.buttonCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(8, 367);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(478, 32);
			this.panel1.TabIndex = 4;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(310, 8);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(398, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			// 
			// DialogUsersAndGroups
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(494, 407);
			this.Controls.Add(this.panelSelected);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(502, 434);
			this.Name = "DialogUsersAndGroups";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.ShowInTaskbar = false;
			this.Text = "Select Users or Groups";
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// OK needs at least one chosen account, and Remove needs at least one selected row. For
		/// example, with two chosen accounts and none selected, OK is enabled and Remove is
		/// disabled.
		/// </summary>
		private void SetButtons()
		{
			buttonRemove.Enabled = m_ListViewSelectedItems.SelectedItems.Count > 0;
			buttonOK.Enabled = m_ListViewSelectedItems.Items.Count > 0;
		}
		#endregion

		#region Event Handler
		/// <summary>
		/// Setting Cancel marks the help click as handled, so Windows Forms does not switch to its
		/// question-mark help cursor.
		/// </summary>
		void DialogUsersAndGroups_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			prileno.vCCCommonLib.Helper.HelpFileCaller.OpenHelpPage(String.Empty);
			if (e != null)
				e.Cancel = true;
		}

		/// <summary>
		/// Adds the accounts selected in the directory list; an account already in the list is
		/// added once only.
		/// </summary>
		private void buttonAddSelected_Click(object sender, System.EventArgs e)
		{
			foreach (SecurityListViewItem item in m_ListViewAD.SelectedItems)
			{
				if (!m_ListViewSelectedItems.ContainsItem(item))
				{
					// A ListViewItem can belong to only one ListView, so a clone is added and the
					// found account stays in the directory list.
					m_ListViewSelectedItems.Items.Add((SecurityListViewItem)item.Clone());
				}
			}
			SetButtons();
		}

		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			// The selected rows are copied into an array first, because each Remove changes
			// SelectedItems and would break a loop running over it.
			ListViewItem[] items = new ListViewItem[m_ListViewSelectedItems.SelectedItems.Count];
			m_ListViewSelectedItems.SelectedItems.CopyTo(items, 0);
			foreach (ListViewItem item in items)
			{
				m_ListViewSelectedItems.Items.Remove(item);
			}
			SetButtons();
		}

		/// <summary>
		/// Changing the selection only affects whether Remove is enabled, which SetButtons
		/// recomputes.
		/// </summary>
		private void listViewSelectedItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetButtons();
		}
		#endregion
	}
}
