/*
 * Searches the topic tree of the owner window. Each Find walks the owner's controls depth-first
 * for the first visible TopicTreeViewControl and passes the search text and the match-case choice
 * to its FindInTreeView. A missing owner, no visible tree and a null search result all lead to the
 * same "not found" message. The Find button is the accept button and is enabled only while the
 * text box holds text.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCDesktopFrontend.Controls;

namespace prileno.vCCDesktopFrontend.Dialogs
{
	/// <summary>
	/// Modeless search in the topic tree shown in the owner window: each Find selects the next
	/// item after the selected one whose text contains the search text.
	/// </summary>
	public class DialogFind : Office2007Form
	{
		#region Designer variables
		private LabelX labelFind;
		private TextBox textBoxFind;
		private CheckBox checkBoxMatchCase;
		private ButtonX buttonFind;
		private ButtonX buttonClose;
		#endregion

		#region Constructor
		public DialogFind()
		{
			InitializeComponent();

			this.Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.find.ico");
			this.Text = GetResources.Res("Menu.Find.Text");
			if (this.Text != null)
			{
				this.Text = this.Text.Replace("&", string.Empty).Replace("...", string.Empty);
			}
			this.labelFind.Text = GetResources.Res("Label.LogDialog.Find.Text");
			this.checkBoxMatchCase.Text = GetResources.Res("DialogFind.CheckBox.MatchCase.Text");
			this.buttonFind.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonFind);
			this.buttonClose.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonClose);
			// The text box starts empty, so this leaves Find disabled until something is typed.
			textBoxFind_TextChanged(null, null);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// The visible topic tree of the owner window (the one of the selected topic), or null.
		/// </summary>
		private static TopicTreeViewControl GetVisibleTopicTree(Control parent)
		{
			// Depth-first in Controls order: a control is checked before its children, and the
			// first visible match wins. Control.Visible is false when any parent is hidden, so
			// trees on hidden panels are skipped.
			foreach (Control control in parent.Controls)
			{
				if (control is TopicTreeViewControl && control.Visible)
				{
					return (TopicTreeViewControl)control;
				}
				TopicTreeViewControl found = GetVisibleTopicTree(control);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
		#endregion

		#region Event Handler
		private void buttonFind_Click(object sender, EventArgs e)
		{
			// Without an owner there is no tree to search, and the "not found" message is shown.
			TopicTreeViewControl treeView = this.Owner == null ? null : GetVisibleTopicTree(this.Owner);
			if (treeView == null || treeView.FindInTreeView(textBoxFind.Text, checkBoxMatchCase.Checked, true, false) == null)
			{
				MessageBox.Show(this, GetResources.ResError("FindDialog.NotFound.Text"),
					ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle),
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void textBoxFind_TextChanged(object sender, EventArgs e)
		{
			// Unlike the account dialog, there is no Trim here, so text made of spaces alone still
			// enables Find.
			buttonFind.Enabled = textBoxFind.Text.Length > 0;
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelFind = new DevComponents.DotNetBar.LabelX();
			this.textBoxFind = new System.Windows.Forms.TextBox();
			this.checkBoxMatchCase = new System.Windows.Forms.CheckBox();
			this.buttonFind = new DevComponents.DotNetBar.ButtonX();
			this.buttonClose = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// labelFind
			// 
			this.labelFind.Location = new System.Drawing.Point(12, 14);
			this.labelFind.Name = "labelFind";
			this.labelFind.Size = new System.Drawing.Size(60, 20);
			this.labelFind.TabIndex = 0;
			this.labelFind.Text = "Find:";
			// 
			// textBoxFind
			// 
			this.textBoxFind.Location = new System.Drawing.Point(78, 14);
			this.textBoxFind.Name = "textBoxFind";
			this.textBoxFind.Size = new System.Drawing.Size(220, 20);
			this.textBoxFind.TabIndex = 1;
			this.textBoxFind.TextChanged += new System.EventHandler(this.textBoxFind_TextChanged);
			// 
			// checkBoxMatchCase
			// 
			this.checkBoxMatchCase.Location = new System.Drawing.Point(78, 44);
			this.checkBoxMatchCase.Name = "checkBoxMatchCase";
			this.checkBoxMatchCase.Size = new System.Drawing.Size(220, 20);
			this.checkBoxMatchCase.TabIndex = 2;
			this.checkBoxMatchCase.Text = "Match case";
			// 
			// buttonFind
			// 
			this.buttonFind.Location = new System.Drawing.Point(310, 12);
			this.buttonFind.Name = "buttonFind";
			this.buttonFind.Size = new System.Drawing.Size(80, 24);
			this.buttonFind.TabIndex = 3;
			this.buttonFind.Text = "Find";
			this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(310, 42);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(80, 24);
			this.buttonClose.TabIndex = 4;
			this.buttonClose.Text = "Close";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// DialogFind
			// 
			this.AcceptButton = this.buttonFind;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(402, 78);
			this.Controls.Add(this.labelFind);
			this.Controls.Add(this.textBoxFind);
			this.Controls.Add(this.checkBoxMatchCase);
			this.Controls.Add(this.buttonFind);
			this.Controls.Add(this.buttonClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogFind";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
