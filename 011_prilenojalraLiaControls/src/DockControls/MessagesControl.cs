/*
 * Shows the module's messages in a details list view, one row per message. AddMessage moves each
 * call onto the control's thread and puts a row at the top, while the Clear button empties the
 * list. Each row keeps its message in Tag. Pressing F1 opens the messages help topic.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using prileno.jalraLiaCommonLib;
using prileno.jalraLiaControls.Properties;

namespace prileno.jalraLiaControls.DockControls
{
	/// <summary>
	/// The messages window: every message of the module with its time, kind, text and details,
	/// newest first.
	/// </summary>
	public class MessagesControl : UserControl, IFloatExtension
	{
		private delegate void AddMessageCB(jalraLiaMessage message);

		#region Member fields
		private Icon m_Icon;
		private ToolStrip toolStripMain;
		private ToolStripButton btnClear;
		private ListView listViewMessages;
		private ColumnHeader columnHeaderDate;
		private ColumnHeader columnHeaderMessage;
		private ColumnHeader columnHeaderDetails;
		private ImageList imageListTypes;
		#endregion

		#region Constructor
		public MessagesControl()
		{
			InitializeComponent();

			// One image per MessageTypes value, in the order of the enum.
			imageListTypes.Images.Add(SystemIcons.Information);
			imageListTypes.Images.Add(SystemIcons.Warning);
			imageListTypes.Images.Add(SystemIcons.Error);
			imageListTypes.Images.Add(SystemIcons.Question);

			btnClear.Text = Resources.MessagesControl_Clear_Text;
			columnHeaderDate.Text = Resources.MessagesControl_Column_Date;
			columnHeaderMessage.Text = Resources.MessagesControl_Column_Message;
			columnHeaderDetails.Text = Resources.MessagesControl_Column_Details;

			HelpRequested += new HelpEventHandler(MessagesControl_HelpRequested);
		}

		private void InitializeComponent()
		{
			this.toolStripMain = new ToolStrip();
			this.btnClear = new ToolStripButton();
			this.listViewMessages = new ListView();
			this.columnHeaderDate = new ColumnHeader();
			this.columnHeaderMessage = new ColumnHeader();
			this.columnHeaderDetails = new ColumnHeader();
			this.imageListTypes = new ImageList();
			this.toolStripMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripMain
			// 
			this.toolStripMain.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStripMain.Items.AddRange(new ToolStripItem[] { this.btnClear });
			this.toolStripMain.Name = "toolStripMain";
			this.toolStripMain.TabIndex = 0;
			// 
			// btnClear
			// 
			this.btnClear.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.btnClear.Name = "btnClear";
			this.btnClear.Click += new EventHandler(this.btnClear_Click);
			// 
			// listViewMessages
			// 
			this.listViewMessages.Columns.AddRange(new ColumnHeader[] { this.columnHeaderDate, this.columnHeaderMessage, this.columnHeaderDetails });
			this.listViewMessages.Dock = DockStyle.Fill;
			this.listViewMessages.FullRowSelect = true;
			this.listViewMessages.Name = "listViewMessages";
			this.listViewMessages.SmallImageList = this.imageListTypes;
			this.listViewMessages.TabIndex = 1;
			this.listViewMessages.View = View.Details;
			this.columnHeaderDate.Width = 130;
			this.columnHeaderMessage.Width = 350;
			this.columnHeaderDetails.Width = 350;
			// 
			// imageListTypes
			// 
			this.imageListTypes.ColorDepth = ColorDepth.Depth32Bit;
			this.imageListTypes.ImageSize = new Size(16, 16);
			// 
			// MessagesControl
			// 
			this.Controls.Add(this.listViewMessages);
			this.Controls.Add(this.toolStripMain);
			this.Name = "MessagesControl";
			this.Size = new Size(600, 200);
			this.toolStripMain.ResumeLayout(false);
			this.toolStripMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void MessagesControl_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			prileno.vCCCommonLib.Helper.HelpFileCaller.OpenHelpTopic((int)prileno.vCCCommonLib.Helper.HelpTopics.JALRALIA_DIALOG_MESSAGES);
		}
		#endregion

		#region Public members

		public Icon FloatWindowIcon
		{
			get { return m_Icon; }
			set { m_Icon = value; }
		}

		/// <summary>
		/// Messages come from any thread; they are added on the thread of the control. The details
		/// column shows the details, or else the text of the exception.
		/// </summary>
		public void AddMessage(jalraLiaMessage message)
		{
			if (InvokeRequired)
			{
				// BeginInvoke queues the call without waiting, so the calling thread returns
				// before the row exists; it needs the control's handle to be created already.
				BeginInvoke(new AddMessageCB(AddMessage), message);
				return;
			}

			string details = message.Details;
			if (String.IsNullOrEmpty(details) && message.Exception != null)
			{
				details = message.Exception.Message;
			}

			// The image index is the numeric MessageType, so a value of 2 picks the third image
			// added, SystemIcons.Error. The date uses the "G" format of the current culture.
			ListViewItem item = new ListViewItem(new string[] { message.DateCreated.ToString("G"), message.Content, details }, (int)message.MessageType);
			item.Tag = message;
			// Inserting at index 0 keeps the newest row on top. Only Clear removes rows, so the
			// list grows with every message.
			listViewMessages.Items.Insert(0, item);
		}

		#endregion

		private void btnClear_Click(object sender, EventArgs e)
		{
			listViewMessages.Items.Clear();
		}
	}
}
