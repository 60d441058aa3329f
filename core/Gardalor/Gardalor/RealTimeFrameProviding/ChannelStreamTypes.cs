namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>The stream of a channel a client receives frames of.</summary>
    public enum ChannelStreamTypes
    {
        Main,
        Alternative,
        Md,
        InputOutput,
        ChannelForAnalytic,
        Rtsp360p,
        Rtsp720p,
        RtspOriginal,
        RtspOriginal2
    }
}
