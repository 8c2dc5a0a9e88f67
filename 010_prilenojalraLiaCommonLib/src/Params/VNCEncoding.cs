/*
 * VNC encodings numbered 0 to 7 in declared order, with RAW first and ZRLE last.
 */
namespace prileno.jalraLiaCommonLib.Params
{
    public enum VNCEncoding
    {
        RAW, RRE, CORRE, HEXTILE, ZLIB, TIGHT, ZLIBHEX, ZRLE
    }
}
