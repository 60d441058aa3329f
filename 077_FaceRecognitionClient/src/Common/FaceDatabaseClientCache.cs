/*
 * Keeps an in-memory copy of one face database's groups, records and per-record recognizability
 * flags, loaded through an IFaceDatabaseRemoteProvider. InitializeAsync must run first. It sets
 * the provider, loads all three collections with retries and starts a background loop. That loop
 * reloads them about every ten minutes, or within about a second after MarkCacheForUpdate. Write
 * methods call the provider first and patch the local copy only if that call returns without
 * throwing. A one-slot semaphore guards the cached collections and the update flag, getters hand
 * out copies, and the remaining lookups pass straight through to the provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using FaceRecognition.Commands;
using FaceRecognition.Common;
using Guid = System.Guid;

namespace FaceRecognition.Client.Common
{
    internal class FaceDatabaseClientCache
    {
        /// <summary>
        /// The background loop sleeps in 1000 ms steps for up to 600 steps, so a refresh that
        /// nobody requested happens about every ten minutes plus the time the reload itself takes.
        /// </summary>
        private const int CacheUpdateIntervalMs = 1000;
        private const int CacheUpdateIntervalCount = 600;
        /// <summary>
        /// The initial load is tried at most 100 times with a 10 s pause after each failure, so a
        /// provider that keeps failing holds InitializeAsync for more than sixteen minutes.
        /// </summary>
        private const int InitializeRetryCount = 100;
        private const int InitializeRetryTimeoutMs = 10000;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly CroppedPhotoDownloader _croppedPhotoDownloader = CroppedPhotoDownloader.Instance;
        /// <summary>
        /// Created with a single slot, it serves as an async lock over the three cached
        /// collections, _updateCacheImmediately and _isInitialized.
        /// </summary>
        private readonly SemaphoreSlim _semaphore;
        private List<FaceGroup> _cachedGroups;
        private Dictionary<Guid, FaceRecord> _cachedRecords;

        /// <summary>
        /// Per record id, one flag for each entry of the index list passed on add or update: true
        /// where that index was not null.
        /// </summary>
        private Dictionary<Guid, List<bool>>
            _cachedRecognizableStatusesForRecord;

        private IFaceDatabaseRemoteProvider _databaseRemoteProvider;
        private bool _isInitialized;
        private bool _isCacheLoading;
        private bool _cacheLoadingCompleted;
        /// <summary>
        /// Set by MarkCacheForUpdate and cleared by each successful UpdateCacheAsync; the
        /// background loop reads it once per second.
        /// </summary>
        private bool _updateCacheImmediately;

        public FaceDatabaseClientCache(FaceDatabaseDescription databaseDescription)
        {
            FaceDatabaseDescription = databaseDescription;
            _semaphore = new SemaphoreSlim(1);
            _cachedGroups = new List<FaceGroup>();
            _cachedRecords = new Dictionary<Guid, FaceRecord>();
            _cachedRecognizableStatusesForRecord = new Dictionary<Guid, List<bool>>();
            _cancellationTokenSource = new CancellationTokenSource();
            _isInitialized = false;
            _updateCacheImmediately = false;
        }

        public FaceDatabaseDescription FaceDatabaseDescription { get; }

        /// <summary>
        /// Each set raises IsCacheLoadingChanged carrying both current flags, even when the value
        /// does not change; nothing in this class sets either property.
        /// </summary>
        public bool IsCacheLoading
        {
            get { return _isCacheLoading; }
            set
            {
                _isCacheLoading = value;
                var args = new CacheLoadingChangedEventArgs(_isCacheLoading, CacheLoadingCompleted);
                IsCacheLoadingChanged?.Invoke(this, args);
            }
        }

        public bool CacheLoadingCompleted
        {
            get { return _cacheLoadingCompleted; }
            set
            {
                _cacheLoadingCompleted = value;
                var args = new CacheLoadingChangedEventArgs(IsCacheLoading, _cacheLoadingCompleted);
                IsCacheLoadingChanged?.Invoke(this, args);
            }
        }

        public event EventHandler<CacheLoadingChangedEventArgs> IsCacheLoadingChanged;

        /// <summary>
        /// Relies on InitializeAsync having set _databaseRemoteProvider. The first argument of the
        /// result is true when the archive returned a crop, and false when a generated no-archive
        /// image of the given height is returned instead.
        /// </summary>
        public async Task<ImageDataWithOrigin> FindCroppedPhotoAsync(Guid channelId, DateTime time, UInt32CropRect cropRect, bool useDarkTextIfNoArchive, double itemHeight, CancellationToken token)
        {
            var cropped = await _croppedPhotoDownloader.FindCroppedPhotoAsync(_databaseRemoteProvider.PluginToolSet, channelId, time, cropRect, token);

            if (cropped != null)
            {
                return new ImageDataWithOrigin(true, cropped);
            }

            var noArchive = EmptyArchivePhotoCreator.GetNoArchivePhoto(useDarkTextIfNoArchive, itemHeight);
            return new ImageDataWithOrigin(false, noArchive);
        }

        public async Task InitializeAsync(IFaceDatabaseRemoteProvider databaseRemoteProvider)
        {
            // The semaphore stays held through every retry, so GetGroupsAsync and the other
            // guarded calls wait until this first load ends.
            await _semaphore.WaitAsync();

            // A repeated call returns without using its argument, so the provider given on the
            // first call stays in use.
            if (_isInitialized)
            {
                _semaphore.Release();
                return;
            }

            _databaseRemoteProvider = databaseRemoteProvider;

            for (var i = 0; i < InitializeRetryCount; i++)
            {
                try
                {
                    // A failure at any step restarts all three fetches, while fields assigned
                    // before the failure keep their new values. If every attempt fails, the cache
                    // keeps whatever was assigned, possibly the empty collections from the
                    // constructor, and initialization still completes.
                    _cachedRecords = await _databaseRemoteProvider.GetRecordsAsync();
                    _cachedGroups = await _databaseRemoteProvider.GetGroupsAsync();
                    _cachedRecognizableStatusesForRecord = await _databaseRemoteProvider.GetFaceStatusesAsync();
                    break;
                }
                catch (Exception)
                {
                    await Task.Delay(InitializeRetryTimeoutMs);
                }
            }

            // The lambda's task ends at the loop's first await, so this await does not wait for
            // the loop, which keeps running until the token is cancelled.
            await Task.Factory.StartNew(() => StartAutoUpdatingAsync(), _cancellationTokenSource.Token,
                TaskCreationOptions.LongRunning, TaskScheduler.Default);

            _isInitialized = true;

            LogManager.LogInfo("Cache initialized");

            _semaphore.Release();
        }

        public async Task<List<FaceGroup>> GetGroupsAsync()
        {
            await _semaphore.WaitAsync();
            // Returns a new list so callers can enumerate it after the semaphore is released; the
            // FaceGroup objects themselves are shared with the cache.
            var result = _cachedGroups.ToList();
            _semaphore.Release();
            return result;
        }

        public async Task<Dictionary<Guid, FaceRecord>> GetRecordsAsync()
        {
            await _semaphore.WaitAsync();
            // Shallow copy: the dictionary is new but the FaceRecord objects are the cached ones.
            var result = new Dictionary<Guid, FaceRecord>(_cachedRecords);
            _semaphore.Release();
            return result;
        }

        public async Task UpdateCacheAsync()
        {
            LogManager.LogInfo("Updating cache");
            // Fetching happens outside the semaphore so readers are not blocked by remote calls;
            // if any fetch throws, nothing is replaced and a pending immediate-update flag stays
            // set.
            var groups = await _databaseRemoteProvider.GetGroupsAsync();
            var records = await _databaseRemoteProvider.GetRecordsAsync();
            var isRecognizableStatuses = await _databaseRemoteProvider.GetFaceStatusesAsync();

            // All three collections are swapped together under the lock, so a reader never sees a
            // mix of old and new data.
            await _semaphore.WaitAsync();
            _cachedGroups = groups;
            _cachedRecords = records;
            _cachedRecognizableStatusesForRecord = isRecognizableStatuses;
            _updateCacheImmediately = false;
            _semaphore.Release();
            LogManager.LogInfo("Cache updated");
        }

        public async Task<PersonsCommandResult> UpdateRecordAsync(FaceRecord faceRecord, FacePatterns facePatterns,
            List<byte[]> indices)
        {
            // If the remote call throws, the exception propagates and the cache is left unchanged;
            // otherwise the cache is patched whatever the returned result reports.
            var result = await _databaseRemoteProvider.UpdateRecordAsync(faceRecord, facePatterns, indices);

            await _semaphore.WaitAsync();
            _cachedRecords[faceRecord.Id] = faceRecord;
            // Example: indices [a, null, b] give the statuses [true, false, true].
            _cachedRecognizableStatusesForRecord[faceRecord.Id] =
                indices.Select(index => index != null).ToList();
            _semaphore.Release();

            return result;
        }

        public async Task<PersonsCommandResult> AddRecordAsync(FaceRecord faceRecord, FacePatterns facePatterns,
            List<byte[]> indices)
        {
            var result = await _databaseRemoteProvider.AddRecordAsync(faceRecord, facePatterns, indices);

            await _semaphore.WaitAsync();
            // Same local patch as UpdateRecordAsync; an entry already cached under this id is
            // overwritten rather than rejected.
            _cachedRecords[faceRecord.Id] = faceRecord;
            _cachedRecognizableStatusesForRecord[faceRecord.Id] =
                indices.Select(index => index != null).ToList();
            _semaphore.Release();

            return result;
        }

        public async Task RemoveRecordsAsync(List<Guid> faceIds)
        {
            await _databaseRemoteProvider.RemoveRecordsAsync(faceIds);

            await _semaphore.WaitAsync();
            // Ids that are not cached are simply skipped, because Dictionary.Remove returns false
            // for them.
            faceIds.ForEach(faceId =>
            {
                _cachedRecords.Remove(faceId);
            });
            faceIds.ForEach(faceId =>
            {
                _cachedRecognizableStatusesForRecord.Remove(faceId);
            });
            _semaphore.Release();
        }

        public async Task<Dictionary<Guid, FacePatterns>> GetFacePatternsAsync(List<Guid> faceIds)
        {
            return await _databaseRemoteProvider.GetFacePatternsAsync(faceIds);
        }

        public async Task<bool> IsAllFacesRecognizable(Guid recordId)
        {
            await _semaphore.WaitAsync();
            // An unknown id gives false; a known record with an empty status list gives true,
            // because All over an empty sequence is true.
            var result = false;
            if (_cachedRecognizableStatusesForRecord.ContainsKey(recordId))
            {
                result = _cachedRecognizableStatusesForRecord[recordId].All(isRecognizable => isRecognizable);
            }
            _semaphore.Release();
            return result;
        }

        public async Task<int> CountRecordsWithUnrecognizableFaces()
        {
            await _semaphore.WaitAsync();

            // Counts records with at least one false flag; records with empty lists are not
            // counted. Example: {A:[true,false], B:[true], C:[]} gives 1.
            var result = _cachedRecognizableStatusesForRecord
                .Count(status => status.Value
                    .Any(photoStatus => !photoStatus));

            _semaphore.Release();

            return result;
        }

        public async Task<bool> NeedUpdateIndices()
        {
            return await _databaseRemoteProvider.NeedUpdateIndices();
        }

        public async Task UpdateGroupsAsync(List<FaceGroup> faceGroups)
        {
            await _databaseRemoteProvider.UpdateGroupsAsync(faceGroups);

            await _semaphore.WaitAsync();
            // Cached groups with matching ids are dropped and the given versions are appended at
            // the end, so groups not yet cached are added as well.
            faceGroups.ForEach(group =>
            {
                _cachedGroups.RemoveAll(faceGroup => faceGroup.Id == group.Id);
            });
            _cachedGroups.AddRange(faceGroups);
            _semaphore.Release();
        }

        public async Task AddGroupsAsync(List<FaceGroup> faceGroups)
        {
            await _databaseRemoteProvider.AddGroupsAsync(faceGroups);

            await _semaphore.WaitAsync();
            faceGroups.ForEach(group =>
            {
                _cachedGroups.RemoveAll(faceGroup => faceGroup.Id == group.Id);
            });
            // Unlike UpdateGroupsAsync, the groups go to the front of the list, keeping the order
            // they were given in.
            _cachedGroups.InsertRange(0, faceGroups);
            _semaphore.Release();
        }

        public async Task RemoveGroupsAsync(List<Guid> groupIds)
        {
            await _databaseRemoteProvider.RemoveGroupsAsync(groupIds);

            await _semaphore.WaitAsync();
            groupIds.ForEach(groupId =>
            {
                _cachedGroups.RemoveAll(faceGroup => faceGroup.Id == groupId);
            });
            _semaphore.Release();
        }

        public async Task<FindFaceDataCommandResult> GetFaceDataAsync(FacePattern facePattern)
        {
            return await _databaseRemoteProvider.GetFaceDataAsync(facePattern);
        }

        public async Task MarkCacheForUpdate()
        {
            await _semaphore.WaitAsync();
            // The loop sees this within about one second and reloads instead of finishing the
            // ten-minute wait.
            _updateCacheImmediately = true;
            _semaphore.Release();
        }

        public async Task<HashSet<Guid>> FindSimilarRecordsAsync(IReadOnlyList<FaceCompressedIndex> indexes,
            int similarityPercent)
        {
            // Only the ids from the provider's result are returned.
            return (await _databaseRemoteProvider.FindSimilarRecordsAsync(indexes, similarityPercent)).SimilarRecordsIds;
        }

        private async Task StartAutoUpdatingAsync()
        {
            while (!_cancellationTokenSource.IsCancellationRequested)
            {
                try
                {
                    // Each step waits 1 s, then checks the flag. The delay takes the token, so
                    // cancellation ends the wait at once through OperationCanceledException.
                    for (var i = 0; i < CacheUpdateIntervalCount; i++)
                    {
                        await Task.Delay(CacheUpdateIntervalMs, _cancellationTokenSource.Token);
                        await _semaphore.WaitAsync();
                        if (_updateCacheImmediately)
                        {
                            _semaphore.Release();
                            break;
                        }
                        _semaphore.Release();
                    }
                    // Reached after the full 600 steps, or as soon as the flag is seen.
                    await UpdateCacheAsync();
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (Exception e)
                {
                    LogManager.LogException(e, "Exception during cache update");
                }
            }
        }
    }
}
