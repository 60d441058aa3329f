using System;
using System.Runtime.InteropServices;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>The channel's link to its video-analytics server is up and subscribed to the server's events.</summary>
    [Serializable, GardalorSerializable]
    [Guid("46D753D1-A9BA-4C13-B3D7-B8C57DAE1174")]
    public class VideoAnalyticsServerConnectedEvent : RawEvent
    {
        public VideoAnalyticsServerConnectedEvent(Guid channelId)
        {
            ChannelId = channelId;
        }
    }
}
