using System;
using System.Runtime.InteropServices;
using Gardalor.DecodingSystem;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing
{
    /// <summary>The header of a decoded picture in a client's shared memory: its time, sizes, format and row bytes.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct DecodedVideoFrameHeader : ISizedStructure
    {
        private int _structureSize;
        private long _timestampTicks;
        public int SourceWidth;
        public int SourceHeight;
        public int ScaledWidth;
        public int ScaledHeight;
        public McPixelFormats PixelFormat;
        public int Stride;

        public DecodedVideoFrameHeader(IVideoFrame videoFrame, DateTime timestamp, Int32Size sourceSize, int scaledWidth, int scaledHeight,
            McPixelFormats pixelFormat, int stride)
        {
            _structureSize = Marshal.SizeOf<DecodedVideoFrameHeader>();
            _timestampTicks = timestamp.Ticks;
            SourceWidth = sourceSize.Width;
            SourceHeight = sourceSize.Height;
            ScaledWidth = scaledWidth;
            ScaledHeight = scaledHeight;
            PixelFormat = pixelFormat;
            Stride = stride;
        }

        public DateTime Timestamp => new DateTime(_timestampTicks);

        public int StructureSize
        {
            get { return _structureSize; }
            set { _structureSize = value; }
        }
    }
}
