/*
 * Tests whether a network port can be used, either by binding it on this machine or by reaching it
 * at the device address given at construction. The public check picks one of four private probes
 * from the description's protocol (TCP or UDP) and port type (local or remote). Each probe opens a
 * socket, disposes of it at once and signals failure only by throwing. The caller turns any
 * exception into false, so a port counts as available when its probe raises no error.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Configurator.TabCameras.NetworkPortsSetup.Model
{
    internal class NetworkPortAvailableChecker : INetworkPortAvailabilityChecker
    {
        /// <summary>
        /// Milliseconds, set as the send and receive timeout on the sockets the probes create.
        /// </summary>
        private const int PortCheckingTimeout = 3000;
        private readonly string _deviceAddress;
        private readonly AddressFamily _addressFamily;
        private readonly IPAddress _localAddress;

        public NetworkPortAvailableChecker(string deviceAddress, bool isIPv6)
        {
            if (deviceAddress == null)
            {
                throw new ArgumentNullException("deviceAddress");
            }

            _deviceAddress = deviceAddress;
            // Every remote probe and the UDP local probe create their client with this family.
            _addressFamily = isIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork;
            // Local probes bind to this wildcard address, so they test the port number itself
            // rather than one interface.
            _localAddress = isIPv6 ? IPAddress.IPv6Any : IPAddress.Any;
        }

        public async Task<bool> CheckNetworkPortAvailibilityAsync(NetworkPortDescription portDescription)
        {
            if (portDescription == null)
            {
                throw new ArgumentNullException("portDescription");
            }
            
            // Stays true when the protocol or port type matches none of the branches below,
            // because then no probe runs.
            bool isAvailable = true;

            try
            {
                if (portDescription.ProtocolType == ProtocolType.Tcp)
                {
                    if (portDescription.PortType == Gardalor.IpDevices.NetworkPorts.NetworkPortType.Local)
                    {
                        CheckTcpLocalPort(portDescription);
                    }
                    else if (portDescription.PortType == Gardalor.IpDevices.NetworkPorts.NetworkPortType.Remote)
                    {
                        await CheckTcpRemotePortAsync(portDescription);
                    }
                }
                else if (portDescription.ProtocolType == ProtocolType.Udp)
                {
                    if (portDescription.PortType == Gardalor.IpDevices.NetworkPorts.NetworkPortType.Local)
                    {
                        CheckUdpLocalPort(portDescription);
                    }
                    else if (portDescription.PortType == Gardalor.IpDevices.NetworkPorts.NetworkPortType.Remote)
                    {
                        CheckUdpRemotePort(portDescription);
                    }
                }
            }
            catch (Exception ex)
            {
                // Example: a local TCP check of port 8080 while another process holds it makes the
                // bind throw SocketException, giving false with no log entry; any other exception
                // type also gives false but is logged.
                isAvailable = false;
                if (!(ex is SocketException))
                {
                    LoggerFactory.LogException(ex, string.Format("Error testing port: {0} {1} {2}", portDescription.ProtocolType, portDescription.PortType, portDescription.PortValue));  
                }                             
            }

            return isAvailable;
        }

        private async Task CheckTcpRemotePortAsync(NetworkPortDescription portDescription)
        {
            using (TcpClient tcpClient = new TcpClient(_addressFamily))
            {
                tcpClient.ReceiveTimeout = PortCheckingTimeout;
                tcpClient.SendTimeout = PortCheckingTimeout;
                // Completes only once a connection is made; a refused or unreachable port throws
                // SocketException, which the caller maps to false.
                await tcpClient.ConnectAsync(_deviceAddress, portDescription.PortValue);
            }
        }

        private void CheckTcpLocalPort(NetworkPortDescription portDescription)
        {
            // This constructor binds the new socket to the endpoint, so a port already bound
            // elsewhere throws here; the empty block only releases the socket again.
            using (TcpClient tcpClient = new TcpClient(new IPEndPoint(_localAddress, portDescription.PortValue)))
            {
            }
        }

        private void CheckUdpRemotePort(NetworkPortDescription portDescription)
        {
            using (UdpClient udpClient = new UdpClient(_addressFamily))
            {
                udpClient.Client.ReceiveTimeout = PortCheckingTimeout;
                udpClient.Client.SendTimeout = PortCheckingTimeout;
                // Connecting a UDP socket sends no datagram; it only sets the default remote
                // endpoint, so success means the address was resolved and accepted, with no reply
                // from the device involved.
                udpClient.Connect(_deviceAddress, portDescription.PortValue);
            }
        }

        private void CheckUdpLocalPort(NetworkPortDescription portDescription)
        {
            using (UdpClient udpClient = new UdpClient(_addressFamily))
            {
                udpClient.Client.ReceiveTimeout = PortCheckingTimeout;
                udpClient.Client.SendTimeout = PortCheckingTimeout;   
                // Bind throws SocketException when the port is already in use, which the caller
                // reads as unavailable.
                udpClient.Client.Bind(new IPEndPoint(_localAddress, portDescription.PortValue));
            }
        }
    }
}
