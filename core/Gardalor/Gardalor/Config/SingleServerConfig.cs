using System;

namespace Gardalor.Config
{
    /// <summary>
    /// The configuration a server keeps of its own when it stands alone.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class SingleServerConfig
    {
        public CommonConfig Config { get; set; }
    }
}
