/*
 * Lists the action kinds a change-log entry can record. No member has an explicit value, so
 * Install is 0 and each later member is one higher.
 */
namespace prileno.vCCAPI.Helper
{
    /// <summary>
    /// Defines the actions from get logged
    /// </summary>
    public enum ChangeLogActions
    {
        /// <summary>
        /// Because numbering follows declaration order, inserting a member anywhere but the end
        /// shifts every later value.
        /// </summary>
        Install,
        New,
        Delete,
        Change,
        Rename,
        Move,
        Call,
        Assign,
        Remove,
        ShutDown,
        Restart,
        Start,
        Stop,
        Copy,
        WakeOnLan,
        Backup,
        Restore,
        Export,
        Import,
        Logoff,
        SendMsg,
        SavePreferences,
        NewLicense,
        UnlockAdministration
    }
}
