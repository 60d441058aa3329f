using System;
using Gardalor.Monitoring;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A channel's camera state.</summary>
    public class CameraStatistic
    {
        public CameraStatistic(Guid channelId, CameraStatus connectionStatus)
        {
            ChannelId = channelId;
            ConnectionStatus = connectionStatus;
        }

        public Guid ChannelId { get; }

        public CameraStatus ConnectionStatus { get; }
    }
}
