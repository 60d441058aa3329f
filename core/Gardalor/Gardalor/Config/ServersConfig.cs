using System.Collections.Generic;

namespace Gardalor.Config
{
    /// <summary>The servers of a system, as a config describes them.</summary>
    public class ServersConfig
    {
        public ServersConfig(CommonConfig commonConfig)
        {
            Servers = commonConfig.Servers;
            ChannelBindings = commonConfig.ChannelsBindings;
        }

        /// <summary>Which server each channel is bound to, by channel id.</summary>
        public Dictionary<System.Guid, ChannelBindings> ChannelBindings { get; }

        public List<SecServer> Servers { get; }
    }
}
