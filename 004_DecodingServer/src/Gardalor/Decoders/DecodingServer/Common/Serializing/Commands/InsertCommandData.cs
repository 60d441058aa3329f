using System;
using System.Runtime.InteropServices;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing.Commands
{
    /// <summary>The body of an insert command: the channel's stream to decode, the decoder and its settings, the picture's size and format.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct InsertCommandData : ISizedStructure
    {
        private int _structureSize;

        public Guid ChannelId;

        public int StreamId;

        public int DecoderId;

        public int Quality;

        public double DecodingFps;

        public bool DecodingFpsLimitOnlyForMjpeg;

        public bool ForceUseAltVideoDecoder;

        public int AdditionalInfoParameter1;

        public int AdditionalInfoParameter2;

        public int AdditionalInfoParameter3;

        public int ScaledWidth;

        public int ScaledHeight;

        public McPixelFormats PixelFormat;

        public IppScaleQuality ScalingMode;

        public int RotationMode;

        public int StructureSize
        {
            get { return _structureSize; }
            set { _structureSize = value; }
        }
    }
}
