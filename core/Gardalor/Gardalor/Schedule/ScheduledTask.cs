using System;
using System.Collections.Generic;
using Gardalor.Action_;

namespace Gardalor.Schedule
{
    /// <summary>A task a channel runs on a schedule: its actions, run from the start time on.</summary>
    [Serializable]
    public class ScheduledTask
    {
        public ScheduledTask()
        {
        }

        protected ScheduledTask(string taskName, string taskDescription)
        {
            Id = Guid.NewGuid();
            TaskName = taskName;
            TaskDescription = taskDescription;
            LocalStartDateTime = DateTime.Now;
        }

        public Guid Id { get; set; }

        /// <summary>How the task is named in the log.</summary>
        public string DescrForLog { get; set; }

        public string TaskName { get; set; }

        public string TaskDescription { get; set; }

        /// <summary>When the task first runs, in local time.</summary>
        public DateTime LocalStartDateTime { get; set; }

        /// <summary>The task still runs when the program starts after the run time has passed.</summary>
        public bool RunEvenAfterTime { get; set; }

        /// <summary>The actions run, in this order.</summary>
        public List<IAction> Actions { get; set; } = new List<IAction>();

        /// <summary>A copy that shares nothing with this task and has an id of its own.</summary>
        public ScheduledTask GetCopyWithNewId()
        {
            ScheduledTask copy = this.DeepCopy();
            copy.Id = Guid.NewGuid();
            return copy;
        }
    }
}
