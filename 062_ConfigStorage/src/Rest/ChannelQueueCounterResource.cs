using System;
using Gardalor.Config;

/// <summary>Whether the channel runs queue counter.</summary>
internal class ChannelQueueCounterResource : ChannelAnalystResource
{
    public ChannelQueueCounterResource(Guid channelId)
        : base(channelId, CountedLicElements.QueueCounter)
    {
    }
}
