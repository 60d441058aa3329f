using System;
using Gardalor;

/// <summary>No device pack comes with this server: its version is null.</summary>
internal class IpDevicePackInfo : IService, IIpDevicePackInfo
{
    public Version Version
    {
        get { return null; }
    }
}
