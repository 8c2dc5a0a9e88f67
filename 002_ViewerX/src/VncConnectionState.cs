/*
 * States are numbered implicitly 0 to 3 in declaration order, so reordering them renumbers them.
 */
namespace ViewerX
{
	public enum VncConnectionState : int
	{
		VCS_DISCONNECTED,
		VCS_CONNECTED,
		VCS_CONNECTING,
		VCS_LISTENING,
	}
}
