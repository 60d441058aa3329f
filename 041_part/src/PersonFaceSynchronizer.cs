/*
 * Pulls persons from an external face provider page by page and mirrors those that have a photo
 * into the local settings store, creating new records or updating changed ones. SyncPersonsAsync
 * walks the provider by offset and passes each page to SyncPersonBatchAsync. That method handles
 * one person at a time: it fetches the full record with photo, resolves group links through
 * AssignGroupsAsync and ResolveGroupAsync, then compares the result with the stored record.
 * Progress is reported only through the PersonUpdated and PersonSkipped events, and cancellation
 * is checked before each page and each person.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Gardalor;
using Gardalor.ExternalSystemSync;
using ExternalSystemDataSync.Common;

internal class PersonFaceSynchronizer
{
    private readonly IMcLogger _logger;
    public event Action PersonUpdated;
    public event Action PersonSkipped;
    /// <summary>
    /// Used only as the page size asked of the provider; persons inside a page are still processed
    /// one after another.
    /// </summary>
    private readonly int _maxParallelPersonsToFind;

    /// <summary>
    /// The first argument becomes the page size held in _maxParallelPersonsToFind.
    /// </summary>
    public PersonFaceSynchronizer(int maxParallelPersonsToCreate, IMcLogger logger)
    {
        _logger = logger;
        _maxParallelPersonsToFind = maxParallelPersonsToCreate;
    }

    public async Task SyncPersonsAsync(IExternalFaceProvider faceProvider, ExternalSystemSettings repository, CancellationToken cancellationToken)
    {
        // The total is read once, so persons added at the provider during the run do not extend
        // the loop.
        var allExternalPersonsCount = await faceProvider.GetPersonsCountAsync();
        // The index advances by the real batch size. With a count of 250 and a page size of 100,
        // offsets are 0, 100 and 200; a final page of 50 brings the index to 250 and ends the
        // loop.
        for (int personIndex = 0; personIndex < allExternalPersonsCount; )
        {
            cancellationToken.ThrowIfCancellationRequested();
            var batchOfExternalPersons = await faceProvider.GetPersonsAsync(personIndex, _maxParallelPersonsToFind);
            var batch = batchOfExternalPersons.ToList();
            // An empty page ends the run early, since the index could not advance and the loop
            // would never finish.
            if (!batch.Any())
            {
                break;
            }

            await SyncPersonBatchAsync(batch, faceProvider, repository, cancellationToken);
            personIndex += batch.Count;
        }
    }

    private async Task SyncPersonBatchAsync(List<ExternalPersonDescription> personBatch, IExternalFaceProvider faceProvider, ExternalSystemSettings repository, CancellationToken cancellationToken)
    {
        foreach (var externalPerson in personBatch)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // Used only in log text, with the second name first and a trailing space.
            var fullname = $"{externalPerson.SecondName} {externalPerson.FirstName} {externalPerson.Patronymic} ";

            try
            {
                // Batch entries carry no photo, so the full record is fetched by external id; null
                // means the provider no longer has this person.
                var externalPersonWithPhoto = await faceProvider.FindPersonWithPhotoByIdAsync(externalPerson.ExternalId);
                if (externalPersonWithPhoto == null)
                {
                    _logger.LogInfo($"Skip person ({fullname}) with external ID = {externalPerson.ExternalId}. Dismissed?");
                    OnPersonSkipped();
                    continue;
                }

                if (!externalPersonWithPhoto.HasPhoto)
                {
                    _logger.LogInfo($"Skip person ({fullname}) with external ID = {externalPerson.ExternalId}. No photo.");
                    OnPersonSkipped();
                    continue;
                }

                // Groups that cannot be resolved are left out, and the person is still synced with
                // the remaining groups.
                var groupsIds = await AssignGroupsAsync(externalPersonWithPhoto, faceProvider, repository, fullname);
                var lastSyncTimeUtc = DateTime.UtcNow;
                var existingPerson = await repository.GetPersonByExternalIdAsync(externalPersonWithPhoto.ExternalId);
                if (existingPerson is not null)
                {
                    // The stored Id is reused so that the update targets the existing record.
                    var personToCompare = new Person(existingPerson.Id,
                                                    externalPersonWithPhoto.ExternalId,
                                                    externalPersonWithPhoto.FirstName,
                                                    externalPersonWithPhoto.Patronymic,
                                                    externalPersonWithPhoto.SecondName,
                                                    externalPersonWithPhoto.AdditionalInfo,
                                                    lastSyncTimeUtc,
                                                    externalPersonWithPhoto.ExternalSystemId,
                                                    groupsIds,
                                                    externalPersonWithPhoto.FaceImagesInBase64);

                    // When Person.Equals finds no difference, no write is made, but the person
                    // still counts as updated.
                    if (existingPerson.Equals(personToCompare))
                    {
                        OnPersonUpdated();
                        continue;
                    }

                    await repository.UpdatePersonAsync(personToCompare);
                }
                else
                {
                    // A fresh Guid is used only for external ids not yet in the store.
                    var personToCreate = new Person(Guid.NewGuid(),
                                                    externalPersonWithPhoto.ExternalId,
                                                    externalPersonWithPhoto.FirstName,
                                                    externalPersonWithPhoto.Patronymic,
                                                    externalPersonWithPhoto.SecondName,
                                                    externalPersonWithPhoto.AdditionalInfo,
                                                    lastSyncTimeUtc,
                                                    externalPersonWithPhoto.ExternalSystemId,
                                                    groupsIds,
                                                    externalPersonWithPhoto.FaceImagesInBase64);
                    await repository.CreatePersonAsync(personToCreate);
                }

                OnPersonUpdated();
            }
            catch (SynchronizationException ex)
            {
                // Fatal and connection errors abort the whole sync. Recoverable and
                // external-system errors skip only this person. Exceptions outside
                // SynchronizationException are not caught here.
                if (ex is FatalSyncException or ExternalSystemConnectionException)
                {
                    throw;
                }
                else if (ex is RecoverableSyncException or ExternalSystemException)
                {
                    _logger.LogInfo($"Skip person ({fullname}) with external ID={externalPerson.ExternalId}. {Environment.NewLine} {ex.Message}");
                    OnPersonSkipped();
                }
            }
        }
    }

    /// <summary>
    /// Returns local group ids in the order of the person's external ids; duplicates are not
    /// removed.
    /// </summary>
    private async Task<List<Guid>> AssignGroupsAsync(ExternalPersonDescriptionWithPhoto person, IExternalFaceProvider faceProvider, ExternalSystemSettings repository, string fullnameForLogs)
    {
        List<Guid> groupsIds = new List<Guid>();

        foreach (var externalGroupId in person.ExternalGroupsIds)
        {
            var group = await ResolveGroupAsync(externalGroupId, faceProvider, repository);
            if (group == null)
            {
                _logger.LogInfo($"Can't assign group with external ID={externalGroupId} to person ({fullnameForLogs})");
                // This fires once for each unresolved group, so one person who is still synced can
                // also raise several skip events.
                OnPersonSkipped();
                continue;
            }

            var groupId = group.Id;
            groupsIds.Add(groupId);
        }
        return groupsIds;
    }

    /// <summary>
    /// The group is first looked up by external id in the store. Failing that, it is fetched from
    /// the provider and matched locally by name. The result is null if the provider lacks the group
    /// or no local group has that name.
    /// </summary>
    private static async Task<FaceGroup> ResolveGroupAsync(string externalGroupId, IExternalFaceProvider faceProvider, ExternalSystemSettings repository)
    {
        var group = await repository.GetGroupByExternalIdAsync(externalGroupId);
        if (group != null)
        {
            return group;
        }

        var externalGroup = await faceProvider.FindGroupByIdAsync(externalGroupId);
        if (externalGroup == null)
        {
            return null;
        }

        return await repository.GetGroupByNameAsync(externalGroup.Name);
    }

    /// <summary>
    /// The null-conditional invoke lets the sync run with no subscribers.
    /// </summary>
    private void OnPersonUpdated()
    {
        PersonUpdated?.Invoke();
    }

    private void OnPersonSkipped()
    {
        PersonSkipped?.Invoke();
    }
}
