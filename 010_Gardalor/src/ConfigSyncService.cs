/*
 * Batches camera channel registrations and removals into one common-config update that is sent to
 * the server. Callers enqueue an operation and wait on its done event. A background loop started
 * in the constructor drains the queue every few seconds and applies the pending operations in
 * queue order to the config read from the single-server reader. It then saves that config and
 * waits for the server's change notification before marking the whole batch with one shared
 * result. The Configured flag is shared between that loop and the change handler.
 */
using Gardalor;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.ConfigProviding.Requests;
using Gardalor.Util;
using Gardalor.Util.TaskUtility;
using Gardalor.VideoAnalyticsServer;

// ReSharper disable InconsistentNaming

internal class ConfigSyncService : IService, IVideoAnalyticsCameraService
{
    #region constant 
    /// <summary>
    /// In milliseconds, used both as the caller's wait limit and as the confirmation wait limit. A
    /// batch can sit in the queue for up to 5000 ms before it is saved, so a caller may time out
    /// while its batch still succeeds.
    /// </summary>
    private const int ApplyTimeout = 20000;
    private const int TaskEngineIterationDelay = 5000;
    private const int WaitingForApplyDelay = 300;
    #endregion

    private readonly ISingleServerConfigReader _singleServerConfigReader;
    /// <summary>
    /// Written by the save task and by OnConfigChange, and polled by ApplyConfigAsync.
    /// </summary>
    private bool Configured;
    private readonly ConcurrentQueue<ConfigOperation> _modificationQueue = new ConcurrentQueue<ConfigOperation>();

    private readonly IMcLogger _logger = LoggerFactory.GetLogger("VideoAnalyticsCommonConfigEditor");

    public ConfigSyncService(ISingleServerConfigReader singleServerConfigReader, Gardalor.Config.ICommonConfigReader commonConfigReader)
    {
        _singleServerConfigReader = singleServerConfigReader;
        commonConfigReader.ConfigOnServerChanged += OnConfigChange;

        // The loop runs for the lifetime of the service and never exits.
        TaskLauncher.LaunchTask(TaskEngine, "Exception during task execution");
    }

    public async Task RegisterCameraAsync(AnalyticsCameraInfo c)
    {
        var id = _singleServerConfigReader.TryGetServerId();
        var op = new AnalyticsCameraChannelUpdate(c, id);
        _modificationQueue.Enqueue(op);

        // Throws if the batch is not marked within the timeout or is marked as failed.
        await WaitForApplyAsync(op);
    }

    public async Task UnregisterCameraAsync(Guid c)
    {
        var op = new RemoveCameraChannelOperation(c);
        _modificationQueue.Enqueue(op);

        await WaitForApplyAsync(op);
    }

    private async Task WaitForApplyAsync(ConfigOperation op)
    {
        var cts = new CancellationTokenSource(ApplyTimeout);
        // A false result means the token expired before the done event was set.
        var isWaited = await op.DoneEvent.WaitOneAsync(cts.Token);
        if (!isWaited)
        {
            throw new AnalyticsServerException("Did not wait for the operation");
        }

        if (!op.IsDone)
        {
            throw new AnalyticsServerException("Failed to perform configuration");
        }
    }

    private async Task TaskEngine()
    {
        while (true)
        {
            try
            {
                if (!_modificationQueue.IsEmpty)
                {
                    var config = CreateConfigForApply(out var appliedOperations);

                    var configApplyResult = await ApplyConfigAsync(config);
                    foreach (var operation in appliedOperations)
                    {
                        // Every operation in the batch gets the same result, so one failed save
                        // fails every caller in it. If an exception occurs before this point, the
                        // dequeued operations are never marked and their callers time out.
                        operation.MarkDone(configApplyResult);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogException(ex, "Error applying configs");
            }
            // The delay also runs after an error, so a newly queued request can wait up to 5 s
            // before it is picked up.
            await Task.Delay(TaskEngineIterationDelay);
        }
    }

    private CommonConfig CreateConfigForApply(out List<ConfigOperation> appliedOperations)
    {
        appliedOperations = new List<ConfigOperation>();
        var config = ObjectConverter.ConvertDrives<CommonConfig>(_singleServerConfigReader.TryGetSingleServerConfig().Config);
        // Operations enqueued while the queue is draining join this batch.
        while (!_modificationQueue.IsEmpty)
        {
            if (!_modificationQueue.TryDequeue(out var operation))
            {
                _logger.LogError("Failed to get an element from the queue");
                continue;
            }

            operation.ApplyOperationOnConfig(config);
            appliedOperations.Add(operation);
        }

        return config;
    }

    private async Task<bool> ApplyConfigAsync(CommonConfig config)
    {
        var authInfo = AuthInfo.GetCurrent();
        var protocol = NetworkProtocolSettings.GetNetworkProtocol();
        var serverId = _singleServerConfigReader.TryGetServerId();
        // If no server matches the id, FirstOrDefault yields null and the call throws; the loop
        // logs the exception.
        var serverUrl = config.Servers.FirstOrDefault(server => server.Id == serverId).GetServerUrls(protocol);

        var provider = new ConfigProviderRequestSender(serverUrl, authInfo);

        var result = await TaskLauncher.RunLongRunningTaskAsync(() =>
        {
            // The flag is reset before saving so that an earlier change event does not count as
            // confirmation of this save.
            Configured = false;
            try
            {
                provider.SaveConfig(config);
                _logger.LogInfo("Config sent to the server");
                return true;
            }
            catch (Exception ex)
            {
                _logger.LogException(ex, "Error sending configs to server");
                return false;
            }
        });
        if (!result)
            return false;

        // Waits at most ApplyTimeout until OnConfigChange sets Configured; an unconfirmed change
        // fails the batch so later batches still run.
        var waitStart = DateTime.UtcNow;
        while (!Configured)
        {
            if ((DateTime.UtcNow - waitStart).TotalMilliseconds > ApplyTimeout)
            {
                _logger.LogError("The config change was not confirmed in time");
                return false;
            }
            await Task.Delay(WaitingForApplyDelay);
        }
        return true;
    }

    private void OnConfigChange()
    {
        _logger.LogInfo("The config is applied");
        // This ends the polling wait in ApplyConfigAsync on its next 300 ms check.
        Configured = true;
    }
}
