using System;

namespace Gardalor.Config
{
    /// <summary>
    /// The configuration a server keeps of its own: the system's config cut to this server.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class SingleServerConfig
    {
        public SingleServerConfig()
        {
        }

        public SingleServerConfig(CommonConfig config)
        {
            Config = config;
        }

        public CommonConfig Config { get; set; }
    }
}
