/*
 * Looks up a channel's configuration by id and returns its ChDef definition through a Try-pattern
 * out parameter.
 */
using Gardalor;
using Gardalor.Config;
using System;


internal static class ChannelsConfigReaderExtensions
{
    public static bool TryGetChannelDefinition(this IChannelsConfigReader channelsConfigReader, Guid channelId, out SecChannel channelDefinition)
    {
        channelDefinition = null;

        var channel = channelsConfigReader.FindChannelConfig(channelId);
        // An unknown id returns false and leaves the out value null.
        if (channel == null)
            return false;

        channelDefinition = channel.ChDef;
        return true;
    }
}
