/*
 * Defines the numeric toolbar item identifiers and the CustomizeToolbar callback, which carries an
 * item, an enable flag and a tag object.
 */
using System.Drawing.Design; 
using DevComponents.DotNetBar; 
using prileno.vCCAPI;

namespace prileno.vCCDesktopFrontend.Controls
{
	public delegate void CustomizeToolbar(ToolbarItems item, bool enable, object extraTag);		


	public enum ToolbarItems
	{
		New = 1,
		Save = 2,
		/// <summary>
		/// Delete holds 0, so default(ToolbarItems) is Delete.
		/// </summary>
		Delete = 0,
		Print = 3,
		Help = 4,
		Find = 5,
		Lock = 6,
		Unlock = 7,
		RefreshView = 8,
		Export = 9,
		RefreshObject = 11,
        ExpertMode = 12,
        Import = 13,
        History = 14,
       
		Rename = 101,
		Copy = 102,
		Paste = 103,
		Permissions = 104,
		Cut = 105,
	}
}
