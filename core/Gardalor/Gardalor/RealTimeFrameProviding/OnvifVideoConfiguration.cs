using System;
using System.Collections.Generic;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>An ONVIF camera's encoder configurations of one format: the resolutions each offers, by its token.</summary>
    [Serializable]
    public class OnvifVideoConfiguration
    {
        public Dictionary<string, List<OnvifVideoSourceResolution>> VideoEncoderResolutionsMap { get; set; } = new Dictionary<string, List<OnvifVideoSourceResolution>>();
    }
}
