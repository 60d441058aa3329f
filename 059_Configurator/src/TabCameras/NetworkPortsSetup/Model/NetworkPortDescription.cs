using System.Net.Sockets;
using Gardalor.IpDevices.NetworkPorts;
using Gardalor.RealTimeFrameProviding;

namespace Configurator.TabCameras.NetworkPortsSetup.Model
{
    /// <summary>
    /// One port of a channel's device: what the device model says of it, with the value the channel
    /// gives it (the default while the user has set none).
    /// </summary>
    internal class NetworkPortDescription
    {
        private readonly ExternalNetworkPortDescriptor _descriptor;

        public NetworkPortDescription(ExternalNetworkPortDescriptor descriptor)
        {
            _descriptor = descriptor;
            PortValue = descriptor.DefaultPortValue;
        }

        public NetworkPortDescription(ExternalNetworkPortDescriptor descriptor, ExternalNetworkPortInfo portInfo)
        {
            _descriptor = descriptor;
            PortValue = portInfo.PortValue;
            IsExternallyDefined = portInfo.IsExternallyDefined;
        }

        public int PortKey => _descriptor.PortKey;

        public int PortDefaultValue => _descriptor.DefaultPortValue;

        public int PortValue { get; set; }

        public bool IsExternallyDefined { get; }

        public NetworkPortType PortType => _descriptor.PortType;

        public ProtocolType ProtocolType => _descriptor.ProtocolType;

        public string LocalizedPortName => Localize(_descriptor.PortName);

        public string LocalizedComment => Localize(_descriptor.Comment);

        private static string Localize(string key)
        {
            return Localization.Strings.GUI.SetupNetworkPorts.ResourceManager.GetString(key) ?? key;
        }
    }
}
