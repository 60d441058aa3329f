using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Marks an event field that the ONVIF event service hands out.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class EventFieldIsUsedInOnvifAttribute : Attribute
    {
    }
}
