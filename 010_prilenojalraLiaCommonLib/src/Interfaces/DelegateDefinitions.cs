/*
 * Event callback signatures: one with no parameters, one with a connection document, and one with
 * an id plus an external-application document.
 */
namespace prileno.jalraLiaCommonLib.Interfaces
{
	public delegate void ClientEventHandlerDelegate();
	public delegate void DocumentEventHandlerDelegate(IConnectionDocument connDoc);
	public delegate void DocumentEventHandlerDelegate2(int id, IExtAppDocument document);
}
