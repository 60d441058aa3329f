namespace ExternalSystemDataSync.SyncStatus
{
    /// <summary>The state of the last synchronization run with an outside system.</summary>
    public enum SynchronizationStatus
    {
        Unknown,
        StillRunning,
        Complete,
        CompletedWithErrors,
        FailedToStart,
        Canceled,
        InProgress,
        SuccessfullyCompleted,
        ErrorConnectingToModule,
        ErrorConnectingToExternalSystem
    }
}
