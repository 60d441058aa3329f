namespace Gardalor
{
    /// <summary>The colour space of a JPEG picture, as the IPP JPEG decoder reports it.</summary>
    public enum Ipp_JPEG_COLOR
    {
        JC_UNKNOWN = 0,
        JC_GRAY = 1,
        JC_RGB = 2,
        JC_BGR = 3,
        JC_YCBCR = 4,
        JC_CMYK = 5,
        JC_YCCK = 6
    }
}
