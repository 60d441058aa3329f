using System;
using Gardalor.ClientServer.WebSockets;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>Subscribes the connection to a camera's events.</summary>
    [Serializable, GardalorSerializable]
    public class SubscribeEventsCommand : BaseClientCommand
    {
        public SubscribeEventsParams SubscribeEventsParams { get; set; }
    }
}
