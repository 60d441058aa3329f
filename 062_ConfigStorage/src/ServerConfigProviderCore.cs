/*
 * Builds the server's config-provider components, wires them together and brings this server's own
 * entry in the configuration storage up to date at startup. CreateServerConfigProvider is the
 * entry point: it logs which storage files exist on disk, constructs the collaborators and
 * subscribes to their events, refreshes the videowall license, upgrades an old config if one is
 * found, and writes assigning-task and platform information when needed. It then binds time
 * synchronization, starts the hash and storage-location synchronizers, and launches a background
 * task that records this server's ports, platform data, license parameters and time zone, either
 * directly in local storage or by retrying against the remote one. When that task finishes it
 * starts the single-server config synchronizer. The created provider is kept in a field, and
 * GetConfigProvider throws until creation has run.
 */
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Common;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.Network;
using Gardalor.Util;
using System;
using System.Threading.Tasks;
using TimeZoneConverter;
using StorageInfo = ConfigStorage.StorageProviding.StorageInfo;

internal class ServerConfigProviderCore : IService, IServerConfigHolder
{
    /// <summary>
    /// Milliseconds: a 5000 ms pause between failed remote update attempts, and the default start
    /// delay handed to the single-server synchronizer.
    /// </summary>
    private const int _noOneConfigStorageBackspace = 5000;
    /// <summary>
    /// Milliseconds (60000, one minute); replaces the shorter start delay when the stored config
    /// asks for increased update intervals.
    /// </summary>
    private const int _noOneConfigStorageBackspaceInSec = 60000;
    private readonly PlatformServices _platformServicesProvider;
    private readonly CommandProcessorLocator _requestProcessorLocator;
    private readonly IAuthorizator _authorizator;
    private readonly ServerConfigUpdaterProvider _serverConfigUpdaterProvider;
    private readonly ISingleServerConfigProvider _serverProvidingService;
    private readonly IConfigSynchronizer _myStorageService;
    private readonly ArchiveFramesReceiverFactory _archiveFramesReceiverFabric;
    private readonly PlatformInfoProvider _platformInfoProvider;
    private readonly CoreEventsDistributor _coreEventsDistributor;
    private readonly IServerReserving _serverReserving;
    /// <summary>
    /// Only passed on to ConfigHashSynchronizer.
    /// </summary>
    private readonly IBlockPolicy _singleServerConnectedClientsInfoStorage;
    private readonly ServersUrlAvailabilityMonitor _serversUrlAvailabilityMonitor;
    private readonly IUserConfigHashService _synchronizedSingleUserConfigHashProvider;
    private readonly ILicenseParametersReader _licenseParametersReader;

    /// <summary>
    /// The fields below stay null until InitializeComponents runs inside
    /// CreateServerConfigProvider; the event handlers and the background task read them and depend
    /// on that having happened.
    /// </summary>
    private TimeSyncScheduler _timeSyncScheduler;
    private ServerConnectionTracker _serverConnectionTracker;
    private VideowallLicenseProtector _videowallLicenseProtector;
    private ServerConfigInitializer _serverConfigInitializer;
    private ServerConfigProvider _serverConfigProvider;
    private ClientNotifier _clientNotifier;
    private SingleServerConfigSynchronizer _singleServerConfigSynchronizer;
    private StorageLocationSynchronizer _storageLocationSynchronizer;
    private ConfigHashSynchronizer _configHashSynchronizer;
    /// <summary>
    /// Ports given to CreateServerConfigProvider; read for logging, saving server settings,
    /// rebuilding storage URLs and the old config upgrade.
    /// </summary>
    private IServerPorts _serverSettings;

