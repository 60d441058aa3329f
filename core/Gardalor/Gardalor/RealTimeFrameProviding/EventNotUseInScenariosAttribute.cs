using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Marks an event type that scenarios are not offered.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class EventNotUseInScenariosAttribute : Attribute
    {
    }
}
