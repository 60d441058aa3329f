using System;

namespace Gardalor.Schedule
{
    /// <summary>A task run once, at its start time.</summary>
    [Serializable]
    public class ScheduledOnceOnlyTask : AnalyticScheduledTask
    {
        public ScheduledOnceOnlyTask(string taskName, string taskDescription) : base(taskName, taskDescription)
        {
        }
    }
}