    /// <summary>
    /// Only stores the dependencies and creates the platform info provider once; nothing touches
    /// storage until CreateServerConfigProvider is called.
    /// </summary>
    public ServerConfigProviderCore(ISingleServerConfigProvider serverProvidingService,
        IConfigSynchronizer configStorageService,
        ArchiveFramesReceiverFactory archiveFramesReceiverFabric,
        PlatformServices platformServicesProvider,
        CommandProcessorLocator requestProcessorLocator,
        IAuthorizator authorizator,
        ServerConfigUpdaterProvider serverConfigUpdaterProvider,
        CoreEventsDistributor coreEventsDistributor, IServerReserving serverReserving,
        IBlockPolicy singleServerConnectedClientsInfoStorage,
        ServersUrlAvailabilityMonitor serversUrlAvailabilityMonitor,
        IUserConfigHashService synchronizedSingleUserConfigHashProvider,
        ILicenseParametersReader licenseParametersReader)
    {
        _platformServicesProvider = platformServicesProvider;
        _serverProvidingService = serverProvidingService;
        _myStorageService = configStorageService;
        _archiveFramesReceiverFabric = archiveFramesReceiverFabric;
        _requestProcessorLocator = requestProcessorLocator;
        _authorizator = authorizator;
        _serverConfigUpdaterProvider = serverConfigUpdaterProvider;
        _platformInfoProvider = platformServicesProvider.CreatePlatformInfoProvider();
        _coreEventsDistributor = coreEventsDistributor;
        _serverReserving = serverReserving;
        _singleServerConnectedClientsInfoStorage = singleServerConnectedClientsInfoStorage;
        _serversUrlAvailabilityMonitor = serversUrlAvailabilityMonitor;
        _synchronizedSingleUserConfigHashProvider = synchronizedSingleUserConfigHashProvider;
        _licenseParametersReader = licenseParametersReader;
    }

    /// <summary>
    /// The order of steps matters: components must exist before the license update and the old
    /// config check use them, and the background port update must be started before the provider is
    /// returned.
    /// </summary>
    public IServerConfigProvider CreateServerConfigProvider(IServerPorts serverPorts)
    {
        InitializeLoggers();

        // Assigned before InitializeComponents, which logs both ports, and before CheckOldConfig
        // and the background task read them.
        _serverSettings = serverPorts;

        InitializeComponents();
        // Needs _videowallLicenseProtector and _serverConfigProvider, which InitializeComponents
        // has just created.
        UpdateVideowallLicenses();

        // When the storage is not hosted on this server, the stored server list is cleared; any
        // exception from the check or the clear is ignored so that startup continues.
        try
        {
            if (!_serverProvidingService.StorageProvider.IsStorageAvailable())
            {
                _myStorageService.ConfigWriter.ClearServers();
            }
        }
        catch (Exception)
        {
        }

        CheckOldConfig();

        _serverConfigInitializer.TryCreatStorageOnCurrentServerIfNeed(_serverSettings);
        UpdateServerConfigUpdater();
        RestartTimeSync();
        // Starts ChangeLocation in the background and returns at once; the port update may still
        // be running when the provider is returned below.
        SetTimer();

        _configHashSynchronizer.Start();
        _clientNotifier.NotifyClients();
        _storageLocationSynchronizer.Start();

        return _serverConfigProvider;
    }

