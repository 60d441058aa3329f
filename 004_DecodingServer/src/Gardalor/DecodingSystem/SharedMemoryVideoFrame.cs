using System;
using System.Runtime.InteropServices;
using Gardalor.Decoders.DecodingServer.Common.Serializing;

namespace Gardalor.DecodingSystem
{
    /// <summary>A decoded picture read from a client's shared memory: the header's size and format, the pixels copied out.</summary>
    internal class SharedMemoryVideoFrame : SharedMemoryFrame, IVideoFrame
    {
        private readonly DecodedVideoFrameHeader _header;

        public SharedMemoryVideoFrame(DecodedVideoFrameHeader header, SharedMemoryBlock frameBlock)
            : base(ReadPixels(header, frameBlock), header.Timestamp, header.ScaledWidth, header.ScaledHeight)
        {
            _header = header;
        }

        public int Stride => _header.Stride;

        public McPixelFormats GetPixelFormat()
        {
            return _header.PixelFormat;
        }

        public Int32Size GetSourceSize()
        {
            return new Int32Size(_header.SourceWidth, _header.SourceHeight);
        }

        private static byte[] ReadPixels(DecodedVideoFrameHeader header, SharedMemoryBlock frameBlock)
        {
            using (SharedMemoryStream stream = frameBlock.Open())
            {
                var pixels = new byte[Math.Min(header.Stride * header.ScaledHeight, stream.Size)];
                Marshal.Copy(stream.Address, pixels, 0, pixels.Length);
                return pixels;
            }
        }
    }
}
