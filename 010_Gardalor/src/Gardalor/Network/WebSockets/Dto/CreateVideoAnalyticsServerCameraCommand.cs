using System;
using Gardalor.ClientServer.WebSockets;
using Gardalor.VideoAnalyticsServer;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>Has a video-analytics server analyse a camera: the camera with its analysts' settings.</summary>
    [Serializable, GardalorSerializable]
    internal class CreateVideoAnalyticsServerCameraCommand : BaseClientCommand
    {
        public AnalyticsCameraInfo CameraInfo { get; set; }
    }
}
