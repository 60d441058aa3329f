using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

namespace Gate.VideoBridge.Common
{
    /// <summary>
    /// The live channels the bridge can show: the channels of its configuration (ClientConfigs).
    /// </summary>
    public class RtChannelsProvider : IRtChannelsProvider
    {
        public RealTimeCameraChannel GetRealTimeCameraChannel(Guid channelId)
        {
            SecChannel channel = ClientConfigs.ClientCmnConfig.ChannelsConfig.GetChannel(channelId);
            return channel == null ? null : Create(channel);
        }

        public IEnumerable<RealTimeCameraChannel> GetAllRealTimeCameraChannels()
        {
            return ClientConfigs.ClientCmnConfig.ChannelsConfig.SecChannels.Select(Create).ToList();
        }

        private static RealTimeCameraChannel Create(SecChannel channel)
        {
            return new RealTimeCameraChannel(true, false) { ChDef = channel };
        }
    }
}
