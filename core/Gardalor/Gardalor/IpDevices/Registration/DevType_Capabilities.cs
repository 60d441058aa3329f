using System;

namespace Gardalor.IpDevices.Registration
{
    /// <summary>What a device model's driver offers beyond the common connection.</summary>
    [Flags]
    public enum DevType_Capabilities
    {
        None = 0,
        /// <summary>The driver opens a camera service that reads the device's own settings (profiles).</summary>
        IsSupportOfGetCameraServiceMethod = 1
    }
}
