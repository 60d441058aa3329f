using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// The identity of the source (module or analyst) that raises an event type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    public sealed class EventSourceAttribute : Attribute
    {
        public EventSourceAttribute(string sourceId)
        {
            SourceId = new Guid(sourceId);
        }

        public Guid SourceId { get; }
    }
}
