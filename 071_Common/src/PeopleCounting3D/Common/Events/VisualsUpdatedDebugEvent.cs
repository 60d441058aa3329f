using System;
using System.Runtime.InteropServices;
using Gardalor;
using Gardalor.RealTimeFrameProviding;

namespace PeopleCounting3D.Common.Events
{
    /// <summary>
    /// The sensor's depth map drawn as a 24-bit image (debugging); it carries the image's bytes and
    /// layout, and gives them back as an image.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("872479F9-D4BC-4B7B-A4AF-94911D0F24AE")]
    public sealed class VisualsUpdatedDebugEvent : RawEvent
    {
        public VisualsUpdatedDebugEvent(ImageData image)
        {
            Width = image.Size.Width;
            Height = image.Size.Height;
            Stride = image.Stride;
            BitPerPixel = image.BitPerPixel;
            Data = image.Data;
            ImageTime = image.Timestamp;
        }

        public int Width { get; }

        public int Height { get; }

        public int Stride { get; }

        public int BitPerPixel { get; }

        public byte[] Data { get; }

        public DateTime ImageTime { get; }

        public ImageData ConvertToImageData()
        {
            return new ImageData(Width, Height, Data, ImageTime, BitPerPixel, Stride);
        }
    }
}
