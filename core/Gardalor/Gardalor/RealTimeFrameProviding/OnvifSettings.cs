using System;
using System.Collections.Generic;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// An ONVIF camera's capabilities as last read from it, and the resolution (with its encoder
    /// configuration's token) each stream of the channel uses.
    /// </summary>
    [Serializable]
    public class OnvifSettings
    {
        public OnvifDeviceCaps DeviceCaps { get; set; } = new OnvifDeviceCaps();

        public Dictionary<StreamTypes, OnvifVideoSourceResolution> StreamResolutions { get; set; } = new Dictionary<StreamTypes, OnvifVideoSourceResolution>();

        public Dictionary<StreamTypes, string> StreamResolutionTokens { get; set; } = new Dictionary<StreamTypes, string>();
    }
}
