using System;
using System.Collections.Generic;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.WebSockets;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>Tells the config storage server that these connections to the server ended.</summary>
    [Serializable, GardalorSerializable]
    public class RemoveClientsConnectionsCommand : BaseClientCommand
    {
        public RemoveClientsConnectionsCommand()
        {
        }

        public RemoveClientsConnectionsCommand(Guid serverId, List<RemoteConnectionInfo> connections)
        {
            RequestId = Guid.NewGuid();
            CommandType = CommandType.RemoveClientsConnections;
            ServerId = serverId;
            Connections = connections;
        }

        public Guid ServerId { get; set; }

        public List<RemoteConnectionInfo> Connections { get; set; }
    }
}
