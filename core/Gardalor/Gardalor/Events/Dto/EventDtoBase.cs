using System;

namespace Gardalor.Events.Dto
{
    /// <summary>
    /// An event in the plain form the program's API hands out: the event's name and the fields a
    /// converter (IEventToDtoConverter) copies into its derived type.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public abstract class EventDtoBase
    {
        protected EventDtoBase(string eventName)
        {
            EventName = eventName;
        }

        public string EventName { get; set; }
    }
}
