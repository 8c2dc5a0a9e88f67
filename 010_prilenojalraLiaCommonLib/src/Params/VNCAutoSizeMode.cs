namespace prileno.jalraLiaCommonLib.Params
{
    public enum VNCAutoSizeMode
    {
        /// <summary>
        /// FreeAutoSize is the zero default; NoAutoSize turns scaling off.
        /// </summary>
        FreeAutoSize, AspectAutoSize, NoAutoSize,
        /// <summary>
        /// Other names used by callers.
        /// </summary>
        Free = FreeAutoSize, AspectRatio = AspectAutoSize, None = NoAutoSize
    }
}