    /// <summary>
    /// Does nothing while the storage is inactive or when reading the config throws the corrupted
    /// or inactive exception. Both updaters check and change the same in-memory config object, and
    /// it is saved once if either of them changed it. For example, if only the platform information
    /// is out of date, the assigning-task Update is skipped, the platform Update runs, and a single
    /// SaveConfig call follows.
    /// </summary>
    private void UpdateServerConfigUpdater()
    {
        if (!_myStorageService.ConfigProvider.GetStorageStatus().IsActive)
        {
            return;
        }

        var configProvider = _myStorageService.ConfigProvider;
        CommonConfig config;
        try
        {
            config = configProvider.GetConfig();
        }
        catch (ConfigStorageCorruptedException)
        {
            return;
        }
        catch (ConfigStorageInactiveException)
        {
            return;
        }

        var serverConfigAssigningTaskUpdatersUpdater =
            _serverConfigUpdaterProvider.GetServerConfigAssigningTaskUpdatersUpdater();
        var needToUpdateAssigningTasks = serverConfigAssigningTaskUpdatersUpdater.NeedToUpdate(config);
        if (needToUpdateAssigningTasks)
        {
            serverConfigAssigningTaskUpdatersUpdater.Update(config);
        }

        var serverPlatformInformationUpdater = _serverConfigUpdaterProvider.GetServerPlatformInformationUpdater();
        var needToUpdatePlatformInformation = serverPlatformInformationUpdater.NeedToUpdate(config);
        if (needToUpdatePlatformInformation)
        {
            serverPlatformInformationUpdater.Update(config);
        }

        // Neither updater changed anything, so the write is skipped.
        if (!(needToUpdateAssigningTasks || needToUpdatePlatformInformation))
        {
            return;
        }

        _myStorageService.ConfigWriter.SaveConfig(config);
    }

    /// <summary>
    /// Throws GardalorException until CreateServerConfigProvider has run, because the provider is
    /// only assigned inside InitializeComponents.
    /// </summary>
    IServerConfigProvider IServerConfigHolder.GetConfigProvider()
    {
        if (_serverConfigProvider == null)
        {
            throw new GardalorException("The server configue provider was not created using the Create function before receiving it.");
        }

        return _serverConfigProvider;
    }

    /// <summary>
    /// Only writes a log entry: it checks whether the storage info, storage status and multi-server
    /// config files exist. The paths are relative to the working directory, so the result depends
    /// on where the process runs.
    /// </summary>
    private void InitializeLoggers()
    {
        var appLogger = LoggerFactory.GetLogger("Application");
        var storageInfoFile =
            System.IO.Path.Combine("ServerConfigs", "ServerConfigs", ConfigStoragePaths.StorageInfoFileName);
        var isStorageInfo = System.IO.File.Exists(storageInfoFile);
        var storageStatusFile =
            System.IO.Path.Combine("ServerConfigs", ConfigStoragePaths.ConfigStorageFolderName, ConfigStoragePaths.StorageStatusFileName);
        var hasStorageStatusFile = System.IO.File.Exists(storageStatusFile);
        var storageMultiConfigFile =
            System.IO.Path.Combine("ServerConfigs", ConfigStoragePaths.ConfigStorageFolderName, ConfigStoragePaths.ConfigFileName);
        var hasStorageMultiConfigFile = System.IO.File.Exists(storageMultiConfigFile);
        appLogger.LogInfo($"storage files: " +
                          $"\n\t 1) storage info: ({storageInfoFile}) - {isStorageInfo}" +
                          $"\n\t 2) storage status: ({storageStatusFile}) - {hasStorageStatusFile}" +
                          $"\n\t 3) multi server config: ({storageMultiConfigFile}) - {hasStorageMultiConfigFile}");
    }

