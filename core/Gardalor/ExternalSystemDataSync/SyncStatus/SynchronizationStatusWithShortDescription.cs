namespace ExternalSystemDataSync.SyncStatus
{
    /// <summary>The server's name for what it reports about one synchronization (the configurator reads it as its base).</summary>
    public class SynchronizationStatusWithShortDescription : SyncStatusWithShortDescription
    {
    }
}
