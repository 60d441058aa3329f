/*
 * Upkeep for each channel, identified by Guid: clearing it, or setting its offset or time.
 */
using System;

internal interface IChannelMaintenance
{
    void ClearChannel(Guid channelId);
    void SetChannelOffset(Guid channelId, long offset);
    void SetChannelTime(Guid channelId, DateTime time);
}
