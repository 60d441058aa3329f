using System;

/// <summary>Makes frame providers for channels.</summary>
public interface IProviderFactory
{
    IFrameProvider Create(bool forForward, Guid channelId, bool oneVideoFrameOnly);
}
