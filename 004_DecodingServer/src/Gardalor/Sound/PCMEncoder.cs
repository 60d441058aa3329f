namespace Gardalor.Sound
{
    /// <summary>Uncompressed samples, as the device takes them.</summary>
    public class PCMEncoder : SoundEncoder
    {
        public PCMEncoder(int samplesRate, int bitsPerSample, int channels, int desiredCompressedPortionSize)
            : base(desiredCompressedPortionSize)
        {
            SamplesRate = samplesRate;
            BitsPerSample = bitsPerSample;
            Channels = channels;
        }

        public int SamplesRate { get; }

        public int BitsPerSample { get; }

        public int Channels { get; }
    }
}