    /// <summary>
    /// One ConfigService instance is shared by the synchronizers, the provider, the notifier and
    /// the single-server synchronizer. The Synchronize calls on the hash provider, the
    /// single-server service and the storage service run before the objects that read from them are
    /// built.
    /// </summary>
    private void InitializeComponents()
    {
        var authLogger = _serverProvidingService.AuthLogger;
        var configService = new ConfigService(_serverProvidingService);
        var serverTimeSynchronizer = new ServerTimeSynchronizer(_platformServicesProvider.GetTimeProvider());
        _timeSyncScheduler = new TimeSyncScheduler(serverTimeSynchronizer);
        _serverConnectionTracker = new ServerConnectionTracker();
        _videowallLicenseProtector = new VideowallLicenseProtector(authLogger);
        // The same cache and hash loader go to both SynchronizeConfig and the
        // StorageLocationSynchronizer.
        var timeZoneCache = new TimeZoneCache();
        var singleUserHashLoader = new SingleUserHashLoader(_serversUrlAvailabilityMonitor, timeZoneCache);
        _synchronizedSingleUserConfigHashProvider.Synchronize();
        _serverProvidingService.SynchronizeSingleServer(configService, _timeSyncScheduler);
        _myStorageService.SynchronizeConfig(configService, _serverConnectionTracker, _videowallLicenseProtector,
            authLogger, singleUserHashLoader);
        _serverConfigInitializer = new ServerConfigInitializer(_serverProvidingService, _myStorageService,
            _platformInfoProvider);
        var serverAccessUpdater = new ServerAccessUpdater(_requestProcessorLocator, _authorizator,
            _myStorageService, _serverProvidingService);
        _serverConfigProvider = new ServerConfigProvider(_serverProvidingService.StorageProvider,
            _archiveFramesReceiverFabric, configService, _serverProvidingService.SingleServerConfigReader,
            _myStorageService, serverAccessUpdater);
        var configReloadCoordinator = new ConfigReloadCoordinator(_serverConfigProvider, _coreEventsDistributor);
        _clientNotifier = new ClientNotifier(_serverProvidingService.StorageProvider,
            _serverProvidingService.SingleServerConfigReader, configReloadCoordinator, configService,
            _serverReserving);
        _storageLocationSynchronizer = new StorageLocationSynchronizer(authLogger,
            _serverProvidingService.StorageProvider, singleUserHashLoader, _myStorageService.ConfigProvider);
        var singleServerConfigReader = _serverProvidingService.SingleServerConfigReader;
        var serverId = singleServerConfigReader.TryGetServerId();
        // When the single-server config holds no id yet, the id is taken from the store's own
        // single-server id instead.
        if (Guid.Empty == serverId)
        {
            serverId = _serverProvidingService.SingleServerConfigStore.GetOwnSingleServerId();
        }

        _singleServerConfigSynchronizer = new SingleServerConfigSynchronizer(_serverProvidingService.StorageProvider,
            serverId, _serverConfigProvider, singleServerConfigReader, configService,
            _serverProvidingService.ConfigProviderService);
        // These handlers use _clientNotifier, _serverConfigProvider and _serverConfigInitializer,
        // so they are subscribed only after all three exist.
        _singleServerConfigSynchronizer.NewerSingleServerConfigDetected += OnNewerSingleServerConfigDetected;
        _singleServerConfigSynchronizer.ConfigRefreshed += OnConfigRefreshed;
        var storageProvider = _serverProvidingService.StorageProvider;
        // When the storage info is overwritten, the time-sync handlers are rebound to the new
        // server connection.
        storageProvider.StorageInfoOverwritten += OnServerConnectionChanged;
        _configHashSynchronizer = new ConfigHashSynchronizer(_serverProvidingService, _myStorageService,
            _singleServerConnectedClientsInfoStorage);
        Loggers.ServerLogger.LogInfo($"Plugin configstorage.ServerID = {serverId}, " +
                                  $"serverPort = {_serverSettings.GetServerPort()}, " +
                                  $"sslServerPort = {_serverSettings.GetSslServerPort()}");
    }

    /// <summary>
    /// Clients are notified first, then the provider receives the newer single-server config.
    /// </summary>
    private void OnNewerSingleServerConfigDetected(SingleServerConfig singleServerConfig)
    {
        _clientNotifier.NotifyClients();
        _serverConfigProvider.NotifyAboutSingleServerConfigChanged(singleServerConfig);
    }

    /// <summary>
    /// LongRunning asks the scheduler for a dedicated thread; because ChangeLocation is async void,
    /// the task itself completes at its first await, and the rest continues wherever the awaited
    /// work resumes.
    /// </summary>
    private void SetTimer()
    {
        var timeTask = new Task(ChangeLocation, TaskCreationOptions.LongRunning);
        timeTask.Start();
    }

