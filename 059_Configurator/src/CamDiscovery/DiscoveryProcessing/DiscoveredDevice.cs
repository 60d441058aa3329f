using System;
using System.Collections.Generic;
using System.Linq;
using Configurator.Common;
using Gardalor.Config;

namespace Configurator.CamDiscovery.DiscoveryProcessing
{
    /// <summary>A device that answered the search: where it is and what it calls itself.</summary>
    internal class DiscoveredDevice
    {
        /// <summary>The device's address as a channel keeps it: "host" or "host:port".</summary>
        public string Address { get; set; }

        public string Name { get; set; }

        public string Model { get; set; }

        /// <summary>The addresses of the device's ONVIF services.</summary>
        public List<string> ServiceAddresses { get; set; } = new List<string>();

        /// <summary>The devices whose address no channel of the tree has.</summary>
        public static List<DiscoveredDevice> SelectNew(IEnumerable<DiscoveredDevice> devices, ChannelsConfig channelsConfig)
        {
            var knownAddresses = new HashSet<string>(channelsConfig.SecChannels.Select(channel => channel.AddressPoint), StringComparer.OrdinalIgnoreCase);
            return devices.Where(device => !knownAddresses.Contains(device.Address)).ToList();
        }

        /// <summary>An ONVIF channel for the device, named as the device calls itself.</summary>
        public SecChannel CreateChannel()
        {
            return new SecChannel
            {
                Id = Guid.NewGuid(),
                Name = Name,
                DevTypeId = DeviceHelper.OnvifDeviceGuid,
                AddressPoint = Address
            };
        }
    }
}
