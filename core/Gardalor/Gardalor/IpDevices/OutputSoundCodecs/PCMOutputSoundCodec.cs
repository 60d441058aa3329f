using System;

namespace Gardalor.IpDevices.OutputSoundCodecs
{
    /// <summary>Uncompressed samples.</summary>
    [Serializable]
    public class PCMOutputSoundCodec : OutputSoundCodec
    {
        public int BitsPerSample { get; set; }

        public int Channels { get; set; }
    }
}
