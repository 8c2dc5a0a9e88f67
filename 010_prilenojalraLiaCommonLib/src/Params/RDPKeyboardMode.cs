/*
 * RDP keyboard modes with implicit values ApplyLocally 0, ApplyRemote 1, OnlyInFullScreen 2.
 */
namespace prileno.jalraLiaCommonLib.Params
{
    public enum RDPKeyboardMode
    {
        ApplyLocally, ApplyRemote, OnlyInFullScreen
    }
}
