/*
 * Two int-backed login types, explicitly numbered 0 and 1.
 */
namespace ViewerX
{
	public enum ViewerLoginType : int
	{
		VLT_VNC		= 0,
		VLT_MSWIN	= 1
	}
}
