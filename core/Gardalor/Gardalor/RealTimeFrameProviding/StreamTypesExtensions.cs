namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>The channel stream that carries a camera stream.</summary>
    public static class StreamTypesExtensions
    {
        public static ChannelStreamTypes ToVideoChannelStreamType(this StreamTypes streamType)
        {
            return streamType == StreamTypes.AlternativeStream ? ChannelStreamTypes.Alternative : ChannelStreamTypes.Main;
        }

        /// <summary>The camera stream a channel stream carries: the alternative stream for Alternative, else the main stream.</summary>
        public static StreamTypes ToStreamType(this ChannelStreamTypes streamType)
        {
            return streamType == ChannelStreamTypes.Alternative ? StreamTypes.AlternativeStream : StreamTypes.MainStream;
        }
    }
}
