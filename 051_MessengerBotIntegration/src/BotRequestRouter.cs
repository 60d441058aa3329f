/*
 * Maps a bot request type name to a new handler instance. Services are injected once and kept in
 * fields, and each call to CreateMessengerRequestSender combines them with the per-call bot
 * client. Real-time and archive frame requests get the same config readers and decoding frame
 * provider. Server info requests get a ServerInfoGetter built over status, reservation, video
 * server and license services, plus the real-time channel provider. An unknown name is logged and
 * then rejected with an exception.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.RealTimeFrameProviding;

[SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP2101:MethodMustNotContainMoreLinesThan",
    Justification = "")]
internal class BotRequestRouter:IService,
    IMessengerRequestHandlerFactory {
    private readonly ICommonConfigReader _commonConfigReader;
    private readonly ISingleServerConfigReader _singleServerConfigReader;
    /// <summary>
    /// Channel provider used only by the server info handler to build per-camera statistics.
    /// </summary>
    private readonly IRtChannelsProvider _realTimeChannelsProvider;
    /// <summary>
    /// A second single-server config reader, passed only to ServerInfoDataSource. The frame and
    /// server info handlers receive _singleServerConfigReader instead.
    /// </summary>
    private readonly ISingleServerConfigReader _serverConfigReader;
    private readonly IServerStatusService _serverStatusService;
    private readonly IIpDevicePackInfo _ipDevicePackInfo;
    private readonly PlatformServicesProvider _platformServicesProvider;
    private readonly IServerReserving _serverReserving;
    private readonly VideoServerProvider _videoServerProvider;
    private readonly IDecodingFrameProvider _decodingFrameProvider;
    /// <summary>
    /// Forwarded only to ServerInfoDataSource for server info requests.
    /// </summary>
    private readonly ILicenseParametersReader _licenseParametersReader;

    public BotRequestRouter(ICommonConfigReader commonConfigReader,
        ISingleServerConfigReader singleServerConfigReader,
        IRtChannelsProvider realTimeChannelsProvider,
        ISingleServerConfigReader serverConfigReader,
        IServerStatusService serverStatusService,
        IIpDevicePackInfo ipDevicePackInfo,
        PlatformServicesProvider platformServicesProvider,
        IServerReserving serverReserving,
        VideoServerProvider videoServerProvider,
        IDecodingFrameProvider decodingFrameProvider,
        ILicenseParametersReader licenseParametersReader,
        ProductTypeServicesProvider productTypeServicesProvider) {
        // Checking the dependencies here means a null service makes building the router fail,
        // rather than failing later when a request first needs that service.
        if (commonConfigReader == null) throw new ArgumentNullException("commonConfigReader");
        if (singleServerConfigReader == null) throw new ArgumentNullException("singleServerConfigReader");
        if (realTimeChannelsProvider == null) throw new ArgumentNullException("realTimeChannelsProvider");
        if (serverConfigReader == null) throw new ArgumentNullException("serverConfigReader");
        if (serverStatusService == null) throw new ArgumentNullException("serverStatusService");
        if (ipDevicePackInfo == null) throw new ArgumentNullException("ipDevicePackInfo");
        if (platformServicesProvider == null) throw new ArgumentNullException("platformServicesProvider");
        if (serverReserving == null) throw new ArgumentNullException("serverReserving");
        if (videoServerProvider == null) throw new ArgumentNullException("videoServerProvider");
        if (decodingFrameProvider == null) throw new ArgumentNullException("decodingFrameProvider");

        _commonConfigReader = commonConfigReader;
        _singleServerConfigReader = singleServerConfigReader;
        _realTimeChannelsProvider = realTimeChannelsProvider;
        _serverConfigReader = serverConfigReader;
        _serverStatusService = serverStatusService;
        _ipDevicePackInfo = ipDevicePackInfo;
        _platformServicesProvider = platformServicesProvider;
        _serverReserving = serverReserving;
        _videoServerProvider = videoServerProvider;
        _decodingFrameProvider = decodingFrameProvider;
        _licenseParametersReader = licenseParametersReader;
    }

    /// <summary>
    /// Creates a handler for the given request type
    /// </summary>
    public IMessengerRequestHandler CreateMessengerRequestSender(
        string requestType,
        IMessengerBotClient botServiceConnection) {
        if (requestType == null) {
            throw new ArgumentNullException("requestType");
        }
        // The name is lower-cased with the invariant culture before matching. For example, an
        // upper-case type string matches a case label only when that constant is itself lower
        // case.
        switch (requestType.ToLowerInvariant()) {
            case RequestNames.RealTimeFrameRequestType:
                // Each call returns a fresh handler. Only botServiceConnection differs between
                // calls, while the config readers and frame provider are the shared instances.
                return new RealTimeFrameRequestHandler(
                        _commonConfigReader,
                        _singleServerConfigReader,
                        botServiceConnection,
                        _decodingFrameProvider);
            case RequestNames.ArchiveFrameRequestType:
                return new ArchiveFrameRequestHandler(
                        _commonConfigReader,
                        _singleServerConfigReader,
                        botServiceConnection,
                        _decodingFrameProvider);
            case RequestNames.ServerInfoRequestType:
                // A new data source and getter are built for every server info request, so nothing
                // is cached between requests.
                ServerInfoGetter serverInfoGetter = new ServerInfoGetter(new ServerInfoDataSource(
                    _serverConfigReader,
                    _serverStatusService,
                    _ipDevicePackInfo,
                    _platformServicesProvider,
                    _serverReserving,
                    _videoServerProvider,
                    _licenseParametersReader));
                // Here _singleServerConfigReader is passed, while the data source above was given
                // _serverConfigReader.
                return new ServerInfoRequestHandler(
                    _singleServerConfigReader,
                    serverInfoGetter,
                    _realTimeChannelsProvider,
                    botServiceConnection,
                    _videoServerProvider);
            default:
                // The unknown name is written to the MessengerBotService log before the exception
                // is thrown, so it is recorded in the log as well as in the exception.
                LoggerFactory
                    .GetLogger("MessengerBotService")
                    .LogError("Unknown request type " + requestType);
                throw new ArgumentOutOfRangeException("Unknown request type " + requestType);
        }
    }
}
