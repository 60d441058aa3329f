using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Marks an event field that the HTTP API hands out, under the given name (without one, under the
    /// field's own name).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class EventFieldIsUsedInHttpApiAttribute : Attribute
    {
        public EventFieldIsUsedInHttpApiAttribute()
        {
        }

        public EventFieldIsUsedInHttpApiAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
