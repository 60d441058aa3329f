namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>The channel stream that carries a camera stream.</summary>
    public static class StreamTypesExtensions
    {
        public static ChannelStreamTypes ToVideoChannelStreamType(this StreamTypes streamType)
        {
            return streamType == StreamTypes.AlternativeStream ? ChannelStreamTypes.Alternative : ChannelStreamTypes.Main;
        }
    }
}
