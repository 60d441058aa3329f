using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>The value a channel gives one of its device's ports, and whether the user set it.</summary>
    [Serializable]
    public class ExternalNetworkPortInfo
    {
        public ExternalNetworkPortInfo()
        {
        }

        public ExternalNetworkPortInfo(int portValue, bool isExternallyDefined)
        {
            PortValue = portValue;
            IsExternallyDefined = isExternallyDefined;
        }

        public int PortValue { get; set; }

        /// <summary>The user set the port; otherwise it is the device's default.</summary>
        public bool IsExternallyDefined { get; set; }
    }
}
