/*
 * Contract for the panel that opens documents: connection, overview, server log and
 * external-application views, search and component checks, and message display. StartExtApp comes
 * in overloads with and without a credentials id.
 */
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Interfaces
{
	public interface IConnectionPanel
	{
		IConnectionDocument		AddNewConnectionDocument(ConnectionParams connectionParams);
		IOverviewDocument		AddNewOverviewDocument();
		IServerLogDocument		ShowServerLogDocument();
		void					RefreshServerLogDocument(int id, string serverName);
		IExtAppDocument			AddNewExtAppDocument();
		void					ShowFindItems();
		void					ShowComponentsCheck();
		void					ShowMessages();
		void					ShowMessages(jalraLiaMessage newMessage);
		void					AddMessage(jalraLiaMessage newMessage);
		void					StartExtApp(IExtAppDocument document, ExternalAppParams extappParams, bool noArgs);
		void					StartExtApp(IExtAppDocument document, ExternalAppParams extappParams, bool noArgs, int credId);
		void					RefreshQuickConnect();
	}
}
