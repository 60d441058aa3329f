using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;

/// <summary>
/// This server's info from its config and services: id, name, state (Loaded until its services
/// started), version, reserving, licence and device pack.
/// </summary>
internal class ServerInfoDataSource : IServerInfoGetter
{
    private readonly ISingleServerConfigReader _serverConfigReader;
    private readonly IServerStatusService _serverStatusService;
    private readonly IIpDevicePackInfo _ipDevicePackInfo;
    private readonly PlatformServicesProvider _platformServicesProvider;
    private readonly IServerReserving _serverReserving;
    private readonly VideoServerProvider _videoServerProvider;
    private readonly ILicenseParametersReader _licenseParametersReader;

    public ServerInfoDataSource(ISingleServerConfigReader serverConfigReader, IServerStatusService serverStatusService, IIpDevicePackInfo ipDevicePackInfo,
        PlatformServicesProvider platformServicesProvider, IServerReserving serverReserving, VideoServerProvider videoServerProvider,
        ILicenseParametersReader licenseParametersReader)
    {
        _serverConfigReader = serverConfigReader;
        _serverStatusService = serverStatusService;
        _ipDevicePackInfo = ipDevicePackInfo;
        _platformServicesProvider = platformServicesProvider;
        _serverReserving = serverReserving;
        _videoServerProvider = videoServerProvider;
        _licenseParametersReader = licenseParametersReader;
    }

    public ServerInfo GetServerInfo()
    {
        var info = new ServerInfo
        {
            ServerId = _serverConfigReader.TryGetServerId(),
            ServerState = _serverStatusService.IsReady ? GlobalSettings.GetCurrentServerState() : ServerStates.Loaded,
            ServerVersion = typeof(ServerInfoDataSource).Assembly.GetName().Version.ToString(),
            IsReservedModeActivated = _serverReserving.IsReservedModeActived,
            IpDevicePackVersion = _ipDevicePackInfo.Version?.ToString(),
            LicenseParameters = _licenseParametersReader?.LicenseParameters
        };
        CommonConfig config = _serverConfigReader.TryGetSingleServerConfig()?.Config;
        if (config != null)
        {
            info.ServerName = config.GetServer(info.ServerId)?.Name;
            info.ConfigId = config.Id;
            info.ConfigName = config.Name;
        }
        return info;
    }
}
