/*
 * Brings one repository's local copy in line with the remote copy through two tracking sessions
 * opened on a shared DbConnectionScope. Replicate runs its steps in a fixed order: read
 * last-update times and counts on both sides, stop if they match, diff the two key sets, hand keys
 * missing on the remote to the local AddTrajectories, then copy remote items in batches from a
 * lookback before the local maximum timestamp. The steps pass data through fields, so each depends
 * on the earlier ones. A step retries only when an exception comes with a lost connection.
 */
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using System;
using Gardalor;

internal class RepositoryReplicator
{
    // Таймаут для подключения к репликатору (ms).
    private const int ConnectTimeoutMs = 30000;
    // Максимальное кол-во записей, для репликации за 1 запрос чтения
    private const int BatchSize = 50;

    private readonly string _repositoryName = null;
    private readonly IMcLogger _logger;
    private readonly ITrackerSession _localSession;
    private readonly ITrackerSession _remoteSession;
    private readonly DbConnectionScope _db;

    /// <summary>
    /// Максимальный таймштамп для локальных записей
    /// </summary>
    private DateTime _maxLocalTimestamp;

    /// <summary>
    /// Максимальный таймштамп для удаленных записей
    /// </summary>
    private DateTime _maxRemoteTimestamp;

    /// <summary>
    /// Кол-во записей для удаленных записей
    /// </summary>
    private int _remoteRecordsCount;

    /// <summary>
    /// Кол-во записей для локальных записей
    /// </summary>
    private int _localRecordsCount;

    /// <summary>
    /// Ключи записей, которые были удалены на удаленном сервере
    /// </summary>
    private readonly List<IRecordKey> _remoteDeletedKeys = new List<IRecordKey>();
    /// <summary>
    /// Ключи записей, которые появились на удаленном сервере
    /// </summary>
    private readonly List<IRecordKey> _remoteAddedKeys = new List<IRecordKey>();

    /// <summary>
    /// Both sessions are opened here, before any TryConnect, on the remote and local connections of
    /// the scope the caller shares across repositories.
    /// </summary>
    public RepositoryReplicator(string repositoryName, ITrackingService repsAccessor, DbConnectionScope db, IMcLogger mcLogger)
    {
        _repositoryName = repositoryName;
        _logger = mcLogger;
        _remoteSession = repsAccessor.OpenTrackingSession(repositoryName, db.RemoteConnection);
        _localSession = repsAccessor.OpenTrackingSession(repositoryName, db.LocalConnection);
        _db = db;
    }

