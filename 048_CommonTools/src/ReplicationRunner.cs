/*
 * Replicates every repository the tracking service lists, from the remote database to the local
 * one, in ascending Order. One DbConnectionScope, created here and released by Dispose, is shared
 * by a fresh RepositoryReplicator for each repository. Replication stops at the first failing
 * repository. A cancellation seen before a repository stops the loop without counting as an error,
 * so the method can return true with repositories left undone.
 */
using System;
using System.Threading;
using System.Linq;
using Gardalor;

// Удаленные данные (репликатор) -> Локальная БД

internal class ReplicationRunner : IDisposable
{
    private readonly IMcLogger _logger;
    private readonly ITrackingService _trackingService;
    private readonly DbConnectionScope _dbScope;

    private bool _disposed = false;

    public ReplicationRunner(ITrackingService repsAccessor, IQueueConnection remoteDbConnectInfo, IQueueConnection localDbConnectInfo, IMcLogger mcLogger)
    {
        _trackingService = repsAccessor;
        _logger = mcLogger;
        _dbScope = new DbConnectionScope(remoteDbConnectInfo, localDbConnectInfo);
    }

    public void Dispose()
    {
        // A second Dispose returns here, so the shared scope is disposed only once.
        if (_disposed)
        {
            return;
        }
        _disposed = true;

        _dbScope.Dispose();
    }

    public bool ReplicateAll(CancellationToken token)
    {
        var repositories = _trackingService.GetItems().OrderBy(repositoryOrder => repositoryOrder.Order);

        var hasError = false;
        foreach (var repository in repositories)
        {
            if (token.IsCancellationRequested)
            {
                break;
            }

            _logger.LogInfo($"[{repository.Name}]: --- Start replication ---");

            var stopwatch = System.Diagnostics.Stopwatch.StartNew();

            var repositoryName = repository.Name;
            var replicator = new RepositoryReplicator(repositoryName, _trackingService, _dbScope, _logger);
            if (!replicator.Replicate(token))
            {
                _logger.LogError($"[{repositoryName}]: --- Error while replicating. Time spent (Sec): {stopwatch.Elapsed.TotalSeconds} ---");
                hasError = true;
                // Repositories after a failed one are not attempted in this run.
                break;
            }

            _logger.LogInfo($"[{repositoryName}]: --- Success replicated. Time spent (Sec): {stopwatch.Elapsed.TotalSeconds} ---");
        }

        return !hasError;
    }
}
