using System;
using Gardalor;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// The metrics of a channel's stream as its settings give them: the resolution and frame rate set for
/// the stream (0 where the stream keeps the camera's own setting). The settings hold no bitrate or GOV
/// length, so those are 0 (not limited, not known).
/// </summary>
internal class ChannelMetricsProvider
{
    private readonly IChannelsConfigReader _channelsConfigReader;

    public ChannelMetricsProvider(IChannelsConfigReader channelsConfigReader)
    {
        _channelsConfigReader = channelsConfigReader;
    }

    public Resolution GetResolution(Guid channelId, ChannelStreamTypes streamType)
    {
        Resolution resolution = GetParameters(channelId, streamType)?.VideoResolution;
        return resolution == null ? new Resolution(0, 0) : new Resolution(resolution.Width, resolution.Height);
    }

    public int GetFrameRate(Guid channelId, ChannelStreamTypes streamType)
    {
        return GetParameters(channelId, streamType)?.FrameRate ?? 0;
    }

    public int GetBitrate(Guid channelId, ChannelStreamTypes streamType)
    {
        return 0;
    }

    public int GetGovLength(Guid channelId, ChannelStreamTypes streamType)
    {
        return 0;
    }

    private SubStreamParameters GetParameters(Guid channelId, ChannelStreamTypes streamType)
    {
        SecChannel channel;
        if (!_channelsConfigReader.TryGetChannelDefinition(channelId, out channel))
        {
            return null;
        }
        foreach (var stream in channel.StreamsSettings)
        {
            if (stream.Key.ToVideoChannelStreamType() == streamType)
            {
                return stream.Value.Parameters;
            }
        }
        return null;
    }
}
