using System.Net.Sockets;

namespace Gardalor.IpDevices.NetworkPorts
{
    /// <summary>
    /// A network port a device model uses: its key, its default value, its name and comment (string
    /// table keys) and how it is reached.
    /// </summary>
    public class ExternalNetworkPortDescriptor
    {
        public ExternalNetworkPortDescriptor(int portKey, int defaultPortValue, string portName, string comment,
            NetworkPortType portType, ProtocolType protocolType)
        {
            PortKey = portKey;
            DefaultPortValue = defaultPortValue;
            PortName = portName;
            Comment = comment;
            PortType = portType;
            ProtocolType = protocolType;
        }

        public int PortKey { get; }

        public int DefaultPortValue { get; }

        public string PortName { get; }

        public string Comment { get; }

        public NetworkPortType PortType { get; }

        public ProtocolType ProtocolType { get; }
    }
}
