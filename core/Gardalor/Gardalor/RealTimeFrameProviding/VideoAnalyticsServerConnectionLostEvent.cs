using System;
using System.Runtime.InteropServices;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>The channel's video-analytics server has not answered for the longest reconnect delay.</summary>
    [Serializable, GardalorSerializable]
    [Guid("79F07747-4234-4FE5-B0BA-A7EF784AF18E")]
    public class VideoAnalyticsServerConnectionLostEvent : RawEvent
    {
        public VideoAnalyticsServerConnectionLostEvent(Guid channelId)
        {
            ChannelId = channelId;
        }
    }
}
