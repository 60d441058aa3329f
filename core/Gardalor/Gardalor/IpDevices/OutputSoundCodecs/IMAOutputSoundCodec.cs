using System;

namespace Gardalor.IpDevices.OutputSoundCodecs
{
    /// <summary>IMA ADPCM.</summary>
    [Serializable]
    public class IMAOutputSoundCodec : OutputSoundCodec
    {
        public SoundBitOrder BitOrder { get; set; }
    }
}
