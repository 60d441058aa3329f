namespace Gardalor.Sound
{
    /// <summary>The G.711 A-law encoder.</summary>
    public class G711AEncoder : SoundEncoder
    {
        public G711AEncoder(int samplesRate, int desiredCompressedPortionSize)
            : base(desiredCompressedPortionSize)
        {
            SamplesRate = samplesRate;
        }

        public int SamplesRate { get; }
    }
}
