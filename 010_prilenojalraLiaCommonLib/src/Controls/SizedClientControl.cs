using System;
using System.Drawing;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls
{
	/// <summary>
	/// A client control whose remote desktop gets the size that the connection sets (RDP, ICA),
	/// shown in its own size or scaled to the control.
	/// </summary>
	public class SizedClientControl : ClientControlBase
	{
		#region Protected Members

		protected int m_DesktopWidth;
		protected int m_DesktopHeight;
		private bool m_SizeAdjusted;
		private bool m_SmartSize;

		#endregion

		#region Public Members

		public override int DesktopWidth
		{
			get { return m_DesktopWidth; }
		}

		public override int DesktopHeight
		{
			get { return m_DesktopHeight; }
		}

		/// <summary>
		/// True when the desktop size of the connection was larger than the screen and was cut
		/// down to it.
		/// </summary>
		public override bool SizeAdjusted
		{
			get { return m_SizeAdjusted; }
		}

		/// <summary>
		/// Scales the remote desktop to the control instead of showing it in its own size; the
		/// client control gets the setting at once (ApplySmartSize).
		/// </summary>
		public bool SmartSize
		{
			get { return m_SmartSize; }
			set { m_SmartSize = value; ApplySmartSize(); }
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Hands SmartSize to the client control.
		/// </summary>
		protected virtual void ApplySmartSize()
		{
		}

		/// <summary>
		/// With AutoSize the desktop takes the screen in full screen and the control's size
		/// otherwise. A fixed resolution is cut down to the screen; SizeAdjusted tells whether it
		/// was.
		/// </summary>
		protected void SetDesktopSize(ConnectionGeneralParams generalParams)
		{
			Rectangle screen = Screen.FromControl(this).Bounds;
			if (generalParams.AutoSize)
			{
				Size size = (generalParams.ConnectionPlace == ConnectionPlace.FullScreen) ? screen.Size : ClientSize;
				m_DesktopWidth = size.Width;
				m_DesktopHeight = size.Height;
				m_SizeAdjusted = false;
			}
			else
			{
				m_DesktopWidth = Math.Min(generalParams.ResolutionX, screen.Width);
				m_DesktopHeight = Math.Min(generalParams.ResolutionY, screen.Height);
				m_SizeAdjusted = (m_DesktopWidth != generalParams.ResolutionX || m_DesktopHeight != generalParams.ResolutionY);
			}
		}

		#endregion
	}
}
