using System;

namespace Gardalor.Schedule
{
    /// <summary>A task a channel runs on a schedule.</summary>
    [Serializable]
    public class ScheduledTask
    {
        public Guid Id { get; set; }

        /// <summary>How the task is named in the log.</summary>
        public string DescrForLog { get; set; }
    }
}
