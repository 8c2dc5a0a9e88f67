/*
 * VNC cursor handling modes with implicit values TrackLocally 0, RemoteDeal 1, DontShow 2.
 */
namespace prileno.jalraLiaCommonLib.Params
{
    public enum VNCCursor
    {
        TrackLocally, RemoteDeal, DontShow
    }
}
