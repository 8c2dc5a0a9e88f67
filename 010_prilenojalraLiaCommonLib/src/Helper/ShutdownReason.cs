/*
 * Flag values for a shutdown reason. Both OTHER codes are zero, so combining either one with
 * PLANNED gives 0x80000000.
 */
using System;

namespace prileno.jalraLiaCommonLib.Helper
{
	[Flags]
	public enum ShutdownReason : uint
	{
		SHTDN_REASON_MAJOR_OTHER	= 0x00000000,
		SHTDN_REASON_MINOR_OTHER	= 0x00000000,
		SHTDN_REASON_FLAG_PLANNED	= 0x80000000
	}
}
