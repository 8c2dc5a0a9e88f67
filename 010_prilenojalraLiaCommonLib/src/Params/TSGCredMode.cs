namespace prileno.jalraLiaCommonLib.Params
{
    /// <summary>
    /// Auto is 4, not 2; the values are explicit and not contiguous.
    /// </summary>
    public enum TSGCredMode
    {
        UserPass = 0, SmartCard = 1, Auto = 4,
        /// <summary>
        /// Name used by the settings upgrade.
        /// </summary>
        UserNameAndPassword = UserPass
    }   
}
