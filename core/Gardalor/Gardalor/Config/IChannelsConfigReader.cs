using System;
using System.Collections.Generic;

namespace Gardalor.Config
{
    /// <summary>
    /// Reads the channels of the current configuration.
    /// </summary>
    public interface IChannelsConfigReader
    {
        IEnumerable<ChannelConfig> GetAllConfigs();

        /// <summary>The channel's configuration; null for a channel the configuration lacks.</summary>
        ChannelConfig FindChannelConfig(Guid channelId);

        /// <summary>Whether there is a configuration to read (a program not yet connected has none).</summary>
        bool ConfigExists { get; }

        IEnumerable<SecChannel> SecChannels { get; }

        /// <summary>Finds the servers the channels are bound to.</summary>
        ConfigProviding.IServerForChannelResolver ServerForChannelResolver { get; }
    }
}
