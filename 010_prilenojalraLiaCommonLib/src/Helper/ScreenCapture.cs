using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace prileno.jalraLiaCommonLib.Helper
{
	/// <summary>
	/// Takes pictures of a control's area on the screen, as the user sees it (ActiveX content and
	/// child controls included).
	/// </summary>
	public static class ScreenCapture
	{
		private static int m_ThumbWidth = 192;
		private static int m_ThumbHeight = 144;

		/// <summary>
		/// Size of the pictures CaptureWindow returns.
		/// </summary>
		public static int ThumbWidth
		{
			get { return m_ThumbWidth; }
			set { m_ThumbWidth = value; }
		}

		public static int ThumbHeight
		{
			get { return m_ThumbHeight; }
			set { m_ThumbHeight = value; }
		}

		/// <summary>
		/// The control scaled to ThumbWidth x ThumbHeight, or null when it cannot be captured.
		/// </summary>
		public static Image CaptureWindow(Control control)
		{
			Image image = CaptureWindowNoThumb(control);
			if (image == null)
				return null;

			Bitmap thumb = new Bitmap(m_ThumbWidth, m_ThumbHeight);
			using (Graphics g = Graphics.FromImage(thumb))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.DrawImage(image, 0, 0, m_ThumbWidth, m_ThumbHeight);
			}
			image.Dispose();
			return thumb;
		}

		/// <summary>
		/// The control at its own size, or null when it is missing, disposed or has no area.
		/// </summary>
		public static Image CaptureWindowNoThumb(Control control)
		{
			if (control == null || control.IsDisposed || control.Width <= 0 || control.Height <= 0)
				return null;

			Bitmap image = new Bitmap(control.Width, control.Height);
			using (Graphics g = Graphics.FromImage(image))
			{
				g.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, control.Size);
			}
			return image;
		}
	}
}
