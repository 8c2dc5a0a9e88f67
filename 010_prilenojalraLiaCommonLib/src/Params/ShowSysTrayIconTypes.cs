/*
 * Tray icon modes with explicit values 0 to 2, so stored integers map to them directly.
 */
namespace prileno.jalraLiaCommonLib.Params
{
    public enum ShowSysTrayIconTypes
    {
        Never=0, Minimized=1, Always=2
    }
}
