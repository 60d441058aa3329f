using System;
using Gardalor;
using Gardalor.Config;

/// <summary>
/// The server's common config: the single-server config the config storage (062) keeps for this server
/// in its data folder (SingleServerConfigStore) and hands it anew when the system's config changes.
/// What the storage doesn't hold is here: a change can be cancelled (CommonConfigChanging), a change the
/// server takes only after a restart is noted, and ConfigOnServerChanged is raised after each new config.
/// There is no config (CommonConfigNotFoundException) until one is stored.
/// </summary>
public class CommonConfigController : ICommonConfigController
{
    private readonly object _sync = new object();
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("CommonConfig");
    private readonly SingleServerConfigStore _store;
    private bool _restartRequired;

    /// <summary>Over the store of the server's data folder (AppDataPaths.DataFolder), as a server's files are prepared before it starts.</summary>
    public CommonConfigController()
        : this(new SingleServerConfigStore())
    {
    }

    public CommonConfigController(SingleServerConfigStore store)
    {
        _store = store;
        _store.Saved += singleServerConfig => ConfigOnServerChanged?.Invoke();
    }

    public event Action<CommonConfigChangingEventArgs> CommonConfigChanging;

    public event Action ConfigOnServerChanged;

    /// <summary>A change of the config the server takes only after a restart is waiting.</summary>
    public bool RestartRequired
    {
        get { return _restartRequired; }
    }

    public CommonConfig GetCommonConfig()
    {
        SingleServerConfig singleServerConfig = _store.TryGetSingleServerConfig();
        if (singleServerConfig == null || singleServerConfig.Config == null)
        {
            throw new CommonConfigNotFoundException();
        }
        return singleServerConfig.Config;
    }

    /// <summary>Stores the config as the server's own unless a CommonConfigChanging handler cancels the change.</summary>
    public void SetCommonConfig(CommonConfig commonConfig)
    {
        lock (_sync)
        {
            SingleServerConfig current = _store.TryGetSingleServerConfig();
            var arguments = new CommonConfigChangingEventArgs(current == null ? null : current.Config, commonConfig);
            CommonConfigChanging?.Invoke(arguments);
            if (arguments.CancelChange)
            {
                return;
            }
            _store.SaveSingleServerConfig(new SingleServerConfig(commonConfig));
        }
    }

    /// <summary>The stored config changed: it is announced again.</summary>
    public void OnConfigChanged()
    {
        ConfigOnServerChanged?.Invoke();
    }

    public void OnConfigChangedCritical()
    {
        _restartRequired = true;
        _logger.LogInfo("The common config changed so that the server has to restart to take it");
    }

    public void ResetChangedConfigState()
    {
        _restartRequired = false;
    }

    public void SynchronizedBlock(Action action)
    {
        lock (_sync)
        {
            action();
        }
    }
}
