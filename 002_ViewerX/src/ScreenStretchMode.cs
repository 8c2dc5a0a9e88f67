/*
 * Three int-backed stretch modes, explicitly numbered 0, 1 and 2.
 */
namespace ViewerX
{
	public enum ScreenStretchMode : int
	{
		SSM_NONE	= 0,
		SSM_FREE	= 1,
		SSM_ASPECT	= 2
	}
}
