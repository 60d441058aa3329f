using System;

namespace Gardalor.IpDevices.OutputSoundCodecs
{
    /// <summary>The codec a device takes the sound it plays in, and the size of the portions it is sent in.</summary>
    [Serializable, GardalorSerializable]
    public abstract class OutputSoundCodec
    {
        public int SamplesRate { get; set; }

        public int DesiredCompressedPortionSize { get; set; }
    }
}