    /// <summary>
    /// Binds the time-sync handlers to the current server connection, the same work
    /// OnServerConnectionChanged does when the storage info changes later.
    /// </summary>
    private void RestartTimeSync()
    {
        var serverConnection = _serverProvidingService.StorageProvider.GetServerConnection();
        _timeSyncScheduler.SetTimeHandlers(serverConnection);
    }

    /// <summary>
    /// Retries until UpdateServerParameters returns true, with no limit on attempts. Each attempt
    /// reads the server id, the storage info and the connection again, so changes made between
    /// attempts are picked up. The blocking update runs through RunLongRunningTaskAsync, and failed
    /// attempts are 5000 ms apart.
    /// </summary>
    private async Task EditPortInRemoteStorage()
    {
        var isUpdated = false;
        while (!isUpdated)
        {
            var serverId = _serverProvidingService.SingleServerConfigReader.TryGetServerId();
            var storageProvider = _serverProvidingService.StorageProvider;
            var storageInfo = storageProvider.GetStorageInfo();
            // The storage info can be null here; it is only used for logging.
            if (storageInfo != null)
            {
                Loggers.ServerLogger.LogInfo(
                    $"StorageLocation from EditPortInRemoteStorage: . Url: {storageInfo.StorageUrl}, StorageId: {storageInfo.StorageId}");
            }

            var serverConnection = storageProvider.GetServerConnection();
            isUpdated = await Gardalor.Util.TaskUtility.TaskLauncher.RunLongRunningTaskAsync(
                () => UpdateServerParameters(serverConnection, serverId));
            if (!isUpdated)
            {
                await Task.Delay(_noOneConfigStorageBackspace);
            }
        }
    }

    /// <summary>
    /// Returns false when there is no single-server config, when it has no entry for this id (the
    /// null-conditional yields null), or when the time zone id is blank.
    /// </summary>
    private bool IsServerTimeZoneInitialized(Guid serverId)
    {
        var singleServerConfig = _serverProvidingService.SingleServerConfigReader.TryGetSingleServerConfig();
        if (singleServerConfig == null)
        {
            return false;
        }

        return !string.IsNullOrWhiteSpace(singleServerConfig.Config.GetServer(serverId)?.TimeZoneId);
    }

    /// <summary>
    /// The time zone is sent only while it is unset; the settings, platform information and license
    /// parameters are sent on every attempt. A ConfigStorageException is logged and turned into
    /// false so that the caller retries, and the steps that already succeeded are then sent again.
    /// Other exceptions propagate.
    /// </summary>
    private bool UpdateServerParameters(IConfigServerConnection serverConnection, Guid serverId)
    {
        try
        {
            if (!IsServerTimeZoneInitialized(serverId))
            {
                var windowsTimeZone = GetCurrentTimeZone();
                serverConnection.SaveServerUrl(serverId, windowsTimeZone);
            }

            serverConnection.SaveServerSettings(serverId, _serverSettings);
            serverConnection.SendServerPlatformInformation(serverId, _platformInfoProvider.PlatformInformation);
            _serverConfigProvider.SaveLicenseParams(_licenseParametersReader.LicenseParameters);
            return true;
        }
        catch (ConfigStorageException ex)
        {
            Loggers.LogExceptionInfo(ex, "Error trying to update server parameters for ECC.");
            return false;
        }
    }

