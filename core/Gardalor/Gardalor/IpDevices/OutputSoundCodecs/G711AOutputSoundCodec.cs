using System;

namespace Gardalor.IpDevices.OutputSoundCodecs
{
    /// <summary>G.711 A-law.</summary>
    [Serializable]
    public class G711AOutputSoundCodec : OutputSoundCodec
    {
    }
}
