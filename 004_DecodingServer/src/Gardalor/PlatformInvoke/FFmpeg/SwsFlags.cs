namespace Gardalor.PlatformInvoke.FFmpeg
{
    /// <summary>FFmpeg's scaling algorithms (libswscale's SWS_ flags).</summary>
    [System.Flags]
    public enum SwsFlags
    {
        SWS_FAST_BILINEAR = 1,
        SWS_BILINEAR = 2,
        SWS_BICUBIC = 4,
        SWS_POINT = 0x10
    }
}
