namespace Gardalor
{
    /// <summary>Decodes the frames the program receives.</summary>
    public interface IFrameDecodingService
    {
        /// <summary>Decodes the channel's stream on the processor for the requesting consumer.</summary>
        RealTimeFrameProviding.IFrameDecodingAsyncDistributor CreateCpuAsyncDistributor(RealTimeFrameProviding.RealTimeCameraChannel channel,
            RealTimeFrameProviding.ChannelStreamTypes streamType, RealTimeFrameProviding.FrameDecoderRequestInfo requestInfo);
    }
}
