using System;
using Gardalor.Config;

/// <summary>Whether the channel runs complete face recognition.</summary>
internal class ChannelFacesCompleteResource : ChannelAnalystResource
{
    public ChannelFacesCompleteResource(Guid channelId)
        : base(channelId, CountedLicElements.CompleteFaceRecognition)
    {
    }
}
