using System.Net.NetworkInformation;

/// <summary>The machine's state: its memory and each network adapter's link speed and traffic.</summary>
internal interface ISystemStateCollector
{
    MemoryStatus GetMemoryStatus();

    double GetLinkSpeedMbps(NetworkInterface networkInterface);

    double GetTrafficMbps(NetworkInterface networkInterface);
}
