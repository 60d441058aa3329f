using System;

namespace Gardalor.Config
{
    /// <summary>A weekly schedule: the intervals of each day, Monday first (index 0).</summary>
    [Serializable]
    public class WeekIntervals
    {
        public DayIntervals[] Days { get; set; } =
        {
            new DayIntervals(), new DayIntervals(), new DayIntervals(), new DayIntervals(),
            new DayIntervals(), new DayIntervals(), new DayIntervals()
        };

        /// <summary>Every day holds the same intervals.</summary>
        public bool IsAllDaysOfWeekEqual { get; set; }

        public DayIntervals GetDay(int dayIndex)
        {
            return Days[IsAllDaysOfWeekEqual ? 0 : dayIndex];
        }

        public void SetInterval(int dayIndex, DayIntervals intervals)
        {
            Days[dayIndex] = intervals;
        }
    

        /// <summary>Some interval of the week records on motion.</summary>
        public bool AnyIntervalsByDetection => Array.Exists(Days, day => day.Statuses.Contains(SelectedStatus.Motion));
    }
}
