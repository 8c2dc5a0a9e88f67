/*
 * ICA audio quality levels None 0, Low 1, Medium 2, High 3, so a higher value means higher
 * quality.
 */
namespace prileno.jalraLiaCommonLib.Params
{
    public enum ICARemoteAudio
    {
        None, Low, Medium, High
    }
}
