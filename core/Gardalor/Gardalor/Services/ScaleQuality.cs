namespace Gardalor.Services
{
    public enum ScaleQuality
    {
        /// <summary>
        /// Each target pixel takes the nearest source pixel.
        /// </summary>
        LowQuality
    }
}
