using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Marks an event field that holds the general zones of the given video analyst; one per analyst.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public sealed class EventVideoAnalystGeneralZonesAttribute : Attribute
    {
        public EventVideoAnalystGeneralZonesAttribute(string analystId)
        {
            AnalystId = new Guid(analystId);
        }

        public Guid AnalystId { get; }
    }
}
