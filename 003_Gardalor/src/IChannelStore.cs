/*
 * Stores the last offset for each channel Guid, with a parameterless Reset.
 */
using System;

internal interface IChannelStore
{
    long GetLastOffset(Guid channelId);
    void SetLastOffset(Guid channelId, long offset);
    void Reset();
}
