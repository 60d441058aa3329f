using System.Net.NetworkInformation;

/// <summary>The machine's state read through the memory status reader and the network adapter monitor.</summary>
internal class SystemStateCollector : ISystemStateCollector
{
    private readonly IMemoryStatusReader _memoryStatusReader;
    private readonly INetworkAdapterMonitor _networkAdapterMonitor;

    public SystemStateCollector(IMemoryStatusReader memoryStatusReader, INetworkAdapterMonitor networkAdapterMonitor)
    {
        _memoryStatusReader = memoryStatusReader;
        _networkAdapterMonitor = networkAdapterMonitor;
    }

    public MemoryStatus GetMemoryStatus()
    {
        return _memoryStatusReader.ReadMemoryStatus();
    }

    public double GetLinkSpeedMbps(NetworkInterface networkInterface)
    {
        return _networkAdapterMonitor.GetLinkSpeedMbps(networkInterface);
    }

    public double GetTrafficMbps(NetworkInterface networkInterface)
    {
        return _networkAdapterMonitor.GetTrafficMbps(networkInterface);
    }
}
