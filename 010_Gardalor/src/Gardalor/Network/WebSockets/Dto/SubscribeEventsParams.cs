using System;

namespace Gardalor.Network.WebSockets.Dto
{
    [Serializable, GardalorSerializable]
    public class SubscribeEventsParams
    {
        public Guid CameraId { get; set; }

        public EventFormat EventFormat { get; set; }
    }
}
