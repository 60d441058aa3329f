/*
 * Immutable record that bundles a raw event with its channel id, event categories, optional
 * overridden event id and event description; each value is set once in the constructor and read
 * through get-only properties, as CoreEventSerializer builds it before serializing.
 */
using Gardalor.RealTimeFrameProviding;
using System;

public sealed class EventEnvelope
{
    private readonly Guid channelId;
    private readonly Guid? overriddenEventId;

    public EventEnvelope(RawEvent rawEvent, Guid channelId, EventCategories eventCategories,
        Guid? overriddenEventId, EventDescription eventDescription)
    {
        RawEvent = rawEvent;
        this.channelId = channelId;
        EventCategories = eventCategories;
        this.overriddenEventId = overriddenEventId;
        EventDescription = eventDescription;
    }

    public RawEvent RawEvent { get; }

    public Guid ChannelId
    {
        get { return channelId; }
    }

    public EventCategories EventCategories { get; }

    public Guid? OverriddenEventId
    {
        get { return overriddenEventId; }
    }

    public EventDescription EventDescription { get; }
}
