using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using System.Threading.Tasks;
using ExternalSystemDataSync.Settings;
using Gardalor;
using Gardalor.Config;
using Gardalor.ExternalSystemSync;

/// <summary>
/// The server's face synchronization: for each enabled synchronization of the server settings
/// (ExternalSystemDataSynchronizationSettingsJsonString), the outside system's face provider that a
/// plug-in registered feeds its persons and groups into the face module, again and again at the
/// synchronization's interval. The face module's REST API is the server's own
/// (http://Address:Port/) unless the FaceModuleApiUrl setting names another.
/// </summary>
internal class ExternalFaceSyncService : IService, IStartable
{
    private const int ActionsLogMaxSize = 100;

    private readonly ServerPlugins _plugins;
    private readonly PluginHost _pluginHost;
    private readonly VideoServerProvider _videoServerProvider;
    private readonly ServerStartSettings _startSettings;
    private readonly SyncStatusReporter _statusReporter;
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("ExternalSystemSync");
    private readonly List<Task> _runs = new List<Task>();
    private CancellationTokenSource _stop;

    public ExternalFaceSyncService(ServerPlugins plugins, PluginHost pluginHost, VideoServerProvider videoServerProvider,
        ServerStartSettings startSettings, SyncStatusReporter statusReporter)
    {
        _plugins = plugins;
        _pluginHost = pluginHost;
        _videoServerProvider = videoServerProvider;
        _startSettings = startSettings;
        _statusReporter = statusReporter;
    }

    public void Start()
    {
        _plugins.Start();
        ServerSettings settings = _videoServerProvider.GetServerSettings();
        if (!settings.IsExternalSystemDataSynchronizationEnabled || string.IsNullOrEmpty(settings.ExternalSystemDataSynchronizationSettingsJsonString))
        {
            return;
        }

        string apiUrl = ConfigurationManager.AppSettings["FaceModuleApiUrl"] ?? $"http://{_startSettings.Address}:{_startSettings.Port}/";
        _stop = new CancellationTokenSource();
        foreach (SynchronizationSettings synchronization in SynchronizationSettings.DeserializeSettings(settings.ExternalSystemDataSynchronizationSettingsJsonString))
        {
            if (!synchronization.IsEnabled)
            {
                continue;
            }
            if (!_pluginHost.ExternalFaceProviderFactories.TryGetValue(synchronization.ExternalSystemType, out IExternalFaceProviderFactory factory))
            {
                _logger.LogInfo($"No plug-in gives the persons of the outside system {synchronization.ExternalSystemType}; synchronization {synchronization.SynchronizationId} does not run.");
                continue;
            }

            var loader = new SettingsLoader(apiUrl, synchronization.ModuleSettings, synchronization.ExternalSystemType);
            // The provider factory connects with the outside system's own settings (JSON), which go in as the task's key.
            var synchronizer = new ExternalFaceSynchronizer(_logger, loader, factory, _statusReporter, Math.Max(1, synchronization.SynchronizationPortion),
                synchronization.SynchronizationId, synchronization.GetExternalSystemSettingsString());
            _runs.Add(RunAsync(synchronizer, TimeSpan.FromMilliseconds(Math.Max(1000u, synchronization.IntervalBetweenSynchronizationsMs)), _stop.Token));
        }
    }

    public void Stop()
    {
        _stop?.Cancel();
        try
        {
            Task.WaitAll(_runs.ToArray(), TimeSpan.FromSeconds(10));
        }
        catch (AggregateException)
        {
        }
    }

    private async Task RunAsync(ExternalFaceSynchronizer synchronizer, TimeSpan interval, CancellationToken stop)
    {
        using (synchronizer)
        {
            try
            {
                while (true)
                {
                    await synchronizer.SynchronizeAsync(stop);
                    await Task.Delay(interval, stop);
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                _logger.LogException(ex, "The face synchronization stopped");
            }
        }
    }
}
