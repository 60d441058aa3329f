using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// An event as the server hands it on: the event, the channel it belongs to (Guid.Empty for the
    /// system), who caused it and its category.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class CoreEvent
    {
        public CoreEvent(Guid channelId, RawEvent rawEvent, EventInitiator initiator, EventCategories eventCategory)
        {
            ChannelId = channelId;
            RawEvent = rawEvent;
            Initiator = initiator;
            EventCategory = eventCategory;
        }

        public Guid ChannelId { get; }

        public RawEvent RawEvent { get; }

        public EventInitiator Initiator { get; }

        public EventCategories EventCategory { get; }

        /// <summary>True for an event of the system as a whole (no channel).</summary>
        public bool IsSystemEvent()
        {
            return ChannelId == Guid.Empty;
        }

        public static CoreEvent CreateSystemEvent(RawEvent rawEvent, EventInitiator initiator, EventCategories eventCategory = EventCategories.None)
        {
            return new CoreEvent(Guid.Empty, rawEvent, initiator, eventCategory);
        }

        public static CoreEvent CreateChannelEvent(Guid channelId, RawEvent rawEvent, EventInitiator initiator, EventCategories eventCategory)
        {
            rawEvent.ChannelId = channelId;
            return new CoreEvent(channelId, rawEvent, initiator, eventCategory);
        }
    }
}
