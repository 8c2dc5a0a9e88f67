/*
 * Contract with a single refresh taking an id and a server name.
 */
namespace prileno.jalraLiaCommonLib.Interfaces
{
	public interface IServerLogDocument
	{
		void RefreshServerLogDocument(int id, string serverName);
	}
}
