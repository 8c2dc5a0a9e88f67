/*
 * ICA color depths numbered 0 to 4 in declared order; the values are positions, not bit counts.
 */
namespace prileno.jalraLiaCommonLib.Params
{
    public enum ICAColorDepth
    {
        ColorDepth16, ColorDepth256, ColorDepth16Bit, ColorDepth24Bit, ColorDepth32Bit
    }
}
