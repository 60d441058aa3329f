namespace Gardalor.Decoders.Decoders.Video.Common
{
    /// <summary>What decoding a frame gave.</summary>
    public enum DecodeStatus
    {
        Success,
        Fail,

        /// <summary>The frame was taken, but the picture needs frames still to come.</summary>
        WaitingForDependencies
    }
}
