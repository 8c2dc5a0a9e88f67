using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace prileno.WinCommonLibC.MultiMonLib
{
	/// <summary>
	/// Draws the monitors of this machine as they are arranged, scaled to the control, each with
	/// its number (MonitorTools.GetMonitorNumber); the primary monitor is drawn darker. A click
	/// selects a monitor, with MultiSelect a further click adds or removes one.
	/// </summary>
	public class MonitorSetupDisplay : UserControl
	{
		private bool m_MultiSelect;
		private List<string> m_SelectedDevices = new List<string>();

		public MonitorSetupDisplay()
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
		}

		/// <summary>With true several monitors can be selected.</summary>
		public bool MultiSelect
		{
			get { return m_MultiSelect; }
			set { m_MultiSelect = value; }
		}

		/// <summary>A picture of the monitor setup in the size of the control.</summary>
		public Image Image
		{
			get
			{
				Bitmap bitmap = new Bitmap(ClientSize.Width, ClientSize.Height);
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.Clear(SystemColors.Window);
					DrawMonitors(graphics);
				}
				return bitmap;
			}
		}

		/// <summary>
		/// The rectangle of a monitor in the control, keeping the proportions of the setup.
		/// </summary>
		private Rectangle GetMonitorRectangle(Screen screen)
		{
			Rectangle overall = MonitorTools.GetOverallMonitorBounds();
			float scale = System.Math.Min((ClientSize.Width - 8f) / overall.Width, (ClientSize.Height - 8f) / overall.Height);
			int left = (int)((ClientSize.Width - overall.Width * scale) / 2);
			int top = (int)((ClientSize.Height - overall.Height * scale) / 2);
			return new Rectangle(left + (int)((screen.Bounds.X - overall.X) * scale), top + (int)((screen.Bounds.Y - overall.Y) * scale),
				(int)(screen.Bounds.Width * scale) - 2, (int)(screen.Bounds.Height * scale) - 2);
		}

		private void DrawMonitors(Graphics graphics)
		{
			if (ClientSize.Width < 10 || ClientSize.Height < 10)
				return;

			using (StringFormat format = new StringFormat())
			using (Font font = new Font(Font.FontFamily, 14f, FontStyle.Bold))
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				foreach (Screen screen in Screen.AllScreens)
				{
					Rectangle rectangle = GetMonitorRectangle(screen);
					bool selected = m_SelectedDevices.Contains(screen.DeviceName);
					Brush fill = selected ? SystemBrushes.Highlight : screen.Primary ? Brushes.SteelBlue : Brushes.LightSteelBlue;
					graphics.FillRectangle(fill, rectangle);
					graphics.DrawRectangle(Pens.DimGray, rectangle);
					graphics.DrawString(MonitorTools.GetMonitorNumber(screen).ToString(), font,
						selected ? SystemBrushes.HighlightText : Brushes.White, rectangle, format);
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DrawMonitors(e.Graphics);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			foreach (Screen screen in Screen.AllScreens)
			{
				if (GetMonitorRectangle(screen).Contains(e.Location))
				{
					bool selected = m_SelectedDevices.Contains(screen.DeviceName);
					if (!m_MultiSelect)
						m_SelectedDevices.Clear();
					if (selected && m_MultiSelect)
						m_SelectedDevices.Remove(screen.DeviceName);
					else
						m_SelectedDevices.Add(screen.DeviceName);
					Invalidate();
					break;
				}
			}
		}
	}
}
