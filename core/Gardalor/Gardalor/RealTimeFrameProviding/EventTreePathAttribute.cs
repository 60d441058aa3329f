using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Where an event type stands in the event tree that the user picks events from: one path per place.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class EventTreePathAttribute : Attribute
    {
        public EventTreePathAttribute(params string[] paths)
        {
            Paths = paths;
        }

        public string[] Paths { get; }
    }
}
