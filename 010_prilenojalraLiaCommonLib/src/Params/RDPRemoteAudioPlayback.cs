/*
 * RDP playback options Redirect 0, PlayOnServer 1, None 2, so the zero default is Redirect, not
 * None.
 */
namespace prileno.jalraLiaCommonLib.Params
{
    public enum RDPRemoteAudioPlayback
    {
        Redirect, PlayOnServer, None
    }
}
