using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A resolution an ONVIF camera's encoder offers.</summary>
    [Serializable]
    public class OnvifVideoSourceResolution
    {
        public int Wdith { get; set; }

        public int Height { get; set; }

        public override string ToString()
        {
            return Wdith + "x" + Height;
        }
    }
}
