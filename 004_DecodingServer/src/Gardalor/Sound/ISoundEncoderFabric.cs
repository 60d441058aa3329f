using Gardalor.IpDevices.OutputSoundCodecs;

namespace Gardalor.Sound
{
    /// <summary>Makes the encoder of the codec a device takes its sound in.</summary>
    public interface ISoundEncoderFabric
    {
        SoundEncoder CreateFrom(OutputSoundCodec codec);
    }
}
