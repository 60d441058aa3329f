using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Marks an event field that older saved events may lack; reading such an event leaves it at its default.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class EventFieldIsOptionalForReadingAttribute : Attribute
    {
    }
}
