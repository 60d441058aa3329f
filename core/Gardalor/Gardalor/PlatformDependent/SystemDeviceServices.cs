namespace Gardalor.PlatformDependent
{
    /// <summary>What the platform tells of the machine's devices.</summary>
    public class SystemDeviceServices
    {
        public CpuDeviceInfo GetCpuInfo()
        {
            return new CpuDeviceInfo();
        }
    }
}
