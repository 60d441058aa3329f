using Gardalor;
using Gardalor.Config;

/// <summary>
/// The config storage the server may hold: the repository of the whole config in the data folder
/// (ConfigStorage/), the check of credentials against it and the archive information its servers push.
/// The server's start builds the repository (SynchronizeConfig); the storage's request processors reach it here.
/// </summary>
internal class ConfigStorageService : IService, IConfigSynchronizer
{
    private ConfigRepository _repository;

    public ConfigStorageService(CoreEventsDistributor coreEventsDistributor)
    {
        CoreEventDistributor.SetDistributor(coreEventsDistributor);
    }

    public IConfigProvider ConfigProvider
    {
        get { return _repository; }
    }

    public IConfigWriter ConfigWriter
    {
        get { return _repository; }
    }

    public AuthorizationService AuthorizationService { get; private set; }

    public MultiServerArchiveInfoKeeper MultiServerArchiveInfoKeeper { get; } = new MultiServerArchiveInfoKeeper();

    public void SynchronizeConfig(IConfigStore configStore, ServerConnectionTracker connectionTracker, VideowallLicenseProtector licenseProtector,
        IAuthLogger authLogger, IMonitoringPusher monitoringPusher)
    {
        var storage = new ConfigFileStorage(Gardalor.ConfigPathSet.AlternatePaths, Loggers.ConfigLogger);
        _repository = new ConfigRepository(connectionTracker, configStore, licenseProtector, storage, monitoringPusher, authLogger);
        AuthorizationService = new AuthorizationService(_repository, authLogger);
    }
}
