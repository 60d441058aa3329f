namespace Gardalor.DecodingSystem
{
    /// <summary>What a client's shared memory of decoded frames holds next.</summary>
    public enum DecodedFrameStatus
    {
        NoFrames,
        Frame,

        /// <summary>The decoding server decodes the channel no longer for the client.</summary>
        Blocked
    }
}
