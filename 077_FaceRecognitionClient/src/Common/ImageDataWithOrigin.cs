using Gardalor;

namespace FaceRecognition.Client.Common
{
    /// <summary>A face photo and whether it was cut from the archive (false: the no-archive picture).</summary>
    internal class ImageDataWithOrigin
    {
        public ImageDataWithOrigin(bool isFromArchive, ImageData image)
        {
            IsFromArchive = isFromArchive;
            Image = image;
        }

        public bool IsFromArchive { get; }

        public ImageData Image { get; }
    }
}
