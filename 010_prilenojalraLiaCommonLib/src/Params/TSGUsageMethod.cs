/*
 * TSG usage choices with explicit values 0 to 2, and AutoDetect is the zero default.
 */
namespace prileno.jalraLiaCommonLib.Params
{
    public enum TSGUsageMethod
    {
        AutoDetect=0, UseThese=1, DoNotUse=2
    }
}
