/*
 * Converts between WPF bitmap frames and ImageCompressed24Bit by JPEG encoding and decoding in
 * memory.
 */
namespace FaceRecognition.Client.Common
{
    using System.IO;
    using System.Windows.Media.Imaging;

    using FaceRecognition.Common;

    internal static class ImageCompressed24BitExtension
    {
        /// <summary>
        /// Not an extension method. It encodes at JPEG quality 90, which is lossy, so a round trip
        /// through GetDecompressedImage does not give back the exact pixels.
        /// </summary>
        public static ImageCompressed24Bit GetCompressedImage(BitmapFrame bs)
        {
            var encoder = new JpegBitmapEncoder { QualityLevel = 90 };
            encoder.Frames.Add(bs);
            using (var memoryStream = new MemoryStream())
            {
                encoder.Save(memoryStream);
                return new ImageCompressed24Bit { Data = memoryStream.ToArray() };
            }
        }

        public static BitmapFrame GetDecompressedImage(this ImageCompressed24Bit image)
        {
            using (var memoryStream = new MemoryStream(image.Data))
            {
                // OnLoad reads all pixels before the stream is disposed; the data must be JPEG,
                // and only its first frame is returned.
                return new JpegBitmapDecoder(
                    memoryStream,
                    BitmapCreateOptions.None,
                    BitmapCacheOption.OnLoad).Frames[0];
            }
        }
    }
}
