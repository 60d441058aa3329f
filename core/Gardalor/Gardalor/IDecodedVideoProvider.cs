using Gardalor.RealTimeFrameProviding;

namespace Gardalor
{
    /// <summary>Gives a running channel's decoded frames (for pictures drawn over plans).</summary>
    public interface IDecodedVideoProvider
    {
        IFrameDecodingAsyncDistributor CreateDistributor(RealTimeCameraChannel channel, ChannelStreamTypes streamType);
    }
}
