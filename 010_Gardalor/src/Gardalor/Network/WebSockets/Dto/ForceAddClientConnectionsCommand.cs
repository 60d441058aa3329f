using System;
using System.Collections.Generic;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.WebSockets;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>Hands the config storage server every connection to the server as it stands (after each reconnection).</summary>
    [Serializable, GardalorSerializable]
    public class ForceAddClientConnectionsCommand : BaseClientCommand
    {
        public ForceAddClientConnectionsCommand()
        {
        }

        public ForceAddClientConnectionsCommand(Guid serverId, List<RemoteConnectionInfo> connections)
        {
            RequestId = Guid.NewGuid();
            CommandType = CommandType.ForceAddClientConnections;
            ServerId = serverId;
            Connections = connections;
        }

        public Guid ServerId { get; set; }

        public List<RemoteConnectionInfo> Connections { get; set; }
    }
}
