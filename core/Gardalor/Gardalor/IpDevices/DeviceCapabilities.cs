using System.Collections.Generic;

namespace Gardalor.IpDevices
{
    /// <summary>What a camera reports of itself: the names of its stream profiles (null when it has none).</summary>
    public class DeviceCapabilities
    {
        public List<string> CamerasProfiles { get; set; }
    }
}
