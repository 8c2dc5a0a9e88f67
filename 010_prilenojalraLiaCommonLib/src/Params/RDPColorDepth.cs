/*
 * Each value equals its bits per pixel, for example ColorDepth24bpp is 24, so casting to int gives
 * the depth.
 */
namespace prileno.jalraLiaCommonLib.Params
{
    public enum RDPColorDepth
    {
        ColorDepth8bpp=8, ColorDepth15bpp=15, ColorDepth16bpp=16, ColorDepth24bpp=24, ColorDepth32bpp=32
    }
}
