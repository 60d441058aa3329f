using System;

namespace Gardalor.IpDevices.Registration
{
    /// <summary>The stream settings a device model lets the program set.</summary>
    [Flags]
    public enum DeviceParameters
    {
        None = 0,
        Resolution = 1,
        FrameRate = 2,
        Compression = 4,
        Profile = 8,

        /// <summary>The same flags under the names the stream settings dialog reads.</summary>
        HasResolution = Resolution,
        HasFrameRate = FrameRate,
        HasCompression = Compression
    }
}
