using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// A program's running channels (the client's, the configurator's): a channel of the current config
/// runs once it is asked for, its commands routed to the servers that own it.
/// </summary>
public class RtChannelsController : IRtChannelsController
{
    private readonly ICommonConfigReader _commonConfigReader;
    private readonly IServerForChannelResolver _serverForChannelResolver;
    private readonly Dictionary<Guid, RealTimeCameraChannel> _channels = new Dictionary<Guid, RealTimeCameraChannel>();

    public RtChannelsController(ICommonConfigReader commonConfigReader, IServerForChannelResolver serverForChannelResolver)
    {
        _commonConfigReader = commonConfigReader;
        _serverForChannelResolver = serverForChannelResolver;
    }

    public RealTimeCameraChannel GetRealTimeCameraChannel(Guid channelId)
    {
        lock (_channels)
        {
            RealTimeCameraChannel channel;
            if (!_channels.TryGetValue(channelId, out channel) && _commonConfigReader.GetCommonConfig().ChannelsConfig.GetChannel(channelId) != null)
            {
                channel = new RealTimeCameraChannel(channelId, new RoutingCommandProcessor(AuthInfo.GetCurrent(), _serverForChannelResolver));
                _channels.Add(channelId, channel);
            }
            return channel;
        }
    }

    public IEnumerable<RealTimeCameraChannel> GetAllRealTimeCameraChannels()
    {
        lock (_channels)
        {
            return _channels.Values.ToList();
        }
    }

    public void RemoveAllRtChannels()
    {
        lock (_channels)
        {
            _channels.Clear();
        }
    }
}
