/*
 * Loads every vCC_TimeFrame data item into the list box and pairs it by index with a
 * TimeFrameBitMask in m_TimeFrames. The selected frame's seven day masks are shown in a 7 by 24
 * grid of check boxes. Each grid edit rewrites one character of that day's mask string and marks
 * the frame as changed. OK saves every changed frame under its item's Id and closes only if all
 * saves succeed. The list position is the only link between a list box item and its mask, so both
 * lists must keep the same order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using prileno.vCCAPI;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory;

namespace prileno.vCCDesktopFrontend.Controls
{
	/// <summary>
	/// Administration of the time frames (data items of type vCC_TimeFrame): the hours of each
	/// weekday a time frame allows, one check box per hour. OK stores the changed time frames.
	/// </summary>
	public class TimeFrames : System.Windows.Forms.Form
	{
		#region Data
		private List<TimeFrameBitMask> m_TimeFrames = new List<TimeFrameBitMask>();
		/// <summary>
		/// True while the grid is filled from a mask, so CellValueChanged does not write those
		/// values back and mark the frame as changed.
		/// </summary>
		private bool m_Loading;
		private System.Windows.Forms.ListBox listBoxTimeFrames;
		private System.Windows.Forms.GroupBox groupBoxTimeFrame;
		private System.Windows.Forms.DataGridView dataGridViewHours;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		#endregion

		#region Constructor
		public TimeFrames()
		{
			InitializeComponent();

			this.Text = GetResources.Res("DialogTimeFrame.Title.Text");
			this.groupBoxTimeFrame.Text = GetResources.Res("DialogTimeFrame.GroupBox.TimeFrame");
			this.buttonOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
			this.buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);

			// The column index equals the hour, so cell [row, h] maps to position h of that day's
			// mask.
			for (int hour = 0; hour < 24; hour++)
			{
				DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
				column.HeaderText = hour.ToString();
				column.Width = 22;
				dataGridViewHours.Columns.Add(column);
			}
			// One row per weekday, Sunday first as DayOfWeek counts.
			foreach (string dayName in CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames)
			{
				int row = dataGridViewHours.Rows.Add();
				dataGridViewHours.Rows[row].HeaderCell.Value = dayName;
			}

			listBoxTimeFrames.DisplayMember = "Text";
			foreach (ITreeNodeItem item in DataItemsDb.GetDataItemsByType(ObjectTypes.vCC_TimeFrame))
			{
				listBoxTimeFrames.Items.Add(item);
				// Added in the same order as the list box items; buttonOK_Click relies on this to
				// pair mask i with item i's Id.
				m_TimeFrames.Add(new TimeFrameBitMask(item.Id, TimeFrameBitMask.Services.None));
			}
			if (listBoxTimeFrames.Items.Count > 0)
			{
				listBoxTimeFrames.SelectedIndex = 0;
			}
			else
			{
				// Without time frames there is nothing to edit, so the grid is disabled.
				dataGridViewHours.Enabled = false;
			}
		}
		#endregion

		#region Event Handler
		/// <summary>
		/// Shows the masks of the selected time frame: "1" at position h allows hour h.
		/// </summary>
		private void listBoxTimeFrames_SelectedIndexChanged(object sender, EventArgs e)
		{
			TimeFrameBitMask timeFrame = m_TimeFrames[listBoxTimeFrames.SelectedIndex];
			m_Loading = true;
			for (int day = 0; day < 7; day++)
			{
				string mask = timeFrame.GetDayBitMask((DayOfWeek)day);
				for (int hour = 0; hour < 24; hour++)
				{
					// Example: the mask "000000001111111110000000" checks the hours 8 to 16.
					dataGridViewHours.Rows[day].Cells[hour].Value = mask[hour] == '1';
				}
			}
			m_Loading = false;
		}

		private void dataGridViewHours_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// RowIndex below 0 is the column header row; m_Loading marks values set by the code,
			// not by the user.
			if (m_Loading || e.RowIndex < 0 || listBoxTimeFrames.SelectedIndex < 0)
			{
				return;
			}
			TimeFrameBitMask timeFrame = m_TimeFrames[listBoxTimeFrames.SelectedIndex];
			// Only the edited hour changes: unchecking column 8 in row 1 sets position 8 of
			// Monday's mask to '0'.
			char[] mask = timeFrame.GetDayBitMask((DayOfWeek)e.RowIndex).ToCharArray();
			mask[e.ColumnIndex] = (bool)dataGridViewHours.Rows[e.RowIndex].Cells[e.ColumnIndex].Value ? '1' : '0';
			timeFrame.SetDayBitMask((DayOfWeek)e.RowIndex, new string(mask));
			// Only frames marked here are saved on OK.
			timeFrame.HasChanges = true;
		}

		private void dataGridViewHours_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// A check box cell reports its new value only once committed.
			if (dataGridViewHours.IsCurrentCellDirty)
			{
				// Without this commit, a check box click raises CellValueChanged only when the
				// cell loses focus.
				dataGridViewHours.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < m_TimeFrames.Count; i++)
			{
				if (m_TimeFrames[i].HasChanges
					&& !m_TimeFrames[i].SaveTimeFrame(((ITreeNodeItem)listBoxTimeFrames.Items[i]).Id, TimeFrameBitMask.Services.None))
				{
					// Stops at the first failed save and keeps the dialog open; frames before it
					// have already been saved.
					return;
				}
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.listBoxTimeFrames = new System.Windows.Forms.ListBox();
			this.groupBoxTimeFrame = new System.Windows.Forms.GroupBox();
			this.dataGridViewHours = new System.Windows.Forms.DataGridView();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxTimeFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewHours)).BeginInit();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// listBoxTimeFrames
			// 
			this.listBoxTimeFrames.Dock = System.Windows.Forms.DockStyle.Left;
			this.listBoxTimeFrames.Location = new System.Drawing.Point(8, 8);
			this.listBoxTimeFrames.Name = "listBoxTimeFrames";
			this.listBoxTimeFrames.Size = new System.Drawing.Size(160, 262);
			this.listBoxTimeFrames.TabIndex = 0;
			this.listBoxTimeFrames.SelectedIndexChanged += new System.EventHandler(this.listBoxTimeFrames_SelectedIndexChanged);
			// 
			// groupBoxTimeFrame
			// 
			this.groupBoxTimeFrame.Controls.Add(this.dataGridViewHours);
			this.groupBoxTimeFrame.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxTimeFrame.Location = new System.Drawing.Point(168, 8);
			this.groupBoxTimeFrame.Name = "groupBoxTimeFrame";
			this.groupBoxTimeFrame.Padding = new System.Windows.Forms.Padding(8);
			this.groupBoxTimeFrame.Size = new System.Drawing.Size(624, 262);
			this.groupBoxTimeFrame.TabIndex = 1;
			this.groupBoxTimeFrame.TabStop = false;
			this.groupBoxTimeFrame.Text = "Time frame";
			// 
			// dataGridViewHours
			// 
			this.dataGridViewHours.AllowUserToAddRows = false;
			this.dataGridViewHours.AllowUserToDeleteRows = false;
			this.dataGridViewHours.AllowUserToResizeRows = false;
			this.dataGridViewHours.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewHours.Name = "dataGridViewHours";
			this.dataGridViewHours.RowHeadersWidth = 60;
			this.dataGridViewHours.TabIndex = 0;
			this.dataGridViewHours.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewHours_CellValueChanged);
			this.dataGridViewHours.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewHours_CurrentCellDirtyStateChanged);
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.buttonOK);
			this.panelButtons.Controls.Add(this.buttonCancel);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(8, 270);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(784, 32);
			this.panelButtons.TabIndex = 2;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(616, 8);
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
			this.buttonCancel.Location = new System.Drawing.Point(704, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			// 
			// TimeFrames
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(800, 310);
			this.Controls.Add(this.groupBoxTimeFrame);
			this.Controls.Add(this.listBoxTimeFrames);
			this.Controls.Add(this.panelButtons);
			this.MinimizeBox = false;
			this.Name = "TimeFrames";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Time frame";
			this.groupBoxTimeFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewHours)).EndInit();
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
