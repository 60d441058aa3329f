using System;
using System.Net;
using System.Net.Sockets;

namespace Gardalor
{
    /// <summary>
    /// Sends one stream of a channel to a multicast group from the chosen network adapter.
    /// </summary>
    public class MulticastStream
    {
        private readonly string _group;
        private readonly int _port;
        private readonly string _nicIp;
        private UdpClient _client;

        public MulticastStream(Guid channelId, string name, string group, int port, string nicIp, StreamTypes streamType)
        {
            ChannelId = channelId;
            Name = name;
            _group = group;
            _port = port;
            _nicIp = nicIp;
            StreamType = streamType;
        }

        public event EventHandler ConnectionClosed;

        public Guid ChannelId { get; }

        public StreamTypes StreamType { get; }

        public string Name { get; }

        public void Start()
        {
            try
            {
                var client = new UdpClient(new IPEndPoint(IPAddress.Parse(_nicIp), 0));
                client.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 16);
                client.Connect(IPAddress.Parse(_group), _port);
                _client = client;
            }
            catch (Exception exception) when (exception is SocketException || exception is FormatException || exception is ArgumentException)
            {
                throw new GardalorException("Cannot send " + Name + " to " + _group + ":" + _port, exception);
            }
        }

        public bool IsRunning()
        {
            return _client != null;
        }

        public void Stop()
        {
            UdpClient client = _client;
            _client = null;
            client?.Close();
        }
    }
}
