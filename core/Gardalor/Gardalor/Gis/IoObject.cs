using System;

namespace Gardalor.Gis
{
    /// <summary>A camera's input or output placed on a GIS plan: the channel it belongs to.</summary>
    public class IoObject : BaseObject
    {
        public Guid ChannelId { get; set; }
    }
}
