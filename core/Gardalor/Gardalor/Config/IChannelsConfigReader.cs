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

        /// <summary>The channel's configuration; a channel the configuration lacks is an error.</summary>
        ChannelConfig FindChannelConfig(Guid channelId);
    }
}
