// Stands in for an IP camera that can't be had here, on 127.0.0.1: its web port answers HTTP (401 without the
// camera's login when it has one, else 200), its RTSP port answers RTSP requests (OPTIONS, DESCRIBE) with
// 200, and a WS-Discovery probe sent to its discovery port gets a ProbeMatch that names the camera and its
// ONVIF device service on the web port. Port 0 picks a free port.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Stubs
{
    public sealed class CameraDeviceStandIn : IDisposable
    {
        private readonly TcpListener _http;
        private readonly TcpListener _rtsp;
        private readonly UdpClient _discovery;
        private readonly string _name;
        private readonly string _authorization;
        private volatile bool _stopped;

        public CameraDeviceStandIn(int httpPort, int rtspPort, int discoveryPort, string name, string login = null, string password = null)
        {
            _name = name;
            _authorization = login == null ? null : "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(login + ":" + password));
            _http = Listen(httpPort);
            _rtsp = Listen(rtspPort);
            _discovery = new UdpClient(new IPEndPoint(IPAddress.Loopback, discoveryPort));
            HttpPort = ((IPEndPoint)_http.LocalEndpoint).Port;
            RtspPort = ((IPEndPoint)_rtsp.LocalEndpoint).Port;
            DiscoveryPort = ((IPEndPoint)_discovery.Client.LocalEndPoint).Port;
            Start(() => Serve(_http, AnswerHttp));
            Start(() => Serve(_rtsp, AnswerRtsp));
            Start(AnswerProbes);
        }

        public int HttpPort { get; }

        public int RtspPort { get; }

        public int DiscoveryPort { get; }

        /// <summary>The first line of every request the camera got on its web and RTSP ports.</summary>
        public List<string> Requests { get; } = new List<string>();

        public void Dispose()
        {
            _stopped = true;
            _http.Stop();
            _rtsp.Stop();
            _discovery.Close();
        }

        private static TcpListener Listen(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            return listener;
        }

        private static void Start(ThreadStart work)
        {
            new Thread(work) { IsBackground = true }.Start();
        }

        private void Serve(TcpListener listener, Func<List<string>, string> answer)
        {
            while (!_stopped)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }

                Start(() => Talk(client, answer));
            }
        }

        private void Talk(TcpClient client, Func<List<string>, string> answer)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var headers = new List<string>();
                    for (string line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine())
                    {
                        headers.Add(line);
                    }

                    if (headers.Count == 0)
                    {
                        return;
                    }

                    lock (Requests)
                    {
                        Requests.Add(headers[0]);
                    }

                    byte[] bytes = Encoding.ASCII.GetBytes(answer(headers));
                    stream.Write(bytes, 0, bytes.Length);
                }
                catch (IOException)
                {
                }
            }
        }

        private string AnswerHttp(List<string> headers)
        {
            bool isAuthorized = _authorization == null || headers.Exists(header => header.Equals("Authorization: " + _authorization, StringComparison.OrdinalIgnoreCase));
            string body = isAuthorized ? "<html><body>" + _name + "</body></html>" : string.Empty;
            return (isAuthorized ? "HTTP/1.1 200 OK\r\n" : "HTTP/1.1 401 Unauthorized\r\nWWW-Authenticate: Basic realm=\"camera\"\r\n") +
                   "Content-Type: text/html\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body;
        }

        private static string AnswerRtsp(List<string> headers)
        {
            string sequence = headers.Find(header => header.StartsWith("CSeq:", StringComparison.OrdinalIgnoreCase)) ?? "CSeq: 1";
            return "RTSP/1.0 200 OK\r\n" + sequence + "\r\nPublic: OPTIONS, DESCRIBE, SETUP, PLAY, TEARDOWN\r\n\r\n";
        }

        private void AnswerProbes()
        {
            while (!_stopped)
            {
                try
                {
                    var sender = new IPEndPoint(IPAddress.Any, 0);
                    string probe = Encoding.UTF8.GetString(_discovery.Receive(ref sender));
                    if (!probe.Contains("discovery/Probe"))
                    {
                        continue;
                    }

                    Match messageId = Regex.Match(probe, "<[^>]*MessageID>([^<]*)<");
                    byte[] match = Encoding.UTF8.GetBytes(CreateProbeMatch(messageId.Success ? messageId.Groups[1].Value : string.Empty));
                    _discovery.Send(match, match.Length, sender);
                }
                catch (Exception)
                {
                    if (_stopped)
                    {
                        return;
                    }
                }
            }
        }

        private string CreateProbeMatch(string relatesTo)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                   "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://schemas.xmlsoap.org/ws/2004/08/addressing\" xmlns:d=\"http://schemas.xmlsoap.org/ws/2005/04/discovery\">" +
                   "<s:Header><a:Action>http://schemas.xmlsoap.org/ws/2005/04/discovery/ProbeMatches</a:Action>" +
                   "<a:RelatesTo>" + relatesTo + "</a:RelatesTo></s:Header>" +
                   "<s:Body><d:ProbeMatches><d:ProbeMatch>" +
                   "<a:EndpointReference><a:Address>urn:uuid:" + Guid.NewGuid() + "</a:Address></a:EndpointReference>" +
                   "<d:Types>dn:NetworkVideoTransmitter</d:Types>" +
                   "<d:Scopes>onvif://www.onvif.org/type/video_encoder onvif://www.onvif.org/name/" + Uri.EscapeDataString(_name) +
                   " onvif://www.onvif.org/hardware/StandInCamera</d:Scopes>" +
                   "<d:XAddrs>http://127.0.0.1:" + HttpPort + "/onvif/device_service</d:XAddrs>" +
                   "<d:MetadataVersion>1</d:MetadataVersion>" +
                   "</d:ProbeMatch></d:ProbeMatches></s:Body></s:Envelope>";
        }
    }
}
