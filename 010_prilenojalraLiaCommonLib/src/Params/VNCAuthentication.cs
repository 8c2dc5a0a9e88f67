/*
 * Two VNC authentication modes, VNC as 0 and MSWIN as 1.
 */
namespace prileno.jalraLiaCommonLib.Params
{
    public enum VNCAuthentication
    {
        VNC, MSWIN
    }
}
