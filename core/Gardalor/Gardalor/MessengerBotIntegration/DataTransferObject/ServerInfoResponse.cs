using System;
using Gardalor.ClientServer;

namespace Gardalor.MessengerBotIntegration.DataTransferObject
{
    /// <summary>A server's state and its channels' state, as the bot service and the assistant get it.</summary>
    [Serializable, GardalorSerializable]
    public class ServerInfoResponse
    {
        public Guid RequestId { get; set; }

        public Guid ServerId { get; set; }

        public ServerInfo ServerInfo { get; set; }

        public ChannelsInfo ChannelsInfo { get; set; }
    }
}
