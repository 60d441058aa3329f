namespace Gardalor
{
    public class ImageResizeService : IImageResizer
    {
    }
}
