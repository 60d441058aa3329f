using Gardalor.IpDevices.OutputSoundCodecs;

namespace Gardalor.Sound
{
    /// <summary>The G.726 ADPCM encoder.</summary>
    public class G726Encoder : SoundEncoder
    {
        public G726Encoder(int bitrate, SoundBitOrder bitOrder, int samplesRate, int desiredCompressedPortionSize)
            : base(desiredCompressedPortionSize)
        {
            Bitrate = bitrate;
            BitOrder = bitOrder;
            SamplesRate = samplesRate;
        }

        public int Bitrate { get; }

        public SoundBitOrder BitOrder { get; }

        public int SamplesRate { get; }
    }
}
