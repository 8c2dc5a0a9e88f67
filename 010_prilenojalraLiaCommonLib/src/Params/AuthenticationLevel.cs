/*
 * Authentication levels with implicit values NoAuth 0, RequireAuth 1, AttemptAuth 2.
 */
namespace prileno.jalraLiaCommonLib.Params
{
    public enum AuthenticationLevel
    {
        NoAuth, RequireAuth, AttemptAuth
    }
}
