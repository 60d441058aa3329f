using System;
using Gardalor;

namespace FaceRecognition.Client.Common
{
    /// <summary>The picture shown in place of a face photo when the archive has no frame for it: a square of the item's height, dark or light.</summary>
    internal static class EmptyArchivePhotoCreator
    {
        public static ImageData GetNoArchivePhoto(bool useDarkText, double itemHeight)
        {
            int side = Math.Max(1, (int)itemHeight);
            int stride = side * 3;
            var data = new byte[stride * side];
            byte shade = useDarkText ? (byte)0xE0 : (byte)0x40;
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = shade;
            }

            return new ImageData(side, side, data, DateTime.MinValue, 24, stride);
        }
    }
}
