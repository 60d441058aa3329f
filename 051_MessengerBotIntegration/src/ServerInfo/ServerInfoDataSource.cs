using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;

/// <summary>
/// This server's info as the server fills it for its clients (010's <see cref="ServerInfoFiller"/>).
/// </summary>
internal class ServerInfoDataSource : ServerInfoFiller, IServerInfoGetter
{
    public ServerInfoDataSource(ISingleServerConfigReader serverConfigReader, IServerStatusService serverStatusService, IIpDevicePackInfo ipDevicePackInfo,
        PlatformServicesProvider platformServicesProvider, IServerReserving serverReserving, VideoServerProvider videoServerProvider,
        ILicenseParametersReader licenseParametersReader)
        : base(serverConfigReader, serverStatusService, ipDevicePackInfo, platformServicesProvider, serverReserving, videoServerProvider, licenseParametersReader)
    {
    }

    public ServerInfo GetServerInfo()
    {
        var info = new ServerInfoEx();
        FillServerInfo(info);
        return info;
    }
}
