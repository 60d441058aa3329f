using System;
using System.Collections.Generic;
using ExternalSystemDataSync.SyncStatus;

/// <summary>
/// The state of each synchronization (by its id): the last status, when it changed, and how many
/// persons and groups the current run has taken (success) or skipped (failed).
/// </summary>
internal class SyncStatusReporter : ISyncStatusProvider
{
    private readonly Dictionary<Guid, SynchronizationStatusWithShortDescription> _statuses = new Dictionary<Guid, SynchronizationStatusWithShortDescription>();

    public void UpdateStatus(Guid synchronizationId, SynchronizationStatus status)
    {
        lock (_statuses)
        {
            SynchronizationStatusWithShortDescription current = Get(synchronizationId);
            if (status == SynchronizationStatus.Unknown)
            {
                current.SuccessCount = 0;
                current.FailedCount = 0;
            }
            current.Status = status;
            current.UpdateStatusTimeUtc = DateTime.UtcNow;
        }
    }

    /// <summary>An item was skipped: the run goes on with it counted as failed.</summary>
    public void StartRunning(Guid synchronizationId)
    {
        lock (_statuses)
        {
            Get(synchronizationId).FailedCount++;
        }
    }

    /// <summary>An item was taken: counted as a success.</summary>
    public void SuspendExecution(Guid synchronizationId)
    {
        lock (_statuses)
        {
            Get(synchronizationId).SuccessCount++;
        }
    }

    public SynchronizationStatusWithShortDescription GetSyncStatus(Guid systemId)
    {
        lock (_statuses)
        {
            SynchronizationStatusWithShortDescription current = Get(systemId);
            return new SynchronizationStatusWithShortDescription
            {
                Status = current.Status,
                SuccessCount = current.SuccessCount,
                FailedCount = current.FailedCount,
                UpdateStatusTimeUtc = current.UpdateStatusTimeUtc
            };
        }
    }

    private SynchronizationStatusWithShortDescription Get(Guid synchronizationId)
    {
        if (!_statuses.TryGetValue(synchronizationId, out SynchronizationStatusWithShortDescription status))
        {
            _statuses[synchronizationId] = status = new SynchronizationStatusWithShortDescription();
        }
        return status;
    }
}
