/*
 * Six login states: NormalLogon plus five named for license, host or module conditions.
 */
namespace prileno.vCCDesktop.Dialogs
{
    public enum LoginState
    {
        NormalLogon,
        EvalLicenseExpired,
        LicenseExpired,
        HostNotAllowed,
        ErrorVerifyTimeBomb,
        ErrorModulesNotFound
    }
}
