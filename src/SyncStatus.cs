namespace SyncDesk
{
    /// <summary>
    /// SyncStatus, which notifies the interface on the current progress and results of the sync operation.
    /// </summary>
    public enum SyncStatus
    {
        /// <summary>
        /// The numbers are explicit, so reordering the members keeps each value unchanged.
        /// </summary>
        SyncIdle = 0,
        Syncing = 1,
        SyncingElsewhere = 2,
        SyncComplete = 3,
        SyncError = 4,
    }
}
