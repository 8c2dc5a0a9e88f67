/*
 * Delegate type for handlers that take the new URL string as their only argument.
 */
namespace prileno.jalraLiaCommonLib.Interfaces
{
    public delegate void UrlChangedEventHandlerDelegate(string url);
}
