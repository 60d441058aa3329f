namespace Gardalor.IpDevices.Registration
{
    /// <summary>The registration of a device model the program can connect.</summary>
    public class DevType_RegInfo
    {
    }
}
