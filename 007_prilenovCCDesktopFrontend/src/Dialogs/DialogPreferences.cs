/*
 * Builds one tab per allowed settings page at construction. Each page's control is created by
 * reflection from its assembly, filled through LoadPreferences, and stored in m_Pages in the same
 * order as its tab. Because of that, the selected tab index doubles as an index into m_Pages for
 * saving and help. OK saves changed pages in order and stops at the first page that refuses,
 * selecting its tab. The pages are disposed together with the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Preferences;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.User;

namespace prileno.vCCDesktopFrontend.Dialogs
{
	/// <summary>
	/// "Tools > Options": one tab for each settings page the modules declare
	/// (ModuleAccessor.GetPreferencesTabPages) that the user's role may open. OK saves every page
	/// with changes.
	/// </summary>
	public class DialogPreferences : Office2007Form
	{
		#region Designer variables
		private TabControl tabControlPreferences;
		private Panel panelButtons;
		private ButtonX buttonOK;
		private ButtonX buttonCancel;
		private ImageList imageListPages;
		private IContainer components;
		#endregion

		/// <summary>
		/// Item i belongs to tab i. A page that fails to load gets neither a tab nor an entry, so
		/// the two stay aligned.
		/// </summary>
		private List<IPreferencesTabPage> m_Pages = new List<IPreferencesTabPage>();

		#region Constructor
		public DialogPreferences()
		{
			InitializeComponent();

			this.Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.preferences.ico");
			this.Text = GetResources.Res("Menu.Preferences.Text");
			if (this.Text != null)
			{
				this.Text = this.Text.Replace("&", string.Empty).Replace("...", string.Empty);
			}
			this.buttonOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
			this.buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
			this.HelpButtonClicked += new CancelEventHandler(DialogPreferences_HelpButtonClicked);

			LoadPages();
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Pages for system administrators only need a super admin role; the others must be
		/// granted to the role.
		/// </summary>
		private static bool IsPageAllowed(PreferencesTabPage page)
		{
			// When the thread's principal is not a vCCPrincipal, only pages not reserved for
			// system administrators are shown.
			vCCPrincipal principal = Thread.CurrentPrincipal as vCCPrincipal;
			if (principal == null)
			{
				return !page.OnlySysAdmin;
			}
			if (page.OnlySysAdmin)
			{
				return principal.CurrentRole.IsSuperAdmin;
			}
			return principal.CurrentRole.IsAllowedForPrefTabPage(page.UniqueID);
		}

		private void LoadPages()
		{
			// A null list leaves the dialog with no tabs.
			ArrayList pages = ModuleAccessor.GetPreferencesTabPages();
			if (pages == null)
			{
				return;
			}
			foreach (PreferencesTabPage page in pages)
			{
				if (!IsPageAllowed(page))
				{
					continue;
				}
				try
				{
					Assembly assembly = Assembly.LoadFrom(page.AssemblyName);
					// CreateInstance returns null for an unknown type name. The null then fails at
					// LoadPreferences, and a control that is not an IPreferencesTabPage fails the
					// cast; the catch below logs both.
					UserControl control = (UserControl)assembly.CreateInstance(page.ControlFullName);
					IPreferencesTabPage preferencesPage = (IPreferencesTabPage)control;
					preferencesPage.LoadPreferences();

					System.Windows.Forms.TabPage tabPage = new System.Windows.Forms.TabPage(preferencesPage.Title);
					if (!string.IsNullOrEmpty(page.IconPath))
					{
						imageListPages.Images.Add(ModuleAccessor.GetImage16FromModule(page.FromModule, page.IconPath));
						// The new image is the last one in the list. For example, the third icon
						// added gives Count 3 and index 2. Pages without an icon get no image.
						tabPage.ImageIndex = imageListPages.Images.Count - 1;
					}
					control.Dock = DockStyle.Fill;
					tabPage.Padding = new Padding(4);
					tabPage.Controls.Add(control);
					tabControlPreferences.TabPages.Add(tabPage);
					m_Pages.Add(preferencesPage);
				}
				catch (Exception ex)
				{
					// A page that cannot be created is left out; the others are still shown.
					vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Preferences,
						GetResources.ResError("Dialog.Error.Title"), page.ControlFullName, true);
				}
			}
		}
		#endregion

		#region Event Handler
		/// <summary>
		/// Saves the changed pages; the dialog stays open when a page refuses to save.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			foreach (IPreferencesTabPage page in m_Pages)
			{
				// HasChanged is checked first, so unchanged pages are never asked to save. Pages
				// before a refusing one are already saved when the dialog stays open.
				if (page.HasChanged() && !page.SavePreferences())
				{
					// IndexOf gives the tab index because tabs and m_Pages were filled in the same
					// order.
					tabControlPreferences.SelectedIndex = m_Pages.IndexOf(page);
					return;
				}
			}
			// The OK button has no DialogResult of its own, so OK is set here only after all saves
			// succeeded.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void DialogPreferences_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			int index = tabControlPreferences.SelectedIndex;
			// The index is -1 when there are no tabs. Pages without a help topic, like an empty
			// dialog, open the general help instead.
			if (index > -1 && m_Pages[index] is IPreferencesTabPageHelpTopic)
			{
				HelpFileCaller.OpenHelpTopic(((IPreferencesTabPageHelpTopic)m_Pages[index]).HelpTopicId);
			}
			else
			{
				HelpFileCaller.OpenHelpPage(string.Empty);
			}
			if (e != null)
			{
				e.Cancel = true;
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// The page objects collected in m_Pages are disposed before the designer components and
		/// before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (IPreferencesTabPage page in m_Pages)
				{
					page.Dispose();
				}
				m_Pages.Clear();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControlPreferences = new System.Windows.Forms.TabControl();
			this.imageListPages = new System.Windows.Forms.ImageList(this.components);
			this.panelButtons = new System.Windows.Forms.Panel();
			this.buttonOK = new DevComponents.DotNetBar.ButtonX();
			this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlPreferences
			// 
			this.tabControlPreferences.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPreferences.ImageList = this.imageListPages;
			this.tabControlPreferences.Location = new System.Drawing.Point(8, 8);
			this.tabControlPreferences.Name = "tabControlPreferences";
			this.tabControlPreferences.SelectedIndex = 0;
			this.tabControlPreferences.Size = new System.Drawing.Size(568, 424);
			this.tabControlPreferences.TabIndex = 0;
			// 
			// imageListPages
			// 
			this.imageListPages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListPages.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.buttonOK);
			this.panelButtons.Controls.Add(this.buttonCancel);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(8, 432);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(568, 32);
			this.panelButtons.TabIndex = 1;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(400, 8);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(488, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			// 
			// DialogPreferences
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(584, 472);
			this.Controls.Add(this.tabControlPreferences);
			this.Controls.Add(this.panelButtons);
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(480, 360);
			this.Name = "DialogPreferences";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
