using System;
using System.Collections.Generic;
using System.Linq;

namespace Gardalor.Config
{
    /// <summary>
    /// The channels of the common configuration, each with its bindings (empty bindings where the
    /// configuration has none).
    /// </summary>
    public class ChannelsConfigReader : IChannelsConfigReader
    {
        private readonly ICommonConfigReader _commonConfigReader;

        public ChannelsConfigReader(ICommonConfigReader commonConfigReader)
        {
            _commonConfigReader = commonConfigReader;
        }

        public IEnumerable<ChannelConfig> GetAllConfigs()
        {
            CommonConfig config = _commonConfigReader.GetCommonConfig();
            return config.ChannelsConfig.SecChannels.Select(channel => CreateConfig(config, channel)).ToList();
        }

        public ChannelConfig FindChannelConfig(Guid channelId)
        {
            CommonConfig config = _commonConfigReader.GetCommonConfig();
            SecChannel channel = config.ChannelsConfig.GetChannel(channelId);
            return channel == null ? null : CreateConfig(config, channel);
        }

        public bool ConfigExists
        {
            get
            {
                try
                {
                    return _commonConfigReader.GetCommonConfig() != null;
                }
                catch (CommonConfigNotFoundException)
                {
                    return false;
                }
            }
        }

        public IEnumerable<SecChannel> SecChannels
        {
            get { return _commonConfigReader.GetCommonConfig().ChannelsConfig.SecChannels; }
        }

        public ConfigProviding.IServerForChannelResolver ServerForChannelResolver
        {
            get { return new ConfigProviding.ServerForChannelResolver(_commonConfigReader); }
        }

        private static ChannelConfig CreateConfig(CommonConfig config, SecChannel channel)
        {
            ChannelBindings bindings;
            if (!config.ChannelsBindings.TryGetValue(channel.Id, out bindings))
            {
                bindings = new ChannelBindings();
            }
            return new ChannelConfig(channel, bindings);
        }
    }
}
