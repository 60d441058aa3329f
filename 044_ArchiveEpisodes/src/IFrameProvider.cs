using System;

/// <summary>Provides the frames of a channel to a player.</summary>
public interface IFrameProvider
{
    Guid ChannelId { get; }
}
