using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Archiving
{
    /// <summary>
    /// One event as the event archive keeps it: the event, its channel and its category.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ArchiveEvent : IArchiveEvent
    {
        public ArchiveEvent(RawEvent rawEvent, Guid channelId, EventCategories eventCategory)
        {
            RawEvent = rawEvent;
            ChannelId = channelId;
            EventCategory = eventCategory;
        }

        public RawEvent RawEvent { get; }

        public Guid ChannelId { get; }

        public EventCategories EventCategory { get; }
    }
}
