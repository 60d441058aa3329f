/*
 * Builds a diagnostic snapshot of one server: its enabled channels, which of them are broken,
 * general server info and the server id. All the work happens during validation.
 * _ValidateRequestSafe computes the response and stores it in a field, and any exception is
 * returned rather than thrown. ProcessAndGetResult then only returns that field, so validation
 * must run first for the same request. The attribute registers the processor as needing no auth,
 * config or license.
 */
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using System;
using System.Collections.Generic;
using System.Linq;
using ServerStatistic = Gardalor.Monitoring.CameraStatistic;
using Gardalor.Monitoring;
using Gardalor.RealTimeFrameProviding;

namespace MessengerBotIntegration.SmartAssistant.RequestProcessors
{
    [RequestProcessorRegInfo(NeedAuth = false, NeedConfig = false, NeedLicense = false, CanExecuteWhenIncorrectState = false)]
    internal class ServerDiagnosticInfoRequestProcessor :
        SingleObjectRequestProcessor<ServerDiagnosticInfoRequest, ServerInfoResponse>
    {
        private readonly VideoServerProvider _videoServerProvider;
        private readonly ISingleServerConfigReader _singleServerConfigReader;
        private readonly IRtChannelsProvider _rtChannelsProvider;
        private readonly IServerStatusService _serverStatusService;
        private readonly IIpDevicePackInfo _ipDevicePackInfo;
        private readonly PlatformServicesProvider _platformServicesProvider;
        private readonly IServerReserving _serverReserving;
        private readonly ILicenseParametersReader _licenseParametersReader;
        /// <summary>
        /// Written by _ValidateRequestSafe and read by ProcessAndGetResult. It is null until a
        /// validation succeeds.
        /// </summary>
        private ServerInfoResponse _serverDiagnosticInfoResponse;

        public ServerDiagnosticInfoRequestProcessor(
            VideoServerProvider videoServerProvider,
            ISingleServerConfigReader singleServerConfigReader,
            IRtChannelsProvider rtChannelsProvider,
            IServerStatusService serverStatusService,
            IIpDevicePackInfo ipDevicePackInfo,
            PlatformServicesProvider platformServicesProvider, 
            IServerReserving serverReserving,
            ILicenseParametersReader licenseParametersReader)
        {
            _videoServerProvider = videoServerProvider;
            _singleServerConfigReader = singleServerConfigReader;
            _rtChannelsProvider = rtChannelsProvider;
            _serverStatusService = serverStatusService;
            _ipDevicePackInfo = ipDevicePackInfo;
            _platformServicesProvider = platformServicesProvider;
            _serverReserving = serverReserving;
            _licenseParametersReader = licenseParametersReader;
        }

        protected override Exception _ValidateRequestSafe(ServerDiagnosticInfoRequest request)
        {
            try
            {
                // An exception at any of these four steps skips the assignment below, so the field
                // is set only when all of them succeed.
                var channelsConfig = _singleServerConfigReader.TryGetSingleServerConfig().Config.ChannelsConfig;
                var channelsInfo = GetChannelsInfo(channelsConfig);
                var serverInfo = GetServerInfoGetter().GetServerInfo();
                var serverId = _singleServerConfigReader.TryGetServerId();
                _serverDiagnosticInfoResponse = new ServerInfoResponse
                {
                    ChannelsInfo = channelsInfo,
                    ServerInfo = serverInfo,
                    ServerId = serverId
                };
            }
            catch (Exception ex)
            {
                // The exception becomes the validation result instead of propagating. Returning
                // null below means the request is valid.
                return ex;
            }

            return null;
        }

        /// <summary>
        /// Does no work of its own. It depends on _ValidateRequestSafe having already filled the
        /// field.
        /// </summary>
        protected override ServerInfoResponse ProcessAndGetResult(ServerDiagnosticInfoRequest request)
        {
            return _serverDiagnosticInfoResponse;
        }

        /// <summary>
        /// Each call builds a new ServerInfoDataSource from every injected service except the
        /// real-time channels provider, then wraps it in a ServerInfoGetter.
        /// </summary>
        private IServerInfoGetter GetServerInfoGetter()
        {
            var coreServerInfoGetter = new ServerInfoDataSource(
                _singleServerConfigReader, _serverStatusService, _ipDevicePackInfo,
                _platformServicesProvider, _serverReserving, _videoServerProvider, _licenseParametersReader);

            var extendedServerInfoGetter = new ServerInfoGetter(coreServerInfoGetter);
            return extendedServerInfoGetter;
        }

        /// <summary>
        /// Example: 5 channels with 1 disabled. Of the remaining 4, 3 are Connected and 1 is in any
        /// other status. The result is TotalChannelsCount 4, BrokenChannelsCount 1, and that one
        /// camera's name.
        /// </summary>
        private ChannelsInfo GetChannelsInfo(ChannelsConfig channelsConfig)
        {
            var brokenCamerasName = new List<string>();

            // Disabled channels are dropped here, so they count as neither total nor broken.
            var camNotDisabled = channelsConfig.SecChannels
                    .Where(x => !x.IsDisabled)
                    .ToList();

            var camerasStatistic = GetCamerasStatistic(camNotDisabled);

            foreach (var cameraStatistic in camerasStatistic)
            {
                // MobileStarted counts as healthy along with Connected. Any other status marks the
                // channel as broken.
                if (cameraStatistic.ConnectionStatus != CameraStatus.Connected
                    && cameraStatistic.ConnectionStatus != CameraStatus.MobileStarted)
                {
                    brokenCamerasName.Add(cameraStatistic.Name);
                }
            }

            return new ChannelsInfo
            {
                BrokenChannelsCount = brokenCamerasName.Count,
                TotalChannelsCount = camNotDisabled.Count,
                BrokenChannelsName = brokenCamerasName
            };
        }

        /// <summary>
        /// Repeats the disabled check, so disabled channels are skipped even if an unfiltered list
        /// is passed. The result has one statistic per enabled channel, in input order.
        /// </summary>
        private List<ServerStatistic> GetCamerasStatistic(IEnumerable<SecChannel> channels)
        {
            var camerasStatistic = new List<ServerStatistic>();
            // The video server is fetched once and shared by every channel's statistic.
            var videoServer = _videoServerProvider.GetVideoServer();
            foreach (var channel in channels)
            {
                if (!channel.IsDisabled)
                {
                    var statistic = CameraStatisticsFactory.GetCameraStatistic(channel, videoServer, _rtChannelsProvider);
                    camerasStatistic.Add(statistic);
                }
            }

            return camerasStatistic;
        }
    }
}
