using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;

/// <summary>The channels of the local server's config (none while there is no config).</summary>
public class ChannelsProvider
{
    private readonly IChannelsConfigReader _channelsConfigReader;

    public ChannelsProvider(IChannelsConfigReader channelsConfigReader)
    {
        _channelsConfigReader = channelsConfigReader;
    }

    public IEnumerable<SecChannel> GetChannels()
    {
        return _channelsConfigReader.ConfigExists ? _channelsConfigReader.SecChannels : Enumerable.Empty<SecChannel>();
    }
}
