using System;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>The camera whose events are wanted, and the form they come in.</summary>
    [Serializable, GardalorSerializable]
    public class SubscribeEventsParams
    {
        public Guid CameraId { get; set; }

        public EventFormat EventFormat { get; set; }
    }
}
