using System;
using System.Collections.Generic;

namespace Gardalor.VideoAnalyticsServer
{
    /// <summary>What a server asks to add to a video-analytics server: the camera and the analysts to run on it.</summary>
    public class AddCameraToAnalyticsServerRequest
    {
        public Guid CameraId { get; set; }

        public List<Guid> AnalystIds { get; set; }
    }
}
