namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>What form a consumer wants decoded frames in.</summary>
    [System.Flags]
    public enum VideoRequiredTypes
    {
        /// <summary>Pixels in memory, for processing on the processor.</summary>
        Cpu,

        /// <summary>The decoded frame holds the picture itself.</summary>
        PrimaryPicture,

        /// <summary>Decoding for a consumer that favours speed (the decoding server's channels).</summary>
        Performance
    }
}
