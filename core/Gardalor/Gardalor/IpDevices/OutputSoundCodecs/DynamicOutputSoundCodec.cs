using System;

namespace Gardalor.IpDevices.OutputSoundCodecs
{
    /// <summary>A codec the device chooses anew at each connection; it is asked each time, not kept.</summary>
    [Serializable, GardalorSerializable]
    public class DynamicOutputSoundCodec : OutputSoundCodec
    {
    }
}
