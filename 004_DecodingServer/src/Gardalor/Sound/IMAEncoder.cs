using Gardalor.IpDevices.OutputSoundCodecs;

namespace Gardalor.Sound
{
    /// <summary>The IMA ADPCM encoder.</summary>
    public class IMAEncoder : SoundEncoder
    {
        public IMAEncoder(SoundBitOrder bitOrder, int desiredCompressedPortionSize)
            : base(desiredCompressedPortionSize)
        {
            BitOrder = bitOrder;
        }

        public SoundBitOrder BitOrder { get; }
    }
}
