using System;
using System.Runtime.InteropServices;
using Gardalor.DecodingProviding;

namespace Gardalor.DecodingSystem
{
    /// <summary>
    /// Converts decoded pictures for a client: scaled to its size, in the picture's own interleaved format or,
    /// when the client asks for YUV444, into Y, Cb and Cr planes.
    /// </summary>
    public class DecodedVideoFramesConvertor
    {
        public DecodedVideoFramesConvertor(VideoConvertorParameters parameters)
        {
            Parameters = parameters;
        }

        public VideoConvertorParameters Parameters { get; }

        /// <summary>The bytes of a converted row.</summary>
        public int GetStride(DecodedVideoFrame frame)
        {
            McPixelFormats format = Parameters.PixelFormat == McPixelFormats.YUV444 ? McPixelFormats.YUV444 : frame.GetPixelFormat();
            return IntegerMath.GetStride(Parameters.ScaledWidth, PixelFormatInfo.GetBitsPerPixel(format));
        }

        /// <summary>Writes the converted picture (ScaledHeight rows of GetStride bytes) to the target.</summary>
        public void Convert(DecodedVideoFrame frame, IUnsafeBytes target)
        {
            McPixelFormats format = frame.GetPixelFormat();
            if (format != McPixelFormats.PF_BGR24 && format != McPixelFormats.PF_BGR32)
            {
                throw new ArgumentOutOfRangeException("frame", "Only BGR pictures are converted");
            }
            int width = Parameters.ScaledWidth;
            int height = Parameters.ScaledHeight;
            int channels = format == McPixelFormats.PF_BGR32 ? 4 : 3;
            int stride = IntegerMath.GetStride(width, channels * 8);
            var scaled = new byte[stride * height];
            ImageScaler.Resize(frame.Data, scaled, 0, frame.Width, frame.Height, channels, frame.Stride, width, height, stride, Parameters.ScalingMode);
            if (Parameters.PixelFormat == McPixelFormats.YUV444 && channels == 3)
            {
                byte[] planes = null;
                PlaneConverter.ConvertBgrToPlanar(scaled, width, height, stride, ref planes);
                scaled = planes;
            }
            Marshal.Copy(scaled, 0, target.Ptr, Math.Min(scaled.Length, target.Length));
        }
    }
}
