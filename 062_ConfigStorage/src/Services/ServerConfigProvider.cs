using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Common;
using Gardalor.Config;
using Gardalor.ConfigProviding;

/// <summary>
/// The server's view of its config as the config storage keeps it: the single-server config the server
/// runs with (saved when the storage hands a newer one, and announced with the channels that were
/// switched on or off), whether the storage can be reached, the server's state and its licence.
/// </summary>
internal class ServerConfigProvider : IServerConfigProvider, IServerNotifier
{
    private readonly IStorageProvider _storageProvider;
    private readonly IConfigStore _configStore;
    private readonly ISingleServerConfigReader _singleServerConfigReader;
    private readonly IConfigSynchronizer _configStorageService;
    private readonly IMcLogger _logger = Loggers.ServerLogger;
    private AvailabilityStatus _availabilityStatus = AvailabilityStatus.Available;

    public ServerConfigProvider(IStorageProvider storageProvider, ArchiveFramesReceiverFactory archiveFramesReceiverFactory, IConfigStore configStore,
        ISingleServerConfigReader singleServerConfigReader, IConfigSynchronizer configStorageService, ServerAccessUpdater serverAccessUpdater)
    {
        _storageProvider = storageProvider;
        _configStore = configStore;
        _singleServerConfigReader = singleServerConfigReader;
        _configStorageService = configStorageService;
    }

    public event Action<AvailabilityStatus> AvailabilityChanged;

    public event Action<Guid> ChannelEnabled;

    public event Action<Guid> ChannelDisabled;

    public event Action<SingleServerConfig> SingleServerConfigChanged;

    /// <summary>This server replicates no other server's archive here.</summary>
    public IReplicationArchive Archive
    {
        get { return null; }
    }

    public ServerStates ServerState { get; private set; } = ServerStates.Active;

    public void SetServerState(ServerStates state)
    {
        ServerState = state;
    }

    public void ChangeStatus(AvailabilityStatus status)
    {
        if (_availabilityStatus == status)
        {
            return;
        }
        _availabilityStatus = status;
        _logger.LogInfo("The config storage is " + status);
        AvailabilityChanged?.Invoke(status);
    }

    public void NotifyAvailabilityChanged(AvailabilityStatus availabilityStatus)
    {
        ChangeStatus(availabilityStatus);
    }

    public void NotifyServerDeleted(Guid serverId)
    {
        _logger.LogInfo("The server " + serverId + " was removed from the system");
    }

    public void NotifyServerAttached(Guid serverId)
    {
        _logger.LogInfo("The server " + serverId + " was attached to the system");
    }

    public void NotifyAboutSingleServerConfigChanged(SingleServerConfig singleServerConfig)
    {
        SingleServerConfig previous = _singleServerConfigReader.TryGetSingleServerConfig();
        ((ISingleServerConfigStore)_singleServerConfigReader).SaveSingleServerConfig(singleServerConfig);
        Dictionary<Guid, bool> wasEnabled = previous?.Config.ChannelsConfig.SecChannels.ToDictionary(channel => channel.Id, channel => !channel.IsDisabled)
                                            ?? new Dictionary<Guid, bool>();
        foreach (SecChannel channel in singleServerConfig.Config.ChannelsConfig.SecChannels)
        {
            bool enabled;
            if (!wasEnabled.TryGetValue(channel.Id, out enabled) || enabled == channel.IsDisabled)
            {
                (channel.IsDisabled ? ChannelDisabled : ChannelEnabled)?.Invoke(channel.Id);
            }
        }
        SingleServerConfigChanged?.Invoke(singleServerConfig);
    }

    /// <summary>Stores the server's licence in the config storage, on this server or through the storage's server.</summary>
    public void SaveLicenseParams(LicParams licParams)
    {
        Guid serverId = _singleServerConfigReader.TryGetServerId();
        if (_storageProvider.IsStorageAvailable())
        {
            _configStorageService.ConfigWriter.SaveServerLicense(licParams, serverId);
        }
        else
        {
            _storageProvider.GetServerConnection().SaveServerLicense(licParams, serverId);
        }
    }

    /// <summary>A licence is incorrect when there is none, or when it doesn't fit the licences of the system's other servers.</summary>
    public bool IsLicenseParamsIncorrect(LicParams licParams)
    {
        if (licParams == null)
        {
            return true;
        }
        Guid serverId = _singleServerConfigReader.TryGetServerId();
        return _configStore.GetConfig().Servers.Any(server => server.Id != serverId && server.LicParams != null && !server.LicParams.AreLicParamsCompatible(licParams));
    }
}
