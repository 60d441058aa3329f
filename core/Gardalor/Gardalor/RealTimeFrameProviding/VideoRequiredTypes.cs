namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>What form a consumer wants decoded frames in.</summary>
    public enum VideoRequiredTypes
    {
        /// <summary>Pixels in memory, for processing on the processor.</summary>
        Cpu
    }
}
