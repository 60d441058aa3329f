using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Marks an event type that the ONVIF event service hands out, under its topic and message name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class EventIsUsedInOnvifAttribute : Attribute
    {
        public EventIsUsedInOnvifAttribute(string topic, string messageName)
        {
            Topic = topic;
            MessageName = messageName;
        }

        public string Topic { get; }

        public string MessageName { get; }
    }
}
