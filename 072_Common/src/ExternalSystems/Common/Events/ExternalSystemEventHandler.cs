/*
 * Decides which incoming events to forward and passes each accepted one, converted to a raw event,
 * to the generate-event delegate. When filtering is off, every event passes. Otherwise an event
 * passes only if, for some configured object type, the extractor finds a key equal to the Key of a
 * monitoring object listed under that type.
 */
using Gardalor;

namespace ExternalSystems.Common.Events
{
    public abstract class ExternalSystemEventHandler<TEventDto> where TEventDto : IEventDto
    {
        private readonly EventReceivingSettings _eventReceivingSettings;
        private readonly Gardalor.Action_.GenerateEventDelegate _generateEventDelegate;
        private readonly IEventObjectInfoExtractor<TEventDto> _eventObjectInfoExtractor;

        protected ExternalSystemEventHandler(
            EventReceivingSettings eventReceivingSettings,
            IEventObjectInfoExtractor<TEventDto> eventObjectInfoExtractor,
            Gardalor.Action_.GenerateEventDelegate generateEventDelegate)
        {
            _eventReceivingSettings = eventReceivingSettings;
            _generateEventDelegate = generateEventDelegate;
            _eventObjectInfoExtractor = eventObjectInfoExtractor;
        }

        public void HandleExternalSystemEvent(TEventDto eventDto)
        {
            if (!IsSuitableEvent(eventDto))
            {
                return;
            }

            var rawEvent = _eventObjectInfoExtractor.ConvertToRawEvent(eventDto);
            _generateEventDelegate.Invoke(rawEvent, false);
        }

        private bool IsSuitableEvent(TEventDto eventDto)
        {
            if (!_eventReceivingSettings.IsObjectFilteringEnabled)
            {
                return true;
            }

            foreach (var mapEntry in _eventReceivingSettings.MonitoringObjects)
            {
                var objectType = mapEntry.Key;
                // A type with no key for this event is skipped rather than rejected. The event
                // fails only when no type produces a match.
                if (!_eventObjectInfoExtractor.TryGetObjectKey(eventDto, objectType, out string objectKey))
                {
                    continue;
                }

                var monitoringObjects = mapEntry.Value;
                foreach (var monitoringObject in monitoringObjects)
                {
                    // This is an ordinal, case-sensitive string comparison.
                    if (monitoringObject.Key == objectKey)
                    {
                        return true;
                    }
                }
            }

            // This is also reached when filtering is on but no monitoring objects are configured,
            // in which case nothing is forwarded.
            return false;
        }
    }
}
