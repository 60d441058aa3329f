using System;
using Gardalor.ClientServer.RemoteClientControl;

namespace Gardalor
{
    /// <summary>
    /// Who a client connection comes from: the client program's id and kind, its address and port.
    /// </summary>
    public class ClientConnectionData
    {
        public Guid ClientID { get; set; }

        public string ClientIpAddress { get; set; }

        public int ClientPort { get; set; }

        public ClientType Type { get; set; }
    }
}
