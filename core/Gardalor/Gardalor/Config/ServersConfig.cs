using System.Collections.Generic;

namespace Gardalor.Config
{
    /// <summary>The servers of a system, as a config describes them.</summary>
    public class ServersConfig
    {
        public ServersConfig(CommonConfig commonConfig)
        {
            Servers = commonConfig.Servers;
        }

        public List<SecServer> Servers { get; }
    }
}
