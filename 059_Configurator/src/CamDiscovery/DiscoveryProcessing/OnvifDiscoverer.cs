using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Gardalor.Util;

namespace Configurator.CamDiscovery.DiscoveryProcessing
{
    /// <summary>
    /// Finds ONVIF cameras of the network by WS-Discovery: sends one Probe for network video transmitters
    /// and collects the ProbeMatches that come back until the time is up.
    /// </summary>
    internal class OnvifDiscoverer
    {
        /// <summary>Where WS-Discovery probes go on a network: its multicast group.</summary>
        public static readonly IPEndPoint MulticastEndPoint = new IPEndPoint(IPAddress.Parse("239.255.255.250"), 3702);

        private static readonly XNamespace Discovery = "http://schemas.xmlsoap.org/ws/2005/04/discovery";

        private readonly IPEndPoint _probeEndPoint;

        /// <param name="probeEndPoint">Where the probe is sent: the multicast group, or one device.</param>
        public OnvifDiscoverer(IPEndPoint probeEndPoint)
        {
            _probeEndPoint = probeEndPoint;
        }

        public async Task<List<DiscoveredDevice>> DiscoverAsync(TimeSpan timeout)
        {
            var devices = new List<DiscoveredDevice>();
            using (var client = new UdpClient(new IPEndPoint(IPAddress.Any, 0)))
            {
                byte[] probe = Encoding.UTF8.GetBytes(CreateProbe(Guid.NewGuid()));
                await client.SendAsync(probe, probe.Length, _probeEndPoint);

                DateTime end = DateTime.UtcNow + timeout;
                while (true)
                {
                    TimeSpan left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        break;
                    }

                    Task<UdpReceiveResult> receive = client.ReceiveAsync();
                    if (await Task.WhenAny(receive, Task.Delay(left)) != receive)
                    {
                        break;
                    }

                    foreach (DiscoveredDevice device in ParseProbeMatches(Encoding.UTF8.GetString(receive.Result.Buffer)))
                    {
                        if (devices.All(known => known.Address != device.Address))
                        {
                            devices.Add(device);
                        }
                    }
                }
            }

            return devices;
        }

        public static string CreateProbe(Guid messageId)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                   "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://schemas.xmlsoap.org/ws/2004/08/addressing\">" +
                   "<s:Header>" +
                   "<a:Action s:mustUnderstand=\"1\">http://schemas.xmlsoap.org/ws/2005/04/discovery/Probe</a:Action>" +
                   "<a:MessageID>urn:uuid:" + messageId + "</a:MessageID>" +
                   "<a:ReplyTo><a:Address>http://schemas.xmlsoap.org/ws/2004/08/addressing/role/anonymous</a:Address></a:ReplyTo>" +
                   "<a:To s:mustUnderstand=\"1\">urn:schemas-xmlsoap-org:ws:2005:04:discovery</a:To>" +
                   "</s:Header>" +
                   "<s:Body><Probe xmlns=\"http://schemas.xmlsoap.org/ws/2005/04/discovery\">" +
                   "<d:Types xmlns:d=\"http://schemas.xmlsoap.org/ws/2005/04/discovery\" xmlns:dp0=\"http://www.onvif.org/ver10/network/wsdl\">dp0:NetworkVideoTransmitter</d:Types>" +
                   "</Probe></s:Body></s:Envelope>";
        }

        /// <summary>The devices a ProbeMatches message names; nothing for another message or text that is no XML.</summary>
        public static IEnumerable<DiscoveredDevice> ParseProbeMatches(string message)
        {
            XDocument document;
            try
            {
                document = XDocument.Parse(message);
            }
            catch (System.Xml.XmlException)
            {
                return Enumerable.Empty<DiscoveredDevice>();
            }

            return document.Descendants(Discovery + "ProbeMatch").Select(ParseProbeMatch).Where(device => device != null).ToList();
        }

        private static DiscoveredDevice ParseProbeMatch(XElement match)
        {
            List<string> serviceAddresses = ((string)match.Element(Discovery + "XAddrs") ?? string.Empty)
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (serviceAddresses.Count == 0)
            {
                return null;
            }

            string[] scopes = ((string)match.Element(Discovery + "Scopes") ?? string.Empty)
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string host = UrlHelper.GetAddrPointPart(serviceAddresses[0], AddrPointPart.Host, null);
            string port = UrlHelper.GetAddrPointPart(serviceAddresses[0], AddrPointPart.Port, null);
            if (host != null && host.Contains(":"))
            {
                host = "[" + host + "]";
            }

            return new DiscoveredDevice
            {
                Address = port == null || port == "80" ? host : host + ":" + port,
                Name = GetScope(scopes, "name") ?? host,
                Model = GetScope(scopes, "hardware") ?? string.Empty,
                ServiceAddresses = serviceAddresses
            };
        }

        /// <summary>The value of an ONVIF scope such as onvif://www.onvif.org/name/Camera%201, unescaped.</summary>
        private static string GetScope(IEnumerable<string> scopes, string scopeName)
        {
            string prefix = "onvif://www.onvif.org/" + scopeName + "/";
            string scope = scopes.FirstOrDefault(value => value.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
            return scope == null ? null : Uri.UnescapeDataString(scope.Substring(prefix.Length));
        }
    }
}
