/*
 * Keeps an in-memory copy of one plate database's groups and records, guarded by a single-slot
 * SemaphoreSlim, and writes changes through to the remote provider. InitializeAsync, called
 * directly or in the background through StartInitializing, stores the provider, loads the data
 * with retries and then starts a loop that reloads everything every ten minutes. The write methods
 * and UpdateCacheAsync need that provider, so initialization must come first. Each write waits for
 * the remote call and only then updates the copy, so a failed remote call leaves the cache
 * untouched. Reads return new collections that callers can change freely.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PlateRecognition.Common;

namespace PlateRecognition.Client.Common
{
    class PlateDatabaseClientCache
    {
        /// <summary>
        /// 600000 ms is ten minutes between full reloads.
        /// </summary>
        private const int CacheUpdatePeriodMs = 600000;
        /// <summary>
        /// Up to 100 attempts with 10 seconds after each failed one, about 1000 seconds of waiting
        /// in all before giving up.
        /// </summary>
        private const int InitializeRetryCount = 100;
        private const int InitializeRetryTimeoutMs = 10000;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly SemaphoreSlim _semaphore;
        private List<CarGroup> _cachedGroups;
        private Dictionary<Guid, CarRecord> _cachedRecords;
        private ICarDatabaseRemoteProvider _databaseRemoteProvider;
        private bool _isInitialized;
        private bool _isCacheLoading;
        private bool _cacheLoadingCompleted;
        private Task _autoUpdatingTask;

        public PlateDatabaseClientCache(PlateDatabaseDescription plateDatabaseDescription)
        {
            PlateDatabaseDescription = plateDatabaseDescription;
            _semaphore = new SemaphoreSlim(1);
            _cachedGroups = new List<CarGroup>();
            _cachedRecords = new Dictionary<Guid, CarRecord>();
            _cancellationTokenSource = new CancellationTokenSource();
            _isInitialized = false;
        }

        public PlateDatabaseDescription PlateDatabaseDescription { get; }

        public event EventHandler<CacheLoadingChangedEventArgs> IsCacheLoadingChanged;

        /// <summary>
        /// Every set raises IsCacheLoadingChanged, even when the value is unchanged, and the event
        /// carries both flags.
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

        public async Task<List<CarGroup>> GetGroupsAsync()
        {
            await _semaphore.WaitAsync();
            var res = _cachedGroups.ToList();
            _semaphore.Release();

            return res;
        }

        public async Task<List<CarRecord>> GetRecordsAsync()
        {
            await _semaphore.WaitAsync();
            var res = new List<CarRecord>(_cachedRecords.Values);
            _semaphore.Release();

            return res;
        }

        /// <summary>
        /// Keys are plate numbers with whitespace removed. When two records share a number, the
        /// first one met keeps the key and the rest are left out.
        /// </summary>
        public async Task<Dictionary<string, CarRecord>> GetRecordsDictAsync()
        {
            await _semaphore.WaitAsync();
            var res = new Dictionary<string, CarRecord>();
            foreach (var carRecord in _cachedRecords.Values)
            {
                var number = carRecord.GetLicensePlateNumberWithOutWhitespace();
                if (!res.ContainsKey(number))
                {
                    res.Add(number, carRecord);
                }
            }
            _semaphore.Release();

            return res;
        }

        /// <summary>
        /// Both lists are fetched before the semaphore is taken and then swapped in together, so
        /// readers see either the old or the new data set, never a mix.
        /// </summary>
        public async Task UpdateCacheAsync()
        {
            PlateRecognitionCommon.Logger.LogInfo("Updating cache");
            var groups = await _databaseRemoteProvider.GetGroupsAsync();
            var records = await _databaseRemoteProvider.GetRecordsAsync();

            await _semaphore.WaitAsync();
            _cachedGroups = groups;
            _cachedRecords = records.ToDictionary(x => x.Id);
            _semaphore.Release();
            PlateRecognitionCommon.Logger.LogInfo("Cache updated");
        }

        public async Task UpdateRecordAsync(CarRecord carRecord)
        {
            await _databaseRemoteProvider.UpdateRecordAsync(carRecord);
            await _semaphore.WaitAsync();
            // Indexer assignment both adds and replaces, so a record whose Id is not cached yet is
            // inserted.
            _cachedRecords[carRecord.Id] = carRecord;
            _semaphore.Release();
        }

        public async Task AddRecordAsync(CarRecord carRecord)
        {
            await _databaseRemoteProvider.AddRecordAsync(carRecord);
            await _semaphore.WaitAsync();
            _cachedRecords[carRecord.Id] = carRecord;
            _semaphore.Release();
        }

        public async Task RemoveRecordAsync(CarRecord carRecord)
        {
            await _databaseRemoteProvider.RemoveRecordAsync(carRecord);
            await _semaphore.WaitAsync();
            _cachedRecords.Remove(carRecord.Id);
            _semaphore.Release();
        }

        public async Task UpdateGroupAsync(CarGroup carGroup)
        {
            await _databaseRemoteProvider.UpdateGroupAsync(carGroup);
            await _semaphore.WaitAsync();
            // Removing by Id before adding replaces the old entry without leaving a duplicate; the
            // changed group ends up at the end of the list.
            _cachedGroups.RemoveAll(CarGroup => CarGroup.Id == carGroup.Id);
            _cachedGroups.Add(carGroup);
            _semaphore.Release();
        }

        public async Task AddGroupAsync(CarGroup carGroup)
        {
            await _databaseRemoteProvider.AddGroupAsync(carGroup);
            await _semaphore.WaitAsync();
            _cachedGroups.RemoveAll(CarGroup => CarGroup.Id == carGroup.Id);
            _cachedGroups.Add(carGroup);
            _semaphore.Release();
        }

        public async Task RemoveGroupAsync(CarGroup carGroup)
        {
            await _databaseRemoteProvider.RemoveGroupAsync(carGroup);
            await _semaphore.WaitAsync();
            _cachedGroups.RemoveAll(CarGroup => CarGroup.Id == carGroup.Id);
            _semaphore.Release();
        }

        /// <summary>
        /// Returns at once without waiting; an initialization failure is only logged.
        /// </summary>
        public void StartInitializing(ICarDatabaseRemoteProvider databaseRemoteProvider)
        {
            Task.Run(async () =>
            {
                try
                {
                    await InitializeAsync(databaseRemoteProvider);
                }
                catch (Exception ex)
                {
                    PlateRecognitionCommon.Logger.LogException(ex, "Failed to initialize client cache");
                }
            }
            );
        }

        public async Task InitializeAsync(ICarDatabaseRemoteProvider databaseRemoteProvider)
        {
            // The semaphore is held for the whole first load, so reads wait until data is in. Once
            // _isInitialized is set, a second call returns without reloading.
            await _semaphore.WaitAsync();

            if (_isInitialized)
            {
                _semaphore.Release();
                return;
            }

            _databaseRemoteProvider = databaseRemoteProvider;
            await FillRecordsAndGroupsAsync();
            StartAutoUpdating();
            _isInitialized = true;
            PlateRecognitionCommon.Logger.LogInfo("Cache initialized");
            _semaphore.Release();
        }

        private void StartAutoUpdating()
        {
            // Starts the periodic reload loop as a long-running task on the default scheduler.
            _autoUpdatingTask = new Task(() =>
            {
                StartAutoUpdatingAsync();
            }, _cancellationTokenSource.Token, TaskCreationOptions.LongRunning);

            _autoUpdatingTask.Start(TaskScheduler.Default);
        }

        /// <summary>
        /// Fields are written without taking the semaphore because InitializeAsync already holds
        /// it. If every attempt fails, the cache stays empty but CacheLoadingCompleted is still set
        /// to true.
        /// </summary>
        private async Task FillRecordsAndGroupsAsync()
        {
            for (var i = 0; i < InitializeRetryCount; i++)
            {
                try
                {
                    var records = await _databaseRemoteProvider.GetRecordsAsync();
                    var dict = records.ToDictionary(x => x.Id);
                    // Records are stored before groups are fetched, so a failure in GetGroupsAsync
                    // makes the next attempt fetch both again.
                    _cachedRecords = dict;
                    var groups = await _databaseRemoteProvider.GetGroupsAsync();
                    _cachedGroups = groups;
                    break;
                }
                catch (Exception)
                {
                    await Task.Delay(InitializeRetryTimeoutMs);
                }
            }

            CacheLoadingCompleted = true;
        }

        /// <summary>
        /// Waits ten minutes, reloads and repeats. Cancellation ends the loop, while any other
        /// error is logged and the next period still runs.
        /// </summary>
        private async Task StartAutoUpdatingAsync()
        {
            while (!_cancellationTokenSource.IsCancellationRequested)
            {
                try
                {
                    await Task.Delay(CacheUpdatePeriodMs, _cancellationTokenSource.Token);
                    await UpdateCacheAsync();
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    PlateRecognitionCommon.Logger.LogException(ex, "Exception during cache update");
                }
            }
        }
    }
}
