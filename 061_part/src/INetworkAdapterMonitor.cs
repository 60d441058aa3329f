using System.Net.NetworkInformation;

/// <summary>The network adapters' link speed and traffic in Mbit/s, from the performance counters (Windows).</summary>
internal interface INetworkAdapterMonitor
{
    double GetLinkSpeedMbps(NetworkInterface networkInterface);

    double GetTrafficMbps(NetworkInterface networkInterface);

    void RefreshAdapters();
}
