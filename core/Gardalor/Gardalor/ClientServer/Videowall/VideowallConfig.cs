using System;

namespace Gardalor.ClientServer.Videowall
{
    /// <summary>The video wall settings a config storage keeps beside the config.</summary>
    [Serializable, GardalorSerializable]
    public class VideowallConfig
    {
        public string VideowallGridType { get; set; }
    }
}
