using System;

namespace Gardalor.Sound
{
    /// <summary>The decoder of MPEG audio (layers I to III) frames into 16-bit samples.</summary>
    public class MPEGAudioDecoder : AudioDecoderBase, IDisposable
    {
        private Mp3Decoder _decoder;

        public override bool IsSupported => true;

        /// <summary>false when the data is no MPEG audio; the samples are interleaved by channel.</summary>
        public bool Decode(IReferencedBytes data, out byte[] samples, out int samplesRate, out int bitsPerSample, out int channels)
        {
            if (_decoder == null)
            {
                _decoder = new Mp3Decoder();
            }
            bitsPerSample = 16;
            return _decoder.Decode(data.Buffer, data.Offset, data.Length, out samples, out samplesRate, out channels);
        }

        /// <summary>Drops the decoding state (the bit reservoir of the frames before).</summary>
        public override void Flush()
        {
            Dispose();
        }

        public void Dispose()
        {
            _decoder?.Dispose();
            _decoder = null;
        }
    }
}
