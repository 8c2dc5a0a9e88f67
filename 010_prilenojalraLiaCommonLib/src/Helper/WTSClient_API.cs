/*
 * Lookup tables that pair display names with numeric codes. They hold the address families 0, 0x2
 * (IPv4) and 0x17 (IPv6), and the session states taken from ConnectionSessionHelper when the type
 * is initialized.
 */
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.ExceptionHandler;

namespace prileno.jalraLiaCommonLib.Helper
{
	public class WTSClient_API
	{
		public static NameWithID[] AddressFamily =
		{
			new NameWithID("Unspecified", 0x0),
			new NameWithID("Internet Protocol version 6", 0x17), //AF_INET6
			new NameWithID("Internet Protocol version 4", 0x2) //AF_INET
        };
		
		public static NameWithID[] SessionState = ConnectionSessionHelper.SessionState;
	}
}