    /// <summary>
    /// Returns true when the repository is already in sync or every step succeeds, and false as
    /// soon as one step fails, skipping the later steps.
    /// </summary>
    public bool Replicate(CancellationToken token)
    {
        // Для репликации нужно заранее знать кол-во данных, которые нужно переместить. 
        // Для этого нужно узнать есть ли на удаленном сервере еще данные, которых уже нет у нас.
        // Узнать разницу между удаленными данными и данными в нашей БД можно сравнив кол-во данных в БД и таймштампы.

        if (!UpdateRepositoryInfo(token))
        {
            return false;
        }

        if (!IsDesyncDetected())
        {
            return true;
        }

        if (!UpdatePrimaryKeys(token))
        {
            return false;
        }

        // Deletion runs before copying because DeleteRecords re-reads _maxLocalTimestamp, which
        // sets where CopyRecords starts.
        if (!DeleteRecords(token))
        {
            return false;
        }

        if (!ReplicateRecords(token))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Counts are checked before timestamps, so with 100 records on each side but a newer remote
    /// time the second check reports the desync.
    /// </summary>
    private bool IsDesyncDetected()
    {
        // UpdateRepositoryInfo должен вернуть корректные данные 

        if (_remoteRecordsCount != _localRecordsCount)
        {
            _logger.LogInfo($"[{_repositoryName}]: Desync detected: Records counts aren't equals.");
            return true;
        }

        if (_maxLocalTimestamp != _maxRemoteTimestamp)
        {
            _logger.LogInfo($"[{_repositoryName}]: Desync detected: Timestamps aren't equals.");
            return true;
        }

        _logger.LogInfo($"[{_repositoryName}]: End replication: Records counts and timestamps are equals.");

        return false;
    }

    /// <summary>
    /// Подключаемся к репликатору, обновляем информацию о репозиториях
    /// </summary>
    private bool UpdateRepositoryInfo(CancellationToken token)
    {
        // Each pass waits up to ConnectTimeoutMs to connect, and a failed connect returns false.
        // An exception while the connection is down sends the loop back to reconnect and read all
        // four values again; any other exception is logged and breaks out. Cancellation also ends
        // with false.
        while (!token.IsCancellationRequested)
        {
            if (!_db.TryConnect(ConnectTimeoutMs, token))
            {
                _logger.LogError($"[{_repositoryName}]: Could not connect to db for repositories info (44C27688-066A-4C0F-A8AA-4412E7E7C672)");
                return false; ;
            }

            try
            {
                // All four values are read in one try, so a retry overwrites any that were set
                // before the exception.
                _maxRemoteTimestamp = _remoteSession.GetLastUpdateTime();
                _maxLocalTimestamp = _localSession.GetLastUpdateTime();
                _remoteRecordsCount = _remoteSession.GetFramesWithoutUpdate();
                _localRecordsCount = _localSession.GetFramesWithoutUpdate();

                _logger.LogInfo($"[{_repositoryName}]: Success update repositories infos:{Environment.NewLine}" +
                    $"Max Remote Timestamp: {_maxRemoteTimestamp}, Max Local Timestamp: {_maxLocalTimestamp}{Environment.NewLine}" +
                    $"Remote Records Count: {_remoteRecordsCount}, Local Records Count: {_localRecordsCount}");

                return true;
            }
            catch (Exception ex)
            {
                if (!_db.IsConnected)
                {
                    continue;
                }

                _logger.LogException(ex, $"[{_repositoryName}]: Error while collect repositories info (450D414A-D774-46C5-A30A-6DBCB91A2DAD)");
                break;
            }
        }

        return false;
    }

    private bool UpdatePrimaryKeys(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            if (!_db.TryConnect(ConnectTimeoutMs, token))
            {
                _logger.LogError($"[{_repositoryName}]: Could not connect to db for primary keys (08C30769-FEA5-4D5A-AAD5-49FB7BB88CBB)");
                return false;
            }

            try
            {
                // CollectPrimaryKeyChanges clears both key lists first, so a retry after a lost
                // connection does not add keys twice.
                CollectPrimaryKeyChanges();

                return true;
            }
            catch (Exception ex)
            {
                if (!_db.IsConnected)
                {
                    continue;
                }

                _logger.LogException(ex, $"[{_repositoryName}]: Error while update primary keys (B775EEDB-8C99-4C77-B8E2-15BA670A7655)");
                break;
            }
        }

        return false;
    }

    private bool DeleteRecords(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            if (!_db.TryConnect(ConnectTimeoutMs, token))
            {
                _logger.LogError($"[{_repositoryName}]: Could not connect to db for delete records (75FF41B4-7C02-40FE-B8E0-139C5CCDFC89)");
                return false;
            }

            try
            {
                // With nothing to remove this returns true without touching the local session or
                // _maxLocalTimestamp.
                if (!_remoteDeletedKeys.Any())
                {
                    return true;
                }

                _localSession.AddTrajectories(_remoteDeletedKeys);
                // The list is cleared only after AddTrajectories returns, so if it throws the same
                // keys are sent again on retry.
                _remoteDeletedKeys.Clear();

                // Re-read so CopyRecords starts from the local state after this call.
                _maxLocalTimestamp = _localSession.GetLastUpdateTime();

                _logger.LogInfo($"[{_repositoryName}]: Success delete records. New Max Local Timestamp: {_maxLocalTimestamp}");
                return true;
            }
            catch (Exception ex)
            {
                if (!_db.IsConnected)
                {
                    continue;
                }

                _logger.LogException(ex, $"[{_repositoryName}]: Error while delete records (443408E2-4629-4BFA-8D00-E6F63D8101B8)");
                break;
            }
        }

