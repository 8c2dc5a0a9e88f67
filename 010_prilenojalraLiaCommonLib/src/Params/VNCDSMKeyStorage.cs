namespace prileno.jalraLiaCommonLib.Params
{
    public enum VNCDSMKeyStorage
    {
        /// <summary>
        /// None is 0; File and Hex name where the key is kept.
        /// </summary>
        None, File, Hex,
        /// <summary>
        /// Name the VNC connection page stores when the encryption box is off.
        /// </summary>
        Local = None
    }
}
