/*
 * Answers a server info request with the server's general info plus a summary of channel health.
 * It reads the server config and id, takes that server's channels, and keeps only the enabled
 * ones. It builds a camera statistic for each enabled channel and records the names of those not
 * in a connected state. The resulting ServerInfoResponse carries the request id and is sent
 * through the bot client given at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using Gardalor.Monitoring;
using Gardalor.RealTimeFrameProviding;
using CameraStatistic = Gardalor.Monitoring.CameraStatistic;

internal class ServerInfoRequestHandler :
    IMessengerRequestHandler {
    private readonly ISingleServerConfigReader _singleServerConfigReader;
    private readonly IRtChannelsProvider _rtChannelsProvider;
    private readonly IMessengerBotClient _botServiceConnection;
    private readonly ServerInfoGetter _serverInfoGetter;
    private readonly VideoServerProvider _videoServerProvider;

    internal ServerInfoRequestHandler(
        ISingleServerConfigReader singleServerConfigReader,
        ServerInfoGetter serverInfoGetter,
        IRtChannelsProvider rtChannelsProvider,
        IMessengerBotClient botServiceConnection,
        VideoServerProvider videoServerProvider)
    {
        _singleServerConfigReader = singleServerConfigReader;
        _rtChannelsProvider = rtChannelsProvider;
        _botServiceConnection = botServiceConnection;
        _videoServerProvider = videoServerProvider;
        _serverInfoGetter = serverInfoGetter;
    }

    /// <summary>
    /// Only the RequestId of the incoming request is used; it ties the response back to this
    /// request.
    /// </summary>
    public async Task SendMessengerRequestAsync(MessengerRequest messengerRequest) {
        await SendServerInfoAsync(messengerRequest.RequestId);
    }

    private async Task SendServerInfoAsync(Guid requestId) {
        var serverConfig = _singleServerConfigReader.TryGetSingleServerConfig();
        var serverId = _singleServerConfigReader.TryGetServerId();

        var allServerChannel = serverConfig.Config.GetServerChannels(serverId);

        var serverInfo = _serverInfoGetter.GetServerInfo();

        var channelsNameErrors = new List<string>();
        // Disabled channels count neither as total nor as broken; for example, 10 server channels
        // with 2 disabled give TotalChannelsCount 8.
        var enabledChannels = allServerChannel.Where(x => !x.IsDisabled).ToList();
        foreach (var channelStatistic in GetCamerasStatistic(enabledChannels)) {
            // Connected and ConnectedWithError both count as working, and any other status adds
            // the channel name. For example, if 3 of 8 enabled channels have another status, the
            // result is 3 broken of 8.
            if (channelStatistic.ConnectionStatus == CameraStatus.Connected 
                || channelStatistic.ConnectionStatus == CameraStatus.ConnectedWithError) {
                continue;
            }
            channelsNameErrors.Add(channelStatistic.Name);
        }
        
        // BrokenChannelsCount always equals the number of names in BrokenChannelsName, since both
        // come from the same list.
        var response = new ServerInfoResponse() {
            ChannelsInfo = new ChannelsInfo() {
                BrokenChannelsCount = channelsNameErrors.Count,
                TotalChannelsCount = enabledChannels.Count,
                BrokenChannelsName = channelsNameErrors
            },
            ServerInfo = serverInfo,
            ServerId = serverId,
            RequestId = requestId
        };

        await _botServiceConnection.HandleServerInfoAsync(response);
    }

    private List<CameraStatistic> GetCamerasStatistic(IEnumerable<SecChannel> channels) {
        var camerasStatisticSet = new List<CameraStatistic>();
        // The video server is fetched once per call and shared by the statistics of every channel.
        var media = _videoServerProvider.GetVideoServer();
        foreach (var channel in channels) {
            // Disabled channels are skipped here too, so only enabled channels get a statistic
            // whatever the caller passes.
            if (channel.IsDisabled) continue;
            var camStatistic = CameraStatisticsFactory.GetCameraStatistic(channel, media, _rtChannelsProvider);
            camerasStatisticSet.Add(camStatistic);
        }
        return camerasStatisticSet;
    }
}
