namespace Gardalor.Decoders.PlatformInvoke
{
    /// <summary>How the IPP H.264 decoder deinterlaces interlaced pictures.</summary>
    public enum IppDeinterlacingMethod
    {
        None,
        BlendDecimate30P,
        Bob
    }
}
