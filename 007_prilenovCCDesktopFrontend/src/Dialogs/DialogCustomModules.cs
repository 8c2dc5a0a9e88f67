/*
 * Shows the custom modules stored in the database as a checkbox list and writes each tick change,
 * addition and removal straight back through ModulesDb. LoadModuleList rebuilds the whole list
 * from the database after every add or remove. While it fills the list it detaches the ItemChecked
 * handler, so loading the stored states does not write them back. Adding goes through
 * DialogAddCustomModule and refuses a DLL name that is already listed, ignoring case. The Remove
 * button is enabled only while at least one item is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using prileno.CommonLib.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.ModuleAccess;

namespace prileno.vCCDesktopFrontend.Dialogs
{
	/// <summary>
	/// "Tools > Custom modules": the add-on modules registered in the database. A ticked module
	/// is active; modules are added (DialogAddCustomModule) and removed here. Changes take effect
	/// when the modules are loaded again.
	/// </summary>
	public class DialogCustomModules : Office2007Form
	{
		#region Designer variables
		private ListView listViewModules;
		private ColumnHeader columnHeaderDllName;
		private ButtonX buttonAdd;
		private ButtonX buttonRemove;
		private ButtonX buttonClose;
		#endregion

		#region Constructor
		public DialogCustomModules()
		{
			InitializeComponent();

			this.Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.components.ico");
			this.Text = GetResources.Res("Menu.CustomModules.Text");
			if (this.Text != null)
			{
				// Removes the menu accelerator and the trailing dots, so a caption like "&Find..."
				// becomes "Find" for the window title.
				this.Text = this.Text.Replace("&", string.Empty).Replace("...", string.Empty);
			}
			this.buttonAdd.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonAddWithDots);
			this.buttonRemove.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonRemove);
			this.buttonClose.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonClose);
			this.HelpButtonClicked += new CancelEventHandler(DialogCustomModules_HelpButtonClicked);

			LoadModuleList();
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Each item's Tag holds its entry (Id, DllName, Extension "True" when active).
		/// </summary>
		private void LoadModuleList()
		{
			// Detached while the list is refilled so that giving items their stored tick state
			// does not call SetModuleStatus for each of them. It is attached again after the loop,
			// even when loading failed.
			this.listViewModules.ItemChecked -= new ItemCheckedEventHandler(this.listViewModules_ItemChecked);
			this.listViewModules.Items.Clear();
			try
			{
				foreach (ListOfValues module in ModulesDb.GetCustomModules())
				{
					ListViewItem item = new ListViewItem(module.Text);
					item.Tag = module;
					// Convert.ToBoolean turns "True" into true and a null Extension into false.
					// Any other text throws FormatException, which the catch below logs; items
					// added before that stay in the list.
					item.Checked = Convert.ToBoolean(module.Extension);
					this.listViewModules.Items.Add(item);
				}
			}
			catch (Exception ex)
			{
				vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Module, this.Text, GetResources.ResError("DialogCustomModules.Message.ErrorLoadingDll.Text"), true);
			}
			this.listViewModules.ItemChecked += new ItemCheckedEventHandler(this.listViewModules_ItemChecked);
			// Items.Clear drops the selection, so the Remove button state is refreshed here; the
			// handler ignores its arguments, so nulls are passed.
			listViewModules_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Checks against the list as it was at the last load, comparing each entry's DLL name
		/// without regard to case.
		/// </summary>
		private bool IsRegistered(string dllName)
		{
			foreach (ListViewItem item in this.listViewModules.Items)
			{
				if (string.Compare(((ListOfValues)item.Tag).Text, dllName, true) == 0)
				{
					return true;
				}
			}
			return false;
		}
		#endregion

		#region Event Handler
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			DialogAddCustomModule dlg = new DialogAddCustomModule();
			dlg.CustomModuleSettings = null;
			if (dlg.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// After OK, the text of the add dialog's settings is taken as the DLL name to
			// register.
			string dllName = dlg.CustomModuleSettings.Text;
			if (IsRegistered(dllName))
			{
				MessageBox.Show(this, GetResources.ResError("DialogCustomModules.Message.AlreadyExists.Text"),
					ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			try
			{
				// On a database error the error is logged and the method returns without
				// reloading, so the list keeps its old content.
				ModulesDb.InsertCustomModule(dllName, string.Empty);
			}
			catch (Exception ex)
			{
				vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Module, this.Text,
					string.Format(GetResources.ResError("DialogCustomModules.Message.DllAccessException.Text"), dllName), true);
				return;
			}
			// Reloaded before the restart notice, so the new entry is already visible behind the
			// message box.
			LoadModuleList();
			if (dlg.RestartApp)
			{
				MessageBox.Show(this, GetResources.ResError("DialogCustomModules.Restart.NewDatabaseFunction.Text"),
					ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			// Every selected entry is deleted by its Id, and the list is reloaded once afterwards.
			foreach (ListViewItem item in this.listViewModules.SelectedItems)
			{
				ModulesDb.DeleteCustomModule(((ListOfValues)item.Tag).Id);
			}
			LoadModuleList();
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void listViewModules_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			// Each tick change is written at once for that item's DLL name; nothing is deferred
			// until the dialog closes.
			ModulesDb.SetModuleStatus(((ListOfValues)e.Item.Tag).Text, true, e.Item.Checked);
		}

		private void listViewModules_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.buttonRemove.Enabled = this.listViewModules.SelectedItems.Count > 0;
		}

		private void DialogCustomModules_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			prileno.vCCCommonLib.Helper.HelpFileCaller.OpenHelpTopic(1005);
			if (e != null)
			{
				// Cancelling stops Windows from entering its help-cursor mode after the help topic
				// has been opened.
				e.Cancel = true;
			}
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.listViewModules = new System.Windows.Forms.ListView();
			this.columnHeaderDllName = new System.Windows.Forms.ColumnHeader();
			this.buttonAdd = new DevComponents.DotNetBar.ButtonX();
			this.buttonRemove = new DevComponents.DotNetBar.ButtonX();
			this.buttonClose = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// listViewModules
			// 
			this.listViewModules.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewModules.CheckBoxes = true;
			this.listViewModules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeaderDllName});
			this.listViewModules.FullRowSelect = true;
			this.listViewModules.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewModules.HideSelection = false;
			this.listViewModules.Location = new System.Drawing.Point(12, 12);
			this.listViewModules.Name = "listViewModules";
			this.listViewModules.Size = new System.Drawing.Size(272, 200);
			this.listViewModules.TabIndex = 0;
			this.listViewModules.UseCompatibleStateImageBehavior = false;
			this.listViewModules.View = System.Windows.Forms.View.Details;
			this.listViewModules.SelectedIndexChanged += new System.EventHandler(this.listViewModules_SelectedIndexChanged);
			// 
			// columnHeaderDllName
			// 
			this.columnHeaderDllName.Width = 250;
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAdd.Location = new System.Drawing.Point(292, 12);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(80, 24);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "Add...";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRemove.Location = new System.Drawing.Point(292, 42);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(80, 24);
			this.buttonRemove.TabIndex = 2;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(292, 188);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(80, 24);
			this.buttonClose.TabIndex = 3;
			this.buttonClose.Text = "Close";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// DialogCustomModules
			// 
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(384, 224);
			this.Controls.Add(this.listViewModules);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.buttonClose);
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogCustomModules";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Custom modules";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
