/*
 * Delegate type for handlers that take one IConnectionDocument and return nothing, called when a
 * thumbnail is selected.
 */
using prileno.jalraLiaCommonLib.Providers;

namespace prileno.jalraLiaCommonLib.Interfaces
{
    public delegate void ThumbnailSelectedDelegate(IConnectionDocument connDoc);
}
