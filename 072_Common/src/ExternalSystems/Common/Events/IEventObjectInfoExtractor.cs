/*
 * Lets event handling read an event's key for a given object type and convert the event to a raw
 * event.
 */
using Gardalor.RealTimeFrameProviding;

namespace ExternalSystems.Common.Events
{
    public interface IEventObjectInfoExtractor<T> where T : IEventDto
    {
        bool TryGetObjectKey(T eventDto, ExternalSystemObjectTypes objectType, out string objectKey);
        RawEvent ConvertToRawEvent(T eventDto);
    }
}
