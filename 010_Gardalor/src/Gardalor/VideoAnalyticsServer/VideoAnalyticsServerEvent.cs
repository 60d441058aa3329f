using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.VideoAnalyticsServer
{
    /// <summary>An event a video-analytics server raised on a camera it analyses for this server.</summary>
    [Serializable]
    public class VideoAnalyticsServerEvent
    {
        public CoreEvent CoreEvent { get; set; }
    }
}
