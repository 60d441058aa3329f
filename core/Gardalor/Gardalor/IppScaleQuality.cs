namespace Gardalor
{
    /// <summary>How a picture is interpolated when it is scaled.</summary>
    public enum IppScaleQuality
    {
        IQ_NEAREST,
        IQ_BILINEAR,
        IQ_BICUBIC
    }
}
