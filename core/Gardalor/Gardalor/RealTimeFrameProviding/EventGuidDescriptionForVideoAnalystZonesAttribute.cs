using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Marks a Guid event field that names one of the zones of the given video analyst.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class EventGuidDescriptionForVideoAnalystZonesAttribute : Attribute
    {
        public EventGuidDescriptionForVideoAnalystZonesAttribute(string analystId)
        {
            AnalystId = new Guid(analystId);
        }

        public Guid AnalystId { get; }
    }
}
