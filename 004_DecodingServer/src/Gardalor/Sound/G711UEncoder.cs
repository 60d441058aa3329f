namespace Gardalor.Sound
{
    /// <summary>The G.711 U-law encoder.</summary>
    public class G711UEncoder : SoundEncoder
    {
        public G711UEncoder(int samplesRate, int desiredCompressedPortionSize)
            : base(desiredCompressedPortionSize)
        {
            SamplesRate = samplesRate;
        }

        public int SamplesRate { get; }
    }
}
