using System;
using Gardalor.Config;

namespace Gardalor.Helpers
{
    /// <summary>Switches analytics off on a channel (when a licence no longer covers them).</summary>
    public static class AnalyticDisabler
    {
        public static void DisableFaceAnalysts(CommonConfig config, Guid channelId)
        {
            var channel = config.ChannelsConfig.GetChannel(channelId);
            if (channel != null)
            {
                channel.IsFaceDetectorEnabled = false;
            }
        }
    }
}
