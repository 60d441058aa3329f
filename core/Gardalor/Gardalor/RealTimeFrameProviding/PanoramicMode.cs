namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>How a fisheye camera's picture is shown.</summary>
    public enum PanoramicMode
    {
        None,
        Panorama,
        DoublePanorama,
        Quad
    }
}
