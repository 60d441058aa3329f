using System;
using Gardalor.Config;

/// <summary>Whether the channel runs plate recognition.</summary>
internal class ChannelPlatesCompleteResource : ChannelAnalystResource
{
    public ChannelPlatesCompleteResource(Guid channelId)
        : base(channelId, CountedLicElements.PlateRecognition)
    {
    }
}
