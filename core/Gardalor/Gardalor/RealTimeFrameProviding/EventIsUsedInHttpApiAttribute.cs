using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Marks an event type that the HTTP API hands out.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class EventIsUsedInHttpApiAttribute : Attribute
    {
    }
}
