/*
 * Contract for an external-application document: start and stop events carrying an id and the
 * document, its parameters, and closing.
 */
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Interfaces
{
	public interface IExtAppDocument
	{
		event DocumentEventHandlerDelegate2		AppStarted;
		event DocumentEventHandlerDelegate2		AppStopped;

		ExternalAppParams						ExternalAppParams {get;}
		void									CloseDocument();
	}
}
