using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using System;

public class CoreEventSerializer
{
    /// <summary>
    /// Получить сообщение с описанием события.
    /// </summary>
    /// <param name="coreEvent">Cобытие.</param>
    /// <param name="overriddenEventId">Переопределённый Id события или null.</param>
    /// <param name="channelsConfigReader">Считыватель конфигурации каналов.</param>
    public static string GetSerializedEvent(CoreEvent coreEvent, Guid? overriddenEventId,
        IChannelsConfigReader channelsConfigReader)
    {
        var serializeDataEvent = new HttpEventJsonSerializer(channelsConfigReader);

        // Throws KeyNotFoundException when the event type's GUID has no registered description.
        var eventDescription =
            EventDescriptionList.GetInstance().EventDescriptions[coreEvent.RawEvent.GetType().GUID];

        // The overridden id is passed on unchanged, null included.
        var eventRecord = new EventEnvelope(coreEvent.RawEvent,
            coreEvent.ChannelId, coreEvent.EventCategory, overriddenEventId, eventDescription);

        return serializeDataEvent.Serialize(eventRecord);
    }
}
