using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Marks an event property that the HTTP API hands out, under Name when one is given, else under
    /// its own name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class EventPropertyIsUsedInHttpApiAttribute : Attribute
    {
        public EventPropertyIsUsedInHttpApiAttribute()
        {
        }

        public EventPropertyIsUsedInHttpApiAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
