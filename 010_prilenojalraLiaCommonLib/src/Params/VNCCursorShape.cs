/*
 * VNC cursor shapes with NoCursor as the zero default and NormalCursor as 2.
 */
namespace prileno.jalraLiaCommonLib.Params
{
    public enum VNCCursorShape
    {
        NoCursor, DotCursor, NormalCursor
    }
}