    /// <summary>
    /// Rebuilds the internal storage URLs with the host from the stored http URL and the current
    /// ports, keeping both external URLs unchanged. For example, if the stored http URL names host
    /// H on an old port, the new http URL is H with GetServerPort() and the https URL is H with
    /// GetSslServerPort().
    /// </summary>
    private void EditPortInLocalStorage()
    {
        var serverId = _serverProvidingService.SingleServerConfigReader.TryGetServerId();
        var storageProvider = _serverProvidingService.StorageProvider;
        var addressInfo = storageProvider.GetStorageInfo();
        var httpUrl = addressInfo.StorageLocation.HttpUrl;
        var httpExternalUrl = addressInfo.StorageLocation.HttpExternalUrl;
        var httpsExternalUrl = addressInfo.StorageLocation.HttpsExternalUrl;
        var host = UrlHelper.GetHostFromUrl(httpUrl);
        var newHttpUrl = INetworkHelper.BuildUrlWithProtocol(
            host, _serverSettings.GetServerPort(), NetworkProtocol.Http);
        var newHttpsUrl = INetworkHelper.BuildUrlWithProtocol(
            host, _serverSettings.GetSslServerPort(), NetworkProtocol.Https);
        var newServerLocation = new ServerLocation(newHttpUrl, newHttpsUrl, httpExternalUrl, httpsExternalUrl);
        var newAddressInfo = new StorageInfo(addressInfo.StorageAuthInfo, newServerLocation,
            addressInfo.StorageId);
        Loggers.ServerLogger.LogInfo("ModifyStorageLocation from EditPortInLocalStorage: " +
                                  newAddressInfo.StorageLocation.HttpUrl);
        // The storage info is replaced with the same auth info and storage id, and only the
        // location changes.
        storageProvider.SetStorageInfo(addressInfo.StorageAuthInfo, newAddressInfo);
        var configWriter = _myStorageService.ConfigWriter;
        configWriter.SaveServerSettings(serverId, _serverSettings);
        configWriter.SaveServerPlatformInformation(serverId, _platformInfoProvider.PlatformInformation);
        _serverConfigProvider.SaveLicenseParams(_licenseParametersReader.LicenseParameters);
        // As in the remote path, the time zone is written only when none is stored yet, so a value
        // that is already set is not overwritten.
        if (!IsServerTimeZoneInitialized(serverId))
        {
            var windowsTimeZone = GetCurrentTimeZone();
            configWriter.UpdateTimeZone(serverId, windowsTimeZone);
        }
    }

    /// <summary>
    /// After a refresh, the storage is created on this server if needed, the license parameters are
    /// saved again and clients are notified.
    /// </summary>
    private void OnConfigRefreshed()
    {
        _serverConfigInitializer.TryCreatStorageOnCurrentServerIfNeed(_serverSettings);
        _serverConfigProvider.SaveLicenseParams(_licenseParametersReader.LicenseParameters);
        _clientNotifier.NotifyClients();
    }

    /// <summary>
    /// Returns when no old config is found. When the legacy server storage info is absent and a
    /// single-server config file already exists, the old files are deleted without an upgrade.
    /// Otherwise the upgrade runs with this server's id and HTTP port, and any exception is only
    /// logged.
    /// </summary>
    private void CheckOldConfig()
    {
        var oldConfig = ServerConfigUpgrader.FindOldConfig();
        if (oldConfig == null)
        {
            return;
        }

        var isSingleServerConfigFile =
            System.IO.File.Exists(System.IO.Path.Combine("ServerConfigs", "ServerConfigs",
                "SingleServerConfig.CmnConf"));
        if (!IDemoLicenseChecker.IsLegacyServerDbStorageInfoExists() &&
            isSingleServerConfigFile)
        {
            // удаляем старый конфиг
            Loggers.ServerLogger.LogInfo("The old config is, but the upgrade will not be, " +
                                      "as there is SingleServerConffile.Delete the old config.");
            ServerConfigUpgrader.DeleteOldConfigFiles();
            return;
        }

        try
        {
            var serverId = _serverProvidingService.SingleServerConfigReader.TryGetServerId();
            var configUpdater = new ServerConfigUpgrader(_serverProvidingService, _myStorageService);
            configUpdater.Upgrade(serverId, oldConfig, _serverSettings.GetServerPort());
        }
        catch (Exception e)
        {
            LoggerFactory.LogExceptionInfo(e, "EXK: Error with an old configuration upgrade.");
            // не останавливаем работу сервера из-за этого, просто пишем в лог
        }
    }

