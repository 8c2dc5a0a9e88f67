using System;
using System.Drawing;
using System.Windows.Forms;

namespace prileno.vCCCommonLib.Helper
{
	/// <summary>
	/// Position, size and state of the main window as the profile stores them: the bounds it had
	/// last and its bounds in normal (restored) state.
	/// </summary>
	public class WindowProperties
	{
		private bool m_Stored;
		private FormWindowState m_WindowState = FormWindowState.Normal;
		private Rectangle m_Bounds;
		private Rectangle m_RestoredBounds;

		/// <summary>
		/// False when the profile holds no window size yet (first start).
		/// </summary>
		public bool Stored
		{
			get { return m_Stored; }
			set { m_Stored = value; }
		}

		public FormWindowState WindowState
		{
			get { return m_WindowState; }
			set { m_WindowState = value; }
		}

		public Rectangle Bounds
		{
			get { return m_Bounds; }
			set { m_Bounds = value; }
		}

		public Rectangle RestoredBounds
		{
			get { return m_RestoredBounds; }
			set { m_RestoredBounds = value; }
		}
	}
}
