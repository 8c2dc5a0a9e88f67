/*
 * Int-backed encoding codes with explicit, non-contiguous values from 0 to 16.
 */
namespace ViewerX
{
	public enum VNCEncoding : int
	{
		RFB_RAW		= 0,
		RFB_RRE		= 2,
		RFB_CORRE	= 4,
		RFB_HEXTILE	= 5,
		RFB_ZLIB	= 6,
		RFB_TIGHT	= 7,
		RFB_ZLIBHEX	= 8,
		RFB_ZRLE	= 16
	}
}
