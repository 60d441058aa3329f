/*
 * Builds a list of port descriptions from a list of descriptors. Each descriptor is paired with
 * the external port info stored under its PortKey when the dictionary has that key.
 * NetworkPortCheckedEventArgs carries one port description together with a flag saying whether
 * that port was found available.
 */
using System.Collections.Generic;
using Gardalor.IpDevices.NetworkPorts;
using Gardalor.RealTimeFrameProviding;
using Configurator.TabCameras.NetworkPortsSetup.Model;

namespace Configurator.TabCameras.NetworkPortsSetup
{
    internal class NetworkPortCheckedEventArgs
    {
        public NetworkPortDescription PortDescription { get; set; }
        public bool IsPortAvailable { get; set; }
    }

    internal class PortContainersCollectionFactory
    {
        public static List<NetworkPortDescription> Create(Dictionary<int, ExternalNetworkPortInfo> externalNetworkPorts, List<ExternalNetworkPortDescriptor> externalNetworkPortDescriptors)
        {
            // A null descriptor list yields an empty list. externalNetworkPorts must be non-null
            // whenever there is at least one descriptor, because ContainsKey is called on it for
            // each one.
            if (externalNetworkPortDescriptors == null)
            {
                return new List<NetworkPortDescription>();
            }

            var result = new List<NetworkPortDescription>();
            foreach (var externalNetworkPortDescriptor in externalNetworkPortDescriptors)
            {
                // The output keeps the descriptors' count and order. A descriptor with no matching
                // key still gets an entry, built without port info.
                var portDescription = externalNetworkPorts.ContainsKey(externalNetworkPortDescriptor.PortKey)
                                      ? new NetworkPortDescription(externalNetworkPortDescriptor, externalNetworkPorts[externalNetworkPortDescriptor.PortKey])
                                      : new NetworkPortDescription(externalNetworkPortDescriptor);
                result.Add(portDescription);
            }

            return result;
        }
    }

}
