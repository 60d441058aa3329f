using System;
using Gardalor.ClientServer.WebSockets;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>Ends the connection's subscriptions to a camera's events.</summary>
    [Serializable, GardalorSerializable]
    public class UnsubscribeEventsCommand : BaseClientCommand
    {
        public Guid CameraId { get; set; }
    }
}
