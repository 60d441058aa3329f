/*
 * Copies face groups from an external provider into the local settings store in pages, inserting
 * groups it doesn't know and updating ones that changed. SyncAsync reads the group count once,
 * then asks for pages of the configured size until that count is reached or a page comes back
 * empty. SaveGroupsAsync handles each group in a page and reports each outcome through the
 * GroupUpdated and SyncFailed events. Cancellation is checked before each page and each group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ExternalSystemSync;
using ExternalSystemDataSync.Common;

internal class GroupSynchronizer
{
    private readonly IMcLogger _logger;
    /// <summary>
    /// Page size passed as the count argument to GetGroupsAsync on every request.
    /// </summary>
    private readonly int _maxGroupsCountForSynchronization;

    public GroupSynchronizer(int maxGroupsCountForSynchronization, IMcLogger logger)
    {
        _maxGroupsCountForSynchronization = maxGroupsCountForSynchronization;
        _logger = logger;
    }

    public event Action GroupUpdated;
    public event Action SyncFailed;

    public async Task SyncAsync(
        IExternalFaceProvider externalFaceProvider,
        ExternalSystemSettings faceRecognitionSettingsDataProvider, CancellationToken cancellationToken)
    {
        var groupsCount = await externalFaceProvider.GetGroupsCountAsync();

        // The offset advances by the number of groups actually returned, not by the page size. For
        // example, a count of 250 with a maximum of 100 requests offsets 0, 100 and 200.
        for (var counter = 0; counter < groupsCount;)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var groups = (await externalFaceProvider.GetGroupsAsync(counter, _maxGroupsCountForSynchronization))
                .ToList();

            // An empty page ends the loop even when fewer groups than the reported count were
            // read, so the loop cannot repeat the same offset forever.
            if (!groups.Any())
            {
                break;
            }

            await SaveGroupsAsync(groups, externalFaceProvider, faceRecognitionSettingsDataProvider,
                cancellationToken);

            counter += groups.Count;
        }
    }

    async Task SaveGroupsAsync(
        List<ExternalGroupDescription> groups,
        IExternalFaceProvider externalFaceProvider,
        ExternalSystemSettings faceRecognitionSettingsDataProvider,
        CancellationToken cancellationToken)
    {
        foreach (var group in groups)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var groupName = group.Name ?? "";

            try
            {
                // Taken before the lookups and stamped on whichever record is inserted or updated.
                var updatingTimeStamp = DateTime.UtcNow;

                var groupDescriptionWithColor = await externalFaceProvider.FindGroupByIdAsync(group.ExternalId);

                // A listed group that can't be found by ID is only logged; neither event fires.
                if (groupDescriptionWithColor == null)
                {
                    _logger.LogInfo($"Skip group ({groupName}) with external ID={group.ExternalId}");
                    continue;
                }

                var ssdFaceGroup = await faceRecognitionSettingsDataProvider.FindGroupById(groupDescriptionWithColor.ExternalId);

                if (ssdFaceGroup == null)
                {
                    // A new record gets a fresh Guid. Name and intercept come from the listed
                    // group, while the system ID and color come from the detailed lookup.
                    var newSsdFaceGroup = new FaceGroup(
                        Guid.NewGuid(),
                        group.ExternalId, group.Name, group.Intercept,
                        groupDescriptionWithColor.ExternalSystemId, updatingTimeStamp,
                        groupDescriptionWithColor.Color);

                    await faceRecognitionSettingsDataProvider.InsertGroup(newSsdFaceGroup);
                }
                else
                {
                    // Keeps the stored Id; every other field comes from the detailed lookup.
                    var newSsdFaceGroup = new FaceGroup(
                        ssdFaceGroup.Id,
                        groupDescriptionWithColor.ExternalId, groupDescriptionWithColor.Name,
                        groupDescriptionWithColor.Intercept, groupDescriptionWithColor.ExternalSystemId,
                        updatingTimeStamp,
                        groupDescriptionWithColor.Color);

                    // An equal record skips the store write but still counts as updated.
                    if (newSsdFaceGroup.Equals(ssdFaceGroup))
                    {
                        OnGroupUpdated();
                        continue;
                    }

                    await faceRecognitionSettingsDataProvider.UpdateGroup(newSsdFaceGroup);
                }

                OnGroupUpdated();
            }
            catch (SynchronizationException ex)
            {
                // Fatal and connection errors end the whole sync by propagating out of SyncAsync.
                // Any other SynchronizationException is handled here, and the loop moves on to the
                // next group.
                if (ex is FatalSyncException || ex is ExternalSystemConnectionException)
                {
                    throw;
                }

                // Recoverable and external-system errors skip just this group and raise
                // SyncFailed.
                if (ex is RecoverableSyncException || ex is ExternalSystemException)
                {
                    _logger.LogInfo(
                        $"Skip group ({groupName}) with external ID={group.ExternalId}. {Environment.NewLine} {ex.Message}");
                    OnSyncFailed();
                }
            }
        }
    }

    /// <summary>
    /// The null-conditional call makes raising the event a no-op when there are no subscribers.
    /// </summary>
    private void OnGroupUpdated()
    {
        GroupUpdated?.Invoke();
    }

    private void OnSyncFailed()
    {
        SyncFailed?.Invoke();
    }
}