        return false;
    }

    /// <summary>
    /// Same retry pattern as the other steps. A retry runs CopyRecords from the start: copying does
    /// not advance _maxLocalTimestamp, and the offset restarts at zero, so items written before the
    /// connection dropped are sent again.
    /// </summary>
    public bool ReplicateRecords(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            if (!_db.TryConnect(ConnectTimeoutMs, token))
            {
                _logger.LogError($"[{_repositoryName}]: Could not connect to db for replicate records (F14B3552-D3EF-4B61-91F1-62F1643EA3E6)");
                return false;
            }

            try
            {
                CopyRecords(token);

                return true;
            }
            catch (Exception ex)
            {
                if (!_db.IsConnected)
                {
                    continue;
                }

                _logger.LogException(ex, $"[{_repositoryName}]: Error while replicate records (9DC905D3-BB62-48CE-9042-17573828D13F)");
                break;
            }
        }

        return false;
    }

    private void CollectPrimaryKeyChanges()
    {
        _remoteDeletedKeys.Clear();
        _remoteAddedKeys.Clear();

        var remoteKeys = _remoteSession.GetTrajectories().ToList();
        var localKeys = _localSession.GetTrajectories().ToList();

        // Except gives the distinct keys of the first list that are not in the second, using key
        // equality (the Guid for RecordKey). For example, local {A, B, C} and remote {B, C, D}
        // give deleted {A} and added {D}.
        var deletedKeys = localKeys.Except(remoteKeys).ToList();
        var addedKeys = remoteKeys.Except(localKeys).ToList();

        // _remoteDeletedKeys - Ключи записей, которые были удалены на удаленном сервере
        // _remoteAddedKeys - Ключи записей, которые появились на удаленном сервере

        _remoteDeletedKeys.AddRange(deletedKeys);
        _remoteAddedKeys.AddRange(addedKeys);

        _logger.LogInfo($"[{_repositoryName}]: Success updated primary keys changes:{Environment.NewLine}" +
            $"Remote Deleted Keys count: {_remoteDeletedKeys.Count}, {Environment.NewLine}" +
            $"Remote Added Keys Count: {_remoteAddedKeys.Count}");
    }

    private void CopyRecords(CancellationToken token)
    {
        // A MinValue start is left as is, since subtracting from it would throw
        // ArgumentOutOfRangeException. Otherwise, with LookbackMs at 300000, a local maximum of
        // 12:00:00 gives a start of 11:55:00.
        var startTime = _maxLocalTimestamp;
        if (startTime != DateTime.MinValue)
        {
            startTime -= TimeSpan.FromMilliseconds(SyncConstants.LookbackMs);
        }

        // The value returned here is taken as the number of remote items to copy from startTime.
        var recordsCount = _remoteSession.GetNodeIndexAt(startTime);
        var replicatedCount = 0;

        _logger.LogInfo($"[{_repositoryName}]: Start copy data. " +
            $"StartTime: {startTime}, records count for copy: {recordsCount}");

        while (replicatedCount < recordsCount)
        {
            if (token.IsCancellationRequested)
            {
                break;
            }

            // replicatedCount doubles as the read offset, so each request asks for up to BatchSize
            // items after those already written.
            List<ITimedItem> batch = _remoteSession.GetNodesInRange(startTime, replicatedCount, BatchSize).ToList();

            // An empty batch ends the copy even if fewer than recordsCount items were written.
            if (!batch.Any())
            {
                break;
            }

            var existingRecords = new List<ITimedItem>();
            var newRecords = new List<ITimedItem>();
            foreach (var item in batch)
            {
                // Items whose Track is among the keys new on the remote go to AddNodes, the rest
                // to AddDetections.
                if (!_remoteAddedKeys.Contains(item.Track))
                {
                    existingRecords.Add(item);
                }
                else
                {
                    newRecords.Add(item);
                }
            }

            // On cancellation here the batch just read is dropped and none of it is written.
            if (token.IsCancellationRequested)
            {
                break;
            }

            _localSession.AddDetections(existingRecords);
            // Both parts together equal the batch, so the offset grows by the batch size. For
            // example, 120 items give reads at 0, 50 and 100, and the final 20 bring the count to
            // 120 and end the loop.
            replicatedCount += existingRecords.Count();

            _localSession.AddNodes(newRecords);
            replicatedCount += newRecords.Count();

            _logger.LogDebug($"[{_repositoryName}]: Replication Progress: {replicatedCount}/{recordsCount}");
        }

        // The total is below recordsCount when the loop stopped on cancellation or an empty batch.
        _logger.LogInfo($"[{_repositoryName}]: Success replicate records:{Environment.NewLine}" +
                    $"Total Replicated Count: {replicatedCount}");
    }
}
