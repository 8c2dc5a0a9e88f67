/*
 * Opens the TimeFrames form modally with the caller's icon, returning only after that form closes.
 */
using System.Windows.Forms; 
using prileno.vCCAPI;
using prileno.vCCAPI.Modules; 
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.ModuleAccess; 

namespace prileno.vCCDesktopFrontend.Controls
{
	public class TimeFramesObject 
	{
		public void ShowTimeFrameAdministration(System.Drawing.Icon icoWindow)
		{
			TimeFrames Frm = new TimeFrames();

            Frm.Icon = icoWindow;

			Frm.ShowDialog();
		}
	}
}
