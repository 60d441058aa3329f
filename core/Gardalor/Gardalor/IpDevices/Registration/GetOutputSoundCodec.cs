using Gardalor.IpDevices.OutputSoundCodecs;

namespace Gardalor.IpDevices.Registration
{
    /// <summary>Asks the device at the connection parameters the sound codec it takes sound in; null when it takes none.</summary>
    public delegate OutputSoundCodec GetOutputSoundCodec(ConnectionParameters connectionParameters);
}
