using System;

namespace Gardalor.IpDevices.OutputSoundCodecs
{
    /// <summary>G.711 U-law.</summary>
    [Serializable]
    public class G711UOutputSoundCodec : OutputSoundCodec
    {
    }
}
