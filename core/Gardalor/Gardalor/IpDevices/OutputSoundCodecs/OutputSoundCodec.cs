using System;

namespace Gardalor.IpDevices.OutputSoundCodecs
{
    /// <summary>The sound format a device takes sound in: the codec's name and its sample rate.</summary>
    [Serializable, GardalorSerializable]
    public class OutputSoundCodec
    {
        public string Name { get; set; }

        public int SampleRate { get; set; }
    }
}
