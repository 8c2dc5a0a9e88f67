using System;
using System.Drawing;
using System.Windows.Forms;

namespace prileno.WinCommonLibC.MonitorOrderer
{
	/// <summary>
	/// The title bar of a window in fullscreen: icon, title and the buttons minimize, leave
	/// fullscreen and close. The controller shows it at the top of the window.
	/// </summary>
	public class FullscreenBar : UserControl
	{
		private PictureBox m_Icon;
		private Label m_Title;

		public event EventHandler CloseClicked;
		public event EventHandler MinimizeClicked;
		public event EventHandler ToggleFullscreenClicked;
		public event EventHandler TitleDoubleClicked;

		public FullscreenBar()
		{
			Height = 24;
			BackColor = SystemColors.ActiveCaption;

			m_Title = new Label();
			m_Title.Dock = DockStyle.Fill;
			m_Title.TextAlign = ContentAlignment.MiddleCenter;
			m_Title.ForeColor = SystemColors.ActiveCaptionText;
			m_Title.DoubleClick += delegate(object sender, EventArgs e) { Raise(TitleDoubleClicked); };
			Controls.Add(m_Title);

			Controls.Add(CreateButton("X", delegate(object sender, EventArgs e) { Raise(CloseClicked); }));
			Controls.Add(CreateButton("[ ]", delegate(object sender, EventArgs e) { Raise(ToggleFullscreenClicked); }));
			Controls.Add(CreateButton("_", delegate(object sender, EventArgs e) { Raise(MinimizeClicked); }));

			m_Icon = new PictureBox();
			m_Icon.Dock = DockStyle.Left;
			m_Icon.Width = Height;
			m_Icon.SizeMode = PictureBoxSizeMode.CenterImage;
			Controls.Add(m_Icon);
		}

		/// <summary>The icon shown at the left.</summary>
		public Image IconImage
		{
			get { return m_Icon.Image; }
			set { m_Icon.Image = value; }
		}

		/// <summary>The title shown in the middle.</summary>
		public string Title
		{
			get { return m_Title.Text; }
			set { m_Title.Text = value; }
		}

		private Button CreateButton(string text, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.Dock = DockStyle.Right;
			button.Width = 32;
			button.FlatStyle = FlatStyle.Flat;
			button.TabStop = false;
			button.Click += click;
			return button;
		}

		private void Raise(EventHandler handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		protected override void OnContextMenuStripChanged(EventArgs e)
		{
			base.OnContextMenuStripChanged(e);
			// The title covers most of the bar, so it opens the same menu.
			m_Title.ContextMenuStrip = ContextMenuStrip;
		}
	}
}
