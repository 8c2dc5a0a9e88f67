using System;
using System.Drawing;
using System.Windows.Forms;

namespace prileno.WinCommonLibC.MonitorOrderer
{
	/// <summary>
	/// Puts a window into fullscreen on its monitor, or spanned over all monitors, with the
	/// FullscreenBar at its top, and restores it.
	/// </summary>
	public class FullscreenController : IDisposable
	{
		private Form m_Parent;
		private FullscreenBar m_Bar;
		private bool m_IsFullscreen;
		private Rectangle m_RestoreBounds;
		private FormBorderStyle m_RestoreBorderStyle;
		private bool m_RestoreTopMost;

		public FullscreenController(Form parent)
		{
			m_Parent = parent;
			m_Bar = new FullscreenBar();
			m_Bar.Dock = DockStyle.Top;
			m_Bar.Visible = false;
			m_Parent.Controls.Add(m_Bar);
			// Docked first, so the bar takes the top and the other controls get the rest.
			m_Bar.SendToBack();
		}

		/// <summary>The bar shown in fullscreen.</summary>
		public FullscreenBar Bar
		{
			get { return m_Bar; }
		}

		public bool IsFullscreen
		{
			get { return m_IsFullscreen; }
		}

		/// <summary>
		/// Makes the window borderless and covers its monitor, or with span all monitors;
		/// onlyWorkArea leaves the taskbars free, stayOnTop keeps the window above the others.
		/// </summary>
		public void Fullscreen(bool span, bool onlyWorkArea, bool stayOnTop)
		{
			if (!m_IsFullscreen)
			{
				m_RestoreBounds = m_Parent.Bounds;
				m_RestoreBorderStyle = m_Parent.FormBorderStyle;
				m_RestoreTopMost = m_Parent.TopMost;
			}

			Rectangle area;
			if (span)
			{
				area = Rectangle.Empty;
				foreach (Screen screen in Screen.AllScreens)
				{
					Rectangle screenArea = onlyWorkArea ? screen.WorkingArea : screen.Bounds;
					area = area.IsEmpty ? screenArea : Rectangle.Union(area, screenArea);
				}
			}
			else
			{
				Screen screen = Screen.FromControl(m_Parent);
				area = onlyWorkArea ? screen.WorkingArea : screen.Bounds;
			}

			m_Parent.FormBorderStyle = FormBorderStyle.None;
			m_Parent.TopMost = stayOnTop;
			m_Parent.Bounds = area;
			m_Bar.Title = m_Parent.Text;
			m_Bar.Visible = true;
			m_IsFullscreen = true;
		}

		/// <summary>
		/// Gives the window back its border, size and place.
		/// </summary>
		public void Restore()
		{
			m_Bar.Visible = false;
			m_Parent.FormBorderStyle = m_RestoreBorderStyle;
			m_Parent.TopMost = m_RestoreTopMost;
			m_Parent.Bounds = m_RestoreBounds;
			m_IsFullscreen = false;
		}

		/// <summary>
		/// Restores the window if it is in fullscreen and removes the bar.
		/// </summary>
		public void Dispose()
		{
			if (m_IsFullscreen)
				Restore();
			m_Parent.Controls.Remove(m_Bar);
			m_Bar.Dispose();
		}
	}
}
