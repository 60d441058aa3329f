namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Turns event field values into display text; handed to <see cref="RawEvent.GetDescription"/>.
    /// </summary>
    public interface IToStringConverter
    {
        /// <summary>The display name of the event type with that id; false when the type is unknown.</summary>
        bool TryConvertToEventName(System.Guid eventId, out string eventName);

        /// <summary>The name of the channel with that id; false when the channel is unknown.</summary>
        bool TryConvertToChannelName(System.Guid channelId, out string channelName);
    }
}
