using System.Collections.Generic;

using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Interfaces
{
	/// <summary>
	/// What the common library asks of the module's connection manager, which lives in the
	/// controls part and is published through ConnectionManagerAccessor.
	/// </summary>
	public interface IConnectionManager
	{
		/// <summary>
		/// Opens an external application inside the program; credId selects stored credentials
		/// (-1 none).
		/// </summary>
		void StartExtApp(ExternalAppParams extappParams, bool noArgs, int credId);
		/// <summary>
		/// Records the message and brings the message view up.
		/// </summary>
		void ShowMessages(jalraLiaMessage newMessage);
		/// <summary>
		/// Only records the message.
		/// </summary>
		void AddMessage(jalraLiaMessage newMessage);
		/// <summary>
		/// The open documents of one stored connection.
		/// </summary>
		List<IConnectionDocument> GetOpenedConnections(int connId);
	}
}
