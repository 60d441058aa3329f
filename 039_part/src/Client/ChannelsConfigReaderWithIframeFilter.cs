using System;
using System.Collections.Generic;
using Gardalor.Config;

/// <summary>The channels reader of the client's views, seen through the I-frame filter.</summary>
internal class ChannelsConfigReaderWithIframeFilter : IChannelsConfigReader
{
    private readonly IIframeFilter _iframeFilter;
    private readonly IChannelsConfigReader _channelsConfigReader;

    public ChannelsConfigReaderWithIframeFilter(IIframeFilter iframeFilter, IChannelsConfigReader channelsConfigReader)
    {
        _iframeFilter = iframeFilter;
        _channelsConfigReader = channelsConfigReader;
    }

    public IEnumerable<ChannelConfig> GetAllConfigs()
    {
        return _channelsConfigReader.GetAllConfigs();
    }

    public ChannelConfig FindChannelConfig(Guid channelId)
    {
        return _channelsConfigReader.FindChannelConfig(channelId);
    }

    public bool ConfigExists => _channelsConfigReader.ConfigExists;

    public IEnumerable<SecChannel> SecChannels => _channelsConfigReader.SecChannels;

    public Gardalor.Config.ConfigProviding.IServerForChannelResolver ServerForChannelResolver => _channelsConfigReader.ServerForChannelResolver;
}
