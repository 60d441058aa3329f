using System;
using Gardalor.Action_;

namespace Gardalor.Schedule
{
    /// <summary>
    /// A scheduled task that may belong to a video analytics module: then it builds the module's report
    /// (AnalyticId and ReportAction set). Each kind of schedule derives from it.
    /// </summary>
    [Serializable]
    public class AnalyticScheduledTask : ScheduledTask
    {
        public AnalyticScheduledTask()
        {
        }

        protected AnalyticScheduledTask(string taskName, string taskDescription) : base(taskName, taskDescription)
        {
        }

        /// <summary>The analytics module the task belongs to; Guid.Empty for a channel's own task.</summary>
        public Guid AnalyticId { get; set; }

        /// <summary>The report the task builds and sends; null when it builds none.</summary>
        public ReportAction ReportAction { get; set; }
    }
}
