using System;

namespace ExternalSystemDataSync.SyncStatus
{
    /// <summary>What the server reports about one synchronization: its state, counts and when it last changed.</summary>
    public class SyncStatusWithShortDescription
    {
        public SynchronizationStatus Status { get; set; }

        public int SuccessCount { get; set; }

        public int FailedCount { get; set; }

        public DateTime UpdateStatusTimeUtc { get; set; }
    }
}
