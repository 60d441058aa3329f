namespace Gardalor.Decoders.DecodingSystem
{
    /// <summary>The decodings a frame can be put through beside its format's own.</summary>
    public enum FrameDecodings
    {
        Primary,
        Alternative
    }
}