    /// <summary>
    /// Clearing the server list when the storage is not on this server is tried first, and failures
    /// are only logged. After that the license is updated only for an active storage. A corrupted
    /// storage sets the provider status to Error; other exceptions from GetConfig are not caught
    /// here.
    /// </summary>
    private void UpdateVideowallLicenses()
    {
        try
        {
            if (!_serverProvidingService.StorageProvider.IsStorageAvailable())
                _myStorageService.ConfigWriter.ClearServers();
        }
        catch (Exception ex)
        {
            LoggerFactory.LogExceptionInfo(ex, "Could not check whether the current EXC server is and deactivated if necessary");
        }

        var configProvider = _myStorageService.ConfigProvider;
        if (!configProvider.GetStorageStatus().IsActive)
        {
            return; // в неактивном состоянии не меняем конфиг
        }

        try
        {
            var config = configProvider.GetConfig();
            _videowallLicenseProtector.UpdateVideowallLicense(config);
        }
        catch (ConfigStorageCorruptedException e)
        {
            LoggerFactory.LogExceptionInfo(e, "EXC: Error when running configuration storage" +
                                              ".The storage is damaged.");
            _serverConfigProvider.ChangeStatus(AvailabilityStatus.Error);
        }
    }

    private static string GetCurrentTimeZone()
    {
        // Windows zone ids are converted to IANA ids. The region "001" selects the default IANA
        // zone that maps to the Windows zone; a platform whose zone ids are IANA ids already keeps its own.
        string ianaTimeZone;
        return TZConvert.TryWindowsToIana(TimeZoneInfo.Local.Id, "001", out ianaTimeZone) ? ianaTimeZone : TimeZoneInfo.Local.Id;
    }

    /// <summary>
    /// Handler for StorageInfoOverwritten.
    /// </summary>
    private void OnServerConnectionChanged()
    {
        var serverConnection = _serverProvidingService.StorageProvider.GetServerConnection();
        _timeSyncScheduler.SetTimeHandlers(serverConnection);
    }

    /// <summary>
    /// Reads the interval flag before any update: a null config gives null, which counts as not
    /// true, and any exception from reading gives false. It then updates this server's entry in
    /// local storage, or retries against the remote one. A corrupted storage sets the provider
    /// status to Error, and other storage errors are only logged.
    /// </summary>
    private async void ChangeLocation()
    {
        bool? useIncreasedUpdateIntervals;
        try
        {
            useIncreasedUpdateIntervals = _myStorageService.ConfigProvider.GetConfig()?.NeedUseIncreasedUpdateIntervals;
        }
        catch
        {
            useIncreasedUpdateIntervals = false;
        }

        try
        {
            if (_serverProvidingService.StorageProvider.IsStorageAvailable())
            {
                EditPortInLocalStorage();
            }
            else
            {
                await EditPortInRemoteStorage();
            }
        }
        catch (ConfigStorageCorruptedException e)
        {
            LoggerFactory.LogExceptionInfo(e, "EXK: The storage is damaged." +
                                              "Could not actualize the port of the current server in it" +
                                              " And the list is unrealized on the platform of functions.");
            _serverConfigProvider.ChangeStatus(AvailabilityStatus.Error);
        }
        catch (ConfigStorageException ex)
        {
            Loggers.LogExceptionInfo(ex, "Error checking the relevance of the server port" +
                                      " and The list is unrealized on the platform of functions in the EXK.");
        }
        finally
        {
            // Only an explicit true selects 60000 ms. Null (no config) or false gives 5000 ms.
            var delay = useIncreasedUpdateIntervals == true
                ? _noOneConfigStorageBackspaceInSec
                : _noOneConfigStorageBackspace;
            // Runs in finally, so the synchronizer starts even after a failed update; the task is
            // not awaited.
            Task.Run(() => SingleServerConfigSynchronizer.Start(_singleServerConfigSynchronizer, delay));
        }
    }
}
