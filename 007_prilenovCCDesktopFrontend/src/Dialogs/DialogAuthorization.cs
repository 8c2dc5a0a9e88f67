/*
 * Lets the user view and edit which users and groups are assigned to each security role, with
 * predefined roles from ModuleAccessor on one tab and user-defined roles from SecurityDb on the
 * other. m_CurrentRole is the shared state: whichever role is selected, its stored assignments are
 * loaded into m_ListViewAssignment by UpdateRoleAssignmentsInUI. Adding or removing entries
 * changes only the list view and enables the Apply button, and the enabled Apply button serves as
 * the unsaved-changes flag. SaveRoleAssignments writes the list view to SecurityDb and records a
 * change-log entry. CheckForSaveWarning asks about unsaved edits before the role or tab changes
 * and before the dialog closes on Cancel. The constructor must run LoadRoleData before
 * UpdateRoleAssignmentsInUI, because LoadRoleData is what sets the first m_CurrentRole.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.Dialogs;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.Factory.Preferences;

using prileno.vCCAPI;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.Helper;

using prileno.WinCommonLibC.Controls;

namespace prileno.vCCDesktopFrontend.Dialogs
{
	/// <summary>
	/// Summary description for DialogAuthorization.
	/// </summary>
	public class DialogAuthorization : System.Windows.Forms.Form
	{
		#region GUI stuff

		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label labelAssignedUserGroups;
		/// <summary>
		/// Created in the constructor rather than in InitializeComponent. Holds the assignments of
		/// m_CurrentRole, and its items are exactly what SaveRoleAssignments stores.
		/// </summary>
		private SecurityListView m_ListViewAssignment;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControlRoles;
		private System.Windows.Forms.TabPage tabPagePredefined;
		private System.Windows.Forms.ListBox listBoxSystemRoles;
		private System.Windows.Forms.TabPage tabPageUserdefined;
		private System.Windows.Forms.ListBox listBoxUserRoles;
		private System.Windows.Forms.Button buttonNewRole;
		private System.Windows.Forms.Button buttonDeleteRole;
		/// <summary>
		/// The role whose assignments are shown. It is null only when the user-defined tab has no
		/// roles (see CheckButtonStates).
		/// </summary>
		private SecurityRole m_CurrentRole;
		private System.Windows.Forms.Button buttonChangeRole;
		private System.Windows.Forms.Button buttonDetailsRole;
		private System.Windows.Forms.Label labelDescriptionPredefined;
		private System.Windows.Forms.TextBox textBoxSystemRoleDesc;
		private System.Windows.Forms.TextBox textBoxUserRoleDesc;
		private SplitButton splitButtonAdd;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem userFromActiveDirectoryToolStripMenuItem;
		private ToolStripMenuItem localUserAccountToolStripMenuItem;
		private ToolStripMenuItem usernameToolStripMenuItem;
		private Label labelDescriptionUserDefined;

		#endregion

		#region Constructor

		public DialogAuthorization()
		{
			InitializeComponent();
			Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.users2.ico");
			// Attaches the context menu as the drop-down part of the Add split button.
			splitButtonAdd.SplitMenuStrip = contextMenuStrip1;
			userFromActiveDirectoryToolStripMenuItem.Text = GetResources.Res("DialogAuthorization.ContextMenu.AddADAccount.Text");
			localUserAccountToolStripMenuItem.Text = GetResources.Res("DialogAuthorization.ContextMenu.AddLocalAccount.Text");
			usernameToolStripMenuItem.Text = GetResources.Res("DialogAuthorization.ContextMenu.UsernamePwd.Text");
			// Local accounts can be added only when the CoreAllowLocalAccounts preference is
			// true; an unset preference counts as false.
			if (!GetPreferences.GetValueAsBoolean(PreferencesTypes.CoreAllowLocalAccounts, false))
			{
				localUserAccountToolStripMenuItem.Enabled = false;
			}

			// The columns exist only after construction, so widths are set here. The third column
			// keeps its default width.
			m_ListViewAssignment = new SecurityListView(GetResources.Res("DialogAuthorization.ListViewHeader.Name"),
				GetResources.Res("DialogAuthorization.ListViewHeader.Domain"),GetResources.Res("DialogAuthorization.ListViewHeader.Description"));
			panel6.Controls.Add(m_ListViewAssignment);
			m_ListViewAssignment.SelectedIndexChanged += new EventHandler(listViewAssignment_SelectedIndexChanged);
			tabControlRoles.SelectedIndexChanged += new EventHandler(tabControlRoles_SelectedIndexChanged);
			m_ListViewAssignment.Columns[0].Width = 168;
			m_ListViewAssignment.Columns[1].Width = 107;

			m_ListViewAssignment.ColumnClick += new ColumnClickEventHandler(m_ListViewAssignment_ColumnClick);

			// LoadRoleData selects the first predefined role as m_CurrentRole.
			// UpdateRoleAssignmentsInUI then fills the list view for that role, so the order of
			// these two calls matters.
			LoadRoleData();
			UpdateRoleAssignmentsInUI();

			// Runs after InitializeComponent so the localized texts replace the designer texts.
			LocalizeForm();
			HelpButtonClicked += new CancelEventHandler(DialogAuthorization_HelpButtonClicked);
			HelpRequested += new HelpEventHandler(DialogAuthorization_HelpRequested);
			m_ListViewAssignment.KeyUp += new KeyEventHandler(m_ListViewAssignment_KeyUp);
			listBoxUserRoles.KeyUp += new KeyEventHandler(listBoxUserRoles_KeyUp);
			listBoxUserRoles.DoubleClick += new EventHandler(listBoxUserRoles_DoubleClick);

			listBoxSystemRoles.DoubleClick += new EventHandler(listBoxSystemRoles_DoubleClick);

		}

		#endregion

		#region Events

		/// <summary>
		/// F1 reuses the help-button handler. The null arguments are tolerated by the null check on
		/// e.
		/// </summary>
		private void DialogAuthorization_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			DialogAuthorization_HelpButtonClicked(null, null);
		}

		private void DialogAuthorization_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Index 0 is the predefined-roles tab, and each tab opens its own help topic.
			if (tabControlRoles.SelectedIndex == 0) 
			{
				HelpFileCaller.OpenHelpTopic((int)HelpTopicTypes.DialogAuthorization);
			}
			else
			{
				HelpFileCaller .OpenHelpTopic((int)HelpTopicTypes.DialogAuthorizationUserDefined );
			}

			if (e != null)
			{
				// Marks the help-button event as handled, so the form's own help handling does not
				// follow.
				e.Cancel = true;
			}
		}
		#endregion

		#region Public part

		/// <summary>
		/// Gets the listBoxUserRoles.
		/// </summary>
		public ListBox ListBoxUserRoles
		{
			get
			{
				return listBoxUserRoles;
			}
		}

		/// <summary>
		/// Updates the values in the user defined roles listbox.
		/// </summary>
		/// <param name="newRole">The current role.</param>
		public void UpdateListBoxUserDefinedRoles(SecurityRole newRole)
		{
			if (newRole.IsNewRole)
			{
				listBoxUserRoles.Items.Add(newRole);
				listBoxUserRoles.SelectedItem = newRole;
				UpdateRoleAssignmentsInUI();
			}
			else
			{
				// Detached so that replacing the item does not trigger the save prompt and reload
				// for what is the same role.
				listBoxUserRoles.SelectedIndexChanged -= new EventHandler(listBoxUserRoles_SelectedIndexChanged);
				listBoxUserRoles.Items[listBoxUserRoles.SelectedIndex] = newRole;
				listBoxUserRoles.SelectedIndexChanged += new EventHandler(listBoxUserRoles_SelectedIndexChanged);
				textBoxUserRoleDesc.Text = newRole.RoleDescription;
			}
			m_CurrentRole=newRole;
		}

		#endregion

		#region GUI stuff

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Localize all form elements.
		/// </summary>
		private void LocalizeForm()
		{
			Text = GetResources.Res("DialogAuthorization.Text");
			buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
			buttonOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
			buttonApply.Text = GetResources.Res("Apply.Button.Text");

			tabPagePredefined.Text =GetResources.Res("DialogAuthorization.tabPagePredefined.Text");
			tabPageUserdefined.Text =GetResources.Res("DialogAuthorization.tabPageUserdefined.Text");
			buttonNewRole.Text = GetResources.Res("DialogAuthorization.buttonNewRole.Text");
			buttonDeleteRole.Text = GetResources.Res("DialogAuthorization.buttonDeleteRole.Text");
			buttonChangeRole.Text=GetResources.Res("DialogAuthorization.buttonChangeRole.Text");
			buttonDetailsRole.Text=GetResources.Res("DialogAuthorization.buttonDetailsRole.Text");
			labelDescriptionPredefined.Text =GetResources.Res("DialogAuthorization.labelDescription.Text");
			labelDescriptionUserDefined.Text =GetResources.Res("DialogAuthorization.labelDescription.Text");

			labelAssignedUserGroups.Text=GetResources.Res("DialogAuthorization.labelAssignedUserGroups.Text");
			splitButtonAdd.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonAdd);
			buttonRemove.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonRemove);			
		}

		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel5 = new System.Windows.Forms.Panel();
			this.splitButtonAdd = new prileno.WinCommonLibC.Controls.SplitButton();
			this.tabControlRoles = new System.Windows.Forms.TabControl();
			this.tabPagePredefined = new System.Windows.Forms.TabPage();
			this.textBoxSystemRoleDesc = new System.Windows.Forms.TextBox();
			this.labelDescriptionPredefined = new System.Windows.Forms.Label();
			this.buttonDetailsRole = new System.Windows.Forms.Button();
			this.listBoxSystemRoles = new System.Windows.Forms.ListBox();
			this.tabPageUserdefined = new System.Windows.Forms.TabPage();
			this.textBoxUserRoleDesc = new System.Windows.Forms.TextBox();
			this.buttonChangeRole = new System.Windows.Forms.Button();
			this.listBoxUserRoles = new System.Windows.Forms.ListBox();
			this.buttonNewRole = new System.Windows.Forms.Button();
			this.buttonDeleteRole = new System.Windows.Forms.Button();
			this.labelDescriptionUserDefined = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.labelAssignedUserGroups = new System.Windows.Forms.Label();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.userFromActiveDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.localUserAccountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.usernameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panel5.SuspendLayout();
			this.tabControlRoles.SuspendLayout();
			this.tabPagePredefined.SuspendLayout();
			this.tabPageUserdefined.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.splitButtonAdd);
			this.panel5.Controls.Add(this.tabControlRoles);
			this.panel5.Controls.Add(this.label1);
			this.panel5.Controls.Add(this.panel6);
			this.panel5.Controls.Add(this.buttonCancel);
			this.panel5.Controls.Add(this.buttonApply);
			this.panel5.Controls.Add(this.buttonOK);
			this.panel5.Controls.Add(this.buttonRemove);
			this.panel5.Controls.Add(this.labelAssignedUserGroups);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Location = new System.Drawing.Point(8, 8);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(425, 478);
			this.panel5.TabIndex = 25;
			// 
			// splitButtonAdd
			// 
			this.splitButtonAdd.AutoSize = true;
			this.splitButtonAdd.Location = new System.Drawing.Point(215, 206);
			this.splitButtonAdd.Name = "splitButtonAdd";
			this.splitButtonAdd.Size = new System.Drawing.Size(100, 23);
			this.splitButtonAdd.TabIndex = 43;
			this.splitButtonAdd.Text = "splitButton1";
			this.splitButtonAdd.UseVisualStyleBackColor = true;
			this.splitButtonAdd.Click += new System.EventHandler(this.splitButtonAdd_Click);
			// 
			// tabControlRoles
			// 
			this.tabControlRoles.Controls.Add(this.tabPagePredefined);
			this.tabControlRoles.Controls.Add(this.tabPageUserdefined);
			this.tabControlRoles.ItemSize = new System.Drawing.Size(63, 18);
			this.tabControlRoles.Location = new System.Drawing.Point(0, 0);
			this.tabControlRoles.Name = "tabControlRoles";
			this.tabControlRoles.SelectedIndex = 0;
			this.tabControlRoles.Size = new System.Drawing.Size(425, 192);
			this.tabControlRoles.TabIndex = 42;
			// 
			// tabPagePredefined
			// 
			this.tabPagePredefined.Controls.Add(this.textBoxSystemRoleDesc);
			this.tabPagePredefined.Controls.Add(this.labelDescriptionPredefined);
			this.tabPagePredefined.Controls.Add(this.buttonDetailsRole);
			this.tabPagePredefined.Controls.Add(this.listBoxSystemRoles);
			this.tabPagePredefined.Location = new System.Drawing.Point(4, 22);
			this.tabPagePredefined.Name = "tabPagePredefined";
			this.tabPagePredefined.Size = new System.Drawing.Size(417, 166);
			this.tabPagePredefined.TabIndex = 0;
			this.tabPagePredefined.Text = "Predefined Roles";
			this.tabPagePredefined.UseVisualStyleBackColor = true;
			// 
			// textBoxSystemRoleDesc
			// 
			this.textBoxSystemRoleDesc.Location = new System.Drawing.Point(88, 128);
			this.textBoxSystemRoleDesc.Multiline = true;
			this.textBoxSystemRoleDesc.Name = "textBoxSystemRoleDesc";
			this.textBoxSystemRoleDesc.ReadOnly = true;
			this.textBoxSystemRoleDesc.Size = new System.Drawing.Size(238, 32);
			this.textBoxSystemRoleDesc.TabIndex = 46;
			// 
			// labelDescriptionPredefined
			// 
			this.labelDescriptionPredefined.Location = new System.Drawing.Point(8, 128);
			this.labelDescriptionPredefined.Name = "labelDescriptionPredefined";
			this.labelDescriptionPredefined.Size = new System.Drawing.Size(80, 16);
			this.labelDescriptionPredefined.TabIndex = 45;
			this.labelDescriptionPredefined.Text = "Description:";
			// 
			// buttonDetailsRole
			// 
			this.buttonDetailsRole.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonDetailsRole.Location = new System.Drawing.Point(332, 8);
			this.buttonDetailsRole.Name = "buttonDetailsRole";
			this.buttonDetailsRole.Size = new System.Drawing.Size(80, 23);
			this.buttonDetailsRole.TabIndex = 43;
			this.buttonDetailsRole.Text = "Details...";
			this.buttonDetailsRole.Click += new System.EventHandler(this.buttonDetailsRole_Click);
			// 
			// listBoxSystemRoles
			// 
			this.listBoxSystemRoles.BackColor = System.Drawing.SystemColors.Control;
			this.listBoxSystemRoles.Location = new System.Drawing.Point(8, 8);
			this.listBoxSystemRoles.Name = "listBoxSystemRoles";
			this.listBoxSystemRoles.Size = new System.Drawing.Size(318, 108);
			this.listBoxSystemRoles.TabIndex = 1;
			// 
			// tabPageUserdefined
			// 
			this.tabPageUserdefined.Controls.Add(this.textBoxUserRoleDesc);
			this.tabPageUserdefined.Controls.Add(this.buttonChangeRole);
			this.tabPageUserdefined.Controls.Add(this.listBoxUserRoles);
			this.tabPageUserdefined.Controls.Add(this.buttonNewRole);
			this.tabPageUserdefined.Controls.Add(this.buttonDeleteRole);
			this.tabPageUserdefined.Controls.Add(this.labelDescriptionUserDefined);
			this.tabPageUserdefined.Location = new System.Drawing.Point(4, 22);
			this.tabPageUserdefined.Name = "tabPageUserdefined";
			this.tabPageUserdefined.Size = new System.Drawing.Size(417, 166);
			this.tabPageUserdefined.TabIndex = 1;
			this.tabPageUserdefined.Text = "Userdefined Roles";
			this.tabPageUserdefined.UseVisualStyleBackColor = true;
			this.tabPageUserdefined.Visible = false;
			// 
			// textBoxUserRoleDesc
			// 
			this.textBoxUserRoleDesc.Location = new System.Drawing.Point(88, 128);
			this.textBoxUserRoleDesc.Multiline = true;
			this.textBoxUserRoleDesc.Name = "textBoxUserRoleDesc";
			this.textBoxUserRoleDesc.ReadOnly = true;
			this.textBoxUserRoleDesc.Size = new System.Drawing.Size(238, 32);
			this.textBoxUserRoleDesc.TabIndex = 5;
			// 
			// buttonChangeRole
			// 
			this.buttonChangeRole.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonChangeRole.Location = new System.Drawing.Point(332, 40);
			this.buttonChangeRole.Name = "buttonChangeRole";
			this.buttonChangeRole.Size = new System.Drawing.Size(80, 23);
			this.buttonChangeRole.TabIndex = 2;
			this.buttonChangeRole.Text = "Change...";
			this.buttonChangeRole.Click += new System.EventHandler(this.buttonChangeRole_Click);
			// 
			// listBoxUserRoles
			// 
			this.listBoxUserRoles.Location = new System.Drawing.Point(8, 8);
			this.listBoxUserRoles.Name = "listBoxUserRoles";
			this.listBoxUserRoles.Size = new System.Drawing.Size(318, 108);
			this.listBoxUserRoles.TabIndex = 0;
			// 
			// buttonNewRole
			// 
			this.buttonNewRole.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonNewRole.Location = new System.Drawing.Point(332, 8);
			this.buttonNewRole.Name = "buttonNewRole";
			this.buttonNewRole.Size = new System.Drawing.Size(80, 23);
			this.buttonNewRole.TabIndex = 1;
			this.buttonNewRole.Text = "New...";
			this.buttonNewRole.Click += new System.EventHandler(this.buttonNewRole_Click);
			// 
			// buttonDeleteRole
			// 
			this.buttonDeleteRole.Enabled = false;
			this.buttonDeleteRole.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonDeleteRole.Location = new System.Drawing.Point(332, 72);
			this.buttonDeleteRole.Name = "buttonDeleteRole";
			this.buttonDeleteRole.Size = new System.Drawing.Size(80, 23);
			this.buttonDeleteRole.TabIndex = 3;
			this.buttonDeleteRole.Text = "Delete";
			this.buttonDeleteRole.Click += new System.EventHandler(this.buttonDeleteRole_Click);
			// 
			// labelDescriptionUserDefined
			// 
			this.labelDescriptionUserDefined.Location = new System.Drawing.Point(8, 128);
			this.labelDescriptionUserDefined.Name = "labelDescriptionUserDefined";
			this.labelDescriptionUserDefined.Size = new System.Drawing.Size(80, 16);
			this.labelDescriptionUserDefined.TabIndex = 4;
			this.labelDescriptionUserDefined.Text = "Description:";
			// 
			// label1
			// 
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Location = new System.Drawing.Point(0, 200);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(510, 3);
			this.label1.TabIndex = 32;
			// 
			// panel6
			// 
			this.panel6.Location = new System.Drawing.Point(0, 235);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(425, 210);
			this.panel6.TabIndex = 2;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(255, 451);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonApply
			// 
			this.buttonApply.Enabled = false;
			this.buttonApply.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonApply.Location = new System.Drawing.Point(341, 451);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(80, 23);
			this.buttonApply.TabIndex = 7;
			this.buttonApply.Text = "Apply";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(169, 451);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 23);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Enabled = false;
			this.buttonRemove.Location = new System.Drawing.Point(321, 206);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(100, 23);
			this.buttonRemove.TabIndex = 4;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// labelAssignedUserGroups
			// 
			this.labelAssignedUserGroups.Location = new System.Drawing.Point(8, 216);
			this.labelAssignedUserGroups.Name = "labelAssignedUserGroups";
			this.labelAssignedUserGroups.Size = new System.Drawing.Size(248, 16);
			this.labelAssignedUserGroups.TabIndex = 30;
			this.labelAssignedUserGroups.Text = "Assigned Users and Groups:";
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userFromActiveDirectoryToolStripMenuItem,
            this.localUserAccountToolStripMenuItem,
            this.usernameToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(214, 92);
			// 
			// userFromActiveDirectoryToolStripMenuItem
			// 
			this.userFromActiveDirectoryToolStripMenuItem.Name = "userFromActiveDirectoryToolStripMenuItem";
			this.userFromActiveDirectoryToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.userFromActiveDirectoryToolStripMenuItem.Text = "User from Active Directory";
			this.userFromActiveDirectoryToolStripMenuItem.Click += new System.EventHandler(this.userFromActiveDirectoryToolStripMenuItem_Click);
			// 
			// localUserAccountToolStripMenuItem
			// 
			this.localUserAccountToolStripMenuItem.Name = "localUserAccountToolStripMenuItem";
			this.localUserAccountToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.localUserAccountToolStripMenuItem.Text = "Local User Account";
			this.localUserAccountToolStripMenuItem.Click += new System.EventHandler(this.localUserAccountToolStripMenuItem_Click);
			// 
			// usernameToolStripMenuItem
			// 
			this.usernameToolStripMenuItem.Name = "usernameToolStripMenuItem";
			this.usernameToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.usernameToolStripMenuItem.Text = "Username";
			this.usernameToolStripMenuItem.Click += new System.EventHandler(this.usernameToolStripMenuItem_Click);
			// 
			// DialogAuthorization
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(441, 494);
			this.Controls.Add(this.panel5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogAuthorization";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Authorisation";
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.tabControlRoles.ResumeLayout(false);
			this.tabPagePredefined.ResumeLayout(false);
			this.tabPagePredefined.PerformLayout();
			this.tabPageUserdefined.ResumeLayout(false);
			this.tabPageUserdefined.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The main part of the split button opens the same user picker as the directory menu item.
		/// </summary>
		private void splitButtonAdd_Click(object sender, EventArgs e)
		{
			EnterDialogAuthorizationAdd();
		}

		#endregion

		#region Events

		/// <summary>
		/// Removes the selected entries from the list view only. Nothing is stored until Apply or
		/// OK, and enabling Apply marks the list as changed.
		/// </summary>
		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			if (m_ListViewAssignment.SelectedItems.Count>0)
			{
				buttonApply.Enabled=true;
			}
			foreach(SecurityListViewItem tmpItem in m_ListViewAssignment.SelectedItems) 
			{
				tmpItem.Remove();
			}
			buttonRemove.Enabled=false;
		}

		/// <summary>
		/// A null role makes DialogSecurity create a new role.
		/// </summary>
		private void buttonNewRole_Click(object sender, System.EventArgs e)
		{
			EnterDialogSecurity(null);
		}

		/// <summary>
		/// Unsaved changes are saved first. If the save fails, the dialog stays open so the edits
		/// are not lost.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (buttonApply.Enabled)
			{
				if (SaveRoleAssignments())
				{
					Close();
				}
			}
			else
			{
				Close();
			}
		}

		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			SaveRoleAssignments();
		}

		/// <summary>
		/// Prompts with the list box of the visible tab. Close is skipped when CheckForSaveWarning
		/// returns Cancel.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			if(tabControlRoles.SelectedTab.Name.Equals(tabPagePredefined .Name))
			{
				if(CheckForSaveWarning(listBoxSystemRoles)!=DialogResult.Cancel)
				{
					Close();
				}
			}
			else
			{
				if(CheckForSaveWarning(listBoxUserRoles)!=DialogResult.Cancel)
				{
					Close();
				}
			}
		}

		private void buttonDetailsRole_Click(object sender, System.EventArgs e)
		{
			EnterDialogSecurity(m_CurrentRole);   
		}
		private void listBoxSystemRoles_DoubleClick(object sender, System.EventArgs e)
		{
			EnterDialogSecurity(m_CurrentRole);
		}

		/// <summary>
		/// Sorts by the clicked column, and a new comparer is set on each click.
		/// </summary>
		private void m_ListViewAssignment_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			m_ListViewAssignment.ListViewItemSorter = new ListViewItemComparer(e.Column);
		}

		private void buttonChangeRole_Click(object sender, System.EventArgs e)
		{
			EnterDialogSecurity(m_CurrentRole);                     
		}

		private void listBoxUserRoles_DoubleClick(object sender, System.EventArgs e)
		{
			EnterDialogSecurity(m_CurrentRole);
		}

		/// <summary>
		/// Deletes the role in the database at once and logs it as, e.g., "Sales (id: 7)". Apply is
		/// cleared so pending edits of the deleted role are dropped. Selecting the first remaining
		/// role fires the selection handler, which makes that role current. CheckButtonStates then
		/// sets m_CurrentRole to null if no roles remain, and the view is refreshed.
		/// </summary>
		private void buttonDeleteRole_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(GetResources.Res("DialogAuthorization.DeleteWarning"),GetResources.Res("DialogAuthorization.DeleteWarning.Title"),
				MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
			{
				SecurityDb.DeleteRole(m_CurrentRole.RoleId);
				ChangeLogAccessor.ChangeLog.InsertChangeLog(m_CurrentRole.RoleName,TopicTypes.Security,ModuleTypes.vCC,
					ChangeLogActions.Delete,"ChangeLogActions.DialogSecurity.DeleteRole",m_CurrentRole.RoleName+" (id: "+m_CurrentRole.RoleId +")"); 
				buttonApply.Enabled=false;
				listBoxUserRoles.Items.Remove(m_CurrentRole);
				if (listBoxUserRoles.Items.Count>0)
				{
					listBoxUserRoles.SelectedItem=listBoxUserRoles.Items[0];
				}
				CheckButtonStates();
				UpdateRoleAssignmentsInUI();
			}
		}

		/// <summary>
		/// The handler is detached because CheckForSaveWarning may set SelectedItem back to
		/// m_CurrentRole, which would fire this handler again.
		/// </summary>
		private void listBoxSystemRoles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			listBoxSystemRoles.SelectedIndexChanged-=new EventHandler(listBoxSystemRoles_SelectedIndexChanged);
			CheckForSaveWarning(listBoxSystemRoles);
			listBoxSystemRoles.SelectedIndexChanged+=new EventHandler(listBoxSystemRoles_SelectedIndexChanged);
		}

		/// <summary>
		/// User selects a new role from the dropDown
		/// </summary>
		private void listBoxUserRoles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reference comparison: no prompt when the selection already is the current role.
			if (m_CurrentRole != (SecurityRole) listBoxUserRoles.SelectedItem)
			{       
				listBoxUserRoles.SelectedIndexChanged-=new EventHandler(listBoxUserRoles_SelectedIndexChanged);
				CheckForSaveWarning(listBoxUserRoles);
				listBoxUserRoles.SelectedIndexChanged+=new EventHandler(listBoxUserRoles_SelectedIndexChanged);
			}
		}

		/// <summary>
		/// If the user enabled the apply button and forgot to save, we 
		/// give him the chance to save it now.
		/// </summary>
		private void tabControlRoles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(tabControlRoles.SelectedTab.Name.Equals(tabPagePredefined .Name))
			{
				// An empty user list has no role to return to, so the prompt is skipped.
				if (listBoxUserRoles.Items.Count>0 && CheckForSaveWarning(listBoxUserRoles)==DialogResult.Cancel)
				{
					tabControlRoles.SelectedIndexChanged-=new EventHandler(tabControlRoles_SelectedIndexChanged);
					tabControlRoles.SelectedTab=tabPageUserdefined;
					tabControlRoles.SelectedIndexChanged+=new EventHandler(tabControlRoles_SelectedIndexChanged);
				}
				else
				{
					m_CurrentRole=(SecurityRole)listBoxSystemRoles.SelectedItem;
					UpdateRoleAssignmentsInUI();
					splitButtonAdd.Enabled=true;
				}
			}
			else		// userdefined roles ausgewählt
			{
				// Confirms the predefined role's edits. CheckButtonStates then replaces
				// m_CurrentRole with the selected user-defined role.
				if (CheckForSaveWarning(listBoxSystemRoles)==DialogResult.Cancel)
				{
					tabControlRoles.SelectedIndexChanged-=new EventHandler(tabControlRoles_SelectedIndexChanged);
					tabControlRoles.SelectedTab=tabPagePredefined;
					tabControlRoles.SelectedIndexChanged+=new EventHandler(tabControlRoles_SelectedIndexChanged);
				}
				else
				{
					CheckButtonStates();
					UpdateRoleAssignmentsInUI();
				}
			}     
		}

		/// <summary>
		/// Checks the button states for the user defined roles.
		/// </summary>
		private void CheckButtonStates()
		{
			// When the list is empty, the role-specific buttons are disabled and m_CurrentRole
			// becomes null, which UpdateRoleAssignmentsInUI turns into an empty view.
			if (listBoxUserRoles.Items.Count==0)
			{
				m_CurrentRole=null;
				splitButtonAdd.Enabled=false;
				buttonChangeRole.Enabled=false;
				buttonDeleteRole.Enabled=false;
			}
			else
			{
				m_CurrentRole=(SecurityRole)listBoxUserRoles.SelectedItem;
				splitButtonAdd.Enabled=true;
				buttonChangeRole.Enabled=true;
				buttonDeleteRole.Enabled=true;
			}
		}

		private void listViewAssignment_SelectedIndexChanged(object sender, System.EventArgs e)
		{   
			// For a super-admin role, Remove stays disabled while every entry is selected, so at
			// least one assignment remains. Example: 3 entries with 3 selected disables it, and 2
			// selected enables it.
			if ((m_ListViewAssignment.SelectedItems.Count>0) && (!(m_CurrentRole.IsSuperAdmin && 
				(m_ListViewAssignment.SelectedItems.Count==m_ListViewAssignment.Items.Count))))
				
				buttonRemove.Enabled=true;
			else
				buttonRemove.Enabled=false;
		}

		private void authAdd_Closed(object sender, System.EventArgs e)
		{
			this.Activate();
		}

		private void authAdd_Load(object sender, System.EventArgs e)
		{
			((Form)sender).Location = new Point(this.Location.X + 72,this.Location.Y + 32);
		}

		/// <summary>
		/// The Delete key runs the Remove button handler.
		/// </summary>
		private void m_ListViewAssignment_KeyUp(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				buttonRemove_Click(sender,new EventArgs());
			}
		}

		private void listBoxUserRoles_KeyUp(object sender, KeyEventArgs e)
		{
			// The Delete key deletes the selected user role, after the confirmation prompt in
			// buttonDeleteRole_Click.
			if(e.KeyCode == System.Windows.Forms.Keys.Delete && m_CurrentRole != null)
			{
				buttonDeleteRole_Click(sender,new EventArgs());
			}
		}
		#endregion

		#region Private part

		/// <summary>
		/// Opens a dialog to update the security.
		/// </summary>
		/// <param name="role">The role to use.</param>
		private void EnterDialogSecurity(SecurityRole role)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				DialogSecurity authAdd = new DialogSecurity (role);
				authAdd.Owner = this;

				// user clicked cancel, so no change at all
				if (authAdd.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// On the user-defined tab, re-reads the current role from the user list, which a
				// new role may just have joined.
				if (tabControlRoles.SelectedTab == tabPageUserdefined)
				{
					CheckButtonStates();
				}
				if ((m_CurrentRole != null)&& !m_CurrentRole.Equals(role))
				{
					buttonApply.Enabled = true;
				}
			}
			catch (Exception e1)
			{
				// The logged message depends on whether a new role was being created or an
				// existing one shown.
				string msg = "Error creating new role";
				// holen eines alten SecurityRoles
				if(role != null)
				{
					msg = "Error displaying role information";
				}
				vCCException.LogError(vCCExceptionType.Unidentified, e1,vCCExceptionSource.EM,msg,true);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}


		/// <summary>
		/// Open a dialog to add user-accounts and groups.
		/// </summary>
		private void EnterDialogAuthorizationAdd()
		{
			DialogUsersAndGroups dlg;

			try
			{
				this.Cursor = Cursors.WaitCursor;

				dlg=new DialogUsersAndGroups(ADBrowseType.UserOnly,true,SecurityObjectDisplayType.DisplayName);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}

			if (dlg.ShowDialog(this) == DialogResult.OK && dlg.ListViewSelectedItems.Items.Count>0)
			{
				foreach(SecurityListViewItem item in dlg.ListViewSelectedItems.Items)
				{
					if (!m_ListViewAssignment.ContainsItem(item))
					{
						// A ListViewItem can belong to only one ListView, so a copy of the
						// picker's item is added.
						m_ListViewAssignment.Items.Add((SecurityListViewItem)item.Clone());
						buttonApply.Enabled=true;
					}
                    else
                    {
						MessageBox.Show(string.Format(GetResources.Res("DialogUsersAndGroups.MessageBox.ItemStillAssigned"),item.DisplayName),
							ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName),MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    }
				}
			}
		}

		/// <summary>
		/// Loads all user and system defined roles.
		/// </summary>
		private void LoadRoleData()
		{
			try
			{
				listBoxSystemRoles.DisplayMember="RoleName";
				listBoxSystemRoles.Items.AddRange(ModuleAccessor.GetAllRoles().ToArray());

				listBoxUserRoles.DisplayMember="RoleName";
				listBoxUserRoles.Items.AddRange(SecurityDb.GetAllRoles().ToArray());

				// select first item in predefined roles
				listBoxSystemRoles.SelectedIndex=0;
				listBoxSystemRoles.SelectedIndexChanged+=new EventHandler(listBoxSystemRoles_SelectedIndexChanged);

				// Starts with the first predefined role current, and its description is shown.
				m_CurrentRole=(SecurityRolePredefined)listBoxSystemRoles.SelectedItem;
				textBoxSystemRoleDesc.Text=m_CurrentRole.RoleDescription;

				if (listBoxUserRoles.Items.Count>0)
				{   
					listBoxUserRoles.SelectedIndex=0;
					buttonDeleteRole.Enabled=true;
				}
				// Attached after any initial selection, for the same reason.
				listBoxUserRoles.SelectedIndexChanged+=new EventHandler(listBoxUserRoles_SelectedIndexChanged);
			}
			catch (System.Exception e)
			{
				vCCException.LogError(vCCExceptionType.Unidentified, e,vCCExceptionSource.EM,string.Empty,true);
			}
		}

		/// <summary>
		/// Updates the locally saved assignments in the UI.
		/// </summary>
		private void UpdateRoleAssignmentsInUI()
		{
			try
			{
				if (m_CurrentRole != null)
				{   
					if (m_CurrentRole.IsPredefined)
					{
						textBoxSystemRoleDesc.Text=m_CurrentRole.RoleDescription;
					}
					else
					{
						textBoxUserRoleDesc.Text=m_CurrentRole.RoleDescription;
					}
					m_ListViewAssignment.Items.Clear();
					m_ListViewAssignment.Items.AddRange((SecurityListViewItem [] ) 
						SecurityDb.GetAssignmentsForRole(m_CurrentRole).ToArray(typeof(SecurityListViewItem)));
					// The list was just refilled, so Remove follows the selection. With an empty
					// list, the state of Remove is left as it was.
					if (m_ListViewAssignment.Items.Count>0)
					{
						if (m_ListViewAssignment.SelectedItems.Count>0)
							buttonRemove.Enabled=true;
						else
							buttonRemove.Enabled=false;
					}
					splitButtonAdd.Enabled=true;
				}
				else
				{
					m_ListViewAssignment.Items.Clear();
					textBoxSystemRoleDesc.Text = string.Empty;
					textBoxUserRoleDesc.Text = string.Empty;
					splitButtonAdd.Enabled=false;
					buttonRemove.Enabled=false;
				}
				buttonApply.Enabled=false;
			}
			catch (System.Exception e)
			{
				vCCException.LogError(vCCExceptionType.Unidentified, e,vCCExceptionSource.EM,string.Empty,true);
			}
		}

		/// <summary>
		/// Saves the changed role assignments.
		/// </summary>
		private bool SaveRoleAssignments()
		{
			try
			{
				this.Cursor=Cursors.WaitCursor;

				// Read before the insert, which replaces the stored assignments.
				ArrayList oldAssignments = SecurityDb.GetAssignmentsForRole(m_CurrentRole);
				//for logging we need the old assignments
				SecurityDb.InsertNewAssignmentForRole(m_CurrentRole,m_ListViewAssignment);
				string oldAssignmentsLog = string.Empty;
				string newAssignmentsLog = string.Empty;
				foreach (SecurityListViewItem tmpOld in oldAssignments)
				{
					// Joins names with " ; ", e.g. "anna ; ben", with no separator before the
					// first name.
					oldAssignmentsLog += oldAssignmentsLog.Equals(string.Empty) ? tmpOld.Name : " ; " + tmpOld.Name;
				}
				foreach (SecurityListViewItem tmpNew in m_ListViewAssignment.Items)
				{
					newAssignmentsLog += newAssignmentsLog.Equals(string.Empty) ? tmpNew.Name : " ; " + tmpNew.Name;
				}
				// Detail text is "role|new|old", e.g. "Sales|anna ; ben|anna".
				ChangeLogAccessor.ChangeLog.InsertChangeLog(m_CurrentRole.RoleName,TopicTypes.Security,ModuleTypes.vCC, 
					ChangeLogActions.Assign,"ChangeLogActions.DialogAuthorization.ChangeAssignments",
					m_CurrentRole.RoleName+"|"+newAssignmentsLog+"|"+oldAssignmentsLog);
				buttonApply.Enabled=false;
			}
			catch (System.Exception e)
			{   
				vCCException.LogError(vCCExceptionType.Unidentified, e, vCCExceptionSource.EM, string.Empty, true);
				return false;
			}
			finally
			{
				this.Cursor=Cursors.Default;
			}
			return true;
		}

		/// <summary>
		/// Checks if the current role was changed and shows saving dialog if neccessary.
		/// </summary>
		/// <param name="listBoxRoles"></param>
		/// <returns>DialogeResult.Cancel if the selection should not be changed.</returns>
		private DialogResult CheckForSaveWarning(ListBox listBoxRoles)
		{
			if (buttonApply.Enabled)
			{
				// The message names this dialog through its title text.
				DialogResult result = MessageBox.Show(string.Format(ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxDataChangedText),this.Text),
					ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName),MessageBoxButtons.YesNoCancel,MessageBoxIcon.Warning);

				if (result==DialogResult.Yes)
				{
					if (SaveRoleAssignments())
					{
						m_CurrentRole=(SecurityRole)listBoxRoles.SelectedItem;
						UpdateRoleAssignmentsInUI();
						return DialogResult.Yes;
					}
					else
					{
						listBoxRoles.SelectedItem=m_CurrentRole;
						return DialogResult.Cancel;
					}
				}
				else if (result==DialogResult.No)
				{
					m_CurrentRole=(SecurityRole)listBoxRoles.SelectedItem;
					UpdateRoleAssignmentsInUI();
					return DialogResult.No;
				}
				else
				{
					listBoxRoles.SelectedItem=m_CurrentRole;
					return DialogResult.Cancel;
				}
			}
			else
			{
				// Nothing is unsaved, so the selection simply becomes current and No is returned.
				m_CurrentRole=(SecurityRole)listBoxRoles.SelectedItem;
				UpdateRoleAssignmentsInUI();
				return DialogResult.No;
			}
		}


		private void userFromActiveDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			EnterDialogAuthorizationAdd();
		}

		/// <summary>
		/// Reached only when local accounts are allowed. A null AccountInfo after OK is reported as
		/// a format error. The entry gets id 0 and the account's values, and a duplicate is ignored
		/// without a warning.
		/// </summary>
		private void localUserAccountToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DialogLocalAccountInfo dlg = new DialogLocalAccountInfo(true);

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				AccountInfo accountInfo = dlg.AccountInfo;
				if (accountInfo == null)
				{
					MessageBox.Show(this,GetResources.Res("DialogAuthorization.WrongFormat.LocalAccountInfo.Text"),
						ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle),
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
					return;
				}
				SecurityListViewItem item = new SecurityListViewItem(0, accountInfo.Sid, 
					accountInfo.Domain, accountInfo.DisplayName,
					accountInfo.DisplayName, accountInfo.Description, 
					accountInfo.DistinguishedName, prileno.CommonLib.Provider.Directory.TreeNodeType.Unknown);
				
				if (!m_ListViewAssignment.ContainsItem(item))
				{
					m_ListViewAssignment.Items.Add(item);
					buttonApply.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Adds an entry that carries only the entered username, with empty SID, domain,
		/// description and distinguished name. A duplicate is ignored.
		/// </summary>
		private void usernameToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DialogLocalAccountInfo dlg = new DialogLocalAccountInfo(false);

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				SecurityListViewItem item = new SecurityListViewItem(0, string.Empty, 
					string.Empty, dlg.Username,
					dlg.Username, string.Empty,
					string.Empty, prileno.CommonLib.Provider.Directory.TreeNodeType.Unknown);
				
				if (!m_ListViewAssignment.ContainsItem(item))
				{
					m_ListViewAssignment.Items.Add(item);
					buttonApply.Enabled = true;
				}
			}

		}

		#endregion

	}
}
