using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

/// <summary>Announces to the server's event listeners (its clients among them) that the server's config changed.</summary>
internal class ConfigReloadCoordinator
{
    private readonly ServerConfigProvider _serverConfigProvider;
    private readonly CoreEventsDistributor _coreEventsDistributor;

    public ConfigReloadCoordinator(ServerConfigProvider serverConfigProvider, CoreEventsDistributor coreEventsDistributor)
    {
        _serverConfigProvider = serverConfigProvider;
        _coreEventsDistributor = coreEventsDistributor;
    }

    public void AnnounceConfigChanged()
    {
        if (_serverConfigProvider.ServerState == ServerStates.Stopped)
        {
            return;
        }
        _coreEventsDistributor.DistributeCoreEvent(CoreEvent.CreateSystemEvent(new ServerConfigApplyEvent(string.Empty),
            InitiatorFactory.GetInitiator(SystemInitiatorTypes.Server), EventCategories.None));
    }
}
