namespace Gardalor.Services
{
    /// <summary>
    /// Scales frames for analysis.
    /// </summary>
    public interface IImageResizer
    {
        /// <summary>
        /// Scales a BGR frame into the target image's size; false when the formats don't match.
        /// </summary>
        bool ScaleBgrV(ImageData source, IReferencedImage target, ScaleQuality quality);
    }
}
