namespace Gardalor
{
    /// <summary>The coding process of a JPEG picture, as the IPP JPEG decoder reports it.</summary>
    public enum Ipp_JPEG_MODE
    {
        JPEG_BASELINE = 0,
        JPEG_EXTENDED = 1,
        JPEG_PROGRESSIVE = 2,
        JPEG_LOSSLESS = 3
    }
}
