/// <summary>
/// Filters each incoming record against the channel's receiving settings and forwards accepted ones
/// through the supplied delegate. The filter is built once in the constructor. OnRawEvent copies
/// the record's fields into a LanvizaRawEvent, turning the event and object ids into strings
/// through interpolation. It then calls the delegate with false as the second argument; rejected
/// records return without a call.
/// </summary>
internal class RawEventRelay
{
    private readonly Gardalor.Action_.GenerateEventDelegate _generateEventDelegate;
    private readonly LanvizaEventFilter _eventReceivingFilter;

    public RawEventRelay(Gardalor.Action_.GenerateEventDelegate generateEventDelegate, Lanviza.Settings.ChannelSpecificSettings.LanvizaEventReceivingSettings lanvizaEventReceivingSettings)
    {
        _generateEventDelegate = generateEventDelegate;
        _eventReceivingFilter = new LanvizaEventFilter(lanvizaEventReceivingSettings);
    }

    public void OnRawEvent(LanvizaEventRecord eventArgs)
    {
        bool accepted = _eventReceivingFilter.PassesFilter(eventArgs);
        if (!accepted)
            return;
        var rawEvent = new Lanviza.LanvizaRawEvent
        {
            EventId = $"{eventArgs.EventId}",
            DateTime = eventArgs.DateTime,
            ObjectId = $"{eventArgs.ObjectId}",
            Name = eventArgs.Name,
            EventTypeCode = eventArgs.Type,
            Message = eventArgs.Message
        };
        _generateEventDelegate(rawEvent, false);
    }
}
