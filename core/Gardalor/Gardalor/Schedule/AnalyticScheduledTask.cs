using System;

namespace Gardalor.Schedule
{
    /// <summary>A scheduled task of a video analytics module (a scheduled report).</summary>
    [Serializable]
    public class AnalyticScheduledTask : ScheduledTask
    {
        /// <summary>The analytics module the task belongs to.</summary>
        public Guid AnalyticId { get; set; }
    }
}
