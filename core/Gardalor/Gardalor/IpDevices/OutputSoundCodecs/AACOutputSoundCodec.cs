using System;

namespace Gardalor.IpDevices.OutputSoundCodecs
{
    /// <summary>AAC at a bit rate.</summary>
    [Serializable]
    public class AACOutputSoundCodec : OutputSoundCodec
    {
        public int Bitrate { get; set; }

        public int Channels { get; set; }
    }
}
