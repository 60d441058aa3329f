using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Marks an event property that the HTTP API hands out under its own name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class EventPropertyIsUsedInHttpApiAttribute : Attribute
    {
    }
}
