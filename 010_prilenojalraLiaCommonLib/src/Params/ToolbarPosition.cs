/*
 * Toolbar positions None 0, Bottom 1, Top 2, so an unset value means None.
 */
namespace prileno.jalraLiaCommonLib.Params
{
    public enum ToolbarPosition
    {
        None, Bottom, Top
    }
}
