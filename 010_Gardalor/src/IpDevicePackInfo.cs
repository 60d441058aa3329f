using System.Linq;
using Gardalor;
using Gardalor.Config;
using Gardalor.IPDevice;

/// <summary>
/// The server's device pack is its device registry (DeviceTypes.json beside the program); its version is
/// that of the assembly that reads it. No device models, no pack.
/// </summary>
internal class IpDevicePackInfo : IService, IIpDevicePackInfo
{
    public System.Version Version
    {
        get { return DevTypesManager.GetInstance().DevTypes.Any() ? typeof(DevTypesManager).Assembly.GetName().Version : null; }
    }
}
