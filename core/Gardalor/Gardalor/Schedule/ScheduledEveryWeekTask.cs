using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Gardalor.Schedule
{
    /// <summary>A task run at its start time on the chosen days of every WeekInterval weeks.</summary>
    [Serializable]
    public class ScheduledEveryWeekTask : AnalyticScheduledTask
    {
        [JsonProperty]
        private List<DayOfWeek> _days = new List<DayOfWeek>();

        public ScheduledEveryWeekTask(string taskName, string taskDescription) : base(taskName, taskDescription)
        {
        }

        public int WeekInterval { get; set; } = 1;

        public void AddDay(DayOfWeek day)
        {
            if (!_days.Contains(day))
            {
                _days.Add(day);
            }
        }

        /// <summary>The chosen days, in the order they were added.</summary>
        public List<DayOfWeek> GetDaysList()
        {
            return new List<DayOfWeek>(_days);
        }
    }
}
