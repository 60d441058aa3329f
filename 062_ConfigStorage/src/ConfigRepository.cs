/*
 * Keeps the shared configuration and serves it to readers and writers, with every access gated on
 * a stored active or inactive status. Every read goes through GetConfig, which turns an inactive
 * status or an unreadable store into a specific exception; many methods call it only for that
 * check. Writes go through SaveConfig, which refuses a config whose RevId no longer matches the
 * stored one, then stamps a new revision and refreshes a zipped byte cache. ActivateStorage and
 * CreateSingleConfig rebuild the store from the backup config store, and ClearServers deactivates
 * and wipes it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.Videowall;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.Util;
using ConfigStorage.Common;
using Localization;

/// <summary>
/// Repository of the configuration.
/// Receives, stores, processes and saves the configuration.
/// </summary>
internal class ConfigRepository : IConfigProvider, IConfigWriter
{
    private readonly IConfigStore _configStore;
    private readonly ServerConnectionTracker _connectionTracker;
    private readonly VideowallLicenseProtector _videowallLicenseProtector;
    private readonly ConfigFileStorage _serverCredentialConfigStorage;
    private readonly IMonitoringPusher _monitoringPusher;
    private readonly IAuthLogger _authLogger;
    /// <summary>
    /// Cached zipped form of the current config, filled lazily by GetConfigBytes and replaced
    /// whenever a config is written, so repeated byte requests skip re-serialising. A null value
    /// means it will be rebuilt on the next request.
    /// </summary>
    private byte[] _zippedConfig;

    /// <summary>
    /// Guards changes to the stored active or inactive status, so activation and clearing cannot
    /// interleave.
    /// </summary>
    private readonly object _syncStatus = new object();
    /// <summary>
    /// Serialises the read, compare and write sequence of saves. Monitor locks are reentrant, so
    /// AttachServer and CreateSingleConfig can hold it and still call SaveConfig or GetConfig on
    /// the same thread.
    /// </summary>
    private readonly object _saveConfigLocker = new object();
    private readonly IMcLogger _logger = Loggers.ConfigStorageLogger;

    /// <summary>
    /// Latest remote-client info per server id, added or replaced by On_RemoteClientInfo and read
    /// as a snapshot by GetRemoteClientsInfo; the dictionary itself is the lock object.
    /// </summary>
    private readonly Dictionary<Guid, ServerRemoteClientsInfo> _systemRemoteClientsInfos =
        new Dictionary<Guid, ServerRemoteClientsInfo>();

    #region constructors

    public ConfigRepository(
        ServerConnectionTracker connectionTracker,
        IConfigStore configStore,
        VideowallLicenseProtector videowallLicenseProtector,
        ConfigFileStorage serverCredentialConfigStorage,
        IMonitoringPusher monitoringPusher,
        IAuthLogger authLogger)
    {
        _connectionTracker = connectionTracker;
        _serverCredentialConfigStorage = serverCredentialConfigStorage;
        _authLogger = authLogger;
        _monitoringPusher = monitoringPusher;
        _videowallLicenseProtector = videowallLicenseProtector;
        _configStore = configStore;

        // Startup steps run in this order: scheduled task ids are filled first, then the
        // monitoring cleanup is queued, then the starting state is logged. Each step catches its
        // own errors, so construction never fails because of them.
        SetUniqIdsIntoScheduledTasks();

        CleanupMonitoringServers(authLogger);

        SaveLog();
    }

    /// <summary>
    /// Logs the status and, when active, a summary of the stored config at startup; any failure,
    /// including a corrupted store, is logged only at info level.
    /// </summary>
    private void SaveLog()
    {
        try
        {
            var currentStatus = GetStorageStatus();
            _logger.LogInfo($"current status.IsActive = {currentStatus.IsActive}");

            if (currentStatus.IsActive)
            {
                var logConfig = GetConfig();
                _logger.LogInfo(
                    $"Starting Config EXK: {logConfig.Name}, revId = {logConfig.RevId}, channelsCount = {logConfig.ChannelsConfig.SecChannelsCount}," +
                    $" serversCount = {logConfig.ServersCount}");
            }
        }
        catch (Exception)
        {
            _logger.LogInfo("Could not consider starting information about the current status");
        }
    }

    #endregion

    #region getters

    public VideowallConfig GetVideowallConfig()
    {
        // Called only for its checks: it throws if the store is inactive or unreadable before the
        // license is examined.
        GetConfig();

        if (!_videowallLicenseProtector.IsVideowallLicensed())
            throw new ConfigStorageException("StorageReader: An incorrect video wall license has been detected.");

        var videowallConfig = _serverCredentialConfigStorage.ReadVideowallConfig();
        // A missing video wall config is replaced by an empty static grid with DateTime.MinValue
        // and written back, so later reads find a stored value.
        if (videowallConfig == null)
        {
            videowallConfig = new VideowallConfig(new Dictionary<int, Guid>(), DateTime.MinValue,
                VideowallGridTypes.Static);
            _serverCredentialConfigStorage.WriteVideowallConfig(videowallConfig);
        }

        return videowallConfig;
    }

    public TimedServersConnectionsInfo GetTimedServersConnectionsInfo()
    {
        // Status and readability check only; the returned config is discarded.
        GetConfig();
        return _connectionTracker.CreateTimedServersConnectionsInfo();
    }

    public CommonConfig GetConfig()
    {
        // IsActive reads the status from storage on every call, so a concurrent ClearServers is
        // seen at once.
        if (!IsActive)
            throw new ConfigStorageInactiveException("StorageReader: storage in inactive status on the repository.");

        try
        {
            // Any read failure is collapsed into ConfigStorageCorruptedException, which callers
            // such as ActivateStorage use to decide to rebuild from backup.
            return _serverCredentialConfigStorage.ReadConfig();
        }
        catch (Exception ex)
        {
            LoggerFactory.LogExceptionInfo(ex,
                "EXK: CheckstatusAndReturnConfig.Failed to count the config.We generate ConfigStorageCorruptedException");
            throw new ConfigStorageCorruptedException(
                "StorageReader: Storage in the damaged state on the repository.");
        }
    }

    public byte[] GetConfigBytes()
    {
        if (!IsActive)
            throw new ConfigStorageInactiveException(
                "StorageReader: storage in inactive status on the repository.");

        // Returns the cached bytes once built; the status check above still runs on every call, so
        // an inactive store never serves the cache.
        if (_zippedConfig != null)
            return _zippedConfig;
        CommonConfig config;
        try
        {
            config = _serverCredentialConfigStorage.ReadConfig();
        }
        catch (Exception ex)
        {
            LoggerFactory.LogExceptionInfo(ex,
                "EXK: CheckstatusAndReturnConfig.Failed to count the config.We generate ConfigStorageCorruptedException");
            throw new ConfigStorageCorruptedException(
                "StorageReader: Storage in the damaged state on the repository.");
        }

        _zippedConfig = ConfigUnzipper.GetZippedConfig(config);
        return _zippedConfig;
    }

    public CommonConfig GetConfigForConfigure(AuthInfo authInfo)
    {
        if (!IsActive)
            throw new ConfigStorageInactiveException(
                "StorageReader: storage in inactive status on the repository.");

        CommonConfig fullConfig;
        try
        {
            fullConfig = _serverCredentialConfigStorage.ReadConfig();
        }
        catch (Exception ex)
        {
            LoggerFactory.LogExceptionInfo(ex,
                "EXK: CheckstatusAndReturnConfig.Failed to count the config.We generate ConfigStorageCorruptedException");
            throw new ConfigStorageCorruptedException(
                "StorageReader: Storage in the damaged state on the repository.");
        }

        // Access order: console launch mode and a matching super user get the full config.
        // Otherwise an authorized user is required, and admins also get it in full. All others get
        // a copy cut to their group. The super password comparison is ordinal and case-sensitive.
        if (_authLogger.GetLaunchOptions().IsConsoleMode())
            return fullConfig;
        if (fullConfig.SuperUser == authInfo.UserName && fullConfig.SuperPass.Equals(authInfo.Password, StringComparison.Ordinal))
            return fullConfig;

        var user = fullConfig.GetAuthorizedUser(authInfo);
        if (user == null)
            throw new ServerNotAuthentificatedException("Authorization error.cutconfigforusergroup.");

        if (user.Group.IsAdmin)
            return fullConfig;

        // The restricted copy is built by unzipping the cached bytes, which are filled here from a
        // fresh read if no cache exists yet.
        if (_zippedConfig == null)
            _zippedConfig = ConfigUnzipper.GetZippedConfig(GetConfig());

        return AccessRights.CutConfigForUserGroup(ConfigUnzipper.GetUnzippedConfig(_zippedConfig), user);
    }

    /// <summary>
    /// Reads the status directly without any gate; it may return null, which IsActive treats as
    /// inactive.
    /// </summary>
    public StorageStatus GetStorageStatus()
    {
        return _serverCredentialConfigStorage.ReadStorageStatus();
    }

    public byte[] GetServerConfigBytes(Guid imageId)
    {
        // Only checks status and readability; plan bytes are read by image id from the credential
        // storage.
        GetConfig();

        return _serverCredentialConfigStorage.ReadPlanFile(imageId);
    }

    /// <summary>
    /// After the status check, asks storage which of the given plan ids exist there.
    /// </summary>
    public List<Guid> FilterServerIds(List<Guid> alreadyHaveOldPlans)
    {
        GetConfig();
        return _serverCredentialConfigStorage.GetExistingPlanIds(alreadyHaveOldPlans);
    }

    public CommonConfigInfo GetCommonConfigInfo()
    {
        var config = GetConfig();

        return new CommonConfigInfo(config.RevId, config.PrevRevId, config.TimeStamp);
    }

    /// <summary>
    /// Activation mode status.
    /// </summary>
    public bool IsActive
    {
        get
        {
            // A null status counts as inactive, so a store that never had a status written reports
            // false rather than throwing.
            var status = GetStorageStatus();
            return status != null && status.IsActive;
        }
    }

    public ServerAttachmentStatus GetServerAttachmentStatus(Guid serverId)
    {
        // Records the current UTC time as the server's connection time only when it is attached,
        // so polling from unknown servers leaves the tracker untouched.
        if (IsExistTargetServerInConfig(serverId))
        {
            _connectionTracker.SetServerConnectionTime(serverId, DateTime.UtcNow);
            return ServerAttachmentStatus.Attached;
        }
        return ServerAttachmentStatus.NotAttached;
    }

    public DateTimeLabel GetLastUpdateTimeLabel()
    {
        // Always the current UTC time; nothing is read from storage.
        return new DateTimeLabel(DateTime.UtcNow);
    }

    public SystemRemoteClientsInfo GetRemoteClientsInfo()
    {
        // Copies the values into a new list under the lock, so callers iterate a snapshot that
        // later updates do not change.
        lock (_systemRemoteClientsInfos)
            return new SystemRemoteClientsInfo(
                _systemRemoteClientsInfos.Select(
                    serverRemoteClientsInfo => serverRemoteClientsInfo.Value).ToList());
    }
    #endregion

    /// <summary>
    /// Reads the config before the try, so inactive or corrupted storage propagates without the
    /// extra status check below.
    /// </summary>
    public void DetachServer(Guid serverId)
    {
        var config = GetConfig();
        try
        {
            // This existence check reads the config again from storage; an unknown id returns
            // without saving or touching the tracker.
            if (!IsExistTargetServerInConfig(serverId))
                return;
            _logger.LogInfo($"We delete the server: {serverId}");

            // The server is removed from the servers list, from the monitoring list when one
            // exists, and its channels are removed from access rights, all before one save. The
            // tracker entry is dropped only after the save succeeds.
            config.RemoveServer(config.Servers.First(secServer => secServer.Id == serverId));
            var monitoringInfo = config.MonitoringInfo;
            if (monitoringInfo != null && monitoringInfo.ServerForMonitoring.Contains(serverId))
                monitoringInfo.ServerForMonitoring.Remove(serverId);

            AccessRights.RemoveServersChannelsFromConfig(config, serverId);
            SaveConfig(config);
            _connectionTracker.RemoveServer(serverId);
            _logger.LogInfo($"Removed server: {serverId}");
        }
        catch (Exception ex)
        {
            LoggerFactory.LogExceptionInfo(ex, "Error when working with configuration");
            // The status check may throw its own inactive or corrupted exception; if it passes,
            // the original exception is rethrown, unlike the Save methods below, which swallow it.
            CheckCurrentStatusStorageAndConfig();
            throw;
        }
    }

    /// <summary>Deleting a server from the system is detaching it.</summary>
    public void DeleteServer(Guid serverId)
    {
        DetachServer(serverId);
    }

    public void SaveServerName(Guid serverId, string serverName)
    {
        // Errors propagate here because there is no try block. An unknown server or an unchanged
        // name returns without a save, so no new revision is created.
        var currentConfig = GetConfig();
        var server = currentConfig.GetServer(serverId);
        if (server == null || server.Name == serverName)
            return;
        server.Name = serverName;
        SaveConfig(currentConfig);
    }

    /// <summary>
    /// Only the IP is changed. An unknown server returns silently. Any save failure, including a
    /// RevId mismatch, is logged and swallowed unless the status check throws.
    /// </summary>
    public void SaveServerUrl(Guid serverId, string newIp)
    {
        var currentConfig = GetConfig();

        try
        {
            var server = currentConfig.Servers.FirstOrDefault(secServer => secServer.Id == serverId);
            if (server == null)
                return;
            _logger.LogInfo($"IP server shift: {serverId}, Ip: {newIp}");
            server.ServerNetworkInfo.Ip = newIp;

            SaveConfig(currentConfig);
        }
        catch (Exception ex)
        {
            LoggerFactory.LogExceptionInfo(ex, "Error when working with configuration");
            CheckCurrentStatusStorageAndConfig();
        }
    }

    /// <summary>
    /// Same pattern as SaveServerUrl: the zone id string is stored as given, and errors are
    /// swallowed after the status check.
    /// </summary>
    public void UpdateTimeZone(Guid serverId, string newTimeZone)
    {
        var currentConfig = GetConfig();

        try
        {
            var server = currentConfig.GetServer(serverId);
            if (server == null)
                return;

            _logger.LogInfo($"SHOWER SHOWER SERVICE: {serverId}, Timezone: {newTimeZone}");
            server.TimeZoneId = newTimeZone;

            SaveConfig(currentConfig);
        }
        catch (Exception ex)
        {
            LoggerFactory.LogExceptionInfo(ex, "Error when working with configuration. {BE588BC5-C644-4A3F-8409-23FD5375722D}");
            CheckCurrentStatusStorageAndConfig();
        }
    }

    public void SaveServerSettings(Guid serverId, IServerPorts portsInfo)
    {
        var currentConfig = GetConfig();

        try
        {
            var server = currentConfig.Servers.FirstOrDefault(secServer => secServer.Id == serverId);
            if (server == null)
                return;
            // Saves only when either port differs. For example, stored 80/443 and new 80/8443
            // triggers a save, while 80/443 again returns without one.
            if (server.ServerNetworkInfo.Port == portsInfo.GetHttpPort() &&
                server.ServerNetworkInfo.SslPort == portsInfo.GetHttpsPort())
                return;

            _logger.LogInfo($"Changing server network settings: {serverId}, " +
                    $"http port: {portsInfo.GetHttpPort()}, " +
                    $"HTTPS port: {portsInfo.GetHttpsPort()}");

            server.ServerNetworkInfo.Port = portsInfo.GetHttpPort();
            server.ServerNetworkInfo.SslPort = portsInfo.GetHttpsPort();

            SaveConfig(currentConfig);
        }
        catch (Exception ex)
        {
            LoggerFactory.LogExceptionInfo(ex, "Error when working with configuration");
            CheckCurrentStatusStorageAndConfig();
        }
    }

    public void SaveServerNetworkInfo(Guid changedServerId, ServerNetworkInfo serverNetworkInfo)
    {
        var currentConfig = GetConfig();

        try
        {
            var server = currentConfig.Servers.FirstOrDefault(secServer => secServer.Id == changedServerId);
            if (server == null)
                return;
            // Equality uses ServerNetworkInfo.Equals. When it reports a difference, the whole
            // object is replaced, including the external address and ports.
            if (server.ServerNetworkInfo.Equals(serverNetworkInfo))
                return;

            _logger.LogInfo($"Changing server network settings: {changedServerId}, " +
                    $"IP address: {serverNetworkInfo.Ip}, " +
                    $"http port: {serverNetworkInfo.Port}, " +
                    $"HTTPS port: {serverNetworkInfo.SslPort}" +
                    $"external IP address: {serverNetworkInfo.ExternalIp}, " +
                    $"external http port: {serverNetworkInfo.ExternalPort}, " +
                    $"external HTTPS port: {serverNetworkInfo.ExternalSslPort}");

            server.ServerNetworkInfo = serverNetworkInfo;

            SaveConfig(currentConfig);
        }
        catch (Exception ex)
        {
            LoggerFactory.LogExceptionInfo(ex, "Error when Working with Configuration.Failed to save the address (a) of the server");
            CheckCurrentStatusStorageAndConfig();
        }
    }

    public void SaveServerPlatformInformation(Guid changedServerId, PlatformInformation platformInformation)
    {
        var currentConfig = GetConfig();

        try
        {
            var server = currentConfig.GetServer(changedServerId);
            if (server == null)
                return;
            // An unchanged platform record returns without a save, so repeated reports from a
            // server do not create new revisions.
            if (server.PlatformInformation.Equals(platformInformation))
                return;

            server.PlatformInformation = platformInformation;
            SaveConfig(currentConfig);
        }
        catch (Exception ex)
        {
            LoggerFactory.LogExceptionInfo(ex, "Error on save platform information");
            CheckCurrentStatusStorageAndConfig();
        }
    }

    /// <summary>
    /// Integrity fixing runs before the lock, on the caller's object, so it applies even if the
    /// save is then refused.
    /// </summary>
    public void SaveConfig(CommonConfig newConfig)
    {
        newConfig.CheckConfigIntegrityAndFixIfCan();

        lock (_saveConfigLocker)
        {
            // Reread under the lock so the RevId comparison and the write form one atomic step
            // relative to other saves in this process.
            var currentConfig = GetConfig();

            _logger.LogInfo(
                $"A new config has come to save: {newConfig.Name}, revId = {newConfig.RevId}, channelsCount = {newConfig.ChannelsConfig.SecChannelsCount}," +
                $" serversCount = {newConfig.ServersCount}." +
                $"Old config: {currentConfig.Name}, revId = {currentConfig.RevId}, channelsCount = {currentConfig.ChannelsConfig.SecChannelsCount}," +
                $" serversCount = {currentConfig.ServersCount}");

            // Checking fresh relevance - it is checked based on revid.
            if (newConfig.RevId != currentConfig.RevId)
                throw new ConfigStorageConfigurationSaveException(
                    Strings.ConfigStorage.Errors.ConfigurationSyncronizationError);
            // If the application is already activated, you must check that users and groups have not changed
            if (IDemoLicenseChecker.IsProtectionActivated() &&
                AccessRights.AreUsersAndGroupsDifferent(newConfig, currentConfig))
                throw new ConfigStorageDemoSaveException(
                    Strings.ConfigStorage.Errors.ErrorDemoChangedUsers);

            // After the checks pass, the config is repaired and its channel bindings checked. The
            // old RevId then becomes PrevRevId, and a fresh Guid and UTC timestamp are stamped.
            // The cache is rebuilt before the write.
            AccessRights.RepairConfig(newConfig, false);
            newConfig.CheckChannelBindingsInConfig();

            newConfig.PrevRevId = newConfig.RevId;
            newConfig.RevId = Guid.NewGuid();
            newConfig.TimeStamp = DateTime.UtcNow;

            _zippedConfig = ConfigUnzipper.GetZippedConfig(newConfig);

            _serverCredentialConfigStorage.WriteConfig(newConfig);
        }
        //Отправка информации для мониторинга происходит в отдельной таске
        Gardalor.Util.TaskUtility.TaskLauncher.LaunchTask(() => _monitoringPusher.TryPushMonitoringInfoAsync(newConfig),
            "Exception during task execution");
    }

    public void SaveServerConfigBytes(byte[] image, Guid imageId)
    {
        _logger.LogInfo($"The preservation of the plan is initiated: {imageId}");
        // Logging happens before the status check, so an attempt on an inactive store is still
        // logged. CreateSingleConfig relies on this path, and it needs the status already set to
        // active.
        GetConfig();

        _serverCredentialConfigStorage.SavePlan(imageId.ToString(), image);
    }

    public void SaveVideowallConfig(VideowallConfig videowallConfig)
    {
        // A null config is ignored before any status or license check.
        if (videowallConfig == null) return;

        _logger.LogInfo($"It is initiated to save the configuration of video walls: {videowallConfig.VideowallGridType}");
        GetConfig();
        if (!_videowallLicenseProtector.IsVideowallLicensed())
            throw new ConfigStorageException("StorageWriter: An incorrect video wall license has been detected.");
        _serverCredentialConfigStorage.WriteVideowallConfig(videowallConfig);
    }

    public void SaveServerHostName(string ipAddress, Guid serverId)
    {
        // Takes the client info registered for this IP out of the lookup; no entry means nothing
        // is recorded for the server.
        var remoteClientInfo = IRemoteClientLookup.RemoveRemoteClientInfoType<ServerRemoteClientsInfo>(ipAddress);
        if (remoteClientInfo == null)
            return;

        On_RemoteClientInfo(serverId, remoteClientInfo);
    }

    private void On_RemoteClientInfo(Guid serverId, ServerRemoteClientsInfo serverRemoteClientsInfo)
    {
        lock (_systemRemoteClientsInfos)
        {
            // Adds or overwrites, so each server keeps only its most recent info.
            if (!_systemRemoteClientsInfos.ContainsKey(serverId))
                _systemRemoteClientsInfos.Add(serverId, serverRemoteClientsInfo);
            else
                _systemRemoteClientsInfos[serverId] = serverRemoteClientsInfo;
        }
    }

    public void AttachServer(AuthInfo authInfo, string newPassword)
    {
        // Holds the save lock across the read and SaveConfig, so no other save can change the
        // RevId in between; the nested lock in SaveConfig is taken again by the same thread.
        lock (_saveConfigLocker)
        {
            var config = GetConfig();

            var user = config.GetUserByName(authInfo.UserName);
            // The old password is verified by comparing its hash with the stored one. A user name
            // not found in the config makes user null, and this line then throws.
            if (user.PassHash != MD5Helper.MD5HashWithCheckEmpty(authInfo.Password))
                throw new ConfigStorageException("Invalid old password");
            user.ApplyPassword(newPassword);
            SaveConfig(config);
        }
    }

    public void SaveServerLicense(LicParams newLicParams, Guid serverId)
    {
        // Measures how long the lock took to acquire and how long the read took, for debug logging
        // only.
        var sw = Stopwatch.StartNew();
        lock (_saveConfigLocker)
        {
            sw.Stop();
            var ms = sw.ElapsedMilliseconds;

            _logger.LogDebug($"SaveServerLicense, _saveConfigLocker, time for lock: {ms} ms");

            sw = Stopwatch.StartNew();
            var config = GetConfig();

            sw.Stop();
            ms = sw.ElapsedMilliseconds;
            _logger.LogDebug($"SaveServerLicense, GetDeepCopy for CommonConfig, time: {ms} ms");

            // Starts as true, so when no server matches the id, the config is still rewritten with
            // a new RevId.
            var licParamsChanged = true;

            foreach (var server in config.Servers)
            {
                if (server.Id == serverId)
                {
                    licParamsChanged = IsLicenseParamsChanged(newLicParams, server.LicParams);
                    if (licParamsChanged)
                        server.LicParams = newLicParams;
                }
            }

            // The video wall license is refreshed from the config on every call, even when the
            // parameters are unchanged and nothing is written.
            _videowallLicenseProtector.UpdateVideowallLicense(config);

            if (!licParamsChanged)
            {
                _logger.LogInfo($"server {serverId}, license params not changed. return;");
                return;
            }

            try
            {
                // Bypasses SaveConfig. Only RevId changes here, with no PrevRevId, timestamp,
                // repair or monitoring push, but clients holding the old RevId will still be
                // rejected by their next SaveConfig.
                config.RevId = Guid.NewGuid();
                _zippedConfig = ConfigUnzipper.GetZippedConfig(config);

                _serverCredentialConfigStorage.WriteConfig(config);
            }
            catch (Exception ex)
            {
                LoggerFactory.LogExceptionInfo(ex, "Error when working with configuration");
                CheckCurrentStatusStorageAndConfig();
            }
        }
    }

    /// <summary>
    /// Throws if the store became inactive. Otherwise it reloads storage's config cache after a
    /// failed write, and reports the store as corrupted if that reload fails.
    /// </summary>
    private void CheckCurrentStatusStorageAndConfig()
    {
        if (!IsActive)
            throw new ConfigStorageInactiveException(
                "StorageReader: storage in inactive status on the repository.");
        try
        {
            _serverCredentialConfigStorage.RefreshConfigCache();
        }
        catch (Exception ex)
        {
            LoggerFactory.LogExceptionInfo(ex,
                "EXK: CheckstatusAndReturnConfig.Failed to count the config.We generate ConfigStorageCorruptedException");
            throw new ConfigStorageCorruptedException(
                "StorageReader: Storage in the damaged state on the repository.");
        }
    }

    /// <summary>
    /// Gives every scheduled task that has an empty id a new unique one, logging each under a
    /// logger named after its channel. The config is saved once only if anything changed. The RevId
    /// matches because the config was just read.
    /// </summary>
    private void SetUniqIdsIntoScheduledTasks()
    {
        try
        {
            if (IsActive)
            {
                var config = GetConfig();
                var channels = config.ChannelsConfig.SecChannels;
                bool hasChanges = false;
                foreach (var channel in channels)
                {
                    foreach (var task in channel.SheduledTasksList)
                    {
                        if (task.Id == Guid.Empty)
                        {
                            hasChanges = true;
                            var taskWriter = "Schedule_" + channel.Name;
                            task.SetUniqId();
                            LoggerFactory.GetLogger(taskWriter).LogInfo($"Exhibit a unique ID in the problem {task.TaskName} (id = {task.Id})");
                        }
                    }
                }
                if (hasChanges)
                    SaveConfig(config);
            }
        }
        catch (Exception ex)
        {
            Loggers.LogExceptionInfo(ex, "Could not update the ID in scheduled tasks");
        }
    }

    /// <summary>
    /// Does nothing when the store is inactive, the launch is in safe mode, or monitoring is off.
    /// The try here only covers scheduling, so failures inside the background task are not caught
    /// by it.
    /// </summary>
    private void CleanupMonitoringServers(IAuthLogger authLogger)
    {
        try
        {
            if (!IsActive)
                return;

            if (authLogger.GetLaunchOptions().IsSafeMode())
                return;

            var config = GetConfig();
            if (!config.MonitoringInfo.MonitoringIsEnabled)
                return;
            // Runs in the background on the config read at startup. It removes the ids reported as
            // deleted and saves only when there are any. The save is refused if another save
            // changed the RevId first.
            Task.Run(() =>
                     {
                         var servers = config.GetDeletedServersFromMonitoring();
                         if (servers == null || servers.Count == 0)
                             return;

                         foreach (var serverId in servers)
                             config.MonitoringInfo.ServerForMonitoring.Remove(serverId);

                         SaveConfig(config);
                     });
        }
        catch (Exception)
        {
            // Ignore any exceptions
        }
    }

    /// <summary>
    /// Both null means no change. A missing current value with a new one means a change. Otherwise
    /// the comparison is delegated to the current parameters, which also covers a null new value.
    /// </summary>
    private bool IsLicenseParamsChanged(LicParams newLicParams, LicParams currentLicParams)
    {
        if (currentLicParams == null && newLicParams == null)
            return false;
        if (currentLicParams == null)
            return true;

        return currentLicParams.IsLicenseParamsChanged(newLicParams);
    }

    public void AttachSystemAndSaveConfig(CommonConfig attachableConfig, User executingUser)
    {
        if (attachableConfig == null)
            throw new ConfigStorageException("Zero config is served in attachsystemandsaveconfig on the repository.");
        var config = GetConfig();

        // The non-short-circuit & evaluates both sides. Only junior admins are blocked from
        // attaching a server that already exists; other groups proceed and the merger handles the
        // overlap.
        var alreadyAttachedServer = attachableConfig.Servers.Any((attachableServer) => config.HasServer(attachableServer.Id));

        if (alreadyAttachedServer & executingUser.Group.IsJuniorAdmin)
            throw new ConfigStorageServerAlreadyExistsException(
                $"{this}: this server already exists in system.");

        _logger.LogInfo($"Attach the config in the system, the number of servers: {attachableConfig.ServersCount}.");

        try
        {
            // Merge order is servers and channels, then plans, archive mark categories, plugin
            // settings, maps and map switchers. A failure partway leaves the earlier merges
            // applied. If the status check does not throw, the partially merged config is still
            // checked and saved.
            IConfigMerger.MergeServersAndChannels(config, attachableConfig, executingUser);
            IConfigMerger.MergePlans(config, attachableConfig);
            IConfigMerger.MergeArchiveMarkCategories(config, attachableConfig);
            IConfigMerger.MergePluginSettings(config, attachableConfig);
            IConfigMerger.MergeSecMaps(config, attachableConfig);
            IConfigMerger.MergeSecMapSwitchers(config, attachableConfig);
        }
        catch (Exception ex)
        {
            LoggerFactory.LogExceptionInfo(ex, "Error when working with configuration");
            CheckCurrentStatusStorageAndConfig();
        }

        config.CheckChannelBindingsInConfig();

        SaveConfig(config);
    }

    /// <summary>
    /// The status is written as inactive under the status lock first, so readers get
    /// ConfigStorageInactiveException instead of reading a half-deleted store. Deletion then runs
    /// outside that lock.
    /// </summary>
    public void ClearServers()
    {
        lock (_syncStatus)
        {
            _logger.LogInfo("Deactivable EHK.");

            _serverCredentialConfigStorage.WriteStorageStatus(StorageStatus.NonActive);
        }
        _serverCredentialConfigStorage.DeleteAllStorage();
    }

    public void ActivateStorage(Guid serverId)
    {
        lock (_syncStatus)
        {
            // Unlike IsActive, this dereferences the status directly, so a null status throws
            // here.
            var currentStatus = _serverCredentialConfigStorage.ReadStorageStatus();
            _logger.LogInfo($"ActivateStorage. currentStatus.IsActive = {currentStatus.IsActive}");

            if (currentStatus.IsActive)
            {
                try
                {
                    var config = GetConfig();

                    // The stored config is kept only if it contains the requesting server.
                    // Otherwise, or if the stored config is unreadable, a new one is built from
                    // the backup. Other exceptions from GetConfig propagate.
                    var backupConfigNotSuitable = config.Servers.All((server) => server.Id != serverId);

                    if (backupConfigNotSuitable)
                    {
                        _logger.LogInfo($"A request to activate the EXC, but there is no server in the repository with such ID: {serverId}.Create a new config based on single-member backup.");
                        CreateSingleConfig();
                    }
                    return;
                }
                catch (ConfigStorageCorruptedException cscex)
                {
                    LoggerFactory.LogExceptionInfo(cscex,
                        "EXK: Error when receiving a configuration on an already active storage.");
                    CreateSingleConfig();
                    return;
                }
            }

            _logger.LogInfo("Activate the ECC.");

            // The status must be active before CreateSingleConfig runs, because
            // SavePlansFromBackup saves through SaveServerConfigBytes, which calls GetConfig and
            // would throw on an inactive store.
            _serverCredentialConfigStorage.WriteStorageStatus(StorageStatus.Active);

            CreateSingleConfig();
        }
        // Reached only on the path that switched the status to active; the early returns above
        // leave the cache as CreateSingleConfig or earlier writes set it.
        _zippedConfig = null;
    }

    /// <summary>
    /// Builds the stored config from the backup source. It repairs it with the second argument
    /// true, gives it a fresh RevId, caches and writes it, copies plans and, unless headless, the
    /// video wall config. It then clears all tracked connections.
    /// </summary>
    private void CreateSingleConfig()
    {
        try
        {
            lock (_saveConfigLocker)
            {
                var configSingle = _configStore.GetConfig();
                _logger.LogInfo($"Create a new EXK config: {configSingle.Name}, channelsCount = {configSingle.ChannelsConfig.SecChannelsCount}, serversCount = {configSingle.ServersCount}");

                AccessRights.RepairConfig(configSingle, true);
                configSingle.RevId = Guid.NewGuid();

                _zippedConfig = ConfigUnzipper.GetZippedConfig(configSingle);

                _serverCredentialConfigStorage.WriteConfig(configSingle);

                SavePlansFromBackup(configSingle);

                if (_authLogger.GetLaunchOptions().IsHeadlessMode() == false)
                    SaveVideowallConfigFromBackup();

                _connectionTracker.ClearAll();
            }
        }
        catch (Exception ex)
        {
            LoggerFactory.LogExceptionInfo(ex, "EXK: Error when creating a storage");
            // Any failure reverts the status to inactive, re-entering the status lock if
            // ActivateStorage already holds it, and is rethrown as a creation exception with the
            // cause attached.
            lock (_syncStatus)
                _serverCredentialConfigStorage.WriteStorageStatus(StorageStatus.NonActive);

            throw new ConfigStorageCreationException("Could not create a storage configuration storage.", ex);
        }
    }

    private void SaveVideowallConfigFromBackup()
    {
        try
        {
            // A backup without a video wall config leaves the stored one unchanged. Errors are
            // logged but never stop activation.
            var videowallConfig = _configStore.GetVideowallConfig();
            if (videowallConfig != null)
                _serverCredentialConfigStorage.WriteVideowallConfig(videowallConfig);
        }
        catch (Exception ex)
        {
            if (_authLogger.GetLaunchOptions().IsHeadlessMode() == false)
                Loggers.LogExceptionInfo(ex, "Savevideowallconfigfrombackup.Error while maintaining video wall");
            else
                Loggers.ServerLogger.LogDebug(ex + "Savevideowallconfigfrombackup.Error while maintaining video wall");
        }
    }

    private void SavePlansFromBackup(CommonConfig config)
    {
        var plans = config.Plans;
        if (plans == null) return;

        // Each plan is copied independently. A missing plan is turned into an exception so it is
        // logged the same way as a read failure, and the loop continues with the next plan.
        foreach (var configPlan in plans)
        {
            try
            {
                var plan = _configStore.GetServerConfigBytes(configPlan.ImageId);
                if (plan != null)
                    SaveServerConfigBytes(plan, configPlan.ImageId);
                else
                    throw new Exception("SavePlansfromBackup plan = null");
            }
            catch (Exception ex)
            {
                Loggers.LogExceptionInfo(ex, $"SaveplansFromBackup.Error while maintaining a plan: {configPlan.ImageId}");
            }
        }
    }

    /// <summary>
    /// Reads the config from storage on each call, so it throws like GetConfig when the store is
    /// inactive or unreadable.
    /// </summary>
    private bool IsExistTargetServerInConfig(Guid serverId)
    {
        var secServers = GetConfig().Servers;
        return secServers.Any(secServer => secServer.Id == serverId);
    }
}
