namespace Gardalor.Services
{
    public class ImageResizer : IImageResizer
    {
        public bool ScaleBgrV(ImageData source, IReferencedImage target, ScaleQuality quality)
        {
            var image = target as ReferencedImage;
            if (image == null || source.BitPerPixel != target.BitPerPixel || source.Data == null)
            {
                return false;
            }

            int pixelBytes = source.BitPerPixel / 8;
            for (int y = 0; y < target.Size.Height; y++)
            {
                int sourceRow = y * source.Size.Height / target.Size.Height * source.Stride;
                for (int x = 0; x < target.Size.Width; x++)
                {
                    int sourceOffset = sourceRow + x * source.Size.Width / target.Size.Width * pixelBytes;
                    System.Buffer.BlockCopy(source.Data, sourceOffset, image.Data, y * target.Stride + x * pixelBytes, pixelBytes);
                }
            }

            return true;
        }
    }
}
