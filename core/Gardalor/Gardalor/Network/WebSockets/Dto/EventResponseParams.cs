using System;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>An event a server sends to those subscribed to its events.</summary>
    [Serializable, GardalorSerializable]
    public class EventResponseParams
    {
        public object Event { get; set; }
    }
}
