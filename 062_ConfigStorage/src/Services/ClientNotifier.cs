using Gardalor.Config;
using Gardalor.ConfigProviding;

/// <summary>Tells the server's clients that its config changed, unless the server is standing in for another (reserving), whose clients it doesn't serve.</summary>
internal class ClientNotifier
{
    private readonly ConfigReloadCoordinator _configReloadCoordinator;
    private readonly IServerReserving _serverReserving;

    public ClientNotifier(IStorageProvider storageProvider, ISingleServerConfigReader singleServerConfigReader,
        ConfigReloadCoordinator configReloadCoordinator, IConfigStore configStore, IServerReserving serverReserving)
    {
        _configReloadCoordinator = configReloadCoordinator;
        _serverReserving = serverReserving;
    }

    public void NotifyClients()
    {
        if (!_serverReserving.IsReservedModeActived)
        {
            _configReloadCoordinator.AnnounceConfigChanged();
        }
    }
}
