namespace Gardalor.Sound
{
    /// <summary>The AAC encoder.</summary>
    public class AACEncoder : SoundEncoder
    {
        public AACEncoder(int bitrate, int samplesRate, int channels, int desiredCompressedPortionSize)
            : base(desiredCompressedPortionSize)
        {
            Bitrate = bitrate;
            SamplesRate = samplesRate;
            Channels = channels;
        }

        public int Bitrate { get; }

        public int SamplesRate { get; }

        public int Channels { get; }
    }
}
