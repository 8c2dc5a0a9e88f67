using System.Windows.Forms;

namespace prileno.WinCommonLibC.Helper
{
	/// <summary>
	/// Colour settings of the display.
	/// </summary>
	public static class SystemColorHelper
	{
		/// <summary>
		/// The image list colour depth that matches the colour depth of the primary screen.
		/// </summary>
		public static ColorDepth GetColorDepth()
		{
			int bitsPerPixel = Screen.PrimaryScreen.BitsPerPixel;
			if (bitsPerPixel >= 32)
				return ColorDepth.Depth32Bit;
			if (bitsPerPixel >= 24)
				return ColorDepth.Depth24Bit;
			if (bitsPerPixel >= 16)
				return ColorDepth.Depth16Bit;
			if (bitsPerPixel >= 8)
				return ColorDepth.Depth8Bit;
			return ColorDepth.Depth4Bit;
		}
	}
}
