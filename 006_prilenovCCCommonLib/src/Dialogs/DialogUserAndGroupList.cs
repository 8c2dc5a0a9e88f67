/*
 * Shows a list view owned by the caller between an info label and a row of OK and Cancel buttons.
 * The constructor docks the view and wires its selection and double-click events so that OK is
 * enabled only while exactly one item is selected. The close handler unwires those events and
 * takes the view back out of the form's controls.
 */
using System;
using System.Windows.Forms;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.WinCommonLibC.Controls;

namespace prileno.vCCCommonLib.Dialogs
{
	/// <summary>
	/// Lets the user pick one of several security objects found for a search text. The list view
	/// is only borrowed: it is shown here and handed back to its owner when the dialog closes, with
	/// the choice left as its selection.
	/// </summary>
	public class DialogUserAndGroupList : System.Windows.Forms.Form
	{
		private SecurityListView m_ListView;
		private Label labelInfo;
		private Panel panelButtons;
		private Button buttonOk;
		private Button buttonCancel;

		public DialogUserAndGroupList(SecurityListView listView)
		{
			m_ListView = listView;
			InitializeComponent();
			this.Text = GetResources.Res("DialogUserAndGroupList.Title.Text");
			this.labelInfo.Text = GetResources.Res("DialogUserAndGroupList.Info.Text");
			this.buttonOk.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
			this.buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);

			m_ListView.Dock = DockStyle.Fill;
			this.Controls.Add(m_ListView);
			// Docking is laid out from the back of the z-order to the front, so the front-most
			// Fill view gets only the space that the top label and the bottom panel leave.
			m_ListView.BringToFront();
			m_ListView.SelectedIndexChanged += new EventHandler(listView_SelectedIndexChanged);
			m_ListView.DoubleClick += new EventHandler(listView_DoubleClick);
			// Sets OK's enabled state for whatever selection the view arrives with; the handler
			// reads neither argument, so nulls are passed.
			listView_SelectedIndexChanged(null, null);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelInfo = new System.Windows.Forms.Label();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelInfo
			// 
			this.labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelInfo.Location = new System.Drawing.Point(0, 0);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
			this.labelInfo.Size = new System.Drawing.Size(434, 32);
			this.labelInfo.TabIndex = 0;
			this.labelInfo.Text = "More than one object matches. Select one:";
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.buttonOk);
			this.panelButtons.Controls.Add(this.buttonCancel);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(0, 222);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(434, 40);
			this.panelButtons.TabIndex = 2;
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(266, 8);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 0;
			this.buttonOk.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(347, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			// 
			// DialogUserAndGroupList
			// 
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(434, 262);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.panelButtons);
			this.MinimizeBox = false;
			this.Name = "DialogUserAndGroupList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select object";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DialogUserAndGroupList_FormClosed);
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			buttonOk.Enabled = m_ListView.SelectedItems.Count == 1;
		}

		private void listView_DoubleClick(object sender, EventArgs e)
		{
			if (m_ListView.SelectedItems.Count == 1)
			{
				DialogResult = DialogResult.OK;
			}
		}

		private void DialogUserAndGroupList_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The list view belongs to the caller and is searched again later, so it must not be
			// disposed with this form.
			m_ListView.SelectedIndexChanged -= new EventHandler(listView_SelectedIndexChanged);
			m_ListView.DoubleClick -= new EventHandler(listView_DoubleClick);
			this.Controls.Remove(m_ListView);
		}
	}
}
