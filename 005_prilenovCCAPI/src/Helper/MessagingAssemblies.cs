namespace prileno.vCCAPI.Helper
{
    /// <summary>
    /// Lock types of the messaging components that lock data items.
    /// </summary>
    public static class MessagingAssemblies
    {
        /// <summary>
        /// The connector manager locks client applications and workstations as plain items: lock
        /// type 0, as LockDb.UpdateItemLockStatus writes it for items that are neither categories
        /// nor dynamic data items.
        /// </summary>
        public const int ConnectorManager = 0;
    }
}
