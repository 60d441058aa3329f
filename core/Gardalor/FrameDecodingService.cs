/// <summary>Decodes the frames a program receives (the codecs are the decoding server's).</summary>
public class FrameDecodingService : Gardalor.IFrameDecodingService
{
    /// <summary>Keeps the channel's stream running for the consumer; its frames are decoded by the codec the stream is handed to.</summary>
    public Gardalor.RealTimeFrameProviding.IFrameDecodingAsyncDistributor CreateCpuAsyncDistributor(Gardalor.RealTimeFrameProviding.RealTimeCameraChannel channel,
        Gardalor.RealTimeFrameProviding.ChannelStreamTypes streamType, Gardalor.RealTimeFrameProviding.FrameDecoderRequestInfo requestInfo)
    {
        return new Gardalor.RealTimeFrameProviding.StreamFrameDistributor(channel, streamType);
    }
}
