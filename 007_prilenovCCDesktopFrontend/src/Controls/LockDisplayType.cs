using prileno.vCCAPI;

namespace prileno.vCCDesktopFrontend.Controls
{
    /// <summary>
    /// Lock is the zero member and so the default. Nothing is a third state besides Lock and
    /// Unlock.
    /// </summary>
    public enum LockDisplayType
    {
        Lock,
        Unlock,
        Nothing,
        /// <summary>
        /// The lock state could not be determined; the host disables its lock buttons.
        /// </summary>
        Error
    }
}
