using System;

namespace Gardalor.Schedule
{
    /// <summary>A task run from its start time on every Interval units.</summary>
    [Serializable]
    public class ScheduledByIntervalTask : AnalyticScheduledTask
    {
        public enum IntervalUnit
        {
            Seconds,
            Minutes,
            Hours
        }

        public ScheduledByIntervalTask(string taskName, string taskDescription) : base(taskName, taskDescription)
        {
        }

        public IntervalUnit Unit { get; set; }

        public uint Interval { get; set; }

        /// <summary>The interval in seconds.</summary>
        public uint IntervalS
        {
            get
            {
                switch (Unit)
                {
                    case IntervalUnit.Hours:
                        return Interval * 3600;
                    case IntervalUnit.Minutes:
                        return Interval * 60;
                    default:
                        return Interval;
                }
            }
        }
    }
}
