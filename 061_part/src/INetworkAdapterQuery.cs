using System.Collections.Generic;
using Gardalor;

/// <summary>The machine's network adapters (WMI, Windows only): their settings, and setting their addresses.</summary>
internal interface INetworkAdapterQuery
{
    List<NetworkAdapterInfo> GetNetworkAdapters();

    IEnumerable<NetworkInterfaceInfo> GetNetworkInterfaces();

    void SetAdapterParameters(string serviceName, string macAddress, bool useDhcp, string[] ipAddresses, string[] subnetMasks, string[] gateways, string[] dnsServers);
}
