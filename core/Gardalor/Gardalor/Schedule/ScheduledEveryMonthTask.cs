using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Gardalor.Schedule
{
    /// <summary>
    /// A task run at its start time on the chosen days (1 to 31; 32 is the month's last day) of the
    /// chosen months (1 to 12).
    /// </summary>
    [Serializable]
    public class ScheduledEveryMonthTask : AnalyticScheduledTask
    {
        [JsonProperty]
        private List<int> _months = new List<int>();

        [JsonProperty]
        private List<int> _days = new List<int>();

        public ScheduledEveryMonthTask(string taskName, string taskDescription) : base(taskName, taskDescription)
        {
        }

        public void AddMonth(int month)
        {
            if (!_months.Contains(month))
            {
                _months.Add(month);
            }
        }

        public void AddDay(int day)
        {
            if (!_days.Contains(day))
            {
                _days.Add(day);
            }
        }

        public List<int> GetMonthList()
        {
            return new List<int>(_months);
        }

        public List<int> GetDaysList()
        {
            return new List<int>(_days);
        }
    }
}
