using System;
using System.Collections.Generic;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>Gives the program's running camera channels.</summary>
    public interface IRtChannelsProvider
    {
        /// <summary>The running channel, or null.</summary>
        RealTimeCameraChannel GetRealTimeCameraChannel(Guid channelId);

        /// <summary>The channels running now.</summary>
        IEnumerable<RealTimeCameraChannel> GetAllRealTimeCameraChannels();
    }
}
