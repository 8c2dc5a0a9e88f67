using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using prileno.WinCommonLibC.MultiMonLib.Wmi;

namespace prileno.WinCommonLibC.MultiMonLib
{
	/// <summary>
	/// Facts about the monitors (System.Windows.Forms.Screen). Monitors are numbered from 1 in the
	/// order of Screen.AllScreens.
	/// </summary>
	public static class MonitorTools
	{
		#region Win32

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct DISPLAY_DEVICE
		{
			public int cb;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string DeviceName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string DeviceString;
			public int StateFlags;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string DeviceID;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string DeviceKey;
		}

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern bool EnumDisplayDevices(string device, uint deviceNumber, ref DISPLAY_DEVICE displayDevice, uint flags);

		#endregion

		public static int GetMonitorCount()
		{
			return Screen.AllScreens.Length;
		}

		/// <summary>
		/// The number of a monitor (1 = first of Screen.AllScreens), 0 if it is unknown.
		/// </summary>
		public static int GetMonitorNumber(Screen screen)
		{
			Screen[] screens = Screen.AllScreens;
			for (int i = 0; i < screens.Length; i++)
			{
				if (screens[i].DeviceName == screen.DeviceName)
					return i + 1;
			}
			return 0;
		}

		/// <summary>True if all monitors have the same resolution.</summary>
		public static bool AllMonitorsSameBounds()
		{
			foreach (Screen screen in Screen.AllScreens)
			{
				if (screen.Bounds.Size != Screen.PrimaryScreen.Bounds.Size)
					return false;
			}
			return true;
		}

		/// <summary>True if the working areas of all monitors have the same size.</summary>
		public static bool AllMonitorsSameWorkingArea()
		{
			foreach (Screen screen in Screen.AllScreens)
			{
				if (screen.WorkingArea.Size != Screen.PrimaryScreen.WorkingArea.Size)
					return false;
			}
			return true;
		}

		/// <summary>The rectangle around all monitors.</summary>
		public static Rectangle GetOverallMonitorBounds()
		{
			Rectangle bounds = Screen.PrimaryScreen.Bounds;
			foreach (Screen screen in Screen.AllScreens)
			{
				bounds = Rectangle.Union(bounds, screen.Bounds);
			}
			return bounds;
		}

		public static Screen GetMonitorWithLargestBounds()
		{
			return FindScreen(true, false);
		}

		public static Screen GetMonitorWithSmallestBounds()
		{
			return FindScreen(false, false);
		}

		public static Screen GetMonitorWithLargestWorkingArea()
		{
			return FindScreen(true, true);
		}

		public static Screen GetMonitorWithSmallestWorkingArea()
		{
			return FindScreen(false, true);
		}

		private static Screen FindScreen(bool largest, bool workingArea)
		{
			Screen found = null;
			long foundArea = 0;
			foreach (Screen screen in Screen.AllScreens)
			{
				Rectangle rectangle = workingArea ? screen.WorkingArea : screen.Bounds;
				long area = (long)rectangle.Width * rectangle.Height;
				if (found == null || (largest ? area > foundArea : area < foundArea))
				{
					found = screen;
					foundArea = area;
				}
			}
			return found;
		}

		/// <summary>The device path of a monitor, e.g. \\.\DISPLAY1.</summary>
		public static string GetDeviceName(Screen screen)
		{
			return screen.DeviceName;
		}

		/// <summary>
		/// The name of the monitor device (e.g. its model) from Windows; empty where Windows does not
		/// tell it.
		/// </summary>
		public static string GetRealDeviceName(Screen screen)
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return string.Empty;

			DISPLAY_DEVICE device = new DISPLAY_DEVICE();
			device.cb = Marshal.SizeOf(typeof(DISPLAY_DEVICE));
			return EnumDisplayDevices(screen.DeviceName, 0, ref device, 0) ? device.DeviceString : string.Empty;
		}

		public static bool IsPrimary(Screen screen)
		{
			return screen.Primary;
		}

		public static string GetReadableResolution(Screen screen)
		{
			return screen.Bounds.Width + " x " + screen.Bounds.Height;
		}

		public static string GetReadableWorkingArea(Screen screen)
		{
			return screen.WorkingArea.Width + " x " + screen.WorkingArea.Height;
		}

		public static string GetReadableColorDepth(Screen screen)
		{
			return screen.BitsPerPixel + " Bit";
		}

		/// <summary>
		/// The graphics cards from WMI (Win32_DisplayConfiguration); empty where there is no WMI.
		/// </summary>
		public static List<Win32_DisplayConfiguration> GetGraphicCards()
		{
			List<Win32_DisplayConfiguration> cards = new List<Win32_DisplayConfiguration>();
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return cards;

			using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DisplayConfiguration"))
			{
				foreach (ManagementBaseObject card in searcher.Get())
				{
					cards.Add(new Win32_DisplayConfiguration(card));
				}
			}
			return cards;
		}

		/// <summary>The horizontal dots per inch of the screen.</summary>
		public static int GetDpi()
		{
			using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
			{
				return (int)graphics.DpiX;
			}
		}

		/// <summary>The name of the visual style in use; empty without visual styles.</summary>
		public static string GetThemeName()
		{
			return VisualStyleInformation.IsEnabledByUser ? VisualStyleInformation.DisplayName : string.Empty;
		}

		/// <summary>
		/// True if all monitors have the same resolution and stand side by side in one row or one
		/// above the other in one column without gaps, so a window can span them.
		/// </summary>
		public static bool SymetricMonitorSetup()
		{
			if (!AllMonitorsSameBounds())
				return false;
			Rectangle overall = GetOverallMonitorBounds();
			Size size = Screen.PrimaryScreen.Bounds.Size;
			int count = GetMonitorCount();
			bool row = overall.Height == size.Height && overall.Width == size.Width * count;
			bool column = overall.Width == size.Width && overall.Height == size.Height * count;
			return row || column;
		}

		/// <summary>
		/// The layout of the monitors as text, by their numbers: "1 | 2" side by side (from left to
		/// right), "1 / 2" one above the other (from top to bottom). Empty for any other layout.
		/// </summary>
		public static string GetMonitorSetupString()
		{
			List<Screen> screens = new List<Screen>(Screen.AllScreens);
			bool row = true;
			bool column = true;
			foreach (Screen screen in screens)
			{
				row &= screen.Bounds.Top == screens[0].Bounds.Top;
				column &= screen.Bounds.Left == screens[0].Bounds.Left;
			}
			string separator;
			if (row)
			{
				screens.Sort(delegate(Screen a, Screen b) { return a.Bounds.Left.CompareTo(b.Bounds.Left); });
				separator = " | ";
			}
			else if (column)
			{
				screens.Sort(delegate(Screen a, Screen b) { return a.Bounds.Top.CompareTo(b.Bounds.Top); });
				separator = " / ";
			}
			else
			{
				return string.Empty;
			}

			List<string> numbers = new List<string>();
			foreach (Screen screen in screens)
			{
				numbers.Add(GetMonitorNumber(screen).ToString());
			}
			return string.Join(separator, numbers.ToArray());
		}
	}
}
