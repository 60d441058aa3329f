using System;

namespace Gardalor.Action_
{
    /// <summary>An interval of time from TimeFrom to TimeTo; an end left at default(DateTime) is unset.</summary>
    [Serializable]
    public class TimeInterval
    {
        public TimeInterval(DateTime timeFrom, DateTime timeTo)
        {
            TimeFrom = timeFrom;
            TimeTo = timeTo;
        }

        public DateTime TimeFrom { get; }

        public DateTime TimeTo { get; }

        /// <summary>The interval as times of day (its set ends moved to Config.DayIntervals.StandartDay).</summary>
        public TimeInterval GetNormalizedInterval()
        {
            return new TimeInterval(ToTimeOfDay(TimeFrom), ToTimeOfDay(TimeTo));
        }

        private static DateTime ToTimeOfDay(DateTime time)
        {
            return time == default(DateTime) ? time : Config.DayIntervals.StandartDay + time.TimeOfDay;
        }
    }
}
