namespace Gardalor
{
    /// <summary>
    /// The chroma sampling of a JPEG picture, as the IPP JPEG decoder reports it: JS_422 halves the chroma
    /// across, JS_244 down, JS_411 both ways.
    /// </summary>
    public enum Ipp_JPEG_SAMPLING
    {
        JS_444 = 0,
        JS_422 = 1,
        JS_244 = 2,
        JS_411 = 3,
        JS_OTHER = 4
    }
}
