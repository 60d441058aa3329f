/// <summary>
/// Turns each raw event from the shared source into a server event for one channel, but only after
/// this channel's own filter accepts it.
/// </summary>
internal class RawEventRelay
{
    private readonly Gardalor.Action_.GenerateEventDelegate _generateEventDelegate;
    private readonly EventReceivingFilter _eventReceivingFilter;

    public RawEventRelay(Gardalor.Action_.GenerateEventDelegate generateEventDelegate, Lanviza.Settings.ChannelSpecificSettings.LanvizaEventReceivingSettings lanvizaEventReceivingSettings)
    {
        _generateEventDelegate = generateEventDelegate;
        _eventReceivingFilter = new EventReceivingFilter(lanvizaEventReceivingSettings);
    }

    public void OnRawEvent(LanvizaEventArgs eventArgs)
    {
        bool accepted = _eventReceivingFilter.IsAccepted(eventArgs);
        if (!accepted)
            return;
        // Ids are formatted as strings by interpolation. Rejected events never get this far.
        var rawEvent = new Lanviza.LanvizaRawEvent
        {
            EventId = $"{eventArgs.GetEventId()}",
            DateTime = eventArgs.GetDateTime(),
            ObjectId = $"{eventArgs.GetObjectId()}",
            Name = eventArgs.GetName(),
            EventTypeCode = eventArgs.GetEventTypeCode(),
            Message = eventArgs.GetMessage()
        };
        // Relayed events always pass false as the second argument.
        _generateEventDelegate(rawEvent, false);
    }
}
