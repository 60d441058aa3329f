using System.Linq;
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;

/// <summary>
/// The server's side of the config storage: its own single-server config and id, where the storage is
/// and how to reach it, the backup of the whole config it keeps, and the configs it hands its clients.
/// </summary>
internal class SingleServerConfigService : IService, ISingleServerConfigProvider
{
    private readonly SingleServerConfigStore _store;
    private readonly IServiceLocator _serviceLocator;
    private readonly object _sync = new object();
    private IConfigStore _configStore;
    private IUserConfigProvider _userConfigProvider;

    public SingleServerConfigService(SingleServerConfigStore store, IStorageProvider storageProvider, CommandLineArgs2 commandLineArgs,
        IServiceLocator serviceLocator)
    {
        _store = store;
        StorageProvider = storageProvider;
        _serviceLocator = serviceLocator;
        AuthLogger = new AuthLogger(commandLineArgs);
    }

    public ISingleServerConfigReader SingleServerConfigReader
    {
        get { return _store; }
    }

    public ISingleServerConfigStore SingleServerConfigStore
    {
        get { return _store; }
    }

    public IStorageProvider StorageProvider { get; }

    /// <summary>The backup of the whole config: the one the config storage's start hands in, else the server's own.</summary>
    public IConfigStore ConfigStore
    {
        get
        {
            lock (_sync)
            {
                return _configStore ?? (_configStore = _serviceLocator.GetService<IConfigStore>());
            }
        }
    }

    public IUserConfigProvider ConfigProviderService
    {
        get
        {
            lock (_sync)
            {
                return _userConfigProvider ?? (_userConfigProvider = new UserConfigProvider(this, ConfigStore));
            }
        }
    }

    public IAuthLogger AuthLogger { get; }

    public RootPasswordProvider RootPasswordProvider { get; } = new RootPasswordProvider();

    /// <summary>The name this server has in its single-server config; empty while it has none.</summary>
    public string ServerName
    {
        get
        {
            SingleServerConfig config = _store.TryGetSingleServerConfig();
            return config?.Config.GetServer(_store.TryGetServerId())?.Name ?? config?.Config.Servers.FirstOrDefault()?.Name ?? string.Empty;
        }
    }

    public void SynchronizeSingleServer(IConfigStore configStore, TimeSyncScheduler timeSyncScheduler)
    {
        lock (_sync)
        {
            _configStore = configStore;
        }
    }
}
