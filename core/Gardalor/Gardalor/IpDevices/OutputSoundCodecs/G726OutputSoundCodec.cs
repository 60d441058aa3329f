using System;

namespace Gardalor.IpDevices.OutputSoundCodecs
{
    /// <summary>G.726 ADPCM at a bit rate of 16, 24, 32 or 40 kbit/s.</summary>
    [Serializable]
    public class G726OutputSoundCodec : OutputSoundCodec
    {
        public int Bitrate { get; set; }

        public SoundBitOrder BitOrder { get; set; }
    }
}
