/*
 * Signs a client in through a cloud account service and assembles the common configuration it will
 * work with. Authenticate fetches the user's connection information, rewrites the credentials for
 * cloud use and stores that information. It then picks a config source: one or more cloud systems,
 * a peer main server, both or neither. Cloud systems are queried in parallel and their configs
 * merged, with plan images loaded afterwards. When both cloud and peer configs are needed, a
 * failure on either side is logged and the other side's config is returned on its own.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Gardalor;
using Gardalor.CloudIntegration;
using Gardalor.CloudIntegration.Common;
using Gardalor.CloudIntegration.DataTransferObjects;
using Gardalor.Config;
using Gardalor.ClientServer;
using Gardalor.Util;
using Gardalor.Util.TaskUtility;
using Localization;

/// <summary>
/// Holds only injected collaborators and keeps no per-call state of its own, so each Authenticate
/// call works only from its arguments and those collaborators.
/// </summary>
internal class CloudConnectionService : CloudServiceBase, IService
{
    #region Private Properties

    private readonly CloudAuthClient _cloudAuthClient;
    private readonly ConfigMerger _configMerger;
    private readonly ConnectionInfoStore _connectionInfoStore;
    private readonly ConfigProviderFactory _configProviderFactory;
    private readonly StatusReporter _statusReporter;
    private readonly PlanImageLoader _planImageLoader;
    private readonly SystemInfoCollector _systemInfoCollector;

    #endregion

    public CloudConnectionService(
        CloudAuthClient cloudAuthClient,
        ConfigMerger configMerger,
        ConnectionInfoStore connectionInfoStore,
        ConfigProviderFactory configProviderFactory,
        StatusReporter statusReporter,
        PlanImageLoader planImageLoader,
        SystemInfoCollector systemInfoCollector
        )
    {
        _cloudAuthClient = cloudAuthClient;
        _configMerger = configMerger;
        _connectionInfoStore = connectionInfoStore;
        _configProviderFactory = configProviderFactory;
        _statusReporter = statusReporter;
        _planImageLoader = planImageLoader;
        _systemInfoCollector = systemInfoCollector;
    }

    public ConfigReceiveResult Authenticate(ClientCredentials credentials)
    {
        // True when the credentials are in program mode; every later branch on flag keys off this
        // one value.
        var flag = credentials.GetAuthenticationMode() == AuthenticationMode.Program;
        if (flag == false)
        {
            // Outside program mode, the status page points at the web login form until the cloud
            // call below fails or is rejected.
            var localLoginFormUrl = ClientSessionState.GetWebLoginForm(credentials.MainServer, credentials.ComputerName, credentials.LocalSystemName());
            _statusReporter.SetCurrentPageUrl(localLoginFormUrl);
        }
        else
        {
            _statusReporter.InitCurrentPageUrl();
        }

        var userConnectionInformationResponse = GetUserConnectionInformation(credentials);
        var isWindowsConnectionAuth = userConnectionInformationResponse.GetStatusCode() == HttpStatusCode.Unauthorized;
        var isRequestFailed = !(userConnectionInformationResponse.GetStatusCode() == HttpStatusCode.OK);
        // Status 460 alone also sets isRequestFailed, so this check must run before the generic
        // failure branches. In program mode a 460 is not treated as a license error and ends in
        // ConnectionInfoException instead.
        var isUnionLicenseError = ((CloudRawResponse)userConnectionInformationResponse).GetStatusCode() == (HttpStatusCode)460 && !flag;

        if (isWindowsConnectionAuth || isRequestFailed || isUnionLicenseError)
        {
            _statusReporter.InitCurrentPageUrl();
        }

        if (isWindowsConnectionAuth)
        {
            throw new ServerNotAuthentificatedException(string.Empty);
        }

        if (isUnionLicenseError)
        {
            throw new LicenseException(Strings.ClientLib.UnionLicenseError);
        }


        // In program mode a failed request throws. In any other mode it quietly returns
        // ConfigReceiveResult.Error.
        if (isRequestFailed && flag)
        {
            throw new ConnectionInfoException("Error during get user connection information. " +
                                                     $"Status code: {userConnectionInformationResponse.GetStatusCode()}");
        }

        if (isRequestFailed)
            return ConfigReceiveResult.Error;

        var cloudUserConnectionInformation = userConnectionInformationResponse.Data;
        if (!flag)
        {
            // Keeps the name the user typed as the display name before UserName is overwritten
            // with the server login below.
            if (string.IsNullOrEmpty(credentials.GetAuthInfo().UserDisplayName))
            {
                credentials.GetAuthInfo().UserDisplayName = credentials.GetAuthInfo().UserName;
            }

            // Outside program mode the cloud-issued server login and password hash replace the
            // typed credentials, so every later config request authenticates with them.
            credentials.GetAuthInfo().UserName = cloudUserConnectionInformation.ServerLogin;
            credentials.GetAuthInfo().Password = cloudUserConnectionInformation.PasswordHash; //see DataTransferObjects.CloudUserConnectionInformation.PasswordHash
        }

        credentials.GetAuthInfo().UserType = UserType.Cloud;
        // After a successful cloud sign-in the selected mode is always switched to program mode,
        // whatever mode the call started in.
        AuthModeSwitcher.SetUserSelectedMode(AuthenticationMode.Program);

        _connectionInfoStore.SaveConnectionInformation(cloudUserConnectionInformation);
        var cloudConfigIntent = GetCloudConfigIntent(cloudUserConnectionInformation);
        switch (cloudConfigIntent)
        {
            case CloudConfigIntent.None:
                return ConfigReceiveResult.NoConfigs;
            case CloudConfigIntent.Cloud:
                return CloudServersCommonConfigReceive(cloudUserConnectionInformation.SystemsInformation, credentials.GetAuthInfo());
            case CloudConfigIntent.Peer:
                return new ConfigReceiveResult(ReceiveCommonConfig(credentials.GetMainServerUrl(), credentials.GetAuthInfo()));
            case CloudConfigIntent.PeerAndCloud:

                return ReceiveCloudAndPeerConfig(credentials, cloudUserConnectionInformation);

            default:
                throw new ArgumentOutOfRangeException($"Not supported intent ${cloudConfigIntent}");
        }
        
    }

    /// <summary>
    /// Maps two facts to an intent: whether any cloud systems are listed and whether peer
    /// main-server information is present. For example, two systems plus peer info gives
    /// PeerAndCloud, and no systems with no peer info gives None.
    /// </summary>
    private CloudConfigIntent GetCloudConfigIntent(CloudUserConnectionInformation userConnectionInformation)
    {
        var hasCloudConfig = userConnectionInformation.SystemsInformation.Any();
        var hasPeerConnectionInformation = userConnectionInformation.MainServerConnectionInformation != null;
        
        if (hasPeerConnectionInformation && hasCloudConfig)
        {
            return CloudConfigIntent.PeerAndCloud;
        }

        if (hasCloudConfig)
        {
            return CloudConfigIntent.Cloud;
        }

        if (hasPeerConnectionInformation)
        {
            return CloudConfigIntent.Peer;
        }

        return CloudConfigIntent.None;
    }

    /// <summary>
    /// Both sources are always attempted, even when the cloud one has already failed. Each Try
    /// method logs and swallows its own exception, so this method returns a result instead of
    /// throwing.
    /// </summary>
    private ConfigReceiveResult ReceiveCloudAndPeerConfig(ClientCredentials credentials, CloudUserConnectionInformation cloudUserConnectionInformation)
    {
        CommonConfig cloudConfig;
        var cloudConfigReceived = TryReceiveCloudCommonConfig(credentials, cloudUserConnectionInformation, out cloudConfig);

        CommonConfig peerCommonConfig;
        var peerCommonConfigReceived = TryReceivePeerCommonConfig(credentials, out peerCommonConfig);

        if (cloudConfigReceived && peerCommonConfigReceived)
        {
            return _configMerger.MergePeerWithCloudConfig(peerCommonConfig, cloudConfig, cloudUserConnectionInformation);
        }

        // With only the cloud config available, the result carries the
        // CloudSpecialProfileAddressUnreachable warning. With only the peer config, it carries no
        // warning.
        if (cloudConfigReceived)
            return new ConfigReceiveResult(cloudConfig, CloudConfigReceivingWarnings.CloudSpecialProfileAddressUnreachable, "");
        if (peerCommonConfigReceived)
            return new ConfigReceiveResult(peerCommonConfig);

        return ConfigReceiveResult.CommonConfigReceivingError;
    }

    private bool TryReceiveCloudCommonConfig(ClientCredentials credentials, CloudUserConnectionInformation cloudUserConnectionInformation, out CommonConfig cloudCommonConfig)
    {
        cloudCommonConfig = null;
        try
        {
            // This can throw ConfigProviderException when no cloud system answered; that and any
            // other exception are logged in the catch below.
            var cloudResponce = CloudServersCommonConfigReceive(cloudUserConnectionInformation.SystemsInformation, credentials.GetAuthInfo());
            cloudCommonConfig = cloudResponce.CommonConfig;
            return true;
        }
        catch (Exception ex)
        {
            ErrorLogger.LogError(ex, "Error on receive cloud CommonConfig");
        }

        return false;
    }

    private bool TryReceivePeerCommonConfig(ClientCredentials credentials, out CommonConfig peerCommonConfig)
    {
        peerCommonConfig = null;
        try
        {
            peerCommonConfig = ReceiveCommonConfig(credentials.GetMainServerUrl(), credentials.GetAuthInfo());
            // Registers the peer config under its own Name, while cloud configs are registered
            // under the system's Name.
            _systemInfoCollector.AddSystemInfo(peerCommonConfig.Name, peerCommonConfig);
            return true;
        }
        catch (Exception ex)
        {
            ErrorLogger.LogError(ex, "Error on receive peer CommonConfig");
        }
        return false;
    }

    private CommonConfig ReceiveCommonConfig(string serverUrl, AuthInfo authInfo)
    {
        // The ServerUrls is built from the URL alone, with no server id, unlike the cloud path.
        var serverUrls = new ServerUrls(serverUrl);
        return _configProviderFactory.CreateSingleUserConfigProvider(serverUrls, authInfo).GetSingleUserConfig(ClientsConfigPriority.Default);
    }

    private ConfigReceiveResult CloudServersCommonConfigReceive(IEnumerable<CloudSystemInfo> cloudSystemsInfo, AuthInfo authInfo)
    {
        // Concurrent bags are used because each task adds to them from its own thread. Enumeration
        // order is not guaranteed, so the list passed to the merge can come out in a different
        // order from one run to the next.
        var cloudServersUrlsAndCommonConfigs = new ConcurrentBag<Tuple<ServerUrls, CommonConfig>>();
        var taskAggregator = new TaskAggregator();
        ServerInfoEx serverInfoEx = null;
        var sameServerIds = new ConcurrentBag<string>();
        foreach (var cloudSystemInfo in cloudSystemsInfo)
        {
            var serverUrl = cloudSystemInfo.ServerUrl;
            taskAggregator.StartNew($"ReceiveCommonConfig from {serverUrl} task", () =>
            {
                try
                {
                    var receivedCommonConfig = ReceiveCommonConfig(serverUrl, authInfo);
                    // An empty ConnectionServerId falls back to the id of the first server in the
                    // received config.
                    var serverId = cloudSystemInfo.ConnectionServerId != Guid.Empty
                        ? cloudSystemInfo.ConnectionServerId
                        : receivedCommonConfig.Servers.First().Id;
                    var cloudCommonConfigNetAddress = new ServerUrls(serverUrl, serverId);
                    var cloudServerUrlAndCommonConfig = new Tuple<ServerUrls, CommonConfig>(cloudCommonConfigNetAddress, receivedCommonConfig);
                    cloudServersUrlsAndCommonConfigs.Add(cloudServerUrlAndCommonConfig);
                    _systemInfoCollector.AddSystemInfo(cloudSystemInfo.Name, receivedCommonConfig);
                }
                catch (ConfigProviderException)
                {
                    sameServerIds.Add(serverUrl);
                }
            });

        }

        // Blocks the calling thread until every per-system task has finished, so the bags are
        // complete before they are read.
        taskAggregator.WhenAll().GetAwaiter().GetResult();

        ClientSessionState.ClientIpAddress = serverInfoEx?.ClientIp;

        CommonConfig cloudCommonConfig;
        var serversUrlsAndCommonConfigs = cloudServersUrlsAndCommonConfigs.ToList();

        // If no system returned a config, the whole cloud receive fails, even when some URLs were
        // recorded in sameServerIds.
        if (!serversUrlsAndCommonConfigs.Any())
        {
            throw new ConfigProviderException(Strings.ConfigStorage.Errors.ErrorGetConfig);
        }

        cloudCommonConfig = _configMerger.MergeCloudConfigs(serversUrlsAndCommonConfigs, authInfo.UserName);


        LoadPlanImages(cloudServersUrlsAndCommonConfigs, cloudCommonConfig, authInfo);
        var cloudConfigReceivingWarnings = CloudConfigReceivingWarnings.None;
        var unreachableServersWarnings = string.Empty;
        // Builds the warning as the localized header followed by one URL per line. For example,
        // two URLs give the header plus two lines.
        if (sameServerIds.Any())
        {
            unreachableServersWarnings = Strings.ClientLib.SameServersDisabled;
            foreach (var serverUrl in sameServerIds)
            {
                unreachableServersWarnings += $"{Environment.NewLine}{serverUrl}";
            }
            cloudConfigReceivingWarnings = CloudConfigReceivingWarnings.SystemsDefeatedBecauseOfServersWithTheSameNameOrId;
        }
        return new ConfigReceiveResult(cloudCommonConfig, cloudConfigReceivingWarnings, unreachableServersWarnings);
    }

    /// <summary>
    /// Images for each server's plans are stored under the merged config's Id. Stale images are
    /// removed only after every server has loaded, checked against the merged plan list, so images
    /// that came from any server are kept.
    /// </summary>
    private void LoadPlanImages(IEnumerable<Tuple<ServerUrls, CommonConfig>> serversUrlsAndCommonConfigs, CommonConfig cloudCommonConfig, AuthInfo authInfo)
    {
        foreach (var serverUrlAndCommonConfig in serversUrlsAndCommonConfigs)
        {
            var serverUrl = serverUrlAndCommonConfig.Item1.LocalUrl;
            var commonConfig = serverUrlAndCommonConfig.Item2;

            _planImageLoader.LoadPlanImages(commonConfig.Plans, cloudCommonConfig.Id, serverUrl, authInfo);
        }
        _planImageLoader.RemoveNonActualPlanImages(cloudCommonConfig.Plans, cloudCommonConfig.Id);
    }

    private CloudResponse<CloudUserConnectionInformation> GetUserConnectionInformation(ClientCredentials p)
    {
        // The typed user name is sent as the account email, and only a normalized hash of the
        // password is sent, never the raw password.
        var credentials = new CloudAccountCredentials()
            {UserEmail = p.GetAuthInfo().UserName, Password = PasswordHasher.CalcHexNormalizedPasswordHash(p.GetAuthInfo())};

        // The async cloud call is run to completion synchronously, so Authenticate blocks the
        // caller until the response arrives.
        return TaskLauncher.RunTaskSynchronously(() => _cloudAuthClient.GetUserConnectionInformation(credentials));
    }
}
