namespace Gardalor.DecodingSystem
{
    /// <summary>A decoded video picture: its pixel format and the size it was decoded at.</summary>
    public interface IVideoFrame
    {
        McPixelFormats GetPixelFormat();

        Int32Size GetSourceSize();
    }
}
