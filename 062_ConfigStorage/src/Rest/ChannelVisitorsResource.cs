using System;
using Gardalor.Config;

/// <summary>Whether the channel runs visitor statistics.</summary>
internal class ChannelVisitorsResource : ChannelAnalystResource
{
    public ChannelVisitorsResource(Guid channelId)
        : base(channelId, CountedLicElements.VisitorStatisticsFaceRecognition)
    {
    }
}
