using Gardalor.Config;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// The real-time channel of a channel being edited: the provider's channel with the edited settings,
    /// or a new one when the provider has none (a camera not yet applied).
    /// </summary>
    public static class RealTimeCameraChannelCreator
    {
        public static RealTimeCameraChannel CreateRtChannel(IRtChannelsProvider rtChannelsProvider, SecChannel channel)
        {
            RealTimeCameraChannel rtChannel = rtChannelsProvider?.GetRealTimeCameraChannel(channel.Id) ?? new RealTimeCameraChannel(true, channel.IsSoundOn);
            rtChannel.ChDef = channel;
            return rtChannel;
        }
    }
}
