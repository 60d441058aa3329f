using Gardalor.Config;

/// <summary>
/// Announces that the server's config changed. The server itself takes the new config from its store
/// (CommonConfigController raises ConfigOnServerChanged); its clients take theirs when they next ask for it.
/// </summary>
internal class ConfigReloadCoordinator
{
    private readonly ServerConfigProvider _serverConfigProvider;

    public ConfigReloadCoordinator(ServerConfigProvider serverConfigProvider, CoreEventsDistributor coreEventsDistributor)
    {
        _serverConfigProvider = serverConfigProvider;
    }

    public void AnnounceConfigChanged()
    {
        if (_serverConfigProvider.ServerState != ServerStates.Stopped)
        {
            Loggers.ServerLogger.LogInfo("The server's config changed; its clients take theirs when they next ask for it");
        }
    }
}
