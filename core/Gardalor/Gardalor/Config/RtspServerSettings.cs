using System;

namespace Gardalor.Config
{
    /// <summary>The server's RTSP server: whether it runs, on which port, and whether it also sends MJPEG.</summary>
    [Serializable, GardalorSerializable]
    public class RtspServerSettings
    {
        public int Port { get; set; } = 554;

        public bool IsEnabled { get; set; }

        public bool IsMjpegEnabled { get; set; }
    }
}
