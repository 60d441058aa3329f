using System;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Config;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>Asks the config storage server whether the user may connect one more client to the server (TryAddClientConnectionResponse).</summary>
    [Serializable, GardalorSerializable]
    public class TryAddClientConnectionCommand : BaseClientCommand
    {
        public TryAddClientConnectionCommand()
        {
        }

        public TryAddClientConnectionCommand(Guid serverId, Guid clientId, User user)
        {
            RequestId = Guid.NewGuid();
            CommandType = CommandType.TryAddClientConnection;
            ServerId = serverId;
            ClientId = clientId;
            UserName = user.Name;
        }

        public Guid ServerId { get; set; }

        public Guid ClientId { get; set; }

        public string UserName { get; set; }
    }
}
