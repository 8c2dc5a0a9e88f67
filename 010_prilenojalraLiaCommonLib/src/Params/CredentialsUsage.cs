namespace prileno.jalraLiaCommonLib.Params
{
    /// <summary>
    /// None is -1 so Personal, Inherit and Default match the 0, 1, 2 codes GetCredentialsUsedByHost
    /// returns.
    /// </summary>
    public enum CredentialsUsage
    {
        None=-1, Personal, Inherit, Default,
        /// <summary>
        /// Other names used by callers for credentials assigned to the item itself.
        /// </summary>
        Assigned = Personal, UseConnectionCred = Personal, SingleSignOn = Personal
    }
}
