using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Names the event processor (by its Guid) whose settings a configurator class edits.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class EventProcessorConfiguratorAttribute : Attribute
    {
        public EventProcessorConfiguratorAttribute(string eventProcessorTypeId)
        {
            EventProcessorTypeId = Guid.Parse(eventProcessorTypeId);
        }

        public Guid EventProcessorTypeId { get; }
    }
}
