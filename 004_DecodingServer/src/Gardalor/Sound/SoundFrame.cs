using Gardalor.Decoders.Decoders.Video.Common;
using Gardalor.Decoders.DecodingSystem;

namespace Gardalor.Sound
{
    /// <summary>
    /// A frame of sound: its encoded data and, once decoded, its samples with their rate, size and channels.
    /// A frame format names its decoding (InitializeDecoding) and does it with the decoder it is handed.
    /// </summary>
    public abstract class SoundFrame
    {
        protected IReferencedBytes EncodedData;
        protected byte[] DecodedData;
        protected int samplesRate;
        protected int bitsPerSample;
        protected int channels;
        private DecodeCallback _decodeCallback;

        protected SoundFrame(IReferencedBytes data)
        {
            EncodedData = data;
        }

        public abstract FrameEncodingFormats EncodingFormat { get; }

        /// <summary>The format whose decoder takes the frame.</summary>
        public DecodingDescriptor DecodingDescriptor { get; private set; }

        public byte[] Samples => DecodedData;

        public int SamplesRate => samplesRate;

        public int BitsPerSample => bitsPerSample;

        public int Channels => channels;

        protected void InitializeDecoding(DecodingDescriptor descriptor, DecodeCallback callback)
        {
            DecodingDescriptor = descriptor;
            _decodeCallback = callback;
        }

        public DecodeStatus Decode(AudioDecoderBase decoder)
        {
            return _decodeCallback(decoder);
        }
    }
}
