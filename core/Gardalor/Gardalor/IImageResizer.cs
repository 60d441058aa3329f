namespace Gardalor
{
    /// <summary>Scales images for plug-in windows.</summary>
    public interface IImageResizer
    {
    }
}
