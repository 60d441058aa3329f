using System;
using Gardalor;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.ConfigProviding;

/// <summary>
/// Starts the server's RTSP server (RtspSessionHost) when the server settings enable it
/// (RtspServerSettings: port, whether MJPEG is sent too), for the channels bound to this server, and
/// stops it with the server. Its clients sign in as the config's users or as the ONVIF account (OnvifAuthorizator).
/// </summary>
public class RtspServerService : IService, IStartable
{
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("RtspServer");
    private readonly ArchiveFramesReceiverFactory _archiveFramesReceiverFactory;
    private readonly FrameDecodingService _frameDecodingService;
    private readonly IAuthorizator _authorizator;
    private readonly IChannelsConfigReader _channelsConfigReader;
    private readonly IServersConfigReader _serversConfigReader;
    private readonly IServerSettingsCache _serverSettingsCache;
    private readonly ILicenseParametersReader _licenseParametersReader;
    private readonly ISingleServerConfigReader _singleServerConfigReader;
    private RtspSessionHost _host;

    public RtspServerService(ArchiveFramesReceiverFactory archiveFramesReceiverFactory, FrameDecodingService frameDecodingService,
        IAuthorizator authorizator, IChannelsConfigReader channelsConfigReader, IServersConfigReader serversConfigReader,
        IServerSettingsCache serverSettingsCache, ILicenseParametersReader licenseParametersReader, ISingleServerConfigReader singleServerConfigReader,
        OnvifServerService onvifServerService)
    {
        _archiveFramesReceiverFactory = archiveFramesReceiverFactory;
        _frameDecodingService = frameDecodingService;
        _authorizator = new OnvifAuthorizator(authorizator, onvifServerService);
        _channelsConfigReader = channelsConfigReader;
        _serversConfigReader = serversConfigReader;
        _serverSettingsCache = serverSettingsCache;
        _licenseParametersReader = licenseParametersReader;
        _singleServerConfigReader = singleServerConfigReader;
    }

    public void Start()
    {
        ServerSettings settings = _serverSettingsCache.GetCachedServerSettings();
        RtspServerSettings rtspSettings = settings.RtspServerSettings;
        if (rtspSettings == null || !rtspSettings.IsEnabled)
        {
            _logger.LogInfo("The RTSP server is off in the server settings");
            return;
        }
        LicParams licence = _licenseParametersReader.LicenseParameters;
        bool isDortevikIntegrationEnabled = settings.IsDortevikIntegrationEnabled && licence != null && licence.DortevikIntegration;
        _host = new RtspSessionHost(_archiveFramesReceiverFactory, _frameDecodingService, _authorizator, _channelsConfigReader,
            rtspSettings.IsMjpegEnabled, _serversConfigReader, isDortevikIntegrationEnabled, _singleServerConfigReader.TryGetServerId(), rtspSettings.Port);
        _host.Start();
    }

    public void Stop()
    {
        _host?.Dispose();
        _host = null;
    }
}
