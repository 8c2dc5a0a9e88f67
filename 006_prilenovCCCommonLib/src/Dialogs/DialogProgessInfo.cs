/*
 * Reports the progress of a BackgroundWorker and lets the user cancel it. The caller assigns the
 * worker, pushes text and percent through UpdateProgess, adds messages through AddProgessItem and
 * finally calls ShowDetails. Until then the button requests cancellation and disables itself.
 * Afterwards it closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using prileno.vCCAPI.Resources;

namespace prileno.vCCCommonLib.Dialogs
{
	/// <summary>
	/// Shows the progress of a background worker (creating or deleting items) with a cancel
	/// button. The messages added on the way are collected and shown by ShowDetails, after which
	/// the button closes the dialog.
	/// </summary>
	public class DialogProgessInfo : System.Windows.Forms.Form
	{
		private Label labelProgress;
		private ProgressBar progressBar;
		private ListView listViewDetails;
		private ColumnHeader columnHeaderText;
		private ColumnHeader columnHeaderStatus;
		private Button buttonCancel;
		private BackgroundWorker m_AssignedBackgroundWorker;
		/// <summary>
		/// Set by ShowDetails; from then on the button closes the form instead of cancelling the
		/// worker.
		/// </summary>
		private bool m_DetailsShown;

		public DialogProgessInfo()
		{
			InitializeComponent();
			this.buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelProgress = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.listViewDetails = new System.Windows.Forms.ListView();
			this.columnHeaderText = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelProgress
			// 
			this.labelProgress.AutoEllipsis = true;
			this.labelProgress.Location = new System.Drawing.Point(12, 12);
			this.labelProgress.Name = "labelProgress";
			this.labelProgress.Size = new System.Drawing.Size(400, 20);
			this.labelProgress.TabIndex = 0;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(12, 36);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(400, 18);
			this.progressBar.TabIndex = 1;
			// 
			// listViewDetails
			// 
			this.listViewDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderText,
			this.columnHeaderStatus});
			this.listViewDetails.FullRowSelect = true;
			this.listViewDetails.Location = new System.Drawing.Point(12, 92);
			this.listViewDetails.Name = "listViewDetails";
			this.listViewDetails.Size = new System.Drawing.Size(400, 160);
			this.listViewDetails.TabIndex = 3;
			this.listViewDetails.View = System.Windows.Forms.View.Details;
			this.listViewDetails.Visible = false;
			// 
			// columnHeaderText
			// 
			this.columnHeaderText.Width = 300;
			// 
			// columnHeaderStatus
			// 
			this.columnHeaderStatus.Width = 90;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(337, 62);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// DialogProgessInfo
			// 
			this.ClientSize = new System.Drawing.Size(424, 94);
			this.ControlBox = false;
			this.Controls.Add(this.labelProgress);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.listViewDetails);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DialogProgessInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The worker the cancel button stops.
		/// </summary>
		public BackgroundWorker AssignedBackgroundWorker
		{
			get { return m_AssignedBackgroundWorker; }
			set { m_AssignedBackgroundWorker = value; }
		}

		public string Title
		{
			get { return this.Text; }
			set { this.Text = value; }
		}

		public void UpdateProgess(string text, int percent)
		{
			labelProgress.Text = text;
			// Clamps percent into the bar's range, since ProgressBar.Value throws outside
			// Minimum..Maximum; with the default 0..100, 130 becomes 100 and -5 becomes 0.
			progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, percent));
		}

		/// <summary>
		/// Adds a message with its result to the details.
		/// </summary>
		public void AddProgessItem(string text, ProgressInfoType status)
		{
			ListViewItem item = new ListViewItem(text);
			item.SubItems.Add(status.ToString());
			listViewDetails.Items.Add(item);
		}

		/// <summary>
		/// Shows the collected messages; the dialog stays open until the user closes it.
		/// </summary>
		public void ShowDetails()
		{
			m_DetailsShown = true;
			listViewDetails.Visible = true;
			// Grows the form so that the list below the initial client height of 94 shows with a
			// 12-pixel margin: 92 + 160 + 12 = 264.
			ClientSize = new System.Drawing.Size(ClientSize.Width, listViewDetails.Bottom + 12);
			buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonClose);
			// Re-enabled because an earlier cancel click may have disabled it.
			buttonCancel.Enabled = true;
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			if (m_DetailsShown)
			{
				Close();
				return;
			}
			// Without a worker, or with one that does not support cancellation, the click does
			// nothing; CancelAsync would throw for the latter.
			if (m_AssignedBackgroundWorker != null && m_AssignedBackgroundWorker.WorkerSupportsCancellation)
			{
				m_AssignedBackgroundWorker.CancelAsync();
				buttonCancel.Enabled = false;
			}
		}
	}
}
