/*
 * Connection protocols with implicit values in declared order, from RDP 0 up to ExtApp 6 and
 * Default 7.
 */
namespace prileno.jalraLiaCommonLib.Params
{
    public enum ConnectionProtocol
    {
        RDP, ICA, VNC, SSH, Telnet, HTTP, ExtApp, Default
    }
}
