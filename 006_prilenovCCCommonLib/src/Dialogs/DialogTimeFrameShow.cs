/*
 * Shows a modal list of the data items tied to one time frame and, depending on the mode, offers
 * Yes/No/Cancel or a single OK. The constructor resolves each DataItemID row of the first table to
 * its item text through DataItemsDb, one lookup per row. The caller reads the answer from the
 * DialogResult of the pressed button.
 */
using System;
using System.Data;
using System.Windows.Forms;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;

namespace prileno.vCCCommonLib.Dialogs
{
	/// <summary>
	/// Lists the data items that share a time frame. As a question it asks whether the shared
	/// time frame is changed for all of them (Yes), copied for the edited item only (No) or left
	/// alone (Cancel); shown only it has an OK button.
	/// </summary>
	public class DialogTimeFrameShow : System.Windows.Forms.Form
	{
		private Label labelInfo;
		private ListBox listBoxDataItems;
		private Panel panelButtons;
		private Button buttonYes;
		private Button buttonNo;
		private Button buttonCancel;

		/// <param name="assignedDataItems">rows with the DataItemID of every item using the time frame</param>
		public DialogTimeFrameShow(DataSet assignedDataItems, DialogMod mode)
		{
			InitializeComponent();
			this.Text = GetResources.Res("DialogTimeFrameShow.Title.Text");
			this.buttonYes.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonYes);
			this.buttonNo.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonNo);
			this.buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);

			// Any mode other than Question takes the show-only branch.
			if (mode == DialogMod.Question)
			{
				this.labelInfo.Text = GetResources.Res("DialogTimeFrameShow.Question.Text");
			}
			else
			{
				this.labelInfo.Text = GetResources.Res("DialogTimeFrameShow.Show.Text");
				this.buttonYes.Visible = false;
				this.buttonNo.Visible = false;
				// The remaining button is reused as OK and keeps the CancelButton role, so Escape
				// also closes the dialog with OK.
				this.buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
				this.buttonCancel.DialogResult = DialogResult.OK;
			}

			// Only Tables[0] is read; each row needs a DataItemID that converts to an int.
			foreach (DataRow row in assignedDataItems.Tables[0].Rows)
			{
				this.listBoxDataItems.Items.Add(DataItemsDb.GetDataItemById(Convert.ToInt32(row["DataItemID"])).Text);
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelInfo = new System.Windows.Forms.Label();
			this.listBoxDataItems = new System.Windows.Forms.ListBox();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.buttonYes = new System.Windows.Forms.Button();
			this.buttonNo = new System.Windows.Forms.Button();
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
			this.labelInfo.Size = new System.Drawing.Size(384, 48);
			this.labelInfo.TabIndex = 0;
			// 
			// listBoxDataItems
			// 
			this.listBoxDataItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxDataItems.Location = new System.Drawing.Point(0, 48);
			this.listBoxDataItems.Name = "listBoxDataItems";
			this.listBoxDataItems.Size = new System.Drawing.Size(384, 134);
			this.listBoxDataItems.TabIndex = 1;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.buttonYes);
			this.panelButtons.Controls.Add(this.buttonNo);
			this.panelButtons.Controls.Add(this.buttonCancel);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(0, 182);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(384, 40);
			this.panelButtons.TabIndex = 2;
			// 
			// buttonYes
			// 
			this.buttonYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.buttonYes.Location = new System.Drawing.Point(135, 8);
			this.buttonYes.Name = "buttonYes";
			this.buttonYes.Size = new System.Drawing.Size(75, 23);
			this.buttonYes.TabIndex = 0;
			this.buttonYes.Text = "Yes";
			// 
			// buttonNo
			// 
			this.buttonNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.buttonNo.Location = new System.Drawing.Point(216, 8);
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.Size = new System.Drawing.Size(75, 23);
			this.buttonNo.TabIndex = 1;
			this.buttonNo.Text = "No";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(297, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// DialogTimeFrameShow
			// 
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(384, 222);
			this.Controls.Add(this.listBoxDataItems);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.panelButtons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogTimeFrameShow";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Time frame";
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
