using System;
using Gardalor.ClientServer.WebSockets;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>Asks for the events of a camera (all events with an empty camera id), each sent with this command's RequestId.</summary>
    [Serializable, GardalorSerializable]
    public class SubscribeEventsCommand : BaseClientCommand
    {
        public SubscribeEventsParams SubscribeEventsParams { get; set; }
    }
}
