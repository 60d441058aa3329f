using System;

namespace Gardalor.Schedule
{
    /// <summary>A task run at its start time every DayInterval days.</summary>
    [Serializable]
    public class ScheduledEveryDayTask : AnalyticScheduledTask
    {
        public ScheduledEveryDayTask(string taskName, string taskDescription) : base(taskName, taskDescription)
        {
        }

        public int DayInterval { get; set; } = 1;
    }
}
