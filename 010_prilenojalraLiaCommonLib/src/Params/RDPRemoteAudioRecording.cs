/*
 * Two RDP recording options, and RecordFromThisComputer is the zero default.
 */
namespace prileno.jalraLiaCommonLib.Params
{
    public enum RDPRemoteAudioRecording
    {
        RecordFromThisComputer, DoNotRecord
    }
}
