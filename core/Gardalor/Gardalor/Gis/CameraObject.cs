using System;

namespace Gardalor.Gis
{
    /// <summary>A camera placed on a GIS plan: the channel it shows.</summary>
    public class CameraObject : BaseObject
    {
        public Guid ChannelId { get; set; }
    }
}
