using System;
using System.Collections.Generic;

namespace Gardalor.ClientServer.RemoteClientControl
{
    /// <summary>The desktop clients connected to one server, as the server reports them to the config storage.</summary>
    [Serializable, GardalorSerializable]
    public class ServerRemoteClientsInfo
    {
        public Guid ServerId { get; set; }

        public List<RemoteClientInfo> Clients { get; set; } = new List<RemoteClientInfo>();
    }
}
