using System;
using System.Drawing;
using System.Windows.Forms;
using prileno.vCCCommonLib.Configuration;

namespace prileno.vCCCommonLib.Helper
{
	/// <summary>
	/// Restores the main window to the position, size and state saved in the profile at the last
	/// exit, and saves them again.
	/// </summary>
	public class WindowResizer
	{
		public static WindowProperties GetWindowPropertiesFromProfile()
		{
			WindowProperties properties = new WindowProperties();
			int width = ProfileData.GetValueAsInt32(ProfileKeys.LastWidth);
			int height = ProfileData.GetValueAsInt32(ProfileKeys.LastHeight);
			int restoredWidth = ProfileData.GetValueAsInt32(ProfileKeys.LastWidthRestored);
			int restoredHeight = ProfileData.GetValueAsInt32(ProfileKeys.LastHeightRestored);
			if (width <= 0 || height <= 0 || restoredWidth <= 0 || restoredHeight <= 0)
				return properties;

			properties.Stored = true;
			properties.WindowState = (FormWindowState)ProfileData.GetValueAsInt32(ProfileKeys.LastWindowState, (int)FormWindowState.Normal);
			properties.Bounds = new Rectangle(ProfileData.GetValueAsInt32(ProfileKeys.LastLocationX),
				ProfileData.GetValueAsInt32(ProfileKeys.LastLocationY), width, height);
			properties.RestoredBounds = new Rectangle(ProfileData.GetValueAsInt32(ProfileKeys.LastLocationXRestored),
				ProfileData.GetValueAsInt32(ProfileKeys.LastLocationYRestored), restoredWidth, restoredHeight);
			return properties;
		}

		/// <summary>
		/// Gives the window its restored bounds and state; a window closed minimized comes back in
		/// normal state. Without stored values the window keeps its designer size.
		/// </summary>
		public static void AdjustSizeAndSetWindowState(Form form, WindowProperties properties)
		{
			if (!properties.Stored)
				return;

			form.StartPosition = FormStartPosition.Manual;
			form.Bounds = properties.RestoredBounds;
			form.WindowState = properties.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : properties.WindowState;
		}

		/// <summary>
		/// Moves the window onto the primary screen when its bounds lie on no screen any more
		/// (e.g. a monitor was removed).
		/// </summary>
		public static void CheckForValidScreen(Form form, WindowProperties properties)
		{
			if (!properties.Stored)
				return;

			foreach (Screen screen in Screen.AllScreens)
			{
				if (screen.WorkingArea.IntersectsWith(properties.RestoredBounds))
					return;
			}

			Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
			Size size = new Size(Math.Min(properties.RestoredBounds.Width, workingArea.Width), Math.Min(properties.RestoredBounds.Height, workingArea.Height));
			Rectangle bounds = new Rectangle(workingArea.X + (workingArea.Width - size.Width) / 2,
				workingArea.Y + (workingArea.Height - size.Height) / 2, size.Width, size.Height);
			if (form.WindowState == FormWindowState.Normal)
				form.Bounds = bounds;
			properties.RestoredBounds = bounds;
		}

		public static void SetWindowPropertiesToProfile(Form form)
		{
			Rectangle restoredBounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
			ProfileData.SetValue(ProfileKeys.LastWindowState, (int)form.WindowState);
			ProfileData.SetValue(ProfileKeys.LastLocationX, form.Location.X);
			ProfileData.SetValue(ProfileKeys.LastLocationY, form.Location.Y);
			ProfileData.SetValue(ProfileKeys.LastWidth, form.Width);
			ProfileData.SetValue(ProfileKeys.LastHeight, form.Height);
			ProfileData.SetValue(ProfileKeys.LastLocationXRestored, restoredBounds.X);
			ProfileData.SetValue(ProfileKeys.LastLocationYRestored, restoredBounds.Y);
			ProfileData.SetValue(ProfileKeys.LastWidthRestored, restoredBounds.Width);
			ProfileData.SetValue(ProfileKeys.LastHeightRestored, restoredBounds.Height);
		}
	}
}
