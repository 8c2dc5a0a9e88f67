/*
 * Names the three lock requests: Lock, Unlock or Reverse.
 */
using prileno.vCCAPI;

namespace prileno.vCCDesktopFrontend.Controls
{
    public enum LockAction
    {
        Lock,
        Unlock,
        Reverse
    }
}
