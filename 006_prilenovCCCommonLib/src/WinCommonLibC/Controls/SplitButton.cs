using System.Drawing;
using System.Windows.Forms;

namespace prileno.WinCommonLibC.Controls
{
	/// <summary>
	/// A button with a drop-down part on its right side. A click on the arrow opens
	/// SplitMenuStrip below the button; a click on the rest raises Click. Without SplitMenuStrip it
	/// is a plain button.
	/// </summary>
	public class SplitButton : Button
	{
		private const int SplitWidth = 18;
		private ContextMenuStrip m_SplitMenuStrip;
		private bool m_SplitClicked;

		/// <summary>
		/// The menu opened by the arrow part.
		/// </summary>
		public ContextMenuStrip SplitMenuStrip
		{
			get { return m_SplitMenuStrip; }
			set
			{
				m_SplitMenuStrip = value;
				// Keeps the text (and AutoSize) clear of the arrow part.
				Padding = new Padding(Padding.Left, Padding.Top, value == null ? 0 : SplitWidth, Padding.Bottom);
				Invalidate();
			}
		}

		private bool IsInSplit(Point location)
		{
			return m_SplitMenuStrip != null && location.X >= Width - SplitWidth;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			m_SplitClicked = e.Button == MouseButtons.Left && IsInSplit(e.Location);
			if (m_SplitClicked)
			{
				m_SplitMenuStrip.Show(this, 0, Height);
				return;
			}
			base.OnMouseDown(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// A click by keyboard is a click on the button part.
			m_SplitClicked = false;
			base.OnKeyDown(e);
		}

		protected override void OnClick(System.EventArgs e)
		{
			// The arrow part only opens the menu.
			if (m_SplitClicked)
			{
				m_SplitClicked = false;
				return;
			}
			base.OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_SplitMenuStrip == null)
				return;

			int left = Width - SplitWidth;
			Color color = Enabled ? ForeColor : SystemColors.GrayText;
			using (Pen pen = new Pen(SystemColors.ControlDark))
			{
				e.Graphics.DrawLine(pen, left, 4, left, Height - 5);
			}
			int middleX = left + SplitWidth / 2;
			int middleY = Height / 2;
			using (SolidBrush brush = new SolidBrush(color))
			{
				e.Graphics.FillPolygon(brush, new Point[] { new Point(middleX - 4, middleY - 2), new Point(middleX + 4, middleY - 2), new Point(middleX, middleY + 2) });
			}
		}
	}
}
